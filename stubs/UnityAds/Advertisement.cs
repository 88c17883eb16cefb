// Stand-in for the Unity Ads plug-in (not the real plug-in): a plain ad service that serves. Once initialized a video
// is ready, and a video shown plays to the end (ShowResult.Finished); it prints what it shows.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode) { isInitialized = true; }
		public static bool isReady() { return isInitialized; }

		public static void Show(string zoneId, ShowOptions options) {
			if (isReady())
				Console.WriteLine("UnityAds video shown to the end");
			if (options != null && options.resultCallback != null)
				options.resultCallback(isReady() ? ShowResult.Finished : ShowResult.Failed);
		}
	}

	public class ShowOptions {
		public bool pause { get; set; }
		public Action<ShowResult> resultCallback { get; set; }
	}

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}
}
