/*
 * Thrown grenade that explodes on first contact. Awake caches the camera shake and the player and
 * builds hidden explosion effects. Throw detaches the grenade, shows it, sets a ballistic velocity
 * toward the target and picks the blast radius by thrower. OnCollisionEnter damages and pushes
 * rigidbodies inside the radius, shakes the camera by distance, shows the ground or water effect
 * at the contact point, then hides the grenade.
 */
using UnityEngine;

public class Grenade : ThrowableWeapons
{
    public Transform grenadeGroundExplosionPrefab;
    public Transform grenadeWaterExplosionPrefab;
    private Transform grenadeGroundExplosionTrans;
    private Transform grenadeWaterExplosionTrans;
    public Vector3 grenadeTargetPos;
	
	/// <summary>
	/// This is set only in Throw, so a grenade that collides before being thrown uses a radius of
	/// 0.
	/// </summary>
	private float grenadeExplosionRadius;
	
	public bool isThrow;
	public bool isThrownByPlayer;
	
	private CameraShake camShake;
	private Transform player;
	
	public AudioClip grenadePinAudio;
	
	void Awake()
    {
		camShake = Camera.main.GetComponent<CameraShake>();
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		grenadeGroundExplosionTrans = InitialiseEffect(grenadeGroundExplosionPrefab);
        if(!Game.isGroundMap)
        {
            // The water effect exists only on non-ground maps.
            grenadeWaterExplosionTrans = InitialiseEffect(grenadeWaterExplosionPrefab);
        }
    }

    void Start()
    {
		Invoke("PlayGrenadePinAudio", 1f);
    }

    public override void Throw(Vector3 targetPosition)
    {
		trans.renderer.enabled = true;
        // The effects are placed at the target in advance, and OnCollisionEnter moves them to the
        // actual contact point.
        grenadeGroundExplosionTrans.position = targetPosition;
		if(!Game.isGroundMap)
        {
            grenadeWaterExplosionTrans.position = targetPosition;
        }
        trans.parent = null;
        gameObj.SetActive(true);
        rBody.velocity = getForce(targetPosition);
		
		if(isThrownByPlayer)
		{
			grenadeExplosionRadius = Game.GRENADE_EXPLOSION_RADIUS;
		}
		else
		{
			// Grenades not thrown by the player use a fixed 2.5-unit radius.
			grenadeExplosionRadius = 2.5f;
		}
		
    }
	
    void OnCollisionEnter(Collision collision)
    {
		Collider[] colliders = Physics.OverlapSphere(trans.position, grenadeExplosionRadius);
		
		foreach (Collider hit in colliders)
		{					
			if (hit.rigidbody )
			{
				if(hit.rigidbody.tag == "WatchTower" || hit.rigidbody.tag == "Shatter") 
				{
					// For tower and shatter pieces, the message goes to the parent rather than the
					// hit piece.
					hit.transform.parent.SendMessage("EnableShatter");
				}
				else if(hit.rigidbody.tag == "Animal") 
				{
					hit.transform.SendMessage("Die");
				}
				else if(hit.transform.tag == "Cannon")
				{
					hit.transform.SendMessage("DestroyTank", true);
				}
				
				if(hit.rigidbody.tag == "PlayerTeamMate" || hit.rigidbody.tag == "AI_Enemy" || hit.rigidbody.tag == "Player") 
				{
					// The outer check admits only PlayerTeamMate, AI_Enemy and Player, so of these
					// tags only PlayerTeamMate and Player can match here.
					if(isThrownByPlayer && (hit.rigidbody.tag == "PlayerTeamMate" || hit.rigidbody.tag == "PlayerTeamMateBody" || 
						hit.rigidbody.tag == "PlayerTeamMateHead" || hit.rigidbody.tag =="Player"))
					{
						// The continue also skips AddExplosionForce, so the player's own grenade
						// does not push the player or teammates.
						continue;
					}
					
					if(hit.rigidbody.tag == "Player")
					{
						// The player caught in the blast gets a fixed shake of 0.2. That enables
						// camShake, which blocks the distance-based shake below.
						camShake.shakeAmount = 0.2f;
						camShake.enabled = true;
					}
					hit.transform.SendMessage("DieWithBomb", TypeOfAntiTank.HAND_GRENADE);
				}
				
				hit.rigidbody.AddExplosionForce(Game.EXPLOSION_POWER, trans.position, grenadeExplosionRadius, Game.EXPLOSION_LIFT);
			}
		}
		
		// With no player, distance is 0, and the check below also requires a player.
		var distance = (player != null) ? Vector3.Distance(transform.position, player.position) : 0f;
		if(player != null && distance < 5f && !camShake.enabled)
		{
			// Shake falls off with distance: 1/(7d), so at 2 units it is about 0.071 and at 0.5
			// units about 0.286.
			camShake.shakeAmount = (1f / (distance * 7f));
			camShake.enabled = true;
		}
		
        if(collision.transform.tag == "Water")
        {
            grenadeWaterExplosionTrans.position = collision.contacts[0].point;
            grenadeWaterExplosionTrans.gameObject.SetActive(true);
        }
        else
        {
            grenadeGroundExplosionTrans.position = collision.contacts[0].point;
            grenadeGroundExplosionTrans.gameObject.SetActive(true);
        }
        // Hiding the grenade after its first collision makes it single-use.
        this.gameObj.SetActive(false);
    }
    
    public Transform InitialiseEffect(Transform prefab)
    {
        Transform effect = Instantiate(prefab) as Transform;
        effect.gameObject.SetActive(false);
        return effect;
    }
	
	private void PlayGrenadePinAudio ()
 	{
		// Plays only when the object has an AudioSource and a clip is assigned.
		if (audio && grenadePinAudio)
		{
 			audio.PlayOneShot(grenadePinAudio);
		}
	}
}
