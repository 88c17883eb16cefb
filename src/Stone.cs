/*
 * Thrown stone that deals a fixed 5 damage to an AI_Enemy it strikes. It then deactivates on its
 * first collision with anything.
 */
using UnityEngine;

public class Stone : ThrowableWeapons 
{
	private const int POWER = 5;
    // Update is called once per frame
	void Update () 
	{
	}
    public override void Throw(Vector3 targetPosition)
    {   
        // Detaching lets the stone fly in world space instead of following its holder.
        trans.parent = null;
        rBody.velocity = getForce(targetPosition);
    }

    void OnCollisionEnter(Collision collision)
    {
		BulletStructNew temp;
		// isPlayerBullet stays false and hitPos stays zero in this struct.
		temp = new BulletStructNew();
		temp.power = POWER;
		temp.isHead = false;
		
		if(collision.transform.tag == "AI_Enemy")
		{
			collision.transform.SendMessage("ReduceHealth", temp);
		}
        gameObj.SetActive(false);
    }
    
  
}
