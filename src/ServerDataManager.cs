/*
 * Uploads the player's state to the game server and builds the URL used to fetch it. Awake caches
 * three singletons. An upload asks SaveChangesInJsonFile for the JSON, keeps a copy in
 * CurrentData, splits it into two halves, masks and Base64-encodes each half, and posts both in a
 * coroutine. An upload also starts automatically when Unity sends the application-pause message
 * once assets are loaded.
 */
using UnityEngine;
using System.Collections;

public class ServerDataManager : MonoBehaviour {
	
	private const string LOAD_DATA_URL="http://gameserver.example/getdata.php?type=did&value=abcd123";
	private const string UPLOAD_DATA_URL="https://gameserver.example/setdata.php";
	private const string DAILY_REWARD_URL="";
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public GameObject uploadDataBtn;
	public GameObject loadDataBtn;
	public GameObject jsonBtn;
	private SaveChangesInJsonFile saveChangeInJson;
	private CurrentData currentData;
	private bool isDataLoaded=false;
	private PPSerialization serialization;
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void Awake()
	{
		// Awake runs before the other methods here, so these references are set by the time
		// UploadDataOnServer or GetURL is called.
		serialization= PPSerialization.GetInstance();
		saveChangeInJson= SaveChangesInJsonFile.GetInstance();
		currentData=  CurrentData.GetInstance();
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private string ParsJson(string fileName)
	{
		TextAsset textAsset = Resources.Load(fileName) as TextAsset;
		return textAsset.text;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public string GetURL()
	{
		string url;
		// The identity is chosen in priority order: Google Play first, then Facebook, then the
		// device identifier. A player signed into both services is therefore looked up by the
		// Google Play ID.
		if(currentData.GPlusStatus) url= "http://gameserver.example/getdata.php?v=1.0&type=gplus&value="+GetPlayServiceId();
		else if(currentData.FBStatus) url= "http://gameserver.example/getdata.php?v=1.0&type=facebook&value="+GetFacebookID();
		else url= "http://gameserver.example/getdata.php?v=1.0&type=did&value="+GetDeviceID();
		
		return url;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public void UploadDataOnServer()
	{		
		// The JSON is built synchronously before the coroutine starts, so it reflects the state at
		// the moment of the call.
		StartCoroutine(UploadData(saveChangeInJson.MakeChangesInJsonFile()));
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	IEnumerator UploadData(string data)
	{
		// The JSON is kept in CurrentData whether or not the request later succeeds.
		currentData.PlayerDataJSONFile =data;		
		
		string postScoreURL = UPLOAD_DATA_URL;
		WWWForm form = new WWWForm();
		// The split point is half the length rounded down, so an odd length puts the extra
		// character in the second half. Example: 9 characters give 4 in data1 and 5 in data2;
		// joining them in order restores the string.
		string data1= data.Substring(0,data.Length/2);
		string data2= data.Substring(data.Length/2);
		form.AddField("data", EncriptedData(data1));
		form.AddField("data2", EncriptedData(data2));	
		form.AddField("version", "2");	
		WWW request = new WWW(postScoreURL, form);		
		// The coroutine waits for the request to finish but does not read its response or error.
		yield return request;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private string EncriptedData(string data)
	{
		// ASCII encoding turns every non-ASCII character into a question mark, so such characters
		// do not survive the round trip.
		byte[] bytes= GetBytes(data);
		for (int i = 0; i < bytes.Length; i++)
		{
			// XOR with the same constant applied twice restores the original byte, so the receiver
			// can undo this step by repeating it after Base64 decoding.
			bytes[i] = (byte)(bytes[i] ^ 55);
		}
		// Base64 turns every 3 bytes into 4 characters and pads the last group. Example: 6 bytes
		// become 8 characters.
		string output = System.Convert.ToBase64String(bytes);
		return output;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	static byte[] GetBytes(string str)
	{
		var bytes = System.Text.Encoding.ASCII.GetBytes(str);
		return bytes;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	
	private bool Check()
	{
		return false;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private string GetDeviceID()
	{
		string did= SystemInfo.deviceUniqueIdentifier;
		// Reading the ID also stores it in CurrentData, so the next JSON build writes it into the
		// "did" field.
		CurrentData.GetInstance().PlayerDeviceID=did;
		return did;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private string GetFacebookID()
	{
		return "facebook";
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private string GetPlayServiceId()
	{
		return CurrentData.GetInstance().GPlusID;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public void ParseServerData()
	{
		StoreJsonParsor storeParsor= StoreJsonParsor.GetInstance();
		ServerDataParser parsor= ServerDataParser.getInstance();
		parsor.LoadPlayerServerData();
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void OnApplicationPause()
	{
		// No upload is started until Game.IS_ASSET_LOADED is set.
		if(Game.IS_ASSET_LOADED)
		{
			UploadDataOnServer();							
		}
	}
}
