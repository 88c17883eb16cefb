// Stand-in for the Unity Ads plug-in (not the real plug-in): it initializes, but no video ad ever becomes ready, so Show reports Failed.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode) { isInitialized = true; }
		public static bool isReady() { return false; }

		public static void Show(string zoneId, ShowOptions options) {
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Failed);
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
