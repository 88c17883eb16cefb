/*
 * Drives the player's tank, which moves between checkpoints set by SetTankCheckPoint, aims with
 * the main camera and fires pooled missiles with a one-second cooldown. FireMissile shakes the
 * camera, launches the first free missile toward the point under the screen centre, and locks
 * firing until DelayFire runs. Damage is passed on through CheckPlayerHealth rather than handled
 * here.
 */
using UnityEngine;
using System.Collections;

public class PlayerTank : TankBase
{
	public delegate void PlayerReachedCheckPoint ();

	public delegate void CameraShootEffect (float time);

	public delegate void PlayerHealth (bool isPlayerDead, float health);

	public delegate void PointerAction ();

	public static event PlayerReachedCheckPoint OnPlayerReachedCheckPoint;

	public static event CameraShootEffect OnCameraShootEffect;

	public static event PlayerHealth CheckPlayerHealth;

	public static event PointerAction PlayPointerAnimation;

	bool canFire;

	Transform camTrans;

	public GameObject shieldGameObj;
	public GameObject  airStrikeEffect;

	Vector3 tankHeadAngle, tankTurretAngle;

	public override void Initialise (Vector3 endPos)
	{
		trans = transform;
		
		rigBody = rigidbody;
		
		tank = trans.GetComponent<Tank> ();
		
		// make player tank heavier
		rigBody.mass = Game.PLAYER_TANK_MASS;
		
		GameObject movePosGO = new GameObject ();
		movePosGO.transform.position = endPos;
		movePosTrans = movePosGO.transform;
		
		decellarationSpeed = Game.TANK_STOP_SPEED;
		
		// Starting with isShooting true keeps FixedUpdate from steering the hull until the delayed
		// Shooting call in SetTankCheckPoint clears it.
		isShooting = true;
		tankChain.enabled = false;
		
		camTrans = Camera.main.transform;
		aimTarget = camTrans.FindChild ("AimTarget").transform;
		
		// player tank moves less
		tankCurrentSpeed = 1;
		checkPointDistance = 2;
		
		InitialiseTankSounds ();
		// A muted engine stays muted; any other volume drops to 0.2.
		if (tankEngineAudioSource.volume > 0) {
			tankEngineAudioSource.volume = 0.2f;
		}
		
		InitialiseMissiles ();
		canFire = true;
	}

	protected override void FixedUpdate ()
	{
		if (isDead){
			return;
		}
		
		TankController ();
		TankMovement (isTankMoving);
		
		if (movePosTrans && !isShooting) {
			RotateTank (movePosTrans);
		}
	}

	public override void TankReachedTarget (bool isTankReached)
	{
		if (isTankReached) {
			OnPlayerReachedCheckPoint ();
			TankCollider (isTankReached);
		}
	}

	public void SetTankCheckPoint (Vector3 checkPointPos)
	{
		if (shieldGameObj.activeSelf) {
			shieldGameObj.SetActive (false);
		}
		
		TankCollider (false);
		// Two seconds later Shooting clears isShooting, and the hull starts turning toward the new
		// point.
		Invoke ("Shooting", 2);
		
		movePosTrans.position = checkPointPos;
		decellarationSpeed = Game.TANK_STOP_SPEED;
		isCheckPoint = true;
		
		isTankMoving = true;
		tankChain.enabled = true;
	}

	void Shooting ()
	{
		isShooting = false;
	}
	/// <summary>
	/// Fires the missile.
	/// </summary>
	protected override void FireMissile ()
	{
		if (canFire) {
			// The camera shake and cooldown happen even if EnableMissile finds no free missile.
			OnCameraShootEffect (0.5f);
			EnableMissile ();
			canFire = false;
			Invoke ("DelayFire", 1);
		}
	}

	void EnableMissile ()
	{
		for (int i = 0; i < missiles.Length; i++) {
			if (!missiles [i].activeInHierarchy) {
				missiles [i].transform.position = missileSpawnPoint.position;
				missiles [i].transform.rotation = missileSpawnPoint.rotation;
				SetMissileDirection (missiles [i].transform);
				missiles [i].SetActive (true);
				tankShootAudioSource.PlayOneShot (tankShootSound);
				break;
			}
		}
	}
	
	void SetMissileDirection (Transform missileTrans)
	{
		int layerMask = 1 << 20;
		// cast against every layer except layer 20
		layerMask = ~layerMask;
		RaycastHit hit;
		// A ray from the camera centre picks the aim point, and the missile is pointed from the
		// spawn point toward it, so shots converge on the crosshair. If nothing is hit, it keeps
		// the spawn rotation.
		if (Physics.Raycast (camTrans.position, camTrans.forward, out hit, Mathf.Infinity, layerMask)) {
			Vector3 direction = hit.point - missileSpawnPoint.position;
			missileTrans.transform.rotation = Quaternion.LookRotation (direction);
		} else {
			missileTrans.rotation = missileSpawnPoint.rotation;
		}
	}

	void DelayFire ()
	{
		if (!canFire) {
			canFire = true;
		}
	}

	public void InvokeShootOnce ()
	{
		if (canFire) {
			Invoke ("FireMissile", 0.2f);
			PlayPointerAnimation ();
		}
	}
	
	public void InvokeShoot ()
	{
		// Repeats every second, matching the cooldown. CancelShoot cancels every pending
		// FireMissile invoke by name, so it stops both this repeat and a pending single shot.
		InvokeRepeating ("FireMissile", 0.1f, 1);
	}

	public override void CancelShoot ()
	{
		CancelInvoke ("FireMissile");
	}

	protected override void ReduceHealth ()
	{
		if(Game.isGameOver)
			return;
		tank.Health -= Game.PLAYER_TANK_HEALTH_REDUCE; // reduce 10 after grenade hit
		
		if (tank.Health > 0) {
			isDead = false;
		} else if (tank.Health <= 0) {
			// Player death also ends the game, so later calls return early.
			isDead = Game.isGameOver = true;
		}
		
		CheckPlayerHealth (isDead, tank.Health);
	}

	public override void DieWithAirStrike ()
	{
		// Only reports death with zero health; Health and isDead are left unchanged.
		CheckPlayerHealth (true, 0);
	}

	protected override IEnumerator WaitAndDisableTank (float time)
	{
		
		TankCollider (false);
		
		yield return new WaitForSeconds (time);
		
	}

	public void AcivateShield (float timeDuration)
	{
		// Each call runs its own timer, so with overlapping calls the first timer to finish hides
		// the shield.
		StartCoroutine (WaitAndDeactivateShield (timeDuration));
		
	}

	IEnumerator WaitAndDeactivateShield (float time)
	{
		shieldGameObj.SetActive (true);
		yield return new WaitForSeconds (time);
		shieldGameObj.SetActive (false);
	}

	public void RotateTankTurret ()
	{
		tankHeadAngle = new Vector3 (camTrans.eulerAngles.x, tankHead.localEulerAngles.y, tankHead.localEulerAngles.z);
		// Head pitch follows the camera's pitch, and turret yaw follows the camera's yaw. The last
		// assignment keeps only the turret's local yaw, so it does not tilt with the hull.
		tankTurretAngle = new Vector3 (tankTurret.eulerAngles.x, camTrans.eulerAngles.y, 0);
		tankHead.localEulerAngles = tankHeadAngle;
		tankTurret.eulerAngles = tankTurretAngle;
		tankTurret.localEulerAngles = new Vector3 (0, tankTurret.localEulerAngles.y, 0);

	}

	public void ResetPlayerTank(){
		isDead = false;
	}
}
