// Drives the start program's scene for the tests: a data folder, the commands, and what they printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	static readonly TextWriter standard = Console.Out;
	readonly StringWriter output = new StringWriter();
	public readonly string Data;

	// A launch on the data folder (a new, empty one when none is given: a first launch), chance drawn from the seed;
	// signed out, the player declines the Play Games sign-in at launch (the start's --signed-out).
	public Play(string data = null, int seed = 1, bool signedOut = false)
	{
		Data = data ?? NewData();
		Console.SetOut(output);
		UnityEngine.Random.InitState(seed);
		Game.Start(Data, signedOut);
	}

	public static string NewData() => Path.Combine(Path.GetTempPath(), "cricket-test-" + Guid.NewGuid().ToString("N"));

	// A data folder whose player has picked a team and finished the tutorial, with the given prefs besides.
	public static string Returning(params (string key, int value)[] prefs)
	{
		string data = NewData();
		Directory.CreateDirectory(data);
		Engine.DataPath = data;
		Engine.Clear();
		PlayerPrefs.SetInt("isTeamSelection_champions", 1);
		PlayerPrefs.SetInt("TutorialDone", 1);
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		PlayerPrefs.Save();
		return data;
	}

	// Runs the commands; answers what they printed.
	public string Do(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) Game.Run(command);
		return output.ToString().Substring(start);
	}

	public string Screen() => Do("screen");

	public string Output => output.ToString();

	public void Dispose() => Console.SetOut(standard);
}
