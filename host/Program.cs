// The start: builds the first scene, then runs frames and feeds the box's gamepad messages, keys and clicks read from stdin.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string first = Scenes.First;
		Engine.PrefsFile = "playerprefs.json";
		// Arguments are read as flag and value pairs, and a lone last word is ignored, so
		// "--scene" with nothing after it leaves the first scene unchanged.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") first = args[i + 1];
			else if (args[i] == "--prefs") Engine.PrefsFile = args[i + 1];
			else if (args[i] == "--gamepads") Engine.Gamepads = int.Parse(args[i + 1]);
			else { Console.Error.WriteLine("usage: Host [--scene NAME] [--prefs FILE] [--gamepads N]"); return 2; }
		}
		Scenes.Start(first);
		// One frame runs before any command, so the new scene's Start methods have run by the time
		// the first line is read.
		Engine.Frame();
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines, and lines whose first word starts with #, are skipped without being
			// echoed.
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			Do(w);
		}
		return 0;
	}

	static void Do(string[] w)
	{
		// The player word is optional and defaults to "0", so "down x" sends the argument "x;0;0".
		string player = w.Length > 2 ? w[2] : "0";
		switch (w[0])
		{
			case "down": Gamepad("ReceiveAnyDownKey", w[1] + ";" + player + ";0"); break;
			case "up": Gamepad("ReceiveAnyUpKey", w[1] + ";" + player + ";0"); break;
			case "press":
				Gamepad("ReceiveAnyDownKey", w[1] + ";" + player + ";0");
				Gamepad("ReceiveAnyUpKey", w[1] + ";" + player + ";0");
				break;
			case "axis": Gamepad("ReceiveAnyAxis", w[1] + ";" + w[2] + ";" + (w.Length > 3 ? w[3] : "0")); break;
			case "key": Engine.PressKey(w[1]); Engine.Frame(); Engine.Frame(); break;
			case "click": Engine.Click(string.Join(" ", w, 1, w.Length - 1)); Engine.Frame(); break;
			case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "show": Console.Write(Scenes.Show()); break;
			default: Console.Error.WriteLine("unknown command: " + w[0]); break;
		}
	}

	/// <summary>A message from the box to the gamepad binding object, then a frame.</summary>
	static void Gamepad(string message, string arg)
	{
		GameObject binding = GameObject.Find(Scenes.Binding);
		// Without a binding object the message is dropped, but the frame still runs.
		if (binding != null) binding.SendMessage(message, arg);
		Engine.Frame();
	}
}
