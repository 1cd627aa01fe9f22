/*
 * Single rules are tested directly. These are the fade of the Effect overlay, the native dialog
 * calls and the replies sent back, and the Tapjoy sample callback. They also include the pay
 * table, computed by GetWin after private fields of Game are set by reflection, and the handling
 * of each video result.
 */
using System.Reflection;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void EffectOverlayFadesInAndOutAndIsRemoved()
	{
		// The loop is reset without a launch, so only the holder object exists.
		EngineLoop.Reset();
		GameObject holder = new GameObject("Holder");
		holder.AddComponent<Effect>().runEffect("Images/item_1_on");

		EngineLoop.Run(0.5f);
		Image cover = holder.transform.GetChild(0).GetComponent<Image>();
		// The overlay's alpha reaches about 0.5 after half a second and nearly 1 after one second.
		// About a second later the child is gone, and the destroyed Image compares false.
		Assert.InRange(cover.color.a, 0.4f, 0.6f);
		EngineLoop.Run(0.5f);
		Assert.InRange(cover.color.a, 0.9f, 1f);
		EngineLoop.Run(1.1f);

		Assert.Equal(0, holder.transform.childCount);
		Assert.False(cover);
	}

	[Fact]
	public void NativeDialogsNameTheReplyTargetAndRepliesAreAnswered()
	{
		GameObject game = Launch();

		// Each dialog is logged with its texts, the object named GameObject and the reply method,
		// ResultConfirmView or ResultAlertView, plus the tag passed in.
		Utilities.PopupAlert("T", "M", "NO", "YES", "a1");
		Utilities.ShowConfirm("T", "M", "NO", "YES", "a2");
		Utilities.ShowAlert("T", "M", "OK", "a3");
		Assert.Equal(1, Logged("UnityNotification.PopupAlert(T, M, NO, YES, GameObject, ResultConfirmView, a1)"));
		Assert.Equal(1, Logged("UnityNotification.ShowConfirm(T, M, NO, YES, GameObject, ResultConfirmView, a2)"));
		Assert.Equal(1, Logged("UnityNotification.ShowAlert(T, M, OK, GameObject, ResultAlertView, a3)"));

		// The GetAdReward alert reply adds 25 credits (500 to 525), and an unknown confirm reply
		// opens no link.
		GameObject.Find("GameObject").SendMessage("ResultAlertView", "GetAdReward");
		GameObject.Find("GameObject").SendMessage("ResultConfirmView", "other");
		EngineLoop.Frame();
		Assert.Equal(525, Shown("CREDITS"));
		Assert.Equal(0, Logged("Application.OpenURL"));

		// A REVIEW reply to the game opens the store page and records the review as given.
		game.SendMessage("ResultConfirmView", "REVIEW");
		Assert.Equal(1, Logged("Application.OpenURL market://details?id=com.examplestudio.triple9"));
		Assert.Equal("True", PlayerPrefs.GetString("isReview1.0"));
	}

	[Fact]
	public void TapjoyCallbacksAnswerAnEmptyFyberUserId()
	{
		// The sample answers an empty Fyber user id.
		TapjoyRuntimeCallbacks callbacks = new TapjoyCallbacksSample();

		Assert.Equal("", callbacks.GetFyberUserId());
	}

	static readonly int[] zeros = { 0, 0, 0 };

	/// <summary>GetWin over the reels as a spin leaves them, given their top, middle and bottom rows.</summary>
	static int Win(GameObject game, int lines, int[] top, int[] middle, int[] bottom)
	{
		// Fills reel_item with one array per reel in top, middle, bottom order, sets the line
		// count, zeroes _win, then calls GetWin by message and reads _win back.
		Game script = game.GetComponent<Game>();
		FieldInfo Field(string name) => typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
		Field("_payline").SetValue(script, lines);
		Field("_win").SetValue(script, 0);
		Field("reel_item").SetValue(script, new[] { new[] { top[0], middle[0], bottom[0] }, new[] { top[1], middle[1], bottom[1] }, new[] { top[2], middle[2], bottom[2] } });
		game.SendMessage("GetWin");
		return (int)Field("_win").GetValue(script);
	}

	[Fact]
	public void PayTableOfTheActiveLines()
	{
		GameObject game = Launch();

		Assert.Equal(2000, Win(game, 1, zeros, new[] { 1, 1, 1 }, zeros));
		// Nine lines: three 1s pay 5000 on the middle row, and lines 6 and 7 read two 1s each.
		Assert.Equal(5020, Win(game, 9, zeros, new[] { 1, 1, 1 }, zeros));
		// Single-line examples on the middle row: 3,3,3 pays 40, 1,2,2 pays 300, 1,1,2 pays 900,
		// 3,4,5 pays 5, 1,0,1 pays 10 and 2,3,2 pays nothing.
		Assert.Equal(40, Win(game, 1, zeros, new[] { 3, 3, 3 }, zeros));
		Assert.Equal(300, Win(game, 1, zeros, new[] { 1, 2, 2 }, zeros));
		Assert.Equal(900, Win(game, 1, zeros, new[] { 1, 1, 2 }, zeros));
		Assert.Equal(5, Win(game, 1, zeros, new[] { 3, 4, 5 }, zeros));
		Assert.Equal(10, Win(game, 1, zeros, new[] { 1, 0, 1 }, zeros));
		Assert.Equal(0, Win(game, 1, zeros, new[] { 2, 3, 2 }, zeros));
		// Line 4 reads the rows bottom, middle, top; three lines leave it out.
		Assert.Equal(0, Win(game, 3, new[] { 0, 0, 2 }, new[] { 0, 2, 0 }, new[] { 2, 0, 0 }));
		// With four lines the diagonal of three 2s pays 100.
		Assert.Equal(100, Win(game, 4, new[] { 0, 0, 2 }, new[] { 0, 2, 0 }, new[] { 2, 0, 0 }));
	}

	[Theory]
	[InlineData(ShowResult.Finished, true)]
	[InlineData(ShowResult.Skipped, false)]
	[InlineData(ShowResult.Failed, false)]
	public void RewardOnlyForAVideoWatchedToTheEnd(ShowResult result, bool earned)
	{
		// The result is sent straight to HandleShowResult; only Finished brings up the earned
		// dialog.
		GameObject game = Launch();
		Tap("bt_free");

		game.SendMessage("HandleShowResult", result);
		EngineLoop.Frame();

		Assert.Equal(earned, Look.Contains("FREE CREDITS EARNED"));
	}
}
