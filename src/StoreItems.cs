/*
 * Base data for store items: name, image, cost, coin flag, consumable flag, localization key and a
 * type tag, all read through getters. Subclasses build on the copying constructor and set the type
 * with SetItemType.
 */
using UnityEngine;

[System.Serializable]
public class StoreItems
{
	public const string NAME = "name";

	public const string IMG_NAME = "img_name";

	public const string COST = "cost";

	public const string CONSUMABLE = "consumable";

	public const string IS_COST_IN_COIN = "is_cost_in_coin";

	string itemName;

	string imgName;

	int itemCost;

	bool isCostInCoin;

	bool consumable;

	/// <summary>
	/// Neither constructor sets this, so it keeps the enum's default until a subclass calls
	/// SetItemType.
	/// </summary>
	TypeOfItem itemType;

	protected string uiLocalization;
	
	public StoreItems (string itemName, string imgName, int itemCost, bool isCostInCoin, bool consumable,string uiLocalize)
	{
		this.itemName = itemName;
		this.imgName = imgName;
		this.itemCost = itemCost;
		this.isCostInCoin = isCostInCoin;
		this.consumable = consumable;
		uiLocalization = uiLocalize;
	}

	/// <summary>
	/// Copies every field except itemType.
	/// </summary>
	public StoreItems (StoreItems obj)
	{
		this.itemName = obj.itemName;
		this.imgName = obj.imgName;
		this.itemCost = obj.itemCost;
		this.isCostInCoin = obj.isCostInCoin;
		this.consumable = obj.consumable;
		uiLocalization =  obj.uiLocalization;
	}

	public string GetItemName ()
	{
		return itemName;
	}
	
	public TypeOfItem GetItemType ()
	{
		return itemType;
	}
	
	protected void SetItemType (TypeOfItem type)
	{
		itemType = type;
	}

	public string GetImgName ()
	{
		return imgName;
	}

	public string GetLocalizationKey (){
		return uiLocalization;
	}
	public int GetItemCost ()
	{
		return itemCost;
	}

	public bool isItemCostInCoins ()
	{
		return isCostInCoin;
	}

	public bool IsConsumable ()
	{
		return consumable;
	}
}
