/*
 * Shows the selected country's label. On a left mouse press it opens that country's menu screen,
 * opens the user-name screen if no name is set yet, and hides the story screen.
 */
using UnityEngine;


public class StatringStory : MonoBehaviour
{
	public GameObject indialMenuScreen, pakMenuScreen, storyScreen, userNameScreen, indiaLable, pakLable;

	CurrentData data;

	// Use this for initialization
	void Start ()
	{
		data = CurrentData.GetInstance ();
		if (data.SelectedCountryIndia) {
			indiaLable.SetActive (true);
		} else {
			pakLable.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			ScreenActivation ();
		}
	}

	void ScreenActivation ()
	{
		if (data.SelectedCountryIndia) {
			indialMenuScreen.SetActive (true);
		} else {
			pakMenuScreen.SetActive (true);	
		}
		if (!data.isUserNameSet) {
			userNameScreen.SetActive (true);
		}
		storyScreen.SetActive (false);
	}
}
