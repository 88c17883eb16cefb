/*
 * Drives one store item cell: SetItems fills its name, sprite and cost from a StoreItems entry,
 * and clicking the cell lights its glow after switching off the glow on every child of the grid. A
 * static flag shared by all cells records whether any cell has been selected, so the first
 * selection skips that sweep. Subclasses override the ownership and in-use checks, and selecting
 * an item in use disables the store's buy button.
 */
using UnityEngine;
using System.Collections.Generic;
public class ItemManager : MonoBehaviour 
{

	public StoreItems item;
	public UIButton btn;
	public UILabel nameLable;
	public UISprite sprite;
	public UILabel costLable;
	public bool isInfo;
	public UIGrid uiGrid;
	public GameObject selectionGlowSprite;
	public GameObject cost;
	public GameObject costInDollar;
	public GameObject costInCoin;
	public GameObject lowerBottomAnchor;
	public UILabel equiped;
	public StoreManager storeManager;
	public static bool isAnySelected;
	protected UILocalize nameLocalization ;
	protected static Data data = CurrentData.GetInstance().CurrentDataObj;
	protected UILocalize equipLocalization;
	protected string equipKey = "Equip";
	protected string equipedKey = "Equiped";
	void Start ()
	{
		// Info cells and cells without a button get no click handler and leave their localization
		// references unset.
		if(btn == null || isInfo)
			return;
		nameLocalization =nameLable.gameObject.GetComponent<UILocalize> ();
		equipLocalization = equiped.gameObject.GetComponent<UILocalize> ();
		EventDelegate.Add(btn.onClick,OnItemSelected);
	}

	public virtual void OnItemSelected ()
	{
		if(isAnySelected)
		{
			foreach(Transform child in uiGrid.GetChildList())
			{
				// Every grid child needs a child named SelectionGlowSprite, or Find returns null
				// and this line throws.
				child.Find("SelectionGlowSprite").gameObject.SetActive(false);
			}
		}

		isAnySelected = true;
		selectionGlowSprite.SetActive(true);
		if(IsPlayerCurrentlyUsingItem())
		{
			storeManager.DisableBuyBtn();
		}
	}
	public virtual void SetItems ()
	{
		nameLocalization = nameLable.gameObject.GetComponent<UILocalize> ();
		// Reloaded so the cell reads the current data object, not the one cached when the class
		// loaded.
		data = CurrentData.GetInstance ().CurrentDataObj;
		nameLocalization.key = item.GetLocalizationKey();
		sprite.spriteName = item.GetImgName ();

		if (IsPlayerHavingItem ()) 
		{
			UpdateStatus ();
		}
		if(isInfo)
		{
			lowerBottomAnchor.SetActive(false);
			return;
		}
		// Only one currency icon stays visible, and the other is hidden.
		if(item.isItemCostInCoins())
		{
			costInDollar .SetActive(false);
		}
		else
		{
			costInCoin .SetActive(false);
		}
		costLable.text = item.GetItemCost().ToString();
	}
	public virtual bool IsPlayerHavingItem ()
	{
		if(item.IsConsumable())
			return false;
		return false;
	}
	public virtual bool IsPlayerCurrentlyUsingItem ()
	{
		return false;
	}
	public virtual void UpdateStatus ()
	{
		cost.SetActive(false);
		equiped.gameObject.SetActive (true);
		equipLocalization = equiped.gameObject.GetComponent<UILocalize> ();
	}
}
