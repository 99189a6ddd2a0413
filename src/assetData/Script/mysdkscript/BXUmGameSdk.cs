/*
 * Wraps static calls to UMGameAgent in a lazily created singleton. Each public method passes its
 * own name as a string to UMGameAgent.CallStatic, followed by its arguments unchanged and in
 * order, so the two Pay, Bonus and Event overloads send the same string with different argument
 * lists. Nothing is returned to the caller, and no state is kept besides the instance.
 */
using UMGameAnalyticsLibForAndroid;

public class BXUmGameSdk
{
	/// <summary>
	/// The three enums declare no named members, so only their default value 0 or an integer cast
	/// to them can be passed.
	/// </summary>
	public enum PaySource { }

	public enum Gender { }

	public enum BonusSource { }

	private static BXUmGameSdk _instance;

	public static BXUmGameSdk Instance {
		get {
			// Created on the first read of Instance; every later read returns that same object.
			if (_instance == null) {
				_instance = new BXUmGameSdk ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// channelId is passed as is; no other method here checks that Init ran first.
	/// </summary>
	public void Init (string channelId)
	{
		UMGameAgent.CallStatic ("Init", channelId);
	}

	public void Pay (double cash, PaySource source, double coin)
	{
		UMGameAgent.CallStatic ("Pay", cash, source, coin);
	}

	public void Pay (double cash, PaySource source, string item, int amount, double price)
	{
		UMGameAgent.CallStatic ("Pay", cash, source, item, amount, price);
	}

	public void Buy (string item, int amount, double price)
	{
		UMGameAgent.CallStatic ("Buy", item, amount, price);
	}

	public void Use (string item, int amount, double price)
	{
		UMGameAgent.CallStatic ("Use", item, amount, price);
	}

	public void StartLevel (string level)
	{
		UMGameAgent.CallStatic ("StartLevel", level);
	}

	public void FinishLevel (string level)
	{
		UMGameAgent.CallStatic ("FinishLevel", level);
	}

	public void FailLevel (string level)
	{
		UMGameAgent.CallStatic ("FailLevel", level);
	}

	public void SetUserLevel (string level)
	{
		UMGameAgent.CallStatic ("SetUserLevel", level);
	}

	public void SetUserInfo (string userId, Gender gender, int age, string platform)
	{
		UMGameAgent.CallStatic ("SetUserInfo", userId, gender, age, platform);
	}

	public void Bonus (double coin, BonusSource source)
	{
		UMGameAgent.CallStatic ("Bonus", coin, source);
	}

	public void Bonus (string item, int amount, double price, BonusSource source)
	{
		UMGameAgent.CallStatic ("Bonus", item, amount, price, source);
	}

	public void Event (string eventId)
	{
		UMGameAgent.CallStatic ("Event", eventId);
	}

	public void Event (string eventId, string label)
	{
		UMGameAgent.CallStatic ("Event", eventId, label);
	}

	public void EventBegin (string eventId)
	{
		UMGameAgent.CallStatic ("EventBegin", eventId);
	}

	public void EventEnd (string eventId)
	{
		UMGameAgent.CallStatic ("EventEnd", eventId);
	}

	public void PageBegin (string pageName)
	{
		UMGameAgent.CallStatic ("PageBegin", pageName);
	}

	public void PageEnd (string pageName)
	{
		UMGameAgent.CallStatic ("PageEnd", pageName);
	}

	public void UpdateOnlineConfig ()
	{
		UMGameAgent.CallStatic ("UpdateOnlineConfig");
	}

	public void GetConfigParamForKey (string key)
	{
		UMGameAgent.CallStatic ("GetConfigParamForKey", key);
	}
}
