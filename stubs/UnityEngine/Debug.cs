// Stands in for Unity's Debug and Application (UnityEngine): logs go to stderr only when Engine.DebugLog is on; an
// opened URL is printed.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { if (Engine.DebugLog) Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static string persistentDataPath => Engine.DataPath;

		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
	}
}
