/*
 * Serializable singleton holding all saved player state: the India and Pakistan Data objects with
 * a reference to the active one, account IDs and tokens, sign-in and first-run flags, and stored
 * JSON text. GetInstance loads it once from PPSerialization under TAG, or builds and saves a fresh
 * one with India active. Properties only change memory; callers save by passing the instance to
 * PPSerialization.Save with TAG, as the screens do. Leaderboard and statistics objects come from
 * their own singletons when a fresh instance is built.
 */
using UnityEngine;

[System.Serializable]
public class CurrentData {

	/// <summary>
	/// Cached instance; once set, GetInstance never reads storage again for the life of the
	/// process.
	/// </summary>
	private static CurrentData obj;
	public const string TAG = "current_data_tag";
	Data data;
	IndiaData indiaData;
	PakistanData pakData;

	///////////// extras /////////////////////
	LeaderboardData leaderboardData;
	private string userID = "user_id";
	private string deviceID = "did";
	private string facebookID = "fb";
	private string gPlusID = "gplus";
	private string gcmID = "gcmID";
	private string authToken = "authToken";
	bool isCountrySelected;
	bool isPlayerSignInWithGPlus;
	bool isPlayerSignInWithFB;
	bool isPlayerRatedeUs;
	bool isStoreDataLoaded;
	string playerFBId;
	private string mainJSONFile;
	private string assetBundleNameJSONFile;
	private string playerDataJson;
	private string chatData;
	private string bank_url;
    private DeviceType deviceType;
	/// <summary>
	/// Starts true to match the constructor, which makes indiaData the active Data.
	/// </summary>
	bool isSelectedCountryIndia = true;
	bool firsTimePlayer = true;
	bool firsTimeChat = true;
	bool pushNotificationStatus = true;
	bool isMaterialsSet;

	UserStatistics userStats;
	///////////// extras /////////////////////
	
	CurrentData ()
	{
		indiaData = new IndiaData ();
		pakData = new PakistanData ();
		// The active Data is the same object as indiaData, so changes made through CurrentDataObj
		// show up in IndiaDataObj.
		data = indiaData;

		leaderboardData = LeaderboardData.GetInstance ();
		userStats = UserStatistics.GetInstance ();
	}

	/// <summary>
	/// Example: on a first run Load finds nothing under TAG, so a new instance is built and saved
	/// at once; on later runs the stored one is loaded, and after that the cached obj is returned
	/// without touching storage. The cast throws InvalidCastException if something other than a
	/// CurrentData is stored under TAG.
	/// </summary>
	public static CurrentData GetInstance ()
	{
		if (obj == null) {
			obj = (CurrentData)PPSerialization.GetInstance ().Load (TAG);
		}
		if (obj == null) {
			obj = new CurrentData ();
			PPSerialization.GetInstance ().Save (TAG, obj);
			return obj;
		} else
			return obj;
	}

	/// <summary>
	/// Setting this does not change SelectedCountryIndia; the country screen sets both together.
	/// </summary>
	public Data CurrentDataObj {
		get {
			return data;
		}
		set {
			data = value;
		}
	}


	public PakistanData PakDataObj {
		get {
			return pakData;
		}
		set {
			pakData = value;
		}
	}

	public IndiaData IndiaDataObj {
		get {
			return indiaData;
		}
		set {
			indiaData = value;
		}
	}

	/// <summary>
	/// Gets or sets the player user I.
	/// </summary>
	/// <value>The player user I.</value>
	public string PlayerUserID {
		get {
			return userID;
		}
		set {
			userID = value;
		}
	}

	/// <summary>
	/// Gets or sets the player DeviceID.
	/// </summary>
	/// <value>The player DeviceID.</value>
	public string PlayerDeviceID {
		get {
			return deviceID;
		}
		set {
			deviceID = value;
		}
	}

	/// <summary>
	/// Gets or sets the player fsacebook I.
	/// </summary>
	/// <value>The player fsacebook I.</value>
	public string PlayerFacebookID {
		get {
			return facebookID;
		}
		set {
			facebookID = value;
		}
	}

	public bool CountrySelectionStatus {
		get {
			return isCountrySelected;
		}
		set {
			isCountrySelected = value;
		}
	}

	/// <summary>
	/// Only a flag: changing it does not switch CurrentDataObj.
	/// </summary>
	public bool SelectedCountryIndia {
		get{ 
			return isSelectedCountryIndia;
		}
		set{
			isSelectedCountryIndia = value;
		}
	}
	
	////////////// extras /////////////////////

	
	public LeaderboardData GetCurrentLeaderboardData(){
		return leaderboardData;
	}

	public bool GPlusStatus {
		get {
			return isPlayerSignInWithGPlus;
		}
		set {
			isPlayerSignInWithGPlus = value;
		}
	}

	public bool FBStatus {
		get {
			return isPlayerSignInWithFB;
		}
		set {
			isPlayerSignInWithFB = value;
		}
	}

	public bool RateUs {
		get {
			return isPlayerRatedeUs;
		}
		set {
			isPlayerRatedeUs = value;
		}
	}

	/// <summary>
	/// Backed by playerFBId, a field separate from facebookID behind PlayerFacebookID; setting one
	/// leaves the other unchanged.
	/// </summary>
	public string FBID {
		get {
			return playerFBId;
		}
		set {
			playerFBId = value;
		}
	}

	public string GPlusID {
		get {
			return gPlusID;
		}
		set {
			gPlusID = value;
		}
	}

	public string GCMID {
		get {
			return gcmID;
		}
		set {
			gcmID = value;
		}
	}

	public string AuthToken {
		get {
			return authToken;
		}
		set {
			authToken = value;
		}
	}
	
	public string MainJSONFile {
		get {
			return mainJSONFile;
		}
		set {
			mainJSONFile = value;
		}
	}

	public string PlayerDataJSONFile {
		get {
			return playerDataJson;
					}
		set {
			playerDataJson = value;
		}
	}

	public string ChatDataJSONFile {
		get {
			return chatData;
		}
		set {
			chatData = value;
		}
	}

	public string AssetBundleNameJSONFile {
		get {
			return assetBundleNameJSONFile;
		}
		set {
			assetBundleNameJSONFile = value;
		}
	}

	public bool FirstTimePlayer {
		get {
			return firsTimePlayer;
		}
		set {
			firsTimePlayer = value;
		}
	}

	public bool FirstTimeChat {
		get {
			return firsTimeChat;
		}
		set {
			firsTimeChat = value;
		}
	}

	public bool PushNotification {
		get {
			return pushNotificationStatus;
		}
		set {
			pushNotificationStatus = value;
		}
	}

    /// <summary>
    /// ios or android
    /// </summary>
    /// <value>The type of the device.</value>
    public DeviceType DeviceTypeObj {
        get {
            return deviceType;
        }
        set {
            deviceType = value;
        }
    }

	public bool IsMaterialsSet {
		get {
			return isMaterialsSet;
		}
		set {
			isMaterialsSet = value;
		}
	}

    public string BankURL {
        get {
            return bank_url;
        }
        set {
            bank_url = value;
        }
    }


	///////////// extras /////////////////////

	public UserStatistics userStatistics {
		get {
			return userStats;
		}
		set {
			userStats = value;
		}
	}

	public string UserName {
		get;
		set;
	}

	public bool isUserNameSet {
		get;
		set;
	}

	public bool IsStoreDataLoaded {
		get {
			return isStoreDataLoaded;
		}
		set {
			isStoreDataLoaded = value;
		}
	}
}
