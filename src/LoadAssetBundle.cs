/*
 * Runs the loading screen: it checks for a connection, fetches player data from the server when
 * one is found, then saves the data and opens ScreensScene. Start launches NewLoadAssetBundleData,
 * which may start LoadDataFromServer, and every path ends in ActivateScreenScripts. Update drives
 * the progress bar and the currentTime clock that the server request uses as its timeout.
 */
using UnityEngine;
using System.Collections;

public class LoadAssetBundle : MonoBehaviour
{
	#region declaration
	const string MAIN_FILE_URL = "http://websrv.game-server.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt" ;
	const string ASSET_BUNDLE_NAME_FILE_URL = "http://websrv.game-server.example/assets/JsonFiles/MainFile/AssetBundleItemsNameList.txt" ;
		
	const int NO_OF_METHODE = 3 ;	
	private bool thereIsConnection ;

	private bool isDataLoaded ;

	public static bool loadCompleted ;
	public GameObject noInternetConnection ;
	public GameObject retryBtn ;
	public UISlider progressBar ;
	private float progress ;
	private MainFileJsonParser parsor ;
	public ServerDataManager serverManager ;
	private int count ;
	public UILabel[] label ;
	private CurrentData data ;

	private float currentTime ;
	#endregion

	#region constructors
	public LoadAssetBundle ()
	{

	}
	#endregion

	#region methods
	public void Start () 
	{
		data = CurrentData.GetInstance () ;
		UIEventListener.Get (retryBtn).onClick = OnRetryBtnClick ;

		if (Game.IS_ASSET_LOADED == true) 
		{
			ActivateScreenScripts () ;
		}
		else
		{
			StartCoroutine (NewLoadAssetBundleData ()) ;
			Screen.sleepTimeout = SleepTimeout.SystemSetting ;
		}
	}

	void Update ()
	{
		currentTime += Time.deltaTime ;
		 
		// The bar fills in ninths: a progress of 1 after the probe gives about 0.11, and
		// ActivateScreenScripts sets 9 for a full bar.
		progressBar.value = progress / 9 ;
	}

	void OnRetryBtnClick (GameObject obj)
	{
		StartCoroutine (NewLoadAssetBundleData ()) ;
	}

	void LoadData ()
	{
		LoadMainFileData () ;
	}

	IEnumerator NewLoadAssetBundleData () 
	{
		WWW www = new WWW ("http://google.com") ;
		yield return www ;
		
		progress ++;
		if (data.FirstTimePlayer == true)
		{
			// A first-time player gets the bundled player data as a default, but with no
			// connection stays on the no-connection screen until the retry button restarts this
			// coroutine.
			TextAsset jsonFile = Resources.Load ("JSONFile/PlayerData/PlayerServerData") as TextAsset ;
			data.PlayerDataJSONFile = jsonFile.text ;

			if (www.isDone && www.bytesDownloaded == 0) 
			{
				noInternetConnection.SetActive (true) ;
				yield break ;
			}
			noInternetConnection.SetActive (false) ;
		}

		if (www.isDone && www.bytesDownloaded > 0)
		{
			// Send web request
			StartCoroutine (LoadDataFromServer ()) ;
		}
		else 
		{
			ActivateScreenScripts () ;
		}
	}
	
	IEnumerator LoadDataFromServer ()
	{
		WWW www = new WWW (serverManager.GetURL ()) ;
		float maxTime = 5f ;
		// Update advances currentTime, so resetting it here gives a 5-second limit, after which
		// loading goes on without server data.
		currentTime = 0 ;
		while(!www.isDone)
		{
			if(currentTime >= maxTime)
			{
				ActivateScreenScripts () ;
				yield break ;
			}
			yield return null ;
		}
		
		yield return www ;
		
		// An empty or failed response keeps whatever PlayerDataJSONFile already holds.
		if (www.isDone && (www.bytesDownloaded == 0 || www.error != null)) 
		{
			ActivateScreenScripts () ;
			yield break ;
		}
		
		data.PlayerDataJSONFile = www.text ;
		count ++ ;
		ActivateScreenScripts () ;
	}

	void FirstTimeLoad ()
	{
			if (data.FirstTimePlayer == true && count >= NO_OF_METHODE)
			{
					LoadData ();
			}
	}

	void LoadDataOffline ()
	{
			// Load data if the data no loaded from the server.
			if (isDataLoaded == false && data.FirstTimePlayer == false)
			{
					isDataLoaded = true ;
					LoadData () ;
			}
	}
	
	/// <summary>
	/// Every load path exits here: it fills the bar, parses server data only if assets are not yet
	/// marked loaded, saves under current_data_tag, clears the first-time flag and loads
	/// ScreensScene.
	/// </summary>
	void ActivateScreenScripts ()
	{
		progress =9 ;
		if(Game.IS_ASSET_LOADED == false)
		{
			serverManager.ParseServerData () ;
		}
		PPSerialization.GetInstance ().Save ("current_data_tag", data) ;
		Game.IS_ASSET_LOADED = true ;
		data.FirstTimePlayer = false ;
		loadCompleted = true ;
		MyInAppManager.GetInstance () ;
		Application.LoadLevel ("ScreensScene") ;
	}
	
	void LoadMainFileData ()
	{
		parsor = MainFileJsonParser.GetInstance () ;
		AssetBundleItemNameListParser listParser = AssetBundleItemNameListParser.GetInstance () ;
	}
	#endregion
}
