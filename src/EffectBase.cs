/*
 * Base for hit effects: each subclass implements EnableEffect and builds its hidden child clones
 * with InstantiateEffect.
 */
using UnityEngine;

public abstract class EffectBase : MonoBehaviour
{
	public abstract void EnableEffect(BulletStructNew bulletStruct);

	protected GameObject InstantiateEffect(string effectName)
	{
		// For example, "metalImpact" loads "Prefabs/Effects/Explosion/Prefabs/metalImpact".
		string filePath = "Prefabs/Effects/Explosion/Prefabs/" + effectName;
		GameObject effectPrefab = Resources.Load(filePath) as GameObject;
		GameObject effectClone = Instantiate(effectPrefab) as GameObject;
		// The clone starts inactive at this object's origin until EnableEffect moves it and
		// activates it.
		effectClone.SetActive(false);
		effectClone.transform.parent = transform;
		effectClone.transform.localPosition = Vector3.zero;
		return effectClone;
	}


}
