// Stand-in for the interstitial ads of the Google Mobile Ads plug-in. There is no network and no
// ad: loading makes an ad ready at once, and showing one says so on standard output and closes
// it as a viewer would.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd {
		bool loaded;
		public event EventHandler OnAdClosed;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded() {
			return loaded;
		}

		// A shown ad is used up.
		public void Show() {
			Console.WriteLine("interstitial shown");
			loaded = false;
			if(OnAdClosed != null) {
				OnAdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy() {
			loaded = false;
		}
	}
}
