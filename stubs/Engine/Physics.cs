// Stand-in for Unity 4's physics, kept plain: box and sphere colliders and the CharacterController
// as axis-aligned bounds, Physics.Raycast to the nearest solid collider, trigger messages between
// object trees, CharacterController.Move over a flat ground at y = 0, and a Rigidbody moved by its
// velocity.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider.transform;
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		/// <summary>World bounds as min and max corners.</summary>
		internal abstract void Bounds(out Vector3 min, out Vector3 max);

		internal void Box(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Bounds(out Vector3 min, out Vector3 max) => Box(center, size, out min, out max);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			// The sphere is treated as its bounding box, so rays and triggers can meet its
			// corners, unlike Unity's true sphere.
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			min = c - Vector3.one * r;
			max = c + Vector3.one * r;
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, CollidedBelow = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;

		internal override void Bounds(out Vector3 min, out Vector3 max) => Box(center, new Vector3(radius * 2, height, radius * 2), out min, out max);

		/// <summary>Moves by the motion and stands on the ground at y = 0, reporting CollidedBelow there.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			// The controller passes through every collider and stops only at y = 0, whereas
			// Unity's controller slides along colliders and calls OnControllerColliderHit.
			transform.position += motion;
			float bottom = transform.position.y + center.y - height / 2;
			if (bottom > 1e-4f) return CollisionFlags.None;
			transform.position += new Vector3(0, -bottom, 0);
			return CollisionFlags.CollidedBelow;
		}
	}

	public class ControllerColliderHit
	{
		public Transform transform;
	}

	public enum ForceMode { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;
		public RigidbodyConstraints constraints;

		/// <summary>An impulse adds to the velocity at once; a force over this frame.</summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force * ((mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass);
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> s_pairs = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject g in Engine.s_objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.m_components)
						if (c is Collider col && col.enabled && !c.m_destroyed) list.Add(col);
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		/// <summary>The nearest solid collider along the ray, leaving out triggers and colliders the ray starts in or on.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				// Triggers are always skipped here, whereas Unity 4 raycasts hit triggers by
				// default.
				if (c.isTrigger) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				if (Inside(origin, min, max)) continue;
				float t0 = 0, t1 = best;
				if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)
					|| !Slab(origin.z, d.z, min.z, max.z, ref t0, ref t1)) continue;
				best = t0;
				hitInfo = new RaycastHit { collider = c, distance = t0, point = origin + d * t0 };
			}
			return hitInfo.collider != null;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max) =>
			p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;

		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) (a, b) = (b, a);
			t0 = Math.Max(t0, a);
			t1 = Math.Min(t1, b);
			return t0 <= t1;
		}

		/// <summary>Moves rigidbodies by their velocity, then sends the trigger messages of this frame.</summary>
		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.s_objects.ToArray())
			{
				Rigidbody rb = g.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic || !g.activeInHierarchy) continue;
				Vector3 v = rb.velocity;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
				// No gravity or collision response is applied here, unlike Unity, where a
				// rigidbody falls under gravity by default and is stopped by colliders.
				g.transform.position += v * dt;
			}

			List<Collider> cols = Colliders();
			var mins = new Vector3[cols.Count];
			var maxs = new Vector3[cols.Count];
			for (int i = 0; i < cols.Count; i++) cols[i].Bounds(out mins[i], out maxs[i]);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].transform.root != cols[j].transform.root
						&& mins[i].x <= maxs[j].x && maxs[i].x >= mins[j].x && mins[i].y <= maxs[j].y
						&& maxs[i].y >= mins[j].y && mins[i].z <= maxs[j].z && maxs[i].z >= mins[j].z)
						now.Add((cols[i], cols[j]));
			foreach (var p in now) Both(p, s_pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in s_pairs) if (!now.Contains(p)) Both(p, "OnTriggerExit");
			s_pairs = now;
		}

		static void Both((Collider a, Collider b) p, string message)
		{
			Tell(p.a, p.b, message);
			Tell(p.b, p.a, message);
		}

		static void Tell(Collider to, Collider other, string message)
		{
			if (to.m_destroyed || other.m_destroyed || !to.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
			foreach (Component c in to.gameObject.m_components.ToArray())
				if (c is MonoBehaviour m && !m.m_destroyed) Engine.Send(m, message, other);
		}
	}
}
