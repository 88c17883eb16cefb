/*
 * Projectile that explodes on contact and is pooled by Cannon. InitialiseEffect must run before
 * the missile is enabled. It caches the camera shake and the player, builds hidden ground,
 * tank-hit and (on non-ground maps) water effects, and sets the blast radius. Each enable launches
 * the missile forward and schedules its own deactivation. A collision damages, pushes or shatters
 * objects in the radius by tag, shows an effect, signals tanks, shakes the camera and deactivates
 * the missile. DestroyMissile removes the missile along with its separately created effects.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
	public Transform missileTrans;
	public GameObject obj;
	public Rigidbody missileRigidBody;

	public GameObject groundHitEffectPrefab;
	public GameObject waterHitEffectPrefab;
	public GameObject tankMissileHitEffectPrefab;
	
	private GameObject missileGroundExplosion;
	private GameObject missileWaterExplosion;
	private GameObject tankHitExplosion;
	
	private bool isBazookaMissile;
	public bool isThrownByPlayer;
	
	private CameraShake camShake;
	private Transform player;
	
	private float explosionRadius;
	
	public void InitialiseEffect(bool isBazookaMissile)
	{
		camShake = Camera.main.GetComponent<CameraShake>();
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		this.isBazookaMissile = isBazookaMissile;
		missileGroundExplosion = Instantiate(groundHitEffectPrefab) as GameObject;
		missileGroundExplosion.SetActive(false);
		
		tankHitExplosion = Instantiate(tankMissileHitEffectPrefab) as GameObject;
		tankHitExplosion.SetActive(false);
		
		if(!Game.isGroundMap)
		{
			missileWaterExplosion = Instantiate(waterHitEffectPrefab) as GameObject;
			missileWaterExplosion.SetActive(false);
			
		}
		
		if(isBazookaMissile)
		{
			// A bazooka missile uses Game.MISSILE_EXPLOSION_RADIUS, and any other missile uses 2
			// units.
			explosionRadius = Game.MISSILE_EXPLOSION_RADIUS;
		}
		else
		{
			explosionRadius = 2f;
		}
	}
	
	void OnEnable()
	{
		// The missile moves at 90 units/s along its current forward. Cannon sets the rotation
		// before SetActive, so that rotation is the one used.
		missileRigidBody.velocity = missileTrans.TransformDirection(Vector3.forward * 90f);
		Invoke("DisableMissile", Game.MISSILE_DISABLE_TIME);
    }

    void DisableMissile()
    {
        // The check keeps a second call from acting again. CancelInvoke drops any pending timed
        // call so it cannot hide the missile after it has been reused.
        if (missileTrans.gameObject.activeSelf)
        {
            missileTrans.gameObject.SetActive(false);
            CancelInvoke("DisableMissile");
        }
    }

	void OnCollisionEnter(Collision collision)
	{
		
		Collider[] colliders = Physics.OverlapSphere(missileTrans.position, explosionRadius);
		
		foreach (Collider hit in colliders)
		{					
			if (hit.rigidbody )
			{
				if(hit.rigidbody.tag == "AI_Enemy") 
				{
					if(isBazookaMissile)
					{
						hit.transform.SendMessage("DieWithBomb", TypeOfAntiTank.BAZOOKA);
					}
					else
					{
						// A non-bazooka missile passes 0, the default, as the anti-tank type.
						hit.transform.SendMessage("DieWithBomb", default(TypeOfAntiTank));
					}
				}
				else if(hit.rigidbody.tag == "Player" && !isThrownByPlayer) 
				{
					camShake.shakeAmount = 0.2f;
					camShake.enabled = true;
					if(isBazookaMissile)
					{
						hit.transform.SendMessage("DieWithBomb", TypeOfAntiTank.BAZOOKA);
					}
					else
					{
						hit.transform.SendMessage("DieWithBomb", default(TypeOfAntiTank));
					}
				}
				else if(hit.rigidbody.tag != "Player")
				{
					// The push uses a fixed 4-unit radius, not explosionRadius.
					hit.rigidbody.AddExplosionForce(Game.EXPLOSION_POWER, missileTrans.position, 4f, Game.EXPLOSION_LIFT);
				}
				
				if(hit.rigidbody.tag == "PlayerTeamMate" && !isThrownByPlayer) 
				{
					// Teammates always receive the BAZOOKA type here, even from a non-bazooka
					// missile.
					hit.transform.SendMessage("DieWithBomb", TypeOfAntiTank.BAZOOKA);
				}
				
				if(hit.rigidbody.tag == "Animal") 
				{
					hit.transform.SendMessage("Die");
				}
			}
			
			// These tag checks run even for colliders without a rigidbody.
			if(hit.transform.tag == "Cannon")
			{
				if(hit.transform.rigidbody)
				{
					hit.transform.rigidbody.AddExplosionForce(Game.EXPLOSION_POWER, missileTrans.position, 4f, Game.EXPLOSION_LIFT);
				}
				// Passes false, whereas Grenade passes true.
				hit.transform.SendMessage("DestroyTank", false);
			}
			else if(hit.tag == "WatchTower" || hit.tag == "Shatter") 
			{
				hit.transform.parent.SendMessage("EnableShatter");
			}
			
		}
		
		// No impact effect is shown on tank cubes, player tanks or shields.
		if(collision.transform.tag != "TankCube" && collision.transform.tag != "PlayerTank" && collision.transform.tag != "Shield")
		{
			
			// The water effect needs a non-ground map and a created effect object. Otherwise,
			// water falls through to the ground effect.
			if(!Game.isGroundMap && missileWaterExplosion != null && collision.transform.tag == "Water")
			{
				missileWaterExplosion.transform.position =  collision.contacts[0].point;
				missileWaterExplosion.SetActive(true);
			}
			else if(collision.transform.tag == "Cannon")
			{
				tankHitExplosion.transform.position =  collision.contacts[0].point;
				tankHitExplosion.SetActive(true);
			}
			else if(missileGroundExplosion != null)
			{
				missileGroundExplosion.transform.position =  collision.contacts[0].point;
				missileGroundExplosion.SetActive(true);
			}
		}
		
		if(collision.transform.tag == "TankCube" || collision.transform.tag == "PlayerTank" || collision.transform.tag == "EnemyTank")
		{
			// Tank collisions are signalled even when no effect was shown.
			collision.transform.SendMessage("ReduceHealth");
		}
		
		var distance = (player != null) ? Vector3.Distance(missileTrans.position, player.position) : 0f;
		
		if(player != null && distance < 8f && !camShake.enabled)
		{
			// Shake uses 1/(7d) within 8 units. At 4 units this gives 1/28, about 0.036.
			camShake.shakeAmount = (1f / (distance * 7f));
			camShake.enabled = true;
		}
        // One collision ends the missile's flight.
        DisableMissile();
	}
	
	public void DestroyMissile()
	{
		Destroy(this.gameObject);
		// The effects are separate objects, so destroying the missile does not remove them.
		Destroy(missileGroundExplosion);
		Destroy(missileWaterExplosion);
		Destroy(tankHitExplosion);
	}
}
