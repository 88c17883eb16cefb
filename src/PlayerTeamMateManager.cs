/*
 * AI team mate that runs to a cover point, then loops between crouched idle and short shooting
 * bursts until it dies. Each FixedUpdate reads the base-layer Animator state and, by state hash,
 * steers the NavMeshAgent, turns toward the cover angle or the target, shifts sideways into a
 * shoot position and keeps the colliders in step. Burst length lives in the Animator's FireCount,
 * shots fired in fireCount and ammo in GunAmmo. Reaching the burst length sends the mate back into
 * cover, and empty ammo forces a reload. Targets come from the static GetShootTarget event, and
 * death raises OnRemoveEnemyTarget with this transform.
 */
using UnityEngine;

public class PlayerTeamMateManager : CharacterManager {

	/// <summary>
	/// Body-shot damage; head shots take 60 instead.
	/// </summary>
	private const int DAMAGE_POWER = 30;

	public PlayerTeamMateScript playerTeamMateScript;

	//Animation States
	public static int sitIdleState;
	public static int runState;
	public static int standToSitState;
	public static int shootPosStandState;
	public static int shootPosSitState;
	public static int shootSitState;
	public static int shootStandState;
	public static int reloadState;
	public static int standBackState;
	public static int sitBackState;
	public static int bulletHitSitState;
	public static int bulletHitStandState;
	public static int dieState;
	public static int dieBombStandState;
	//--------------
	public GameObject helmetBodyGameObj;
	public GameObject sardarBodyGameObj;
	public GameObject turban;
	public CharacterSound playerTeamMateSound;

	/// <summary>
	/// Subscribers supply the target; if several handlers are attached, the C# event returns the
	/// last handler's result.
	/// </summary>
	public delegate Transform ShootTarget();
	public delegate void RemoveEnemyTarget(Transform playerTeamMateTrans);
	public static event ShootTarget GetShootTarget;
	public static event RemoveEnemyTarget OnRemoveEnemyTarget;

	/// <summary>
	/// Spawns the rifle from riflePrefab at weaponInst, parents it under weaponParent and links it
	/// back to this manager so it can push ammo counts into the Animator. The NavMeshAgent is
	/// enabled only when the stored start and end positions are more than 0.5 units apart;
	/// otherwise the mate starts in place.
	/// </summary>
	public override void Initialise(CharacterScript characterScript, bool isFirstCheckPoint) 
	{
		characterObj = characterScript;
		playerTeamMateScript = (PlayerTeamMateScript)characterScript;

		//Vars
		initialAngle = new Vector3(0, playerTeamMateScript.GetRotationAngle(), 0);
		endPosition = playerTeamMateScript.getEndosition();
		thisTrans = transform;
		thisTrans.eulerAngles = initialAngle;
		anim = GetComponent<Animator>();
		Transform riflePoint = Instantiate(riflePrefab, weaponInst.position, weaponInst.rotation) as Transform;
		riflePoint.parent = weaponParent;
		weapon = riflePoint.GetComponent<PlayerTeamMateWeapon>();
		weapon.gun = playerTeamMateScript.getGun();
		((PlayerTeamMateWeapon)weapon).currentTeamMate = this;
		weapon.InitialiseWeapon();
		shootShiftSpeed = 1.0f;
		
		//Get States
		GetAnimState();
		
		//RunAnimation
		runDistance = Vector3.Distance(thisTrans.position, endPosition);
		// RunDistance is measured from the current transform position, while the agent check below
		// uses the stored initial position.
		anim.SetFloat("RunDistance", runDistance);
		
		//Navigation
		navAgent = GetComponent<NavMeshAgent>();
		if(Vector3.Distance(playerTeamMateScript.getInitialPosition(), endPosition) > 0.5f) {
			navAgent.enabled = true;
			navAgent.SetDestination(endPosition);
		}
		else {
			navAgent.enabled = false;
		}
		
		
		// GetShootTime draws the idle time between bursts from this 10 to 20 second range.
		minIdleRange = 10.0f;
		maxIdleRange = 20.0f;

		playerTeamMateSound.Init();
	}
	
