// Stand-in for the Google Mobile Ads plug-in's AdRequest and AdSize (not the real plug-in): an ad request with no targeting options; AdSize is only named by the client interfaces.
namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
	}
}
