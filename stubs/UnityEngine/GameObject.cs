// Part of the plain engine stand-in (UnityEngine): game object, a named holder of components in a transform tree.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroy;
		internal bool m_IsAsset;
		Transform m_Transform;

		/// <summary>
		/// A plain field with no check here; in Unity, setting a tag that is not defined throws.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, false) { }
		// an asset (a prefab from Resources or a bundle) is in no scene until it is instantiated
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) Engine.Register(this);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Engine.ActiveChanged(this);
		}

		public void SetActiveRecursively(bool state)
		{
			m_ActiveSelf = state;
			foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.SetActiveRecursively(state);
			Engine.ActiveChanged(this);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (c.GetType().Name == type && !c.m_Destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components) if (c is T && !c.m_Destroyed) list.Add((T)c);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			CollectInChildren(list, false);
			return list.ToArray();
		}
		internal void CollectInChildren<T>(List<T> list, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in m_Transform.m_Children) child.gameObject.CollectInChildren(list, includeInactive);
		}

		// an active object by name (callers give no paths)
		public static GameObject Find(string name)
		{
			// Unity also walks paths with '/'; here the whole string must equal an object's name,
			// and the first live match in creation order wins.
			foreach (GameObject go in Engine.LiveObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
				if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		// Copies this object tree and its components (fields copied shallowly; references inside the tree point at the copies),
		// placed at the original's world pose or at the one given, then wakes the copies.
		internal GameObject CloneTree(Vector3? position, Quaternion? rotation, out Dictionary<Object, Object> map)
		{
			map = new Dictionary<Object, Object>();
			GameObject copy = CloneNode(null, map, true);
			copy.m_Transform.position = position ?? m_Transform.position;
			copy.m_Transform.rotation = rotation ?? m_Transform.rotation;
			foreach (Object o in map.Values)
			{
				Component c = o as Component;
				if (c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Only fields that hold an Object directly are remapped; references inside
						// arrays, lists or nested objects still point into the original tree,
						// unlike Unity's Instantiate, which remaps those too.
						Object v = f.GetValue(c) as Object;
						Object mapped;
						if (!ReferenceEquals(v, null) && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
					}
			}
			foreach (Object o in map.Values) if (o is Component && !(o is Transform)) Engine.ComponentAdded((Component)o);
			return copy;
		}

		GameObject CloneNode(Transform parent, Dictionary<Object, Object> map, bool isRoot)
		{
			GameObject copy = new GameObject(isRoot ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.layer = layer;
			copy.m_ActiveSelf = m_ActiveSelf;
			map[this] = copy;
			map[m_Transform] = copy.m_Transform;
			copy.m_Transform.CopyLocal(m_Transform);
			if (parent != null) copy.m_Transform.SetParent(parent, false);
			foreach (Component c in m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component cc = c.CloneFor(copy);
				copy.m_Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in m_Transform.m_Children) child.gameObject.CloneNode(copy.m_Transform, map, false);
			return copy;
		}
	}
}
