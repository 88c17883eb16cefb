/*
 * Animates a loading label by cycling one, two, then three dots every half second after a
 * one-second delay. The dots go before the text for Urdu and after it for every other language.
 * Start caches the label and reads the language; for English it stores the base text at once,
 * while for other languages the first tick reads it.
 */
using UnityEngine;

public class LoadingAnimation: MonoBehaviour
{

	#region fields

	public enum Language
	{
		English,

		Hindi,

		Urdu,

		Russian,
	}

	/* The loading count. */
	private int loadingCount = -1;

	private UILabel loadingLabel;

	private string text;

	private Language currentLanguage;

	#endregion fields

	// Use this for initialization

	#region methods

	void Start ()
	{
		loadingLabel = GetComponent<UILabel> ();

		SetCurrentLanguage ();

		if (currentLanguage == Language.English) {

			// For other languages text stays null until PlayLoadingAnimation reads it on the first
			// tick.
			text = loadingLabel.text;
		}

		// First tick after 1 s, then one every 0.5 s.
		InvokeRepeating("PlayLoadingAnimation",1f,0.5f);
	}


	private void PlayLoadingAnimation ()
	{
		if (text == null) {

			text = loadingLabel.text;
		}

		// The counter runs -1, 0, 1, 2, 3; at 3 nothing is written, so three dots stay up for an
		// extra tick before the reset to -1.
		loadingCount++;

		if (loadingCount == 0) {

			if (currentLanguage == Language.Urdu) {

				loadingLabel.text = "." + text;

			} else {

				loadingLabel.text = text + ".";
			}
		}
		else if (loadingCount == 1) {
		
			if (currentLanguage == Language.Urdu) {
			
				loadingLabel.text = ".." + text;
				
			} else {
			
				loadingLabel.text = text + "..";
			}
		}
		else if (loadingCount == 2) {
		
			if (currentLanguage == Language.Urdu) {
			
				loadingLabel.text = "..." + text;
				
			} else {
			
				loadingLabel.text = text + "...";
			}
		}

		if (loadingCount > 2) {
		
			loadingCount = -1;
		}
	}

	private void SetCurrentLanguage ()
	{
		switch (Localization.language) {

		case "English":
		// Any unrecognised language name falls back to English.
		default:
			
			currentLanguage = Language.English;
			
			break;

		case "Hindi":
			
			currentLanguage = Language.Hindi;
			
			break;

		case "Russian":
			
			currentLanguage = Language.Russian;
			
			break;

		case "Urdu":
			
			currentLanguage = Language.Urdu;
			
			break;
		}
	}

	#endregion methods
}
