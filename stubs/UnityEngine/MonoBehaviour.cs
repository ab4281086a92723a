// Part of the plain engine stand-in (UnityEngine): script component with coroutines and timed invokes; the loop calls its messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_Live;
		internal List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal List<InvokeEntry> m_Invokes = new List<InvokeEntry>();

		internal sealed class InvokeEntry
		{
			public string method;
			public float time;
			public float rate;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, null), methodName);
		}

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine(routine, methodName);
			m_Coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in m_Coroutines) if (co.m_MethodName == methodName) co.m_Done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in m_Coroutines) co.m_Done = true;
			m_Coroutines.Clear();
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			InvokeEntry e = new InvokeEntry();
			e.method = methodName;
			e.time = Time.time + time;
			e.rate = repeatRate;
			m_Invokes.Add(e);
		}
		public void CancelInvoke() { m_Invokes.Clear(); }
		public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(e => e.method == methodName); }

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(owner);
			c.m_Awoken = c.m_Started = c.m_Live = false;
			c.m_Coroutines = new List<Coroutine>();
			c.m_Invokes = new List<InvokeEntry>();
			// as in the engine, the game's fields that it does not serialize (not public, no [SerializeField]) start as a new instance's
			object fresh = Activator.CreateInstance(GetType(), true);
			// This loop resets only non-public fields without [SerializeField]; public fields
			// marked [NonSerialized], which Unity does not copy into a clone, keep whatever
			// base.CloneFor gave them.
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(SerializeField), false)) f.SetValue(c, f.GetValue(fresh));
			return c;
		}
	}
}
