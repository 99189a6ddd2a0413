/*
 * Provides one lazily created shared set of game constants: Resources prefab paths, tile sizes and
 * player ids. dropItemLevel pairs an id with a count.
 */
using UnityEngine;



public class dropItemLevel {
	public int id ;
	public int count;
}

public class gameDef {
	private static gameDef instance;


	public string zhadan_prefab = "Art/Prefab/wuqi/wuqi";
	public string round_prefab = "Art/Prefab/round/round";
	public string map_prefab = "Art/Prefab/map/kuai/map";
	public string player_prefab = "Art/Prefab/Player/Player";
	public string monester_prefab = "Art/Prefab/monster/map";
	public string item_prefab = "Art/Prefab/map/item/item";
	/// <summary>
	/// Resources.Load takes paths like these, relative to a Resources folder and without a file
	/// extension.
	/// </summary>
	public string CombatOrdinaryPage_prefab = "GameUI/UIPagePrefab/CombatOrdinaryPage";
	public string LoadingPage_prefab = "GameUI/UIPagePrefab/LoadingPageOnBattle";
	public string CombatVsPageManager_prefab = "GameUI/UIPagePrefab/CombatVSPage";
	public string GameSetOnBattle_prefab = "GameUI/UIPagePrefab/GameSetOnBattle" ;
	public string GameOverPage_prefab = "GameUI/UIPagePrefab/GameOverPage";
	public string XingXing_prefab = "Art/Prefab/XingXing/XingXing";

	public float kuaiSize = 0.72f;
	/// <summary>
	/// This value equals half of kuaiSize (0.72 / 2 = 0.36), so changing one means changing the
	/// other.
	/// </summary>
	public float halfKuaiSize = 0.36f;
	public float kuaiPixelSize = 72;

	public int addHpBonusCount = 20000;

	/// <summary>
	/// These ids match the keys CombatVsPageManager uses to find players in SceneManager's _player
	/// table.
	/// </summary>
	public int firstPlayer = 1001;
	public int secondPlayer = 1002;

	public static gameDef GetInstance () {
		if (instance == null) {
			instance = new gameDef();
		}
		return instance;
	}
}
