// Stands in for Unity's Mathf (UnityEngine).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Abs(float f) => Math.Abs(f);
		public static float Tan(float f) => (float)Math.Tan(f);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}
}
