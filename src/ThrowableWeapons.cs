/*
 * Base for thrown weapons. Subclasses override Throw and call getForce, which returns a launch
 * velocity that lands a projectile on the target when fired at a fixed 30° angle.
 */
using UnityEngine;

public class ThrowableWeapons : MonoBehaviour 
{
	public Transform trans;
	public GameObject gameObj;
	public Rigidbody rBody;
	public virtual void Throw(Vector3 targetPosition) { }
	
    protected Vector3 getForce(Vector3 targetPosition)
    {
        float launchAngle = 30;
        
		Vector3 t = targetPosition - trans.position;
		float height = t.y;
		t.y = 0f;
		float d = t.magnitude;
		float angle = launchAngle * Mathf.Deg2Rad;
		// Tilts the flat direction upward to the launch angle: rise equals range times tan 30°.
		t.y = d * Mathf.Tan(angle);
		// Adding height/tan θ to the range lets the flat-ground formula v = sqrt(d·g/sin 2θ) allow
		// for a higher or lower target.
		d += height / Mathf.Tan(angle);
		float velocity = Mathf.Sqrt(d * Physics.gravity.magnitude / Mathf.Sin(2f  * angle));
		
		return velocity * t.normalized;
    }
    
}
