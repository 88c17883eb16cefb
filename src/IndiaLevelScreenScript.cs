/*
 * Drives the campaign level-select screen: Start wires five level buttons plus the store, bank,
 * back and get-free buttons, and the coin, dollar, medal and unlock labels are filled from the
 * current Data object. The data field is set only in OnCountrySelected. That runs from Start when
 * a country is already chosen, or later from the country-selection and country-change events, so
 * the label handlers rely on a country being selected first. Events subscribed in OnEnable are
 * removed again in OnDisable. Picking an unlocked level hides this screen, shows its sub-level
 * object and sets isSubLevelActive, which SubLeveScript clears when it closes.
 */
using UnityEngine;

public class IndiaLevelScreenScript: ScreenScript
{

    #region fields

    public delegate void BtnClickAction();

	public delegate void ShowVideoAd(bool increaseCoin);


	/// <summary>
	/// The google analytics.
	/// </summary>
	public GoogleAnalyticsV3 googleAnalytics;

	/* The level one button. */
	public UIButton levelOneButton;
	
	/* The level two button. */
	public UIButton levelTwoButton;

	/* The level three button. */
	public UIButton levelThreeButton;

	/* The levelfour button. */
	public UIButton levelfourButton;

	/* The levelfive button. */
	public UIButton levelfiveButton;

	/* The store button. */
	public UIButton storeBtn;
	
	/* The bank button. */
	public UIButton bankBtn;

	/* The back button. */
	public UIButton backBtn;

	/* The get free button. */
	public UIButton getFreeBtn;

	/* The dollar lable. */
	public UILabel dollarLable;

	/* The coin lable. */
	public UILabel coinLable;
	
	/* The achived batch lable. */
	public UILabel achivedBatchLable;

	/* The unlock text lable. */
	public UILabel unlockTextLable;

	/* The sub level1. */
	public GameObject subLevel1;
	
	/* The sub level2. */
	public GameObject subLevel2;
	
	/* The sub level3. */
	public GameObject subLevel3;
	
	/* The sub level4. */
	public GameObject subLevel4;
	
	/* The sub level5. */
	public GameObject subLevel5;

	/* The india menu screen. */
	public GameObject indmenuScreen;
	
	/* The pakistan menu screen */
	public GameObject pakmenuScreen;

	/* The level screen. */
	public GameObject levelScreen;

	/* The store screen. */
	public GameObject storeScreen;

	/* True if is sub level is active. */
	public bool isSubLevelActive = false;
	
	/* The arabic fix. */
	public Fix3dTextCS arabicFix;

	/* The current dataobj. */
	private Data data;

	#endregion fields

	#region events
		
	/// <summary>
	/// Invoked directly in OnBankBtnClick, so at least one listener must be attached before the
	/// bank button is pressed.
	/// </summary>
	public static event BtnClickAction OnBankBtnClicked;
	
	public static event BtnClickAction InitializeAdds;
	
	/// <summary>
	/// Raised with true by the get-free button, and invoked directly, so it needs a listener too.
	/// </summary>
	public static event ShowVideoAd ShowVideoAds;

	#endregion events

	// Use this for initialization

	#region methods

	protected void Start ()
	{
		EventDelegate.Add (levelOneButton.onClick, OnLevelOneBtnClick);
		EventDelegate.Add (levelTwoButton.onClick, OnLevelTwoBtnClick);
		EventDelegate.Add (levelThreeButton.onClick, OnLevelThreeBtnClick);
		EventDelegate.Add (levelfourButton.onClick, OnLevelFourBtnClick);
		EventDelegate.Add (levelfiveButton.onClick, OnLevelFiveBtnClick);
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		EventDelegate.Add (bankBtn.onClick, OnBankBtnClick);
		EventDelegate.Add (backBtn.onClick, OnBackPress);
		EventDelegate.Add (getFreeBtn.onClick, OnGetFreeClick);

		// Loads data at once when a country is already selected; otherwise the labels wait for a
		// country event.
		if (CurrentData.GetInstance ().CountrySelectionStatus) {
			OnCountrySelected ();
		}
	}

	protected void Awake ()
	{
	}
	
	protected void OnEnable ()
	{

		// Both country events route to OnCountrySelected, which reloads data from CurrentData
		// before refreshing the labels.
		CountrySellectionScreen.OnCountrySelected += OnCountrySelected;

		// A purchase only changes currency, so only the reward labels are redrawn.
		StoreManager.OnPurchase += SetRewardData;

		PopListCountrySellection.OnCountryChange += OnCountrySelected;

		DailyReaward.RewardAchive += SetLableData;

		AddHandler.OnVideoCompletion += SetLableData;

		UILocalize.OnTextSet += SetLableData;
	}

