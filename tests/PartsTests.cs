/*
 * Opens scenes and pages that no game flow reaches — ranking, innings count, map scroll, settings
 * buttons, versus clock, pause pulse — and small timed effects. Each test checks what the objects
 * show after given keys, clicks or waits.
 */
using UnityEngine;
using Xunit;

/// <summary>The parts that no flow of the game opens, where the start program places them.</summary>
public class PartsTests : GameTest
{
	static GameScene Menu() { return Find("GameScene").GetComponent<GameScene>(); }

	/// <summary>
	/// The keyboard key takes two frames to settle. The map test shows the arrow sprite changing in
	/// the first frame and the scroll value in the second.
	/// </summary>
	void Key(string key)
	{
		Engine.PressKey(key);
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void RankingShowsEachPlayersCupsAndFliesTheTrophyAlongItsPath()
	{
		Start("allPass");
		RankingPage ranking = Find("RankingPage").GetComponent<RankingPage>();
		// Player one's first three cups and player two's first cup are shown, and the fourth and
		// second are not.
		Assert.True(ranking.cupSpine11.gameObject.activeSelf && ranking.cupSpine12.gameObject.activeSelf && ranking.cupSpine21.gameObject.activeSelf);
		Assert.False(ranking.cupSpine14.gameObject.activeSelf || ranking.cupSpine22.gameObject.activeSelf);
		Assert.True(ranking.cupSpine13.gameObject.activeSelf);
		Wait(4.5f);
		// After 4.5 s the third cup has ended its flight at (1, 1, 0).
		Assert.Equal(new Vector3(1, 1, 0), ranking.cupSpine13.transform.position);
	}

	[Fact]
	public void TrophyIndexOutsideOneToFiveDoesNothing()
	{
		Start("allPass");
		RankingPage ranking = Find("RankingPage").GetComponent<RankingPage>();
		// Indices 0 and 6 are ignored, and index 5 with false shows cupSpine25.
		ranking.trophyAnimation(false, 0);
		ranking.trophyAnimation(false, 6);
		Assert.False(ranking.cupSpine25.gameObject.activeSelf);
		ranking.trophyAnimation(false, 5);
		Assert.True(ranking.cupSpine25.gameObject.activeSelf);
	}

	[Fact]
	public void InningsCountStaysInOneToFiveAndBackOpensTheMainMenu()
	{
		Start("innings");
		SelectGameInningsPage innings = Menu().selectGameInningsPage;
		Assert.Equal("1", innings.levelNumLabel.text);
		// Six presses each way go past both ends, and the count stays clamped between 1 and 5.
		for (int i = 0; i < 6; i++) Press(19);
		Assert.Equal("5", innings.levelNumLabel.text);
		for (int i = 0; i < 6; i++) Press(20);
		Assert.Equal("1", innings.levelNumLabel.text);
		Press(4);
		Assert.True(Menu().modeSelectPage.gameObject.activeSelf);
		Assert.False(innings.gameObject.activeSelf);
	}

	[Fact]
	public void InningsEnterOpensTheMapPageThatScrollsThroughFivePositionsWithItsArrows()
	{
		Start("innings");
		SelectGameMapPage map = Menu().selectGameMapPage;
		Press(66);
		Assert.True(map.gameObject.activeSelf);
		Engine.PressKey("w");
		// The arrow turns red in the first frame. The scroll moves and the arrow turns yellow
		// again in the second.
		Engine.Frame();
		Assert.Equal("arrRightRed", map.RightArrSprite.spriteName);
		Engine.Frame();
		Assert.Equal(0.25f, map.scrollBar.value);
		Assert.Equal("arrRightYell", map.RightArrSprite.spriteName);
		// From 0.25, three presses reach 1.0 and the fourth stays there. The scroll has five
		// positions in steps of 0.25.
		for (int i = 0; i < 4; i++) Key("w");
		Assert.Equal(1f, map.scrollBar.value);
		Key("s");
		Assert.Equal(0.75f, map.scrollBar.value);
		for (int i = 0; i < 4; i++) Key("s");
		Assert.Equal(0f, map.scrollBar.value);
		Assert.Equal("arrLeftYell", map.LeftArrSprite.spriteName);
	}

	[Fact]
	public void GameSetPageShowsOnlyTheChosenButtonTogglesAndItsMenuOpensTheMainMenu()
	{
		Start("bomberman");
		// The settings page is opened directly from the main menu scene.
		Menu().openSetPage();
		GameSetPage set = Find("GameSetPage").GetComponent<GameSetPage>();
		// Only the focused button is active, so the active button shows where focus is.
		Assert.True(set.MusicalButton.activeSelf && !set.SoundButton.activeSelf && !set.MenuButton.activeSelf);
		bool music = BMsoundManager.GetInstance().isMusicOn;
		Key("return");
		Assert.Equal(!music, BMsoundManager.GetInstance().isMusicOn);
		Key("s");
		Assert.True(set.SoundButton.activeSelf && !set.MusicalButton.activeSelf);
		// Effects are stopped first so that the click on SoundButton can be seen turning them on.
		BMsoundManager.GetInstance().stopEffect();
		Engine.Click("SoundButton");
		Assert.True(BMsoundManager.GetInstance().isEffectOn);
		Key("s");
		// The second press goes past the last button, and focus stays on MenuButton.
		Key("s");
		Assert.True(set.MenuButton.activeSelf);
		Key("w");
		Assert.True(set.SoundButton.activeSelf);
		Key("s");
		Engine.Click("MenuButton");
		// MenuButton goes back to the main menu and does not quit.
		Assert.False(Engine.Quitted);
		Assert.True(Menu().modeSelectPage.gameObject.activeSelf);
	}

	[Fact]
	public void VersusClockRunsDownFromFiveMinutes()
	{
		Start("versus");
		CombatVsPageManager versus = CombatVsPageManager.GetInstance();
		Assert.Equal("5:00", versus.countDownTimer.timeLabel.text);
		Wait(61.5f);
		// 300 s minus 61.5 s leaves 238.5 s, which shows as 3:59, so part seconds are shown
		// rounded up.
		Assert.Equal("3:59", versus.countDownTimer.timeLabel.text);
	}

	[Fact]
	public void PauseMenuButtonPulsesAndReturnsToNormalSize()
	{
		Start(Scenes.Battle);
		Wait(4f);
		Press(4);
		Transform music = GameSetOnBattleManager.GetInstance().getGameSetUI().MusicalGameObject.transform;
		int frames = 0;
		// The loop stops at 100 frames, so the assertion fails instead of the loop hanging if the
		// scale never returns to 1.
		do { Engine.Frame(); frames++; } while (music.localScale.x != 1f && frames < 100);
		Assert.InRange(frames, 40, 60);
	}

	[Fact]
	public void SmallEffectsBlinkFloatFollowTheirPathAndEnd()
	{
		Start("ZalsaRenLogoScene");
		Wait(6.5f);
		Press(66);
		GameObject blink = Find("pressKey").GetComponent<LogoStrkey>().obj;
		Assert.True(blink.activeSelf);
		// The prompt blinks off within 0.85 s and is back on 0.25 s later.
		Wait(0.85f);
		Assert.False(blink.activeSelf);
		Wait(0.25f);
		Assert.True(blink.activeSelf);

		Start(Scenes.Battle);
		Transform ready = Find("RedayBeganPage").transform;
		Wait(4.2f);
		Assert.Equal(new Vector3(1, 1, 0), ready.position);

		// The prefab path is the item folder from gameDef plus the item id.
		GameObject item = (GameObject)Object.Instantiate(Resources.Load(gameDef.GetInstance().item_prefab + "2001"));
		item.GetComponent<powerup>().StartMove();
		Wait(4.1f);
		Assert.Equal(0.1f, item.transform.position.y, 3);

		GameObject stars = (GameObject)Object.Instantiate(Resources.Load(gameDef.GetInstance().XingXing_prefab));
		Engine.Frame();
		Assert.Equal("1", stars.GetComponent<SkeletonAnimation>().AnimationName);
		Wait(1f);
		Assert.Equal("2", stars.GetComponent<SkeletonAnimation>().AnimationName);
		Wait(1.1f);
		// Unity's equality treats a destroyed object as null, so this checks that the stars
		// removed themselves about 2.1 s after they appeared.
		Assert.True(stars == null);

		GameObject brick = (GameObject)Object.Instantiate(Resources.Load(gameDef.GetInstance().map_prefab + "3004_BAO"));
		brick.GetComponent<MapKuaiZhaHui>().play("2");
		Assert.Equal("2", brick.GetComponent<SkeletonAnimation>().AnimationName);
		Wait(0.9f);
		Assert.True(brick == null);
	}
}
