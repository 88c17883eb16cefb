// Stand-in for the Unity engine's Vector2 (not the real engine): a 2D vector value (touch deltas, texture offsets).
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
	}
}
