/*
 * Drives a non-combat tank around the wayPointTrans loop. Awake targets waypoint 1, and each
 * FixedUpdate applies wheel torque, moves the target marker on once it is within
 * checkPointDistance, and then steers toward it. The combat overrides do nothing.
 */
using UnityEngine;
using System.Collections;

public class TankEnvironment : TankBase {
	
	/************************************************
	 *	Tank Environment Class
	 *  
	 *  Controlling the environment tank
	 *  No shooting minigame
	************************************************/
	
	public Transform[] wayPointTrans;
	/// <summary>
	/// Starting at 1 makes the first target the second waypoint, so at least two waypoints are
	/// needed.
	/// </summary>
	private int wayPointIndex = 1;

	private void Awake(){
		/* Initialise Target Position to first waypoint */
		Initialise(wayPointTrans[wayPointIndex].position);
	}
	
	public override void Initialise(Vector3 endPos) {
		trans = transform;
		rigBody = rigidbody;
		
		// A bare GameObject acts as a movable target marker, and TankWayPoint rewrites its
		// position instead of switching transforms.
		GameObject emptyGameObject = new GameObject();
		emptyGameObject.transform.position = endPos;
		movePosTrans = emptyGameObject.transform;
		
		/* Initialise */
		isTankMoving = isCheckPoint = true;
		isShooting = false;
		tankChain.enabled = true;
		decellarationSpeed = Game.TANK_STOP_SPEED;
		tankCurrentSpeed = 1;
		checkPointDistance = 5;
		
		/* Initialise Sounds */
		InitialiseTankSounds();
	}

    public override void TankReachedTarget(bool isReached) {
        isTankMoving = isCheckPoint = true;
        isShooting = false;
        tankChain.enabled = true;
    }

	protected override void FireMissile() {}

	public override void CancelShoot() {}

    protected override void ReduceHealth() {}

	public override void DieWithAirStrike() {}
	
	protected override IEnumerator WaitAndDisableTank(float time) {
		yield return new WaitForSeconds(time);
	}

    /// <summary>
    /// TankWayPoint runs before RotateTank, so a reached waypoint is replaced before RotateTank's
    /// own distance check. Otherwise that check would set isShooting, and steering would stop.
    /// </summary>
    protected override void FixedUpdate() {
        TankController();
        TankWayPoint();

        if(movePosTrans && !isShooting) {
            RotateTank(movePosTrans);
        }
    }

    private void TankWayPoint() {
        tankChainSpeed = tankMovingSpeed / 2;

        if (Vector3.Distance(trans.position, movePosTrans.position) > checkPointDistance) {
            tankMovingSpeed = Mathf.Lerp(tankMovingSpeed, tankCurrentSpeed, Time.deltaTime * 2);
            tankChain.ySpeed = Mathf.Lerp(tankChain.ySpeed, tankChainSpeed, Time.deltaTime);
        } else {
            // With three waypoints the index runs 1, 2, 0, 1 and so on.
            if (wayPointIndex < (wayPointTrans.Length - 1))
                wayPointIndex++;
            else
                wayPointIndex = 0;

            movePosTrans.position = wayPointTrans[wayPointIndex].position;
        }

        /* Rotate Wheels */
        for (int index = 0; index < wheelTrans.Length; index++)
            wheelTrans[index].Rotate(-wheelFL.rpm / 60 * 300 * Time.deltaTime, 0, 0);
    }
}
