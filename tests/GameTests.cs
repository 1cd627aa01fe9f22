/*
 * Each test launches the game from a fresh prefs file and drives it with taps and the engine loop.
 * Results are read from the screen text (Shown, Look), from the captured log (Logged) and from the
 * saved prefs. The tests cover launch, spinning and paying, betting, and the free-credits panel
 * with its timed and video rewards. They also cover the options, the leaderboard, the review
 * prompt, notifications on pause, and the glow of the free-credits button. Random.InitState fixes
 * the spin outcome wherever the result is checked.
 */
using System.Linq;
using TapjoyUnity.Internal;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void LaunchReadsTheSavedGameAndStartsTheServices()
	{
		// Fresh prefs give 500 credits, 9 bet lines and reels at stop 0.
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

		// Values saved before the second launch are read back: 120 credits, and reel stops 3, 4
		// and 5, so reel 1's tile 4 sits at y 0; OpenCount counts launches.
		PlayerPrefs.SetInt("Credit", 120);
		PlayerPrefs.SetString("Reel", "3|4|5");
		Launch();

		Assert.Equal(120, Shown("CREDITS"));
		Assert.Equal(0, GameObject.Find("Reel_1_4").transform.localPosition.y);
		Assert.Equal(2, PlayerPrefs.GetInt("OpenCount"));
	}

	[Fact]
	public void SpinTakesTheBetStopsTheReelsAndPaysTheWin()
	{
		// Seed 25 makes this spin win; 9 lines at one credit each take 500 down to 491 at once.
		Random.InitState(25);
		Launch();

		Tap("bt_spin");
		Assert.Equal(491, Shown("CREDITS"));
		// After 3 seconds coins and a lit Light_ image show the win; 10 more seconds let the spin
		// finish paying.
		EngineLoop.Run(3f);
		Assert.Contains(EngineLoop.Objects(), o => o.GetComponent<Coin>());
		Assert.Contains(EngineLoop.Objects(), o => o.name.StartsWith("Light_") && o.GetComponent<Image>().enabled);
		EngineLoop.Run(10f);

		int win = Shown("WINNER PAID");
		Assert.True(win > 0);
		Assert.Equal(491 + win, Shown("CREDITS"));
		// One Result line is logged per bet line, and the saved credit, total win and spin count
		// match the screen.
		Assert.Equal(9, Logged("Result:"));
		Assert.Equal(491 + win, PlayerPrefs.GetInt("Credit"));
		Assert.Equal(win, PlayerPrefs.GetInt("WinAll"));
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		string[] stops = PlayerPrefs.GetString("Reel").Split('|');
		// Reel holds each reel's stop, and the tile named for that stop rests at y 0.
		for (int i = 0; i < 3; i++) Assert.Equal(0, GameObject.Find("Reel_" + i + "_" + stops[i]).transform.localPosition.y);
		Assert.Equal(1, Logged("ReporotScore: Success"));
	}

	[Fact]
	public void TooFewCreditsForTheBetIgnoresThePress()
	{
		// 8 credits are fewer than the 9 needed for 9 lines, so the press is ignored.
		PlayerPrefs.SetInt("Credit", 8);
		Launch();

		Tap("bt_spin");
		EngineLoop.Run(5f);

		Assert.Equal(8, Shown("CREDITS"));
		Assert.Equal(0, Logged("Result:"));
	}

	[Fact]
	public void BetOneCyclesTheLinesAndLightsThemButNotWhileSpinning()
	{
		Launch();

		// From 9 lines, Bet One wraps to 1, then goes to 2; the line image just added shows at
		// full alpha and fades to 0.3 within half a second.
		Tap("bt_betone");
		Assert.Equal(1, Shown("BET LINES"));
		Tap("bt_betone");
		Assert.Equal(2, Shown("BET LINES"));
		Image line = EngineLoop.Objects().Single(o => o.GetComponent<Image>()?.sprite?.name == "line_2").GetComponent<Image>();
		Assert.Equal(1f, line.color.a);
		EngineLoop.Run(0.5f);
		Assert.Equal(0.3f, line.color.a);

		// While reels spin, Bet One is ignored: lines stay at 2 and only 2 credits were taken.
		Tap("bt_spin");
		Tap("bt_betone");
		Assert.Equal(2, Shown("BET LINES"));
		Assert.Equal(498, Shown("CREDITS"));
	}

	[Fact]
	public void BetMaxSetsNineLinesAndSpins()
	{
		Launch();
		// From 1 line, Bet Max sets 9 lines and spins at once, taking 9 credits and logging 9
		// results.
		Tap("bt_betone");

		Tap("bt_betmax");

		Assert.Equal(9, Shown("BET LINES"));
		Assert.Equal(491, Shown("CREDITS"));
		Assert.Equal(9, Logged("Result:"));
	}

	[Fact]
	public void FreeCreditsPanelOpensWithTheCreditAndAnInterstitialAndCloses()
	{
		// The panel shows the current credit under the label CREDIT and opens an interstitial; the
		// appended newline lets the closing check match the last screen line too.
		PlayerPrefs.SetInt("Credit", 321);
		Launch();

		Tap("bt_free");
		Assert.Equal(321, Shown("CREDIT"));
		Assert.Equal(1, Logged("InterstitialAd INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER shown"));

		Tap("bt_close");
		Assert.DoesNotContain("| CREDIT\n", Look + "\n");
	}

	[Theory]
	[InlineData("hourly", "HourlyObject", 30, "00:59:5")]
	[InlineData("daily", "DailyObject", 300, "23:59:5")]
	public void DueFreeCreditsAreCollectedOnceAndTheCountdownStarts(string deadline, string button, int reward, string countdown)
	{
		// A deadline one minute past makes the reward due; 1.1 real seconds let the panel update
		// its text.
		PlayerPrefs.SetString(deadline, System.DateTime.UtcNow.AddMinutes(-1).ToString());
		Launch();
		EngineLoop.Run(1.1f, realTime: true);
		Tap("bt_free");
		Assert.Contains("button " + button + ": " + deadline.ToUpper() + " FREE CREDITS | COLLECT NOW", Look);

		// A second tap pays nothing: the reward is added once, the countdown restarts just under
		// an hour or a day, and the button is disabled.
		Tap(button);
		Tap(button);

		Assert.Equal(500 + reward, Shown("CREDITS"));
		Assert.Equal(500 + reward, PlayerPrefs.GetInt("Credit"));
		Assert.Contains("button " + button + ": " + deadline.ToUpper() + " FREE CREDITS | " + countdown, Look);
		Assert.EndsWith("(disabled)", Scene.Look().Single(l => l.StartsWith("button " + button)));
		Assert.Contains(EngineLoop.Objects(), o => o.GetComponent<Coin>());
	}

	[Fact]
	public void RewardedVideoEarnsCreditsOnOk()
	{
		// The stub ad service reports every video as finished, so a 25-credit dialog appears and
		// OK takes credits from 500 to 525.
		Launch();
		Tap("bt_free");

		Tap("RewardAds");
		Assert.Equal(1, Logged("Unity Ads: rewardedVideo shown"));
		Assert.Contains("FREE CREDITS EARNED | You earned 25 Free Credits!", Look);
		Tap("OK");

		Assert.Equal(525, Shown("CREDITS"));
		Assert.DoesNotContain("FREE CREDITS EARNED", Look);
	}

	[Fact]
	public void OptionsToggleAndKeepTheSoundAndOpenTheScreensAndLinks()
	{
		Launch();
		Tap("bt_setting");
		Assert.Equal(1, Logged("InterstitialAd INTERSTITIAL_AD_UNIT_ID_PLACEHOLDER shown"));

		Tap("ACHIEVEMENTS");
		Tap("LEADERBOARD");
		Tap("★★ MORE GAMES ★★");
		Tap("WRITE A REVIEW");
		Assert.Equal(1, Logged("Play Games achievements"));
		Assert.Equal(1, Logged("Play Games leaderboard LEADERBOARD_ID"));
		Assert.Equal(1, Logged("Application.OpenURL market://search?q=pub:Example Studio"));
		Assert.Equal(1, Logged("Application.OpenURL market://details?id=com.examplestudio.triple9"));
		// Sound is switched off and kept: after relaunch a full spin plays no AudioSource sound
		// and the options show SOUND OFF. Switching it back on saves "True" and plays the button
		// sound.
		Tap("SOUND ON");
		Tap("bt_close");
		Assert.DoesNotContain("OPTIONS", Look);

		Random.InitState(25);
		Launch();
		log.GetStringBuilder().Clear();
		Tap("bt_spin");
		EngineLoop.Run(12f);
		Tap("bt_setting");
		Assert.Contains("button bt_gray: SOUND OFF", Look);
		Assert.Equal(0, Logged("AudioSource."));
		Assert.Equal(1, Logged("ReporotScore"));
		Tap("SOUND OFF");
		Assert.Equal("True", PlayerPrefs.GetString("isSound"));
		Assert.Equal(1, Logged("AudioSource.PlayOneShot button"));
	}

	[Fact]
	public void LeaderboardShowsTheTotalWinnings()
	{
		// Bet leader reports the saved total, which the seeded win has pushed above 1,000,000.
		PlayerPrefs.SetInt("WinAll", 1000000);
		Random.InitState(25);
		Launch();
		Tap("bt_spin");
		EngineLoop.Run(12f);

		Tap("bt_leader");

		Assert.Equal(1, Logged("Play Games leaderboard LEADERBOARD_ID: " + PlayerPrefs.GetInt("WinAll")));
		Assert.True(PlayerPrefs.GetInt("WinAll") > 1000000);
	}

	/// <summary>
	/// Opens and closes the free-credits panel up to the given number of times, stopping once a
	/// REVIEW dialog is on screen, and tells whether one is.
	/// </summary>
	bool ReviewAskedOnClosingThePanel(int closes)
	{
		for (int i = 0; i < closes && !Look.Contains("REVIEW |"); i++)
		{
			Tap("bt_free");
			Tap("bt_close");
		}
		return Look.Contains("REVIEW |");
	}

	[Fact]
	public void ReviewPromptAfterFiftySpinsUntilReviewed()
	{
		// With 51 saved spins the prompt comes within 100 closes. LATER dismisses it, but it
		// returns; REVIEW NOW opens the store page and saves isReview1.0, so it stops for good,
		// even after relaunch.
		PlayerPrefs.SetInt("SpinCount", 51);
		Random.InitState(1);
		Launch();

		Assert.True(ReviewAskedOnClosingThePanel(100));
		Tap("LATER");
		Assert.DoesNotContain("REVIEW |", Look);
		Assert.True(ReviewAskedOnClosingThePanel(100));
		Tap("REVIEW NOW");

		Assert.Equal(1, Logged("Application.OpenURL market://details?id=com.examplestudio.triple9"));
		Assert.Equal("True", PlayerPrefs.GetString("isReview1.0"));
		Assert.False(ReviewAskedOnClosingThePanel(100));
		Launch();
		Assert.False(ReviewAskedOnClosingThePanel(100));
	}

	[Fact]
	public void NoReviewPromptBeforeFiftySpins()
	{
		// 50 saved spins bring no prompt in 100 closes.
		PlayerPrefs.SetInt("SpinCount", 50);
		Launch();

		Assert.False(ReviewAskedOnClosingThePanel(100));
	}

	[Fact]
	public void PauseSchedulesTheRemindersAheadAndResumeCancelsTheFreeCreditOnes()
	{
		Launch();
		// Pausing sets notifications 1 to 9 and 101 once each, and not 175; resuming cancels 1 and
		// 2.
		EngineLoop.ApplicationPause(true);
		for (int id = 1; id <= 9; id++) Assert.Equal(1, Logged("UnityNotification.SetNotification(" + id + ", "));
		Assert.Equal(1, Logged("UnityNotification.SetNotification(101, "));
		Assert.Equal(0, Logged("UnityNotification.SetNotification(175, "));

		EngineLoop.ApplicationPause(false);
		Assert.Equal(1, Logged("UnityNotification.CancelNotification(1)"));
		Assert.Equal(1, Logged("UnityNotification.CancelNotification(2)"));

		// The log is not cleared, so after this pause id 1 still counts once while id 2 counts
		// twice: with the hourly reward due, only id 1 is not set again.
		PlayerPrefs.SetString("hourly", System.DateTime.UtcNow.AddMinutes(-1).ToString());
		Launch();
		EngineLoop.ApplicationPause(true);
		Assert.Equal(1, Logged("UnityNotification.SetNotification(1, "));
		Assert.Equal(2, Logged("UnityNotification.SetNotification(2, "));
	}

	/// <summary>
	/// Glow reads the alpha of the first child image of bt_free; MostGlow runs seconds × 60 single
	/// frames (36 for 0.6) and returns the highest alpha seen.
	/// </summary>
	static float Glow() => Scene.Button("bt_free").transform.GetChild(0).GetComponent<Image>().color.a;

	static float MostGlow(float seconds)
	{
		float most = 0;
		for (int frame = 0; frame < seconds * 60; frame++)
		{
			EngineLoop.Frame();
			most = System.Math.Max(most, Glow());
		}
		return most;
	}

	[Fact]
	public void FreeCreditsButtonGlowsWhileARewardIsDue()
	{
		Launch();
		// Nothing due gives no glow; a due reward glows above 0.5, except while the pointer is
		// held down on Blink.
		Assert.Equal(0f, MostGlow(0.6f));

		PlayerPrefs.SetString("hourly", System.DateTime.UtcNow.AddMinutes(-1).ToString());
		Launch();
		EngineLoop.Run(1.1f, realTime: true);
		Assert.True(MostGlow(0.6f) > 0.5f);

		Blink blink = Scene.Button("bt_free").GetComponent<Blink>();
		blink.OnPointerDown(null);
		Assert.Equal(0f, MostGlow(0.6f));
		blink.OnPointerUp(null);
		Assert.True(MostGlow(0.6f) > 0.5f);
	}
}
