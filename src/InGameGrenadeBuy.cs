/*
 * Grenade buy: checks funds, deducts the cost, adds to Grenades and saves, then the base closes
 * and saves again.
 */
using UnityEngine;

public class InGameGrenadeBuy : InGameStoreScreen 
{
	
	protected override void OnBuyBtnClick (GameObject obj)
	{
		if(itemToBuy == null)
			return;

		if(!IsPlayerHaveEnoughMoney())
		{
			screen.SetActive(false);
			return;
		}

		CalculateMoney ();

		data.Grenades += itemToBuy.quantity;
		SaveData();
		base.OnBuyBtnClick (obj);
	}
}
