/// <summary>
/// No internet connection.
/// </summary>

using UnityEngine;

/// <summary>
/// Hides the no internet screen when its OK button is pressed.
/// </summary>
public class NoInternetConnection : MonoBehaviour
{
	#region fields

	/* The ok button. */
	public GameObject okBtn;
	
	/* The no internet screen. */
	public GameObject noInternetScreen;

	#endregion fields

	// Use this for initialization

	#region methods

	void Start ()
	{
		// Assigning onClick replaces any earlier handler on the button.
		UIEventListener.Get (okBtn).onClick = OnOkBtnClick;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	private void OnOkBtnClick (GameObject obj)
	{
		noInternetScreen.SetActive (false);
	}

	#endregion methods
}
