// Stand-in for Unity's Random: Range (the int form excludes max), seed.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rng = new System.Random();

		/// <summary>Setting the seed restarts the sequence (Unity 4's Random.seed).</summary>
		public static int seed { set { s_Rng = new System.Random(value); } }
		public static void InitState(int seed) { Random.seed = seed; }
		public static int Range(int min, int max) { return min < max ? s_Rng.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)s_Rng.NextDouble() * (max - min); }
	}
}
