using UnityEngine;

/// <summary>
/// Level selection screen for the Pakistan campaign; data is read once in Start.
/// </summary>
public class PakistanLevelScreenScript : ScreenScript
{
	#region fields

	public delegate void BankBtnClickAction();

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

	/* The dollar lable. */
	public UILabel dollarLable;
	
	/* The coin lable. */
	public UILabel coinLable;
	
	/* The achived batch lable. */
	public UILabel achivedBatchLable;
	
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
	
	/* The menu screen. */
	public GameObject menuScreen;
	
	/* The level screen. */
	public GameObject levelScreen;

	/* The store screen. */
	public GameObject storeScreen;
	
	/* True if is sub level active. */
	public bool isSubLevelActive = false;

	/* The current dataobj. */
	private Data data;

	#endregion fields

	#region events
	
	public static event BankBtnClickAction OnBankBtnClicked;

	#endregion events

	// Use this for initialization

	#region methods

	void Start ()
	{
		// Data is taken only here, so later country changes are not picked up by this screen.
		data = CurrentData.GetInstance().CurrentDataObj;

		EventDelegate.Add (levelOneButton.onClick, OnLevelOneBtnClick);
		EventDelegate.Add (levelTwoButton.onClick, OnLevelTwoBtnClick);
		EventDelegate.Add (levelThreeButton.onClick, OnLevelThreeBtnClick);
		EventDelegate.Add (levelfourButton.onClick, OnLevelFourBtnClick);
		EventDelegate.Add (levelfiveButton.onClick, OnLevelFiveBtnClick);
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		EventDelegate.Add (bankBtn.onClick, OnBankBtnClick);
		EventDelegate.Add (backBtn.onClick, OnBackPress);

		SetLableData ();
	}

	/// <summary>
	/// Only coins and dollars are refreshed here; the medal label is left unchanged.
	/// </summary>
	private void SetLableData ()
	{
		SetRewardData ();
	}

	private void SetRewardData ()
	{
		coinLable.text = data.Coins + string.Empty;
		
		dollarLable.text = data.Dollar + string.Empty;
	}

	private void SetAchiveBatchesData ()
	{
		int totalEarnedBatches = 0;
		
		// Sums medals over every sub-level of the five main levels.
		for (int j = 0; j < 5; j++) {

			SubLevelData[] subLevelData = data.GetData (j);
		
			for (int i = 0; i < subLevelData.Length; i++) {
			
				totalEarnedBatches += subLevelData [i].NoOfMedalsEarned;
			}
		}

		achivedBatchLable.text = totalEarnedBatches + string.Empty;
	}

	/// <summary>
	/// Level one has no unlock check and always opens.
	/// </summary>
	private void OnLevelOneBtnClick ()
	{
		// Set so OnBackPress is ignored while a sub-level is open. Unlike the India screen, the
		// level screen stays active underneath.
		isSubLevelActive = true;

		subLevel1.SetActive (true);
	}
	
	private void OnLevelTwoBtnClick ()
	{
		if (!data.GetMainLevelData (1).LeveUnlockStatus) {
		
			return;
		}

		isSubLevelActive = true;

		subLevel2.SetActive (true);
	}

	private void OnLevelThreeBtnClick ()
	{
		if (!data.GetMainLevelData (2).LeveUnlockStatus) {
			
			return;
		}
		
		isSubLevelActive = true;
		
		subLevel3.SetActive (true);
	}
	
	private void OnLevelFourBtnClick ()
	{
		if (!data.GetMainLevelData (3).LeveUnlockStatus) {
			
			return;
		}
		
		isSubLevelActive = true;
		
		subLevel4.SetActive (true);
	}
	
	private void OnLevelFiveBtnClick ()
	{
		if (!data.GetMainLevelData (4).LeveUnlockStatus) {
			
			return;
		}
		
		isSubLevelActive = true;
		
		subLevel5.SetActive (true);
	}
	
	private void OnStoreBtnClick ()
	{
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.LEVEL;
		
		storeScreen.SetActive (true);
		
		levelScreen.SetActive (false);
	}

	private void OnBankBtnClick ()
	{
		Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.LEVEL;

		// Here the event is raised before the store is shown, the reverse of the India screen.
		OnBankBtnClicked ();

		storeScreen.SetActive (true);

		levelScreen.SetActive (false);
	}

	public override void OnBackPress ()
	{
		if (isSubLevelActive) {
		
			return;
		}

		isSubLevelActive = false;

		menuScreen.SetActive (true);

		levelScreen.SetActive (false);
	}

	#endregion methods
}
