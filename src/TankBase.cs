/*
 * Shared driving, sound and missile-pool logic for tanks that run on four wheel colliders. A
 * subclass's FixedUpdate drives the per-step methods. TankController turns the throttle value
 * tankMovingSpeed into rear-wheel motor torque and applies brakes when isTankMoving is false.
 * TankMovement or the subclass eases that throttle, and RotateTank turns the body toward
 * movePosTrans. Reaching the target or calling StopTank sets isShooting and clears isTankMoving,
 * and ActivateMissile launches an idle missile from the pool that InitialiseMissiles filled.
 */
using UnityEngine;
using System.Collections;

public abstract class TankBase : MonoBehaviour{

	/************************************************
	 *	Tank Base Class
	************************************************/

	public Tank tank;
	
    protected Transform trans;
	protected Rigidbody rigBody;
	
	public Transform tankTurret;
	public Transform tankHead;
	
	public BoxCollider[] bodyCollider;
	
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public Transform[] wheelTrans;
	
	public float maxTorque;
	public float tankMaxSpeed;
	public float tankMaxReverseSpeed;
	/// <summary>
	/// Used as rear brake torque by TankController whenever isTankMoving is false.
	/// </summary>
	protected float decellarationSpeed;
	
    /// <summary>
    /// Measured ground speed of the rear-left wheel, rounded to a whole number; it is in km/h when
    /// the wheel radius is in metres.
    /// </summary>
    protected float tankSpeed;
	protected float tankCurrentSpeed;
	/// <summary>
	/// Throttle factor multiplied into maxTorque; it is eased toward tankCurrentSpeed while moving
	/// and back toward zero otherwise.
	/// </summary>
	protected float tankMovingSpeed;
	/// <summary>
	/// Arrival radius: within this distance a target counts as reached.
	/// </summary>
	protected float checkPointDistance;

	/* Tank Chain */
	public TextureOffset tankChain;	
	protected float tankChainSpeed;
	
	/* Tank Missile */
	protected GameObject[] missiles = new GameObject[Game.NO_OF_TANK_BULLETS];
	
	public GameObject missilePrefab;
	public Transform missileSpawnPoint;
	public GameObject muzzleFlash;
	public GameObject wheelDustEffectGameObj;
	
	/* Tank State Check */
	public bool isTankMoving;
	public bool isShooting;
	public bool isCheckPoint;
	protected bool isDead;
	
	/* Tank Target */
	public Transform movePosTrans;
	public Transform aimTarget;
	protected Tank targetTank;
	
	/* Tank Sound */
	protected AudioSource tankEngineAudioSource;
	protected AudioSource tankShootAudioSource;
	protected AudioClip tankEngineSound;
	protected AudioClip tankShootSound;
	

	public abstract void Initialise(Vector3 endPos);
	public abstract void TankReachedTarget(bool isReached);
	protected abstract void FireMissile();
	public abstract void CancelShoot();
	protected abstract void ReduceHealth();
	public abstract void DieWithAirStrike();
	protected abstract IEnumerator WaitAndDisableTank(float time);
	protected abstract void FixedUpdate();
	
	
	/// <summary>
	/// Instantiate without a parent puts each missile at the scene root, so the missiles are not
	/// destroyed along with the tank; DestroyTank removes them itself.
	/// </summary>
	protected void InitialiseMissiles() {
		/* Initialise Missiles */
		for(int index = 0; index < missiles.Length; index++){
			GameObject	tempMissile = Instantiate(missilePrefab) as GameObject;
			tempMissile.GetComponent<Missile>().InitialiseEffect(false);
			tempMissile.SetActive(false);
			missiles[index] = tempMissile;
		}
	}
	
	protected void InitialiseTankSounds() {
		tankEngineSound = Resources.Load("Sounds/Tank/TankEngine") as AudioClip;
		tankShootSound = Resources.Load("Sounds/Tank/TankShoot") as AudioClip;
		
		tankEngineAudioSource = gameObject.AddComponent<AudioSource>();
		tankEngineAudioSource.clip = tankEngineSound;
		tankEngineAudioSource.playOnAwake = true;
		tankEngineAudioSource.loop = true;
		tankEngineAudioSource.Play();
		
		// The shot source sits on the muzzle so the sound comes from there, and it only plays when
		// ActivateMissile triggers it.
		tankShootAudioSource = missileSpawnPoint.gameObject.AddComponent<AudioSource>();
		tankShootAudioSource.clip = tankShootSound;
		tankShootAudioSource.playOnAwake = false;
		tankShootAudioSource.loop = false;
		tankShootAudioSource.minDistance = 5;
	}
	
