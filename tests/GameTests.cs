using System.Linq;
using TapjoyUnity.Internal;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void J1_LaunchReadsTheSavedGameAndStartsTheServices()
	{
		Launch();

		Assert.Equal(500, Shown("CREDITS"));
		Assert.Equal(9, Shown("BET LINES"));
		Assert.Contains("reel_position: 0,0,0", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("OpenCount"));
		Assert.NotNull(GameObject.Find("HourlyObject"));
		Assert.True(Social.localUser.authenticated);
		Assert.True(Advertisement.isInitialized);
		Assert.Equal(1, Logged("InterstitialAd INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER loaded"));
		Assert.True(ApiBindingAndroid.Installed);

		PlayerPrefs.SetInt("Credit", 120);
		PlayerPrefs.SetString("Reel", "3|4|5");
		Launch();

		Assert.Equal(120, Shown("CREDITS"));
		Assert.Equal(0, GameObject.Find("Reel_1_4").transform.localPosition.y);
		Assert.Equal(2, PlayerPrefs.GetInt("OpenCount"));
	}

	[Fact]
	public void J2_SpinTakesTheBetStopsTheReelsAndPaysTheWin()
	{
		Random.InitState(25);
		Launch();

		Tap("bt_spin");
		Assert.Equal(491, Shown("CREDITS"));
		EngineLoop.Run(3f);
		Assert.Contains(EngineLoop.Objects(), o => o.GetComponent<Coin>());
		Assert.Contains(EngineLoop.Objects(), o => o.name.StartsWith("Light_") && o.GetComponent<Image>().enabled);
		EngineLoop.Run(10f);

		int win = Shown("WINNER PAID");
		Assert.True(win > 0);
		Assert.Equal(491 + win, Shown("CREDITS"));
		Assert.Equal(9, Logged("Result:"));
		Assert.Equal(491 + win, PlayerPrefs.GetInt("Credit"));
		Assert.Equal(win, PlayerPrefs.GetInt("WinAll"));
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		Assert.Matches(@"^\d+\|\d+\|\d+$", PlayerPrefs.GetString("Reel"));
		Assert.Equal(1, Logged("ReporotScore: Success"));
	}

	[Fact]
	public void J2_TooFewCreditsForTheBetIgnoresThePress()
	{
		PlayerPrefs.SetInt("Credit", 8);
		Launch();

		Tap("bt_spin");
		EngineLoop.Run(5f);

		Assert.Equal(8, Shown("CREDITS"));
		Assert.Equal(0, Logged("Result:"));
	}
}
