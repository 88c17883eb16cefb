// Stand-in for the Unity engine's Screen and SleepTimeout (not the real engine): a fixed 1280x720 landscape phone
// screen, and the sleep setting the code makes.
namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int SystemSetting = -2;
	}
}
