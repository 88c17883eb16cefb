/*
 * Drives one enemy soldier. Initialise copies its setup from an EnemyScript, spawns its weapon
 * and, when allowed, a grenade, and picks idle and fire ranges by enemy type. After that,
 * FixedUpdate reads the Animator's current base-layer state on every physics step and moves,
 * turns, reloads or switches cover to match. Shooting, idle timing and cover switching talk to the
 * animator through parameters such as isSit, isHide, isReload, isSwitch and FireCount, so the
 * state machine and this class share that state. Bullet or bomb damage lowers health and, on
 * death, plays a die animation and raises static events for listeners.
 */
using UnityEngine;

public class EnemyManager : CharacterManager
{
	/// <summary>
	/// Divisor passed as shotNo to CalculateHealthDamage for every non-head hit.
	/// </summary>
	const int BODY_SHOOT = 2;

	public delegate void EnemyDie();
	public delegate void EnemyDieByBombAction (EnemyType enemyType, TypeOfAntiTank antiTankType);
	public delegate void EnemyDieByGunAction (EnemyType type, bool isHeadShot);
	/// <summary>
	/// SetNewShootTarget invokes this for enemies that do not target the player; with several
	/// handlers the last one's return value is used.
	/// </summary>
	public delegate Transform EnemyShootTarget();
	/// <summary>
	/// Raised with this enemy's transform on both death paths.
	/// </summary>
	public delegate void RemovePlayerTarget (Transform enemyTrans);

	public static event EnemyDieByBombAction OnEnemyKillByBomb;
	public static event EnemyDieByGunAction OnEnemyKillByGun;
	public static event EnemyDie OnEnemyDie;
	public static event EnemyShootTarget GetEnemyShootTarget;
	public static event RemovePlayerTarget OnRemovePlayerTarget;

    public EnemyScript enemyScript;
	/// <summary>
	/// Indexed by a cover point's GetOtherEnemy value; a living enemy at that index keeps this one
	/// out of that cover.
	/// </summary>
	public EnemyScript[] enemies;
    public Transform enemyShatterTrans;
	public Grenade grenadePrefab;
	private Grenade currentGrenade;
	public Transform grenadeInst;
	public Transform grenadeParent;
	private Vector3 grenadePos;

	/// <summary>
	/// Animator state hashes shared by all enemies; GetAnimState refills them on each Initialise,
	/// and EnemyController compares the current state's nameHash against them.
	/// </summary>
	public static int sitIdleState;
	public static int runState;
	public static int standToSitState;
	public static int shootPosStandState;
	public static int shootPosStandState2;
	public static int shootPosSitState;
	public static int shootSitState;
	public static int shootStandState;
	public static int reloadState;
	public static int standBackState;
	public static int standBackState2;
	public static int sitBackState;
	public static int bendRunState;
	public static int takeIdleState;
	public static int bulletHitSitState;
	public static int bulletHitStandState;
	public static int throwBombState;
	public static int dieBulletState;
	public static int dieBulletTower;
	public static int dieBombState;

	/// <summary>
	/// Set only in GetEnemyType, true just for WithHelmetWithJacket, which is then the only type
	/// given its own grenade instance.
	/// </summary>
	private bool canThrowBomb;
	/// <summary>
	/// Static, so while one enemy's grenade is pending no other enemy can start a throw; cleared
	/// after five seconds or by DisableGrenade and the death paths.
	/// </summary>
	private static bool isBombThrown;

	/// <summary>
	/// Range for the random FireCount in SetIdleTime; minFireCount also sets grenade timing in
	/// Shoot.
	/// </summary>
	private int minFireCount;
	private int maxFireCount;

	/// <summary>
	/// Copy of the cover points; the two indexes advance together and both wrap to 0 in
	/// NextSwitchPosition.
	/// </summary>
	private SwitchPositionScript[] switchPosScript;
	private int nextSwitchPosIndex;
	private int currentSwitchPosIndex;
	private Vector3 currentSwitchPos;

	/// <summary>
	/// EnemyType cast to int; it is a divisor in CalculateHealthDamage and picks the head shot
	/// damage in ReduceHealth.
	/// </summary>
	private int enemyType;
	private GunStore gun;
	private int gunNo;

	private GameObject _grenadeAlertGameObj;
	private UILabel _headShotLabel;
	private Camera _uiCamera;
	private GameObject _healthBarGameObj;
	private UISprite healthBarSprite;
	private CurrentData currentData;

