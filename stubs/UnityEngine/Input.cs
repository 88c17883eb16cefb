// Stand-in for the Unity engine's Input (not the real engine): no touch screen, mouse or axes here; keys come from
// the host: SetKeyDown (stand-in only) makes a key down for the next frame only.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Escape = 27,
		R = 114,
		Z = 122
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

		public static void SetKeyDown(KeyCode key) {
			next.Add(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButton(int button) {
			return false;
		}

		public static bool GetMouseButtonDown(int button) {
			return false;
		}

		public static float GetAxis(string axisName) {
			return 0f;
		}

		internal static void BeginFrame() {
			down.Clear();
			down.UnionWith(next);
			next.Clear();
		}

		internal static void Reset() {
			next.Clear();
			down.Clear();
			multiTouchEnabled = true;
		}
	}
}
