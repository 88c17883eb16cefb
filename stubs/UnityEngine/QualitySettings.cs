// Stand-in for the Unity engine's QualitySettings (not the real engine): nothing is rendered here, so the quality
// level the code chooses changes nothing.
namespace UnityEngine {
	public static class QualitySettings {
		public static void SetQualityLevel(int index) {
		}
	}
}