	public GameObject grenadeAlertGameObj
	{
		get { return _grenadeAlertGameObj; }
		set { _grenadeAlertGameObj = value; }
	}

	public UILabel headShotLabel
	{
		get { return _headShotLabel; }
		set { _headShotLabel = value; }
	}
	
	public Camera UICamera
	{
		get { return _uiCamera; }
		set { _uiCamera = value; }
	}

	public GameObject healthBarGameObj
	{
		get { return _healthBarGameObj; }
		set { _healthBarGameObj = value; }
	}

	///Body
	public GameObject headGameObj;
	
	///variables
	public GameObject turbanGameObj;
	public CharacterSound enemySound;
	private int grenadeCount;

	/// <summary>
	/// Order matters: currentData must be set before GetEnemyType reads SelectedCountryIndia,
	/// thisTrans before EnemyStartRunning, and GetEnemyType must run before the canThrowBomb check
	/// decides whether a grenade is created.
	/// </summary>
	public override void Initialise(CharacterScript characterScript, bool isFirstCheckPoint)
	{
		characterObj = characterScript;
        enemyScript = (EnemyScript)characterScript;
		// The first cover point is both the run destination and, below, the initial facing angle.
		endPosition = characterScript.getSwitchPositionScript()[0].GetPosition();
        enemyType = (int)enemyScript.GetEnemyType();
		gun = characterScript.getGun();
		gunNo = gun.GetGunNo();
        thisTrans = transform;
		thisTrans.eulerAngles = new Vector3(0.0f, characterScript.getSwitchPositionScript()[0].GetCharacterAngle(), 0.0f);
		anim = GetComponent<Animator>();
		currentData = CurrentData.GetInstance();
		
		///Weapon
		Transform weaponTrans = Instantiate(riflePrefab, weaponInst.position, weaponInst.rotation) as Transform;
		weaponTrans.parent = weaponParent;
		weapon = weaponTrans.GetComponent<EnemyWeapon>();
        weapon.gun = characterScript.getGun();
        ((EnemyWeapon)weapon).currentEnemy = this;
		weapon.InitialiseWeapon();

		isNewTarget = true;
		GetAnimState();
		GetEnemyType(enemyScript.GetEnemyType());
		// On a later checkpoint the run starts at once; otherwise it waits for an OnEnable call
		// made after thisTrans is set.
		if(!isFirstCheckPoint)
			EnemyStartRunning();

		switchPosScript = new SwitchPositionScript[characterScript.getSwitchPositionScript().Length];
		for(int i=0; i < switchPosScript.Length; i++)
			switchPosScript[i] = characterScript.getSwitchPositionScript()[i];
		nextSwitchPosIndex = 0;
		currentSwitchPos = switchPosScript[nextSwitchPosIndex].GetPosition();
		isSit = switchPosScript[nextSwitchPosIndex].GetSitAnimation();

		if(canThrowBomb)
		{
			currentGrenade = Instantiate(grenadePrefab) as Grenade;
			// ResetGrenade then parks the new grenade hidden and kinematic at grenadeInst until a
			// throw.
			currentGrenade.gameObj.layer = LayerMask.NameToLayer("EnemyGrenade");
			ResetGrenade();
		}

		shootShiftSpeed = 1.0f;

		// The "HealthLeft" sprite's width loses one unit per damage point in ReduceHealth.
		healthBarSprite = _healthBarGameObj.transform.FindChild("HealthLeft").GetComponent<UISprite>();
        
		if(enemyScript.isTargetPlayer)
			SetShootTargetToPlayer();

		enemySound.Init();
	}

	/// <summary>
	/// Subscribes DisableGrenade to player death and both doctor buttons; OnDisable removes the
	/// same three handlers so a disabled enemy is not called.
	/// </summary>
	void OnEnable()
	{
		PlayerControlerScript.OnPlayerDie += DisableGrenade;
		ModelScript.OnDoctorButtonClicked += DisableGrenade;
		ChallengeModeManager.OnDoctorButtonClicked += DisableGrenade;

		if (thisTrans == null)
			return;
		EnemyStartRunning();
    }

	void OnDisable()
	{
		PlayerControlerScript.OnPlayerDie -= DisableGrenade;
		ModelScript.OnDoctorButtonClicked -= DisableGrenade;
		ChallengeModeManager.OnDoctorButtonClicked -= DisableGrenade;
	}

