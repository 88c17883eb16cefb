/*
 * Downloads text data over WWW and stores it in the shared CurrentData singleton.
 * LoadDataFromServer probes connectivity, seeds first-time players with bundled player data, and
 * shows the no-connection object when the probe gets no bytes. Otherwise it starts LoadData, which
 * fetches the main and item-name files in turn and then starts three parallel loaders.
 */
using UnityEngine;
using System.Collections;

public class JsonFileLoader : MonoBehaviour {


  private const string MAIN_FILE_URL = "https://assets.game.example/assets/JsonFiles/MainFile/asset_bundel_main_file.txt";
  private const string ASSET_BUNDLE_NAME_FILE_URL = "https://assets.game.example/assets/JsonFiles/MainFile/AssetBundleItemsNameList.txt";

  private CurrentData data;

  public GameObject noInternetConnection;
  public ServerDataManager serverManager;

	// Use this for initialization
	void Start () {
	
    // Every coroutine below writes into this instance, so Start must run before any of them.
    data = CurrentData.GetInstance();

	}

  IEnumerator LoadDataFromServer()
  {
    // Only bytesDownloaded of this probe is checked; its content is ignored.
    WWW www = new WWW("http://google.com");
    yield return www;

    if (data.FirstTimePlayer)
    {

      // Stored before the connection check, so first-time players have player data even offline.
      TextAsset jsonFile = Resources.Load("JSONFile/PlayerData/PlayerServerData") as TextAsset;
      data.PlayerDataJSONFile = jsonFile.text;

      Debug.Log(333);

      // Zero bytes after completion counts as offline, and LoadData never starts.
      if (www.isDone && www.bytesDownloaded == 0)
      {
          print("no connection");
          noInternetConnection.SetActive(true);
          yield break;
      }

      else
      {
        noInternetConnection.SetActive(false);
      }

    }


    if (www.isDone && www.bytesDownloaded > 0)
    {
      StartCoroutine(LoadData());
    }



  }


  IEnumerator LoadData()
  {

    WWW www = new WWW(MAIN_FILE_URL);

    yield return www;

    // An empty main-file response abandons the whole chain.
    if (www.isDone && www.bytesDownloaded == 0)
    {
      yield break;
    }

    // On error the previous MainJSONFile value is kept.
    if(www.error == null)
    {
      data.MainJSONFile = www.text;
    }

      www = new WWW(ASSET_BUNDLE_NAME_FILE_URL);

      yield return www;

    if(www.error == null)
    {
      data.AssetBundleNameJSONFile = www.text;
    }

    www = new WWW(serverManager.GetURL());
    yield return www;

    // These three run in parallel, and LoadAssetBundleNameData overwrites the item list fetched
    // above unless its request fails.
    StartCoroutine(LoadPlayerData());
    StartCoroutine(LoadAssetBundleNameData());
    StartCoroutine(LoadBankURL());

  }


  IEnumerator LoadPlayerData()
  {

    WWW www = new WWW(serverManager.GetURL());

    yield return www;
    if(www.error == null)
    {
      // Replaces the bundled default only on success.
      data.PlayerDataJSONFile = www.text;
    }

  }

  IEnumerator LoadAssetBundleNameData()
  {

    WWW www = new WWW(ASSET_BUNDLE_NAME_FILE_URL);

    yield return www;
    if(www.error == null)
    {
      data.AssetBundleNameJSONFile = www.text;
    }

  }

  IEnumerator LoadBankURL()
  {
    WWW www = new WWW("https://assets.game.example/getBankUrl.php");

    yield return www;
    if(www.error == null)
    {
      data.BankURL = www.text;
    }
  }
}
