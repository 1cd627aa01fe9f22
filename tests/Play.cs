using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test's world: empty, with its own prefs file and cache folder, and the log captured. The game
/// is launched through the start's scene and driven through the player loop.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string folder = Directory.CreateTempSubdirectory("slots-").FullName;
	readonly TextWriter error = Console.Error;
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		PlayerPrefs.path = Path.Combine(folder, "prefs.json");
		Application.temporaryCachePath = Path.Combine(folder, "cache");
		Console.SetError(log);
	}

	protected GameObject Launch()
	{
		EngineLoop.Reset();
		GameObject game = Scene.Load();
		EngineLoop.Frame();
		return game;
	}

	protected void Tap(string name)
	{
		GameObject button = Scene.Button(name);
		Assert.True(button != null, "no button " + name + " on the screen:\n" + Look);
		EngineLoop.Tap(button);
		EngineLoop.Frame();
	}

	protected static string Look => string.Join("\n", Scene.Look());

	/// <summary>The number shown beside a label, as in "888,888,888 | 500 | CREDITS".</summary>
	protected static int Shown(string label)
	{
		string line = Scene.Look().First(l => l.EndsWith(" | " + label));
		string[] parts = line.Split(" | ");
		return int.Parse(parts[parts.Length - 2], System.Globalization.NumberStyles.AllowThousands);
	}

	protected int Logged(string text) => log.ToString().Split('\n').Count(l => l.Contains(text));

	public void Dispose()
	{
		Console.SetError(error);
		Directory.Delete(folder, true);
	}
}
