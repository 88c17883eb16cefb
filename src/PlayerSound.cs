/*
 * Voice-line player for the player, built on CharacterSound; Initialise must run first to set up
 * the AudioSource for non-looping one-shot playback. Talking always uses the first clip and is
 * skipped while the previous talk clip would still be playing.
 */
using UnityEngine;

public class PlayerSound : CharacterSound {
	
	private AudioSource playerAudioSource;
	
	public AudioClip[] letsGoAudioArray;
	public AudioClip[] soldierTalkingAudioArray;
	public AudioClip missionAccompalishedAudio;
	
	private int randomAudio;
	private float audioStartTime;


	public void Initialise()  {
		Init ();
		playerAudioSource = GetComponent<AudioSource>();
		playerAudioSource.playOnAwake = false;
		playerAudioSource.loop = false;
	}

	public void PlayVoiceAudio(Sound soundType) 
	{
		switch (soundType)  
		{
		case Sound.LetsGo:
			// Integer Random.Range excludes the upper bound, so the index stays in range; with an
			// empty array it yields 0 but nothing plays.
			randomAudio =  Random.Range(0, letsGoAudioArray.Length);
			if(letsGoAudioArray.Length > 0) {
				playerAudioSource.minDistance = 128;
				playerAudioSource.PlayOneShot(letsGoAudioArray[randomAudio]);
			}
			break;
		case Sound.Talking:
			randomAudio = 0;
			if(soldierTalkingAudioArray.Length > 0) 
			{
				playerAudioSource.minDistance = 150;
				if(!isTalkAudioPlaying()) {
					playerAudioSource.PlayOneShot(soldierTalkingAudioArray[randomAudio]);
				audioStartTime = Time.time;
				}
			}
			break;
		case Sound.MissionAccompalished:
			playerAudioSource.minDistance = 128;
			playerAudioSource.PlayOneShot(missionAccompalishedAudio);
			break;
		}
	}

	bool isTalkAudioPlaying() {
		// Elapsed time since the last talk clip started is compared with that clip's length;
		// before any talk, audioStartTime is 0, so this is measured from game start.
		if((Time.time - audioStartTime) >= soldierTalkingAudioArray[randomAudio].length) {
			return false;
		}
		return true;
	}

	public void StopAudio() 
	{
		playerAudioSource.volume = 0;
		playerAudioSource.mute= true;
		playerAudioSource.Pause();
		playerAudioSource.Stop();
	}
}
