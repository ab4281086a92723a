/*
 * Covers the screen area outside a 5:3 (1.6666666) region with bars. Start builds a 1x1 black
 * texture and computes the bar rectangles once from the common screen size and aspect ratio. OnGUI
 * draws them on each repaint. Narrower screens get top and bottom bars; wider screens get side
 * bars, drawn with the TexIOS frame texture on iOS and plain black elsewhere. An aspect of exactly
 * 1.6666666 draws nothing. All layout fields are static, so every instance shares them.
 */
using UnityEngine;

/// <summary>
/// 
/// 画面端の黒帯を作成する
/// ScaleMode.ScaleToFitにわけると黒帯が出てしまうので対応するクラスを作成
/// このスクリプトをメインカメラに入れる
/// </summary>
public class GUIBlackBorder : MonoBehaviour 
{
	//canvasを変数化
	private static Texture2D	currentTex;

	private static float	aspectRatio;
	private static float	width;
	private static float	height;

	private static Rect  rect1;
	private static Rect  rect2;

	private static Rect  rect3;
	private static Rect  rect4;

	public	int	guiDepth			= -100;

	public	Texture2D	TexIOS;
	public static	bool	m_UseTexFrame	= false;

	public GUIBlackBorder()
	{
	}

	private void Awake(){

	}

	// Use this for initialization
	//初期化処理
	private void Start () {
	
		currentTex = new Texture2D(1,1,TextureFormat.Alpha8,false,false);
		currentTex.SetPixel(0,0,Color.black);
		currentTex.anisoLevel = 0;
		currentTex.filterMode = FilterMode.Point;
		currentTex.Apply();

		aspectRatio = nsCommon.Common.RealAspectRatio;
		width		= 0;
		height		= 0;

		float	temp_ofs;
		float	screen_height;
		float	temp_width;
		
		// Example: aspect 1.5 gives temp_ofs = 1 - 1.5/1.6667 = 0.1, so each of the two bars is 5%
		// of the screen height.
		if(aspectRatio < 1.6666666f)
		{
			temp_ofs = 1.0f - (aspectRatio / 1.6666666f);
			height = nsCommon.Common.ScreenHeight * temp_ofs * 0.5f;
			rect1 = new Rect(0,0,nsCommon.Common.ScreenWidth, height );
			rect2 = new Rect(0,nsCommon.Common.ScreenHeight-height, nsCommon.Common.ScreenWidth, height );
		}
		else if(aspectRatio > 1.6666666f)
		{
			// Example: aspect 2.0 gives temp_ofs = 1 - 1.6667/2 ≈ 0.1667, so each side bar is
			// about 8.3% of the screen width.
			temp_ofs = 1.0f - (1.6666666f / aspectRatio);
			width = nsCommon.Common.ScreenWidth * temp_ofs * 0.5f;

			// The frame texture is 1136 units wide, scaled by screen height over 640. rect3 ends
			// at the left bar's inner edge and rect4 starts at the right bar's inner edge.
			screen_height = nsCommon.Common.ScreenHeight / 640f;

			temp_width = 1136f * screen_height;

			rect3 = new Rect((width - temp_width),0,temp_width,nsCommon.Common.ScreenHeight);
			rect4 = new Rect((nsCommon.Common.ScreenWidth - width),0,temp_width,nsCommon.Common.ScreenHeight);

			rect1 = new Rect(0,0,width,nsCommon.Common.ScreenHeight);
			rect2 = new Rect(nsCommon.Common.ScreenWidth - width,0,width,nsCommon.Common.ScreenHeight);
		}

		if(nsCommon.Common.CheckIos())
		{
			m_UseTexFrame	= true;
		}
		else
		{
			m_UseTexFrame	= false;
		}

		nsCommon.Common.DebugLog("border Ofs:" + width + ", " + height);
	}

//描画処理
void OnGUI() {

		// OnGUI also runs for layout and input events; drawing happens only on repaint.
		if(Event.current.type != EventType.Repaint)
		{
			return;
		}

		GUI.depth = 1;
		//黒画像を画面の端に描画する
		if(aspectRatio < 1.6666666f)
		{
			GUI.DrawTexture (rect1 , currentTex);
			GUI.DrawTexture (rect2, currentTex);
		}
		else if(aspectRatio > 1.6666666f)
		{
			if(m_UseTexFrame == true){
				GUI.DrawTexture (rect3, TexIOS);
				GUI.DrawTexture (rect4, TexIOS);
			}
			else
			{
				GUI.DrawTexture (rect1, currentTex);
				GUI.DrawTexture (rect2, currentTex);
			}
		}
    }
}
