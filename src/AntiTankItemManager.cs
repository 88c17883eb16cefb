/*
 * Anti-tank store row whose overrides simply defer to ItemManager's base behaviour.
 */
using UnityEngine;

public class AntiTankItemManager : ItemManager 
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
