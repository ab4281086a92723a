/*
 * Resamples a texture in place to a new size by bilinear interpolation, or replaces its size and
 * pixels wholesale. Both paths end with Resize, SetPixels and Apply, so the change reaches the GPU
 * copy.
 */
using UnityEngine;
using nsCommon;

public class ComTextureScale {
	//#### 拡大
	public ComTextureScale() {
		
	}
	
    public static void Resize(Texture2D tex, int  newWidth, int newHeight) {
	    Color[] texColors = tex.GetPixels();
	    Color[] newColors = new Color[newWidth * newHeight];
	    // The step per output pixel is (source width - 1) / new width, so the last sample stays
	    // below the final source column and xFloor+1 stays in range. For example, width 5 resized
	    // to 8 gives a step of 0.5, and x=7 maps to 3.5, blending columns 3 and 4 by half.
	    float ratioX = 1.0f / ((float)newWidth / (tex.width-1));
	    float ratioY = 1.0f / ((float)newHeight / (tex.height-1));
	    int w = tex.width;
	    for (int y = 0; y < newHeight; y++) {
	        int yFloor = (int)Mathf.Floor(y * ratioY);
	        int y1 = yFloor * w;
	        int y2 = (yFloor+1) * w;
	        int yw = y * newWidth;
	        for (int x = 0; x < newWidth; x++) {
	            int xFloor = (int)Mathf.Floor(x * ratioX);
	            float xLerp = x * ratioX-xFloor;
	            newColors[yw + x] = ColorLerp(ColorLerp(texColors[y1 + xFloor], 
	                                                       texColors[y1 + xFloor+1], 
	                                                       xLerp), 
	                                             ColorLerp(texColors[y2 + xFloor], 
	                                                       texColors[y2 + xFloor+1], 
		                                                 xLerp),
		                                               y*ratioY-yFloor);
	        }
	    }
	
	    // Source pixels were copied into texColors before this step, because resizing leaves the
	    // old texture contents undefined.
	    tex.Resize(newWidth, newHeight);
	    tex.SetPixels(newColors);
	    tex.Apply();
	}

	//#### 初期化
	public static void Reset(Texture2D tex, Color[] newColors, int newWidth, int newHeight) {
	    tex.Resize(newWidth, newHeight);
	    tex.SetPixels(newColors);
	    tex.Apply();
	}

	//#### 色を補間して求める
	private static Color ColorLerp(Color c1, Color c2, float value) {
		//---- 単純な１次補間
		return new Color(c1.r + (c2.r - c1.r)*value, 
		                 c1.g + (c2.g - c1.g)*value, 
		                 c1.b + (c2.b - c1.b)*value, 
		                 c1.a + (c2.a - c1.a)*value);
	}

}
