// Stand-in for the Unity engine's AudioListener (not the real engine): the global volume and pause of all sound.
namespace UnityEngine {
	public class AudioListener : Behaviour {
		public static float volume = 1f;
		public static bool pause;
	}
}
