/*
 * BattleTest gives battle tests a way in. Battle opens the menu, sets SceneManager as level select
 * would and loads the battle scene. The other helpers put players on grid cells, lay bombs, plant
 * flames, hold keys, and read labels, animations and flames. BattleTests then plays whole flows
 * through these helpers: walking and scoring with bombs, monsters, lanterns and the base, lives
 * and game over, and doors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Battles started as level select starts them, and a player who can be put on a tile.</summary>
public abstract class BattleTest : GameTest
{
	protected static SceneManager Sm { get { return SceneManager.GetInstance(); } }

	/// <summary>Level select sets the players and the level, the battle scene loads, its HUD intro plays out.</summary>
	protected void Battle(int level, bool two = false)
	{
		// Sm's flags are set after the menu loads and before the battle scene; Wait(3) lets the
		// HUD intro finish.
		Start("bomberman");
		Sm.doublePlayer = two;
		Sm.LevelId = level;
		Application.LoadLevel(Scenes.Battle);
		Wait(3);
	}

	protected static Player P(int id = 1001) { return Sm._player[id].GetComponent<Player>(); }

	/// <summary>
	/// Row 5, col 7 is the origin and each cell is 0.72 wide; higher-numbered rows sit nearer the
	/// camera. Tile(1,13) = (4.32, 2.88, -0.6).
	/// </summary>
	protected static Vector3 Tile(int row, int col) { return new Vector3((col - 7) * 0.72f, (5 - row) * 0.72f, -(row * 0.5f + 0.1f)); }

	/// <summary>The player stands on the tile (as if walked there), presses A and steps to the safe tile.</summary>
	protected void Lay(int row, int col, int safeRow = 1, int safeCol = 1, int id = 1001)
	{
		P(id).transform.position = Tile(row, col);
		// id - 1001 gives the player index; the player is then moved straight to the safe tile,
		// not walked there.
		Press(96, id - 1001);
		P(id).transform.position = Tile(safeRow, safeCol);
	}

	protected static bool Flame(int row, int col)
	{
		Vector3 t = Tile(row, col);
		// Matches active wuqi objects within 0.1 of the tile in x and y; z is ignored.
		return Engine.Objects.Any(o => o.CompareTag("wuqi") && o.activeInHierarchy && Mathf.Abs(o.transform.position.x - t.x) < 0.1f && Mathf.Abs(o.transform.position.y - t.y) < 0.1f);
	}

	protected static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }

	protected static string Animation(Player p) { return p.transform.GetChild(0).GetComponent<SkeletonAnimation>().AnimationName; }

	/// <summary>
	/// First throws if no monster with that id is left.
	/// </summary>
	protected static Monster Monster(int id) { return Sm._MosterList.Select(m => m.GetComponent<Monster>()).First(m => m._id == id); }

	/// <summary>A blast's flame, owned by player 1001, where the target stands.</summary>
	protected static void Burn(Component target)
	{
		GameObject flame = (GameObject)Object.Instantiate(Resources.Load(gameDef.GetInstance().zhadan_prefab + "02"));
		flame.transform.position = target.transform.position;
		flame.GetComponent<BaoZhaTime>()._playerId = 1001;
		// One frame lets the flame act before the caller checks.
		flame.GetComponent<BaoZhaTime>().StartBaoZha(new Postion { flg = 1 });
		Engine.Frame();
	}

	protected void Hold(int code, float seconds, int player = 0)
	{
		Send("ReceiveAnyDownKey", code, player);
		Wait(seconds);
		Send("ReceiveAnyUpKey", code, player);
	}
}

public class BattleTests : BattleTest
{
	[Fact]
	public void PlayerWalksTheMazeAndHisBombBreaksABrickForScore()
	{
		Start(Scenes.Battle);
		Transform p = P().transform;
		Hold(22, 1);
		// -4.32 is column 1's x: (1 - 7) × 0.72.
		Assert.Equal(-4.32f, p.position.x, 2);
		Assert.Equal(new[] { "3", "1", "1", "1", "0" }, new[] { "P1LifeLabel", "P1ZhaDanLabel", "P1FirepowerLabel", "P1SpeedLabel", "P1ScoreLabel" }.Select(Label));
		Wait(2);
		Send("ReceiveAnyAxis", 1);
		Wait(3);
		Send("ReceiveAnyAxis", 0);
		// This is about column 4, whose x is -2.16.
		Assert.InRange(p.position.x, -2.3f, -2f);
		Press(96);
		Hold(21, 0.5f);
		Press(96);
		// The second press adds nothing, as the bomb label reads 1.
		Assert.Single(Sm._zhandanList);
		Hold(20, 1);
		Wait(3);
		Assert.Null(Sm.GameObjectZheDangList[1, 5]);
		Assert.Equal("100", Label("P1ScoreLabel"));
	}

	[Fact]
	public void MonstersWalkClearOfWallsAndAFlameKillsOneForItsBombOwnersScore()
	{
		Battle(3, true);
		Transform walker = Monster(1003).transform;
		Vector3 start = walker.position;
		for (int f = 0; f < 300; f++)
		{
			Engine.Frame();
			// Inverts Tile using the monster's 0.18 offset: y 1.26 gives row 3, and x -3.6 gives
			// col 2.
			int row = (int)System.Math.Round(5 - (walker.position.y + 0.18f) / 0.72f), col = (int)System.Math.Round(walker.position.x / 0.72f + 7);
			Assert.True(Sm.isMoveZheDang(row, col));
		}
		Assert.NotEqual(start, walker.position);
		Monster flower = Monster(1009);
		Lay(5, 5, 1, 1, 1002);
		Wait(3.5f);
		Lay(5, 5, 1, 1, 1002);
		int score = int.Parse(Label("P2ScoreLabel"));
		Wait(5);
		// Player 2's bomb kills flower 1009, which gives him 500 points and player 1 none, and
		// leaves 3 monsters.
		Assert.Equal(score + 500, int.Parse(Label("P2ScoreLabel")));
		Assert.Equal("0", Label("P1ScoreLabel"));
		Assert.False(flower);
		Assert.Equal("3", Label("GuaiNumLabel"));
	}

	[Fact]
	public void LanternsOutThenTheMainBaseBlastedWinsTheLevel()
	{
		Battle(1);
		Lay(1, 13);
		Wait(3.5f);
		Lay(7, 1);
		Wait(3.5f);
		// Two lanterns out show the meideng sprite; blasting the base at (7,12) then brings the
		// GaoXing animation.
		Assert.Equal(new[] { "meideng", "meideng" }, new[] { "GoalSprite1", "GoalSprite2" }.Select(n => Find(n).GetComponent<UISprite>().spriteName));
		Lay(7, 12);
		Wait(4);
		Assert.Equal("GaoXing", Animation(P()));
		Wait(6.5f);
		Assert.Contains(Engine.Objects, o => o.CompareTag("jinbi"));
		// The clock counts down one per second. The level end then logs FinishLevel for level 1
		// and raises maxLevel1 to 2.
		int left = int.Parse(Label("timeLabel"));
		Assert.InRange(left, 16, 20);
		Wait(3);
		Assert.Equal(left - 3, int.Parse(Label("timeLabel")));
		Wait(20);
		Assert.Contains(UMGameAnalyticsLibForAndroid.UMGameAgent.calls, c => c.name == "FinishLevel" && (string)c.args[0] == "1");
		Wait(3);
		Assert.Equal("bomberman", Engine.CurrentScene);
		Assert.Equal(2, PlayerPrefs.GetInt("maxLevel1"));
	}

	[Fact]
	public void FlamesAndMonstersTakeLivesAndTheLastOneOpensTheGameOverPage()
	{
		PlayerPrefs.SetString("1001PayerLifeFalse", "2");
		Battle(1);
		Lay(1, 1, 1, 1);
		Wait(3.2f);
		Assert.Equal("1", Label("P1LifeLabel"));
		Wait(5);
		Assert.True(Find("shield"));
		// Touching a monster while shielded costs nothing; after the shield ends, the same touch
		// takes the last life.
		P().transform.position = Monster(1003).transform.position;
		Wait(0.2f);
		Assert.Equal("1", Label("P1LifeLabel"));
		Wait(3);
		P().transform.position = Monster(1003).transform.position;
		Wait(3.5f);
		Assert.True(Find("GameOverPage(Clone)"));
	}

	[Fact]
	public void EnteringADoorTakesCameraAndPlayerToItsPair()
	{
		Battle(2);
		Hold(22, 1.3f);
		Wait(2.5f);
		// 10.8 is 15 cells of 0.72, and 7.2 is 10 cells.
		Assert.Equal(10.8f, Find("Main Camera").transform.position.x, 2);
		Assert.Equal(7.2f, P().transform.position.x, 2);
		Assert.Equal(SceneStateEnum.SCENESTATE_RUN, Sm.GameSceneState);
	}
}
