/*
 * Store item for a pack. It copies the shared fields from another StoreItems, keeps an array of
 * InPackItems, and tags itself PACKS.
 */
using UnityEngine;

public class PackScript : StoreItems
{
	public const string MAIN_ARRAY_NAME = "pack";

	public const string ITEMS = "items";

	string text;

	InPackItems[] items;

	public PackScript (StoreItems obj, InPackItems[] items): base (obj)
	{
		this.items = items;
		text = "Recover injury";
		SetItemType (TypeOfItem.PACKS);
	}

	public string getItemText ()
	{
		return text;
	}

	public InPackItems[] GetPackItems ()
	{
		return items;
	}
}
