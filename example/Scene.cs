// The start: does the engine's part for the game's scripts. Load builds what the game's scene holds;
// Main runs the player loop and reads typed commands, with `wait` taking real time as frames do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TapjoyUnity.Internal;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	const string COMMANDS = "commands: tap NAME | wait SECONDS | pause | resume | look | quit";

	/// <summary>The scene's objects, with the game's inspector values set before Awake, as a scene load does.</summary>
	public static GameObject Load()
	{
		GameObject gameObject = new GameObject("GameObject");
		gameObject.SetActive(false);
		Game game = gameObject.AddComponent<Game>();
		gameObject.AddComponent<GoogleMobileAdsScript>();
		game.buttonSound = Clip("button");
		game.stopSound = Clip("stop");
		game.winSound = Clip("win");
		game.loseSound = Clip("lose");
		game.creditSound = Clip("credit");
		game.reelSound = new[] { Clip("reel_1"), Clip("reel_2"), Clip("reel_3"), Clip("reel_4") };
		typeof(Game).GetField("androidGameId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, "UNITY_ADS_GAME_ID_PLACEHOLDER");

		new GameObject("GameView");
		new GameObject("FreeView");
		new GameObject("BannerView");
		new GameObject("TapjoyUnity").AddComponent<TapjoyUnityInit>();
		gameObject.SetActive(true);
		return gameObject;
	}

	static AudioClip Clip(string name) => Resources.Load<AudioClip>("Sounds/" + name);

	/// <summary>Active and inside the screen, which is 1136 high and as wide as the screen's aspect gives.</summary>
	static bool OnScreen(GameObject obj)
	{
		Vector3 position = Vector3.zero;
		for (Transform t = obj.transform; t != null; t = t.parent)
		{
			position = t.localPosition + new Vector3(position.x * t.localScale.x, position.y * t.localScale.y);
		}
		return obj.activeInHierarchy && Math.Abs(position.x) < 568f * Screen.width / Screen.height && Math.Abs(position.y) < 568f;
	}

	static IEnumerable<GameObject> Below(GameObject top) => EngineLoop.Below(top.transform).Select(t => t.gameObject);

	static bool InButton(GameObject obj) => obj.GetComponent<Button>() || (obj.transform.parent != null && InButton(obj.transform.parent.gameObject));

	static string Text(GameObject obj) => Regex.Replace(obj.GetComponent<Text>()?.text ?? "", @"\s+", " ").Trim();

	static string Label(GameObject button) => string.Join(" | ", Below(button).Select(Text).Where(t => t != ""));

	static string Key(GameObject button) => button.name != "New Game Object" ? button.name : button.GetComponent<Image>().sprite?.name;

	static List<GameObject> Shown() => EngineLoop.Objects().Where(OnScreen).ToList();

	/// <summary>The newest button on the screen with that object name, sprite name or label text.</summary>
	public static GameObject Button(string name) => Shown().Where(o => o.GetComponent<Button>()).OrderByDescending(o => o.GetInstanceID())
		.FirstOrDefault(b => b.name == name || b.GetComponent<Image>().sprite?.name == name || Below(b).Select(Text).Contains(name));

	/// <summary>The texts on the screen, those of one parent on a line, then the buttons one can tap.</summary>
	public static IEnumerable<string> Look()
	{
		List<GameObject> shown = Shown();
		foreach (IGrouping<Transform, GameObject> group in shown.Where(o => Text(o) != "" && !InButton(o)).GroupBy(o => o.transform.parent))
		{
			yield return string.Join(" | ", group.Select(Text));
		}
		foreach (GameObject button in shown.Where(o => o.GetComponent<Button>()))
		{
			string label = Label(button);
			yield return "button " + Key(button) + (label == "" ? "" : ": " + label) + (button.GetComponent<Button>().interactable ? "" : " (disabled)");
		}
	}

	public static void Main()
	{
		Load();
		EngineLoop.Frame();
		Console.WriteLine(COMMANDS);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "tap":
					GameObject button = Button(argument);
					if (button == null)
					{
						Console.WriteLine("no button " + argument + " on the screen");
						break;
					}
					EngineLoop.Tap(button);
					EngineLoop.Frame();
					break;
				case "wait":
					EngineLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture), realTime: true);
					break;
				case "pause":
					EngineLoop.ApplicationPause(true);
					break;
				case "resume":
					EngineLoop.ApplicationPause(false);
					EngineLoop.Frame();
					break;
				case "look":
					foreach (string text in Look()) Console.WriteLine(text);
					break;
				case "quit":
					return;
				case "":
					break;
				default:
					Console.WriteLine(COMMANDS);
					break;
			}
		}
	}
}
