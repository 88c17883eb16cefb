/*
 * Store card for a pack. Its info button opens PackItemInfo with the pack's contents, and the
 * store's back event hides it again.
 */
using UnityEngine;

public class PackItemManager : ItemManager
{
	public UIButton infoBtn;

	public PackItemInfo info;
	public GameObject infoGameObj;

	public GameObject parent;
	InPackItems[] itemList;

	public delegate void PackInfoAction ();

	public static event PackInfoAction AlertStoreAboutPackInfo;

	void Start ()
	{
		EventDelegate.Add (infoBtn.onClick, OnInfoBtnClick);
		// item must be a PackScript here, or the cast throws.
		itemList = ((PackScript)item).GetPackItems ();
		// Subscribes to the static back event; OnDestroy unsubscribes.
		StoreManager.OnBackClicked += OnBackBtnClick;
	}

	void OnDestroy ()
	{
		StoreManager.OnBackClicked -= OnBackBtnClick;
	}

	public override void SetItems ()
	{
		
		base.SetItems ();
	}
	
	public override void OnItemSelected ()
	{
		base.OnItemSelected ();
	}

	void OnInfoBtnClick ()
	{
		// Listeners hear about the info view before it is shown and filled.
		AlertStoreAboutPackInfo ();
		infoGameObj.SetActive (true);
		info.SetItems (itemList);
	}

	void OnBackBtnClick ()
	{
		if (infoGameObj != null) {
			infoGameObj.SetActive (false);		
		}
	}

	public InPackItems[] GetInPackItems ()
	{
		return itemList;
	}
}
