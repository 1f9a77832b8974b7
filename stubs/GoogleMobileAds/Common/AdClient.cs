// Stand-in of the mobile ads plugin's client: there is no ad network here. It keeps which ad it holds and
// whether it is loaded and shown; a load gives a blank ad at once.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		public string adUnitId;
		public string kind;
		public bool loaded, shown;
		public event Action Loaded;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
			Hold(adUnitId, "banner " + adSize + " at " + position);
		}

		public void CreateInterstitialAd(string adUnitId) { Hold(adUnitId, "interstitial"); }

		public void LoadAd(AdRequest request) {
			loaded = true;
			Console.WriteLine("Ad: blank " + kind + " loaded");
			Loaded?.Invoke();
		}

		public bool IsLoaded() { return loaded; }

		public void ShowBannerView() { Show(); }
		public void ShowInterstitial() { Show(); }
		public void HideBannerView() { shown = false; }
		public void DestroyBannerView() { Hold(null, null); }
		public void DestroyInterstitial() { Hold(null, null); }

		void Hold(string id, string what) {
			adUnitId = id;
			kind = what;
			loaded = shown = false;
		}

		void Show() {
			if (!loaded) return;
			shown = true;
			Console.WriteLine("Ad: " + kind + " shown");
		}
	}
}
