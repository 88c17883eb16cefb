using UnityEngine;

public class CreditScreen : ScreenScript {

	public GameObject creditScreen;
	public GameObject settingScreen;
	public GameObject backBtn;

	// Use this for initialization
	void Start () {
		// Assigning onClick replaces any earlier handler on this button instead of adding to it.
		UIEventListener.Get (backBtn).onClick = OnBackBtnClick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The hardware back key and the on-screen back button both land here and return to settings.
	/// </summary>
	public override void OnBackPress ()
	{
		creditScreen.SetActive (false);
		settingScreen.SetActive (true);
	}

	public void OnBackBtnClick (GameObject obj)
	{
		OnBackPress ();
	}
}
