// Part of the plain engine stand-in (UnityEngine): coroutine and the things a coroutine may wait for.
using System;
using System.Collections;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class Coroutine
	{
		readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		internal bool m_Done;
		object m_Wait;
		float m_WaitUntil;
		int m_ResumeFrame;

		internal Coroutine(IEnumerator routine, string methodName)
		{
			m_Routine = routine;
			m_MethodName = methodName;
		}

		internal bool Ready
		{
			get
			{
				if (m_Done || Time.frameCount < m_ResumeFrame) return false;
				if (m_Wait is WaitForSeconds) return Time.time >= m_WaitUntil;
				if (m_Wait is Coroutine) return ((Coroutine)m_Wait).m_Done;
				if (m_Wait is WWW) return ((WWW)m_Wait).isDone;
				// Any other yielded object resumes in the next frame here, unlike Unity, where
				// WaitForEndOfFrame resumes at the end of the same frame.
				return true;
			}
		}

		// runs the routine to its next yield
		internal void Step()
		{
			try
			{
				if (m_Routine == null || !m_Routine.MoveNext()) { m_Done = true; return; }
				m_Wait = m_Routine.Current;
				m_ResumeFrame = Time.frameCount + 1;
				if (m_Wait is WaitForSeconds) m_WaitUntil = Time.time + ((WaitForSeconds)m_Wait).m_Seconds;
				if (m_Wait is Coroutine || m_Wait is WWW) m_ResumeFrame = Time.frameCount;
			}
			catch (Exception e)
			{
				m_Done = true;
				Debug.LogException(e);
			}
		}
	}
}
