using UnityEngine;

public class FinalStory : ScreenScript
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Clears game over, sets SCREEN_TO_CHANGE and goes to ScreensScene through the loading scene.
	/// </summary>
	public override void OnBackPress ()
	{
		Game.isGameOver = false;
		Game.SCREEN_TO_CHANGE = Game.LEVEL_SCREEN;
		LoadingScript.sceenName = "ScreensScene";
		Application.LoadLevel ("LoadingScene");
		// Restores normal time, since the story screen may be reached with the game paused.
		Time.timeScale = 1;
	}
}
