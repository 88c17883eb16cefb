/*
 * Routes a bullet's hit to whatever it struck, chosen by the tag of the first contact's collider.
 * OnEnable sends the bullet forward and schedules it to switch off. OnCollisionEnter fills one
 * reused damage struct with power, side, head flag and hit point, passes it by SendMessage to the
 * struck object or its parent, then switches the bullet off.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

	public Transform bulletTrans;
	public Rigidbody bulletRigidbody;
	private int _power;

	public delegate void EnemyHeadShot();
	public static event EnemyHeadShot OnHeadShot;

	private bool _isPlayerBullet;
	private BulletStructNew strut = new BulletStructNew();
	// Use this for initialization
	void OnEnable()
	{
		// TransformDirection turns local forward into world space, so the bullet flies along its
		// own facing at BULLET_SPEED.
		bulletRigidbody.velocity = bulletTrans.TransformDirection(Vector3.forward * Game.BULLET_SPEED);
		Invoke("DisableBullet", Game.DISABLE_BULLET_TIME);
	}

	void DisableBullet()
	{
		gameObject.SetActive(false);
	}

	void OnCollisionEnter(Collision collision)
	{
		strut.power = power;
		strut.isHead = false;
		strut.isPlayerBullet = isPlayerBullet;
		strut.hitPos = collision.contacts[0].point;
		switch (collision.contacts[0].otherCollider.tag)
		{
			case "AI_Enemy":
				strut.isHead = false;
				collision.contacts[0].otherCollider.transform.SendMessage("ReduceHealth", strut);
				break;

			case "EnemyBody":
				strut.isHead = false;
				collision.contacts[0].otherCollider.transform.parent.SendMessage("ReduceHealth", strut);
				break;

			case "EnemyHead":
				if (isPlayerBullet)
				{
					strut.isHead = true;
					// The static head-shot event is raised only when a player bullet hits an enemy
					// head.
					OnHeadShot();
				}
				else
				{
					strut.isHead = false;
				}
				collision.contacts[0].otherCollider.transform.parent.SendMessage("ReduceHealth", strut);
				break;

			case "PlayerTeamMate":
				// A player bullet hitting a team mate returns at once, so no damage is sent and
				// the bullet stays active until its timed disable.
				if (isPlayerBullet)
					return;
				else
					strut.isHead = false;
				collision.contacts[0].otherCollider.transform.SendMessage("ReduceHealth", strut);
				break;

			case "PlayerTeamMateBody":
				if (isPlayerBullet)
					return;
				else
					strut.isHead = false;
				collision.contacts[0].otherCollider.transform.parent.SendMessage("ReduceHealth", strut);
				break;

			case "PlayerTeamMateHead":
				if (isPlayerBullet)
					return;
				else
					strut.isHead = true;
				collision.contacts[0].otherCollider.transform.parent.SendMessage("ReduceHealth", strut);
				break;

			case "Player":
				// The player receives a plain false rather than the struct.
				collision.contacts[0].otherCollider.transform.SendMessage("ReduceHealth", false);
				break;

			case "Wood":
			case "Cement":
			case "Water":
			case "Metal":
			case "Ground":
				collision.contacts[0].otherCollider.transform.SendMessage("EnableEffect", strut);
				break;

			case "Animal":
				collision.contacts[0].otherCollider.transform.SendMessage("Die");
				break;

			default:
				break;
		}
		DisableBullet();
		CancelInvoke("DisableBullet");
	}

	public int power
	{
		get { return _power; }
		set { _power = value; }
	}

	public bool isPlayerBullet
	{
		get { return _isPlayerBullet; }
		set { _isPlayerBullet = value; }
	}
}
