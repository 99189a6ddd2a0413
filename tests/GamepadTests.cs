/*
 * Drives the gamepad binding object with raw messages and checks what BXJoystick and the menus
 * report. Unknown codes and players are dropped, the pad count follows Engine.Gamepads up to four,
 * a held stick repeats, and a key-up is seen for one frame only.
 */
using System;
using UnityEngine;
using Xunit;

public class GamepadTests : GameTest
{
	[Fact]
	public void UnknownKeyCodeOrPlayerChangesNothing()
	{
		Start("ZalsaRenLogoScene");
		GameObject binding = Find(Scenes.Binding);
		// These are sent with SendMessage and no frame in between, so the test covers only the
		// parsing of code 999, of players 2 and -1 and of the axis message.
		binding.SendMessage("ReceiveAnyDownKey", "999;0;0");
		binding.SendMessage("ReceiveAnyUpKey", "999;1;0");
		binding.SendMessage("ReceiveAnyDownKey", "96;2;0");
		binding.SendMessage("ReceiveAnyUpKey", "66;-1;0");
		binding.SendMessage("ReceiveAnyAxis", "1;1;2");
		foreach (BXjoystickKey.BX_KEY key in Enum.GetValues(typeof(BXjoystickKey.BX_KEY)))
			for (int p = 0; p < 2; p++)
				Assert.False(BXJoystick.GetButtonDown(key, p) || BXJoystick.GetButtonUp(key, p));
		Assert.Equal(Vector2.zero, BXJoystick.GetLeftStickAxis(0));
		Assert.Equal(Vector2.zero, BXJoystick.GetLeftStickAxis(1));
	}

	[Fact]
	public void GamepadsAreTheBoxCountAtMostFour()
	{
		Engine.Gamepads = 3;
		Start("ZalsaRenLogoScene");
		Assert.NotNull(BXJoystick.getPlayerById(2));
		Assert.Null(BXJoystick.getPlayerById(3));
		// Restart restores the statics and resets the engine, so the pad count is set after it and
		// before the next Start.
		Restart();
		Engine.Gamepads = 6;
		Start("ZalsaRenLogoScene");
		Assert.NotNull(BXJoystick.getPlayerById(3));
		Assert.Null(BXJoystick.getPlayerById(4));
	}

	[Fact]
	public void HeldStickMovesTheUiOnceEveryThreeTenthsOfASecond()
	{
		PlayerPrefs.SetInt("maxLevel1", 20);
		GlobalData.pageIndex = PageIndexEnum.SELECTGAMELEVELPAGE;
		Start("bomberman");
		Transform marker = Find("GameScene").GetComponent<GameScene>().selectGameLevelPage.goblins.transform;
		// The first axis message moves the marker at once to x 18. The next step needs 0.3 s of
		// holding: at 0.25 s it has not moved, and at 0.40 s it is at 17.
		Send("ReceiveAnyAxis", -1, 0);
		Assert.Equal(18, marker.position.x, 1);
		Wait(0.25f);
		Assert.Equal(18, marker.position.x, 1);
		Wait(0.15f);
		Assert.Equal(17, marker.position.x, 1);
	}

	[Fact]
	public void HeldButtonLastsUntilItsKeyUpWhichIsSeenInItsOwnFrameOnly()
	{
		Start("ZalsaRenLogoScene");
		Send("ReceiveAnyDownKey", 96, 1);
		Wait(0.5f);
		Assert.True(BXJoystick.GetButton(BXjoystickKey.BX_KEY.A, 1));
		GameObject binding = Find(Scenes.Binding);
		// No frame runs after the key-up, so Enter still reads true in this frame and is false
		// after the next one.
		binding.SendMessage("ReceiveAnyUpKey", "96;1;0");
		Assert.True(GlobalData.GetInstance().isHandSetENTER());
		Engine.Frame();
		Assert.False(BXJoystick.GetButton(BXjoystickKey.BX_KEY.A, 1) || GlobalData.GetInstance().isHandSetENTER());
	}
}
