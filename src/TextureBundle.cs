/*
 * Loads each name in itemsList from the inherited bundle as a Texture, in the same order;
 * GetTextureList returns that array, or null before loading.
 */
using UnityEngine;

public class TextureBundle : MainFileSubItemData
{
	private Texture[] textureList ;

	public TextureBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}

	public void GetListOfTextureFromBundle ()
	{
		textureList = new Texture[itemsList.Length] ;
		for(int itemIndex=0; itemIndex < itemsList.Length; ++itemIndex)
		{
			textureList [itemIndex] = bundle.Load (itemsList [itemIndex], typeof(Texture)) as Texture ;
		}
	}

	public Texture[] GetTextureList ()
	{
		return textureList ;
	}
}
