// Stand-in for the game engine (not the engine itself): the frame loop, lifecycle calls, messages,
// Invoke, coroutines, Instantiate and Destroy, scene loading, and the small driver (Engine) that
// the host and the tests call. Also Time, Screen, Application, Input, PlayerPrefs and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static bool loading;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string pendingLevelName;
		static string pressStyle, pressText;
		internal static bool backKey;

		class Timer { public MonoBehaviour owner; public string method; public float left; }
		static readonly List<Timer> invokes = new List<Timer>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// What the game printed, the pages it opened and the quit, in order; and what the last
		// frame drew ("button STYLE TEXT", "toggle STYLE on|off", "label STYLE TEXT").
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Drawn = new List<string>();
		public static Action<string> Printer;
		public static bool Quitted;

		public static void Output(string line)
		{
			Lines.Add(line);
			if (Printer != null) Printer(line);
		}

		public static void Setup(int width, int height, RuntimePlatform platform)
		{
			Screen.width = width;
			Screen.height = height;
			Application.platform = platform;
		}

		public static void Register(string scene, Action builder) { builders[scene] = builder; }

		// Clears the scene, the clock, the saved settings, the random numbers and the output.
		public static void Reset()
		{
			Unload();
			PlayerPrefs.DeleteAll();
			Random.seed = 0;
			Time.timeScale = 1;
			Time.time = Time.realtimeSinceStartup = 0;
			Lines.Clear();
			Drawn.Clear();
			Quitted = false;
			Application.loadedLevelName = null;
		}

		public static void Load(string scene)
		{
			Application.LoadLevel(scene);
			LoadPending();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		// Presses the control drawn with that style (and text) in the next frame; false if none took it.
		public static bool Press(string style, string text)
		{
			pressStyle = style;
			pressText = text;
			Frame();
			bool taken = pressStyle == null;
			pressStyle = null;
			return taken;
		}

		public static void Back()
		{
			backKey = true;
			Frame();
		}

		internal static bool TakePress(GUIStyle style, string text)
		{
			if (pressStyle == null || style.name != pressStyle || (pressText != null && pressText != text)) return false;
			pressStyle = null;
			return true;
		}

		public static void Frame()
		{
			// Each frame is a fixed 0.02 s scaled by timeScale, and realtimeSinceStartup adds 0.02
			// s a frame, unlike Unity, which takes both from the real clock.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			if (Time.deltaTime > 0)
			{
				// FixedUpdate and the physics step run once a frame with the scaled step, where
				// Unity runs them as many times as its fixed step fits into the elapsed game time.
				CallAll("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			CallAll("Update");
			RunTimers();
			foreach (GameObject go in Scene())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is NavMeshAgent && ((NavMeshAgent)c).enabled) ((NavMeshAgent)c).Tick(Time.deltaTime);
					if (c is Animator) ((Animator)c).Tick(Time.deltaTime);
				}
			}
			Drawn.Clear();
			GUI.BeginFrame();
			CallAll("OnGUI");
			for (int i = destroys.Count - 1; i >= 0; i--)
			{
				float left = destroys[i].Value - Time.deltaTime;
				if (left > 0 && destroys[i].Value > 0) { destroys[i] = new KeyValuePair<Object, float>(destroys[i].Key, left); continue; }
				DestroyNow(destroys[i].Key);
				destroys.RemoveAt(i);
			}
			backKey = false;
			LoadPending();
		}

		static void RunTimers()
		{
			if (Time.deltaTime > 0)
			{
				foreach (Timer t in invokes.ToArray())
				{
					t.left -= Time.deltaTime;
					if (t.left > 0 || !invokes.Remove(t)) continue;
					if (t.owner.gameObject.activeInHierarchy) Call(t.owner, t.method, null);
				}
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToArray())
			{
				if (!c.Key.gameObject.activeInHierarchy || !Step(c.Value)) coroutines.Remove(c);
			}
		}

		/// <summary>
		/// Each routine moves one step a frame and what it yields is never read, so a yielded wait
		/// lasts one frame here, while Unity holds the routine until the wait is over.
		/// </summary>
		static bool Step(IEnumerator routine)
		{
			try { return routine.MoveNext(); }
			catch (Exception e) { Report(e); return false; }
		}

		static void LoadPending()
		{
			if (pendingLevelName == null) return;
			string level = pendingLevelName;
			pendingLevelName = null;
			Unload();
			Action builder;
			if (!builders.TryGetValue(level, out builder))
			{
				Output("no scene named " + level);
				return;
			}
			Application.loadedLevelName = level;
			Output("scene: " + level);
			loading = true;
			try { builder(); }
			finally { loading = false; }
			foreach (GameObject go in roots.ToArray()) Activate(go);
		}

		static void Unload()
		{
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			roots.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			Physics.Clear();
			pendingLevelName = null;
		}

		// Prefabs are kept out of the scene: never updated or found, only copied.
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			roots.Remove(go);
			return go;
		}

		// Every active object of the scene, parents before children.
		public static List<GameObject> Scene()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject go in roots.ToArray()) Collect(go, all);
			return all;
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			if (!go.activeInHierarchy) return;
			all.Add(go);
			foreach (Transform t in go.transform.children.ToArray()) Collect(t.gameObject, all);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in Scene())
				foreach (Component c in go.components) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		static bool Runs(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		static void CallAll(string method)
		{
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b) && b.started) Call(b, method, null);
		}

		// Awake once, then OnEnable, for every component of an object that has become active.
		internal static void Activate(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.active) Activate(t.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (loading) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !b.live && !b.destroyed)
			{
				b.live = true;
				Call(b, "OnEnable", null);
			}
		}

		internal static List<Behaviour> LiveBehaviours(GameObject go)
		{
			List<GameObject> part = new List<GameObject>();
			Collect(go, part);
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject g in part)
				foreach (Component c in g.components) if (c is Behaviour && ((Behaviour)c).live) all.Add((Behaviour)c);
			return all;
		}

		// Calls a method of a script by name (private ones too); false if it has none. An error in
		// the script is printed and the game goes on, as in the engine.
		internal static bool Call(Component c, string method, object[] args)
		{
			if (!(c is MonoBehaviour)) return false;
			int count = args == null ? 0 : args.Length;
			MethodInfo m = FindMethod(c.GetType(), method, count);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static MethodInfo FindMethod(Type type, string method, int count)
		{
			string key = type.FullName + "." + method + "/" + count;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == method && (n == count || n == 0)) { found = m; break; }
				}
			}
			methods[key] = found;
			return found;
		}

		static void Report(Exception e)
		{
			string[] trace = (e.StackTrace ?? "").Split('\n');
			Output(e.GetType().Name + ": " + e.Message + " " + trace[0].Trim());
		}

		// Calls the method on every script of the object that has it; engine messages (complain
		// false) need no receiver.
		internal static void Send(GameObject go, string method, object[] args, bool complain = true)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToArray()) received |= Call(c, method, args);
			if (!received && complain) Output("SendMessage " + method + " has no receiver!");
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Timer { owner = owner, method = method, left = time });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(t => t.owner == owner && t.method == method);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (Step(routine)) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		internal static void Destroy(Object o, float time)
		{
			destroys.Add(new KeyValuePair<Object, float>(o, time));
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) MarkDestroyed(t.gameObject);
		}

		// Copies an object and its children with all components; references that pointed inside
		// the original point into the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
			foreach (Object o in map.Values) if (!(o is GameObject)) Remap(o, map);
			Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			if (parent != null) go.transform.SetParent(parent);
			go.tag = source.tag;
			go.layer = source.layer;
			go.active = source.active;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform t in source.transform.children) CopyTree(t.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(o);
					Object target;
					if (value is Object && map.TryGetValue((Object)value, out target)) f.SetValue(o, target);
					Array array = value as Array;
					if (array == null || !typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) continue;
					array = (Array)array.Clone();
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) is Object && map.TryGetValue((Object)array.GetValue(i), out target)) array.SetValue(target, i);
					f.SetValue(o, array);
				}
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevelName = name; }
		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Output("open url: " + url); }
		public static void Quit()
		{
			// Sets Quitted, which ends the host's read loop, and prints quit, where Unity closes
			// the player.
			Engine.Quitted = true;
			Engine.Output("quit");
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>
		/// Only Escape exists, and it reads as pressed only in the frame that Back runs, where
		/// Unity reads the real keys or the Android back button.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.backKey; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only integers are kept, where Unity also stores floats and strings and saves them on the
		/// device between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return ints.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
	}
}
