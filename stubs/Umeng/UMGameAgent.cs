// Stand-in for Umeng's game analytics for Android (UMGameAgent), a service that can't be had here: each call it gets is logged and kept.
using System.Collections.Generic;
using UnityEngine;

namespace UMGameAnalyticsLibForAndroid
{
	public class UMGameCall
	{
		public string name;
		public object[] args;
	}

	public static class UMGameAgent
	{
		public static readonly List<UMGameCall> calls = new List<UMGameCall>();

		public static void CallStatic(string methodName, params object[] args)
		{
			calls.Add(new UMGameCall { name = methodName, args = args });
			Debug.Log("[umeng] " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
