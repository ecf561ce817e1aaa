// Stand-in for the Unity engine: random numbers from a seed the host or a test sets.
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random(0);
		public static int seed { set { rng = new System.Random(value); } }
		// The integer form excludes max.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}
}
