/*
 * Base MonoBehaviour for soldiers driven by a Mecanim Animator. Subclasses supply initialisation,
 * state lookup, shooting, sound and damage. The shared helpers here turn behaviour into Animator
 * parameters: isSit, isStand, isSitBack, isReload, isHide, isShooting, isHit, GunAmmo, FireCount
 * and RunDistance. Movement switches between a NavMeshAgent with root motion and direct transform
 * moves toward shoot positions, and collider shapes are read back from Animator floats. Death
 * clears the CharacterScript alive flag, shuts off colliders and physics, and destroys the
 * GameObject four seconds later after the WeaponManager clears its bullets. Initialise must run
 * before any helper, because they use anim, thisTrans, navAgent and weapon.
 */
using UnityEngine;
using System.Collections;

public abstract class CharacterManager : MonoBehaviour {
	public abstract void Initialise(CharacterScript characterObj, bool isFirstCheckPoint);
	protected abstract void GetAnimState();
	//Shooting
	protected abstract void GetShootTime();
	protected abstract void GetShootingPosition();
	protected abstract void Shoot();
	protected abstract void SetNewShootTarget();
	//Sound
	protected abstract void ReloadSound();
	protected abstract void RunSound();
	//Health
	public abstract void ReduceHealth(BulletStructNew strut);
	protected abstract void DieWithBomb(TypeOfAntiTank antiTankType);
	
	
	protected CharacterScript characterObj;
	protected WeaponManager weapon;
	//Vars
	protected Vector3 initialAngle;
	protected Vector3 endPosition;
	
	protected Transform thisTrans;
	protected Animator anim;
	protected AnimatorStateInfo currentState;
	
	//Weapon
	public Transform riflePrefab;
	public Transform weaponInst;
	public Transform weaponParent;
	//---------
	
	//ShootTarget
	public Transform shootTarget;
	//
	
	//Nav Mesh
	protected NavMeshAgent navAgent;
	//Nav Variables
	protected float runDistance;
	//-------------------------------
	
	//Idle
	protected float currentIdleTime;
	protected float minIdleRange;
	protected float maxIdleRange;
	protected float idleCount;
	//---------------------
	
	protected int fireCount;
	protected bool isNewTarget;
	
	protected Vector3 idlePosition; 
	protected Vector3 shootPosition; 
	protected float shootShiftSpeed;
	protected float shootShiftAmount;
	
	private bool isSitAnim;
	
	public GameObject mainHelmet;
	public Transform helmetFall;
	protected bool isHelmetFall;
	
	protected bool isBulletHit;
	
	//bodyCollider
	public BoxCollider mainCollider;
	public CapsuleCollider bodyCollider, headCollider;
	
	public GameObject bloodGameObj;

	/// <summary>
	/// Returns the shots counted so far in the current burst, not the Animator's FireCount target.
	/// </summary>
	public int getFireCount() {
		return fireCount;
	}

	public Animator getAnim() {
		return anim;
	}
	
	/// <summary>
	/// Writes the count into the Animator, where subclass logic reads GunAmmo back to decide when
	/// to reload.
	/// </summary>
	public void SetAmmo(int ammo) {
		anim.SetInteger("GunAmmo", ammo);
	}
	
	/// <summary>
	/// FireCount holds how many shots the next burst should contain; zero or below means no burst
	/// is pending.
	/// </summary>
	public void SetFireCount(int count){
		anim.SetInteger("FireCount", count);
	}
	
	public bool isSit { 
		get { 
			return isSitAnim;
		} 
		set { 
			isSitAnim = value; 
		} 
	}
	
	/// <summary>
	/// While the path is ready, root motion stays on as long as more than 0.5 units beyond the
	/// stopping distance remain. For example, a stoppingDistance of 1 gives a threshold of 1.5.
	/// Inside that range the character is marked seated, RunDistance is zeroed and isSwitch is
	/// cleared to end the run in the Animator. It does nothing while the agent is disabled or the
	/// path is pending.
	/// </summary>
	protected void RunEnemy() {
		if(navAgent.enabled == true && !navAgent.pathPending) {
			if(navAgent.remainingDistance > 0.5f + navAgent.stoppingDistance) {
				if(!anim.applyRootMotion) {
					anim.applyRootMotion = true;
				}
			}
			else {
				isSit=true;
				anim.SetFloat("RunDistance", 0);
				anim.SetBool("isSwitch", false);
			}
		}
	}
	
	/// <summary>
	/// Moves at most shootShiftSpeed units per second, so a speed of 0 holds the character in
	/// place.
	/// </summary>
	protected void TakeShootPos(Vector3 pos) {
		thisTrans.position = Vector3.MoveTowards(thisTrans.position, pos, Time.deltaTime * shootShiftSpeed);
	}
	
