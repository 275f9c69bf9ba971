// Stands in for Unity's Random (UnityEngine).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();

		// Seeds the generator (the host and tests use it for repeatable runs).
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
		// The maximum is excluded, as in Unity (min when max <= min).
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}
}