	protected void OnDisable ()
	{
		
		CountrySellectionScreen.OnCountrySelected -= OnCountrySelected;
		
		StoreManager.OnPurchase -= SetRewardData;
		
		PopListCountrySellection.OnCountryChange -= OnCountrySelected;
		
		DailyReaward.RewardAchive -= SetLableData;
		
		AddHandler.OnVideoCompletion -= SetLableData;

		UILocalize.OnTextSet -= SetLableData;
	}

	private void SetLableData ()
	{
		// The label's current text plus the first locked level's star count goes to the
		// Fix3dTextCS object, not back into the label; e.g. text "X" and 12 stars gives " X12".
		arabicFix.SetText (" " + unlockTextLable.text + GetNetxtLevelToUnlock ().GetStarsToUnlock ());
		
		SetRewardData ();
	}

	private void SetRewardData ()
	{
		coinLable.text = data.Coins + string.Empty;
		
		dollarLable.text = data.Dollar + string.Empty;

		// Shown as earned/total; e.g. 7 medals over five levels of 4 sub-levels each gives 7/60.
		achivedBatchLable.text = GetEarnedBatches () + "/" + GetTotalBatches ();
	}

	private int GetEarnedBatches ()
	{
		int totalEarnedBatches = 0;

		// Covers main levels 0 to 4, matching the five level buttons.
		for (int i = 0; i < 5; i++) {
		
			totalEarnedBatches += data.GetMainLevelData (i).NoOfMedalsEarned;
		}

		return totalEarnedBatches;
	}

	private int GetTotalBatches ()
	{
		int totalBatches = 0;

		for (int i = 0; i < 5; i++) {

			// Each sub-level counts as worth three medals.
			totalBatches += data.GetMainLevelData (i).GetNoOfSubLevels () * 3;
		}
		
		return totalBatches;
	}

	private void OnLevelOneBtnClick ()
	{
		OnLevelSelected (subLevel1, 0);
	}
	
	private void OnLevelTwoBtnClick ()
	{
		OnLevelSelected (subLevel2, 1);
	}

	private void OnLevelThreeBtnClick ()
	{
		OnLevelSelected (subLevel3, 2);
	}

	private void OnLevelFourBtnClick ()
	{
		OnLevelSelected (subLevel4, 3);
	}

	private void OnLevelFiveBtnClick ()
	{
		OnLevelSelected (subLevel5, 4);
	}

	private void OnLevelSelected (GameObject subLevel, int mainLevel)
	{
		// A click on a locked level is ignored and leaves this screen shown.
		if (!data.GetMainLevelData (mainLevel).LeveUnlockStatus) {
		
			return;
		}

		// Makes OnBackPress ignore the back key while a sub-level screen is open.
		isSubLevelActive = true;

		levelScreen.SetActive (false);

		subLevel.SetActive (true);
	}

	private void OnStoreBtnClick ()
	{
		// Tells the store which screen to return to when it closes.
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.LEVEL;
		
		storeScreen.SetActive (true);
		
		levelScreen.SetActive (false);


	}

	private void OnBankBtnClick ()
	{
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.LEVEL;

		storeScreen.SetActive (true);

		levelScreen.SetActive (false);
		
		// Raised only after the store is active, so listeners act on a store already on screen.
		OnBankBtnClicked ();
	}

	public override void OnBackPress ()
	{
		// Back does nothing while a sub-level is showing; the sub-level screen handles its own
		// back.
		if (isSubLevelActive) {
		
			return;
		}

		isSubLevelActive = false;

		// Returns to the menu of whichever country is currently selected.
		if (CurrentData.GetInstance ().SelectedCountryIndia) {
		
			indmenuScreen.SetActive (true);

			pakmenuScreen.SetActive (false);

		} else {

			indmenuScreen.SetActive (false);
			pakmenuScreen.SetActive (true);
		}

		levelScreen.SetActive (false);
	}

	private void OnCountrySelected ()
	{
		data = CurrentData.GetInstance().CurrentDataObj;

		SetLableData ();
	}

	private void OnGetFreeClick ()
	{
		// Passes true for increaseCoin; the analytics hit is sent right after, without waiting for
		// the video.
		ShowVideoAds (true);

		SendGoogleAnalyticData ();
	}

	/// <summary>
	/// Scans levels 0 to 4 in order and returns the first locked one; e.g. with 0 and 1 unlocked,
	/// level 2 is returned.
	/// </summary>
	private MainLevelData GetNetxtLevelToUnlock ()
	{
		for (int i = 0; i < 5; i++) {
			
			MainLevelData mainLevel = data.GetMainLevelData (i);

			if (!mainLevel.LeveUnlockStatus) {

				return mainLevel;
			}
		}

		// When all five levels are unlocked, level index 1 is returned.
		return data.GetMainLevelData (1);
	}

	void SendGoogleAnalyticData ()
	{
	
		// Logs a screen view first, then the get-free video event.
		googleAnalytics.LogScreen ("Campaing Mode Leve Screen ");
		
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("Get Free ")
			.SetEventAction ("View Video")
			.SetEventLabel ("Get Free")
		);
	}

	#endregion methods
}
