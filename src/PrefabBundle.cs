/*
 * Loads each name in itemsList from the inherited bundle as a GameObject prefab, in the same
 * order; GetListOfObj returns that array, or null before loading.
 */
using UnityEngine;

public class PrefabBundle : MainFileSubItemData
{
	private GameObject[] gameObjList ;

	public PrefabBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}

	public void GetListOfPrefabFromBundle ()
	{
		gameObjList = new GameObject[itemsList.Length] ;
		for(int itemIndex=0; itemIndex < itemsList.Length; ++itemIndex)
		{
			gameObjList [itemIndex] = bundle.Load (itemsList [itemIndex], typeof(GameObject)) as GameObject ;
		}
	}

	public GameObject[] GetListOfObj ()
	{
		return gameObjList ;
	}
}
