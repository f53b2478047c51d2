// Stand-in for Google Mobile Ads: a blank ad loads at once; showing or destroying one logs a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class InterstitialAd {
		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool loaded;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) {
			loaded = true;
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Show () { Debug.Log ("Show " + GetType ().Name); }

		public void Destroy () {
			loaded = false;
			Debug.Log ("Destroy " + GetType ().Name);
		}
	}

	public class BannerView : InterstitialAd {
		/// <summary>
		/// Size and position are ignored, and BannerView derives from InterstitialAd here, unlike
		/// the plugin, where the two classes are separate.
		/// </summary>
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId) { }
	}
}
