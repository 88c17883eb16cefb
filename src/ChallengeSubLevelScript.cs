/*
 * Runs one challenge sub-level panel, chosen by mainLevelNo. Its mission buttons start a
 * sub-level, and its store, bank, back and free buttons mirror the main challenge screen. Each
 * time the panel is enabled it re-reads the current data object and refreshes the coin, dollar and
 * total-score labels. An unlocked mission selects its level in ChallengeLevelJsonParsor, points
 * LoadingScript at ChallengeMap and loads LoadingScene. Back press clears the parent's
 * isSubLevelActive and shows the parent screen again.
 */
using UnityEngine;

public class ChallengeSubLevelScript : ScreenScript
{
	public GoogleAnalyticsV3 googleAnalytics;
	public UIButton backBtn;
	public UIButton storeBtn;
	public UIButton bankBtn;
	public UILabel dollarLable;
	public UILabel coinLable;
	public UILabel totalScoreLable;
	public GameObject storeScreen;
	public GameObject challengeLevelScreen;
	public ChallengeLevelScreenScript challengeLevelScreenScript;
	/// <summary>
	/// Zero-based main level index from 0 to 4. It picks the store return screen and the analytics
	/// screen name. Other values leave the return screen unchanged and log the same name as 0.
	/// </summary>
	public int mainLevelNo;
	private Data data;
	public GameObject getFreeBtn;
	public UIButton[] missionBtns;
	public delegate void BankBtnClickAction();
	public delegate void ShowVideoAd(bool increaseCoin);
	public static event BankBtnClickAction OnBankBtnClicked;
	public static event ShowVideoAd ShowVideoAds;

	void Start ()
	{
		// A panel without a back button gets no listeners at all, not even on its mission buttons.
		if(backBtn == null) {
			return;
		}
		SetListenerInBtns ();
	}


	void OnEnable ()
	{
		data = CurrentData.GetInstance ().CurrentDataObj;
		SetLableData ();

	}

	void SetListenerInBtns ()
	{
		EventDelegate.Add (backBtn.onClick, OnBackPress);
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		EventDelegate.Add (bankBtn.onClick, OnBankBtnClick);
		UIEventListener.Get (getFreeBtn).onClick = OnGetFreeBtnClick;
		for (int i = 0; i < missionBtns.Length; i++) {
			// Copies i into a fresh local on each pass so every lambda keeps its own index. A
			// lambda capturing i itself would see the loop's final value, missionBtns.Length.
			int subLevelNo = i;
			// onClick is assigned, not added, so any earlier handler on that button is replaced.
			UIEventListener.Get (missionBtns [i].gameObject).onClick = obj => OnMissionBtnClick (subLevelNo);
		}
	}

	void OnMissionBtnClick (int subLevelNo)
	{
		// A locked sub-level ignores the click.
		if (!data.GetChallengeSubLevelData (mainLevelNo, subLevelNo).LeveUnlockStatus)
			return;
		ChallengeLevelJsonParsor.GetInstance ().SelectLevel (mainLevelNo, subLevelNo);
		LoadingScript.sceenName = "ChallengeMap";
		// Both "from" flags are cleared here; VictoryScreen sets isFromVictoryScreen to true, so
		// this load is not marked as coming from a result screen.
		LoadingScript.isFromVictoryScreen = false;
		LoadingScript.isFromLevelFailScreen = false;
		Application.LoadLevel ("LoadingScene");
	}

	#region if small additions are there, they wil be shown here similar to store

	/// <summary>
	/// Sets the lable data.
	/// </summary>
	void SetLableData ()
	{
		SetRewardData ();
	}

	void SetRewardData ()
	{
		coinLable.text = data.Coins + "";
		dollarLable.text = data.Dollar + "";
		totalScoreLable.text = data.GetTotalScore ().ToString ();
	}

	#endregion

	#region store button click
	void OnStoreBtnClick ()
	{
		EnableStoreScreen();
	}
	#endregion
	
	#region bank button click
	void OnBankBtnClick ()
	{
		EnableStoreScreen();
		// Raised after the store panel is active and this panel is hidden.
		OnBankBtnClicked ();
	}
	#endregion
	
	void EnableStoreScreen()
	{
		// Maps index 0–4 to CHALLENGE_SUB_LEVEL1–5; for example, mainLevelNo 2 gives
		// CHALLENGE_SUB_LEVEL3.
		switch (mainLevelNo) {
		case 0:
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_SUB_LEVEL1;
			break;
		case 1:
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_SUB_LEVEL2;
			break;
		case 2:
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_SUB_LEVEL3;
			break;
		case 3:
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_SUB_LEVEL4;
			break;
		case 4:
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_SUB_LEVEL5;
			break;
		}
		storeScreen.SetActive (true);
		// Only this panel is hidden here, because the parent level screen was already hidden when
		// this panel opened.
		gameObject.SetActive (false);
	}
	#region backPress

	public override void OnBackPress ()
	{
		// Clearing the parent flag lets the parent's back press work again.
		challengeLevelScreenScript.isSubLevelActive = false;
		challengeLevelScreen.SetActive (true);
		gameObject.SetActive (false);
	}

	
	#endregion

	void OnGetFreeBtnClick(GameObject obj)
	{
		ShowVideoAds (true);
		SendGoogleAnalyticData ();

	}

	private void SendGoogleAnalyticData() {
		googleAnalytics.LogScreen (GetMainLevelName());
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("Get Free ").SetEventAction ("View Video").SetEventLabel ("Get Free")); 
	}

	private string GetMainLevelName() {
		// Any index outside 0–4 falls to the default, which is the same name as index 0.
		switch (mainLevelNo) {
		case 0:
			return "Operation Gibraltar";
		case 1:
			return "Operation Grand Slam";
		case 2:
			return "Battle of Phillora";
		case 3:
			return "Battle of Phillora";
		case 4:
			return "Operation Windup";
		default:
			return "Operation Gibraltar";
		}
	}
}
