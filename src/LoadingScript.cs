using UnityEngine;
using System.Collections;


/// <summary>
/// Loading screen that shows an optional ad, resets pause state and then loads the scene named in
/// sceenName.
/// </summary>
public class LoadingScript: MonoBehaviour
{
	public delegate void ShowAd(bool increaseCoins);

	#region fields

	/* The name of the sceen. */
	public static string sceenName;

	/* True if is from victory screen. */
	public static bool isFromVictoryScreen = false;

	/* True if is from level fail screen. */
	public static bool isFromLevelFailScreen = false;

	/* The story lable. */
	public GameObject storyLable;

	/* The async next level. */
	private AsyncOperation asyncNextLevel;

	#endregion fields

	#region events

	public static event ShowAd ShowAds;

	#endregion events

	#region methods

	// Use this for initialization
	private void OnEnable ()
	{
		Game.isGameOver = false;
		
		// The story text is hidden when arriving from a victory or level fail screen.
		if (isFromVictoryScreen || isFromLevelFailScreen) {
		
			storyLable.SetActive (false);
		}
		
		if (isFromVictoryScreen && Game.AD_STATUS) {
		
			// VIDEO_AD_COUNT of zero skips the ad and avoids a division by zero; otherwise an ad
			// shows every VIDEO_AD_COUNT games, for example counts 3, 6 and 9 with a value of 3.
			if (Game.VIDEO_AD_COUNT != 0 && Game.COUNT % Game.VIDEO_AD_COUNT == 0) {
			
				ShowAds (false);
			}
		}

		// The game may have been paused with a time scale below 1; WaitForSeconds would not run
		// normally until it is reset.
		if (Time.timeScale < 1) {

			Time.timeScale = 1f;
		}
		
		if (AudioListener.pause) {
			AudioListener.pause = false;
		}

		StartCoroutine (LoadLevelInBackground (1.0f));
	}

	IEnumerator LoadLevelInBackground (float waitTime = 1.0f)
	{
		yield return new WaitForSeconds (waitTime);

		// sceenName must be set before this screen is enabled.
		asyncNextLevel = Application.LoadLevelAsync (sceenName);

		// Activation is held back so the loading screen stays up at least 2 more seconds while the
		// scene loads.
		asyncNextLevel.allowSceneActivation = false;
		
		yield return new WaitForSeconds (2.0f);
		
		asyncNextLevel.allowSceneActivation = true;
		
		// Waiting for the Level finish loading.
		
		yield return asyncNextLevel;
		
		yield break;
	}


	#endregion methods
}
