// Stands in for the Android local-notification plug-in (global LocalNotification): prints "[notify] ..." per call.
using System;

public static class LocalNotification
{
	public static void SendNotification(int id, long delay, string title, string message, bool sound, bool vibrate, bool lights)
	{
		Console.WriteLine("[notify] schedule #" + id + " in " + delay + " s: " + title + ": " + message);
	}

	public static void CancelNotification(int id) { Console.WriteLine("[notify] cancel #" + id); }
}
