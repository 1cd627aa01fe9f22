using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps an interstitial ad loaded for the game; ShowInterstitial shows it and requests the next.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
	private const string INTERSTITIAL_ID = "INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER";

	private InterstitialAd interstitial;

	void Start()
	{
		RequestInterstitial();
	}

	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(INTERSTITIAL_ID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}
}
