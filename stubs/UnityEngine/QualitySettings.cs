// Stand-in for the Unity engine's QualitySettings (not the real engine): the chosen quality level, one of the six
// levels of a new project (0 lowest .. 5 highest).
namespace UnityEngine {
	public static class QualitySettings {
		static int level = 3;

		public static void SetQualityLevel(int index) {
			if (index >= 0 && index <= 5)
				level = index;
		}

		public static int GetQualityLevel() {
			return level;
		}
	}
}
