/*
 * Serializable store entry for a helmet, carrying a lookup key, helmet type, country type and
 * health bonus on top of the shared StoreItems data. One constructor builds from raw values and
 * passes false for a base flag; the other copies an existing StoreItems and adds the armour
 * fields. Both set the display text to the health bonus as a string and tag the entry as ARMOUR.
 */
using UnityEngine;
using System;

[Serializable]
public class ArmourScript : StoreItems 
{
	public const string MAIN_ARRAY_NAME = "armour";
	public const string HEALTH = "helth_increase";
	public const string TYPE = "helmet_type";
	public const string COUNTYR_TYPE = "country_type";
	public const string KEY = "key";

	int healthIncrease;
	string key;
	string text;
	TypeOfHelmet type;
	ItemCountryType countryType;
	public ArmourScript(string itemName,string key,string imgName,int itemCost,
	                      bool isCostInCoin,TypeOfHelmet type,int healthIncrease,
	                    ItemCountryType countryType,string uiLocalization): base(itemName,imgName
	                                                     ,itemCost,isCostInCoin,false,uiLocalization)
	{
		this.healthIncrease 	= healthIncrease;
		this.key 				= key;
		this.type 				= type;
		 // The text is the bonus in decimal, e.g. 25 becomes "25".
		 this.text 				= healthIncrease + "";
		this.countryType 		= countryType;
		SetItemType(TypeOfItem.ARMOUR);
	}
	public ArmourScript(StoreItems obj,string key,TypeOfHelmet type,int healthIncrease
	                    ,ItemCountryType countryType) : base(obj)
	{
		this.healthIncrease 	= healthIncrease;
		this.type 				= type;
		this.key 				= key;
		this.text 				= healthIncrease + "";
		this.countryType 		= countryType;
		SetItemType(TypeOfItem.ARMOUR);
	}
	public int GetIncreasedHealth ()
	{
		return healthIncrease;
	}
	public TypeOfHelmet GetHelmetType ()
	{
		return type;
	}
	public ItemCountryType GetCountryType ()
	{
		return countryType;
	}
	public string GetItemText ()
	{
		return text;
	}
	public string GetItemKey ()
	{
		return key;
	}
}
