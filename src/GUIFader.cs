/*
 * Fades the whole screen to and from a flat colour through static state, so any code can call the
 * static methods. The Update and OnGUI of a GUIFader component carry those calls out. Fade-out
 * raises alpha from 0 to 1 to cover the screen, and fade-in lowers it to 0 to reveal it. OnGUI
 * stretches a 1x1 black or white texture over the screen at that alpha. The textures exist only
 * after a GUIFader's Awake has run, so SetColor before then selects nothing usable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// GUIを使ったフェードコントロール
/// シーンの変わり目を隠す時に使用する
///
/// カメラに付与しても有効になります。
/// Instantiate(new GameObject("fader"), Vector3.zero, Quaternion.identity);
/// etc
///
/// </summary>
public class GUIFader : MonoBehaviour
{
	/// <summary>
	/// Each frame moves alpha by a fixed step instead of Time.deltaTime. A 0.3 s fade at 30 fps
	/// changes alpha by 0.111 per frame and ends after 9 frames; at 60 fps it ends in about 0.15 s.
	/// </summary>
	private const float deltaTime	= 0.033333335f;

	private	static Texture2D	currentTex;
	private	static Texture2D	texDammyBlack;
	private	static Texture2D	texDammyWhite;
	private	static float		currentAlpha;

	private static Color		colAlpha = new Color();

	private enum eMode {
		NONE,
		FADE_IN,
		FADE_OUT,
		DELAY_WAIT_IN,
	}
	private static	eMode		mode;
	private	static	float		fadeSec;

	public	enum eColor
	{
		BLACK,
		WHITE,
	}

	public	static float	delaySecFadeIn				= 0.5f;
	private static float	delayFadeSec;
	private static int		fadeOutCount;

	public GUIFader()
	{
	}

	#region 外部呼び出しメソッド
	/// <summary>
	/// True while a fade or delayed fade-in is pending, or while any overlay is still visible.
	/// </summary>
	public static bool ChkFade()
	{
		if ( mode == eMode.NONE && currentAlpha == 0.0f )
			return false;
		else
			return true;
	}
	public static	void StartFadeInDelay()
	{
		delayFadeSec = delaySecFadeIn;
		mode = eMode.DELAY_WAIT_IN;
	}
	public static	void StartFadeInDelay(float delaySec)
	{
		delayFadeSec	= delaySec;
		mode = eMode.DELAY_WAIT_IN;
	}
	public static	void StartFadeIn()
	{
		StartFadeIn(0.3f);
	}
	public static	void StartFadeOut()
	{
		StartFadeOut(0.3f);
	}
	public static	void StartFadeInFast()
	{
		StartFadeIn(0.15f);
	}
	public static	void StartFadeOutFast()
	{
		StartFadeOut(0.15f);
	}
	public static	void StartFadeIn(float fadeSecond)
	{
		mode = eMode.FADE_IN;
		fadeSec = fadeSecond;
	}
	public static	void StartFadeOut(float fadeSecond)
	{
		// Each fade-out bumps this counter, so a delayed fade-in that is already waiting can tell
		// that a fade-out happened meanwhile.
		fadeOutCount++;
		mode = eMode.FADE_OUT;
		fadeSec = fadeSecond;
	}

	public static bool IsEndFadeIn()
	{
		return ( currentAlpha == 0.0f );
	}
	public static bool IsEndFadeOut()
	{
		return ( currentAlpha == 1.0f );
	}
	/// <summary>
	/// Clamped to 0..1, so IsEndFadeIn and IsEndFadeOut can still hit their exact values.
	/// </summary>
	public static	void SetAlpha(float alpha)
	{
		currentAlpha = Mathf.Clamp01(alpha);
	}
	public static	void SetColor(eColor color)
	{
		if (color == eColor.BLACK)
		{
			currentTex = texDammyBlack;
			colAlpha = Color.black;
		}
		else if (color == eColor.WHITE)
		{
			currentTex = texDammyWhite;
			colAlpha = Color.white;
		}
		colAlpha.a = currentAlpha;
	}
	#endregion


	private void Awake(){
		texDammyBlack = new Texture2D(1, 1);
		texDammyBlack.SetPixel(0,0,Color.black);
		texDammyBlack.anisoLevel = 0;
		texDammyBlack.filterMode = FilterMode.Point;
		texDammyBlack.Apply();

		texDammyWhite = new Texture2D(1, 1);
		texDammyWhite.SetPixel(0,0,Color.white);
		texDammyWhite.anisoLevel = 0;
		texDammyWhite.filterMode = FilterMode.Point;
		texDammyWhite.Apply();

		currentAlpha = 0.0f;


		mode	= eMode.NONE;
		SetColor(eColor.BLACK);
		delayFadeSec	= 0f;
	}


	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if ( mode == eMode.NONE ){
			return;
		}

		if (mode == eMode.FADE_IN)
		{
			currentAlpha -= deltaTime / fadeSec;
			if (currentAlpha <= 0.0f)
			{
				currentAlpha = 0.0f;
				mode = eMode.NONE;
				// A finished fade-in resets the colour to black, so a white fade lasts only until
				// the next completed fade-in.
				SetColor(eColor.BLACK);
			}
		}
		else if (mode == eMode.FADE_OUT)
		{
			currentAlpha += deltaTime / fadeSec;
			if (currentAlpha >= 1.0f)
			{
				currentAlpha = 1.0f;
				mode = eMode.NONE;
			}
		}
		else if (mode == eMode.DELAY_WAIT_IN)
		{
			// The mode is cleared at once so the wait coroutine starts only once.
			StartCoroutine(StartFadeInDelay_Wait());
			mode = eMode.NONE;
		}
	}
	
	// フェードイン用の画像を画面に描画
	void OnGUI () {

		if(currentAlpha <= 0.0f){
			return;
		}

		colAlpha.a = currentAlpha;
		GUI.color = colAlpha;

		// ダメかもしれないが、確率的にうまく行きそうなので一番前に持ってくる
		GUI.depth = 1;
		GUI.DrawTexture( new Rect(0,0, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), currentTex );
	}

	private		IEnumerator	StartFadeInDelay_Wait(){
		// If StartFadeOut ran during the wait, the counts differ and the fade-in is skipped.
		int count = fadeOutCount;
		yield return	new WaitForSeconds(delayFadeSec);

		if (count == fadeOutCount)
			StartFadeIn();
	}

}
