/*
 * Shows a bullet impact at a hit point using two hidden clones made once in Awake and parented to
 * this object. One clone is reused for player bullets and the other for enemy bullets. The
 * object's tag picks the prefab both clones use.
 */
using UnityEngine;







public class BulletHitEffect : EffectBase

{

	Transform		trans					;

	private GameObject enemyEffectGameObj;
	private GameObject playerEffectGameObj;



	void Awake ()

	{

		InitialiseEffect();

	}



	void InitialiseEffect()

	{

		trans = this.transform;



		// Only "Water" gets the water effect; the listed tags and any other tag fall through to
		// the ground effect.
		switch( transform.tag )

		{

			case "Untagged" :

			case "Wood" :

			case "Ground" :

			case "Metal" :

			case "Enemy":

			default :

				enemyEffectGameObj							= InstantiateEffect("BulletGroundEffect");
				playerEffectGameObj							= InstantiateEffect("BulletGroundEffect");

				break;

			case "Water" :
				enemyEffectGameObj						= InstantiateEffect("BulletWaterEffect_1");
				playerEffectGameObj						= InstantiateEffect("BulletWaterEffect_1");

				break;

		}
	}

	public override void EnableEffect(BulletStructNew bulletStruct)
	{
		if(bulletStruct.isPlayerBullet)
		{
			playerEffectGameObj.transform.position			= bulletStruct.hitPos;
			playerEffectGameObj.SetActive(true);
		}
		else
		{
			enemyEffectGameObj.transform.position			= bulletStruct.hitPos;
			enemyEffectGameObj.SetActive(true);
		}
		
	}

}
