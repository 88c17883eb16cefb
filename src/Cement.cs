/*
 * Handles bullet hits on a surface. On Awake it creates a surface effect chosen by the object's
 * tag, plus a bullet-hit effect. Each hit moves the bullet effect to the hit point until the hit
 * count reaches Game.OBJECT_DESTROY_COUNT. On that hit it shows the surface effect there instead
 * and destroys the object.
 */
using UnityEngine;







public class Cement : EffectBase

{

	int			destroyCount;



	private GameObject effectGameObj;

	private GameObject bulletEffectGameObj;



	void Awake ()

	{

		InitialiseEffect();

		bulletEffectGameObj						= InstantiateEffect("BulletGroundEffect");

	}

	void InitialiseEffect()
	{
		// Only "Wood" gets its own effect. Every other tag, listed or unknown, falls through to
		// CementEffect.
		switch( transform.tag )
		{
			case "Wood" :
				effectGameObj						= InstantiateEffect("WoodEffect");
				break;

			case "Untagged" :
			case "Ground" :
			case "Metal" :
			case "Enemy" :
			case "Cement" :
			case "Water" :
			default :
				effectGameObj						= InstantiateEffect("CementEffect");

				break;
		}
	}

	public override void EnableEffect(BulletStructNew bulletStruct)
	{
		destroyCount++;
		if (destroyCount >= Game.OBJECT_DESTROY_COUNT)
		{
			if(effectGameObj)
			{
				effectGameObj.transform.position			= bulletStruct.hitPos;
				// The effect is unparented so that it keeps playing after Destroy removes this
				// object and its children.
				effectGameObj.transform.parent = null;
				effectGameObj.SetActive(true);
			}
			Destroy (gameObject, 0.2f);		// disable                                           
		}
		else
		{
			bulletEffectGameObj.transform.position		= bulletStruct.hitPos;
			bulletEffectGameObj.SetActive(true);
		}
	}

}
