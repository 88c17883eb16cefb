/*
 * Holds an anti-tank store entry: it copies the shared weapon fields from an existing
 * WeaponScript, then adds the anti-tank kind, an item count and a fixed prompt text, and tags
 * itself as ANTI_TANK.
 */
using UnityEngine;

public class AntiTankScript : WeaponScript 
{
	public const string MAIN_ARRAY_NAME = "anti_tank";
	public const string ITEM_TYPE = "item";
	public const string NO_OF_ITEM = "no_of_items";

	TypeOfAntiTank itemType;
	int noOfItems;
	string text;

	public AntiTankScript(WeaponScript obj,TypeOfAntiTank itemType,int noOfItems) : base(obj)
	{
		this.itemType 	= itemType;
		this.noOfItems 	= noOfItems;
		this.text = "get anti tank";
		SetItemType(TypeOfItem.ANTI_TANK);
	}
	public TypeOfAntiTank GetAntiTankItemType()
	{
		return itemType;
	}
	public int getNoOfItems ()
	{
		return noOfItems;
	}
	public string getItemText ()
	{
		return text;
	}
}
