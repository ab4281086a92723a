// Part of the plain engine stand-in (UnityEngine): component attached to a game object, and Behaviour (enabled).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		/// <summary>
		/// This gives null for a component with no game object, whereas in Unity every component
		/// belongs to one.
		/// </summary>
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }
		public override string name { get { return m_GameObject == null ? base.name : m_GameObject.name; } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)CloneObject();
			c.m_GameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour) Engine.EnabledChanged((MonoBehaviour)this);
			}
		}
	}
}
