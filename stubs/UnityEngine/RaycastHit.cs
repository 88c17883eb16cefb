// Stand-in for the Unity engine's RaycastHit (not the real engine): what Physics.Raycast found.
namespace UnityEngine {
	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		// The hit collider's attached rigidbody's transform where it has one, as in the engine.
		public Transform transform {
			get {
				if (collider == null)
					return null;
				Rigidbody body = collider.attachedRigidbody;
				return body != null ? body.transform : collider.transform;
			}
		}
	}
}
