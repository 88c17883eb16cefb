// Stand-in for the Unity engine's Caching (not the real engine): the download cache, ready at once.
namespace UnityEngine {
	public static class Caching {
		public static bool ready { get { return true; } }
	}
}
