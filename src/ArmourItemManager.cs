/*
 * Store row for a helmet (armour) item. Ownership is looked up by the item's key in the player's
 * equipped-helmet dictionary, and "in use" means that key equals the current helmet's key.
 * UpdateStatus lets the base set up the row first, then picks the IN USE or EQUIPED label and
 * localization key and re-localizes.
 */
using UnityEngine;
public class ArmourItemManager : ItemManager 
{
	public UILabel powerValueLable;
	public UISprite powerbarFrontSprite;
	public override void SetItems ()
	{
		base.SetItems ();
	}
	private void SetPower ()
	{
		float power = ((GunStore)item).getItemPower ();
		powerValueLable.text = power + "";
		SetBar (power,358,powerbarFrontSprite);
	}
	/// <summary>
	/// Treats value as a percent of bgValue pixels: 50 against 358 gives 0.5 * 358 = 179, truncated
	/// by the int cast.
	/// </summary>
	private void SetBar (float value,float bgValue,UISprite sprite)
	{
		float currentValue = value/100;
		int spriteValue = (int)(currentValue * bgValue);
		sprite.width = spriteValue;
	}
	public override void OnItemSelected()
	{
		base.OnItemSelected();
	}
	public override bool IsPlayerHavingItem ()
	{
		return data.PlayerEquipedHelmets.ContainsKey(((ArmourScript)item).GetItemKey());
	}
	public override bool IsPlayerCurrentlyUsingItem ()
	{

		return data.PlayerCurrentHelmet.GetItemKey () == ((ArmourScript)item).GetItemKey ();

	}
	public override void UpdateStatus ()
	{
		base.UpdateStatus ();
		if(IsPlayerCurrentlyUsingItem())
		{
			equiped.text = "IN USE";
			equipLocalization.key = equipKey;
		}
		else
		{
			equiped.text = "EQUIPED";
			equipLocalization.key = equipedKey;
		}
		equipLocalization.OnLocalize();
	}
}