	protected override void GetAnimState()
	{
		sitIdleState = Animator.StringToHash("EnemyBaseLayer.SitIdle");
		runState = Animator.StringToHash("EnemyBaseLayer.Run");
		standToSitState = Animator.StringToHash("EnemyBaseLayer.StandToSit");
		shootPosSitState = Animator.StringToHash("EnemyBaseLayer.ShootPosSit");
		shootPosStandState = Animator.StringToHash("EnemyBaseLayer.ShootPosStand");
		shootPosStandState2 = Animator.StringToHash("EnemyBaseLayer.ShootPosStand2");
		shootSitState = Animator.StringToHash("EnemyBaseLayer.ShootSit");
		shootStandState = Animator.StringToHash("EnemyBaseLayer.ShootStand");
		reloadState = Animator.StringToHash("EnemyBaseLayer.ReloadRifle");
		standBackState = Animator.StringToHash("EnemyBaseLayer.StandBack");
		standBackState2 = Animator.StringToHash("EnemyBaseLayer.StandBack2");
		sitBackState = Animator.StringToHash("EnemyBaseLayer.SitBack");
		bendRunState = Animator.StringToHash("EnemyBaseLayer.BendRun");
		takeIdleState = Animator.StringToHash("EnemyBaseLayer.TakeIdlePos");
		bulletHitSitState = Animator.StringToHash("EnemyBaseLayer.BulletHitSit");
		bulletHitStandState = Animator.StringToHash("EnemyBaseLayer.BulletHitStand");
		throwBombState = Animator.StringToHash("EnemyBaseLayer.ThrowBomb");
		dieBulletState = Animator.StringToHash("EnemyBaseLayer.DieBullet");
		dieBulletTower = Animator.StringToHash("EnemyBaseLayer.DieBullet_Tower");
		dieBombState = Animator.StringToHash("EnemyBaseLayer.DieBomb");
	}

	/// <summary>
	/// Sets idle seconds range, fire count range, grenade ability and isHelmetFall, where true
	/// means no helmet drops on a head shot. For WithHelmetNoJacket the helmet can drop when
	/// SelectedCountryIndia is true or the subtype is not 3.
	/// </summary>
	private void GetEnemyType(EnemyType enemyType)
	{
		switch(enemyType)
        {
		case EnemyType.NoHelemtNoJacket:
		default:
			minIdleRange = 2.0f; 
			maxIdleRange = 5.0f; 
			minFireCount = 5;
			maxFireCount = 10;
			isHelmetFall = true;
			canThrowBomb = false;
			break;

		case EnemyType.WithHelmetNoJacket:
			minIdleRange = 1.0f; 
			maxIdleRange = 5.0f; 
			minFireCount = 10;
			maxFireCount = 15;
			if(!currentData.SelectedCountryIndia)
			{
				if(enemyScript.getEnemySubType() == 3)
					isHelmetFall = true;
				else
					isHelmetFall = false;
			}
			else
				isHelmetFall = false;
			
			canThrowBomb = false;
			break;

		case EnemyType.WithHelmetWithJacket:
			minIdleRange = 1.0f; 
			maxIdleRange = 3.0f; 
			minFireCount = 15;
			maxFireCount = 20;
			isHelmetFall = true;
			canThrowBomb = true;
			break;
		}
	}

	/// <summary>
	/// The RunDistance parameter gets the straight-line distance to endPosition; the nav agent only
	/// paths when that is over 0.5 units, so an enemy spawned on its cover point stays put.
	/// </summary>
	private void EnemyStartRunning()
	{
		runDistance = Vector3.Distance(thisTrans.position, endPosition);
		anim.SetFloat("RunDistance", runDistance);
        navAgent = GetComponent<NavMeshAgent>();
		if(runDistance > 0.5f)
		{
			navAgent.enabled = true;
			navAgent.destination = endPosition;
		}
		else
			navAgent.enabled = false;
	}

    void FixedUpdate()
    {
        EnemyController();
    }

