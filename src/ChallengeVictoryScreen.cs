/*
 * Shows the results of a finished challenge level and returns the player to the challenge screen.
 * Outside code calls SetLabel, which credits the reward and fills the labels from challengeLevel.
 * Continue clears the game-over flag, goes through the loading scene and sets Time.timeScale back
 * to 1; the back key is ignored.
 */
using UnityEngine;

public class ChallengeVictoryScreen : ScreenScript {

	public UIButton continueButton;
	public UILabel noOfHeadShotsLabel, noOfEnemy_1_KilledLabel,noOfEnemy_2_KilledLabel,noOfEnemy_3_KilledLabel;
	public UILabel totalScoreLabel, totalRewardLabel;
	public ChallengeLevelScript challengeLevel;
	
	void Awake (){
		UIEventListener.Get (continueButton.gameObject).onClick = OnVictoryContinueClick;
	}
	
	public override void OnBackPress ()
	{
		// do nothing
	}
	
	void OnVictoryContinueClick (GameObject gameObj)
	{
        Game.isGameOver = false;
        Game.SCREEN_TO_CHANGE = Game.CHALLENGE_SCREEN;
		LoadingScript.sceenName = "ScreensScene";
		Application.LoadLevel ("LoadingScene");

		Time.timeScale = 1;
	}
	
	public void SetLabel ()
	{
		SetGrenadeAndReward ();
		noOfHeadShotsLabel.text = challengeLevel.NoOfHeadShots + "";
		noOfEnemy_1_KilledLabel.text = challengeLevel.NoOfEnemy_1_Killed + "";
		noOfEnemy_2_KilledLabel.text = challengeLevel.NoOfEnemy_2_Killed + "";
		noOfEnemy_3_KilledLabel.text = challengeLevel.NoOfEnemy_3_Killed + "";
		totalScoreLabel.text = challengeLevel.Score + "";
		totalRewardLabel.text = challengeLevel.getRewardValue () + "";

	}
	
	/// <summary>
	/// Each call adds the reward and three grenades to the active country data again and saves, so
	/// calling SetLabel twice credits the player twice.
	/// </summary>
	void SetGrenadeAndReward ()
	{
		Data data = CurrentData.GetInstance ().CurrentDataObj;
		data.Dollar += challengeLevel.getRewardValue ();
		data.Grenades += 3;
		PPSerialization.GetInstance ().Save (CurrentData.TAG, CurrentData.GetInstance ());
	}
}
