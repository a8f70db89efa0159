// Stand-in for the GA analytics service's SDK, which no package registry serves: an event is
// recorded and printed, and sent nowhere.
using System;
using System.Collections.Generic;

public static class GA
{
	public static readonly List<string> events = new List<string>();

	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				events.Add(eventName);
				Console.WriteLine("GA event: " + eventName);
			}
		}
	}
}
