// Stand-in for the Unity engine's Input (not the real engine): no axes here; keys and touches come from the host:
// SetKeyDown and AddTouch (stand-in only) make a key down, or a touch, for the next frame only. KeyCode.Mouse0 is the
// left mouse button (a tap), as in the engine.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Escape = 27,
		R = 114,
		Z = 122,
		Mouse0 = 323
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly List<Touch> nextTouches = new List<Touch>(), frameTouches = new List<Touch>();

		public static void SetKeyDown(KeyCode key) {
			next.Add(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool multiTouchEnabled { get; set; } = true;
		public static void AddTouch(Touch touch) {
			nextTouches.Add(touch);
		}

		public static int touchCount { get { return frameTouches.Count; } }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButton(int button) {
			return false;
		}

		public static bool GetMouseButtonDown(int button) {
			return down.Contains(KeyCode.Mouse0 + button);
		}

		public static float GetAxis(string axisName) {
			return 0f;
		}

		internal static void BeginFrame() {
			down.Clear();
			down.UnionWith(next);
			next.Clear();
			frameTouches.Clear();
			frameTouches.AddRange(nextTouches);
			nextTouches.Clear();
		}

		internal static void Reset() {
			next.Clear();
			down.Clear();
			nextTouches.Clear();
			frameTouches.Clear();
			multiTouchEnabled = true;
		}
	}
}
