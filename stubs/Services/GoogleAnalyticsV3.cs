// Stands in for the Google Analytics v3 plug-in's GoogleAnalyticsV3 component: prints "[analytics] ..." per call.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Console.WriteLine("[analytics] session started"); }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine("[analytics] " + eventCategory + "/" + eventAction + "/" + eventLabel + " = " + value);
	}
}
