/*
 * Player character data whose gun comes from the current saved data instead of a constructor
 * argument.
 */
using UnityEngine;

public class PlayerScript : CharacterScript {
	public PlayerScript() : base(new Vector3(), null)   {
		//Setup process call from cuacherdata
		gun = CurrentData.GetInstance().CurrentDataObj.PlayerCurrentGun;
	}
	public void ChangeGun(GunStore gun) {
		this.gun = gun;
	}
}
