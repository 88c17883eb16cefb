/*
 * Settings panel with two modes, set by screen. In the menu it wires the credit, policy and
 * notification buttons and follows country changes. In both modes the cross button saves data,
 * hides the panel and shows screenToGoBack.
 */
using UnityEngine;

public class SettingScreenScript : ScreenScript
{

    public const int MENU_SCREEN = 1;

    public const int IN_GAME_SCREEN = 2;
    
    public delegate void CuntryChangeAction();

    public static event CuntryChangeAction CheckCountrySelected;

    public GameObject settingScreen;

    public GameObject screenToGoBack;

    public GameObject creditScreen;

    public GameObject indiaScreen;

    public GameObject pakScreen;

    public UIButton crossBtn;

    public SliderHandler musicSlider;

    public SliderHandler soundSlider;

    public SliderHandler cameraSlider;

    public GameObject creditBtn;

    public GameObject policyBtn;

    public GameObject notificationBtn;

    public UILabel notificationLable;

    public UILocalize notificationLocalize;
    

    public int screen;

	void Start ()
	{
		EventDelegate.Add(crossBtn.onClick, OnBackPress);
        if (screen == MENU_SCREEN)
		{
			UIEventListener.Get (creditBtn).onClick = OnCreditBtnClick;
			UIEventListener.Get (policyBtn).onClick = OnPolicyBtnClick;
			UIEventListener.Get (notificationBtn).onClick = OnNotificationBtnClick;
		}
	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable means only an enabled menu settings panel
	/// reacts to country changes.
	/// </summary>
	void OnEnable ()
	{
		if (screen == MENU_SCREEN)
		{
			PopListCountrySellection.OnCountryChange += OnCountryChange;
		}
	}

	void OnDisable ()
	{
		if (screen == MENU_SCREEN)
		{
			PopListCountrySellection.OnCountryChange -= OnCountryChange;
		}
	}

	public override void OnBackPress ()
	{
		SaveData ();
		settingScreen.SetActive (false);
		screenToGoBack.SetActive (true);
	}

	private void OnCountryChange ()
	{
		// A country change points the back destination at that country's screen, then raises
		// CheckCountrySelected if anyone listens.
		if (CurrentData.GetInstance ().SelectedCountryIndia)
			screenToGoBack = indiaScreen;
		else
			screenToGoBack = pakScreen;
		
		if(CheckCountrySelected!=null)
			CheckCountrySelected();
	}

	private void OnCreditBtnClick (GameObject obj)
	{
		creditScreen.SetActive (true);
		settingScreen.SetActive (false);
	}

	private void OnPolicyBtnClick (GameObject obj)
	{
		Application.OpenURL ("http://www.mirinia.com/legal.php");
	}

	private void OnNotificationBtnClick (GameObject obj)
	{
	   CurrentData data = CurrentData.GetInstance ();
	   // Toggles the flag and key, then calls OnLocalize so the label refreshes at once. The
	   // change is saved only when the panel closes or the app pauses or quits.
	   if (data.PushNotification)
	   { 
			data.PushNotification = false;        
			notificationLocalize.key = "Off";

		}
		else
		{
			data.PushNotification = true;
			notificationLocalize.key = "On";
		}
		notificationLocalize.OnLocalize ();
	}
}
