/*
 * Component holding a GunStore reference assigned from outside.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
	public GunStore gunObj;
	
}
