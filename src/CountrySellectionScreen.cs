/*
 * Lets the player pick India or Pakistan. Each button points CurrentData's active Data at that
 * country's object, gives it a new default Lieutenant uniform and hands over to OnBtnClick, which
 * marks the choice made, copies it to the leaderboard data, swaps to the story screen and saves.
 * Listeners are wired in Start, which also caches CurrentData, so no click is handled before Start
 * runs.
 */
using UnityEngine;

public class CountrySellectionScreen : MonoBehaviour{

	public delegate void CounterySelected ();
    public static event CounterySelected OnCountrySelected;
	public static event CounterySelected OnChatCountrySelected;

	public GameObject countrySellectionScreen;
	public GameObject indiaMenuScreen,pakistanMenuScreen,storyScreen;
	public UIButton indiaBtn,pakistanBtn;

	CurrentData currentData;
	public UILabel lable;

	void Start () {
		currentData = CurrentData.GetInstance ();
		EventDelegate.Add(indiaBtn.onClick, OnIndaiaBtnClick);
		EventDelegate.Add(pakistanBtn.onClick, OnPakistanBtnClick);
	}

	void OnEnable () {
	}

	void OnDisable () {
	}

	void OnIndaiaBtnClick ()
	{
		lable.text = "india click";
		currentData.SelectedCountryIndia = true;
		// From here on every reader of CurrentDataObj, such as reward and coin code, works on
		// India's progress; the next line then replaces whatever uniform that object held.
		currentData.CurrentDataObj = currentData.IndiaDataObj;
		currentData.CurrentDataObj.PlayerCurrentUnifotm = new UniformScript ("LIEUTENANT", "india_lieutenant", "bb","cc",1, false, TypeOfUniform.DEFAULT_IND,ItemCountryType.INDIA,"Lieutenant");
		OnBtnClick ();
	}

	void OnPakistanBtnClick ()
	{
		lable.text = "OnPakistanBtnClick click";
		currentData.SelectedCountryIndia = false;
		currentData.CurrentDataObj = currentData.PakDataObj;
		currentData.CurrentDataObj.PlayerCurrentUnifotm = new UniformScript ("LIEUTENANT", "pak_lieutenant", "bb","cc",1, false, TypeOfUniform.DEFAULT_PAK,ItemCountryType.PAKISTAN,"Lieutenant");
		OnBtnClick ();
	}

	/// <summary>
	/// Each static event fires only when it has a subscriber. OnCountrySelected fires before the
	/// status is set and saved, and OnChatCountrySelected fires after the save.
	/// </summary>
	void OnBtnClick ()
	{
		if(OnCountrySelected!=null)
			OnCountrySelected.Invoke();
		currentData.CountrySelectionStatus = true;
		// Relies on SelectedCountryIndia having been set by the calling handler just before
		// OnBtnClick runs.
		currentData.GetCurrentLeaderboardData ().SelectCountryIndia = currentData.SelectedCountryIndia;
		countrySellectionScreen.SetActive (false);	
		storyScreen.SetActive (true);
		
		PPSerialization.GetInstance ().Save (CurrentData.TAG, currentData);
		if(OnChatCountrySelected!=null)
			OnChatCountrySelected.Invoke();
	}
}