    /// <summary>
    /// One else-if chain handles the movement states, then separate checks run each step for
    /// aiming, ammo, end of burst, hide flags and bend-run movement.
    /// </summary>
    private void EnemyController()
    {
		currentState = anim.GetCurrentAnimatorStateInfo(0);	
		if (currentState.nameHash == runState)
		{
			RunEnemy();
			UpdateCollider();
		}
	
		else if(currentState.nameHash == reloadState || currentState.nameHash == dieBulletState || currentState.nameHash == dieBombState)
		{
			UpdateCollider();

			// While reloading under root motion, position and nav root motion are held still.
			if(currentState.nameHash == reloadState && anim.applyRootMotion)
			{
				FreezePosition(0);
				NavRootMotion(0);
			}
		}
	
		else if (currentState.nameHash == sitIdleState && !anim.GetBool("isSwitch"))
		{
			// A currentIdleTime of 0 means no idle timer is pending. Example: with a 3.2 second
			// timer and a 0.02 second physics step, the 160th step picks a shooting position and
			// clears the timer.
			if(currentIdleTime != 0.0f)
			{
				idleCount += Time.deltaTime;
				if(idleCount >= currentIdleTime)
				{
					GetShootingPosition();
					currentIdleTime = 0.0f;
					idleCount = 0.0f;
				}
				else if(thisTrans.position.y != endPosition.y)
					thisTrans.position = Vector3.Lerp(thisTrans.position, new Vector3(thisTrans.position.x, endPosition.y, thisTrans.position.z), Time.deltaTime);
			}
				
			UpdateCollider();

			// Once settled in sit idle, leftover transition flags are cleared so the animator does
			// not leave again at once.
			if(anim.GetBool("isReload") || anim.GetBool("isHide") || anim.GetBool("isSitBack") || anim.GetBool("isHit"))
			{
				anim.SetBool("isReload", false);
				anim.SetBool("isHide", false);
				anim.SetBool("isSitBack", false);
				anim.SetBool("isHit", false);
			}

			if(anim.GetBool("isShooting"))
			{
				anim.SetBool("isShooting", false);
			}
		}
	
		else if (currentState.nameHash == sitBackState || currentState.nameHash == standBackState || currentState.nameHash == standBackState2)
		{
			UpdateCollider();
			TakeShootPos(idlePosition);
			Quaternion newRot = Quaternion.Euler(0.0f, switchPosScript[currentSwitchPosIndex].GetCharacterAngle(), 0.0f);
			thisTrans.rotation = Quaternion.Slerp(thisTrans.rotation, newRot, 5.0f * Time.deltaTime);

			// Shoot sets isSitBack when a burst runs out; Random.Range(0, 2) gives 0 or 1, a coin
			// flip between reloading and hiding.
			if(anim.GetBool("isSitBack"))
			{
				ResetConditions();
			
				int index = Random.Range(0, 2);
				if(index == 1)
				{
					anim.SetBool("isReload", true);
					anim.SetBool("isHide", false);
				}
				else
				{
					anim.SetBool("isHide", true);
					anim.SetBool("isReload", false);
				}
			}

			else if(anim.GetBool("isHide") && anim.GetBool("isReload"))
			{
				anim.SetBool("isHide", true);
				anim.SetBool("isReload", false);
			}
		}
	
		else if (currentState.nameHash == bulletHitSitState || currentState.nameHash == bulletHitStandState)
		{
			UpdateCollider();
			if(anim.IsInTransition(0) && anim.GetBool("isHit"))
				anim.SetBool("isHit", false);
		}
	
		else if(currentState.nameHash == takeIdleState || currentState.nameHash == standToSitState)
		{
			UpdateCollider();
			// Turns toward the next cover's stored angle while taking idle position.
			Quaternion newRot = Quaternion.Euler(0.0f, switchPosScript[nextSwitchPosIndex].GetCharacterAngle(), 0.0f);
			thisTrans.rotation = Quaternion.Slerp(thisTrans.rotation, newRot, 5.0f * Time.deltaTime);
		}
	
		if (currentState.nameHash == shootPosSitState || currentState.nameHash == shootPosStandState || currentState.nameHash == shootPosStandState2)
		{
			if(anim.GetBool("isHit"))
				anim.SetBool("isHit", false);
			// Turns toward the target only while isNewTarget is set; a lost target triggers a new
			// search instead.
			if(shootTarget != null && isNewTarget)
			{
				Quaternion newRot = Quaternion.LookRotation(shootTarget.position - thisTrans.position);
				thisTrans.rotation = Quaternion.Slerp(thisTrans.rotation, newRot, Time.deltaTime * Game.ENEMY_LOOK_ROTATION_SPEED);
			}
			else if(shootTarget == null)
			{
				isNewTarget = true;
				SetNewShootTarget();
			}
				
			TakeShootPos(shootPosition);
			UpdateCollider();
		}

		// Checked every step in any state, so an empty gun always reloads.
		if(anim.GetInteger("GunAmmo") <= 0)
			ReloadGun();

		// fireCount counts shots made in Shoot; when it matches the FireCount parameter during a
		// shoot state, the burst ends with DefendPosition and the count is reset.
		if(fireCount > 0 && anim.GetInteger("FireCount") == fireCount)
		{
			if(currentState.nameHash == shootSitState || currentState.nameHash == shootStandState)
			{
				DefendPosition();
				SetFireCount(0);
				UpdateCollider();
			}
		}

		if(anim.GetBool("isSitBack") && anim.GetBool("isReload") && anim.GetBool("isHide"))
		{
			if(anim.GetBool("isSit") || anim.GetBool("isStand"))
				anim.SetBool("isHide", false);
		}
		
		// Bend run keeps moving until within 0.1 units of the chosen cover.
		if(Vector3.Distance(currentSwitchPos, thisTrans.position) > 0.1f && currentState.nameHash == bendRunState)
		{
			if(anim.GetBool("isHit"))
				anim.SetBool("isHit", false);
			RunEnemy();
			UpdateCollider();
		}
    }

