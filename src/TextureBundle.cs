using UnityEngine;

public class TextureBundle : MainFileSubItemData
{
	private Texture[] textureList ;

	public TextureBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}

	/// <summary>
	/// Bundle must be set first. Fills one slot per item name, and a slot is null where the asset
	/// is missing or is not a Texture.
	/// </summary>
	public void GetListOfTextureFromBundle ()
	{
		textureList = new Texture[itemsList.Length] ;
		for(int atlasIndex=0; atlasIndex < itemsList.Length; ++atlasIndex)
		{
			textureList [atlasIndex] = bundle.Load (itemsList [atlasIndex], typeof(Texture)) as Texture ;
		}
	}

	public Texture[] GetTextureList ()
	{
		return textureList ;
	}
}
