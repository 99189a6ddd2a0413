// The scenes and prefabs of the game, as its missing Unity scene files and prefabs would hold them, with blank art.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// First is the scene a run opens on, Battle doubles as the battle builder's key, and Binding
	/// names the joystick-binding object that Bindings creates.
	/// </summary>
	public const string First = "LogoMovie";
	public const string Battle = "gameScene";
	public const string Binding = "BXJoystickBinding";

	/// <summary>
	/// Several names can share one builder, as both loading scenes do; "innings" sets
	/// GlobalData.pageIndex before building the menu so the menu opens on that page.
	/// </summary>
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
		{ "innings", () => { GlobalData.pageIndex = PageIndexEnum.SELECTGAMEINNINGSPAGE; Menu(); } },
		{ "versus", Versus },
	};

	/// <summary>Sets the engine up and loads the first scene.</summary>
	public static void Start(string first)
	{
		// Set before the first load so that every load by name goes through builders; a name with
		// no entry throws KeyNotFoundException.
		Engine.SceneBuilder = name => builders[name]();
		Engine.Build(Prefabs);
		Engine.LoadScene(first);
	}

	static void Logos()
	{
		Bindings();
		// Add's Fill gives the manager's empty public object fields child objects, which is how
		// logos.logo5 has a value for Child below.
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
		Add<AudioControl>(MainCamera());
		Bindings();
		GameScene menu = Add<GameScene>(new GameObject("GameScene"));
		Add<GameSetPage>(Child(menu.gameObject, "GameSetPage"));
		SelectGameLevelPage levels = menu.selectGameLevelPage;
		// Fill skips arrays, so P2Level is made here; the level fields are objects Fill already
		// created.
		levels.P2Level = new GameObject[20];
		// Fields level1 to level20 are found by name. For i = 0, level1 goes to (0,0,0) and the
		// child P2Level1 to (0,-0.3,0). A missing field makes GetField return null and the next
		// line throw.
		for (int i = 0; i < 20; i++)
		{
			((levelUImodel)typeof(SelectGameLevelPage).GetField("level" + (i + 1)).GetValue(levels)).transform.localPosition = new Vector3(i, 0, 0);
			levels.P2Level[i] = Child(levels.gameObject, "P2Level" + (i + 1));
			levels.P2Level[i].transform.localPosition = new Vector3(i, -0.3f, 0);
		}
	}

	static void BattleScene()
	{
		Add<ChuanSongCamera>(MainCamera());
		Bindings();
		Add<ShowCombatPage>(new GameObject("ShowCombatPage"));
		Add<Scene>(new GameObject("Scene"));
	}

	static void AllPass()
	{
		MainCamera();
		Bindings();
		RankingPage ranking = Add<RankingPage>(new GameObject("RankingPage"));
		// Five award paths per player: awardPath1 to awardPath5 and awardPath2P1 to awardPath2P5.
		for (int i = 1; i <= 5; i++)
		{
			Path(ranking.gameObject, "awardPath" + i);
			Path(ranking.gameObject, "awardPath2P" + i);
		}
	}

	/// <summary>The two-player versus HUD, made by its manager, with its clock.</summary>
	static void Versus()
	{
		MainCamera();
		Bindings();
		CombatVsPageManager.GetInstance();
	}

	static GameObject MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		// Z = -10 is the depth ChuanSongCamera keeps when it moves the camera.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<BMsoundManager>();
		return camera;
	}

	static void Bindings()
	{
		Add<BXJoystickBinding>(new GameObject(Binding));
	}

	/// <summary>
	/// Collider width of a map block, equal to the 0.72 cell spacing the tests' Tile uses.
	/// </summary>
	const float Tile = 0.72f;

	/// <summary>The prefabs the scripts load by path (gameDef's paths and the tables' ids), and the Spine data the pages wait on.</summary>
	static void Prefabs()
	{
		// TableManager loads its JSON tables on this first GetInstance; gameDef supplies every
		// prefab path.
		gameDef def = gameDef.GetInstance();
		TableManager tables = TableManager.GetInstance();
		foreach (ConstructionData c in tables.ConstructionDataTable.Values)
		{
			// A nonzero pairId makes a door, with tag men and a trigger box 1.4 deep. Any other
			// row is a solid block tagged map, 0.1 deep, at def.map_prefab plus its id.
			bool door = c.pairId != 0;
			GameObject tile = Prefab(def.map_prefab + c.id, door ? "men" : "map");
			BoxCollider box = Box(tile, Tile, door ? 1.4f : 0.1f, door);
			MapKuai kuai = tile.AddComponent<MapKuai>();
			if (door)
			{
				// The offset and the collider centre shift by the same 0.54, in opposite
				// directions.
				kuai._pianYi = -0.54f;
				box.center = new Vector3(0, 0.54f, 0);
			}
			// Each block's broken form sits at the same path plus _BAO.
			GameObject broken = Prefab(def.map_prefab + c.id + "_BAO", "Untagged");
			broken.AddComponent<SkeletonAnimation>();
			broken.AddComponent<MapKuaiZhaHui>();
		}
		foreach (string part in new[] { "301911", "301922" })
			Box(Prefab(def.map_prefab + part, "map"), Tile, 0.1f, false).gameObject.AddComponent<MapKuai>();
		foreach (SpiritData spirit in tables.SpiritDataTable.Values)
		{
			// Only gameDef's first and second player ids become players; every other spirit row
			// becomes a monster.
			if (spirit.id == def.firstPlayer || spirit.id == def.secondPlayer) PlayerPrefab(def.player_prefab + spirit.id, spirit.id);
			else MonsterPrefab(def.monester_prefab + spirit.id, spirit.id);
		}
		foreach (int id in tables.ItemDataTable.Keys)
		{
			GameObject item = Prefab(def.item_prefab + id, "item");
			item.AddComponent<MapKuai>();
			item.AddComponent<powerup>();
			Box(item, 0.4f, 1f, true);
		}
		// The root stays untagged; the child zhadan carries the tag, the fuse timer, the animation
		// and the trigger.
		GameObject bomb = Prefab(def.zhadan_prefab + "01", "Untagged");
		GameObject fuse = Child(bomb, "zhadan");
		fuse.tag = "zhadan";
		fuse.AddComponent<ZhaDanTime>();
		fuse.AddComponent<SkeletonAnimation>();
		Box(fuse, 0.6f, 1f, true);
		// Tag wuqi is what the tests' Flame helper searches for.
		GameObject flame = Prefab(def.zhadan_prefab + "02", "wuqi");
		flame.AddComponent<BaoZhaTime>();
		flame.AddComponent<SkeletonAnimation>();
		Box(flame, 0.5f, 1f, true);
		GameObject stars = Prefab(def.XingXing_prefab, "Untagged");
		stars.AddComponent<SkeletonAnimation>();
		stars.AddComponent<XingXing>();
		stars.AddComponent<AudioSource>();
		Prefab(def.round_prefab, "Untagged");

		CombatUI hud = Add<CombatUI>(Prefab(def.CombatOrdinaryPage_prefab, "Untagged"));
		// These four are children Fill made for the HUD's fields.
		foreach (GameObject lantern in new[] { hud.GoalSprite1, hud.GoalSprite2, hud.GoalSprite3, hud.GoalSprite4 }) lantern.AddComponent<UISprite>();
		foreach (string path in new[] { "BeganAniPath", "gressPath", "mushSpritePath", "effectPath" }) Path(hud.gameObject, path);
		Add<RedayBeganPage>(Child(hud.gameObject, "RedayBeganPage"));
		GameSetOnBattle pause = Add<GameSetOnBattle>(Prefab(def.GameSetOnBattle_prefab, "Untagged"));
		foreach (GameObject button in new[] { pause.MusicalGameObject, pause.SoundGameObject, pause.MenuGameObject }) button.AddComponent<MYScale>();
		Path(Add<GameOverPage>(Prefab(def.GameOverPage_prefab, "Untagged")).gameObject, "movePathd");
		Add<LoadingPageOnBattle>(Prefab(def.LoadingPage_prefab, "Untagged"));
		Add<CombatVsPageManager>(Prefab(def.CombatVsPageManager_prefab, "Untagged"));

		// Each animation gets a one-second length and one event raised at its end, which the Spine
		// stub plays in place of art.
		SkeletonAnimation.SetAnimationData("GaoXing", 1f, "gaoxingover");
		SkeletonAnimation.SetAnimationData("ChuanYueXiaoShi", 1f, "xiaoshiover");
		SkeletonAnimation.SetAnimationData("ChuanYueChuXian", 1f, "chuxianover");
		SkeletonAnimation.SetAnimationData("ZhengMianZou", 1f, "zou");
		SkeletonAnimation.SetAnimationData("ZhengMianZou2", 1f, "zhuan");
	}

	static GameObject Prefab(string path, string tag)
	{
		// The object is named after the last path segment and registered under the whole path:
		// "a/b/c" gives "c". With no slash, LastIndexOf is -1, so the whole path becomes the name.
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		go.tag = tag;
		Engine.RegisterPrefab(path, go);
		return go;
	}

	/// <summary>A player: child 0 its Spine body, whose child 0 is the bomb point, whose child 0 is the shield (off).</summary>
	static void PlayerPrefab(string path, int id)
	{
		GameObject player = Prefab(path, "Player");
		player.AddComponent<Player>()._playerId = id;
		Box(player, 0.5f, 0.2f, false);
		player.AddComponent<AudioSource>();
		player.AddComponent<audio>()._musicName = "";
		GameObject body = Child(player, "body");
		body.AddComponent<SkeletonAnimation>();
		// body, bombPoint and shield each sit at child 0 of their parent; the shield starts
		// inactive.
		Child(Child(body, "bombPoint"), "shield").SetActive(false);
	}

	/// <summary>A monster (or the gold coin 1013): drawn at Spine's 0.008 scale, which its walk flips.</summary>
	static void MonsterPrefab(string path, int id)
	{
		// Id 1013 is tagged jinbi and gets no Monster script.
		GameObject monster = Prefab(path, id == 1013 ? "jinbi" : "monster");
		monster.transform.localScale = new Vector3(0.008f, 0.008f, 0.008f);
		if (id != 1013) monster.AddComponent<Monster>()._id = id;
		monster.AddComponent<MapKuai>();
		monster.AddComponent<SkeletonAnimation>();
		monster.AddComponent<AudioSource>();
		// Local size is divided by the scale: 0.5 / 0.008 = 62.5, which at 0.008 scale is a
		// 0.5-unit trigger.
		Box(monster, 0.5f / 0.008f, 0.5f / 0.008f, true);
	}

	static BoxCollider Box(GameObject go, float width, float depth, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, width, depth);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A named iTween path of placeholder nodes on the object.</summary>
	static void Path(GameObject go, string name)
	{
		iTweenPath path = go.AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes.Add(new Vector3(0, 1, 0));
		path.nodes.Add(new Vector3(1, 1, 0));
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
		// Components from assemblies other than PageBase's come back unfilled.
		if (script.GetType().Assembly != typeof(PageBase).Assembly) return script;
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (f.GetValue(script) != null || (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
			// The child is named after the field, so it can be found by that name.
			GameObject child = Child(script.gameObject, f.Name);
			// Transform fields take the child's own transform, since every object already has one.
			// Other component types are added and filled in turn, so nested pages get their fields
			// too.
			f.SetValue(script, t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : (object)Fill(child.AddComponent(t)));
		}
		return script;
	}

	/// <summary>The screen as text: each active object with its position and what it shows.</summary>
	public static string Show()
	{
		// One line per active object: its name, its world position, then only the extras that
		// differ from a default.
		StringBuilder s = new StringBuilder("[" + Engine.CurrentScene + "]\n");
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			List<string> what = new List<string>();
			if (go.tag != "Untagged") what.Add("tag " + go.tag);
			if (go.transform.localScale != new Vector3(1, 1, 1)) what.Add("scale " + go.transform.localScale);
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) what.Add("label \"" + label.text + "\"");
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null) what.Add("sprite " + sprite.spriteName);
			UIScrollBar bar = go.GetComponent<UIScrollBar>();
			// Invariant culture keeps the decimal point a dot on any locale.
			if (bar != null) what.Add("value " + bar.value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			SkeletonAnimation spine = go.GetComponent<SkeletonAnimation>();
			if (spine != null) what.Add("animation " + spine.AnimationName);
			foreach (AudioSource audio in go.GetComponents<AudioSource>())
				if (audio.isPlaying) what.Add("playing" + (audio.clip == null ? "" : " " + audio.clip.name));
			s.Append("  " + go.name + " " + go.transform.position + (what.Count > 0 ? " " + string.Join(", ", what) : "") + "\n");
		}
		return s.ToString();
	}
}
