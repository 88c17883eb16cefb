/*
 * Base for screens. It saves the shared CurrentData under one tag when the app pauses or quits,
 * and requires each screen to handle back presses.
 */
using UnityEngine;

public abstract class ScreenScript : MonoBehaviour {

	private PPSerialization serialization; 

	void Start ()
	{
		serialization = PPSerialization.GetInstance ();
	}

	public void SaveData ()
	{
		CurrentData currentData = CurrentData.GetInstance ();
		PPSerialization.GetInstance().Save("current_data_tag" , currentData);
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus)
		{
			SaveData();
		}
	}

	void OnApplicationQuit ()
	{
		SaveData ();
	}

	public abstract void OnBackPress ();
}
