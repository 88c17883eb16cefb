/*
 * Shield buy: checks funds, deducts the cost, adds the quantity to Shields, then lets the base
 * close.
 */
using UnityEngine;

public class InGameShieldBuy : InGameStoreScreen 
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
		CalculateMoney();
		data.Shields += itemToBuy.quantity;

		base.OnBuyBtnClick (obj);
	}
}
