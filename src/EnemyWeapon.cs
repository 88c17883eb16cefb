/*
 * Enemy version of the weapon: it puts pooled bullets on the EnemyBullet layer and marks them as
 * non-player with the gun's power. Each StartShooting call spends one round, reports the count to
 * currentEnemy, and schedules one FireBullet unless the enemy's animator is in a hit state.
 * currentEnemy must be set before shooting or refilling. FireBullet reuses the first inactive
 * pooled bullet, with a random yaw of up to three degrees either way.
 */
using UnityEngine;

public class EnemyWeapon : WeaponManager {

    private EnemyManager _currentEnemy;
    public EnemyManager currentEnemy {
        get {
            return _currentEnemy;
        }
        set {
            _currentEnemy = value;
        }
    }

    public override void InitialiseWeapon() {
        Initialise ();
        for(int i = 0; i < bulletList.Count; i++) {
            bulletList[i].layer=LayerMask.NameToLayer("EnemyBullet");
        }
    }

    protected override void SetBulletPower()
    {
        for(int i = 0; i < bulletList.Count; i++) {
            Bullet _bullet=bulletList[i].GetComponent<Bullet>();
            _bullet.power=gun.getItemPower();
            _bullet.isPlayerBullet=false;
        }
    }

    public override void StartShooting() {
        currentAmmo--;
        currentEnemy.SetAmmo (currentAmmo);
        // The count drops before this check. With 1 round left it becomes 0, which passes this
        // test but cancels below, so that last round never fires.
        if(currentAmmo >= 0) {
            if(currentEnemy.getAnim().GetBool("isHit") || currentAmmo<=0) {
                CancelInvoke("FireBullet");
            } else {
                Invoke("FireBullet",0.01f);
            }
        }
    }

    public override void RefillAmmo()
    {
        currentAmmo = maxAmmo;
        currentEnemy.SetAmmo (currentAmmo);
    }

    protected override void FireBullet() {
        for (int i = 0; i < bulletList.Count; i++) {
            if (!bulletList[i].activeInHierarchy) {
                bulletRotation = bulletSpawnPoint.rotation;
                bulletList[i].transform.position = bulletSpawnPoint.position;
                float random_y=Random.Range(bulletRotation.eulerAngles.y-3, bulletRotation.eulerAngles.y+3);
                bulletList[i].transform.eulerAngles=new Vector3(bulletRotation.eulerAngles.x,random_y,bulletRotation.eulerAngles.z);
                bulletList[i].SetActive (true);
                muzzleFlash.SetActive(true);
                break;
            }
        }
    }

}
