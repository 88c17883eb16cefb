/*
 * Serializable store entry for a gun, holding its key, number, type and stats (ammo, rate of fire,
 * damage, accuracy, zoom) plus a magazine size. One constructor builds from raw values and passes
 * power to the WeaponScript base. The other copies an existing WeaponScript and assigns power
 * itself. Both give machine guns 15 bullets and other types 10, start with a full magazine, and
 * tag the entry MACHINE_GUN or RIFEL from the gun type.
 */
using UnityEngine;
using System;

[Serializable]
public class GunStore : WeaponScript
{

	public const string MAIN_ARRAY_NAME = "gun_store";

	public const string KEY = "key";

	public const string GUN_NO = "gun_no";

	public const string AMMO = "ammo";

	public const string RATE_OF_FIRE = "rate_of_fire";

	public const string DAMAGE = "damage";

	public const string ACCURACY = "accuracy";
	
	public const string ZOOM = "zoom";

	string key;
	int ammo;
	int rateOfFire;
	int damage;
	int accuracy;
	GunType gunType;
	/// <summary>
	/// Magazine size, set by gun type; currentNoOfBullets is the count left and starts equal to it.
	/// </summary>
	public int noOfBullets;
	public int currentNoOfBullets;
	int gunNo;
	int zoom;
	public GunStore(GunType gunType,string key,int gunNo,string itemName,string imgName,
	                int itemCost,bool isCostInCoin,
			int power,int ammo,int rateOfFire,int damage ,int accuracy,int zoom,string uiLocalization) : base (itemName,imgName,itemCost,
	            isCostInCoin,power,uiLocalization)
	{
		this.gunType 		= gunType;
		this.gunNo 			= gunNo;
		this.key 			= key;
		this.ammo 			= ammo;
		this.rateOfFire 	= rateOfFire;
		this.damage 		= damage;
		this.accuracy 		= accuracy;
		if(gunType == GunType.MachineGun)
		{
			noOfBullets 			= 15;
		}
		else
		{
			noOfBullets 		= 10;
		}
		// The gun starts with a full magazine, e.g. a machine gun begins at 15 of 15.
		currentNoOfBullets 	= noOfBullets;

		this.zoom 			= zoom;
		if(gunType == GunType.MachineGun)
		{
			SetItemType(TypeOfItem.MACHINE_GUN);
		}
		else
		{
			SetItemType(TypeOfItem.RIFEL);
		}
	}
	public GunStore(WeaponScript obj,GunType gunType,string key,int gunNo,int power,int ammo
	                ,int rateOfFire,int damage,int accuracy,int zoom) : base (obj)
	{
		this.gunType 		= gunType;
		this.key 			= key;
		this.gunNo 			= gunNo;
		// Power is assigned after base(obj), so this argument takes precedence over any value the
		// base set.
		this.power 			= power;
		this.ammo 			= ammo;
		this.rateOfFire 	= rateOfFire;
		this.damage 		= damage;
		this.accuracy 		= accuracy;
		if(gunType == GunType.MachineGun)
		{
			noOfBullets 			= 15;
		}
		else
		{
			noOfBullets 		= 10;
		}

		currentNoOfBullets 	= noOfBullets;
		this.zoom			= zoom;
		if(gunType == GunType.MachineGun)
		{
			SetItemType(TypeOfItem.MACHINE_GUN);
		}
		else
		{
			SetItemType(TypeOfItem.RIFEL);
		}
	}
	public string GetItemKey ()
	{
		return key;
	}
	public int getItemAmmo ()
	{
		return ammo;
	}
	public int getItemRateOfFire ()
	{
		return rateOfFire;
	}
	public int getItemDamage ()
	{
		return damage;
	}
	public int getItemAccuracy ()
	{
		return accuracy;
	}
	private void SetPower ()
	{

	}
	public GunType GetGunType ()
	{
		return gunType;
	}
	public int GetGunNo ()
	{
		return gunNo;
	}
	public int getZoom ()
	{
		return zoom;
	}
}
