/*
 * Screen shown when the player fails a level, with three ways out. Die returns through the loading
 * scene to the challenge or level screen, chosen by Game.isChallengeMap; Doctor spends 10 coins
 * and raises the static OnDocBtnClicked event to revive, or opens the in-game coin purchase screen
 * when the player has fewer; Watch Video plays an ad through AddHandler. The back key is ignored.
 */
using UnityEngine;

public class LevelFailScreen : ScreenScript {

	public delegate void DoctorBtnClickAction();
	
	public static event DoctorBtnClickAction OnDocBtnClicked;

	public UIButton dieBtn,doctorBtn,watchVideoBtn;
	public UILabel watchVideoLable;
	public GameObject screen;
	public GameObject inGameCoin;
	public InGameInApp inGameCoinInappScript;
	AddHandler adHandler;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (dieBtn.gameObject).onClick = OnDieBtnClick;
		UIEventListener.Get (doctorBtn.gameObject).onClick = OnDoctorBtnClick;
		UIEventListener.Get (watchVideoBtn.gameObject).onClick = OnWatchVideoBtnClick;
		inGameCoinInappScript.screenToGoBack = screen;
		CheckVideoAdAvailibility ();
	}

	void CheckVideoAdAvailibility ()
	{
		if (adHandler == null) {
			// Found by object name, so the scene must hold a GameObject named AddHandler with that
			// component.
			adHandler	= GameObject.Find("AddHandler").GetComponent<AddHandler>();
		}
		if (adHandler.IsVideoAdReady ()) {
		} else {
			watchVideoBtn.SetState (UIButtonColor.State.Disabled, true);
			watchVideoBtn.collider.enabled = false;
			watchVideoLable.color = new Color (0.5f, 0.5f, 0.5f, 1);
		}
		
		
	}

	void OnDieBtnClick (GameObject obj)
	{
		if (Game.isChallengeMap) {
			Game.SCREEN_TO_CHANGE = Game.CHALLENGE_SCREEN;
		} else {
			Game.SCREEN_TO_CHANGE = Game.LEVEL_SCREEN;
		}
		LoadingScript.sceenName = "ScreensScene";
		Application.LoadLevel ("LoadingScene");
	}

	void OnDoctorBtnClick (GameObject obj)
	{
		CurrentData currentData = CurrentData.GetInstance ();
		Data playerData = currentData.CurrentDataObj;
		// Example: with 9 coins the purchase screen opens; with 10 the player revives and is left
		// with 0.
		if (playerData.Coins < 10) {
			inGameCoinInappScript.screenToGoBack = screen;
			inGameCoin.SetActive (true);
			screen.SetActive (false);
		} else {
			playerData.Coins -= 10;
			OnDocBtnClicked.Invoke ();
			screen.SetActive (false);
		}
	}
	
	void OnWatchVideoBtnClick (GameObject gameObj)
	{
		if (adHandler.IsVideoAdReady ()) {
			adHandler.ShowVideoAdOnDie ();
		} else {
			watchVideoBtn.SetState (UIButtonColor.State.Disabled, true);
			watchVideoBtn.collider.enabled = false;
		}
	}

	public override void OnBackPress ()
	{
		// do nothing
	}
}
