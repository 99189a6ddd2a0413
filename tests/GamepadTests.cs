using UnityEngine;
using Xunit;

public class GamepadTests : GameTest
{
	[Fact]
	public void EnterFromTheBoxIsSeenInTheFrameOfItsKeyUpOnly()
	{
		Start("ZalsaRenLogoScene");
		GameObject binding = Find(Scenes.Binding);
		binding.SendMessage("ReceiveAnyDownKey", "66;0;0");
		binding.SendMessage("ReceiveAnyUpKey", "66;0;0");
		Assert.True(GlobalData.GetInstance().isHandSetENTER());
		Engine.Frame();
		Assert.False(GlobalData.GetInstance().isHandSetENTER());
	}
}
