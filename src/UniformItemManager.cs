/*
 * Store row for a uniform. Owning it means its key is in the equipped-uniforms dictionary; using
 * it means its key equals the current uniform's key. UpdateStatus picks the IN USE or EQUIPED
 * label and re-localizes.
 */
using UnityEngine;

public class UniformItemManager : ItemManager {

	public override void SetItems ()
	{
		base.SetItems ();
	}

	public override void OnItemSelected ()
	{
		base.OnItemSelected ();
	}
	public override bool IsPlayerHavingItem ()
	{
		return data.PlayerEquipedUniforms.ContainsKey(((UniformScript)item).GetItemKey());
	}
	public override bool IsPlayerCurrentlyUsingItem ()
	{
		return data.PlayerCurrentUnifotm.GetItemKey () == ((UniformScript)item).GetItemKey ();
	}
	public override void UpdateStatus ()
	{
		base.UpdateStatus ();
		if(IsPlayerCurrentlyUsingItem())
		{
			equiped.text = "IN USE";
			equipLocalization.key = equipKey;
		}
		else
		{
			equiped.text = "EQUIPED";
			equipLocalization.key = equipedKey;
		}
		equipLocalization.OnLocalize();
	}

	private void OnBackBtnClick ()
	{
		uiGrid.gameObject.SetActive(true);
	}
}