	/// <summary>
	/// Random.Range(1, 5) gives 1 to 4, so half the draws (2 or 4) try a cover switch when more
	/// than one cover exists. If a switch is already under way, such a draw does nothing. The other
	/// draws start an idle timer.
	/// </summary>
	protected override void GetShootTime()
	{
		int shootTime = Random.Range(1, 5);
		if(shootTime == 2 || shootTime == 4)
		{
			if(switchPosScript.Length > 1)
			{
				if(!anim.GetBool("isSwitch"))
					GetSwitchTarget();
			}
			else
				SetIdleTime();
		}
		else
			SetIdleTime();
	}

	/// <summary>
	/// Only starts when no timer is pending. The integer Random.Range excludes its maximum, so
	/// NoHelemtNoJacket bursts are 5 to 9 shots.
	/// </summary>
	private void SetIdleTime()
	{
		if(currentIdleTime == 0.0f)
		{
			fireCount = 0;
			currentIdleTime = Random.Range(minIdleRange, maxIdleRange);
			int count = UnityEngine.Random.Range(minFireCount, maxFireCount);
			SetFireCount(count);
		}
	}

	/// <summary>
	/// Skipped while isBulletHit is set. Example with 3 covers and both indexes at 0: both advance
	/// to 1; if cover 1 is rejected, only currentSwitchPosIndex steps back to 0, so the next
	/// attempt tries cover 2.
	/// </summary>
	private void GetSwitchTarget()
	{
		if(isBulletHit)
			return;
	
		NextSwitchPosition(true);
		if(Vector3.Distance(switchPosScript[nextSwitchPosIndex].GetPosition(), thisTrans.position) < 0.5f)
		{
			NextSwitchPosition(false);
			return;
		}

		// A cover reserved for another enemy that is still alive is refused, and the enemy idles
		// in place instead.
		if(switchPosScript[nextSwitchPosIndex].GetOtherEnemy() != -1 && enemies[switchPosScript[nextSwitchPosIndex].GetOtherEnemy()].CharacterAliveStatus)
		{
			NextSwitchPosition(false);
			SetIdleTime();
		}
		else
		{
			navAgent.enabled = true;
			navAgent.speed = 3.0f;
			currentSwitchPos = switchPosScript[nextSwitchPosIndex].GetPosition();
			navAgent.SetDestination(currentSwitchPos);
			// Arriving, or a pending sit or stand, stops the agent and clears isSwitch; otherwise
			// isSwitch stays on to drive the move.
			if(Vector3.Distance(currentSwitchPos, thisTrans.position) <= 0.1f || anim.GetBool("isSit") || anim.GetBool("isStand"))
			{
				navAgent.enabled = false;
				navAgent.speed = 0.0f;
				anim.SetBool("isSwitch", false);
			}
			else
				anim.SetBool("isSwitch", true);
		}
	}

	/// <summary>
	/// Forward wraps both indexes, e.g. with 3 covers an index of 2 becomes 0; backward moves only
	/// currentSwitchPosIndex and stops at 0.
	/// </summary>
	private void NextSwitchPosition(bool isNext)
	{
		if(isNext)
		{
			nextSwitchPosIndex++;
			currentSwitchPosIndex++;
			if(nextSwitchPosIndex > switchPosScript.Length - 1)
			{
				nextSwitchPosIndex = 0;
				currentSwitchPosIndex = 0;
			}
		}
		else
		{
			currentSwitchPosIndex--;
			if(currentSwitchPosIndex < 0)
				currentSwitchPosIndex = 0;
		}
	}

