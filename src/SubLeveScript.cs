/*
 * Controls one main level's sub-level screen, chosen by mainLevelNo. It shows coins, dollars and
 * that level's medal count, and wires the back, store, bank and get-free buttons plus one button
 * per mission. data is loaded in Awake and again on every OnEnable, so the labels reflect changes
 * made while the screen was hidden. Choosing an unlocked mission passes its level definition to
 * the objective screen and hides this one. Leaving by back or by a mission clears the India level
 * screen's isSubLevelActive flag so its back key works again.
 */
using UnityEngine;

public class SubLeveScript: ScreenScript
{

	#region fields

	public delegate void SubLevelBtnClickAction();

	public delegate void ShowVideoAd(bool increaseCoin);

	/// <summary>
	/// The google analytics.
	/// </summary>
	public GoogleAnalyticsV3 googleAnalytics;

	/* The back button. */
	public UIButton backBtn;

	/* The store button. */
	public UIButton storeBtn;
	
	/* The bank button. */
	public UIButton bankBtn;

	/* The dollar lable. */
	public UILabel dollarLable;
	
	/* The coin lable. */
	public UILabel coinLable;
	
	/* The achived batch lable. */
	public UILabel achivedBatchLable;

	/* The main level no. */
	public int mainLevelNo;

	/* The store screen. */
	public GameObject storeScreen;

	/* The india level screen. */
	public GameObject indiaLevelScreen;

	/* The get free button. */
	public GameObject getFreeBtn;

	/* The india script. */
	public IndiaLevelScreenScript indiaScript;

	/* The mission buttons, one a sub-level, and the briefing they open. */
	public UIButton[] missionBtns;
	/// <summary>
	/// Receives the level definition for the chosen mission before it is shown.
	/// </summary>
	public ObjectiveScreen objectiveScreen;

	/* The current dataobj. */
	private Data data;

	#endregion fields

	#region events

	/// <summary>
	/// Raised after the store is shown and invoked directly, so it needs a listener.
	/// </summary>
	public static event SubLevelBtnClickAction OnBankBtnClicked;
	
	public static event SubLevelBtnClickAction InitializeAds;
	
	public static event ShowVideoAd ShowVideoAds;

	#endregion events

	// Use this for initialization

	#region methods

	void Start ()
	{
		// Without a back button no listeners are wired, so none of this screen's buttons respond.
		if (backBtn == null) {

			return;
		}
	
		SetListenerInBtns ();
	}

	void Awake ()
	{
		data = CurrentData.GetInstance().CurrentDataObj;
	}

	protected void OnEnable ()
	{
		data = CurrentData.GetInstance().CurrentDataObj;

		// Refreshes the labels on every activation, e.g. after returning from the store.
		SetLableData ();
	}

	protected void OnDisable ()
	{

	}

	private void SetListenerInBtns ()
	{
		EventDelegate.Add (backBtn.onClick, OnBackPress);
		
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		
		EventDelegate.Add (bankBtn.onClick, OnBankBtnClick);

		UIEventListener.Get (getFreeBtn).onClick = OnGetFreeBtnClick;

		for (int i = 0; i < missionBtns.Length; i++) {
			// Copies i so each lambda keeps its own index; the for-loop variable is shared, so
			// capturing it directly would give every button the loop's final value.
			int subLevelNo = i;
			// The order of missionBtns defines the sub-level numbers, starting at 0.
			UIEventListener.Get (missionBtns [i].gameObject).onClick = obj => OnMissionBtnClick (subLevelNo);
		}
	}

	private void OnMissionBtnClick (int subLevelNo)
	{
		// A click on a locked sub-level is ignored.
		if (!data.GetData (mainLevelNo, subLevelNo).LeveUnlockStatus)
			return;
		objectiveScreen.SetLableName (LevelJsonParsor.getInstance ().SelectLevel (mainLevelNo, subLevelNo));
		indiaScript.isSubLevelActive = false;
		objectiveScreen.gameObject.SetActive (true);
		this.gameObject.SetActive (false);
	}

	private void SetLableData ()
	{
		SetRewardData ();
		
		SetAchiveBatchesData ();
	}

	private void SetRewardData ()
	{
		coinLable.text = data.Coins + string.Empty;
		
		dollarLable.text = data.Dollar + string.Empty;
	}

	private void SetAchiveBatchesData ()
	{
		MainLevelData mainLevel = data.GetMainLevelData (mainLevelNo);

		// e.g. a level with 5 sub-levels shows a total of 15.
		achivedBatchLable.text = mainLevel.NoOfMedalsEarned + "/" + mainLevel.GetNoOfSubLevels() * 3;
	}

	private void OnStoreBtnClick ()
	{
		EnableStoreScreen();
	}

	private void OnBankBtnClick ()
	{
		EnableStoreScreen();
	
		// Raised after the store is already active, matching the India level screen's order.
		OnBankBtnClicked();
	}

	private void OnGetFreeBtnClick (GameObject obj)
	{
		ShowVideoAds (true);

		SendGoogleAnalyticData ();
	}


	private void EnableStoreScreen ()
	{
		indiaLevelScreen.SetActive (false);
		
		// Maps main levels 0 to 4 onto SUB_LEVEL1 to SUB_LEVEL5; any other value leaves the
		// previous return screen unchanged.
		switch (mainLevelNo) {

		case 0:
			
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.SUB_LEVEL1;
			
			break;
		
		case 1:
			
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.SUB_LEVEL2;
			
			break;
		
		case 2:
			
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.SUB_LEVEL3;
			
			break;
		
		case 3:
			
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.SUB_LEVEL4;
			
			break;
		
		case 4:
			
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.SUB_LEVEL5;
			break;
		}
		
		storeScreen.SetActive (true);
		
		this.gameObject.SetActive (false);
	}

	public override void OnBackPress ()
	{
		// Clears the India screen's flag so its back key works again once it is visible.
		indiaScript.isSubLevelActive = false;
		
		indiaLevelScreen.SetActive (true);

		this.gameObject.SetActive (false);
	}

	void SendGoogleAnalyticData ()
	{
	
		// The screen name comes from mainLevelNo.
		googleAnalytics.LogScreen (GetMainLevelName());
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("Get Free ")
			.SetEventAction ("View Video")
			.SetEventLabel ("Get Free")
			);
	}

	private string GetMainLevelName ()
	{
		switch (mainLevelNo) {

		case 0:

			return "Rann of kutch";

		case 1:

			return "Jammu and kashmir";

		case 2:

			return "Akhnoor";

		case 3:
		
			return "Asal Uttar";

		case 4:

			return "Sialkot";
		}

		// Any value outside 0 to 4 falls back to level 0's name.
		return "Rann of kutch";
	}

	#endregion methods
}
