/*
 * Weapon store item that adds a power value to the base store fields.
 */
using UnityEngine;

[System.Serializable]
public class WeaponScript : StoreItems
{
	public const string POWER = "power";
	protected int power;

	// to Play animation or not
	protected WeaponAnimation playAnimation;

	/// <summary>
	/// Weapons built through this constructor are never consumable.
	/// </summary>
	public WeaponScript (string itemName, string imgName, int itemCost, bool isCostInCoin,int power, string uiLocalize)
		: base (itemName, imgName, itemCost, isCostInCoin, false ,uiLocalize)
	{
		this.power = power;
	}
	
	public WeaponScript (StoreItems obj, int power)
		: base (obj)
	{
		this.power = power;
	}
	
	/// <summary>
	/// Copies power along with the base fields.
	/// </summary>
	public WeaponScript (WeaponScript obj):
		base (obj)
	{
		this.power = obj.power;
	}
	
	public int getItemPower ()
	{
		return power;
	}
}
