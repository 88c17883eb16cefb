/*
 * Keeps one ad handler alive across scene loads that shows Unity Ads videos and AdMob
 * interstitials when screen scripts raise their static events. Awake keeps the first instance, and
 * Start caches the serialization helper and prepares both kinds of ad. OnEnable wires ShowVideo
 * and ShowAdds to those events, and OnDisable unwires them. A finished rewarded video adds one
 * coin, saves the current data and raises OnVideoCompletion. When no video is ready and no reward
 * was asked for, an interstitial is shown instead, and one that is not yet loaded is requested
 * again.
 */
using UnityEngine;
using GoogleMobileAds.Api;


using System.Collections;
using UnityEngine.Advertisements;
using P31RestKit;

public class AddHandler : MonoBehaviour
{
    private static AddHandler instance;
    private InterstitialAd interstitial;
    private PPSerialization serialization;

    public delegate void AddAction();

    /// <summary>
    /// Raised when a video finishes, from ShowVideo only when a coin was granted, and from
    /// ShowVideoAdOnDie every time.
    /// </summary>
    public static event AddAction OnVideoCompletion;

    void Awake()
    {
        // A later copy destroys its own GameObject, so only the first handler keeps its event
        // subscriptions across scenes.
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        serialization = PPSerialization.GetInstance();
        RequestInterstitial();
        InitialiseVideoAd();
    }

    private void InitialiseVideoAd()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            // Initialisation runs once; when the platform is unsupported, no video setup happens
            // at all.
            if (!Advertisement.isInitialized)
            {
                Game.UNITY_AD_ID = "YOUR_UNITY_ADS_GAME_ID";
                if (Game.UNITY_AD_ID == string.Empty || Game.UNITY_AD_ID == " ")
                {
                    Game.UNITY_AD_ID = "YOUR_UNITY_ADS_GAME_ID";
                }
                if (Game.GET_FREE_VIDEO_ADD_ID == string.Empty || Game.GET_FREE_VIDEO_ADD_ID == " ")
                {
                    Game.GET_FREE_VIDEO_ADD_ID = "YOUR_UNITY_ADS_GAME_ID";
                }
                // The game id is logged to a Bugsnag tab under the player's device id before Unity
                // Ads starts, with test mode off.
                Bugsnag.AddToTab(CurrentData.GetInstance().PlayerDeviceID, "UnityAds", Game.UNITY_AD_ID);
                Advertisement.Initialize(Game.UNITY_AD_ID, false);
            }
        }
    }

    void OnEnable()
    {
        // Repeated requests are harmless because each one replaces the previous interstitial.
        this.RequestInterstitial();
        IndiaLevelScreenScript.ShowVideoAds += this.ShowVideo;
        ChallengeLevelScreenScript.ShowVideoAds += this.ShowVideo;
        SubLeveScript.ShowVideoAds += this.ShowVideo;
        ChallengeSubLevelScript.ShowVideoAds += this.ShowVideo;
        MainMenuScript.ShowAds += this.ShowAdds;
        MainMenuScript.InitializeAdds += this.RequestInterstitial;
        LoadingScript.ShowAds += this.ShowVideo;
        TitleScreenScript.ShowAds += this.ShowVideo;
    }

    void OnDisable()
    {
        IndiaLevelScreenScript.ShowVideoAds -= this.ShowVideo;
        ChallengeLevelScreenScript.ShowVideoAds -= this.ShowVideo;
        SubLeveScript.ShowVideoAds -= this.ShowVideo;
        ChallengeSubLevelScript.ShowVideoAds -= this.ShowVideo;
        MainMenuScript.ShowAds -= this.ShowAdds;
        MainMenuScript.InitializeAdds -= this.RequestInterstitial;
        LoadingScript.ShowAds -= this.ShowVideo;
        TitleScreenScript.ShowAds -= this.ShowVideo;
    }

    /// <summary>
    /// With increaseCoin true and a video ready, a Finished result turns Coins 10 into 11; Skipped
    /// or Failed grants nothing, and with no video ready nothing is shown.
    /// </summary>
    void ShowVideo(bool increaseCoin)
    {
        if (Advertisement.isInitialized && Advertisement.isReady())
        {
            ShowOptions options = new ShowOptions();
            options.pause = true;
            options.resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    if (increaseCoin)
                    {
                        CurrentData.GetInstance().CurrentDataObj.Coins = CurrentData.GetInstance().CurrentDataObj.Coins + 1;
                        // Saving straight after the increment keeps the reward if the game closes
                        // before the next save.
                        serialization.Save("current_data_tag", CurrentData.GetInstance());
                        OnVideoCompletion();
                    }
                }
            };
            // A null placement uses the default zone, and pause stops the game while the video
            // plays.
            Advertisement.Show(null, options);
        }
        else if(!increaseCoin)
        {
            ShowAdds();
        }
    }

    void ShowAdds()
    {
        showInterstialAds();
    }

    /// <summary>
    /// Only readiness is checked here, not initialisation.
    /// </summary>
    public bool IsVideoAdReady()
    {
        return Advertisement.isReady();
    }
    /// <summary>
    /// No coin is granted, nothing is saved, and there is no interstitial fallback when no video is
    /// ready.
    /// </summary>
    public void ShowVideoAdOnDie()
    {
        if (Advertisement.isInitialized && Advertisement.isReady())
        {
            ShowOptions options = new ShowOptions();
            options.pause = true;
            options.resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    OnVideoCompletion();
                }
            };
            Advertisement.Show(null, options);
        }
    }

    /// <summary>
    /// Shows the large Android spinner, waits a frame, then loads scene index 1.
    /// </summary>
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
        Application.LoadLevel(1);
    }

    IEnumerator Stop()
    {
        Handheld.StopActivityIndicator();
        Handheld.StopActivityIndicator();
        yield return new WaitForSeconds(0);

    }



    /// <summary>
    /// Does nothing when adverts are off or no unit id is set; otherwise any earlier interstitial
    /// is destroyed and replaced by a new one.
    /// </summary>
    private void RequestInterstitial()
    {
        if (!Game.AD_STATUS)
        {
            return;
        }
        string addUnitID = Game.AD_ID;
        if (addUnitID == null)
            return;
        if (this.interstitial != null)
            this.interstitial.Destroy();
        this.interstitial = new InterstitialAd(addUnitID);
        this.interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    private void showInterstialAds()
    {
        if (!Game.AD_STATUS)
        {
            return;
        }
        // A not-yet-loaded ad shows nothing on this call; the new request lets a later call show
        // it.
        if (this.interstitial != null && this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }
    }
}
