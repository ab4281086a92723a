// Part of the plain engine stand-in (UnityEngine): GUI styles, skins and contents; they keep their fields.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum ImagePosition { ImageLeft = 0, TextOnly = 3 }

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }

		internal int horizontal { get { return left + right; } }
		internal int vertical { get { return top + bottom; } }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIContent
	{
		public string text = "";
		public string tooltip = "";

		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public RectOffset border = new RectOffset();
		public RectOffset margin = new RectOffset();
		public RectOffset padding = new RectOffset();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public bool stretchWidth = true;
		public ImagePosition imagePosition;
		public Vector2 contentOffset;

		internal static GUIStyle none { get { return new GUIStyle(); } }

		// text measured with a plain fixed advance: half the font size for narrow characters, the full size for wide ones
		public Vector2 CalcSize(GUIContent content)
		{
			// Unity measures the glyphs of the style's font; here the font is ignored and a
			// fontSize of 0 counts as 14.
			float size = fontSize > 0 ? fontSize : 14;
			float w = 0f, maxW = 0f;
			int lines = 1;
			foreach (char ch in content.text ?? "")
			{
				if (ch == '\n') { lines++; w = 0f; continue; }
				w += ch < 0x100 ? size * 0.5f : size;
				if (w > maxW) maxW = w;
			}
			return new Vector2(maxW + padding.horizontal, lines * size * 1.2f + padding.vertical);
		}

		public float CalcHeight(GUIContent content, float width)
		{
			Vector2 s = CalcSize(content);
			float inner = width - padding.horizontal;
			float textW = s.x - padding.horizontal;
			// Rows here are the unwrapped width over the inner width, rounded up, with no word
			// breaks; 100 px of text in 40 px gives 3.
			float rows = wordWrap && inner > 0f ? Mathf.Max(1f, Mathf.Ceil(textW / inner)) : 1f;
			return (s.y - padding.vertical) * rows + padding.vertical;
		}
	}

	public sealed class GUISettings
	{
		public Color cursorColor = Color.white;
	}

	public sealed class GUISkin : ScriptableObject
	{
		public Font font;
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle textArea = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbarThumb = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUISettings settings = new GUISettings();

		// by name, as the engine without regard to case (callers ask only for "Button")
		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in customStyles) if (s != null && string.Equals(s.name, styleName, System.StringComparison.OrdinalIgnoreCase)) return s;
			// Only the button among the built-in styles is found here; Unity also finds box, label
			// and the rest.
			if (string.Equals(styleName, "button", System.StringComparison.OrdinalIgnoreCase)) return button;
			Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return GUIStyle.none;
		}
	}
}
