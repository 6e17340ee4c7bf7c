// Stand-in for the engine's physics and camera, kept plain: rigidbodies move by their velocity
// (no gravity), a moving one sends on a free one at rest that it strikes and stops going down onto a
// solid under it, colliders are world-space boxes, overlaps send the trigger and collision messages,
// rays hit the nearest box, and the main camera is a fixed orthographic top view.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None, FreezePositionY, FreezeAll }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
		bool kinematic;

		/// <summary>A body made kinematic stops: it is at rest when freed again.</summary>
		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; } }

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force, ForceMode mode) { if (mode == ForceMode.VelocityChange) velocity += force; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;

		internal virtual Vector3 Half() { return Vector3.zero; }
		internal virtual Vector3 Center() { return Vector3.zero; }

		/// <summary>The world box: center and half size, scaled by the transform.</summary>
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, h = Vector3.Scale(Half(), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 c = transform.TransformPoint(Center());
			min = c - h;
			max = c + h;
		}

		internal Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody) return t.rigidbody; return null; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 Half() { return size * 0.5f; }
		internal override Vector3 Center() { return center; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Half() { return Vector3.one * radius; }
		internal override Vector3 Center() { return center; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider> Colliders() { return Engine.LiveComponents<Collider>().Where(c => c.enabled).ToList(); }

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>Moves the free bodies, then sends enter messages for new overlaps (a body at rest
		/// struck by a moving one takes its velocity) and exit messages for trigger pairs that parted.</summary>
		internal static void Step()
		{
			List<Collider> all = Colliders();
			foreach (Rigidbody r in Engine.LiveComponents<Rigidbody>().Where(Moves))
				r.transform.position += Land(r, Vector3.Scale(r.velocity, new Vector3(1, r.constraints == RigidbodyConstraints.FreezePositionY ? 0 : 1, 1)) * Time.deltaTime, all);
			var boxes = all.Select(c => { c.Box(out Vector3 min, out Vector3 max); return (c, min, max, moves: c.isTrigger || Free(c)); }).OrderBy(b => b.min.x).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].min.x <= boxes[i].max.x; j++)
				{
					var a = boxes[i]; var b = boxes[j];
					if (!a.moves && !b.moves || a.c.gameObject == b.c.gameObject) continue;
					if (!Overlap(a.min, a.max, b.min, b.max)) continue;
					var pair = a.c.gameObject.id < b.c.gameObject.id ? (a.c, b.c) : (b.c, a.c);
					now.Add(pair);
				}
			List<(Collider, Collider)> entered = now.Where(p => !touching.Contains(p)).ToList();
			List<(Collider, Collider)> left = touching.Where(p => !now.Contains(p)).ToList();
			touching = now;
			foreach (var (a, b) in entered)
			{
				if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
				else if (Free(a) || Free(b))
				{
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (Moves(ra) && Moves(rb) && (ra.velocity == Vector3.zero) != (rb.velocity == Vector3.zero))
						if (ra.velocity == Vector3.zero) ra.velocity = rb.velocity; else rb.velocity = ra.velocity;
					Tell(a, "OnCollisionEnter", new Collision { collider = b });
					Tell(b, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			foreach (var (a, b) in left)
				if ((a.isTrigger || b.isTrigger) && a && b) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
		}

		/// <summary>A body's step, cut short where it moves down onto a solid under it, which then
		/// carries it: it stops going down and keeps its x and z.</summary>
		static Vector3 Land(Rigidbody r, Vector3 step, List<Collider> all)
		{
			Collider c = r.collider;
			if (step.y >= 0 || c == null || !c.enabled || c.isTrigger) return step;
			c.Box(out Vector3 min, out Vector3 max);
			float top = float.MinValue;
			foreach (Collider s in all.Where(s => !s.isTrigger && !Free(s) && s.gameObject != r.gameObject))
			{
				s.Box(out Vector3 smin, out Vector3 smax);
				if (smax.y <= min.y && smax.y > min.y + step.y && smin.x <= max.x && min.x <= smax.x && smin.z <= max.z && min.z <= smax.z) top = Math.Max(top, smax.y);
			}
			if (top == float.MinValue) return step;
			r.velocity.y = 0;
			return new Vector3(step.x, top - min.y, step.z);
		}

		/// <summary>Moved by physics: neither kinematic nor frozen whole.</summary>
		static bool Moves(Rigidbody r) { return r != null && !r.isKinematic && r.constraints != RigidbodyConstraints.FreezeAll; }

		static bool Free(Collider c) { Rigidbody r = c.attachedRigidbody; return r != null && !r.isKinematic; }

		static void Tell(Collider c, string message, object arg)
		{
			if (c && c.gameObject.activeInHierarchy) Engine.SendAll(c.gameObject, message, arg);
		}

		/// <summary>The nearest box along the ray, past those on layer 2 (Ignore Raycast).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders().Where(c => c.gameObject.layer != 2))
			{
				c.Box(out Vector3 min, out Vector3 max);
				float near = 0, far = float.MaxValue;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
					float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
					float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-7f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near < hit.distance)
					hit = new RaycastHit { distance = near, collider = c, point = ray.origin + ray.direction * near };
			}
			return hit.collider != null;
		}
	}

	/// <summary>A fixed orthographic top view: the screen spans the world rect topView (x and z).</summary>
	public class Camera : Behaviour
	{
		public static Rect topView = new Rect(-2, -6, 4, 3);

		public static Camera main { get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = topView.x + position.x / Screen.width * topView.width, z = topView.y + position.y / Screen.height * topView.height;
			return new Ray(new Vector3(x, transform.position.y, z), new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3((position.x - topView.x) / topView.width * Screen.width, (position.z - topView.y) / topView.height * Screen.height, 0);
		}
	}
}
