using UnityEngine;

public class JsonBundle : MainFileSubItemData
{
	private string[] jsonFileList ;

	public JsonBundle (string url, int version, string[] itemsList) : base (url, version, itemsList)
	{
	}
	
	/// <summary>
	/// Bundle must be set first. A missing or non-text item leaves jsonFile null, and reading its
	/// text then throws.
	/// </summary>
	public void GetListOfFilesFromBundle ()
	{
		jsonFileList = new string[itemsList.Length] ;
		for(int atlasIndex=0; atlasIndex < itemsList.Length; ++atlasIndex)
		{
			TextAsset jsonFile = bundle.Load (itemsList [atlasIndex], typeof(TextAsset)) as TextAsset ;
			jsonFileList [atlasIndex] = jsonFile.text ;
		}
	}
	
	public string[] GetFileList ()
	{
		return jsonFileList ;
	}
}