	/// <summary>
	/// Only subtype 3 picks a sit idle variant, 1 to 3.
	/// </summary>
	private void RandomIdle()
	{
		if(enemyScript.getEnemySubType() == 3)
		{
			int idleNo = UnityEngine.Random.Range(1, 4);
			anim.SetFloat("RandomSitIdle", idleNo);
		}
	}

	/// <summary>
	/// The grenade check runs before normal firing, and a throw uses up this call.
	/// </summary>
	protected override void Shoot()
	{
		isSit = anim.GetBool("isSit");
		UpdateCollider();
		if(shootTarget != null && canThrowBomb && !isBombThrown && shootTarget.tag == "Player")
		{
			// grenadeCount counts 1 to 10 and then wraps to 0.
			grenadeCount++;
			// Example: with minFireCount 15 and FireCount 18, extraFireCount is 3, so the throw
			// comes on the call where grenadeCount reaches 3 while standing and not hit; at
			// FireCount 15 no throw happens.
			int extraFireCount = anim.GetInteger("FireCount") - minFireCount;
			if(grenadeCount > 10)
				grenadeCount = 0;

			if(extraFireCount > 0 && grenadeCount == extraFireCount && anim.GetBool("isStand") && !anim.GetBool("isHit"))
			{
				if(grenadeAlertGameObj)
					grenadeAlertGameObj.SetActive(true);

				// The grenade lands 1.5 units behind the target's facing direction.
				grenadePos = shootTarget.position - 1.5f * shootTarget.forward;
				anim.SetTrigger("ThrowBombTrigger");
				ResetGrenade();
				isBombThrown = true;
				Invoke("DisableBombThrown", 5.0f);
				return;
			}
		}

		// No shots left means sit back and look for a target; otherwise the shot is counted, a
		// sound chosen by subtype is played and the weapon fires.
		if(anim.GetInteger("FireCount") <= 0)
		{
			isSit = true;
			anim.SetBool("isSitBack", isSit);
			SetNewShootTarget();
		}
		else
		{
			fireCount++;
			if(enemyScript.getEnemySubType() == 2)
				enemySound.PlayOneShot(Sound.MachineGunShoot);
			else
				enemySound.PlayOneShot(Sound.RifleShoot);

			anim.SetBool("isShooting", true);
			weapon.StartShooting();
		}
	}

	/// <summary>
	/// Random.Range(1, 3) gives 1 or 2. Roof enemies always use pose 0 with no sideways shift. On
	/// the left side, subtype 2 always uses pose 1. Pose 1 there shifts by 0.75 for subtype 3 and
	/// by 0.5 otherwise, and pose 2 does not shift. On the right side the shift is negative.
	/// </summary>
	protected override void GetShootingPosition()
	{
		int shootPosIndex = Random.Range(1, 3);
		bool isLeftSide = enemyScript.getSwitchPositionScript()[currentSwitchPosIndex].GetIsLeftSide();
		if(enemyScript.getIsRoofEnemy())
		{
			anim.SetFloat("ShootPos", 1.0f);
			shootShiftAmount = 0.0f;
			shootShiftSpeed = 0.0f;
			ShootAnimation(0);
		}
		else if(isLeftSide)
		{
			if(enemyScript.getEnemySubType() == 2)
				shootPosIndex = 1;

			anim.SetFloat("ShootPos", 1.0f);

			if(shootPosIndex == 1)
			{
				if(enemyScript.getEnemySubType() == 3)
				{
					shootShiftAmount = 0.75f;
					shootShiftSpeed = 1.0f;
				}
				else
				{
					shootShiftAmount = 0.5f;
					shootShiftSpeed = 0.75f;
				}
			}
			else
			{
				shootShiftAmount = 0.0f;
				shootShiftSpeed = 0.0f;
			}

			ShootAnimation(shootPosIndex);
		}
		else
		{
			if(shootPosIndex == 1)
			{
				anim.SetFloat("ShootPos", 2.0f);
				if(enemyScript.getEnemySubType() == 3)
				{
					shootShiftAmount = -0.75f;
					shootShiftSpeed = 0.75f;
				}
				else
				{
					shootShiftAmount = -0.5f;
					shootShiftSpeed = 0.75f;
				}
			}
			else
			{
				anim.SetFloat("ShootPos", 2.0f);
				shootShiftAmount = -0.5f;
				shootShiftSpeed = 0.5f;
			}
			
			ShootAnimation(shootPosIndex);
		}
		
		idlePosition = enemyScript.getSwitchPositionScript()[currentSwitchPosIndex].GetPosition();
		// Example: a shift of -0.5 puts the firing spot half a unit to the enemy's left of the
		// cover point; the idle spot is the cover point itself.
		shootPosition = idlePosition + shootShiftAmount * thisTrans.right;
	}

