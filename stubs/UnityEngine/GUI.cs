// Stand-in for the game engine (not the engine itself): immediate-mode GUI. Nothing is drawn; each
// control that shows on screen, inside its group, is listed in Engine.Drawn, and the control that
// the driver presses (by its style's name, and text where given) returns pressed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedHeight;
		public Vector2 contentOffset;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static Color color = Color.white;
		static Vector2 origin;
		static Rect clip;
		static readonly Stack<KeyValuePair<Vector2, Rect>> groups = new Stack<KeyValuePair<Vector2, Rect>>();

		internal static void BeginFrame()
		{
			groups.Clear();
			origin = new Vector2(0, 0);
			clip = new Rect(0, 0, Screen.width, Screen.height);
		}

		public static void BeginGroup(Rect r)
		{
			groups.Push(new KeyValuePair<Vector2, Rect>(origin, clip));
			origin = new Vector2(origin.x + r.x, origin.y + r.y);
			clip = clip.Intersect(new Rect(origin.x, origin.y, r.width, r.height));
		}

		public static void EndGroup()
		{
			KeyValuePair<Vector2, Rect> g = groups.Pop();
			origin = g.Key;
			clip = g.Value;
		}

		internal static bool Shows(Rect r)
		{
			Rect s = new Rect(origin.x + r.x, origin.y + r.y, r.width, r.height).Intersect(clip);
			return s.width > 0 && s.height > 0;
		}

		internal static bool Control(string kind, bool shows, string text, GUIStyle style)
		{
			if (!shows) return false;
			Engine.Drawn.Add((kind + " " + style.name + " " + text).Trim());
			return Engine.TakePress(style, text);
		}

		public static bool Button(Rect r, string text, GUIStyle style) { return Control("button", Shows(r), text, style); }
		public static bool Toggle(Rect r, bool value, string text, GUIStyle style)
		{
			if (!Shows(r)) return value;
			if (Engine.TakePress(style, text)) value = !value;
			Engine.Drawn.Add("toggle " + style.name + (value ? " on" : " off"));
			return value;
		}
		public static void Label(Rect r, string text, GUIStyle style)
		{
			if (Shows(r)) Engine.Drawn.Add("label " + style.name + " " + text);
		}
		public static void DrawTexture(Rect r, Texture image) { }
		public static Rect Window(int id, Rect r, WindowFunction func, Texture image, GUIStyle style)
		{
			BeginGroup(r);
			func(id);
			EndGroup();
			return r;
		}
	}

	// Layout controls have no place of their own here: they show while their group does.
	public static class GUILayout
	{
		public static void BeginVertical(string text, GUIStyle style) { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static bool Button(string text, GUIStyle style)
		{
			return GUI.Control("button", GUI.Shows(new Rect(0, 0, 1e6f, 1e6f)), text, style);
		}
	}
}
