// Stand-in for the Unity engine's RaycastHit (not the real engine): what Physics.Raycast found.
namespace UnityEngine {
	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