	/// <summary>
	/// Runs by Invoke five seconds after a throw, and from the death and grenade cancel paths.
	/// </summary>
	private void DisableBombThrown()
	{
		isBombThrown = false;
		grenadeAlertGameObj.SetActive(false);
	}


	/// <summary>
	/// Player-targeting enemies search again only when they have no target or the target is not
	/// tagged "Player"; the others ask the GetEnemyShootTarget event.
	/// </summary>
	protected override void SetNewShootTarget()
	{
		if(enemyScript.isTargetPlayer)
		{
			if(shootTarget == null)
				SetShootTargetToPlayer();
			else if(shootTarget.tag != "Player")
				SetShootTargetToPlayer();
		}
		else
		{
			shootTarget = GetEnemyShootTarget();
		}
	}

	protected override void ReloadSound()
	{
		if(enemyScript.getEnemySubType() == 2)
			enemySound.PlayOneShot(Sound.MachineGunReload);
		else
			enemySound.PlayOneShot(Sound.RifleReload);
	}

	protected override void RunSound()
	{
	}

	/// <summary>
	/// The early return keeps an enemy that is already dead from dying again. A head shot does 100
	/// damage to type 1 and 50 to the others; a body hit uses CalculateHealthDamage.
	/// </summary>
	public override void ReduceHealth(BulletStructNew stuct) 
	{
		if(enemyScript.int_Health <= 0)
			return;

		int damage = 0;
	
		bloodGameObj.transform.position = stuct.hitPos;
		bloodGameObj.SetActive(true);

		if(stuct.isHead)
		{
			if(enemyType == 1)
				damage = 100;
			else
				damage = 50;
			enemyScript.HeadShot = true;
				
			if(stuct.isPlayerBullet)
			{
				Camera cam = Camera.main;
                cam = NGUITools.FindCameraForLayer(gameObject.layer);
                UICamera = NGUITools.FindCameraForLayer(headShotLabel.gameObject.layer);

                // Projects the enemy through its world camera into UI space, then pins height 0.2
                // and depth 0 for the label.
                Vector3 viewPos = cam.WorldToViewportPoint(thisTrans.position);
                viewPos = UICamera.ViewportToWorldPoint(viewPos);
                viewPos.y = 0.2f;
                viewPos.z = 0.0f;
                headShotLabel.transform.position = viewPos;
                headShotLabel.gameObject.SetActive(true);
			}

			// The helmet drops at most once, since isHelmetFall becomes true.
			if(!isHelmetFall)
			{
				mainHelmet.SetActive(false);
				helmetFall.transform.parent = null;
				helmetFall.transform.gameObject.SetActive(true);
				isHelmetFall = true;
			}
		}
		else
		{
			damage = CalculateHealthDamage(stuct.power, BODY_SHOOT);
		}
		
		enemyScript.ReduceHealth(damage);
		healthBarSprite.width = healthBarSprite.width - damage;
		if(enemyScript.int_Health <= 0)
		{
			if(enemyScript.getIsRoofEnemy())
				anim.Play(dieBulletTower);
			else
			{
				float dieType = 0.0f;
				// DieType 1 picks the sitting death, 0 the standing one.
				if(isSit)
					dieType = 1.0f;
				else
					dieType = 0.0f;
				anim.SetFloat("DieType", dieType);
				anim.Play(dieBulletState);
			}
			navAgent.enabled = false;

            OnRemovePlayerTarget(thisTrans);

			// The label and health bar are destroyed after short delays (1.25 s and 0.5 s).
			if(headShotLabel.gameObject)
				Destroy(headShotLabel.gameObject, 1.25f);

			if(healthBarGameObj)
				Destroy(healthBarGameObj, 0.5f);

			// A grenadier that dies with a throw pending clears the shared flag and puts the
			// grenade away.
			if(enemyScript.GetEnemyType() == EnemyType.WithHelmetWithJacket)
			{
				if(isBombThrown || currentGrenade.gameObj.activeInHierarchy)
				{
					DisableBombThrown();
					ResetGrenade();
				}
			}

			Dead(false);
			OnEnemyKillByGun(enemyScript.GetEnemyType(), stuct.isHead);
            OnEnemyDie();

			enemySound.PlayOneShot(Sound.DieBullet);
		}
		else
		{
			// A surviving hit sets isHit and isBulletHit once; GetSwitchTarget refuses cover moves
			// while isBulletHit is set.
			if(!anim.GetBool("isHit"))
			{
				anim.SetBool("isHit", true);
				isBulletHit = true;
			}
		}
	}

