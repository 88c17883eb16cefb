/*
 * Turns the hen 180 degrees on hitting a Hen_Trigger object and fires the HenDie trigger on
 * request, using the Transform and Animator cached in Start.
 */
using UnityEngine;
 
public class Hen : MonoBehaviour
{

	const string DIE = "HenDie";
	const string HEN_TAG = "Hen_Trigger";

	Transform henTrans;
	Animator anim;

	void Start () 
	{
		henTrans = transform;
		anim = henTrans.GetComponent<Animator>();
	}
 
	void  OnCollisionEnter (Collision collision)
	{
		if(collision.transform.tag == HEN_TAG)
		{
			henTrans.eulerAngles = new Vector3(henTrans.eulerAngles.x, henTrans.eulerAngles.y - 180, henTrans.eulerAngles.z) ;
		}
	}

	public void Die ()
	{
		anim.SetTrigger(DIE);
	}

}
