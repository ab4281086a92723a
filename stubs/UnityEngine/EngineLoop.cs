// Part of the plain engine stand-in (UnityEngine): the engine loop. It builds scenes, runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static List<GameObject> s_Objects = new List<GameObject>();
		static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static List<MonoBehaviour> s_PendingAwake;
		static string s_PendingLevel;
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static readonly Queue<Action> s_InputQueue = new Queue<Action>();

		// Where the log goes (Debug.Log and the loop's own lines). Default: the console.
		public static Action<string> OnLog = line => Console.Out.WriteLine(line);

		// What Resources.Load gives for a path that has no file (a texture asked for by type is always a blank one).
		public static Func<string, Object> MissingResource;

		// A prefab: an asset object in no scene; its components wake only in the copies Instantiate makes.
		public static GameObject CreatePrefab(string name) { return new GameObject(name, true); }

		// Registers the factory that builds a scene's objects and components.
		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		// Builds a scene now (the first scene; later ones come from Application.LoadLevel).
		// A name that no scene has keeps the current scene, with the error logged.
		public static void LoadScene(string name)
		{
			Action build;
			if (!s_Scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: no scene registered by that name"); return; }
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroy) DestroyNow(go);
			Application.s_LoadedLevelName = name;
			OnLog("[Engine] scene: " + name);
			s_PendingAwake = new List<MonoBehaviour>();
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
			List<MonoBehaviour> list = s_PendingAwake;
			s_PendingAwake = null;
			foreach (MonoBehaviour mb in list) Refresh(mb);
		}

		internal static void RequestLevel(string name) { s_PendingLevel = name; }

		// Application.Quit was called: the run ends after the frame that called it.
		public static bool QuitRequested { get { return Application.s_Quit; } }

		// The application quits (at the end of the run): the PlayerPrefs are written to their file, as the engine writes them.
		public static void Quit() { PlayerPrefs.Save(); }

		// Runs one frame: Start, Update, invokes, coroutines, LateUpdate, OnGUI, then destroys and a pending level load.
		public static void RunFrame()
		{
			if (s_InputQueue.Count > 0) s_InputQueue.Dequeue()();
			GUI.BeginFrame();

			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);

			foreach (MonoBehaviour mb in list)
				if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed) { mb.m_Started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in list) if (mb.m_Live && mb.m_Started && !mb.m_Destroyed) Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in list) if (mb.m_Live && mb.m_Started && !mb.m_Destroyed) Call(mb, "Update");
			foreach (MonoBehaviour mb in list) RunInvokes(mb);
			foreach (MonoBehaviour mb in list) RunCoroutines(mb);
			foreach (MonoBehaviour mb in list) if (mb.m_Live && mb.m_Started && !mb.m_Destroyed) Call(mb, "LateUpdate");
			// scripts on a camera hear when it has rendered
			foreach (MonoBehaviour mb in list)
				if (mb.m_Live && mb.m_Started && !mb.m_Destroyed && mb.GetComponent<Camera>() != null && mb.GetComponent<Camera>().enabled) Call(mb, "OnPostRender");
			// each OnGUI starts with the controls enabled, as in the engine
			foreach (MonoBehaviour mb in list) if (mb.m_Live && mb.m_Started && !mb.m_Destroyed) { GUI.enabled = true; Call(mb, "OnGUI"); }

			foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
				if (d.Value <= Time.time) { s_Destroys.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			Time.EndFrame();
			if (s_PendingLevel != null)
			{
				string name = s_PendingLevel;
				s_PendingLevel = null;
				LoadScene(name);
			}
		}

		// Input, in screen pixels with y up (as Input.mousePosition). A tap: pressed this frame, released the next.
		public static void FeedTap(float x, float y)
		{
			s_InputQueue.Enqueue(() => Input.Feed(x, y, true));
			s_InputQueue.Enqueue(() => Input.Feed(x, y, false));
		}
		public static void FeedMouse(float x, float y, bool down) { Input.Feed(x, y, down); }
		public static void FeedKey(KeyCode key, bool down) { Input.FeedKey(key, down); }
		// The focused GUI.TextField/TextArea (else the next one drawn) returns this text.
		public static void FeedText(string text) { GUI.s_FedText = text; }

		public static void SetScreenSize(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; }

		// Clears every object, scene and setting (for tests).
		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects = new List<GameObject>();
			s_Destroys = new List<KeyValuePair<Object, float>>();
			s_Scenes.Clear();
			s_PendingLevel = null;
			s_PendingAwake = null;
			s_InputQueue.Clear();
			MissingResource = null;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.Reset();
			PlayerPrefs.s_Prefs = null;
			Screen.s_Width = 960;
			Screen.s_Height = 640;
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed) yield return go;
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.gameObject.m_IsAsset) return;
			if (s_PendingAwake != null) s_PendingAwake.Add(mb);
			else Refresh(mb);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (s_PendingAwake == null || mb.m_Awoken) Refresh(mb);
		}

		internal static void ActiveChanged(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour) EnabledChanged((MonoBehaviour)c);
			foreach (Transform child in go.transform.m_Children.ToArray()) ActiveChanged(child.gameObject);
		}

		// Awake once the object is active, OnEnable/OnDisable as it goes live or not.
		static void Refresh(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || mb.gameObject == null) return;
			bool act = mb.gameObject.activeInHierarchy;
			if (act && !mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
			if (mb.m_Destroyed) return;
			bool live = act && mb.enabled;
			if (live != mb.m_Live)
			{
				mb.m_Live = live;
				Call(mb, live ? "OnEnable" : "OnDisable");
			}
			if (!act) mb.StopAllCoroutines();
		}

		static void RunInvokes(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy) return;
			foreach (MonoBehaviour.InvokeEntry e in mb.m_Invokes.ToArray())
			{
				if (e.time > Time.time || !mb.m_Invokes.Contains(e)) continue;
				if (e.rate > 0f) e.time += e.rate;
				else mb.m_Invokes.Remove(e);
				Call(mb, e.method);
			}
		}

		static void RunCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in mb.m_Coroutines.ToArray())
			{
				if (mb.m_Destroyed) return;
				if (co.Ready) co.Step();
			}
			mb.m_Coroutines.RemoveAll(co => co.m_Done);
		}

		internal static void ScheduleDestroy(Object obj, float time)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, time));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.transform.SetParent(null, false);
				go.transform.m_Destroyed = true;
				go.m_Destroyed = true;
				s_Objects.Remove(go);
				return;
			}
			MonoBehaviour mb = obj as MonoBehaviour;
			if (mb != null)
			{
				if (mb.m_Live) { mb.m_Live = false; Call(mb, "OnDisable"); }
				mb.StopAllCoroutines();
				mb.m_Invokes.Clear();
				if (mb.m_Awoken) Call(mb, "OnDestroy");
			}
			if (obj is Transform) return;
			obj.m_Destroyed = true;
			Component comp = obj as Component;
			if (comp != null && comp.gameObject != null) comp.gameObject.m_Components.Remove(comp);
		}

		// A message (any visibility, declared on the type or a base) called with the frame going on after an exception.
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, null);
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// the method of that name with no parameters (messages and coroutines started by name take none here)
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) found = m;
			s_Methods[key] = found;
			return found;
		}
	}
}
