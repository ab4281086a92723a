// Part of the plain engine stand-in (UnityEngine): mouse, touch and key input, fed by the engine loop.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		internal Vector2 m_Position;

		public Vector2 position { get { return m_Position; } }
	}

	public static class Input
	{
		static Vector2 s_Pos;
		static bool s_Held, s_PrevHeld;
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_PrevKeys = new HashSet<KeyCode>();

		internal static void Feed(float x, float y, bool down) { s_Pos = new Vector2(x, y); s_Held = down; }
		internal static void FeedKey(KeyCode key, bool down) { if (down) s_Keys.Add(key); else s_Keys.Remove(key); }
		internal static void EndFrame()
		{
			s_PrevHeld = s_Held;
			s_PrevKeys.Clear();
			s_PrevKeys.UnionWith(s_Keys);
		}
		internal static void Reset()
		{
			s_Pos = Vector2.zero;
			s_Held = s_PrevHeld = false;
			s_Keys.Clear();
			s_PrevKeys.Clear();
		}

		// pressed this frame / released this frame
		internal static bool Pressed { get { return s_Held && !s_PrevHeld; } }
		internal static bool Released { get { return !s_Held && s_PrevHeld; } }

		public static Vector3 mousePosition { get { return new Vector3(s_Pos.x, s_Pos.y, 0f); } }

		public static bool GetMouseButton(int button) { return button == 0 && s_Held; }

		public static float GetAxis(string axisName) { return 0f; }

		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) && !s_PrevKeys.Contains(key); }

		// one finger while the button is held and in the frame it is released
		public static int touchCount { get { return s_Held || Released ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			Touch t = new Touch();
			if (index != 0 || touchCount == 0) throw new System.ArgumentException("Index out of bounds.");
			t.m_Position = s_Pos;
			return t;
		}
	}
}