	protected override void GetAnimState() {
		sitIdleState = Animator.StringToHash("TeamMateLayer.SitIdle");
		runState = Animator.StringToHash("TeamMateLayer.Run");
		standToSitState = Animator.StringToHash("TeamMateLayer.StandToSit");
		shootPosSitState = Animator.StringToHash("TeamMateLayer.ShootPosSit");
		shootPosStandState = Animator.StringToHash("TeamMateLayer.ShootPosStand");
		shootSitState = Animator.StringToHash("TeamMateLayer.ShootSit");
		shootStandState = Animator.StringToHash("TeamMateLayer.ShootStand");
		reloadState = Animator.StringToHash("TeamMateLayer.ReloadRifle");
		standBackState = Animator.StringToHash("TeamMateLayer.StandBack");
		sitBackState = Animator.StringToHash("TeamMateLayer.SitBack");
		bulletHitSitState = Animator.StringToHash("TeamMateLayer.BulletHitSit");
		bulletHitStandState = Animator.StringToHash("TeamMateLayer.BulletHitStand");
		dieState = Animator.StringToHash("TeamMateLayer.DieBullet");
		dieBombStandState = Animator.StringToHash("TeamMateLayer.DieBomb");
	}
	
	void SetHelmet(bool isHelmet) {
		mainHelmet.SetActive(isHelmet);
		isHelmetFall = !isHelmet;
		turban.SetActive(!isHelmet);
		helmetBodyGameObj.SetActive(isHelmet);
		sardarBodyGameObj.SetActive(!isHelmet);
	}

	void FixedUpdate() {
		PlayerController();
	}
	
	void PlayerController() {
		// The layer-0 state is read once per step, and every branch below compares its nameHash
		// with hashes from GetAnimState.
		currentState = anim.GetCurrentAnimatorStateInfo(0);
		
		if(currentState.nameHash ==  runState) {
			RunEnemy();
			//Update Collider
			UpdateCollider();
		}
		else if(currentState.nameHash == standToSitState || currentState.nameHash == reloadState || currentState.nameHash == dieState || currentState.nameHash == dieBombStandState) {
			if(navAgent.enabled == true) {
				navAgent.enabled = false;
				anim.applyRootMotion = false;
			}
			Quaternion shootRotation = Quaternion.Euler(initialAngle);
			thisTrans.rotation =  Quaternion.Slerp(thisTrans.rotation, shootRotation, 5 * Time.deltaTime);
			//Update Collider
			UpdateCollider();
		}
		else if(currentState.nameHash == sitIdleState && !anim.GetBool("isSwitch")) {
			// The timer runs only after GetShootTime has set currentIdleTime. When it elapses, a
			// shoot position is chosen and the timer is cleared so GetShootTime can draw a new
			// one.
			if(currentIdleTime != 0) {
				idleCount+=Time.deltaTime;
				if(idleCount >= currentIdleTime) {
					GetShootingPosition();
					currentIdleTime = 0;
					idleCount = 0;
				}
			}
			
			//Update Collider
			UpdateCollider();
			
			// Clears leftover cover flags once the crouched idle is reached.
			if(anim.GetBool("isReload") || anim.GetBool("isHide") || anim.GetBool("isSitBack")) {
				anim.SetBool("isReload", false);
				anim.SetBool("isHide", false);
				anim.SetBool("isSitBack", false);
			}
		}
		else if(currentState.nameHash == sitBackState || currentState.nameHash == standBackState) {
			//Update Collider
			UpdateCollider();
			// Slides back to the cover point and eases yaw toward the initial angle.
			TakeShootPos(idlePosition);
			thisTrans.eulerAngles = new Vector3(thisTrans.eulerAngles.x, Mathf.LerpAngle(thisTrans.eulerAngles.y, initialAngle.y, Time.deltaTime), thisTrans.eulerAngles.z);
			
			//Sit Transition
			if(anim.GetBool("isSitBack")) {
				ResetConditions();
				// Integer Random.Range(0, 2) yields 0 or 1, giving an even choice between reload
				// and hide.
				int randomValue = Random.Range(0, 2);
				if(randomValue == 1) {
					anim.SetBool("isReload", true);
					anim.SetBool("isHide", false);
				}
				else {
					anim.SetBool("isHide", true);
					anim.SetBool("isReload", false);
				}
			}
			else if(anim.GetBool("isHide") && anim.GetBool("isReload")) {
				anim.SetBool("isHide", true);
				anim.SetBool("isReload", false);

			}
		}
		else if(currentState.nameHash == bulletHitSitState || currentState.nameHash == bulletHitStandState) {
			if(anim.IsInTransition(0)) {
				anim.SetBool("isHit", false);
			}
		}
		
		//Shooting
		if(currentState.nameHash == shootPosSitState || currentState.nameHash == shootPosStandState) {
			// While in a shoot pose the mate turns toward the target; with no target, a new one is
			// requested on every step.
			if(shootTarget != null) {
				Quaternion shootRotation = Quaternion.LookRotation(shootTarget.position - thisTrans.position);
				thisTrans.rotation =  Quaternion.Slerp(thisTrans.rotation, shootRotation, Time.deltaTime * 2);
			}	
			else if(shootTarget == null) {
				isNewTarget = true;
				SetNewShootTarget();
			}
			// The sideways shift waits until the transition into the pose has finished.
			if(!anim.IsInTransition(0)) {
				//TakeShootPos
				TakeShootPos(shootPosition);
			}
			
			//Update Collider
			UpdateCollider();
		}
		
		//Reload
		if(anim.GetInteger("GunAmmo") <= 0) {
			ReloadGun();
		}
		
		//End of shoot
		if(fireCount > 0 && anim.GetInteger("FireCount") == fireCount) {
			if(currentState.nameHash == shootSitState || currentState.nameHash == shootStandState) {
				DefendPosition();
				SetFireCount(0);
				//Update Collider
				UpdateCollider();
			}
		}
		
		// Drops isHide when a shooting pose flag is still set alongside sit-back and reload.
		if(anim.GetBool("isSitBack") && anim.GetBool("isReload") && anim.GetBool("isHide")) {
			if(anim.GetBool("isSit") || anim.GetBool("isStand")) {
				anim.SetBool("isHide", false);
			}
		}
	}
	
