/*
 * One of three settings sliders, picked by typeOfSlider: 1 music, 2 sound, 3 touch sensitivity.
 * Each change writes the value into the current data and raises the matching static event.
 */
using UnityEngine;

public class SliderHandler : MonoBehaviour 
{
	
	public delegate void MuiscVolume(float volume);
	public delegate void SoundVolume(float volume);
	public delegate void TouchSensitivity(float sensitivity);

	public static event MuiscVolume OnMusicVolumeChanged;
	public static event SoundVolume OnSoundVolumeChanged;
	public static event TouchSensitivity OnTouchSensitivityChanged;

	public UISlider slider;
	public int typeOfSlider;
	
	private Data data;

	public SettingsControl settingsControl;

	public bool isMenuScene;

	private int count = 0;

	void SetData ()
	{
		data = CurrentData.GetInstance ().CurrentDataObj;
		if (typeOfSlider == 1)
		{
			slider.value = data.Music;
		}
		else if (typeOfSlider == 2)
		{
			slider.value = data.Sound;
			
		}
		else if (typeOfSlider == 3)
		{
			slider.value = data.Sensitivity;
		}
	}

	public void OnValueChange ()
	{
		// The first change callback only loads the stored value into the slider, so that setup
		// call is neither saved nor broadcast.
		if(count == 0){
			SetData();
			count ++;
			return;
		}
		if (typeOfSlider == 1)
		{	
			data.Music = slider.value;
			OnMusicVolumeChanged(data.Music);
		}
		else if (typeOfSlider == 2)
		{
			data.Sound = slider.value;
			OnSoundVolumeChanged(data.Sound);
			
		}
		else if (typeOfSlider == 3)
		{	   
			data.Sensitivity = slider.value;
			// In the menu scene, sensitivity is stored but not broadcast.
			if(!isMenuScene)
			 	OnTouchSensitivityChanged(data.Sensitivity);
		}
	}
}
