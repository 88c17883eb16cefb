/*
 * Raises the static InitialiseNextCheckPoint event whenever a collider tagged PlayerTank enters
 * this trigger.
 */
using UnityEngine;

public class CheckPointTrigger : MonoBehaviour
{
	public delegate void NextCheckPoint ();

	public static event NextCheckPoint InitialiseNextCheckPoint;

	void OnTriggerEnter (Collider collider)
	{
		if (collider.tag == "PlayerTank") {
			InitialiseNextCheckPoint ();
		}
	}
}
