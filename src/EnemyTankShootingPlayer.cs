/*
 * Drives a tank that rolls to an end point and then fires every five seconds at a fixed marker
 * rather than at the moving player. ChangeAimTarget swaps aimTarget for an empty GameObject left
 * at the current target position. Three seconds after each shot, ChangeTargetToPlayer points back
 * at the player, and RotateTurretTowardsTarget at once replaces that with a new marker at the
 * player's position. Reaching zero health swaps in the wreck and, after 3 seconds, records the
 * kill once.
 */
using UnityEngine;
using System.Collections;

public class EnemyTankShootingPlayer : TankBase
{
	public delegate void CannonDestroyed ();

	public static event CannonDestroyed OnCannonDestroyed;

	PlayerControlerScript playerController;
	public GameObject tankAlertGameObj;
	bool isRotating;

	public Transform damageTankTrans;
	Transform playerTransform;
	GameObject newAimTargetGameObj;

	Vector3 damagedTankPos, damagedTankEulerAngle;

	bool isTargetCompleted;

	void OnEnable ()
	{
		// Player death or the doctor button hides every missile; OnDisable removes these handlers
		// again.
		PlayerControlerScript.OnPlayerDie += DisableMissiles;
		ModelScript.OnDoctorButtonClicked += DisableMissiles;
	}

	void OnDisable ()
	{
		PlayerControlerScript.OnPlayerDie -= DisableMissiles;
		ModelScript.OnDoctorButtonClicked -= DisableMissiles;
	}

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
		
		InitialiseMissiles ();
		
		foreach (GameObject missile in missiles) {
			missile.layer = LayerMask.NameToLayer ("EnemyBullet");
		}
		// Whatever aimTarget holds now is kept as the player's transform, used by
		// ChangeTargetToPlayer and by the alert distance check.
		playerTransform = aimTarget;
		
		InitialiseTankSounds ();
		tank.Health = 100;
	}

	/// <summary>
	/// Empty, so air strikes leave this tank unharmed.
	/// </summary>
	public override void DieWithAirStrike ()
	{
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
		
		if (isTankReached && !IsInvoking ("FireMissile")) {
			
			if (aimTarget) {
				// RotateTurretTowardsTarget needs playerController, and it runs only after this
				// call clears isCheckPoint.
				playerController = aimTarget.GetComponent<PlayerControlerScript> ();
			}
			ChangeAimTarget ();
			
			InvokeRepeating ("FireMissile", 5, 5);
		}
	}
	/// <summary>
	/// Fires the missile.
	/// </summary>
	protected override void FireMissile ()
	{
		if (isShooting && !isRotating && aimTarget) {
			
			if (Game.isGameOver) {
				CancelShoot ();
			} else {
				// Destroy waits until the end of the frame, so ChangeAimTarget can still read the
				// old marker's position.
				Destroy (newAimTargetGameObj);
				ChangeAimTarget ();
				ActivateMissile ();
				Invoke ("ChangeTargetToPlayer", 3);
			}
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
			// The live player is never kept as the aim. It is replaced by a marker at the player's
			// current position, so the turret chases a fixed point.
			if (aimTarget == playerController.transform) {
				Destroy (newAimTargetGameObj);
				ChangeAimTarget ();
			}
			Quaternion lookRot = Quaternion.LookRotation (aimTarget.position - tankTurret.position);
			
			// do not rotate tank turret up and down like a gun barrel
			if (Mathf.Abs (Mathf.DeltaAngle (lookRot.eulerAngles.y, tankTurret.eulerAngles.y)) > 1) {
				isRotating = true;
				lookRot.x = lookRot.z = 0;
				tankTurret.rotation = Quaternion.RotateTowards (tankTurret.rotation, lookRot, 4 * Time.deltaTime);
				
				// if player is still near the aimed position, then show alert
				if (Vector3.Distance (playerTransform.position, aimTarget.position) < 1) {
					// The alert shows only while the turret is within 10 degrees of the marker and
					// the player is within 1 unit of it. It is updated only while the turret is
					// still turning.
					if (Mathf.Abs (Mathf.DeltaAngle (lookRot.eulerAngles.y, tankTurret.eulerAngles.y)) < 10 && !tankAlertGameObj.activeSelf) {
						tankAlertGameObj.SetActive (true);
					}
				} else if (tankAlertGameObj.activeSelf) {
					tankAlertGameObj.SetActive (false);
				}
			} else if (isRotating) {
				isRotating = false;
			}
		}
	}

	protected override void ReduceHealth ()
	{
		// Nothing is subtracted here; DestroyTank lowers Health before calling this.
		if (tank.Health <= 0) {
			DeactivateEnemy ();
			Invoke("OnTankDestroy",3);
			
			if (tankAlertGameObj.activeSelf) {
				tankAlertGameObj.SetActive (false);
			}
		}
	}

	private void OnTankDestroy(){
		// The flag makes the achievement post, both counters and OnCannonDestroyed happen once,
		// even if ReduceHealth runs again after death.
		if(isTargetCompleted)
			return;
						isTargetCompleted = true;
			PostAchivements.PostDestroyedTankData ();
			CurrentData data = CurrentData.GetInstance ();
						data.CurrentDataObj.TankDestroyed++;
						data.GetCurrentLeaderboardData().DestroyedTanks++;
						OnCannonDestroyed ();
	}

	void DestroyTank (bool isGrenade)
	{
		if (isGrenade) {
			// Health starts at 100, so ten grenade hits destroy the tank; any other hit kills it
			// outright.
			tank.Health -= 10;
		} else {
			tank.Health = 0;
		}
		
		ReduceHealth ();
	}

	void DeactivateEnemy ()
	{
		StopTank ();
		CancelShoot ();
		damagedTankPos = trans.position;
		damagedTankEulerAngle = trans.eulerAngles;
		StartCoroutine (WaitAndDisableTank (1f));
	}
	
	protected override IEnumerator WaitAndDisableTank (float time)
	{
		if (!isDead) {
			isDead = true;
			maxTorque = 0;
		}
		yield return new WaitForSeconds (time);
		
		damageTankTrans.parent = null;
		damageTankTrans.position = damagedTankPos;
		damageTankTrans.eulerAngles = damagedTankEulerAngle;
		damageTankTrans.gameObject.SetActive (true);
		
		gameObject.SetActive (false);
		TankCollider (false);
	}

	void ChangeAimTarget ()
	{
		// Each call makes a new empty GameObject at aimTarget's position and aims at that, so the
		// aim stops following the original target.
		newAimTargetGameObj = new GameObject ();
		newAimTargetGameObj.transform.position = aimTarget.position;
		aimTarget = newAimTargetGameObj.transform;
	}

	void ChangeTargetToPlayer ()
	{
		aimTarget = playerTransform;
	}

	void DisableMissiles ()
	{
		for (int i = 0; i < missiles.Length; i++) {
			missiles [i].gameObject.SetActive (false);
		}
	}
}
