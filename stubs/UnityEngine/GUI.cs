// Stands in for Unity's immediate-mode GUI (UnityEngine): GUI, GUISkin, GUIStyle, GUIContent. Nothing is drawn; the
// labels of the frame's OnGUI pass are kept in GUI.labels for the start to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin { get; internal set; } = new GUISkin();

		// Text of each Label call in this frame's OnGUI pass (cleared by Engine.Step before the pass).
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text) => labels.Add(text);
	}

	public class GUISkin : Object
	{
		public Font font { get; set; }
		public GUIStyle label { get; } = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }

		// Rough size: each character about half the font size wide (14 when no size is set).
		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize > 0 ? fontSize : 14;
			return new Vector2(content.text.Length * size * 0.55f, size * 1.2f);
		}
	}

	public class GUIContent
	{
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }

		public string text { get; set; } = "";
	}
}
