/*
 * Describes one bundle entry by URL, integer version and item names, plus a settable slot for the
 * loaded AssetBundle. The copy constructor takes the URL, version and the same items array from
 * another instance, but not its bundle, which starts null.
 */
using UnityEngine;

public class MainFileSubItemData
{
	public const string VERSION = "version" ;
	public const string URL = "url" ;
	public const string ITEM_LIST = "item_list" ;

	protected string url ;
	protected int version ;
	protected string[] itemsList ;
	protected AssetBundle bundle ;

	public MainFileSubItemData (string url, int version, string[] itemsList)
	{
		this.url = url ;
		this.version = version ;
		this.itemsList = itemsList ;
	}

	public MainFileSubItemData (MainFileSubItemData obj)
	{
		url = obj.url ;
		version = obj.version ;
		itemsList = obj.itemsList ;
	}

	public AssetBundle Bundel 
	{
		get { return bundle ; }
		set { bundle = value ; }
	}

	public string GetUrl ()
	{
		return url ;
	}

	public int GetVersion ()
	{
		return version ;
	}

	public string[] GetItemsList ()
	{
		return itemsList ;
	}
}
