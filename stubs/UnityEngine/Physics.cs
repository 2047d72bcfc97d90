// Stand-in for Unity's physics, in plain form: bodies move by their velocity (no gravity, no
// collision response), box colliders have axis-aligned bounds, OnCollisionEnter is sent when two
// bodies' colliders start to overlap, and the casts test rays against collider bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only two modes exist here, unlike Unity, which also has Acceleration and Impulse.
	/// </summary>
	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, detectCollisions = true;
		Vector3 force, change;

		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Force)
				force = force + f;
			else
				change = change + f;
		}

		internal void Move(float dt)
		{
			if (!isKinematic)
			{
				velocity = (velocity + force * (dt / mass) + change) * Mathf.Clamp01(1 - drag * dt);
				transform.position = transform.position + velocity * dt;
			}
			force = change = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// The box follows the rotated center but keeps its size unscaled and unrotated, unlike
		/// Unity, whose bounds cover the box after the transform's scale and rotation.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(transform.position + transform.rotation * center, size); } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform; } }
	}

	public static class Physics
	{
		public const float defaultContactOffset = 0.01f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders(int mask)
		{
			return Player.Components.OfType<Collider>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy && ((1 << c.gameObject.layer) & mask) != 0).ToList();
		}

		internal static void Reset() { touching.Clear(); }

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Player.Components.OfType<Rigidbody>().Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList())
				body.Move(dt);
			List<Collider> all = Colliders(~0).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Either side's body, kinematic or not, is enough here, unlike Unity, which
					// sends no collision message between two kinematic bodies; only entering is
					// reported, never stay or exit.
					if (ra == rb || (ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions) || !a.bounds.Intersects(b.bounds))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Enter(a, ra, b, rb);
					Enter(b, rb, a, ra);
				}
			touching = now;
		}

		static void Enter(Collider self, Rigidbody selfBody, Collider other, Rigidbody otherBody)
		{
			Bounds s = self.bounds, o = other.bounds;
			Vector3 lo = new Vector3(Math.Max(s.min.x, o.min.x), Math.Max(s.min.y, o.min.y), Math.Max(s.min.z, o.min.z));
			Vector3 hi = new Vector3(Math.Min(s.max.x, o.max.x), Math.Min(s.max.y, o.max.y), Math.Min(s.max.z, o.max.z));
			Vector3 depth = hi - lo, away = s.center - o.center;
			Vector3 normal = depth.x <= depth.y && depth.x <= depth.z ? new Vector3(Mathf.Sign(away.x), 0, 0)
				: depth.z <= depth.y ? new Vector3(0, 0, Mathf.Sign(away.z)) : new Vector3(0, Mathf.Sign(away.y), 0);
			Collision collision = new Collision
			{
				collider = other,
				rigidbody = otherBody,
				relativeVelocity = (selfBody != null ? selfBody.velocity : Vector3.zero) - (otherBody != null ? otherBody.velocity : Vector3.zero),
				contacts = new[] { new ContactPoint { point = (lo + hi) / 2, normal = normal } }
			};
			GameObject target = selfBody != null ? selfBody.gameObject : self.gameObject;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && c.awoken)
					Player.Invoke(c, "OnCollisionEnter", out _, collision);
		}

		// The distances along the ray where it enters and leaves the box grown by radius.
		static bool Slab(Collider c, Vector3 o, Vector3 d, float radius, out float near, out float far)
		{
			Bounds b = c.bounds;
			near = float.MinValue;
			far = float.MaxValue;
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				// Growing each axis by the radius gives a box with square corners, so a cast
				// passing near a corner can hit where Unity's swept sphere would miss.
				float lo = min[i] - radius, hi = max[i] + radius;
				if (Math.Abs(dir[i]) < 1e-6f)
				{
					if (origin[i] < lo || origin[i] > hi)
						return false;
					continue;
				}
				float t1 = (lo - origin[i]) / dir[i], t2 = (hi - origin[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			return SphereCast(ray, 0, out hit, maxDistance, layerMask);
		}

		public static bool SphereCast(Ray ray, float radius, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = default(RaycastHit);
			bool found = false;
			foreach (Collider c in Colliders(layerMask))
				if (Slab(c, ray.origin, ray.direction, radius, out float near, out _) && near >= 0 && near <= maxDistance)
				{
					maxDistance = near;
					hit = new RaycastHit { distance = near, collider = c };
					found = true;
				}
			return found;
		}

		public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask)
		{
			Vector3 d = end - start;
			float length = d.magnitude;
			return Colliders(layerMask).Any(c => Slab(c, start, d.normalized, radius, out float near, out float far) && far >= 0 && near <= length);
		}
	}
}
