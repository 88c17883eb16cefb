/*
 * Drives an AI tank to an end point, then turns its turret toward a target and fires every two
 * seconds. Initialise places a movement marker at that point, and FixedUpdate drives toward it
 * until TankReachedTarget clears isCheckPoint. That lets the turret track aimTarget and starts the
 * FireMissile repeat. Hits go through ReduceHealth, which shrinks the health bar; at zero it runs
 * DeactivateEnemy and WaitAndDisableTank to swap the tank for its wreck, raising static events on
 * the way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyTank : TankBase
{
	public delegate void EnemyKilled ();

	public delegate void EnemyReachedCheckPoint ();

	public delegate void SetDamageTank (Transform damageTankTrans);

	public static event EnemyKilled OnEnemyKilled;

	public static event SetDamageTank AddDamageTank;

	public static event EnemyReachedCheckPoint OnEnemyReachedCheckPoint;

	/// <summary>
	/// A value of 1 means the player tank, as set by NewAimTarget; FireMissile uses it to choose
	/// between retargeting and stopping.
	/// </summary>
	int _targetId;
	public int targetId {
		get { return this._targetId; }
		set { _targetId = value; }
	}
	
	string _tankName;
	public string tankName {
		get { return this._tankName; }
		set { _tankName = value; }
	}
	
	bool isRotating;
	float healthReduceAmount;
	public Transform healthBar, damageTankTrans;
	public TextMesh tankNameMesh; // placing this tank name , near the healthbar;
	Vector3 damagedTankPos, damagedTankEulerAngle;

	public override void Initialise (Vector3 endPos)
	{

		trans = transform;
		rigBody = rigidbody;
		
		GameObject movePosGO = new GameObject ();
		
		movePosGO.transform.position = endPos;
		movePosTrans = movePosGO.transform;
		
		decellarationSpeed = Game.TANK_STOP_SPEED;
		
		isTankMoving = isCheckPoint = true;
		isShooting = false;
		isRotating = false;
		tankChain.enabled = true;
		
		tankCurrentSpeed = 1;
		checkPointDistance = 5;
		
		// turning off default collider
		bodyCollider [2].enabled = false;
		
		// Number of hits that empty the health bar, read from Health at this moment, so Health
		// must already be set. For example, Health 100 and a reduce step of 25 give 4, and each
		// later hit shrinks the bar's x scale by 1/4.
		healthReduceAmount = tank.Health / Game.ENEMY_TANK_HEALTH_REDUCE;
		
		tankNameMesh.text = tankName;
		
		InitialiseTankSounds ();
		InitialiseMissiles ();
	}

	protected override void FixedUpdate ()
	{
		if (isDead || Game.isGameOver) {
			return;
		}
		TankController ();
		TankMovement (isTankMoving);
		
		if (movePosTrans && !isShooting) {
			RotateTank (movePosTrans);
		}
		RotateTurretTowardsTarget ();
	}

	public override void TankReachedTarget (bool isTankReached)
	{
		isCheckPoint = false;
		bodyCollider [2].enabled = true;
		// The IsInvoking check keeps a second arrival from starting another repeat; the first shot
		// comes after 1 second and then every 2.
		if (isTankReached && !IsInvoking ("FireMissile")) {
			targetTank = aimTarget.GetComponent<Tank> ();
			InvokeRepeating ("FireMissile", 1, 2);
		}
		OnEnemyReachedCheckPoint ();
	}
	/// <summary>
	/// Fires the missile.
	/// </summary>
	protected override void FireMissile ()
	{
		if (isShooting && !isRotating && aimTarget) {
			// A dead target other than the player makes the tank switch to the player. Because &&
			// binds tighter than ||, the next branch stops firing whenever the game is over, or
			// when the player is dead.
			if (targetId != 1 && targetTank.Health <= 0) {
				NewAimTarget ();
			} else if (targetId == 1 && targetTank.Health <= 0 || Game.isGameOver) {
				CancelShoot ();
			} else {
				ActivateMissile ();
			}
		}
		
		if (tank.Health <= 0) {
			CancelInvoke ("FireMissile");
		}
	}

	public override void CancelShoot ()
	{
		if (gameObject == null) {
			return;
		}
		CancelInvoke ("FireMissile");
	}

	void RotateTurretTowardsTarget ()
	{
		if (!isCheckPoint && aimTarget) {
			
			Quaternion lookRot = Quaternion.LookRotation (aimTarget.position - tankTurret.position);
			
			// do not rotate tank turret up and down like a gun barrel
			if (Mathf.Abs (Mathf.DeltaAngle (lookRot.eulerAngles.y, tankTurret.eulerAngles.y)) > 1) {
				// Only yaw is compared. Once the turret is within 1 degree, isRotating clears and
				// FireMissile may shoot.
				isRotating = true;
				lookRot.x = lookRot.z = 0;
				tankTurret.rotation = Quaternion.RotateTowards (tankTurret.rotation, lookRot, Game.TURRET_ROTATION_SPEED * Time.deltaTime);
			} else if (isRotating) {
				isRotating = false;
			}
		}
	}

	void NewAimTarget ()
	{
		if (Game.isGameOver) {
			CancelShoot ();
		} else {
			targetId = 1;
			aimTarget = GameObject.FindWithTag ("PlayerTank").transform;
			targetTank = aimTarget.GetComponent<Tank> ();
		}
	}
	
	protected override void ReduceHealth ()
	{
		tank.Health -= Game.ENEMY_TANK_HEALTH_REDUCE;
		if (tank.Health > 0) {
			healthBar.transform.localScale = new Vector3 (healthBar.transform.localScale.x - (1 / healthReduceAmount), healthBar.transform.localScale.y, healthBar.transform.localScale.z);
		} else if (tank.Health <= 0) {
			
			healthBar.transform.localScale = Vector3.zero;
			healthBar.transform.parent.gameObject.SetActive (false);
			DeactivateEnemy ();
		}
	}
	
	protected override IEnumerator WaitAndDisableTank (float time)
	{
		// The isDead guard raises OnEnemyKilled only once, even if this coroutine is started
		// again.
		if (!isDead) {
			isDead = true;
			OnEnemyKilled ();
			maxTorque = 0f;
		}
	    yield return new WaitForSeconds(time);

        // The wreck is detached and placed at the pose recorded before the explosion force, then
        // shown in place of this tank, which is hidden.
        damageTankTrans.parent = null;
        damageTankTrans.position = damagedTankPos;
        damageTankTrans.eulerAngles = damagedTankEulerAngle;
        damageTankTrans.gameObject.SetActive(true);
	    AddDamageTank(damageTankTrans);
	    gameObject.SetActive(false);
        TankCollider(false);
	}

	void DeactivateEnemy ()
	{
		StopTank ();
		CancelShoot ();

        damagedTankPos = trans.position;
        damagedTankEulerAngle = trans.eulerAngles;

		rigBody.AddExplosionForce (1000f, trans.position, 4f,1000f);
		StartCoroutine (WaitAndDisableTank (.3f));
	}

	public override void DieWithAirStrike ()
	{
		// Zeroing Health first makes ReduceHealth's subtraction land below zero, so the death
		// branch is always taken.
		tank.Health = 0;
		ReduceHealth ();
	}
}
