/*
 * Draws a GUI button styled like a link, with an underline coloured in the style's hover colour
 * while the pointer is over it. Hover is detected through the tooltip: each button carries a
 * tooltip of the tag plus its text. On repaint, changes in GUI.tooltip are recorded in the static
 * lastTooltip and lastText. All buttons share these statics, so only one link shows as hovered at
 * a time.
 */
using System;
using UnityEngine;

namespace nsGUI
{
    public static class GUIHyperlinkButton
    {
        private static readonly string TOOLTIP_TAG = "Hyperlink_";
        private static string lastTooltip = string.Empty;
        private static string lastText = string.Empty;

		public static bool Draw(Rect viewRect, string text, int underLineOffset)
        {
            // Line breaks are removed from the shown text, while the tooltip keeps the original
            // text.
            string drawText = text.Clone() as string;

            // 改行コード表示されちゃうので置換（対応してないです
            drawText = drawText.Replace("\r", string.Empty).Replace("\n", string.Empty);
            bool val = GUI.Button(viewRect, new GUIContent(drawText, TOOLTIP_TAG + text));

			DrawUnderLine(viewRect, drawText, underLineOffset, null);
            return val;
        }

		public static bool Draw(Rect viewRect, string text, int underLineOffset, GUIStyle style)
        {
            string drawText = text.Clone() as string;

            // 改行コード表示されちゃうので置換（対応してないです
            drawText = drawText.Replace("\r", string.Empty).Replace("\n", string.Empty);
            bool val = GUI.Button(viewRect, new GUIContent(drawText, TOOLTIP_TAG + text), style);

			DrawUnderLine(viewRect, drawText, underLineOffset, style);
            return val;
        }

		private static void DrawUnderLine(Rect viewRect, string text, int underLineOffset, GUIStyle customStyle)
        {
            if (Event.current.type == EventType.Repaint)
            {
                // lastText changes only when the tooltip changes: it is set when a tagged tooltip
                // appears and cleared when a tagged one goes away.
                if (GUI.tooltip != lastTooltip)
                {
                    if (GUI.tooltip.StartsWith(TOOLTIP_TAG))
                    {
                        lastText = text;
                    }
                    else if (lastTooltip.StartsWith(TOOLTIP_TAG))
                    {
                        lastText = string.Empty;
                    }
                    lastTooltip = GUI.tooltip;
                }
            }

            // Hover compares string references rather than contents.
            bool isHover = object.ReferenceEquals(lastText, text);

            if (Event.current.type == EventType.Repaint)
            {
				// Without a custom style, the skin's "Button" style supplies colour, font and
				// alignment.
				GUIStyle style = (null != customStyle) ? customStyle : GUI.skin.GetStyle("Button");
                // Zero border, offset, margin and padding make CalcSize measure the bare text,
                // which sets the underline's length.
                GUIStyle textStyle = new GUIStyle();
                textStyle.normal.textColor = style.normal.textColor;
                textStyle.hover.textColor = style.hover.textColor;
                textStyle.font = style.font;
                textStyle.alignment = style.alignment;
                textStyle.border = new RectOffset(0, 0, 0, 0);
                textStyle.contentOffset = new Vector2(0, 0);
                textStyle.margin = new RectOffset(0, 0, 0, 0);
                textStyle.padding = new RectOffset(0, 0, 0, 0);

                Vector2 textSize = textStyle.CalcSize(new GUIContent(text));

                float offsetX = 0;

                //左右中央
                if (textStyle.alignment == TextAnchor.UpperCenter
                        || textStyle.alignment == TextAnchor.MiddleCenter
                        || textStyle.alignment == TextAnchor.LowerCenter)
                {
                    // Example: a 200-wide rect with 120-wide text gives an offset of 40, so the
                    // line spans exactly under the centred text.
                    offsetX = (viewRect.width - textSize.x) * 0.5f;
                }

                //上下中央
                if (textStyle.alignment == TextAnchor.MiddleLeft
                        || textStyle.alignment == TextAnchor.MiddleRight
                        || textStyle.alignment == TextAnchor.MiddleCenter)
                {
                    // Example: a 40-high rect with 20-high text adds 10, moving the line down with
                    // the vertically centred text.
                    underLineOffset += (int)((viewRect.height - textSize.y) * 0.5f);
                }

                float startX = viewRect.xMin + offsetX;
                // Start and end share a y value, so the line is horizontal, just below the text
                // plus the offset.
                float startY = viewRect.yMin + textSize.y + underLineOffset;
                float endX = viewRect.xMin + offsetX + textSize.x;
                float endY = viewRect.yMin + textSize.y + underLineOffset;
                Vector2 start = new Vector2(startX, startY);
                Vector2 end = new Vector2(endX, endY);

                if (isHover)
                {
                    GUIDrawLine.Draw(start, end, textStyle.hover.textColor);
                }
                else
                {
                    GUIDrawLine.Draw(start, end, textStyle.normal.textColor);
                }
            }
        }
    }
}
