/*
 * Air-strike buy: checks funds, deducts the cost, adds the quantity to AirStricks, then lets the
 * base close.
 */
using UnityEngine;

public class InGameAirStrikeBuy : InGameStoreScreen 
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

		data.AirStricks += itemToBuy.quantity;
		base.OnBuyBtnClick (obj);
	}
}
