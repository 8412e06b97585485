// A stand-in for the Unity engine: box colliders, rigidbodies that store what they are told,
// contacts between overlapping boxes and a ray cast against them. Nothing is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	/// <summary>An axis-aligned box around the object's position; scale and rotation are ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center;
			min = c - size / 2; max = c + size / 2;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 explosionPosition;
		public Vector3 torque;
		/// <summary>
		/// Only the position is stored; force, radius, upwards and mode are ignored, while Unity
		/// pushes the body.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards, ForceMode mode) { explosionPosition = position; }
		public void AddRelativeTorque(Vector3 t) { torque = torque + t; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Boxes(IEnumerable<GameObject> objects)
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		static Rigidbody Body(GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
			return null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.Bounds(out Vector3 amin, out Vector3 amax);
			b.Bounds(out Vector3 bmin, out Vector3 bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>Enter and stay messages for the pairs of boxes that overlap, one of them with a Rigidbody.</summary>
		internal static void Contacts(List<GameObject> objects)
		{
			List<Collider> boxes = Boxes(objects);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					Rigidbody ra = Body(a.gameObject), rb = Body(b.gameObject);
					if ((ra == null && rb == null) || ra == rb || !Overlap(a, b)) continue;
					var pair = (a, b);
					now.Add(pair);
					bool trigger = a.isTrigger || b.isTrigger;
					if (!touching.Contains(pair))
					{
						if (trigger)
						{
							Engine.SendToObject(a.gameObject, "OnTriggerEnter", b);
							Engine.SendToObject(b.gameObject, "OnTriggerEnter", a);
						}
						else if ((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))
						{
							Engine.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
							Engine.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
						}
					}
					else if (trigger)
					{
						Engine.SendToObject(a.gameObject, "OnTriggerStay", b);
						Engine.SendToObject(b.gameObject, "OnTriggerStay", a);
					}
				}
			// Pairs that stop overlapping drop out with no exit message, and touching solid pairs
			// get no stay message, unlike Unity's OnTriggerExit, OnCollisionExit and
			// OnCollisionStay.
			touching = now;
		}

		/// <summary>The nearest box the ray enters, leaving out the boxes that hold its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Boxes(Engine.scene))
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				float near = 0, far = float.MaxValue;
				bool inside = true, miss = false;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int k = 0; k < 3; k++)
				{
					if (o[k] < lo[k] || o[k] > hi[k]) inside = false;
					if (Math.Abs(d[k]) < 1e-7f) { if (o[k] < lo[k] || o[k] > hi[k]) miss = true; continue; }
					float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || miss || near > far || near >= best) continue;
				best = near;
				hit.collider = c;
				hit.distance = near;
			}
			return hit.collider != null;
		}
	}
}
