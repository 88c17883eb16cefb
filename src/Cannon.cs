/*
 * Drives an enemy tank along a waypoint path, then turns its head toward the player and fires
 * pooled missiles. Start builds three hidden missiles. While moveTank is true, Update moves the
 * hull toward each waypoint in turn. At the end of the path, movement stops and EnableRotation is
 * scheduled, which lets Update slerp the head toward the player until it settles. Launch fires
 * only after the tank has stopped and finished turning, and only while the game and tank are still
 * live. DestroyTank marks the tank destroyed and raises the static OnCannonDestroyde event.
 */
using System;
using UnityEngine;

public class Cannon : MonoBehaviour
{
	public Transform trans;
	public GameObject gameObj;
	public Rigidbody rBody;
	/// <summary>
	/// Fixed pool that InitialiseMissile fills once. Missiles are reused, not created per shot, so
	/// at most three can be active at a time.
	/// </summary>
	private Missile[] missiles = new Missile[3];
	public GameObject muzzelFlash;
	public Transform missileSpawnPoint;
	public Missile missilePrefab;
	
	public Vector3 targetPosition;
	public Transform player;
	public Transform tankHead;
	
	public bool moveTank = true;
	/// <summary>
	/// Starts true so that Update does not turn the head while driving. EnableRotation clears it,
	/// and RotateTankInPlayerDirection sets it again once the head stops moving.
	/// </summary>
	public bool isTankCompletedRotation = true;
	
	private bool isDestroyed;
	public bool isGameCompleted = false;
	
	public delegate void CannonDestroyed();
	public static event CannonDestroyed OnCannonDestroyde;
	
	void Start()
	{
		InitialiseMissile();
		moveTank = true;
	}
	
	private void InitialiseMissile()
	{
		for (int i = 0; i < missiles.Length; i++)
		{
			missiles[i] = Instantiate(missilePrefab, missileSpawnPoint.position, missileSpawnPoint.rotation) as Missile;
			// Passing false gives the pooled missiles the smaller, non-bazooka 2-unit blast
			// radius.
			missiles[i].InitialiseEffect(false);
			missiles[i].gameObject.SetActive(false);
		}
	}
	
	public Vector3[] wayPoints;
	private int currentWayPoint;
	// Update is called once per frame
	void Update () 
	{
		
		if((!moveTank && !isTankCompletedRotation))
		{
			RotateTankInPlayerDirection();
		}
		
		if(moveTank)
		{
			MoveTank();
		}
	}
	
	private void EnableRotation()
	{
		isTankCompletedRotation = false;
	}
	private bool isTankReachedDestination()
	{
		// Exact equality, so this is true only when the position matches targetPosition exactly.
		if((trans.position - targetPosition).magnitude == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	private int waitCount = 0;
	
	private void Launch()
	{
		if(!moveTank && isTankCompletedRotation && !isGameCompleted && !isDestroyed)
		{
			waitCount ++;
			// Fires on the 200th, 400th and later calls, which spaces the shots apart.
			if(waitCount % 200 == 0)
			{
				ResetMissile();
			}
		}
	}
	
	private void ResetMissile()
	{
		muzzelFlash.SetActive(true);
		for(int i = 0; i < missiles.Length; i++)
		{
			// Takes the first inactive missile. If all three are active, no missile fires, but the
			// muzzle flash still shows.
			if(!missiles[i].gameObject.activeInHierarchy)
			{
				missiles[i].transform.position = missileSpawnPoint.position;
				missiles[i].transform.rotation = missileSpawnPoint.rotation;
				missiles[i].gameObject.SetActive(true);
				break;
			}
		}
	}
	
	private Vector3 previousAngle;
	private void RotateTankInPlayerDirection()
	{
		Vector3 direction = player.position - tankHead.position;
		direction.Normalize();
		tankHead.rotation = Quaternion.Slerp(tankHead.rotation, Quaternion.LookRotation(direction), 1f * Time.deltaTime);
		
		// The head counts as settled when its Euler angles change by less than 0.005 in a frame,
		// which rounds to 0.00.
		if(Math.Round((tankHead.eulerAngles - previousAngle).magnitude, 2) == 0)
		{
			isTankCompletedRotation = true;
		}
		
		previousAngle = tankHead.eulerAngles;
	}
	
	public void DestroyTank()
	{
		isDestroyed = true;
		OnCannonDestroyde();
	}

	public void EnableTankRotation()
	{
		Invoke("EnableRotation", 3f);
	}

	
	
	public TextureOffset textureOffset;
	private void MoveTank()
	{
		if(Vector3.Distance(trans.position, wayPoints[currentWayPoint]) > 0.1f)
		{
			trans.position = Vector3.MoveTowards(trans.position, wayPoints[currentWayPoint], Time.deltaTime * 2);
			RotateTank();
		}
		else
		{
			// The path stops one waypoint short of the end. With 5 waypoints, the index runs 0 to
			// 3, and the tank stops after reaching waypoint 3.
			if(currentWayPoint < wayPoints.Length - 2)
			{
				currentWayPoint ++;
			}
			else
			{
				moveTank = false;
				textureOffset.enabled = false;
				// The head turn starts 1 s after the tank stops.
				Invoke("EnableRotation", 1f);
			}
				
		}
	}
	
	private void RotateTank()
	{
		Quaternion rotateToReach = Quaternion.LookRotation (wayPoints[currentWayPoint] - trans.position, Vector3.up);
		trans.rotation = Quaternion.Slerp(trans.rotation, rotateToReach, Time.deltaTime * 2);
	}
}
