// The host's part: registers the scenes, loads "menu", then turns typed commands into frames,
// clicks, drags and the back key, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Loads look scenes up here by name, so this must run before the first Engine.Load.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["menu"] = Scenes.BuildMenu;
		Engine.scenes["MainGame"] = Scenes.BuildMainGame;
		Engine.scenes["gameHelp"] = Scenes.BuildGameHelp;
	}

	static void Main()
	{
		Register();
		Engine.Load("menu");
		string line, scene = "";
		do {
			// scene starts empty, so the first pass prints menu; after that it prints only when a
			// command's frames have loaded another scene.
			if (scene != Application.loadedLevelName)
				Console.WriteLine("[scene] " + (scene = Application.loadedLevelName));
			line = Console.ReadLine();
			string[] words = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) {
				Console.WriteLine("> " + line.Trim());
				Command(words);
			}
		} while (line != null);
	}

	/// <summary>
	/// A known command whose test fails falls through to the last branch, which prints usage only
	/// for fewer than two words or an unparsable wait.
	/// </summary>
	static void Command(string[] words)
	{
		float seconds;
		// Invariant culture parses "0.5" the same in any locale; Engine.Run rounds to frames of
		// 1/30 s, so wait 1 runs 30 frames and wait 0.01 runs none.
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Engine.Run(seconds);
		else if (words[0] == "back" && words.Length == 1)
			Engine.Key(KeyCode.Escape);
		else if (words[0] == "click" && words.Length == 2 && Active(words[1]))
			Engine.Click(GameObject.Find(words[1]));
		else if (words[0] == "drag" && words.Length == 3 && Active(words[1]) && Active(words[2]))
			Engine.Drag(GameObject.Find(words[1]), GameObject.Find(words[2]));
		else if (words[0] == "show" && words.Length == 2)
			Show(words[1]);
		else if (!new[] { "wait", "back", "click", "drag", "show" }.Contains(words[0]))
			Console.WriteLine("unknown command: " + words[0] + " (wait SECONDS, click NAME, drag NAME TARGET, back, show NAME)");
		else if (words.Length < 2 || words[0] == "wait")
			Console.WriteLine("usage: wait SECONDS, click NAME, drag NAME TARGET, back, show NAME");
	}

	static bool Active(string name)
	{
		if (GameObject.Find(name))
			return true;
		Console.WriteLine("no active object named " + name);
		return false;
	}

	static void Show(string name)
	{
		// Unlike Active's GameObject.Find, Engine.Find falls back to inactive objects, so show
		// also reports hidden ones.
		GameObject g = Engine.Find(name);
		if (!g) {
			Console.WriteLine("no object named " + name);
			return;
		}
		Text text = g.GetComponentInChildren<Text>();
		TextMesh mesh = g.GetComponentInChildren<TextMesh>();
		// UI Text wins over TextMesh; newlines are escaped to keep one report per line.
		string shown = text ? text.text : mesh ? mesh.text : null;
		Console.WriteLine(name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " at " + g.transform.position + (shown == null ? "" : " text \"" + shown.Replace("\n", "\\n") + "\""));
	}
}
