/*
 * Plays the menu flow through gamepad codes: logos, main menu, settings, player select, level
 * select with its back situation, the loading scenes, the battle pause and game over. Each test
 * checks the shown pages, PlayerPrefs and GlobalData. The helpers read the menu's GameScene and
 * the main camera's music source, and they map the level marker's x position to a level number.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static GameScene Menu() { return Find("GameScene").GetComponent<GameScene>(); }

	/// <summary>
	/// Uses activeSelf, so a page counts as shown even if a parent is hidden.
	/// </summary>
	static bool Shown(PageBase page) { return page.gameObject.activeSelf; }

	static AudioSource Music() { return Camera.main.GetComponent<AudioSource>(); }

	/// <summary>
	/// The marker stands at x = level - 1, so x 2.0 gives level 3.
	/// </summary>
	static int Focus(SelectGameLevelPage levels) { return (int)Math.Round(levels.goblins.transform.position.x) + 1; }

	void Enter(int code)
	{
		Press(code);
		// The one-second wait lets page transitions finish before the next key.
		Wait(1);
	}

	/// <summary>From the main menu: Settings, then Enter on Music and on Sound.</summary>
	SetPage ToggleMusicAndSound()
	{
		Start("bomberman");
		Press(20);
		Enter(66);
		Enter(66);
		Press(20);
		Enter(66);
		return Menu().setPage;
	}

	/// <summary>The menu scene opened on level select with the saved maximum level.</summary>
	SelectGameLevelPage Levels(int max)
	{
		// The key follows the current player mode, so a test that sets playerModeState to 2 writes
		// maxLevel2.
		PlayerPrefs.SetInt("maxLevel" + GlobalData.playerModeState, max);
		// This is set before Start because the menu reads pageIndex when it opens.
		GlobalData.pageIndex = PageIndexEnum.SELECTGAMELEVELPAGE;
		Start("bomberman");
		return Menu().selectGameLevelPage;
	}

	[Fact]
	public void LogosShowInTurnThenWaitForEnterAndLoadTheMenuAndStartTheAnalytics()
	{
		Start("LogoMovie");
		// The logos change at about 1 s, 3 s, 5 s and 10 s. The fourth logo stays until a key is
		// pressed.
		Wait(1);
		LogoManage logos = Find("LogoManage").GetComponent<LogoManage>();
		Assert.True(logos.logo1.activeSelf);
		Wait(2);
		Assert.True(logos.logo2.activeSelf && !logos.logo1.activeSelf);
		Wait(2);
		Assert.True(logos.logo3.activeSelf && !logos.logo2.activeSelf);
		Wait(5);
		Assert.True(logos.logo4.activeSelf && !logos.logo3.activeSelf);
		Press(96);
		Assert.True(logos.logo5.activeSelf && !logos.logo4.activeSelf);
		Press(66, 1);
		Assert.Equal("loadingMainMenu", Engine.CurrentScene);
		Assert.Equal("tvbox", PlayerPrefs.GetString("channelId"));
		// The base constructor clears the recorded analytics calls, so only this test's Init can
		// match.
		Assert.Contains(UMGameAnalyticsLibForAndroid.UMGameAgent.calls, c => c.name == "Init" && (string)c.args[0] == "tvbox");
	}

	[Fact]
	public void MainMenuOpensSettingsOrPlayerSelectAndBackAsksToExit()
	{
		Start("bomberman");
		GameScene menu = Menu();
		Assert.True(Music().isPlaying);
		Press(20);
		Enter(66);
		Assert.True(Shown(menu.setPage) && !Shown(menu.modeSelectPage));
		Press(4);
		Assert.True(Shown(menu.modeSelectPage));
		Enter(66);
		Assert.True(Shown(menu.playerSelectPage) && !Shown(menu.modeSelectPage));
		// After this, the first back press returns to the main menu and the second ends the game.
		Enter(4);
		Press(4);
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void MainMenuFocusStaysOnItsTwoItems()
	{
		Start("bomberman");
		// Code 19 before any 20, and two 20s in a row, push against both ends of the list. The
		// final Enter shows that focus stayed on the second item.
		Press(19);
		Press(20);
		Enter(66);
		Assert.True(Shown(Menu().setPage));
		Press(4);
		Press(20);
		Press(20);
		Press(19);
		Enter(66);
		Assert.True(Shown(Menu().playerSelectPage));
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundOffAndKeepThemAfterARestart()
	{
		SetPage set = ToggleMusicAndSound();
		Assert.Equal("MusicalOff", set.MusicalTitleSprite.spriteName);
		Assert.Equal("SoundOff", set.SoundTitleSprite.spriteName);
		Assert.False(Music().isPlaying || BMsoundManager.GetInstance().isEffectOn);
		// Restart keeps the PlayerPrefs file, so the switched-off music and sound must be read
		// back from it.
		Restart();
		Start("bomberman");
		Assert.False(Music().isPlaying);
		Press(20);
		Enter(66);
		set = Menu().setPage;
		Assert.Equal("MusicalOff", set.MusicalTitleSprite.spriteName);
		Assert.Equal("SoundOff", set.SoundTitleSprite.spriteName);
		Press(20);
		Press(20);
		Press(20);
		Enter(66);
		Assert.True(Shown(Menu().modeSelectPage));
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundBackOnAndTheBackKeyLeaves()
	{
		// Both switches are stored as off first, so the same key sequence turns them on.
		PlayerPrefs.SetInt("Musical", 0);
		PlayerPrefs.SetInt("Sound", 0);
		SetPage set = ToggleMusicAndSound();
		Assert.Equal("MusicalOn", set.MusicalTitleSprite.spriteName);
		Assert.Equal("SoundOn", set.SoundTitleSprite.spriteName);
		Assert.True(Music().isPlaying && BMsoundManager.GetInstance().isEffectOn);
		// On is saved as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Musical", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));
		Press(4);
		Assert.True(Shown(Menu().modeSelectPage));
	}

	[Fact]
	public void PlayerSelectSetsTwoPlayersAndOpensLevelSelectAndBackLeads()
	{
		Start("bomberman");
		Enter(66);
		Press(20);
		Enter(66);
		// Choosing the second item sets both the GlobalData mode and SceneManager.doublePlayer.
		Assert.Equal(2, GlobalData.playerModeState);
		Assert.True(SceneManager.GetInstance().doublePlayer);
		Assert.True(Shown(Menu().selectGameLevelPage));
		Enter(4);
		Assert.True(Shown(Menu().playerSelectPage));
		Enter(4);
		Assert.True(Shown(Menu().modeSelectPage));
	}

	[Fact]
	public void PlayerSelectStartsAgainAtOnePlayerAndStaysOnItsTwoItems()
	{
		Start("bomberman");
		Enter(66);
		Press(20);
		Enter(66);
		Enter(4);
		// Reopening player select puts focus back on its first item, so this Enter picks one
		// player.
		Enter(66);
		Assert.Equal(1, GlobalData.playerModeState);
		Assert.False(SceneManager.GetInstance().doublePlayer);
		Enter(4);
		Press(20);
		Press(20);
		Press(19);
		Enter(66);
		Assert.Equal(1, GlobalData.playerModeState);
	}

	[Fact]
	public void LevelSelectMovesAmongOpenLevelsAndEnterStartsThatLevel()
	{
		SelectGameLevelPage levels = Levels(3);
		// Focus starts on the highest open level, and code 22 cannot move it past that level.
		Assert.Equal(3, Focus(levels));
		Press(22);
		Assert.Equal(3, Focus(levels));
		Press(21);
		Press(21);
		Press(21);
		Assert.Equal(1, Focus(levels));
		Press(22);
		Press(66);
		// The marker plays GaoXing at 2.1 s, loadingScene follows after about 3 s, and the battle
		// starts after about 11 s.
		Wait(2.1f);
		Assert.Equal("GaoXing", levels.goblins.AnimationName);
		Wait(1);
		Assert.Equal("loadingScene", Engine.CurrentScene);
		Wait(8.1f);
		Assert.Equal(Scenes.Battle, Engine.CurrentScene);
		// The label shows level 2 as "02", padded to two digits.
		Assert.Equal("02", CombatUIPageManager.GetInstance().getCombatUI().levelLabel.text);
	}

	[Fact]
	public void LevelSelectForTwoPlayersOpensUpToTheirOwnMaximum()
	{
		PlayerPrefs.SetInt("maxLevel1", 1);
		GlobalData.playerModeState = 2;
		// Only maxLevel2 is 5, and focus opens on 5, so two players use their own maximum and not
		// maxLevel1.
		SelectGameLevelPage levels = Levels(5);
		Assert.Equal(5, Focus(levels));
		Assert.True(levels.DouDouLong.gameObject.activeSelf);
		Enter(4);
		Assert.True(Shown(Menu().playerSelectPage));
	}

	[Fact]
	public void BackSituationWalksBackToTheFirstLevelOfItsGroupIgnoringKeys()
	{
		GlobalData.isBack = GlobalData.isHaveBackSituation = true;
		SelectGameLevelPage levels = Levels(8);
		// These keys are ignored while the marker walks back.
		Press(22);
		Press(21);
		Assert.Equal(8, Focus(levels));
		Wait(6.5f);
		Assert.Equal(6, Focus(levels));
		// The walk back saves the group's first level as the new maximum, so code 22 afterwards
		// stays on 6.
		Assert.Equal(6, PlayerPrefs.GetInt("maxLevel1"));
		Assert.False(GlobalData.isHaveBackSituation);
		Press(22);
		Assert.Equal(6, Focus(levels));
	}

	[Fact]
	public void BackSituationAtAGroupsFirstLevelOrWithoutABackEndsAtOnce()
	{
		GlobalData.isBack = GlobalData.isHaveBackSituation = true;
		// Level 11 already starts its group, so there is nothing to walk: the flag clears at once
		// and the marker faces forward.
		SelectGameLevelPage levels = Levels(11);
		Assert.False(GlobalData.isHaveBackSituation);
		Assert.Equal("ZhengMianZou", levels.goblins.AnimationName);
		Restart();
		// Restart cleared isBack. Without it the back situation ends at once, and focus stays on 9
		// even after 3 s.
		GlobalData.isHaveBackSituation = true;
		levels = Levels(9);
		Assert.False(GlobalData.isHaveBackSituation);
		Wait(3);
		Assert.Equal(9, Focus(levels));
	}

	[Fact]
	public void LoadingBeforeABattleShowsTheTeachingCardsInTurnThenTheBattle()
	{
		// When isUIScene is false, the loading scene leads to a battle. It shows both players and
		// the teaching cards.
		GlobalData.isUIScene = false;
		Start("loadingScene");
		LoadingPage loading = Find("LoadingPage").GetComponent<LoadingPage>();
		Assert.True(loading.player1.gameObject.activeSelf && loading.player2.gameObject.activeSelf);
		GameObject[] cards = { loading.Teaching1, loading.Teaching2, loading.Teaching3, loading.Teaching4 };
		for (int i = 0; i < 4; i++)
		{
			// Each card is shown alone for 2 s. The battle loads about 8.1 s after the start.
			for (int j = 0; j < 4; j++) Assert.Equal(i == j, cards[j].activeSelf);
			Wait(2);
		}
		Wait(0.1f);
		Assert.Equal(Scenes.Battle, Engine.CurrentScene);
	}

	[Fact]
	public void LoadingTheMenuHidesTheCardsAndOpensThePageNamed()
	{
		GlobalData.pageIndex = PageIndexEnum.SELECTGAMELEVELPAGE;
		Start("loadingMainMenu");
		LoadingPage loading = Find("LoadingPage").GetComponent<LoadingPage>();
		// Loading the menu hides all teaching cards and the player figures.
		Assert.False(loading.Teaching1.activeSelf || loading.Teaching4.activeSelf || loading.player1.gameObject.activeSelf);
		Wait(2.1f);
		Assert.Equal("bomberman", Engine.CurrentScene);
		Assert.True(Shown(Menu().selectGameLevelPage) && !Shown(Menu().modeSelectPage));
	}

	[Fact]
	public void BackInBattlePausesSwitchesAreSavedAndMenuLeaves()
	{
		Start(Scenes.Battle);
		Wait(1);
		Press(4);
		GameSetOnBattle pause = GameSetOnBattleManager.GetInstance().getGameSetUI();
		// The pause stops game time through timeScale 0 and sets GlobalData.isPause.
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.gameObject.activeSelf && GlobalData.isPause);
		Press(66);
		Press(20);
		Press(66);
		Assert.Equal("MusicalOff", pause.MusicalTitleSprite.spriteName);
		Assert.Equal("SoundOff", pause.SoundTitleSprite.spriteName);
		// The pause page saves the switches to the same PlayerPrefs keys that the menu settings
		// use.
		Assert.Equal(0, PlayerPrefs.GetInt("Musical", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Press(4);
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.gameObject.activeSelf || GlobalData.isPause);
		// The back key pauses again so that the pause page's menu item can be chosen.
		Press(4);
		Press(20);
		Press(20);
		Enter(66);
		Assert.Equal("bomberman", Engine.CurrentScene);
		Assert.True(Shown(Menu().modeSelectPage));
	}

	[Fact]
	public void MusicSwitchedOnInPauseStartsTheBattleMusic()
	{
		PlayerPrefs.SetInt("Musical", 0);
		Start(Scenes.Battle);
		Wait(1);
		Press(4);
		Assert.False(Music().isPlaying);
		Press(66);
		// Music starts within a tenth of a second of being switched on, and it stops at once when
		// switched off again.
		Wait(0.1f);
		Assert.True(Music().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Musical", 0));
		Press(66);
		Assert.False(Music().isPlaying);
	}

	[Fact]
	public void GameOverContinueOpensLevelSelectInTheBackSituation()
	{
		PlayerPrefs.SetInt("maxLevel1", 3);
		GlobalData.isBack = true;
		Start(Scenes.Battle);
		Wait(1);
		// The game-over page is opened directly, not by losing. The 2.1 s wait lets it accept
		// keys.
		GameOverPage.GetInstance().openGameOverPage();
		Wait(2.1f);
		Enter(66);
		Assert.Equal("bomberman", Engine.CurrentScene);
		Assert.True(Shown(Menu().selectGameLevelPage));
		// Continuing with isBack set arms the back situation for level select.
		Assert.True(GlobalData.isHaveBackSituation);
	}

	[Fact]
	public void GameOverEndOpensTheMainMenuAndKeysWaitForItsTitle()
	{
		Start(Scenes.Battle);
		Wait(1);
		GameOverPage.GetInstance().openGameOverPage();
		// These keys come before the title is ready, so they are ignored and the scene is still
		// the battle after 2.1 s.
		Press(20);
		Press(66);
		Wait(2.1f);
		Assert.Equal(Scenes.Battle, Engine.CurrentScene);
		Press(20);
		Press(20);
		Enter(66);
		Assert.Equal("bomberman", Engine.CurrentScene);
		Assert.True(Shown(Menu().modeSelectPage));
	}
}
