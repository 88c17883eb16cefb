// Stand-in for the Unity engine's Handheld (not the real engine): the phone's busy spinner, kept as state only
// (there is no screen to show it on).
namespace UnityEngine {
	public static class Handheld {
		static AndroidActivityIndicatorStyle style = AndroidActivityIndicatorStyle.DontShow;
		static bool spinning;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) {
			Handheld.style = style;
		}

		public static void StartActivityIndicator() {
			spinning = style != AndroidActivityIndicatorStyle.DontShow;
		}

		public static void StopActivityIndicator() {
			spinning = false;
		}
	}

	public enum AndroidActivityIndicatorStyle {
		DontShow = -1,
		Large = 0,
		InversedLarge = 1,
		Small = 2,
		InversedSmall = 3
	}
}
