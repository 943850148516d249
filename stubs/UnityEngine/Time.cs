// Stand-in for Unity's Time: game time advancing with Engine.Frame().
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Engine.s_DeltaTime; } }
	}
}
