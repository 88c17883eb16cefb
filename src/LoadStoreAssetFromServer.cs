/*
 * Downloads store content at startup. It first fetches the main JSON file into CurrentData, then
 * loads three asset bundles in parallel coroutines, using the descriptors MainFileJsonParser
 * provides. Each successful bundle increments a shared counter; when the counter reaches
 * NO_OF_ASSETS the store is marked loaded and OnLoadCompletion fires. If the main file returns no
 * bytes and nothing was loaded before, the no-connection panel is shown, and the retry button
 * restarts the whole chain.
 */
using UnityEngine;
using System.Collections;

public class LoadStoreAssetFromServer : MonoBehaviour
{
	#region declaration
	const string MAIN_FILE_URL = "http://websrv.game-server.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt" ;
	const string BANK_URL = "http://websrv.game-server.example/getBankUrl.php";
	/// <summary>
	/// Completion fires only on equality, so this must match the number of loader coroutines
	/// DownloadAndCache starts.
	/// </summary>
	const int NO_OF_ASSETS = 3 ;

	public delegate void AssetLoadingAction () ;
	public static event AssetLoadingAction OnLoadCompletion ;

	public GameObject noInternetConnection ;
	public GameObject retryBtn ;


	private CurrentData data ;
	private MainFileJsonParser parsor ;
	/// <summary>
	/// Shared by the three loader coroutines; coroutines run on the main thread, so the increments
	/// do not race.
	/// </summary>
	private int noOfAssetsLoaded ;
	#endregion

	#region methods

	void Start () 
	{
		data = CurrentData.GetInstance () ;
		UIEventListener.Get (retryBtn).onClick = OnRetryBtnClick ;
		StartCoroutine (LoadData ()) ;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnRetryBtnClick (GameObject obj)
	{
		StartCoroutine (LoadData ()) ;
	}

	IEnumerator LoadData ()
	{
		WWW www = new WWW (MAIN_FILE_URL) ;
		yield return www ;

		// With no bytes but store data loaded earlier, bundles load using the existing main file;
		// a failed request that still returned bytes loads bundles without updating MainJSONFile.
		if (www.isDone && www.bytesDownloaded == 0)
		{
			if(!data.IsStoreDataLoaded)
			{
				noInternetConnection.SetActive (true) ;
				yield break ;
			}
			else
			{
				LoadDataAssetBundle () ;
				yield break ;
			}
		}
		else if(www.error == null)
		{
			data.MainJSONFile = www.text ;
		}
		LoadDataAssetBundle () ;
	}

	void LoadDataAssetBundle ()
	{
		parsor = MainFileJsonParser.GetInstance () ;
		StartCoroutine (DownloadAndCache ()) ;
	}

	IEnumerator DownloadAndCache ()
	{
		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;

		// Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
		StartCoroutine (LoadGunData ()) ;
		StartCoroutine (LoadStoreJsonFiles ()) ;
		StartCoroutine (LoadBankJsonFiles ()) ;
	}

	IEnumerator LoadGunData ()
	{
		MainFileItemData data = parsor.GetGunData () ;
		AtlasBundle atlas = data.GetAtlasData () ;
		PrefabBundle prefab = data.GetPrefabData () ;
		
		WWW	www = WWW.LoadFromCacheOrDownload (atlas.GetUrl (), atlas.GetVersion ()) ;
		yield return www;
		// A failed download leaves the counter short, so completion never fires for this run.
		if (www.error != null)
		{
		}
		else
		{
			// One bundle serves both atlases and prefabs; both are loaded before Unload(false),
			// which keeps the already-loaded objects.
			AssetBundle bundle = www.assetBundle ;
			atlas.Bundel = bundle ;
			atlas.GetListOfAtlasFromBundle () ;
			
			prefab.Bundel = www.assetBundle ;
			prefab.GetListOfPrefabFromBundle () ;
			
			// Unload the AssetBundles compressed contents to conserve memory
			bundle.Unload (false);
			noOfAssetsLoaded += 1 ;
			if(noOfAssetsLoaded == NO_OF_ASSETS)
			{
				OnAssetLoadCompleted () ;
			}
		}
	}

	IEnumerator LoadStoreJsonFiles ()
	{
		JsonBundle bundle = parsor.GetStoreJsonFiles () ;
		
		WWW	www = WWW.LoadFromCacheOrDownload (bundle.GetUrl (), bundle.GetVersion ()) ;
		yield return www;
		if (www.error != null)
		{
		}
		else
		{
			bundle.Bundel = www.assetBundle ;
			bundle.GetListOfFilesFromBundle () ;
			
			// Unload the AssetBundles compressed contents to conserve memory
			www.assetBundle.Unload (false);

			bundle = parsor.GetStoreBankJsonFiles () ;
			noOfAssetsLoaded += 1 ;
			if(noOfAssetsLoaded == NO_OF_ASSETS)
			{	
				OnAssetLoadCompleted () ;
			}
		}
	}

	IEnumerator LoadBankJsonFiles ()
	{
		JsonBundle bundle = parsor.GetStoreBankJsonFiles () ;
		
		// The bank bundle's URL is fetched first; if that fails, the BankURL already in
		// CurrentData is used.
		WWW www = new WWW (BANK_URL) ;
		
		yield return www ;
		
		if (www.error != null)
		{
		}
		else
		{
			data.BankURL = www.text ;
		}

		www = WWW.LoadFromCacheOrDownload (data.BankURL, bundle.GetVersion ()) ;
		yield return www;
		if (www.error != null)
		{
		}
		else
		{
			bundle.Bundel = www.assetBundle ;
			bundle.GetListOfFilesFromBundle () ;
			
			// Unload the AssetBundles compressed contents to conserve memory
			www.assetBundle.Unload (false);

			noOfAssetsLoaded += 1 ;
			if(noOfAssetsLoaded == NO_OF_ASSETS)
			{
				OnAssetLoadCompleted () ;
			}
		}
	}

	void OnAssetLoadCompleted ()
	{
		// The flag is set before the event so handlers see the store as loaded.
		data.IsStoreDataLoaded = true ;
		OnLoadCompletion() ;
	}
	#endregion
}
