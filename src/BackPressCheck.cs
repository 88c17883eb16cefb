using UnityEngine;

public class BackPressCheck : MonoBehaviour {
	public ScreenScript screen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back button arrives as Escape. screen must be assigned, or this throws
		// NullReferenceException.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			screen.OnBackPress();
		}
	}
}
