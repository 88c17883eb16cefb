// Stand-in for the Unity engine's Collision and ContactPoint (not the real engine): what OnCollisionEnter receives
// about the other collider, built by Physics.Simulate.
namespace UnityEngine {
	public class Collision {
		internal Collision(Collider other, Vector3 point) {
			collider = other;
			rigidbody = other.attachedRigidbody;
			contacts = new ContactPoint[] { new ContactPoint(other, point) };
		}

		public Collider collider { get; private set; }
		public Rigidbody rigidbody { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }

		// The hit body's transform, or the collider's when it has no body.
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public struct ContactPoint {
		internal ContactPoint(Collider other, Vector3 point) {
			otherCollider = other;
			this.point = point;
		}

		public Vector3 point { get; private set; }
		public Collider otherCollider { get; private set; }
	}
}
