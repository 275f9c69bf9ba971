// Stands in for Unity's Android bridge (UnityEngine): AndroidJavaObject, AndroidJavaClass, Handheld and
// AndroidActivityIndicatorStyle. Each call prints one line saying what was asked and does nothing else.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) => Print(methodName, args);

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return default;
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return Answer<ReturnType>(methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Console.WriteLine("[android] " + className + "." + fieldName);
			return Answer<FieldType>(fieldName);
		}

		// An object or string answered stands for what was asked (by its name), so that calls on it can be chained.
		static T Answer<T>(string name) =>
			typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : typeof(T) == typeof(string) ? (T)(object)name : default;

		void Print(string methodName, object[] args) =>
			Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args, arg => arg ?? "null")) + ")");

		public override string ToString() => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Console.WriteLine("[handheld] SetActivityIndicatorStyle(" + style + ")");
		public static void StartActivityIndicator() => Console.WriteLine("[handheld] StartActivityIndicator");
		public static void StopActivityIndicator() => Console.WriteLine("[handheld] StopActivityIndicator");
	}
}
