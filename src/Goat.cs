/*
 * Turns the goat 180 degrees on hitting a Goat_Trigger object and fires the Die trigger on
 * request, using the Transform and Animator cached in Start.
 */
using UnityEngine;

public class Goat : MonoBehaviour
{

	const string GOAT_TAG = "Goat_Trigger";
	const string DIE = "Die";

	Transform goatTrans;
	Animator anim;


	void Start () 
	{
		goatTrans = transform;
		anim = goatTrans.GetComponent<Animator>();
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == GOAT_TAG)
		{
			goatTrans.eulerAngles = new Vector3(goatTrans.eulerAngles.x, goatTrans.eulerAngles.y - 180, goatTrans.eulerAngles.z);
		}
	}

	public void Die ()
	{
		anim.SetTrigger(DIE);
	}
}
