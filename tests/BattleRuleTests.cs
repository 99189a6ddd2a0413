/*
 * Checks battle rules on levels started through BattleTest's helpers: how far a flame reaches and
 * what stops it, chain blasts, item maxima, hp lost before lives, lives earned from score, and
 * two-player game over. It also covers progress loss, lanterns and the base, doors, and monsters
 * and bosses. Wait lengths are picked to land past the fuses, animations and revivals each
 * assertion depends on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleRuleTests : BattleTest
{
	PlayerInfo Info(int id = 1001) { return P(id)._playerInfo; }

	/// <summary>A broken brick holding the item, where the player stands; he picks the item up.</summary>
	void Drop(int item)
	{
		// The brick sits 0.2 above the player and is broken at once; Wait(0.7f) gives the player
		// time to take its item.
		MapKuai brick = new GameObject("brick").AddComponent<MapKuai>();
		brick.transform.position = P().transform.position + new Vector3(0, 0.2f, 0);
		brick._itemid = item;
		brick.MapSrcLevel = new mapSrcLevel();
		brick.ZhaHui(-1, -1);
		Wait(0.7f);
	}

	[Fact]
	public void BlastReachesTheFlameLengthAndStopsAtWallsAndBricks()
	{
		Battle(1);
		Info().Firepower = 3;
		Lay(1, 2, 3, 1);
		Wait(3.2f);
		// Firepower 3 from (1,2) flames only cols 1 to 4 of row 1; half a second later the
		// obstacle at (1,5) is gone.
		Assert.True(Flame(1, 1) && Flame(1, 2) && Flame(1, 3) && Flame(1, 4));
		Assert.False(Flame(2, 2) || Flame(3, 2) || Flame(1, 5) || Flame(1, 6));
		Wait(0.5f);
		Assert.Null(Sm.GameObjectZheDangList[1, 5]);
	}

	[Fact]
	public void ABombInTheWayStopsABlastAndGoesOffWithIt()
	{
		Battle(1, true);
		Info().Firepower = 3;
		Lay(1, 1, 5, 3);
		Wait(1);
		// Player 2's bomb, laid 1 s after player 1's, is gone 3.1 s after the first, so that blast
		// set it off. Its own flame reaches (1,3) but not (1,4).
		Lay(1, 2, 5, 1, 1002);
		Wait(2.1f);
		Assert.Empty(Sm._zhandanList);
		Assert.True(Flame(1, 3) && Flame(3, 1));
		Assert.False(Flame(1, 4));
	}

	[Fact]
	public void ItemsRaiseBombsFlameSpeedAndHpUpToTheirMaxima()
	{
		Battle(1);
		// Seventeen pickups, more of each kind than the maxima allow; each picked item leaves
		// _itemList.
		foreach (int item in new[] { 2001, 2001, 2001, 2001, 2001, 2002, 2002, 2002, 2002, 2002, 2003, 2003, 2003, 2003, 2004, 2004, 2004 }) Drop(item);
		Assert.Equal(new[] { "5", "5", "4" }, new[] { "P1ZhaDanLabel", "P1FirepowerLabel", "P1SpeedLabel" }.Select(Label));
		Assert.Equal(3f, Info().PlayerSpeed);
		Assert.Equal(3, Info().PlayerHP);
		Assert.Empty(Sm._itemList);
	}

	[Fact]
	public void AFlameTakesHpFirstThenALifeWithAPowerUpAndTheRevivedPlayerIsShielded()
	{
		Battle(1);
		Drop(2004);
		Drop(2001);
		// The player lays on his own tile and stays. The first hit leaves hp 1 with lives still 3;
		// the second costs a life and the bomb count drops back to 1.
		Lay(1, 1, 1, 1);
		Wait(3.2f);
		Assert.Equal(1, Info().PlayerHP);
		Assert.Equal("3", Label("P1LifeLabel"));
		Lay(1, 1, 1, 1);
		Wait(3.2f);
		Assert.Equal(new[] { "2", "1" }, new[] { "P1LifeLabel", "P1ZhaDanLabel" }.Select(Label));
		Assert.Equal("PaoHui", Animation(P()));
		Wait(5);
		Assert.Equal(1, Info().PlayerHP);
		Assert.True(Find("shield"));
		Wait(3);
		Assert.False(Find("shield"));
	}

	[Fact]
	public void EveryTwentyThousandPointsGiveALife()
	{
		Battle(1);
		// Adding 19999 and then 1 crosses 20000 and adds a life. Another 19999 only reaches 39999,
		// so lives stay at 4.
		Sm.AddPlayerBonusPoints(1001, 19999);
		Assert.Equal("3", Label("P1LifeLabel"));
		Sm.AddPlayerBonusPoints(1001, 1);
		Assert.Equal(new[] { "4", "20000" }, new[] { "P1LifeLabel", "P1ScoreLabel" }.Select(Label));
		Sm.AddPlayerBonusPoints(1001, 19999);
		Assert.Equal("4", Label("P1LifeLabel"));
	}

	[Fact]
	public void InTwoPlayerPlayTheGameIsOverOnlyWhenBothHaveNoLifeLeft()
	{
		// Each player's stored value is "1", so one hit removes player 1 while player 2 keeps the
		// game going.
		PlayerPrefs.SetString("1001PayerLifeTrue", "1");
		PlayerPrefs.SetString("1002PayerLifeTrue", "1");
		Battle(1, true);
		P(1002).transform.position = Tile(5, 1);
		Lay(1, 1, 1, 1);
		Wait(6.5f);
		Assert.False(P().gameObject.activeSelf);
		Assert.False(Find("GameOverPage(Clone)"));
		Lay(5, 1, 5, 1, 1002);
		Wait(6.5f);
		Assert.True(Find("GameOverPage(Clone)"));
	}

	[Fact]
	public void ALossSendsProgressBackToTheFirstLevelOfItsGroup()
	{
		// Progress starts at level 8 with a single life. After the loss, key 66 and the scene
		// change, maxLevel1 falls from 8 to 6.
		PlayerPrefs.SetInt("maxLevel1", 8);
		PlayerPrefs.SetString("1001PayerLifeFalse", "1");
		GlobalData.isBack = true;
		Battle(8);
		Lay(1, 1, 1, 1);
		Wait(8.5f);
		Press(66);
		Wait(8);
		Assert.Equal("bomberman", Engine.CurrentScene);
		Assert.Equal(6, PlayerPrefs.GetInt("maxLevel1"));
	}

	[Fact]
	public void TheMainBaseStandsWhileALanternIsLit()
	{
		Battle(1);
		// Unlike the winning test in BattleTests, (7,1) is not blasted, so the base blast at
		// (7,12) leaves the game running.
		Lay(1, 13);
		Wait(3.5f);
		Lay(7, 12);
		Wait(4);
		Assert.Equal(SceneStateEnum.SCENESTATE_RUN, Sm.GameSceneState);
		Assert.Equal(1, Sm.HomeMain);
	}

	[Fact]
	public void InTwoPlayerPlayADoorTakesBothOnlyOnceBothAreIn()
	{
		Battle(2, true);
		// Player index 1 (1002) walks in alone and the camera stays at 0. Once player 0 follows,
		// both move.
		Hold(22, 0.8f, 1);
		Wait(2);
		Assert.Equal(0f, Find("Main Camera").transform.position.x);
		Hold(22, 1.3f);
		Wait(2.5f);
		Assert.Equal(10.8f, Find("Main Camera").transform.position.x, 2);
		Assert.Equal(new[] { 7.2f, 7.2f }, new[] { P().transform.position.x, P(1002).transform.position.x }.Select(x => (float)System.Math.Round(x, 2)));
	}

	[Fact]
	public void AMonsterNeverStepsOntoABomb()
	{
		Battle(1);
		// Picks a monster in row 5 (y of -0.18) within 0.8 of x 0, then runs until it is right of
		// 0.4 and moving right.
		Transform m = Sm._MosterList.Select(g => g.transform).First(t => Mathf.Abs(t.position.y + 0.18f) < 0.05f && Mathf.Abs(t.position.x) < 0.8f);
		float last = m.position.x;
		for (int f = 0; f < 900 && !(m.position.x > Tile(5, 7).x + 0.4f && m.position.x > last); f++)
		{
			last = m.position.x;
			Engine.Frame();
		}
		Lay(5, 7);
		for (int f = 0; f < 170; f++)
		{
			Engine.Frame();
			Assert.True(m.position.x > Tile(5, 7).x + 0.36f);
		}
	}

	[Fact]
	public void AMonsterOnTheBottomRowOrRightColumnStillWalks()
	{
		Battle(1);
		foreach (int[] cell in new[] { new[] { 10, 1 }, new[] { 5, 14 } })
		{
			Sm.DestroyGameObjectZheDangList(cell[0], cell[1]);
			GameObject m = (GameObject)Object.Instantiate(Resources.Load(gameDef.GetInstance().monester_prefab + "1003"));
			m.transform.position = Tile(cell[0], cell[1]) - new Vector3(0, 0.18f, 0);
			// index is row * 15 + col: 151 for (10,1) and 89 for (5,14).
			m.GetComponent<MapKuai>().MapSrcLevel = new mapSrcLevel { id = 1003, index = cell[0] * 15 + cell[1] };
			Vector3 start = m.transform.position;
			Wait(3);
			Assert.NotEqual(start, m.transform.position);
		}
	}

	[Fact]
	public void AShelledMonsterIsUnhurtUntilItComesOut()
	{
		Battle(2);
		Monster turtle = Monster(1005);
		// A burn during SuoKe leaves the monster in SuoKe; a burn 4 s later kills it for 300
		// points.
		for (int f = 0; f < 900 && turtle.GetComponent<SkeletonAnimation>().AnimationName != "SuoKe"; f++) Engine.Frame();
		Burn(turtle);
		Wait(1);
		Assert.Equal("SuoKe", turtle.GetComponent<SkeletonAnimation>().AnimationName);
		Wait(3);
		Burn(turtle);
		Assert.Equal("SiWang", turtle.GetComponent<SkeletonAnimation>().AnimationName);
		Assert.Equal("300", Label("P1ScoreLabel"));
	}

	[Fact]
	public void CopyingMonstersAddTheirCopiesAndEveryCopyWalks()
	{
		Battle(4);
		Wait(16);
		GameObject[] copies = Sm._MosterList.Where(g => g.GetComponent<Monster>().SpareMonster).ToArray();
		Assert.Equal(7, copies.Length);
		Vector3[] start = copies.Select(g => g.transform.position).ToArray();
		Wait(6);
		for (int i = 0; i < copies.Length; i++) Assert.NotEqual(start[i], copies[i].transform.position);
	}

	[Fact]
	public void ABossEntersShowsItsHpOnTheHudAndItsDeathWins()
	{
		Battle(5);
		Sm.SetSoundMonster(true);
		Monster boss = Monster(1014);
		Assert.Equal("ChuXian", boss.GetComponent<SkeletonAnimation>().AnimationName);
		Assert.Equal("3", Label("BossNumLabel"));
		// Three burns 3.1 s apart take the label from 3 to 0. Assert.False(boss) holds once the
		// boss object is destroyed.
		for (int hp = 2; hp >= 0; hp--)
		{
			Wait(3.1f);
			Burn(boss);
			Assert.Equal(hp.ToString(), Label("BossNumLabel"));
		}
		Wait(2);
		Assert.Equal(SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN, Sm.GameSceneState);
		Assert.False(boss);
	}

	[Fact]
	public void AMonsterLevelIsWonWhenNoMonsterIsLeft()
	{
		Battle(3);
		foreach (GameObject m in Sm._MosterList.ToArray()) Burn(m.transform);
		Wait(3.1f);
		foreach (GameObject m in Sm._MosterList.ToArray()) Burn(m.transform);
		Wait(2);
		Assert.Equal("0", Label("GuaiNumLabel"));
		Assert.Equal(SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN, Sm.GameSceneState);
	}
}
