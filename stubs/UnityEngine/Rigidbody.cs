// Stand-in for the Unity engine's Rigidbody (not the real engine): a body that Physics.Simulate moves by its
// velocity (plus gravity) unless it is kinematic; constraints freeze world position axes.
using System;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		// As the engine's default force mode: the force acts for one physics step, weaker with distance and
		// nothing beyond the radius; upwardsModifier lowers the explosion's centre, lifting the push.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			Vector3 from = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
			Vector3 d = transform.position - from;
			float dist = Vector3.Distance(transform.position, explosionPosition);
			if (explosionRadius > 0f && dist > explosionRadius)
				return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = d.sqrMagnitude > 1e-8f ? d.normalized : Vector3.up;
			velocity = velocity + dir * (explosionForce * falloff * Time.fixedDeltaTime / Math.Max(mass, 1e-4f));
		}

		// The velocity with frozen axes removed.
		internal Vector3 FreeVelocity() {
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0)
				v.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
				v.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
				v.z = 0f;
			return v;
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}
}
