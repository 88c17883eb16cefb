/*
 * Serializable store entry for a uniform, with a key, type, country type and info image. The
 * raw-value constructor passes false for a base flag and sets the info image. The copying
 * constructor takes shared data from an existing StoreItems and leaves infoImg unset, so
 * GetInfoImg returns null for those entries. Both tag the entry as UNIFORM.
 */
using UnityEngine;
[System.Serializable]
public class UniformScript : StoreItems
{
	public const string MAIN_ARRAY_NAME = "uniform";
	public const string INFO_IMG = "info_img";
	public const string TYPE = "type";
	public const string COUNTYR_TYPE = "country_type";
	public const string KEY = "key";
	string key;
	string infoImg;
	TypeOfUniform type;
	ItemCountryType countryType;


	public UniformScript(string itemName,string key,string imgName,string infoImg,int itemCost,
	                     bool isCostInCoin,TypeOfUniform type,ItemCountryType countryType,string uiLocalization): base(itemName,imgName
	                                                     ,itemCost,isCostInCoin,false,uiLocalization)
	{

		this.key 				= key;
		this.infoImg 			= infoImg;
		this.type 				= type;
		this.countryType 		= countryType;
		SetItemType(TypeOfItem.UNIFORM);
	}
	public UniformScript(StoreItems obj,string key,TypeOfUniform type,ItemCountryType countryType) : base(obj)
	{

		this.key 				= key;
		this.type 				= type;
		this.countryType 		= countryType;
		SetItemType(TypeOfItem.UNIFORM);
	}
	public string GetInfoImg ()
	{
		return infoImg;
	}
	public TypeOfUniform GetUniformType ()
	{
		return type;
	}
	public ItemCountryType GetCountryType ()
	{
		return countryType;
	}
	public string GetItemKey ()
	{
		return key;
	}
}
