/*
 * Sends one call through each BXUmSDK method and checks the Umeng stub's call log against an
 * expected list. Calls() renders each entry as its name followed by its arguments joined by
 * commas. The comparison covers the whole log in order, so any other call logged before or during
 * the test would fail it. Pay and Bonus are each checked in two forms.
 */
using System.Linq;
using UMGameAnalyticsLibForAndroid;
using Xunit;

public class AnalyticsTests : GameTest
{
	static string[] Calls() { return UMGameAgent.calls.Select(c => c.name + "(" + string.Join(",", c.args) + ")").ToArray(); }

	[Fact]
	public void EveryCallReachesTheServiceWithItsArguments()
	{
		BXUmSDK.Pay(6, (BXUmGameSdk.PaySource)2, 60);
		BXUmSDK.Pay(6, (BXUmGameSdk.PaySource)8, "bomb", 2, 3);
		BXUmSDK.Buy("bomb", 2, 3);
		BXUmSDK.Use("bomb", 1, 3);
		BXUmSDK.StartLevel("1");
		BXUmSDK.FinishLevel("2");
		BXUmSDK.FailLevel("3");
		BXUmSDK.SetUserLevel("4");
		BXUmSDK.SetUserInfo("u", (BXUmGameSdk.Gender)2, 9, "tv");
		BXUmSDK.Bonus(5, (BXUmGameSdk.BonusSource)1);
		BXUmSDK.Bonus("gold", 1, 7, (BXUmGameSdk.BonusSource)1);
		BXUmSDK.Event("e");
		BXUmSDK.Event("e", "l");
		BXUmSDK.EventBegin("b");
		BXUmSDK.EventEnd("b");
		BXUmSDK.PageBegin("p");
		BXUmSDK.PageEnd("p");
		BXUmSDK.UpdateOnlineConfig();
		BXUmSDK.GetConfigParamForKey("k");
		// Enum arguments cast from numbers are expected as those numbers, as PaySource 2 in
		// Pay(6,2,60).
		Assert.Equal(new[] {
			"Pay(6,2,60)", "Pay(6,8,bomb,2,3)", "Buy(bomb,2,3)", "Use(bomb,1,3)", "StartLevel(1)", "FinishLevel(2)",
			"FailLevel(3)", "SetUserLevel(4)", "SetUserInfo(u,2,9,tv)", "Bonus(5,1)", "Bonus(gold,1,7,1)", "Event(e)",
			"Event(e,l)", "EventBegin(b)", "EventEnd(b)", "PageBegin(p)", "PageEnd(p)", "UpdateOnlineConfig()",
			"GetConfigParamForKey(k)" }, Calls());
	}
}
