// Stand-in for the game engine (not the engine itself): the built-in components and assets the
// scripts use. Nothing is drawn or heard; sound and light only keep their state. Animator plays the
// states that the host sets up in place of the controller asset; NavMeshAgent walks straight.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Renderer : Component { public bool enabled = true; }
	public class Light : Behaviour { }
	public class ParticleEmitter : Component
	{
		public int particleCount;
		public void Emit() { particleCount++; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Scene())
				{
					Camera c = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public struct AnimatorStateInfo { public int nameHash; }

	public class Animator : Behaviour
	{
		class State { public int hash; public string parameter; public object value; public float length; public List<object[]> events = new List<object[]>(); }
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		List<State> states = new List<State>();
		State current;
		float stateTime;
		int nextEvent;
		public static readonly int DefaultState = StringToHash("Base Layer.Idle");

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}

		// Host's part (the controller asset): a state entered from the default state while the
		// parameter holds the value; it lasts length seconds and sends each event, given as
		// time, method name and argument (or null), to this object at its time.
		public void AddState(string fullName, string parameter, object value, float length, params object[] events)
		{
			State s = new State { hash = StringToHash(fullName), parameter = parameter, value = value, length = length };
			for (int i = 0; i + 2 < events.Length; i += 3) s.events.Add(new object[] { events[i], events[i + 1], events[i + 2] });
			states.Add(s);
		}

		public void SetBool(string name, bool value) { Set(name, value); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetInteger(string name, int value) { Set(name, value); }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }

		void Set(string name, object value)
		{
			parameters[name] = value;
			Enter();
		}

		void Enter()
		{
			if (current != null) return;
			foreach (State s in states)
			{
				object v;
				if (!parameters.TryGetValue(s.parameter, out v) || !v.Equals(s.value)) continue;
				current = s;
				stateTime = 0;
				nextEvent = 0;
				return;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { nameHash = current == null ? DefaultState : current.hash };
		}

		// A state that ends goes back to the default state; it is entered again from the next step.
		internal void Tick(float dt)
		{
			Enter();
			if (current == null) return;
			stateTime += dt;
			State s = current;
			while (current == s && nextEvent < s.events.Count && (float)s.events[nextEvent][0] <= stateTime)
			{
				object[] e = s.events[nextEvent++];
				Engine.Send(gameObject, (string)e[1], e[2] == null ? null : new object[] { e[2] });
			}
			if (current == s && stateTime >= s.length) current = null;
		}

		internal override Component Copy()
		{
			Animator a = (Animator)base.Copy();
			a.parameters = new Dictionary<string, object>(parameters);
			a.current = null;
			return a;
		}
	}

	// Moves straight to its destination over the ground (x and z), turning to face its way.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public int avoidancePriority;
		public Vector3 velocity;
		Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			moving = true;
			return true;
		}

		public void Stop()
		{
			moving = false;
			velocity = Vector3.zero;
		}

		internal void Tick(float dt)
		{
			if (dt <= 0) return;
			if (!moving) { velocity = Vector3.zero; return; }
			Vector3 p = transform.position;
			Vector3 way = new Vector3(destination.x - p.x, 0, destination.z - p.z);
			float step = speed * dt;
			if (way.magnitude <= step)
			{
				transform.position = new Vector3(destination.x, p.y, destination.z);
				Stop();
				return;
			}
			velocity = way.normalized * speed;
			transform.position = p + velocity * dt;
			transform.rotation = Quaternion.LookRotation(way);
		}
	}
}
