// Stand-in for Unity's Time: game time advancing with Engine.Frame().
namespace UnityEngine
{
	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch s_Real = System.Diagnostics.Stopwatch.StartNew();
		public static float time { get { return (float)Engine.s_Time; } }
		public static float deltaTime { get { return Engine.s_DeltaTime; } }
		public static int frameCount { get { return Engine.s_FrameCount; } }
		public static float realtimeSinceStartup { get { return (float)s_Real.Elapsed.TotalSeconds; } }
		public static float timeScale = 1f;
	}
}