	void RandomIdle() {
    }
	
	/// <summary>
	/// Arms the next cycle only if no idle timer is running: it clears the shot counter, picks an
	/// idle time and sets a burst of 3 to 7 shots, since the integer upper bound 8 is excluded.
	/// </summary>
	protected override void GetShootTime() {
		if(currentIdleTime == 0) {
			fireCount = 0;
			currentIdleTime = Random.Range(minIdleRange, maxIdleRange);
			SetFireCount(Random.Range(3,8));
		}
	}
	
	/// <summary>
	/// With no burst pending (FireCount zero or below) the mate sits back instead of firing.
	/// Otherwise each call counts one shot, plays the rifle sound and asks the weapon to fire.
	/// </summary>
	protected override void Shoot() {
		anim.SetBool("isShooting", true);
		if(anim.GetInteger("FireCount") <= 0) {
			isSit = true;
			anim.SetBool("isSitBack", true);
		}
		else {
			fireCount++;
			playerTeamMateSound.PlayOneShot(Sound.RifleShoot);

			//Shoot Bullet
			weapon.StartShooting();
		}
	}
	
	/// <summary>
	/// Picks the pose and sideways offset for the next burst; isLeft is the inverse of isSitLeft.
	/// On the isLeft side, forced standing gives 2, otherwise 1 or 2, and 1 shifts 0.5 units right
	/// at 0.75 units per second. On the other side, forced standing gives 3, otherwise 1 to 3.
	/// Values 1 and 2 shift 0.5 units left at 0.75 or 0.5 units per second, and 3 stays put.
	/// </summary>
	protected override void GetShootingPosition() {
		//Reset Bool 
		if(anim.GetBool("isSitBack")) {
			anim.SetBool("isSitBack", false);
			anim.SetBool("isShooting", false);
		}
		
		//Get Side Value
		bool isLeft = !playerTeamMateScript.isSitLeft();
		
		//Get Sit / Stand Value
		int standRnd = 0;

		if(isLeft) {
			if(playerTeamMateScript.isStand()) {
				standRnd = 2;
			}
			else {
				standRnd = Random.Range(1, 3);
			}
			anim.SetFloat("ShootPos", 1);
            if (standRnd == 1)
            {
                shootShiftAmount = 0.5f;
                shootShiftSpeed = 0.75f;
            }
            else
            {
                shootShiftAmount = 0;
                shootShiftSpeed = 0;
            }
			
			
			ShootAnimation(standRnd);			
		}
		else {
			if(playerTeamMateScript.isStand()) {
				standRnd = 3;
			}
			else {
				standRnd = Random.Range(1, 4);
			}
			
			if(standRnd == 1) {
				anim.SetFloat("ShootPos", 2);
				shootShiftAmount = -0.5f;
				shootShiftSpeed = 0.75f;
			}
			else if(standRnd == 2) {
				anim.SetFloat("ShootPos", 2);
				shootShiftAmount = -0.5f;
				shootShiftSpeed = 0.5f;
			}
			else {
				anim.SetFloat("ShootPos", 1);
				shootShiftAmount = 0;
				shootShiftSpeed = 0;
			}
			
			//Shoot
			ShootAnimation(standRnd);
		}
		
		// The offset is always taken from the cover end point along the current right vector; for
		// example, -0.5 puts the shoot spot half a unit to the mate's left.
		idlePosition = endPosition;
		shootPosition = idlePosition + shootShiftAmount* thisTrans.right;
	}
	
