/*
 * Reads each name in itemsList from the inherited bundle as a TextAsset and keeps its text in the
 * same order; GetFileList returns that array, or null before loading.
 */
using UnityEngine;

public class JsonBundle : MainFileSubItemData
{
	private string[] jsonFileList ;

	public JsonBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}
	
	public void GetListOfFilesFromBundle ()
	{
		jsonFileList = new string[itemsList.Length] ;
		for(int itemIndex=0; itemIndex < itemsList.Length; ++itemIndex)
		{
			TextAsset jsonFile = bundle.Load (itemsList [itemIndex], typeof(TextAsset)) as TextAsset ;
			jsonFileList [itemIndex] = jsonFile.text ;
		}
	}
	
	public string[] GetFileList ()
	{
		return jsonFileList ;
	}
}
