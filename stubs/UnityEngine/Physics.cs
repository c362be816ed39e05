// Stand-in for Unity's engine (UnityEngine): plain physics. Bodies move by their velocity; rays hit
// box colliders. No gravity and no collision solving: the host sends trigger and collision messages.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		/// <summary>A force over one physics step on a body of mass 1.</summary>
		public void AddForce (Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }

		internal void Step ()
		{
			if (!isKinematic && constraints != RigidbodyConstraints.FreezeAll)
				transform.position = transform.position + velocity * Time.fixedDeltaTime;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collision (Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, maxDistance);
		}

		/// <summary>Nearest enabled BoxCollider of an active object, as a world axis-aligned box at
		/// position + center with size times localScale; boxes holding the origin are passed over.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default (RaycastHit);
			float best = maxDistance;
			foreach (GameObject g in Player.objects.ToArray ()) {
				if (!g.activeInHierarchy) continue;
				foreach (BoxCollider box in g.components.OfType<BoxCollider> ()) {
					if (!box.enabled) continue;
					Vector3 c = box.transform.position + box.center, h = Vector3.Scale (box.size, box.transform.localScale) / 2;
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					for (int a = 0; a < 3; a++) {
						float o = Axis (ray.origin, a), d = Axis (ray.direction, a), lo = Axis (c, a) - Math.Abs (Axis (h, a)), hi = Axis (c, a) + Math.Abs (Axis (h, a));
						if (Math.Abs (d) < 1e-8f) {
							if (o < lo || o > hi) far = float.NegativeInfinity;
							continue;
						}
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						near = Math.Max (near, Math.Min (t1, t2));
						far = Math.Min (far, Math.Max (t1, t2));
					}
					if (near < 0 || near > far || near > best) continue;
					best = near;
					hitInfo = new RaycastHit { collider = box };
				}
			}
			return hitInfo.collider != null;
		}

		static float Axis (Vector3 v, int a) { return a == 0 ? v.x : a == 1 ? v.y : v.z; }
	}
}
