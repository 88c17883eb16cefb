/*
 * Exit confirmation dialog: Yes saves CurrentData and quits the application; No reopens the menu
 * screen of the selected country and hides the dialog.
 */
using UnityEngine;


public class ExitScreen : MonoBehaviour {

	public GameObject yesBtn;
	public GameObject noBtn;
	public GameObject indiaMenuScreen, pakMenuScreen;
	public GameObject exitScreenScreen;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (yesBtn).onClick = OnYesBtnClick;
		UIEventListener.Get (noBtn).onClick = OnNoBtnClick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnYesBtnClick (GameObject obj)
	{
		// Saving first keeps changes made since the last save.
		PPSerialization.GetInstance ().Save (CurrentData.TAG, CurrentData.GetInstance ());
		Application.Quit ();
	}

	void OnNoBtnClick (GameObject obj)
	{
		if(CurrentData.GetInstance().SelectedCountryIndia){
			indiaMenuScreen.SetActive(true);
		}
		else{
			pakMenuScreen.SetActive(true);
		}		
		exitScreenScreen.SetActive(false);
	}
}
