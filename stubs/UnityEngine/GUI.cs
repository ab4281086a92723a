// Part of the plain engine stand-in (UnityEngine): immediate-mode GUI. Draws nothing; buttons report the fed clicks.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown = 0, Repaint = 7, Used = 12 }

	public sealed class Event
	{
		public EventType type = EventType.Repaint;

		public static Event current = new Event();

		public void Use() { type = EventType.Used; }
	}

	public static class GUI
	{
		static GUISkin s_Skin;
		static bool s_ClickUsed;
		static string s_NextControlName = "";
		static string s_FocusedControl = "";
		static readonly Stack<Rect> s_Groups = new Stack<Rect>();
		static readonly Stack<Vector2> s_Offsets = new Stack<Vector2>();
		static Vector2 s_Offset;
		internal static string s_FedText;

		public static bool enabled = true;
		public static bool changed;
		public static Color color = Color.white;
		public static Color contentColor = Color.white;
		public static int depth;
		public static string tooltip = "";
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static GUISkin skin
		{
			get { if (s_Skin == null) { s_Skin = new GUISkin(); s_Skin.name = "GameSkin"; } return s_Skin; }
			set { s_Skin = value; }
		}

		internal static void BeginFrame()
		{
			s_ClickUsed = false;
			s_Groups.Clear();
			s_Offsets.Clear();
			s_Offset = Vector2.zero;
			Event.current = new Event();
			// Only one event per frame here, MouseDown in the frame the button goes down and
			// Repaint otherwise; Unity sends Layout, Repaint and each input event separately,
			// calling OnGUI once for each.
			Event.current.type = Input.Pressed ? EventType.MouseDown : EventType.Repaint;
		}

		internal static void Reset()
		{
			s_Skin = null;
			s_FedText = null;
			s_FocusedControl = s_NextControlName = "";
			enabled = true; changed = false; color = contentColor = Color.white; depth = 0; tooltip = "";
			matrix = Matrix4x4.identity;
		}

		// the fed pointer in this rect (GUI space: y down, under GUI.matrix, inside the open groups)
		static bool PointerIn(Rect position)
		{
			Vector3 p = matrix.inverse.MultiplyPoint3x4(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0f));
			foreach (Rect g in s_Groups) if (!g.Contains(p)) return false;
			return position.Contains(new Vector2(p.x - s_Offset.x, p.y - s_Offset.y));
		}

		// a click: released in this frame inside the rect; the first control drawn there takes it
		static bool Clicked(Rect position)
		{
			s_NextControlName = "";
			if (!enabled || s_ClickUsed || !Input.Released || !PointerIn(position)) return false;
			s_ClickUsed = true;
			return true;
		}

		public static bool Button(Rect position, string text) { return Clicked(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(position); }
		public static bool Button(Rect position, Texture image) { return Clicked(position); }
		public static bool Button(Rect position, GUIContent content) { return Clicked(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(position); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Clicked(position); }

		/// <summary>
		/// Labels, boxes and textures draw nothing in this stub, unlike Unity, which renders them.
		/// </summary>
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, Texture image) { }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { }

		public static string TextField(Rect position, string text) { return Edit(position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength) { return Edit(position, text, maxLength); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Edit(position, text, maxLength); }
		public static string TextArea(Rect position, string text) { return Edit(position, text, -1); }
		public static string TextArea(Rect position, string text, int maxLength) { return Edit(position, text, maxLength); }

		public static void BeginGroup(Rect position) { PushGroup(position, Vector2.zero); }
		public static void BeginGroup(Rect position, Texture image) { PushGroup(position, Vector2.zero); }
		/// <summary>
		/// The scrollbar returns value unchanged here, and the sliders below do too; in Unity they
		/// follow the user's drag.
		/// </summary>
		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) { return value; }

		public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, text, null); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (!Clicked(position)) return value;
			changed = true;
			return !value;
		}

		public static void DrawTexture(Rect position, Texture image) { }

		// the fed text, once, to the focused text field (a named field that a tap focused), else to the next one drawn
		static string Edit(Rect position, string text, int maxLength)
		{
			string name = s_NextControlName;
			if (enabled && Input.Released && PointerIn(position)) s_FocusedControl = name;
			s_NextControlName = "";
			if (s_FedText == null || !enabled || (s_FocusedControl != "" && name != s_FocusedControl)) return text;
			string t = s_FedText;
			s_FedText = null;
			if (maxLength >= 0 && t.Length > maxLength) t = t.Substring(0, maxLength);
			if (t != text) changed = true;
			return t;
		}

		public static void SetNextControlName(string name) { s_NextControlName = name; }
		public static string GetNameOfFocusedControl() { return s_FocusedControl; }
		public static void FocusControl(string name) { s_FocusedControl = name; }

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }

		public static void EndGroup() { PopGroup(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			// the view's content origin (viewRect's corner) stands at the view's corner
			PushGroup(position, scrollPosition + new Vector2(viewRect.x, viewRect.y));
			// Returned as given: this view never scrolls, unlike Unity's, which moves with the
			// wheel and with drags on its scrollbars.
			return scrollPosition;
		}
		public static void EndScrollView() { PopGroup(); }

		static void PushGroup(Rect position, Vector2 scroll)
		{
			s_Offsets.Push(s_Offset);
			s_Groups.Push(new Rect(position.x + s_Offset.x, position.y + s_Offset.y, position.width, position.height));
			s_Offset = new Vector2(s_Offset.x + position.x - scroll.x, s_Offset.y + position.y - scroll.y);
		}
		static void PopGroup()
		{
			if (s_Groups.Count == 0) return;
			s_Groups.Pop();
			s_Offset = s_Offsets.Pop();
		}

		// pivot in the current group's coordinates
		internal static Vector2 Unclip(Vector2 p) { return new Vector2(p.x + s_Offset.x, p.y + s_Offset.y); }
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Vector3 v = GUI.Unclip(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(v, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-v, Quaternion.identity, Vector3.one) * GUI.matrix;
		}

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 v = GUI.Unclip(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(v, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-v, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
