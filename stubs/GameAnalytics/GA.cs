// Stand-in for the analytics service's SDK (not the service itself): each design event is kept for
// the run and printed to standard error.
using System;
using System.Collections.Generic;

namespace GA
{
	public static class API
	{
		public static class Design
		{
			/// <summary>Every event sent this run, as "name" or "name=value".</summary>
			public static readonly List<string> events = new List<string>();

			public static void NewEvent(string eventName) => Keep(eventName);

			public static void NewEvent(string eventName, float value) => Keep(eventName + "=" + value);

			private static void Keep(string text)
			{
				events.Add(text);
				Console.Error.WriteLine("Analytics event: " + text);
			}
		}
	}
}
