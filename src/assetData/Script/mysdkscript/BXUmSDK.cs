/*
 * Exposes the BXUmGameSdk calls as static methods on a MonoBehaviour. Each method forwards its
 * arguments unchanged to the same-named method of BXUmGameSdk.Instance, so the first call to any
 * of them creates that singleton. Init has no counterpart here and is reached only through
 * BXUmGameSdk.Instance.
 */
using UnityEngine;

public class BXUmSDK : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Static, so it can be called without this component in a scene; the empty Start adds nothing.
    /// </summary>
    public static void Pay(double cash, BXUmGameSdk.PaySource source, double coin)
    {
        BXUmGameSdk.Instance.Pay(cash, source, coin);
    }

    /// <summary>
    /// Overload resolution picks the matching BXUmGameSdk.Pay by argument list; both end in a call
    /// named "Pay".
    /// </summary>
    public static void Pay(double cash, BXUmGameSdk.PaySource source, string item, int amount, double price)
    {
        BXUmGameSdk.Instance.Pay(cash, source, item, amount, price);
    }

    public static void Buy(string item, int amount, double price)
    {
        BXUmGameSdk.Instance.Buy(item, amount, price);
    }

    public static void Use(string item, int amount, double price)
    {
        BXUmGameSdk.Instance.Use(item, amount, price);
    }

    public static void StartLevel(string level)
    {
        BXUmGameSdk.Instance.StartLevel(level);
    }

    public static void FinishLevel(string level)
    {
        BXUmGameSdk.Instance.FinishLevel(level);
    }

    public static void FailLevel(string level)
    {
        BXUmGameSdk.Instance.FailLevel(level);
    }

    public static void SetUserLevel(string level)
    {
        BXUmGameSdk.Instance.SetUserLevel(level);
    }

    /// <summary>
    /// gender uses BXUmGameSdk.Gender, which has no named values, so callers pass default or a cast
    /// integer.
    /// </summary>
    public static void SetUserInfo(string userId, BXUmGameSdk.Gender gender, int age, string platform)
    {
        BXUmGameSdk.Instance.SetUserInfo(userId, gender, age, platform);
    }

    public static void Bonus(double coin, BXUmGameSdk.BonusSource source)
    {
        BXUmGameSdk.Instance.Bonus(coin, source);
    }

    public static void Bonus(string item, int amount, double price, BXUmGameSdk.BonusSource source)
    {
        BXUmGameSdk.Instance.Bonus(item, amount, price, source);
    }

    public static void Event(string eventId)
    {
        BXUmGameSdk.Instance.Event(eventId);
    }

    public static void Event(string eventId, string label)
    {
        BXUmGameSdk.Instance.Event(eventId, label);
    }

    public static void EventBegin(string eventId)
    {
        BXUmGameSdk.Instance.EventBegin(eventId);
    }

    public static void EventEnd(string eventId)
    {
        BXUmGameSdk.Instance.EventEnd(eventId);
    }

    public static void PageBegin(string pageName)
    {
        BXUmGameSdk.Instance.PageBegin(pageName);
    }

    public static void PageEnd(string pageName)
    {
        BXUmGameSdk.Instance.PageEnd(pageName);
    }

    /// <summary>
    /// Takes no arguments; the forwarded call passes only the method name.
    /// </summary>
    public static void UpdateOnlineConfig()
    {
        BXUmGameSdk.Instance.UpdateOnlineConfig();
    }

    /// <summary>
    /// Returns nothing, as the underlying BXUmGameSdk.GetConfigParamForKey returns void.
    /// </summary>
    public static void GetConfigParamForKey(string key)
    {
        BXUmGameSdk.Instance.GetConfigParamForKey(key);
    }
}
