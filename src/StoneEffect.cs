/*
 * Keeps one hidden "metalImpact" clone and, on each hit, moves it to the hit position and
 * activates it.
 */
using UnityEngine;

public class StoneEffect : EffectBase
{
	GameObject	stoneEffectGameObj;

	void Awake()
	{
		stoneEffectGameObj				= InstantiateEffect("metalImpact");

	}

	public override void EnableEffect(BulletStructNew bulletStruct)
	{
		stoneEffectGameObj.transform.position			= bulletStruct.hitPos;
		stoneEffectGameObj.SetActive(true);
	}


}
