using UnityEngine;

namespace nsGUI
{
    public static class GUIDrawLine
    {
        private static Texture2D lineTexture;
        private static Color lineColor;

        /// <summary>
        /// 線を引く
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="color">色</param>
        public static void Draw(Vector2 start, Vector2 end, Color color)
        {
            DrawColorLine( start, end, color, 1 );
        }

        /// <summary>
        /// 線を引く
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="color">色</param>
        /// <param name="thickness">太さ</param>
        public static void DrawColorLine(Vector2 start, Vector2 end, Color color, int thickness)
        {
            // The texture is recoloured only when the colour changes; one texture is created
            // and reused for every colour.
            if ((null == lineTexture) || (lineColor != color))
            {
                lineColor = color;
                if (null == lineTexture)
                {
                    lineTexture = new Texture2D(1, 1);
                }
                lineTexture.SetPixel(0, 0, lineColor);

                lineTexture.wrapMode = TextureWrapMode.Repeat;
                lineTexture.filterMode = FilterMode.Point;
                lineTexture.Apply();
            }

            DrawTextureLine( start, end, lineTexture, thickness );
        }

        /// <summary>
        /// テクスチャから線を引く
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="texture">Texture2D</param>
        /// <param name="thickness">太さ</param>
        public static void DrawTextureLine(Vector2 start, Vector2 end, Texture2D texture, int thickness)
        {
            // 始点、終点の2点を結ぶベクトル
            Vector2 v = end - start;

            // ベクトルから角度を算出する
            float angle = Mathf.Rad2Deg * Mathf.Atan(v.y / v.x);
            // NaN happens only when start equals end (0/0); a zero-length line draws nothing.
            if (float.IsNaN(angle)) {
                return;
            }
            // Atan covers only ±90°, so lines that point left are turned by 180°.
            if (v.x < 0) {
                angle += 180;
            }

            if (thickness < 1)
            {
                thickness = 1;
            }

            // The integer division comes before Ceil, so a thickness of 3 gives 1.
            int width = (int)Mathf.Ceil(thickness / 2);

            // 角度を計算した後なので、別でMatrix計算は必要ない
            GUIUtility.RotateAroundPivot(angle, start);

            // 回転させるので、旨く座標指定しないといけない
            GUI.DrawTexture(new Rect(start.x, start.y - width, v.magnitude, thickness), texture);

            // Undoes the rotation so later GUI calls are not drawn rotated.
            GUIUtility.RotateAroundPivot(-angle, start);
    	}
    }

}
