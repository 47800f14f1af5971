// Stand-ins for the cross-promotion (MoreGamesManager), analytics (GoogleAnalyticsV4) and rating
// (RatemeLevelHandler, MessageBox) plug-ins: plain stand-ins that log what they are asked.
// CompleteLevel then calls its callback, so the win screen goes on.
using System;
using UnityEngine;

namespace ZenmerexGames.MoreGames
{
	public class MoreGamesManager
	{
		static readonly MoreGamesManager instance = new MoreGamesManager();
		public static MoreGamesManager GetInstance() { return instance; }
		public void Show() { Debug.Log("MoreGames: shown"); }
	}
}

namespace ZenmerexGames.Common
{
	public class GoogleAnalyticsV4
	{
		public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

		public void LogEvent(string category, string action, string label, long value)
		{
			Debug.Log("Analytics: " + category + " " + action + " " + label + " " + value);
		}
	}
}

namespace WelbeVel.Rateme
{
	public class RatemeLevelHandler
	{
		static readonly RatemeLevelHandler instance = new RatemeLevelHandler();
		public static RatemeLevelHandler GetInstance() { return instance; }

		public void CompleteLevel(string levelId, Action callback)
		{
			Debug.Log("Rateme: level " + levelId + " completed");
			callback();
		}
	}

	public static class MessageBox
	{
		public static void ShowTip(string title, string button, Action callback)
		{
			Debug.Log("MessageBox: " + title + " [" + button + "]");
		}
	}
}
