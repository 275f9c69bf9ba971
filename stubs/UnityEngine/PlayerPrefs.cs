// Stands in for Unity's PlayerPrefs (UnityEngine): kept in PlayerPrefs.json in Engine.DataPath, written by Save().
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Values
		{
			/// <summary>
			/// In this stub each value type has its own dictionary, so one key can hold an int, a
			/// float and a string at once. Unity keeps a single value per key.
			/// </summary>
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Values loaded;

		static string FilePath => Path.Combine(Engine.DataPath, "PlayerPrefs.json");

		// Read from the data folder on first use after start or Engine.Clear.
		static Values Data => loaded ??= Engine.DataPath != null && File.Exists(FilePath) ? JsonSerializer.Deserialize<Values>(File.ReadAllText(FilePath)) : new Values();

		internal static void Reload() => loaded = null;

		public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Data.Floats.TryGetValue(key, out float value) ? value : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out string value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Data.Ints[key] = value;
		public static void SetFloat(string key, float value) => Data.Floats[key] = value;
		public static void SetString(string key, string value) => Data.Strings[key] = value;

		public static void Save()
		{
			if (Engine.DataPath == null) return;
			Directory.CreateDirectory(Engine.DataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}
}
