using UnityEngine;

public class PrefabBundle : MainFileSubItemData
{
	private GameObject[] gameObjList ;

	public PrefabBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}

	/// <summary>
	/// Bundle must be set first. Fills one slot per item name, and a slot is null where the asset
	/// is missing or is not a GameObject.
	/// </summary>
	public void GetListOfPrefabFromBundle ()
	{
		gameObjList = new GameObject[itemsList.Length] ;
		for(int atlasIndex=0; atlasIndex < itemsList.Length; ++atlasIndex)
		{
			gameObjList [atlasIndex] = bundle.Load (itemsList [atlasIndex], typeof(GameObject)) as GameObject ;
		}
	}

	public GameObject[] GetListOfObj ()
	{
		return gameObjList ;
	}
}
