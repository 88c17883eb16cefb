/*
 * Internal contracts for ad event callbacks and for platform banner and interstitial clients. A
 * banner client is created with a unit id, size and position, and an interstitial client with a
 * unit id, before either is given an AdRequest to load.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IAdListener
	{
		void FireAdLoaded();
		void FireAdFailedToLoad(string message);
		void FireAdOpened();
		void FireAdClosing();
		void FireAdClosed();
		void FireAdLeftApplication();
	}

	internal interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}

	internal interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		/// <summary>
		/// Lets a caller check readiness before ShowInterstitial.
		/// </summary>
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}
}
