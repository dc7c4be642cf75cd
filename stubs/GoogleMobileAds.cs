// Stand-in for the Google Mobile Ads SDK, not the SDK: no network and no real ads. An interstitial
// loads at once when asked and raises its events, so the game's ad logic can run.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView { }

	public class AdRequest {
		DateTime birthday;
		Dictionary<string, string> extras;

		public class Builder {
			DateTime birthday;
			Dictionary<string, string> extras = new Dictionary<string, string>();

			public Builder SetBirthday (DateTime birthday) {
				this.birthday = birthday;
				return this;
			}

			public Builder AddExtra (string key, string value) {
				extras[key] = value;
				return this;
			}

			public AdRequest Build () { return new AdRequest { birthday = birthday, extras = extras }; }
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) {
			loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Show () {
			if (AdOpened != null) AdOpened(this, EventArgs.Empty);
		}

		public void Destroy () {
			loaded = false;
			Console.WriteLine("interstitial destroyed");
		}
	}
}
