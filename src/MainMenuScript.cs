/*
 * Runs the main menu. Start initializes Play Games, schedules an auto sign-in five seconds later,
 * hooks up the buttons, points the settings screen back at this menu and raises InitializeAdds.
 * Each menu button hides the menu and shows a target screen; the campaign, challenge, settings and
 * store buttons ignore clicks while a chat window is active. Leaderboard and achievement requests
 * made while signed out set a flag, probe connectivity and authenticate. GPSAuthenticationSuccess
 * then saves the player id into CurrentData and opens whichever view was requested.
 * IndianMenuScreen and PakistanMenuScreen inherit all of this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuScript : ScreenScript
{
	#region fields

	public delegate void MenuScreenActions();


	/// <summary>
	/// The google analytics.
	/// </summary>
	public GoogleAnalyticsV3 googleAnalytics;

	public UIButton campaignButton;

	public UIButton challangeBtn;

	public UIButton settingBtn;

	public UIButton storeBtn;

	public UIButton gPlusBtn;

	public UIButton leaderboardBtn;

	public UIButton achivementsBtn;

	public GameObject logout;

	public GameObject PostLeaaderboard;

	public GameObject shareBtn;

	public UILabel gPlusLabel;

	/// <summary>
	/// Set in Start and used to save CurrentData after a successful sign-in.
	/// </summary>
	PPSerialization serialization;

	/// <summary>
	/// Together with showAchivement, records which view to open once sign-in succeeds; the handlers
	/// set at most one of them.
	/// </summary>
	bool showLeaderboard;

	bool showAchivement;

	public GameObject indiaLevelScreen;

	public GameObject challengeLevelScreen;

	public GameObject settingScreen;

	public GameObject mainMenuScreen;

	public GameObject storeScreen;

	public SettingScreenScript settingScript;

	public GameObject daiyRewardScreen;

	public GameObject exitScreen;

	public GameObject noInternetScreen;

	public GameObject shareScreen;

	public GameObject fbScreen;

	public UILocalize signBtnLocalization;

	#endregion fields

	#region events

	public static event MenuScreenActions OnShareScreenActivation;
	
	public static event MenuScreenActions InitializeAdds;
	
	public static event MenuScreenActions ShowAds;

	#endregion events

	#region methods

	void Start ()
	{
	
		serialization = PPSerialization.GetInstance ();

		// Runs before the delayed AutoLogIn and before any button can reach PlayGameServices.
		PlayGameServices.init ("YOUR_GOOGLE_PLAY_GAMES_CLIENT_ID", true, true, true);

		
		// AutoLogIn authenticates only when GPlusStatus is set, the player is not signed in and
		// IS_FIRST_PLAY is true.
		Invoke ("AutoLogIn", 5f);

		EventDelegate.Add (campaignButton.onClick, OnCampaignBtnClick);
		
		EventDelegate.Add (challangeBtn.onClick, OnChallengeBtnClick);
		
		EventDelegate.Add (settingBtn.onClick, OnSettingBtnClick);
		
		EventDelegate.Add (storeBtn.onClick, OnStoreBtnClick);
		
		EventDelegate.Add (gPlusBtn.onClick, OnGplusBtnClick);
		
		EventDelegate.Add (leaderboardBtn.onClick, OnLeaderboardBtnClick);
		
		EventDelegate.Add (achivementsBtn.onClick, OnAchivementsBtnClick);

		UIEventListener.Get (shareBtn).onClick = OnShareBtnClick;
		
		settingScript.screenToGoBack = mainMenuScreen;

		// Invoked directly, so a listener must be subscribed before this Start runs.
		InitializeAdds ();
	}

	private void AutoLogIn ()
	{
		if (CurrentData.GetInstance ().GPlusStatus && !PlayGameServices.isSignedIn() && Game.IS_FIRST_PLAY) {
		
			PlayGameServices.authenticate ();
		}
	}

	protected void OnEnable ()
	{
		// Subscribed only while enabled, so sign-in results reach this menu only while it is
		// active.
		GPGSEventListener.AuthentiacationSuccess += GPSAuthenticationSuccess;
		
		PopListCountrySellection.OnCountryChange += OnCountryChange;
	}

	protected void OnDisable ()
	{
		GPGSEventListener.AuthentiacationSuccess -= GPSAuthenticationSuccess;

		PopListCountrySellection.OnCountryChange -= OnCountryChange;
	}

	protected void OnCampaignBtnClick ()
	{
		if (Game.isChatWindowActive) {
		
			return;
		}

		mainMenuScreen.SetActive (false);

		// The daily reward screen takes the level screen's place once, because
		// ShowDailyRewardScreen clears the flag.
		if (Game.IS_TIME_TO_SHOW_REWARD_SCREEN) {
		
			ShowDailyRewardScreen ();
		}
		else {

			indiaLevelScreen.SetActive (true);		
		}

		OnCampaingModeSelected ();
	}

	private void ShowDailyRewardScreen ()
	{
		daiyRewardScreen.SetActive (true);

		Game.IS_TIME_TO_SHOW_REWARD_SCREEN = false;
	}

	protected void OnChallengeBtnClick ()
	{
		if (Game.isChatWindowActive) {
		
			return;
		}

		mainMenuScreen.SetActive (false);

		challengeLevelScreen.SetActive (true);
		OnChallengModeSelected ();
	}
	
	protected void OnSettingBtnClick ()
	{
		if (Game.isChatWindowActive) {
		
			return;
		}

		mainMenuScreen.SetActive (false);

		settingScreen.SetActive (true);
	}
	
	protected void OnStoreBtnClick ()
	{
		if (Game.isChatWindowActive) {
		
			return;
		}

		mainMenuScreen.SetActive (false);
		
		// The store uses this to return to the matching country menu.
		if (CurrentData.GetInstance().SelectedCountryIndia) {
		
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.INDIA_MENU_SCREEN;
			
		} else {
				
			Game.SCREEN_TO_GO_BACK_FROM_STORE = TypeOfScreen.PAKISTAN_MENU_SCREEN;
		}

		storeScreen.SetActive (true);
	}

	protected void OnGplusBtnClick ()
	{
		// The plain G+ button only toggles sign-in, so no view opens after authentication.
		showAchivement = false;
		showLeaderboard = false;

		StartCoroutine (CheckInternetConnection ());
	}

	IEnumerator CheckInternetConnection ()
	{
		// Reachability probe: a request that finishes with zero bytes counts as offline.
		WWW www = new WWW ("http://google.com");
		yield return www;
		
		if (www.isDone && www.bytesDownloaded > 0) { // connection with the site established
			
			// A signed-in player is signed out and the button is relabelled Sign_in; otherwise
			// authentication starts, and GPSAuthenticationSuccess relabels the button to Sign_out.
			if (PlayGameServices.isSignedIn ()) {
				
				PlayGameServices.signOut ();

				signBtnLocalization.key = "Sign_in";

				signBtnLocalization.OnLocalize ();
	
			} else {
						
				PlayGameServices.authenticate ();
			}
		}
		
		
		// Offline results show the no-internet screen instead of authenticating.
		if (www.isDone && www.bytesDownloaded == 0) { // could not connect (internet OFF)
		
			noInternetScreen.SetActive (true);
		}
	}

	private void OnLogoutBtnClick (GameObject obj)
	{
		PlayGameServices.signOut ();
	}

	protected void OnLeaderboardBtnClick ()
	{
		if (PlayGameServices.isSignedIn ()) {
			
			PlayGameServices.showLeaderboards ();
			
		} else {
			
			showLeaderboard = true;
			
			showAchivement = false;
			
			StartCoroutine (CheckInternetConnection ());
		}
	}
	
	private void OnAchivementsBtnClick ()
	{
		if (PlayGameServices.isSignedIn ()) {
				
			PlayGameServices.showAchievements ();
				
		} else {
					
			showAchivement = true;

			showLeaderboard = false;

			StartCoroutine (CheckInternetConnection ());
		}
	}

	 public override void OnBackPress ()
	{
		// Invoked directly, so a listener is required; the exit prompt then replaces the menu.
		ShowAds ();
		exitScreen.SetActive (true);
		mainMenuScreen.SetActive (false);
	}

	private void GPSAuthenticationSuccess (string s)
	{
		GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo ();



		string playerId = playerInfo.playerId;

		signBtnLocalization.key = "Sign_out";
		
		signBtnLocalization.OnLocalize ();

		CurrentData currentData = CurrentData.GetInstance ();

		currentData.GPlusStatus = true;

		currentData.GPlusID = playerId;
		
		// Stores the enabled status and player id under current_data_tag along with the rest of
		// CurrentData.
		serialization.Save ("current_data_tag", currentData);

		// Each flag is cleared before its view opens, so a request fires once; the leaderboard
		// takes priority if both flags are set.
		if (showLeaderboard) {
				
			showLeaderboard = false;
				
			PlayGameServices.showLeaderboards ();
				
		} else if (showAchivement) {
				
			showAchivement = false;
				
			PlayGameServices.showAchievements ();
		}
	}

	protected void OnFbBtnClick (GameObject obj)
	{
		fbScreen.SetActive (true);

		mainMenuScreen.SetActive (false);
	}


	private void OnCountryChange ()
	{
	
		if (CurrentData.GetInstance ().SelectedCountryIndia) {

		} else {

		}
	}

	protected void OnShareBtnClick (GameObject obj)
	{
		shareScreen.SetActive (true);

		// This event is optional, unlike InitializeAdds and ShowAds.
		if (OnShareScreenActivation != null)
			OnShareScreenActivation ();
	}
	
	/// <summary>
	/// Google analytic "Campaing mode game mode started" event.
	/// </summary>
	private void OnCampaingModeSelected ()
	{
		
		googleAnalytics.LogScreen ("Menu Screen");
		// Records the game mode only as a category and label, with no action set.
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("Game Mode")
			.SetEventLabel ("Campaing Mode")
			);
	}
	
	/// <summary>
	/// Google analytic "Challenge mode game mode started" event.
	/// </summary>
	private void OnChallengModeSelected ()
	{
		
		googleAnalytics.LogScreen ("Menu Screen");
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("Game Mode")
			.SetEventLabel ("Challange Mode")
			);
	}

	#endregion methods
}
