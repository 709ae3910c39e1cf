// Stand-in for the Unity engine's physics: sphere colliders centred on their objects, raycasts,
// CharacterController on a ground plane at y = 0, Rigidbody velocity and a NavMeshAgent that walks.
using System;

namespace UnityEngine {

	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class CharacterController : Component {
		// The ground is the plane y = 0, which the controller never goes below.
		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce (Vector3 force) { velocity += force / mass; }
	}

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance;
		bool hasDestination;
		Vector3 destination;
		public bool SetDestination (Vector3 target) {
			destination = target;
			hasDestination = true;
			return true;
		}
		// Walks toward the destination at its speed until within stoppingDistance.
		internal void Walk (float deltaTime) {
			if (!hasDestination) return;
			Vector3 to = destination - transform.position;
			to.y = 0;
			float step = Math.Min(speed * deltaTime, to.magnitude - stoppingDistance);
			if (step > 0) transform.position += to.normalized * step;
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest collider the ray enters; one it starts inside is passed over.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.Colliders()) {
				Vector3 centre = c.transform.position;
				Vector3 oc = ray.origin - centre;
				float far = oc.sqrMagnitude - c.radius * c.radius;
				if (far <= 0) continue;
				float b = Vector3.Dot(oc, ray.direction);
				float disc = b * b - far;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t >= nearest) continue;
				nearest = t;
				hitInfo.collider = c;
				hitInfo.distance = t;
				hitInfo.point = ray.origin + ray.direction * t;
				hitInfo.normal = (hitInfo.point - centre).normalized;
			}
			return !(hitInfo.collider is null);
		}
	}
}
