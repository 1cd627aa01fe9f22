// Stand-in for Google Mobile Ads (an ad service, not available here), written from what src/ calls:
// an interstitial is filled when it is loaded, and showing it logs it and empties it. The other
// types are declared only, for the vendored interfaces in src/GoogleMobileAds.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize { }
	public enum AdPosition { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("InterstitialAd " + adUnitId + " loaded");
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Debug.Log("InterstitialAd " + adUnitId + " shown");
			loaded = false;
		}
	}
}
