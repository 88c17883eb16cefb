/*
 * Credits in-app currency purchases. On Start it indexes the parsed BANK store items by SKU.
 * OnProductPurchase looks up the SKU, adds the entry's quantity to coins or dollars, shows the new
 * balance and raises OnPurchaseMoneySuccessfull. An unknown SKU credits nothing and only saves
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseMoney : ScreenScript
{
	public UIGrid bankGrid;
	public UILabel skuText;
	public UILabel dataText;
	private Dictionary<string,BankScript> productList;
	public delegate void PurchaseMoneyAction ();
	public static event PurchaseMoneyAction OnPurchaseMoneySuccessfull;

	void Start ()
	{
		GetProductsList();
	}
	void OnEnable ()
	{

	}

	void Update ()
	{

	}
	public void OnProductPurchase(string sku)
	{
		Data data = CurrentData.GetInstance ().CurrentDataObj;
		BankScript obj;
		if(productList.TryGetValue (sku,out obj))
		{
			if (obj.IsCoins ()) 
			{
				data.Coins += obj.GetQuantity ();
				skuText.text = data.Coins + " coins";
			} 
			else 
			{
				data.Dollar += obj.GetQuantity ();
				skuText.text = data.Dollar + " dollars";

			}
			OnPurchaseMoneySuccessfull ();
		}
		else
		{

			SaveData();
		}

	}
	private void GetProductsList ()
	{
		productList = new Dictionary<string,BankScript>();
		List<BankScript> list = GetBankList();
		foreach(BankScript obj in list)
		{
			// Dictionary.Add throws if two bank entries share a SKU.
			productList.Add(obj.GetSku(),obj);
		}
	}
	private List<BankScript> GetBankList ()
	{
		List<BankScript> list = new List<BankScript> ();
		StoreItems[] items = StoreJsonParsor.GetInstance ().GetItems (TypeOfItem.BANK);

		for (int i = 0; i < items.Length; i++) 
		{
			// Casts each BANK item to BankScript; an item of any other class would throw.
			list.Add((BankScript)items[i]);
		}
		return list;
	}

	public override void OnBackPress ()
	{

	}
}
