/*
 * Lets the player pick one equipped gun to be replaced by a store purchase. SetGunPanel must run
 * first: it binds each panel button to a GunStore from the current country data and shows that
 * gun's sprite and name. A selection is highlighted and remembered. Replace hands it to
 * StoreManager and raises OnReplaceClicked, or OnInPackReplaceClicked plus OnBackClicked when
 * isFromPack is set. Back and Replace both clear the highlight and the selection.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReplaceGunScreenScript : ScreenScript {
	
	public UIButton backBtn;
	public UIButton replaceBtn;

    public GameObject[] gunPanelBtn;

	
	private Data data;
	public List<GunStore> playerGuns;

	public StoreManager storeManager;
	
	public GameObject replaceGunScreen;

	public GameObject storeScreen;
	
	public delegate void BackClickAction();
	public delegate void ReplaceClickAction(bool backFromReplaceScreen);
	public static event BackClickAction OnBackClicked;
	public static event ReplaceClickAction OnReplaceClicked;
	public static event ReplaceClickAction OnInPackReplaceClicked;


	/// <summary>
	/// Static, so every instance shares it; it marks whether previouslySelectedItem holds a
	/// highlighted button.
	/// </summary>
	public static bool isAnySelected = false;
	public static bool isFromPack = false;

	private GameObject previouslySelectedItem;
	private GunStore selectedGunToReplace;

	void Start ()
	{
	 
		data = CurrentData.GetInstance ().CurrentDataObj;
		EventDelegate.Add (backBtn.onClick, OnBackBtnClick);
		EventDelegate.Add (replaceBtn.onClick, OnReplaceBtnClick);
	}
	
	void Awake ()
	{
	}

	void Update ()
	{
	}

	public void SetGunPanel ()
	{
		isAnySelected = false;
		data = CurrentData.GetInstance ().CurrentDataObj;
	 	playerGuns = new List<GunStore> (data.PlayerPanelsGuns.Values);
		// Expects gunPanelBtn and playerGuns to hold at least PLAYER_MAX_NO_GUNS entries. Guns go
		// to buttons in the dictionary's value order.
		for (int i = 0; i < Game.PLAYER_MAX_NO_GUNS; i++) {
		 	UIEventListener.Get (gunPanelBtn [i]).onClick = OnGunSelected;
			GunStore gun = playerGuns [i];
			gunPanelBtn [i].GetComponent<Gun> ().gunObj = gun;
	   GameObject spriteGameObj = gunPanelBtn [i].transform.FindChild ("Sprite").gameObject;
			UISprite spriteGun = spriteGameObj.GetComponent<UISprite> ();
		 	spriteGun.spriteName = gun.GetImgName ();
			
			GameObject nameGameObj = gunPanelBtn [i].transform.FindChild ("Name").gameObject;
			UILabel nameLable = nameGameObj.GetComponent<UILabel> ();
			nameLable.text = gun.GetItemName ();
		}
	}
		
	private void OnGunSelected (GameObject obj)
	{
		// Only one highlight shows at a time: the earlier button's Highlight child is turned off
		// before the new one is lit.
		if (isAnySelected) {
			previouslySelectedItem.transform.Find ("Highlight").gameObject.SetActive (false);
		}
		isAnySelected = true;
		previouslySelectedItem = obj.gameObject;
		obj.transform.Find ("Highlight").gameObject.SetActive (true);
		Gun	gun = obj.GetComponent<Gun> ();
		selectedGunToReplace = gun.gunObj;	
	}

	private void OnBackBtnClick ()
	{
		if (previouslySelectedItem != null) {
			previouslySelectedItem.transform.Find ("Highlight").gameObject.SetActive (false);
			previouslySelectedItem = null;
		}
		if (selectedGunToReplace != null) {
			selectedGunToReplace = null;
		}
		replaceGunScreen.SetActive(false);
		storeManager.replaceGun = false;
		// Coming from a pack restores the pack view and, if it was showing, its info panel, then
		// resets isFromPack for the next visit.
		if (isFromPack) {
			storeManager.packScrollView.SetActive (true);
			if(storeManager.isPackInfoEnable)
				storeManager.packInfoGameObj.SetActive(true);
			OnBackClicked();
			isFromPack = false;
		} else {
			OnBackClicked ();
		}
	}


	private void OnReplaceBtnClick ()
	{
		// Without a selection, the button does nothing.
		if (selectedGunToReplace == null)
			return;
	   
		storeManager.gunToReplace = selectedGunToReplace;
		storeScreen.SetActive (true);
		if (previouslySelectedItem != null) {
			previouslySelectedItem.transform.Find ("Highlight").gameObject.SetActive (false);
			previouslySelectedItem = null;
		}
		if (selectedGunToReplace != null) {
			selectedGunToReplace = null;
		}
		replaceGunScreen.SetActive (false);
		if (isFromPack) {
		 	OnInPackReplaceClicked(true);
	 		storeManager.packScrollView.SetActive (true);
			if(storeManager.isPackInfoEnable)
				storeManager.packInfoGameObj.SetActive(true);
			OnBackClicked();
			isFromPack = false;
		} else {
			OnReplaceClicked(true);
		}
	}

	public override void OnBackPress ()
	{
		OnBackBtnClick ();
	}
}