	protected override void SetNewShootTarget() {
		// The result may be null, which PlayerController handles by asking again on the next step.
		shootTarget = GetShootTarget();
	}
	
	protected override void ReloadSound() {
		playerTeamMateSound.PlayOneShot(Sound.RifleReload);
	}
	
	protected override void RunSound() {
        if (Game.isGroundMap) {
            playerTeamMateSound.PlayOneShot(Sound.RunGround);
        }
        else {
            playerTeamMateSound.PlayOneShot(Sound.RunWater);
        }
	}

	/// <summary>
	/// Shows blood at the hit point, then removes 60 health for a head shot or DAMAGE_POWER
	/// otherwise. On the first hit, the helmet is knocked off by detaching helmetFall from the
	/// body. At zero health or below, the die animation starts, Dead(false) lets it play, and
	/// listeners are told to drop this mate as a target.
	/// </summary>
	public override void ReduceHealth(BulletStructNew strut) {
		bloodGameObj.transform.position = strut.hitPos;
		bloodGameObj.SetActive(true);
        if (strut.isHead)
        {
			playerTeamMateScript.ReduceHealth(60);
        }
        else
        {
            playerTeamMateScript.ReduceHealth(DAMAGE_POWER);
        }
		if(!isHelmetFall) {
			mainHelmet.SetActive(false);
			helmetFall.transform.parent = null;
			helmetFall.transform.gameObject.SetActive(true);
			isHelmetFall = true;
		}
		
		if(playerTeamMateScript.int_Health <= 0) {
			playerTeamMateSound.PlayOneShot(Sound.DieBullet);
			anim.Play(dieState);
			Dead(false);

			OnRemoveEnemyTarget(thisTrans);
		}
		else {
			//Bullet Hit Animation
			anim.SetBool("isHit", true);
		}
	}
	
	/// <summary>
	/// Locks the rigidbody unconditionally and, unlike the inherited FreezePosition(int), leaves
	/// root motion unchanged.
	/// </summary>
	void FreezePosition() {
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}

	/// <summary>
	/// Always kills outright, whatever antiTankType is.
	/// </summary>
	protected override void DieWithBomb(TypeOfAntiTank antiTankType) {
		playerTeamMateSound.PlayOneShot(Sound.DieBomb);
		anim.Play(dieBombStandState);
		Dead(false);

		OnRemoveEnemyTarget(thisTrans);
	}
}
