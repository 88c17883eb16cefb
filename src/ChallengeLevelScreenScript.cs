/*
 * Runs the challenge-mode level selection screen. Start wires the five level buttons plus the
 * store, bank, back and free buttons. The coin, dollar and total-score labels are refilled from
 * CurrentData's object whenever the country changes, a purchase completes or a video finishes. A
 * level button swaps this screen for its sub-level panel only when that main level is unlocked,
 * and it sets isSubLevelActive so back press here is ignored until the sub-level panel clears the
 * flag.
 */
using UnityEngine;

public class ChallengeLevelScreenScript : ScreenScript
{
	public GoogleAnalyticsV3 googleAnalytics;
	public UIButton levelOneButton;
	public UIButton levelTwoButton;
	public UIButton levelThreeButton;
	public UIButton levelfourButton;
	public UIButton levelfiveButton;
	public UIButton storeBtn;
	public UIButton bankBtn;
	public UIButton backBtn;
	public UIButton getFreeBtn;
	public UILabel dollarLable;
	public UILabel coinLable;
	public UILabel totalScoreLable;
	public GameObject subLevel1;
	public GameObject subLevel2;
	public GameObject subLevel3;
	public GameObject subLevel4;
	public GameObject subLevel5;
	public GameObject indMenuScreen;
	public GameObject pakMenuScreen;
	public GameObject levelScreen;
	public GameObject storeScreen;
	/// <summary>
	/// True while a sub-level panel replaces this screen. ChallengeSubLevelScript clears it in its
	/// own back press, and OnBackPress here does nothing while it is set.
	/// </summary>
	public bool isSubLevelActive = false;

	private CurrentData currentData;
	private Data data;

	public delegate void ChallangeBtnClickAction();

	/// <summary>
	/// Raised by OnBankBtnClick only after the store screen is active and this screen hidden.
	/// </summary>
	public static event ChallangeBtnClickAction OnBankBtnClicked;
	public delegate void ShowVideoAd(bool increaseCoin);
	/// <summary>
	/// Raised by the free button with increaseCoin set to true.
	/// </summary>
	public static event ShowVideoAd ShowVideoAds;

	void Start ()
	{
		currentData = CurrentData.GetInstance ();
		data = currentData.CurrentDataObj;
		EventDelegate.Add (levelOneButton.onClick, OnLevelOneBtnClick);
		EventDelegate.Add (levelTwoButton.onClick, OnLevelTwoBtnClick);
		EventDelegate.Add (levelThreeButton.onClick, OnLevelThreeBtnClick);
		EventDelegate.Add (levelfourButton.onClick, OnLevelFourBtnClick);
		EventDelegate.Add (levelfiveButton.onClick, OnLevelFiveBtnClick);
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		EventDelegate.Add (bankBtn.onClick, OnBankBtnClick);
		EventDelegate.Add (backBtn.onClick, OnBackPress);

		EventDelegate.Add (getFreeBtn.onClick, OnGetFreeClick);
		// If a country was already chosen before this screen started, the labels are filled at
		// once; otherwise they wait for a country event.
		if(CurrentData.GetInstance().CountrySelectionStatus) {
			OnCountrySelected();
		}
	}

	void OnEnable ()
	{
		// The four subscriptions are removed again in OnDisable, so a hidden screen stops
		// refreshing labels; every one of them ends in SetRewardData.
		CountrySellectionScreen.OnCountrySelected += OnCountrySelected;
		PopListCountrySellection.OnCountryChange += OnCountrySelected;
		StoreManager.OnPurchase += SetRewardData;
		AddHandler.OnVideoCompletion += SetLableData;
	}
	void OnDisable ()
	{
		CountrySellectionScreen.OnCountrySelected -= OnCountrySelected;
		PopListCountrySellection.OnCountryChange -= OnCountrySelected;
		StoreManager.OnPurchase -= SetRewardData;
		AddHandler.OnVideoCompletion -= SetLableData;
	}

	void OnCountrySelected ()
	{
		// Re-reads CurrentDataObj instead of keeping the object cached in Start, so the labels
		// follow whatever object CurrentData holds after the country event.
		data = CurrentData.GetInstance ().CurrentDataObj;
		SetLableData ();
		
	}

	void SetLableData() {

		SetRewardData ();
	}

	void SetRewardData ()
	{
		coinLable.text = data.Coins + "";
		dollarLable.text = data.Dollar + "";
		totalScoreLable.text = data.GetTotalScore ().ToString ();
	}


	#region button events

	void OnLevelOneBtnClick ()
	{
		// Each button passes its own panel and a zero-based main-level index, so button one maps
		// to index 0 and button five to index 4.
		OnLevelSelected (subLevel1, 0);
		
	}

	void OnLevelTwoBtnClick ()
	{
		OnLevelSelected (subLevel2, 1);
	}

	void OnLevelThreeBtnClick ()
	{
		OnLevelSelected (subLevel3, 2);
	}

	void OnLevelFourBtnClick ()
	{
		OnLevelSelected (subLevel4, 3);
	}

	void OnLevelFiveBtnClick ()
	{
		OnLevelSelected (subLevel5, 4);
	}

	#endregion

	void OnLevelSelected (GameObject subLevel, int mainLevel)
	{
		// A locked level ignores the click, leaving the flag and both screens as they were.
		if (!data.GetChallengeMainLevelData (mainLevel).LeveUnlockStatus)
			return;
		isSubLevelActive = true;
		levelScreen.SetActive (false);
		subLevel.SetActive (true);
	}

	#region storeButtonClick

	void OnStoreBtnClick ()
	{
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_LEVEL;
		storeScreen.SetActive (true);
		levelScreen.SetActive (false);
	}

	#endregion

	#region bankButtonClick

	void OnBankBtnClick ()
	{
		// The return target is written before the store screen becomes active.
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.CHALLENGE_LEVEL;
		// Bank opens the same store screen; the event is raised once it is shown, so the store
		// has subscribed and can switch to its bank view.
		storeScreen.SetActive (true);
		levelScreen.SetActive (false);
		OnBankBtnClicked ();
	}

	#endregion

	#region backPress

	public override void OnBackPress ()
	{
		// While a sub-level panel is open, back is left to that panel's own handler.
		if (isSubLevelActive) {
			return;
		}
		isSubLevelActive = false;
		// Goes back to the menu for the selected country: indMenuScreen when SelectedCountryIndia
		// is true, otherwise pakMenuScreen, with the other one hidden.
		if (currentData.SelectedCountryIndia) {
			indMenuScreen.SetActive (true);
			pakMenuScreen.SetActive (false);
		} else {
			pakMenuScreen.SetActive (true);
			indMenuScreen.SetActive (false);
		}
		levelScreen.SetActive (false);
	}
	#endregion

	private void OnGetFreeClick ()
	{
		// The analytics hit is sent after the video request is raised.
		ShowVideoAds(true);
		SendGoogleAnalyticData ();
	}

	private void SendGoogleAnalyticData() {
		// Logs a screen view, then a "Get Free" event with the action "View Video".
		googleAnalytics.LogScreen ("Challenge Mode Leve Screen ");
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("Get Free ").SetEventAction ("View Video").SetEventLabel ("Get Free")); 
	}

}
