/*
 * Bazooka buy: checks funds, deducts the cost, adds the quantity to Bazookas, then lets the base
 * close.
 */
using UnityEngine;

public class InGameBazookaBuy : InGameStoreScreen 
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
		data.Bazookas += itemToBuy.quantity;
		base.OnBuyBtnClick (obj);
	}
}
