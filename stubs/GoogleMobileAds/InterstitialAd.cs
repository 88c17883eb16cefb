// Stand-in for the Google Mobile Ads plug-in's interstitial (not the real plug-in): a plain ad service that serves.
// A requested ad loads at once; Show prints it, and an interstitial shows once, as the plug-in's does.
using System;

namespace GoogleMobileAds.Api {
	public class InterstitialAd {
		bool loaded;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Destroy() { loaded = false; }

		public void Show() {
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine("AdMob interstitial shown");
		}
	}
}
