// The scenes and prefabs of the game, as its missing Unity scene files and prefabs would hold them, with blank art.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Scenes
{
	public const string First = "LogoMovie";
	public const string Battle = "gameScene";
	public const string Binding = "BXJoystickBinding";

	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
	{
		{ "LogoMovie", () => Add<LogoMovie>(new GameObject("LogoMovie")) },
		{ "LogoMovieZalsaRen", () => Add<LogoMovieZalsaRen>(new GameObject("LogoMovieZalsaRen")) },
		{ "VeldaviaLogoScene", () => Add<LogoVeldaVia>(new GameObject("LogoVeldaVia")) },
		{ "ZalsaRenLogoScene", Logos },
		{ "loadingMainMenu", Loading },
		{ "loadingScene", Loading },
		{ "bomberman", Menu },
		{ Battle, BattleScene },
		{ "allPass", AllPass },
	};

	/// <summary>Sets the engine up and loads the first scene.</summary>
	public static void Start(string first)
	{
		Engine.SceneBuilder = name => builders[name]();
		Engine.Build(Prefabs);
		Engine.LoadScene(first);
	}

	static void Logos()
	{
		Bindings();
		LogoManage logos = Add<LogoManage>(new GameObject("LogoManage"));
		logos.channelId = "tvbox";
		Add<LogoStrkey>(Child(logos.logo5, "pressKey"));
	}

	static void Loading()
	{
		Add<LoadingPage>(new GameObject("LoadingPage"));
	}

	static void Menu()
	{
		MainCamera();
		Add<AudioControl>(GameObject.Find("Main Camera"));
		Bindings();
		Add<GameScene>(new GameObject("GameScene"));
	}

	static void BattleScene()
	{
		Add<CameraCCCC>(MainCamera());
		Bindings();
		Add<ShowCombatPage>(new GameObject("ShowCombatPage"));
		Add<Scene>(new GameObject("Scene"));
	}

	static void AllPass()
	{
		MainCamera();
		Bindings();
		Add<RankingPage>(new GameObject("RankingPage"));
	}

	static GameObject MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<BMsoundManager>();
		return camera;
	}

	static void Bindings()
	{
		Add<BXJoystickBinding>(new GameObject(Binding));
	}

	static void Prefabs()
	{
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Adds a script and fills its empty public object fields as the inspector would: each with a fresh child object of the field's type.</summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)Fill(go.AddComponent(typeof(T)));
	}

	static Component Fill(Component script)
	{
		if (script.GetType().Assembly != typeof(PageBase).Assembly) return script;
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (f.GetValue(script) != null || (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
			GameObject child = Child(script.gameObject, f.Name);
			f.SetValue(script, t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : (object)Fill(child.AddComponent(t)));
		}
		return script;
	}

	/// <summary>The screen as text: each active object that shows something, with its position.</summary>
	public static string Show()
	{
		StringBuilder s = new StringBuilder("[" + Engine.CurrentScene + "]\n");
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			List<string> what = new List<string>();
			if (go.tag != "Untagged") what.Add("tag " + go.tag);
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) what.Add("label \"" + label.text + "\"");
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null) what.Add("sprite " + sprite.spriteName);
			if (what.Count > 0) s.Append("  " + go.name + " " + go.transform.position + " " + string.Join(", ", what) + "\n");
		}
		return s.ToString();
	}
}
