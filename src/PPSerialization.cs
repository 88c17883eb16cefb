/*
 * Saves any serializable object under a PlayerPrefs key and restores it later. Save runs the
 * object through a BinaryFormatter and stores the bytes as a Base64 string. Load decodes that
 * string and deserializes it, returning null when nothing is stored. GetInstance shares one
 * instance, with one formatter, across all callers.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
public class PPSerialization
{
	public BinaryFormatter binaryFormatter;
	private static PPSerialization obj=null;
	private PPSerialization() 
	{
		binaryFormatter= new BinaryFormatter();
	}

	public static PPSerialization GetInstance()
	{
		if(obj==null)
		{
			obj= new PPSerialization();
		}
		return obj;
	}
	public static string currentFileName= "SaveGame.hur";
	public static string currentFilePath= "D:/GameData/";
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public void Save(string saveTag, object obj)
	{
		MemoryStream stream = new MemoryStream();
		binaryFormatter.Serialize(stream,obj);
		string savedata = System.Convert.ToBase64String(stream.ToArray());			
		PlayerPrefs.SetString(saveTag,savedata);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public object  Load(string saveTag)
	{
		string getdata = PlayerPrefs.GetString(saveTag);
		// PlayerPrefs.GetString returns an empty string for a missing key, so a tag that was never
		// saved ends up here.
		if(getdata == string.Empty)
		{			
			return null;
		}
		else
		{
			byte[] temp = System.Convert.FromBase64String(getdata); 
			if(temp.Length==0) return null;				
			else
			{
				MemoryStream ms= new MemoryStream(temp);						
				// The result is typed as object, so callers cast it back to the type they saved.
				return binaryFormatter.Deserialize(ms);	
			}					
		}
	}
}
