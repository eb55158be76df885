// Stand-in for the Unity engine: colliders (a sphere, the stand-in's one shape), Rigidbody and raycasts.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
		public float radius = 0.5f;
	}

	/// <summary>
	/// Nothing is simulated.
	/// </summary>
	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider of an active object on the ray, leaving out a collider that the
		/// ray starts inside.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			Vector3 ray = direction * (1 / direction.magnitude);
			foreach (Collider collider in Object.FindObjectsOfType<Collider> ()) {
				Vector3 toCenter = collider.transform.position - origin;
				float along = Vector3.Dot (toCenter, ray);
				float missSquared = Vector3.Dot (toCenter, toCenter) - along * along;
				float radiusSquared = collider.radius * collider.radius;
				if (!collider.enabled || toCenter.magnitude <= collider.radius || missSquared > radiusSquared)
					continue;
				float distance = along - MathF.Sqrt (radiusSquared - missSquared);
				if (distance >= 0 && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
