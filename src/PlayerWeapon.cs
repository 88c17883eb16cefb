/*
 * Player's gun. Fire takes the first inactive pooled PlayerBullet, places it at the spawn point,
 * aims it, spends one round from the current GunStore and raises BulletFireAction. SetGun must be
 * called before Fire, and it copies the gun's power into every pooled bullet.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerWeapon : MonoBehaviour {
	private GunStore gun;
	public Transform bulletSpawnPoint;
	public GameObject muzzelsPoint; 
    public GameObject muzzelFlash;
	public Transform targetPointer;
	public delegate void FireBulletAction();
	public static event FireBulletAction BulletFireAction;
	public List<PlayerBullet> bulletList = new List<PlayerBullet>();


	public void Fire() {
		// The muzzle flash shows even when no pooled bullet is free.
		muzzelFlash.SetActive(true);
		for(int i = 0; i < bulletList.Count; i++) {
			if(!bulletList[i].gameObject.activeInHierarchy) {
				bulletList[i].transform.position = bulletSpawnPoint.position;
				bulletList[i].transform.rotation = bulletSpawnPoint.rotation;
				setBulletDirection(bulletList[i].transform);			
				gun.currentNoOfBullets--;
				bulletList[i].gameObject.SetActive(true);
				BulletFireAction();
				break;
			}
		}
	}

	/// <summary>
	/// Casts forward from the bullet up to 200 units and returns the transform hit, or null.
	/// </summary>
	Transform GetShootTarget(Transform bullet) {
		RaycastHit hit;
		Ray ray = new Ray(bullet.position, bullet.forward);
		if(Physics.Raycast(ray, out hit, 200)) {
			return hit.transform;
		}
		return null;
	}

	/// <summary>
	/// Aims at whatever the centre of the main camera's view hits, at any range; with no hit, it
	/// aims at targetPointer instead.
	/// </summary>
	void setBulletDirection(Transform bullet) {
		Vector3 targetDir; 
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit)){
			targetDir = hit.point - bulletSpawnPoint.position;
		}
		else {
			targetDir = targetPointer.position-bulletSpawnPoint.position;  
		}
		
		Quaternion targetBulletDir = Quaternion.LookRotation(targetDir);
		bullet.transform.rotation = targetBulletDir;
	}

	public void SetGun(GunStore gun) {
		this.gun = gun;
		for(int i = 0; i < bulletList.Count; i++) {
			PlayerBullet bullet = bulletList[i].GetComponent<PlayerBullet>();
			bullet.power = gun.getItemPower();
		}
	}

	public GunStore GetGun() {
		return gun;
	}
}
