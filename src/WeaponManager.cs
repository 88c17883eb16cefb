using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the enemies' and team-mates' guns: a pool of inactive bullets made from bulletPrefab (3
/// for a rifle, 10 for a machine gun) that the subclasses fire from bulletSpawnPoint, and a magazine
/// of the gun's ammo. gun must be set before InitialiseWeapon.
/// </summary>
public abstract class WeaponManager : MonoBehaviour {
	public GameObject bulletPrefab;
	public Transform bulletSpawnPoint;
	public GameObject muzzleFlash;
	public GunStore gun;

	protected List<GameObject> bulletList = new List<GameObject>();
	protected Quaternion bulletRotation;
	protected int maxAmmo;
	protected int currentAmmo;
	// Shots since the last one that hit, for guns that hit only every few shots.
	protected int tempAmmoCount;
	protected bool isBulletHit;

	public abstract void InitialiseWeapon();

	protected abstract void SetBulletPower();

	public abstract void StartShooting();

	public abstract void RefillAmmo();

	/// <summary>
	/// Called through Invoke by StartShooting.
	/// </summary>
	protected abstract void FireBullet();

	/// <summary>
	/// Makes the bullet pool, gives the bullets their power and fills the magazine.
	/// </summary>
	protected void Initialise() {
		int noOfBullets = gun.GetGunType() == GunType.MachineGun ? Game.NO_OF_MACHINE_BULLETS : Game.NO_OF_RIFLE_BULLETS;
		for(int i = 0; i < noOfBullets; i++) {
			GameObject bullet = Instantiate(bulletPrefab) as GameObject;
			bullet.SetActive(false);
			bulletList.Add(bullet);
		}
		SetBulletPower();
		maxAmmo = gun.getItemAmmo();
		RefillAmmo();
	}

	/// <summary>
	/// The bullets are not children of the character, so they are destroyed with it here.
	/// </summary>
	public void DestroyBullets() {
		for(int i = 0; i < bulletList.Count; i++)
			Destroy(bulletList[i]);
		bulletList.Clear();
	}
}
