// Stand-in for Unity's coroutine handle and yield instruction (Coroutine, WaitForSeconds).
using System.Collections;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal bool m_Done;
		// What the routine waits on: null (next frame), WaitForSeconds (m_ResumeAt) or WWW.
		internal object m_Wait;
		internal double m_ResumeAt;
		internal int m_WaitFrame;
		internal Coroutine() { }
	}
}