	/// <summary>
	/// Puts the character into cover: hide and sit-back on, reload and both shooting poses off.
	/// </summary>
	protected void DefendPosition() {
		anim.SetBool("isHide", true);
    	anim.SetBool("isSitBack", true);
		anim.SetBool("isReload", false);
		anim.SetBool("isStand", false);
		anim.SetBool("isSit", false);
	}
	
	/// <summary>
	/// Clears the pose and hit flags but leaves isReload and isHide for callers to set next.
	/// </summary>
	protected void ResetConditions() {
		anim.SetBool("isShooting", false);
		anim.SetBool("isStand", false);
		anim.SetBool("isSit", false);
		anim.SetBool("isSitBack", false);
		anim.SetBool("isHit", false);
	}
	
	/// <summary>
	/// Copies Animator float parameters into the body and head capsules so the hit volumes follow
	/// the current pose; callers run it in every state where the pose changes.
	/// </summary>
	protected void UpdateCollider() {
		bodyCollider.height = anim.GetFloat("BodyColliderHeight");
		bodyCollider.center = new Vector3(anim.GetFloat("BodyColliderX"), anim.GetFloat("BodyColliderY"), anim.GetFloat("BodyColliderZ"));
		headCollider.center = new Vector3(anim.GetFloat("HeadColliderX"), anim.GetFloat("HeadColliderY"), anim.GetFloat("HeadColliderZ"));
	}
	
	//Reload Gun
	protected void ReloadGun() {
		anim.SetBool("isStand", false);
		anim.SetBool("isSit", false);
		isSit = true;
		anim.SetBool("isSitBack", true);
		anim.SetBool("isReload", true);
		anim.SetBool("isShooting", false);
		SetNewShootTarget();
		
		//Refill Ammo
		weapon.RefillAmmo();
	}
	
	/// <summary>
	/// With isShatter true the character freezes at once; with false the Animator runs two more
	/// seconds so the death animation can play. In both cases DesrtoyCharacter is invoked by name
	/// four seconds later, and Invoke still fires after this component is disabled.
	/// </summary>
	protected void Dead(bool isShatter) {
		characterObj.CharacterAliveStatus = false;
		anim.applyRootMotion = true;
		Invoke("DesrtoyCharacter", 4);
		
		if(!isShatter) {
			StartCoroutine(WaitAndDie());
		}
		else {
			rigidbody.isKinematic = true;
			mainCollider.enabled = false;
			bodyCollider.enabled = false;
            headCollider.enabled = false;
			this.enabled = false;
			anim.enabled = false;
		}
	}
	
	//Bullet Hit
    IEnumerator WaitAndDie() {
        rigidbody.isKinematic = true;
        mainCollider.enabled = false;
		bodyCollider.enabled = false;
        headCollider.enabled = false;
		yield return new WaitForSeconds(2);
		this.enabled = false;
		anim.enabled = false;
    }
	
	//Destory GameObject
	public void DesrtoyCharacter() {
		weapon.DestroyBullets();
		Destroy(gameObject);
	}
	
	protected void DisableBulletHit() {
		isBulletHit = false;
	}
	
	/// <summary>
	/// isBulletHit resets one second after each call; calls made within that second each schedule
	/// their own reset.
	/// </summary>
	protected void BulletHit() {
		Invoke("DisableBulletHit", 1);
	}
	
	
	/// <summary>
	/// A value of 1 hands movement to the NavMeshAgent with root motion; any other value turns both
	/// off.
	/// </summary>
	protected void NavRootMotion(int boolId) {
		if(boolId == 1) {
			anim.applyRootMotion = true;
			navAgent.enabled = true;
		}
		else {
			anim.applyRootMotion = false;
			navAgent.enabled = false;
		}
	}
	
	/// <summary>
	/// Only values other than 1 act: they stop root motion and lock the rigidbody's position and
	/// rotation. A value of 1 does nothing.
	/// </summary>
	protected void FreezePosition(int freezeId) {
		if(freezeId == 1) {
		}
		else {
			anim.applyRootMotion = false;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}
	
	/// <summary>
	/// 1 selects the sitting shooting pose and every other value selects standing, so the callers'
	/// values 2 and 3 both mean stand.
	/// </summary>
	protected void ShootAnimation(int shootRnd) {
		if(shootRnd == 1) {
			//Sit Shooting
			anim.SetBool("isSit", true);
			anim.SetBool("isStand", false);
		}
		else {
			//Stand Shooting
			anim.SetBool("isSit", false);
			anim.SetBool("isStand", true);
		}
	}
}
