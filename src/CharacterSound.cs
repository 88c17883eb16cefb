using UnityEngine;

/// <summary>
/// Plays a character's sounds on the AudioSource of its object. soundClips holds one clip per Sound
/// value, in the enum's order (RifleShoot first); a sound without a clip plays nothing.
/// </summary>
public class CharacterSound : MonoBehaviour {
	public AudioClip[] soundClips;

	private AudioSource audioSource;

	public void Init() {
		audioSource = GetComponent<AudioSource>();
	}

	public void PlayOneShot(Sound sound) {
		int i = (int)sound;
		if(audioSource == null || soundClips == null || i >= soundClips.Length || soundClips[i] == null)
			return;
		audioSource.PlayOneShot(soundClips[i]);
	}
}
