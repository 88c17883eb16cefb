/*
 * Store row for a gun. It assigns its atlas before base setup, then fills five labelled stat bars
 * from the GunStore item. Each bar's width is the stat divided by its fixed maximum, times the
 * bar's full pixel width. Owning a gun means its key is in the equipped-guns dictionary; using it
 * means the key is in the panel-guns dictionary, so several guns can show IN USE at once.
 */
using UnityEngine;

public class GunItemManager : ItemManager 
{
	public UIAtlas atlas;
	public UILabel powerValueLable;
	public UISprite powerbarFrontSprite;
	public UILabel accuracyValueLable;
	public UISprite accuracyFrontSprite;
	public UILabel rateOfFireValueLable;
	public UISprite rateOfFireFrontSprite;
	public UILabel maxAmmoValueLable;
	public UISprite maxAmmoFrontSprite;
	public UILabel damageValueLable;
	public UISprite damageFrontSprite;

	public override void SetItems ()
	{
		sprite.atlas = atlas;
		base.SetItems ();
		SetPower ();
		SetRateOfFire ();		
		SetAccuracy ();
		SetDamage ();
		SetMaxAmmo ();
	}
	private void SetPower ()
	{
		float power = ((GunStore)item).getItemPower ();
		powerValueLable.text = power + "";
		// The power bar uses a max of 300 over 358 pixels; the other stats use 257-pixel bars.
		SetBar (power,358,powerbarFrontSprite,300);
	}
	private void SetRateOfFire ()
	{
		float rateofFire = ((GunStore)item).getItemRateOfFire ();
		rateOfFireValueLable.text = rateofFire + "";
		SetBar (rateofFire,257,rateOfFireFrontSprite,41);
	}
	private void SetAccuracy ()
	{
		float accuracy = ((GunStore)item).getItemAccuracy ();
		accuracyValueLable.text = accuracy + "";
		SetBar (accuracy,257,accuracyFrontSprite,67);
	}
	private void SetDamage ()
	{
		float damage = ((GunStore)item).getItemDamage ();
		damageValueLable.text = damage + "";
		SetBar (damage,257,damageFrontSprite,70);
	}
	private void SetMaxAmmo ()
	{
		float maxAmmo = ((GunStore)item).getItemAmmo ();
		maxAmmoValueLable.text = maxAmmo + "";
		SetBar (maxAmmo,257,maxAmmoFrontSprite,40);
	}
	/// <summary>
	/// E.g. power 150 with max 300 and width 358: 150 / 300 = 0.5, times 358 = 179 pixels. A value
	/// above its max gives a bar wider than its background.
	/// </summary>
	private void SetBar (float value,float bgValue,UISprite sprite,float maxValue)
	{
		float currentValue = value/maxValue;
		int spriteValue = (int)(currentValue * bgValue);
		sprite.width = spriteValue;
	}
	public override void OnItemSelected()
	{
		base.OnItemSelected();
	}
	public override bool IsPlayerHavingItem ()
	{
		return data.PlayerEquipedGuns.ContainsKey(((GunStore)item).GetItemKey());
	}
	public override bool IsPlayerCurrentlyUsingItem ()
	{
		return data.PlayerPanelsGuns.ContainsKey(((GunStore)item).GetItemKey());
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
