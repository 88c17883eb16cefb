// Stand-in for the Unity engine's AudioSource (not the real engine): nothing is heard; it keeps the settings the
// code makes and plays a clip for the clip's length (or until stopped, when looping).
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float minDistance = 1f;
		public bool ignoreListenerPause;
		public bool ignoreListenerVolume;
		bool playing;
		float startTime;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
		}

		public void Play() {
			playing = true;
			startTime = Time.time;
		}

		public void Pause() {
			playing = false;
		}

		public void Stop() {
			playing = false;
		}

		// A one-shot mixes over the source without touching its clip or playing state.
		public void PlayOneShot(AudioClip clip) {
		}
	}
}
