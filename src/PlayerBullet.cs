/*
 * Fires a player bullet whose hit is decided by a raycast at launch, not by physics contact.
 * OnEnable sets the velocity, schedules a fallback deactivation and casts forward once. If the ray
 * hits, a coroutine waits the travel time, then sends damage or an effect to the hit collider by
 * tag and hides the bullet. Head hits raise the static OnHeadShot event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public struct BulletStructNew
{
	public bool isPlayerBullet;
	public int power;
	public bool isHead;
	public Vector3 hitPos;
}

public class PlayerBullet : MonoBehaviour 
{
    public Transform bulletTrans;
    public Rigidbody bulletRigidbody;
	
	public int power;
	
	private bool isBulletCollided;
	
	public delegate void EnemyHeadShot();
	public static event EnemyHeadShot OnHeadShot;
	
	void OnEnable()
	{
        bulletRigidbody.velocity = bulletTrans.TransformDirection(Vector3.forward * Game.BULLET_SPEED);//velocity = amount of time * power
		Invoke("DisableBullet", Game.DISABLE_BULLET_TIME);
		isBulletCollided = false;
		BulletRaycast();
    }

    void DisableBullet()
    {
        gameObject.SetActive(false);
    }
	
	private void BulletRaycast()
	{
		if(!isBulletCollided)
		{
			RaycastHit hitInfo;
			var ray = new Ray(bulletTrans.position, bulletTrans.forward);
			if(Physics.Raycast(ray, out hitInfo))
			{
				// Travel time is distance divided by speed. For example, a hit 30 units away at a
				// speed of 300 gives a 0.1 s wait.
				var time = Vector3.Distance(bulletTrans.position, hitInfo.point) / Game.BULLET_SPEED;
				// Deactivating the bullet stops this coroutine. If DisableBullet fires before the
				// travel time ends, no hit is applied.
				StartCoroutine(WaitAndCheckCollision(hitInfo.collider, hitInfo.point, time));
			}
		}
	}
	
	/// <summary>
	/// A single struct is reused for every hit, and its fields are reset at the start of each
	/// check.
	/// </summary>
	private BulletStructNew strut = new BulletStructNew();
	
	private void CheckCollision(Collider hitCollider, Vector3 hitPosition, float time)
	{
			strut.power = power;
			strut.isHead = false;
			strut.isPlayerBullet = true;
			strut.hitPos = hitPosition;
			
			if(hitCollider == null)
			{
				// The early return skips CancelInvoke, so the scheduled DisableBullet still hides
				// the bullet later.
				return;
			}
			
			switch(hitCollider.tag)
			{
				case "AI_Enemy":
					strut.isHead = false;
					hitCollider.SendMessage("ReduceHealth", strut);
					break;
				case "EnemyBody":
					strut.isHead = false;
					// Body and head colliders sit on child objects, so damage goes to their
					// parent.
					hitCollider.transform.parent.SendMessage("ReduceHealth", strut);
				    break;
				case "EnemyHead":
					strut.isHead = true;
					// The head-shot event is raised only while the head collider is enabled.
					if(hitCollider.enabled) OnHeadShot();
					hitCollider.transform.parent.SendMessage("ReduceHealth", strut);
				    break;
				case "Wood":
				case "Cement":
				case "Water":
				case "Metal":
				case "Ground":
					hitCollider.SendMessage("EnableEffect", strut);
				    break;
				case "Animal":
					hitCollider.SendMessage("Die");
				    break;
				default:
				    break;
			}
		// The fallback timer is cancelled because the bullet is hidden immediately.
		CancelInvoke("DisableBullet");
		DisableBullet();	
	}
	
	IEnumerator WaitAndCheckCollision(Collider hitCollider, Vector3 hitPosition, float time)
	{
        yield return new WaitForSeconds(time);
		CheckCollision(hitCollider, hitPosition, time);
    }
}
