// Stand-in for the Unity engine's legacy Animation and AnimationState (not the real engine): no clips exist, so
// it keeps per-clip state (speed, time) and whether it is playing.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool isPlaying { get; private set; }

		public AnimationState this[string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play() {
			isPlaying = true;
			return true;
		}

		public void CrossFade(string animation) {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class AnimationState {
		public float speed = 1f;
		public float time;

		// Blank clips have no length.
		public float length { get { return 0f; } }
	}
}
