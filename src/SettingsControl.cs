using UnityEngine;

public class SettingsControl : MonoBehaviour {

    public AudioSource bgMusicAudioSource;
    public AudioSource bgShootingAudioSource;
    public bool isMenuScene;
	void Awake () {

        // Music ignores AudioListener.volume, so the sound slider never scales it. Only the music
        // slider does.
        bgMusicAudioSource.ignoreListenerVolume = true;
        // The shooting source keeps playing while the listener is paused.
        bgShootingAudioSource.ignoreListenerPause = true;
        // Outside the menu scene, audio starts muted until a MuteAudio event passes false.
        MuteAudio(!isMenuScene);
    }


    void OnEnable()
    {
        SliderHandler.OnMusicVolumeChanged += SetMusicVolume;
        SliderHandler.OnSoundVolumeChanged += SetSoundVolume;
        ModelScript.MuteAudio += MuteAudio;
        TankManager.MuteAudio += MuteAudio;
        ChallengeModeManager.MuteAudio += MuteAudio;
    }

    void OnDisable()
    {
        SliderHandler.OnMusicVolumeChanged -= SetMusicVolume;
        SliderHandler.OnSoundVolumeChanged -= SetSoundVolume;
        ModelScript.MuteAudio -= MuteAudio;
        TankManager.MuteAudio -= MuteAudio;
        ChallengeModeManager.MuteAudio -= MuteAudio;
    }
	
	void SetMusicVolume(float volume)
    {
        // In a level, the shooting source follows the music slider; in the menu, it follows the
        // sound slider.
        bgMusicAudioSource.volume = volume;
        //this is required on level screen, as the shooting sound is played from main audio source illustrating issue
        // when user is n the level screen, and changes the sound levels from settings screen.
        if (!isMenuScene) {
            bgShootingAudioSource.volume = volume;
        }
    }

	void SetSoundVolume(float volume)
    {
        // This is global volume, so it scales every source except the music source.
        AudioListener.volume = volume;
        // only for shooting sound, as it is shooted from custom audio source
        if (isMenuScene)
        {
            bgShootingAudioSource.volume = volume;
        }

    }


    void MuteAudio(bool isMute)
    {
		if (isMute)
        {
            SetMusicVolume(0f);
            SetSoundVolume(0f);
        }
        else
        {
            // Unmuting restores the saved slider values, not the values in use before the mute.
            SetMusicVolume(CurrentData.GetInstance().CurrentDataObj.Music);
            SetSoundVolume(CurrentData.GetInstance().CurrentDataObj.Sound);
        }
    }
}
