// Stand-ins for Unity Analytics (Unity.Services.Analytics) and GameAnalytics (GameAnalyticsSDK):
// each event is recorded in memory and printed; nothing is sent over the network.
using System;
using System.Collections.Generic;

namespace Unity.Services.Analytics
{
	public class CustomEvent
	{
		public readonly string Name;
		public readonly List<KeyValuePair<string, string>> Parameters = new List<KeyValuePair<string, string>>();

		public CustomEvent(string name) { Name = name; }
		public void Add(string key, string value) { Parameters.Add(new KeyValuePair<string, string>(key, value)); }
	}

	public class AnalyticsService
	{
		public static AnalyticsService Instance = new AnalyticsService();
		public static Action<string> Output = Console.WriteLine;
		public readonly List<CustomEvent> Recorded = new List<CustomEvent>();

		public void RecordEvent(CustomEvent e)
		{
			Recorded.Add(e);
			Output("Analytics event " + e.Name + " " + string.Join(", ", e.Parameters.ConvertAll(p => p.Key + "=" + p.Value)));
		}
	}
}

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Recorded = new List<string>();

		public static void NewDesignEvent(string eventName)
		{
			Recorded.Add(eventName);
			Output("GameAnalytics design event " + eventName);
		}
	}
}
