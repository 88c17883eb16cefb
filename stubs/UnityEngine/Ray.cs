// Stand-in for the Unity engine's Ray (not the real engine): an origin and a unit direction for Physics.Raycast.
namespace UnityEngine {
	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}
}
