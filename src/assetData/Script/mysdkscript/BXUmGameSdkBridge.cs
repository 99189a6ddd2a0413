using UMGameAnalyticsLibForAndroid;

public class BXUmGameSdk
{
	public enum PaySource { AppStore = 1, Alipay = 2, OnlineBank = 3, Tenpay = 4, ChinaMobile = 5, ChinaUnicom = 6, ChinaTelecom = 7, Paypal = 8 }

	public enum Gender { Unknown = 0, Male = 1, Female = 2 }

	public enum BonusSource { PlayerGift = 1 }

	private static BXUmGameSdk _instance;

	public static BXUmGameSdk Instance {
		get {
			if (_instance == null) {
				_instance = new BXUmGameSdk ();
			}
			return _instance;
		}
	}

	public void Init (string channelId)
	{
		UMGameAgent.CallStatic ("setChannel", channelId);
		UMGameAgent.CallStatic ("init");
	}

	public void Pay (double cash, PaySource source, double coin)
	{
		UMGameAgent.CallStatic ("pay", cash, coin, (int)source);
	}

	public void Pay (double cash, PaySource source, string item, int amount, double price)
	{
		UMGameAgent.CallStatic ("pay", cash, item, amount, price, (int)source);
	}

	public void Buy (string item, int amount, double price)
	{
		UMGameAgent.CallStatic ("buy", item, amount, price);
	}

	public void Use (string item, int amount, double price)
	{
		UMGameAgent.CallStatic ("use", item, amount, price);
	}

	public void StartLevel (string level)
	{
		UMGameAgent.CallStatic ("startLevel", level);
	}

	public void FinishLevel (string level)
	{
		UMGameAgent.CallStatic ("finishLevel", level);
	}

	public void FailLevel (string level)
	{
		UMGameAgent.CallStatic ("failLevel", level);
	}

	public void SetUserLevel (string level)
	{
		UMGameAgent.CallStatic ("setPlayerLevel", level);
	}

	public void SetUserInfo (string userId, Gender gender, int age, string platform)
	{
		UMGameAgent.CallStatic ("setPlayerInfo", userId, age, (int)gender, platform);
	}

	public void Bonus (double coin, BonusSource source)
	{
		UMGameAgent.CallStatic ("bonus", coin, (int)source);
	}

	public void Bonus (string item, int amount, double price, BonusSource source)
	{
		UMGameAgent.CallStatic ("bonus", item, amount, price, (int)source);
	}

	public void Event (string eventId)
	{
		UMGameAgent.CallStatic ("onEvent", eventId);
	}

	public void Event (string eventId, string label)
	{
		UMGameAgent.CallStatic ("onEvent", eventId, label);
	}

	public void EventBegin (string eventId)
	{
		UMGameAgent.CallStatic ("onEventBegin", eventId);
	}

	public void EventEnd (string eventId)
	{
		UMGameAgent.CallStatic ("onEventEnd", eventId);
	}

	public void PageBegin (string pageName)
	{
		UMGameAgent.CallStatic ("onPageStart", pageName);
	}

	public void PageEnd (string pageName)
	{
		UMGameAgent.CallStatic ("onPageEnd", pageName);
	}

	public void UpdateOnlineConfig ()
	{
		UMGameAgent.CallStatic ("updateOnlineConfig");
	}

	public void GetConfigParamForKey (string key)
	{
		UMGameAgent.CallStatic ("getConfigParams", key);
	}
}
