/*
 * Drives a player missile launcher. Start caches the object and transform and hides the launcher.
 * InitialiseMissile creates one missile from the prefab at the spawn point, and LaunchMssile
 * reuses that same missile for every shot, so InitialiseMissile must run before the first launch.
 */
using UnityEngine;

public class BazookaManager : GameBehaviour {
	public Missile missilePrefab;
	public Transform missileSpawnPoint;
	public GameObject muzzelFlash;

	private Missile missile;
	public GameObject gameObj;
	public Transform trans;
	public Transform targetPointer;

	// Use this for initialization
	void Start () {
		gameObj = gameObject;
		gameObj.SetActive(false);
		trans = transform;
	}
	
	public void InitialiseMissile() {
		
		missile = Instantiate(missilePrefab, missileSpawnPoint.position, missileSpawnPoint.rotation) as Missile;
		missile.gameObject.layer = LayerMask.NameToLayer("PlayerBullet");
		missile.isThrownByPlayer = true;
		missile.InitialiseEffect(true);
		missile.gameObject.SetActive(false);
	}

	public void LaunchMssile() {
		// Resetting leaves the missile inactive, so the SetActive(true) below switches it back on
		// for each launch and Unity runs its OnEnable again.
		ResetMissile();
		muzzelFlash.SetActive(true);
		missile.gameObject.SetActive(true);
	}

	 void setMissileDirection() {
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 20f)) {
			missile.transform.LookAt(hit.point);
		}
		else {
			missile.transform.LookAt(targetPointer.position);
		}
	}

	void ResetMissile() {
		missile.transform.position = missileSpawnPoint.position;
		missile.transform.LookAt(targetPointer);
		missile.gameObject.SetActive(false);
	}
}
