// Stand-in for the Google Mobile Ads plug-in's interstitial (not the real plug-in): no ad server is reachable, so an ad never loads and Show shows nothing.
namespace GoogleMobileAds.Api {
	public class InterstitialAd {
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { }
		public bool IsLoaded() { return false; }
		public void Show() { }
	}
}
