// Stand-in for the Unity engine's Random (not the real engine): random numbers for spreads, delays and choices.
namespace UnityEngine {
	public static class Random {
		static readonly System.Random rng = new System.Random();

		// min inclusive, max inclusive.
		public static float Range(float min, float max) {
			return min + (float)rng.NextDouble() * (max - min);
		}

		// min inclusive, max exclusive (min when the range is empty).
		public static int Range(int min, int max) {
			return max > min ? rng.Next(min, max) : min;
		}

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f)
						return v;
				}
			}
		}
	}
}
