/*
 * Breaks an object apart. At Awake, if the tag is "AI_Enemy" or "Untagged", matching children are
 * set loose and pushed by an explosion, and the object is destroyed after destroyTime seconds.
 */
using UnityEngine;




public class Shatter : MonoBehaviour 

{

	public float 	explosionForce;

	public float 	destroyTime;


	void Awake()
	{
		if(transform.tag == "AI_Enemy" || transform.tag == "Untagged")
		{
			EnableShatter();
			
		}	
		
	}

	void ShatterEnemy ()

	{

		foreach (Transform tran in transform) 

		{

			// Only direct children that have a rigidbody and share the parent's tag are affected.
			if (tran.rigidbody && tran.tag == transform.tag) 

			{

				tran.rigidbody.isKinematic = false;

				if (tran.collider && tran.collider.isTrigger) 

					tran.collider.isTrigger = false;

				tran.rigidbody.AddExplosionForce(explosionForce, transform.position, 10, 3.0f);	// makes it explode

			}

		}
    }

    public void EnableShatter()
    {

        ShatterEnemy();

        Destroy(gameObject, destroyTime);		// dispose
    }

}
