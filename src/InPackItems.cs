/*
 * Pairs a TypeOfItem tag with the StoreItems it describes, as one entry in a pack's contents.
 */
using UnityEngine;

public class InPackItems
{
	public const string ITEM_TYPE = "item_type";
	TypeOfItem typeOfItem;
	StoreItems item;

	public InPackItems (TypeOfItem typeOfItem, StoreItems item)
	{
		this.typeOfItem = typeOfItem;
		this.item = item;
	}

	public TypeOfItem GetTypeOfItem ()
	{
		return typeOfItem;
	}

	public StoreItems GetItem ()
	{
		return item;
	}
}
