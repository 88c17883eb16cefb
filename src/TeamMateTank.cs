/*
 * Team-mate tank that only drives and turns; its fire, damage and death overrides do nothing.
 * Initialise creates a new GameObject at endPos as its moving target, and SetTankCheckPoint later
 * moves that same marker, so Initialise has to run first.
 */
using UnityEngine;
using System.Collections;

public class TeamMateTank : TankBase {
	public TankCube tankCube;

	public override void Initialise(Vector3 endPos) {
		trans = transform;
		rigBody = rigidbody;
		GameObject endPosObject = new GameObject();
		endPosObject.transform.position = endPos;
		movePosTrans = endPosObject.transform;
		isCheckPoint = true;
		isTankMoving = isShooting = false;
		tankChain.enabled = true;
		decellarationSpeed = Game.TANK_STOP_SPEED;
		tankCurrentSpeed = 1f;
		checkPointDistance = 5f;
		InitialiseTankSounds();
	}

	public override void TankReachedTarget(bool isReached) {

	}

	protected override void FireMissile() {
	}

	public override void CancelShoot() {
	}

	protected override void ReduceHealth() {
	}

	public override void DieWithAirStrike() {
	}

	protected override IEnumerator WaitAndDisableTank(float time) {
		yield return new WaitForSeconds(time);
	}

	/// <summary>
	/// Once the game is over the tank stops updating. While isShooting is set it keeps moving but
	/// does not turn toward the marker.
	/// </summary>
	protected override void FixedUpdate() {
		if(Game.isGameOver)
			return;
		TankController();
		TankMovement(isTankMoving);
		if(movePosTrans && !isShooting)
			RotateTank(movePosTrans);
	}

	public void SetTankCheckPoint(Vector3 checkPointPos) {
		Invoke("Shooting",3.0f);
		movePosTrans.position = checkPointPos;
		isCheckPoint = true;
		isTankMoving = true;
		tankChain.enabled = true;
	}

	private void Shooting() {
		isShooting = false;
	}

}