	protected void TankController() {
		// Circumference times rpm gives metres per minute, times 60 gives per hour, and dividing
		// by 1000 gives km/h; for radius 0.5 and 100 rpm this is 314.16 * 60 / 1000 = 18.85, which
		// rounds to 19.
		tankSpeed = 2*Mathf.PI*wheelRL.radius*wheelRL.rpm*60/1000;
		tankSpeed = Mathf.Round(tankSpeed);
		
		// Drive torque is cut once the speed reaches the forward or reverse limit, so the tank
		// coasts until its speed drops back inside the range.
		if(tankSpeed < tankMaxSpeed && tankSpeed > -tankMaxReverseSpeed){
			wheelRL.motorTorque = maxTorque * tankMovingSpeed;
			wheelRR.motorTorque = maxTorque * tankMovingSpeed;
		}else{
			wheelRL.motorTorque = 0.0f;
			wheelRR.motorTorque = 0.0f;
		}
		
		// Without this brake the wheels would keep rolling after the torque stops.
		if(!isTankMoving){
			wheelRR.brakeTorque = decellarationSpeed;
			wheelRL.brakeTorque = decellarationSpeed;
		}else{
			wheelRR.brakeTorque = 0f;
			wheelRL.brakeTorque = 0f;
		}		
	}

    public void StopTank(){
        isShooting = true;
        isTankMoving = false;
        
        tankSpeed = tankMovingSpeed = 0.0f;
        
        if(tankChain)
            tankChain.enabled = false;
        
        if(wheelDustEffectGameObj.activeSelf)
            wheelDustEffectGameObj.SetActive(false);
    }

    /// <summary>
    /// If isMoving is false and the measured speed is below the throttle, the tank counts as
    /// arrived and the subclass's TankReachedTarget runs; otherwise the throttle only decays toward
    /// zero.
    /// </summary>
    protected void TankMovement(bool isMoving){
		tankChainSpeed = tankMovingSpeed/2;
		
		if(isMoving){
			// A lerp factor of deltaTime * 2 closes a fraction of the remaining gap each step, so
			// the change slows as the throttle nears its goal.
			tankMovingSpeed = Mathf.Lerp(tankMovingSpeed, tankCurrentSpeed, Time.deltaTime * 2);
			tankChain.ySpeed = Mathf.Lerp(tankChain.ySpeed, tankChainSpeed, Time.deltaTime);
			
			if(!wheelDustEffectGameObj.activeSelf)
				wheelDustEffectGameObj.SetActive(true);
			
			// Set Engine Volume
			if(tankEngineAudioSource.volume < 1)
				tankEngineAudioSource.volume = 1;
		}else if(tankSpeed < tankMovingSpeed){
			tankSpeed = tankMovingSpeed = 0.0f; 
			
			if(tankChain.enabled)
				tankChain.enabled = false;
			
			TankReachedTarget(true);
			
			if(wheelDustEffectGameObj.activeSelf)
				wheelDustEffectGameObj.SetActive(false);
			
			// Set Engine Volume
			if(tankEngineAudioSource.volume > 0)
				tankEngineAudioSource.volume = 0.2f;
		}else{
			tankMovingSpeed = Mathf.Lerp(tankMovingSpeed, 0, Time.deltaTime * 2);
		}
		
		/* Rotate Wheels */
		for(int index = 0; index < wheelTrans.Length; index++)
			wheelTrans[index].Rotate(-wheelFL.rpm / 60 * 300 * Time.deltaTime, 0, 0);
	}
	
	/// <summary>
	/// Turns only when isCheckPoint is set and the target is beyond checkPointDistance, and the
	/// Slerp with deltaTime/2 makes the turn gradual. Inside the radius it sets the same flags as
	/// StopTank but leaves the speeds unchanged.
	/// </summary>
	protected void RotateTank(Transform rotateTowardsTrans) {
		/* 	Take the waypoint position - object position
		*	will give us the direction the tank has to 
		*  	travel to get to the point we set
		*/ 
		if(Vector3.Distance(trans.position, rotateTowardsTrans.position) > checkPointDistance){			
			if(isCheckPoint){
				Vector3 vTowardsTarget = (rotateTowardsTrans.position - trans.position);
	   			Quaternion qTowardsTarget = Quaternion.LookRotation(vTowardsTarget, Vector3.up);
				
				trans.rotation = Quaternion.Slerp(trans.rotation, qTowardsTarget, Time.deltaTime/2);
			}
		}else{
			isShooting = true;
			isTankMoving = false;
		}
	}
	
	/// <summary>
	/// Fires the first missile not active in the hierarchy; when every pooled missile is in flight,
	/// no missile, flash or sound is produced.
	/// </summary>
	protected void ActivateMissile(){				
		for(int index = 0; index < missiles.Length; index++){
			if(!missiles[index].activeInHierarchy){
				missiles[index].transform.position = missileSpawnPoint.position;
				missiles[index].transform.LookAt(aimTarget);
				muzzleFlash.SetActive(true);
				missiles[index].SetActive(true);
				tankShootAudioSource.PlayOneShot(tankShootSound);
				break;
			}
		}	
	}
	
	public void TankCollider(bool isEnable){
		for(int col = 0; col < bodyCollider.Length; col++)
			bodyCollider[col].enabled = isEnable;
	}
	
	public void DestroyTank(){	
		foreach(GameObject missile in missiles)
			missile.GetComponent<Missile>().DestroyMissile();

		Destroy(gameObject);
	}	
}
