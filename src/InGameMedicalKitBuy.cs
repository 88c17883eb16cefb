/*
 * Medical-kit buy: checks funds, deducts the cost, adds to MedicalKit and saves, then the base
 * closes and saves again.
 */
using UnityEngine;

public class InGameMedicalKitBuy : InGameStoreScreen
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
		data.MedicalKit += itemToBuy.quantity;
		SaveData();
		base.OnBuyBtnClick (obj);
	}
}
