// Stands in for GameAnalytics (namespace GameAnalyticsSDK, the legacy GA.API.Design.NewEvent): prints "[analytics] ..." per event.
using System;
using System.Globalization;

namespace GameAnalyticsSDK
{
	public static class GA
	{
		public static readonly GAApi API = new GAApi();
	}

	public class GAApi
	{
		public readonly GADesign Design = new GADesign();
	}

	public class GADesign
	{
		public void NewEvent(string eventName) { Console.WriteLine("[analytics] " + eventName); }

		public void NewEvent(string eventName, float value) { Console.WriteLine("[analytics] " + eventName + " = " + value.ToString(CultureInfo.InvariantCulture)); }
	}
}
