// Stand-in for the Unity engine's Time (not the real engine): the host's fixed frame step scaled by timeScale;
// inside FixedUpdate deltaTime is the fixed step, as in Unity.
namespace UnityEngine {
	public static class Time {
		internal static double now, levelStart;
		internal static bool inFixed;
		static float frameDelta, realDelta, smooth, scale = 1f, fixedDelta = 0.02f;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixed ? fixedDelta : frameDelta; } }
		public static float unscaledDeltaTime { get { return realDelta; } }
		public static float smoothDeltaTime { get { return smooth; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
		public static int frameCount { get; private set; }

		public static float timeScale {
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		public static float fixedDeltaTime {
			get { return fixedDelta; }
			set { fixedDelta = value > 0.0001f ? value : 0.0001f; }
		}

		internal static void BeginFrame(float step) {
			frameCount++;
			realDelta = step;
			frameDelta = step * scale;
			now += frameDelta;
			smooth += (frameDelta - smooth) * 0.2f;
		}

		internal static void Reset() {
			now = levelStart = 0;
			inFixed = false;
			frameDelta = realDelta = smooth = 0f;
			scale = 1f;
			fixedDelta = 0.02f;
			frameCount = 0;
		}
	}
}
