/*
 * Holds a tank's health as a plain float with no limits, so it may go negative.
 */
using UnityEngine;

public class Tank : MonoBehaviour
{
	float t_Health;

	public float Health {
		get {
			return t_Health;
		}
		set {
			t_Health = value;
		}
	}
}
