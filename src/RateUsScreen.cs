/*
 * Rate prompt with three buttons. Rating and "never" set the RateUs flag and save it, and all
 * three close the prompt and reopen the level screen picked by Game.SCREEN_TO_CHANGE. Pressing Z
 * shows the prompt.
 */
using UnityEngine;

public class RateUsScreen : MonoBehaviour {

	public GameObject rateUsBtn;
	public GameObject laterBtn;
	public GameObject neverBtn;

	public GameObject screen;

	public GameObject indiaLevelScreen;
	public GameObject challengeLevelScreen;

	private CurrentData data;

	void Start () {
		data = CurrentData.GetInstance();
		
		UIEventListener.Get (rateUsBtn).onClick = OnRateUsBtnClick;
		UIEventListener.Get (laterBtn).onClick = OnLaterBtnClick;
		UIEventListener.Get (neverBtn).onClick = OnNeverBtnClick;
	}
	
	void Update () {
	if (Input.GetKeyDown (KeyCode.Z))
		{
		screen.SetActive (true);
		}
	}
	
	private void OnRateUsBtnClick(GameObject obj)
	{
		data.RateUs = true;
		PPSerialization.GetInstance ().Save ("current_data_tag", data);
		// The flag is saved before the store page opens, so the choice is already stored when the
		// app leaves.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.mirinia.war1965");
		ActivateScreen ();
	}
	
	private void OnLaterBtnClick(GameObject obj)
	{
		ActivateScreen ();
	}
	
	private void OnNeverBtnClick(GameObject obj)
	{
		data.RateUs = true;
		PPSerialization.GetInstance ().Save ("current_data_tag", data);
		ActivateScreen ();
	}
	
	public void ActivateScreen()
	{
		// If SCREEN_TO_CHANGE matches neither constant, no screen reopens, but the prompt still
		// hides.
		if (Game.SCREEN_TO_CHANGE == Game.LEVEL_SCREEN)
			indiaLevelScreen.SetActive (true);
		else if (Game.SCREEN_TO_CHANGE == Game.CHALLENGE_SCREEN)
			challengeLevelScreen.SetActive (true);
		screen.SetActive (false);
	}
	
	
}
