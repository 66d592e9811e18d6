// Stand-in for the game engine (not the engine itself): axis-aligned box colliders, rays, trigger
// messages and falling rigidbodies that stop where they touch. No real physics engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }
		internal bool Holds(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
		}
	}

	public class CharacterController : Collider { }

	public class Collision { public GameObject gameObject; }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		internal bool resting;
		/// <summary>
		/// AddForce ignores mass here and changes velocity at once by force times Engine.FrameTime.
		/// In Unity, the default force mode divides by the Rigidbody's mass and applies the change
		/// in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Engine.FrameTime;
			resting = false;
		}
	}

	public static class Physics
	{
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Clear() { touching.Clear(); }

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.Scene())
				foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
			return all;
		}

		// The nearest enabled, solid collider along the ray, skipping any that holds its start.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Cast(origin, direction, out hit, distance, null);
		}

		static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, GameObject skip)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				// Trigger colliders are always skipped in this stub. Unity raycasts hit triggers
				// by default.
				if (c.isTrigger || c.gameObject == skip || c.Holds(origin)) continue;
				float near = 0, far = distance;
				int axis = -1;
				Vector3 a = c.Min, b = c.Max;
				for (int i = 0; i < 3; i++)
				{
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
					float v = i == 0 ? d.x : i == 1 ? d.y : d.z;
					float lo = i == 0 ? a.x : i == 1 ? a.y : a.z, hi = i == 0 ? b.x : i == 1 ? b.y : b.z;
					if (Math.Abs(v) < 1e-9f) { if (o < lo || o > hi) { near = far + 1; break; } continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > near) { near = t1; axis = i; }
					if (t2 < far) far = t2;
				}
				if (near > far || axis < 0 || (found && near >= hit.distance)) continue;
				found = true;
				float s = (axis == 0 ? d.x : axis == 1 ? d.y : d.z) > 0 ? -1 : 1;
				hit = new RaycastHit { point = origin + d * near, distance = near, collider = c,
					normal = new Vector3(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0) };
			}
			return found;
		}

		// One physics step: rigidbodies fall and stop on what they touch, then trigger messages.
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.Scene())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.resting) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f, 0) * dt;
				Vector3 move = rb.velocity * dt;
				if (move.sqrMagnitude == 0) continue;
				RaycastHit hit;
				if (!Cast(go.transform.position, move, out hit, move.magnitude, go))
				{
					go.transform.position = go.transform.position + move;
					continue;
				}
				go.transform.position = hit.point;
				rb.velocity = Vector3.zero;
				rb.resting = true;
				Engine.Send(go, "OnCollisionEnter", new object[] { new Collision { gameObject = hit.collider.gameObject } }, false);
				Engine.Send(hit.collider.gameObject, "OnCollisionEnter", new object[] { new Collision { gameObject = go } }, false);
			}
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider p = all[i], q = all[j];
					// Any overlap that involves a trigger sends trigger messages here, even when
					// neither object has a Rigidbody. Unity only sends them when at least one of
					// the two has a Rigidbody.
					if ((!p.isTrigger && !q.isTrigger) || p.gameObject == q.gameObject || !Overlap(p, q)) continue;
					KeyValuePair<Collider, Collider> pair = p.GetHashCode() < q.GetHashCode() ? new KeyValuePair<Collider, Collider>(p, q) : new KeyValuePair<Collider, Collider>(q, p);
					now.Add(pair);
					string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					Engine.Send(p.gameObject, message, new object[] { q }, false);
					Engine.Send(q.gameObject, message, new object[] { p }, false);
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in touching)
			{
				if (now.Contains(pair) || !pair.Key || !pair.Value) continue;
				Engine.Send(pair.Key.gameObject, "OnTriggerExit", new object[] { pair.Value }, false);
				Engine.Send(pair.Value.gameObject, "OnTriggerExit", new object[] { pair.Key }, false);
			}
			touching = now;
		}

		static bool Overlap(Collider p, Collider q)
		{
			Vector3 a = p.Min, b = p.Max, c = q.Min, d = q.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}
}
