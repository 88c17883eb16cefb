/*
 * Loads each name in itemsList from the inherited bundle as a UIAtlas, in the same order;
 * GetAtlasList returns that array, or null before loading.
 */
using UnityEngine;

public class AtlasBundle : MainFileSubItemData
{
	private UIAtlas[] atlasList ;

	public AtlasBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}

	public void GetListOfAtlasFromBundle ()
	{
		atlasList = new UIAtlas[itemsList.Length] ;
		for(int atlasIndex=0; atlasIndex < itemsList.Length; ++atlasIndex)
		{
			atlasList [atlasIndex] = bundle.Load (itemsList [atlasIndex], typeof(UIAtlas)) as UIAtlas ;
		}
	}

	public UIAtlas[] GetAtlasList ()
	{
		return atlasList ;
	}
}
