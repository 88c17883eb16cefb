/*
 * Medical-item store row whose overrides simply defer to ItemManager's base behaviour.
 */
using UnityEngine;

public class MedicalItemManager : ItemManager 
{
	public override void SetItems ()
	{
		base.SetItems ();
	}
	public override void OnItemSelected()
	{
		base.OnItemSelected();
	}
}
