using UnityEngine;



//	attatch to a plane child, which is child to a muzzleflash parent



public class BulletEffect : MonoBehaviour 

{

	Transform	thisTrans;



	public float[]  xAngle					;	// set 6 x angles for random muzzle area effect

	int		angleCount = 0		;



	AudioSource bulletAudioSource;

	AudioClip bulletAudio;



	// Use this for initialization

	void Start ()

	{

		thisTrans	= transform;



		bulletAudioSource	= gameObject.AddComponent<AudioSource>();							// add sound

		bulletAudio			= Resources.Load("Sounds/BGSounds/BulletFire") as AudioClip;			// get sound

		bulletAudioSource.clip			= bulletAudio	;

		bulletAudioSource.playOnAwake	= false			;

		bulletAudioSource.minDistance	= 5f			;								// set sound distance max radius range

		// With no angles set, neither the angle cycling nor the sound is scheduled, so the flash
		// stays still and silent.
		if (xAngle.Length == 0)		return;



		// The interval is picked once per instance, so several flashes drift apart instead of
		// changing in step.
		InvokeRepeating("ChangeAngle", 0.1F, Random.Range(3f,10f))		;			// change MuzzleFlash angle at different frames



		float soundRate = Random.Range(2f,10f)	;

		InvokeRepeating("PlaySound", 0.1F, soundRate)		;			// play sound at different intervals

	}

	

	void ChangeAngle ()

	{

		// The index is advanced before use, so the first call uses index 1. With 6 angles it runs
		// 1,2,3,4,5,0 and repeats.
		if (angleCount >= xAngle.Length-1) 	angleCount = 0	;	// loop all 6 muzzleFlash angles continually

		else								angleCount++	;

		

		thisTrans.eulerAngles = new Vector3(xAngle[angleCount], thisTrans.eulerAngles.y, thisTrans.eulerAngles.z)	;	// apply change in local angle

	}



	void PlaySound ()

	{

		// Skips playback when the clip failed to load or the source is gone.
		if (bulletAudioSource && bulletAudio) 	bulletAudioSource.Play()	;		// play sound

	}

}
