// The scenes' part: what the engine's scene files would hold, built from the project's components.
// Art and sounds are blank placeholders; every GUIStyle field gets a style named after the field.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Setup()
	{
		Engine.Setup(800, 480, RuntimePlatform.Android);
		Engine.Register("Mainmenu", () => Menu<Mainmenu>());
		Engine.Register("Information", () => Menu<Information>());
		Engine.Register("SelectLevel", () => Menu<SelectLevel>());
		Engine.Register("Loading", () => Menu<Loading>());
		Engine.Register("GameOver", () => Menu<GameOver>());
		Engine.Register("Game", BuildGame);
	}

	static void Menu<T>() where T : MonoBehaviour, new()
	{
		Common();
		Add<T>(Make(typeof(T).Name, null, Vector3.zero));
	}

	// What every scene holds: the sound and music players, the fade and the two ad services.
	static void Common()
	{
		GameObject sounds = Make("__SoundsGame", null, Vector3.zero);
		Add<AudioSource>(sounds);
		Add<SoundsGame>(sounds);
		GameObject music = Make("__MusicGame", null, Vector3.zero);
		Add<AudioSource>(music);
		Add<MusicGame>(music).tracks = new AudioClip[] { Clip("menuMusic"), Clip("levelMusic"), Clip("gameMusic") };
		Add<FadeInOut>(Make("FadeInOut", null, Vector3.zero));
		Add<GoogleMobileAdsObj>(Make("GoogleMobileAdsObj", null, Vector3.zero));
		Add<StartAppInterstitialAd>(Make("StartAppInterstitialAd", null, Vector3.zero));
	}

	static GameObject Make(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	// Adds a component with its styles, textures and clips filled in with placeholders.
	static T Add<T>(GameObject go) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Clip(f.Name));
			else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D { name = f.Name });
		}
		return c;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Collider Box(GameObject go, Vector3 center, Vector3 size, bool trigger, bool character = false)
	{
		Collider c = character ? go.AddComponent<CharacterController>() : go.AddComponent<Collider>();
		c.center = center;
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	// The first-person camera turns to the object (the first of that name that can still be hit).
	public static bool Aim(string name)
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player == null || !player.GetComponent<FirstPersonControl>().enabled || Camera.main == null) return false;
		GameObject target = null;
		foreach (GameObject go in Engine.Scene())
		{
			if (go.name != name) continue;
			if (target == null) target = go;
			if (go.collider != null && go.collider.enabled) { target = go; break; }
		}
		if (target == null) return false;
		Camera.main.transform.LookAt(target.transform.position + (target.collider != null ? target.collider.center : Vector3.zero));
		return true;
	}
}
