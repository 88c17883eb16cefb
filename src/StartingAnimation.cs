using UnityEngine;

public class StartingAnimation : MonoBehaviour 
{
	public delegate void StartGame () ; // event handler for start game . This will trigger in un identified class
	public static event StartGame OnStartGame ; // event will fire when the starting animation completes

	public AudioSource animationAudioSource ;
	public AudioSource bgAudioSource ;
	public AudioSource airplaneAudioSource ;
	public GameObject blastEffect ;
	public CameraShake cameraShake;

	void Start ()
	{
		if (bgAudioSource)
		{
			// Background audio plays at a quarter of the music setting.
			bgAudioSource.volume = CurrentData.GetInstance ().CurrentDataObj.Music/4 ;
		}
	}


	void PlaySound () 
	{
		// play sound on afterfire butten click in map scen
		if(animationAudioSource)
		{
			animationAudioSource.volume = CurrentData.GetInstance ().CurrentDataObj.Sound ;
			animationAudioSource.Play () ;
		}
	}

	void OnAnimationEnd ()
	{
		// OnStartGame needs a handler. It is raised before the object is hidden and then destroyed
		// one second later.
		OnStartGame () ;
		gameObject.SetActive(false) ;
		Destroy(gameObject, 1f) ;
	}

	void AirStrike ()
	{
		// play sound on afterfire butten click in map scen
		airplaneAudioSource.volume = CurrentData.GetInstance ().CurrentDataObj.Sound ;
		airplaneAudioSource.Play () ;
		// The blast and camera shake start one second after the plane sound.
		Invoke ("ShakeCamera", 1f) ;
	}

	void ShakeCamera ()
	{
		blastEffect.SetActive (true) ;
		cameraShake.enabled = true ;
		cameraShake.shakeAmount = 0.1f ;
	}
}
