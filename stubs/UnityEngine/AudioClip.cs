// Stand-in for the Unity engine's AudioClip (not the real engine): a sound asset; no sound data exists here, so
// every clip is blank and of no length.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get { return 0f; } }
	}
}
