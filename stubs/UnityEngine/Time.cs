// Stands in for Unity's Time, Screen, Input and KeyCode (UnityEngine): simulated frames, a set screen size and the
// input the start delivers through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
	}

	// Button 0 is the touch; down, up and key presses last one frame.
	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
