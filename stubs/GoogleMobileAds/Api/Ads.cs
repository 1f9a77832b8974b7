// Stand-in of the mobile ads plugin's API: there is no ad network here. Each view drives a stand-in client
// and passes its events on.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		readonly string name;
		AdSize(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public abstract class AdView {
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		internal readonly AdClient client = new AdClient();

		internal AdView() {
			// Only AdLoaded is ever raised in this stub; the other events are never invoked,
			// whereas the real plugin raises them on failure, opening and closing.
			client.Loaded += () => AdLoaded?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			((IGoogleMobileAdsBannerClient)client).CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) { ((IGoogleMobileAdsBannerClient)client).LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
	}

	public class InterstitialAd : AdView {
		public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }

		public void LoadAd(AdRequest request) { ((IGoogleMobileAdsInterstitialClient)client).LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
	}
}
