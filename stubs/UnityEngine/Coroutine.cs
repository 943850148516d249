// Stand-in for Unity's coroutine handles and yield instructions (Coroutine, WaitForSeconds, WaitForEndOfFrame).
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_IsInvoke;
		internal bool m_Done;
		// What the routine waits on: null (next frame), WaitForSeconds (m_ResumeAt), WWW, or another Coroutine.
		internal object m_Wait;
		internal double m_ResumeAt;
		internal int m_WaitFrame;
		internal Coroutine() { }
	}
}
