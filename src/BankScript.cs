/*
 * Store entry for buying currency: the quantity granted, whether it is coins or dollars, and the
 * SKU used to match purchases. It is built by copying an existing StoreItems.
 */
using UnityEngine;

public class BankScript : StoreItems
{
	public const string MAIN_ARRAY_NAME = "bank";
	public const string NO_OF_ITEMS = "no_of_items";
	public const string IS_COIN = "is_coin";
	public const string SKU = "sku";
	public const string CURRENCY = "currency_text";
	/// <summary>
	/// Static, so one currency text is shared by all bank entries.
	/// </summary>
	public static string currency;

	int quantity;
	bool isItemCoin;
	string sku;

	public BankScript(StoreItems obj,int quantity, bool isItemCoin,string sku) : base(obj)
	{
		this.quantity = quantity;
		this.isItemCoin = isItemCoin;
		this.sku = sku;
		SetItemType(TypeOfItem.BANK);
	}
	public int GetQuantity ()
	{
		return quantity;
	}
	public bool IsCoins ()
	{
		return isItemCoin;
	}
	public string GetSku ()
	{
		return sku;
	}
}
