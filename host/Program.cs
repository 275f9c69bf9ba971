// The start: builds the scene on a data folder, then runs frames of simulated time (60 a second) and takes a
// player's commands, one per line, from a script file or standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	const float Frame = 1 / 60f;

	// A fresh scene on the data folder (created if missing; an empty folder is a first launch); signed out, the player
	// declines the Play Games sign-in at launch.
	public static void Start(string dataDir, bool signedOut = false)
	{
		Directory.CreateDirectory(dataDir);
		Engine.DataPath = dataDir;
		Engine.Clear();
		Prime31.PlayGameServices.DeclineSignIn = signedOut;
		Engine.SetScreen(Scene.Width, Scene.Height);
		Scene.Build();
	}

	// Runs one command, echoed as "> command" before its output (blank lines and # comments are skipped). False
	// once the command was quit.
	public static bool Run(string command)
	{
		string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		Console.WriteLine("> " + command);
		var centre = new Vector3(Scene.Width / 2, Scene.Height / 2, 0);
		try
		{
			return Command(words, command, centre);
		}
		catch (FormatException)
		{
			Console.WriteLine("not a number in: " + command);
			return true;
		}
	}

	static bool Command(string[] words, string command, Vector3 centre)
	{
		switch (words[0])
		{
			case "wait":
				Wait(words.Length > 1 ? Number(words[1]) : 1);
				break;
			case "tap":
				Vector3 point = words.Length > 2 ? new Vector3(Number(words[1]), Number(words[2]), 0) : centre;
				Engine.MouseDown(point);
				Step();
				Engine.MouseUp(point);
				Step();
				break;
			case "swipe":
				Vector3 end = centre + (words.Length > 2 ? new Vector3(Number(words[1]), Number(words[2]), 0) : new Vector3(0, Scene.Height / 3, 0));
				Engine.MouseDown(centre);
				Step();
				Engine.MouseMove(end);
				Step();
				Engine.MouseUp(end);
				Step();
				break;
			case "shake":
				Engine.Accelerate(new Vector3(0, 3, 0));
				Step();
				Engine.Accelerate(Vector3.zero);
				Step();
				break;
			case "back":
				Engine.KeyDown(KeyCode.Escape);
				Step();
				break;
			case "click":
				Click(command.Substring(command.IndexOf("click") + 5).Trim());
				break;
			case "pause":
				Engine.SendApplicationPause(true);
				break;
			case "resume":
				Engine.SendApplicationPause(false);
				break;
			case "screen":
				foreach (GameObject root in Engine.Roots())
					foreach (string line in Shown(root, "")) Console.WriteLine(line);
				foreach (string label in GUI.labels) Console.WriteLine("label \"" + Escape(label) + "\"");
				break;
			case "quit":
				Engine.SendApplicationQuit();
				return false;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	public static void Wait(float seconds)
	{
		for (int frames = (int)Math.Round(seconds / Frame); frames > 0; frames--) Step();
	}

	static void Step() => Engine.Step(Frame);

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	// Presses the button of the active object of that name, then runs a frame.
	static void Click(string name)
	{
		Button button = Find(Engine.Roots(), name);
		if (button == null)
		{
			Console.WriteLine("no active button " + name);
			return;
		}
		if (!button.interactable || !button.enabled) Console.WriteLine("button " + name + " does not respond");
		button.Press();
		Step();
	}

	static Button Find(List<GameObject> objects, string name)
	{
		foreach (GameObject gameObject in objects)
		{
			if (!gameObject.activeInHierarchy) continue;
			if (gameObject.name == name && gameObject.GetComponent<Button>() != null) return gameObject.GetComponent<Button>();
			var children = new List<GameObject>();
			foreach (Transform child in gameObject.transform) children.Add(child.gameObject);
			Button found = Find(children, name);
			if (found != null) return found;
		}
		return null;
	}

	// The lines of an active object and its children, indented by depth: its text, sprite and button, and the
	// objects above what is shown. UI off the screen, scaled to nothing or faded out is not shown.
	static List<string> Shown(GameObject gameObject, string indent)
	{
		var lines = new List<string>();
		Vector3 scale = gameObject.transform.lossyScale;
		if (!gameObject.activeSelf || scale.x == 0 || scale.y == 0) return lines;
		foreach (Transform child in gameObject.transform) lines.AddRange(Shown(child.gameObject, indent + "  "));
		string own = "";
		Vector3 position = gameObject.transform.position;
		if (!(gameObject.transform is RectTransform) || position.x >= 0 && position.x < Scene.Width && position.y >= 0 && position.y < Scene.Height)
		{
			var text = gameObject.GetComponent<Text>();
			if (text != null && text.enabled && text.color.a > 0 && !string.IsNullOrEmpty(text.text)) own += " \"" + Escape(text.text) + "\"";
			var mesh = gameObject.GetComponent<TextMesh>();
			if (mesh != null && !string.IsNullOrEmpty(mesh.text)) own += " \"" + Escape(mesh.text) + "\"";
			var image = gameObject.GetComponent<Image>();
			if (image != null && image.enabled && image.color.a > 0 && image.sprite != null) own += " [" + image.sprite.name + "]";
			var sprite = gameObject.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled && sprite.sprite != null) own += " [" + sprite.sprite.name + "] at " + Place(position);
			var button = gameObject.GetComponent<Button>();
			if (button != null && button.enabled) own += " (button)";
		}
		if (own != "" || lines.Count > 0) lines.Insert(0, indent + gameObject.name + own);
		return lines;
	}

	static string Escape(string text) => text.Replace("\n", "\\n");

	static string Place(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", p.x, p.y, p.z);
}

public static class Program
{
	// Arguments: [--data DIR] [--signed-out] [SCRIPT]
	public static int Main(string[] args)
	{
		string data = "data", script = null;
		bool signedOut = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--signed-out") signedOut = true;
			else script = args[i];
		}
		Game.Start(data, signedOut);
		TextReader input = script == null ? Console.In : new StreamReader(script);
		string line;
		while ((line = input.ReadLine()) != null)
			if (!Game.Run(line.Trim())) break;
		return 0;
	}
}