	/// <summary>
	/// Integer division. Example: power 30, enemyType 3, gunNo 1 and shotNo 2 give 300 / 6 = 50.
	/// </summary>
	private int CalculateHealthDamage(int power, int shotNo)
	{
		return power * 10 / (enemyType * gunNo * shotNo);
	}

	/// <summary>
	/// Returns the grenade to the hand parent, makes it kinematic and hides it, ready for the next
	/// throw.
	/// </summary>
	private void ResetGrenade()
	{
		if(currentGrenade)
		{
			currentGrenade.trans.position = grenadeInst.position;
			currentGrenade.trans.rotation = grenadeInst.rotation;
			currentGrenade.trans.parent = grenadeParent;
			currentGrenade.rBody.isKinematic = true;
			currentGrenade.gameObj.SetActive(false);
		}
	}

	/// <summary>
	/// Turns physics on, shows the grenade and throws it at the spot stored by Shoot.
	/// </summary>
	private void ThrowGrenade()
	{
		if(currentGrenade)
		{
			currentGrenade.rBody.isKinematic = false;
			currentGrenade.gameObj.SetActive(true);
			currentGrenade.Throw(grenadePos);
			if(grenadeAlertGameObj)
				grenadeAlertGameObj.SetActive(true);
		}
	}

	/// <summary>
	/// Roof enemies always play the tower death. Others draw 0 or 1: 0 plays the bomb death, and 1
	/// hides this object and shows the detached shatter object instead.
	/// </summary>
	protected override void DieWithBomb(TypeOfAntiTank antiTankType)
	{
		navAgent.enabled = false;

		if(headShotLabel.gameObject)
			Destroy(headShotLabel.gameObject, 1.25f);

		if(healthBarGameObj)
			Destroy(healthBarGameObj, 0.5f);
		
		if(enemyScript.getIsRoofEnemy())
		{
			anim.Play(dieBulletTower);
			enemySound.PlayOneShot(Sound.DieBomb);
			Dead(false);
		}
		else
		{
			int dieNo = UnityEngine.Random.Range(0, 2);
			if(dieNo == 0)
			{
				enemySound.PlayOneShot(Sound.DieBomb);
				anim.Play(dieBombState);
				Dead(false);
			}
			else
			{
				Dead(true);
				gameObject.SetActive(false);
				enemyShatterTrans.parent = null;
				enemyShatterTrans.gameObject.SetActive(true);
			}
		}

		bloodGameObj.SetActive(true);
		if(enemyScript.GetEnemyType() == EnemyType.WithHelmetWithJacket)
		{
			if(isBombThrown || currentGrenade.gameObj.activeInHierarchy)
			{
				DisableBombThrown();
				ResetGrenade();
			}
		}

		OnEnemyKillByBomb(enemyScript.GetEnemyType(), antiTankType);
        OnEnemyDie();
		OnRemovePlayerTarget(thisTrans);
	}

	private void ShowHealthBar(bool isActive)
	{
		if(gameObject == null || healthBarGameObj == null)
			return;

		if(isActive)
		{
			Camera cam = Camera.main;
            cam = NGUITools.FindCameraForLayer(gameObject.layer);
            UICamera = NGUITools.FindCameraForLayer(healthBarGameObj.layer);

            Vector3 viewPos = cam.WorldToViewportPoint(thisTrans.position);
            viewPos = UICamera.ViewportToWorldPoint(viewPos);
            viewPos.y = 0.3f;
            viewPos.z = 0.0f;
			healthBarGameObj.transform.position = viewPos;
		}
		healthBarGameObj.SetActive(isActive);
	}

	/// <summary>
	/// Acts only while the shared flag is set; it hides this enemy's own grenade.
	/// </summary>
	private void DisableGrenade()
	{
		if(isBombThrown)
		{
			DisableBombThrown();
			ResetGrenade();
		}
	}

	/// <summary>
	/// Takes the first object tagged "Player".
	/// </summary>
	private void SetShootTargetToPlayer()
	{
		shootTarget = GameObject.FindGameObjectWithTag("Player").transform;
	}
}
