using UnityEngine;
using System.Collections;

public class InternetConnection : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Any downloaded byte counts as connected and zero bytes as no connection, so an error page
	/// with a body still counts as connected.
	/// </summary>
	IEnumerator checkInternetConnection()
	{
		WWW www = new WWW ("http://google.com");
		yield return www; 
		if (www.isDone && www.bytesDownloaded > 0) 
		{
			print("done");
		}
		
		if (www.isDone && www.bytesDownloaded == 0) 
		{
			print("no connection");
		}
		
	}
}
