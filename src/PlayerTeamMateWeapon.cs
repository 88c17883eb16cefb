using UnityEngine;

/// <summary>
/// Team mate rifle built on WeaponManager's bullet pool, with bullets moved to the PlayerAIBullet
/// layer at power 1. Each StartShooting call spends one round and reports the count to the mate's
/// Animator. Unless the mate is sitting back or hit, the shot fires 0.2 seconds later.
/// </summary>
public class PlayerTeamMateWeapon : WeaponManager {
	public PlayerTeamMateManager currentTeamMate;
	
	public override void InitialiseWeapon() {
		Initialise();
		for(int i = 0; i < bulletList.Count; i++) {
			bulletList[i].layer = LayerMask.NameToLayer("PlayerAIBullet");
		}
	}
	
	protected override void SetBulletPower() {
		for(int i = 0; i < bulletList.Count; i++) {
			Bullet bullet = bulletList[i].GetComponent<Bullet>();
			bullet.power = 1;
			bullet.isPlayerBullet = false;
		}
	}
	
	public override void StartShooting() {
		isBulletHit= false;
		currentAmmo--;
		tempAmmoCount++;
		
		
		//Bullet hit probability
		currentTeamMate.SetAmmo(currentAmmo);
		
		// Every second shot is flagged as a hit when a target exists: tempAmmoCount goes 1, 2,
		// then resets.
		if(tempAmmoCount == 2) {
			tempAmmoCount = 0;
			if(currentTeamMate.shootTarget != null) {
				isBulletHit = true;
			}
		}
		
		// A round that takes currentAmmo below zero fires nothing.
		if(currentAmmo >= 0) {
			if(currentTeamMate.getAnim().GetBool("isSitBack") || currentTeamMate.getAnim().GetBool("isHit")) {
				CancelInvoke("FireBullet");
			}
			else {
				Invoke("FireBullet", 0.2f);
			}
		}
	}
	
	public override void RefillAmmo() {
		currentAmmo = maxAmmo;
		currentTeamMate.SetAmmo(currentAmmo);
	}
	
	
	protected override void FireBullet() {
		// Uses the first inactive pooled bullet and adds small random offsets to its rotation; if
		// every bullet is active, the shot is dropped.
		for(int i = 0; i < bulletList.Count; i++) {
			if(!bulletList[i].activeInHierarchy) {
				bulletRotation = bulletSpawnPoint.rotation;
				bulletList[i].transform.position = bulletSpawnPoint.position;
				
				//Update Bullet Rotation with a random inaccuracy
				float rotX = Random.Range(bulletRotation.x, bulletRotation.x + 0.02f);
				float rotY = Random.Range(bulletRotation.y-0.03f, bulletRotation.y+0.03f);
				bulletList[i].transform.rotation = new Quaternion(rotX , rotY , 0, bulletRotation.w);
				
				bulletList[i].SetActive(true);		
				muzzleFlash.SetActive(true);
				break;
			}
		}
	}
}
