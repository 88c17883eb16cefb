/*
 * When enabled, turns particle emission on for one second through a coroutine, then turns it off
 * again.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;



public class DisableParticle : GameBehaviour

{

	protected override void OnEnableFunction ()

	{

		StartCoroutine (WaitAndDisable(1f));

	}

	

	IEnumerator WaitAndDisable (float time)

	{

		particleEmitter.emit = true;

		yield return new WaitForSeconds (time);

		particleEmitter.emit = false;

	}

}
