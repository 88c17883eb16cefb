/*
 * Bank store row; after base setup it shows the shared BankScript.currency text.
 */
using UnityEngine;

public class BankItemManager : ItemManager 
{
	public UILabel currencyLable;
	public override void SetItems ()
	{
		base.SetItems ();
		currencyLable.text = BankScript.currency;

	}
	public override void OnItemSelected()
	{
		base.OnItemSelected ();
	}
}
