using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game from a scene as the start program does, each test on fresh statics, a fresh PlayerPrefs file and a fixed random seed.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Each test instance gets its own prefs file under a fresh Guid, so saved values never leak
	/// between tests; Dispose deletes it.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), "bomb-prefs-" + Guid.NewGuid() + ".json");

	protected GameTest()
	{
		Debug.Quiet = true;
		// A fixed seed makes every random choice in the game repeat from run to run.
		UnityEngine.Random.Source = new System.Random(7);
		UMGameAnalyticsLibForAndroid.UMGameAgent.calls.Clear();
		Restart();
	}

	static readonly List<KeyValuePair<FieldInfo, object>> statics = new List<KeyValuePair<FieldInfo, object>>();

	/// <summary>
	/// Runs each type's static constructor first, so the recorded values are the ones the game
	/// starts with.
	/// </summary>
	static GameTest()
	{
		foreach (Type t in typeof(PageBase).Assembly.GetTypes())
		{
			// Open generic types are skipped; their statics cannot be read without type arguments.
			if (t.ContainsGenericParameters) continue;
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		}
	}

	/// <summary>Like quitting and starting the game again: the game's statics as at its start; only PlayerPrefs remain.</summary>
	protected void Restart()
	{
		// Writes back the recorded reference only: an object mutated in place keeps its changes.
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, s.Value);
		Engine.Reset();
		// Set after Reset so the restarted game reads and writes this test's prefs file.
		Engine.PrefsFile = prefs;
	}

	protected void Start(string scene)
	{
		Scenes.Start(scene);
		Engine.Frame();
	}

	/// <summary>A gamepad message as the box sends it, then a frame.</summary>
	protected void Send(string message, int code, int player = 0)
	{
		// The payload is "code;player;0", e.g. "66;1;0" for code 66 from the second gamepad.
		GameObject.Find(Scenes.Binding).SendMessage(message, code + ";" + player + ";0");
		Engine.Frame();
	}

	protected void Press(int code, int player = 0)
	{
		Send("ReceiveAnyDownKey", code, player);
		Send("ReceiveAnyUpKey", code, player);
	}

	protected void Wait(float seconds) { Engine.Run(seconds); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	public void Dispose() { File.Delete(prefs); }
}
