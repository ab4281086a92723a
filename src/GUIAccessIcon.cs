/*
 * Shows a spinning icon while nsCommon.Common.GetNetAccessFlg() is true. Update watches the flag
 * for changes, starting a fade-in coroutine when it turns on and a fade-out when it turns off, and
 * advances the rotation. OnGUI draws the texture at the current alpha, scaled and rotated about
 * its centre. The coroutines share fadeMode with Update, so setting a new mode ends the loop of
 * the other coroutine.
 */
using UnityEngine;
using System.Collections;

public class GUIAccessIcon : MonoBehaviour
{
	/// <summary>
	/// 360 / 1.5 = 240 degrees per second, one full turn every 1.5 seconds.
	/// </summary>
	const float	COUNT_INTER	= 360.0f / 1.5f;

	public Texture2D	iconTexture;
	public Rect			iconRect;

	private enum eFadeMode
	{
		NONE,
		FADE_IN,
		FADE_OUT,
	}

	Rect	resoRect;
	Vector2	resoScale;

	float	count;
	float	alpha;

	bool	bOldAccess;
	eFadeMode	fadeMode;

	public void Awake()
	{
		count	= 0f;

		bOldAccess	= false;
		fadeMode	= eFadeMode.NONE;
	}

	public void Start()
	{
		// Only the position is offset and scaled here; the size is scaled at draw time by
		// ScaleAroundPivot about the rect's centre.
		resoRect = new Rect(
			(iconRect.x + nsCommon.Common.ResolPosOffset.x) * nsCommon.Common.ResolScaleRatio,
			(iconRect.y + nsCommon.Common.ResolPosOffset.y) * nsCommon.Common.ResolScaleRatio,
			iconRect.width, iconRect.height);

		resoScale = new Vector2(nsCommon.Common.ResolScaleRatio, nsCommon.Common.ResolScaleRatio);
	}

	public void Update()
	{

		// Skips all work while the flag stays off and the icon is fully faded out.
		if(bOldAccess == false && nsCommon.Common.GetNetAccessFlg() == false && alpha == 0f)
		{
			return;
		}

		if(bOldAccess == false && nsCommon.Common.GetNetAccessFlg() == true)
		{
			fadeMode = eFadeMode.FADE_IN;

			StartCoroutine(StartFadeIn());
		}
		else if(bOldAccess == true && nsCommon.Common.GetNetAccessFlg() == false)
		{
			fadeMode = eFadeMode.FADE_OUT;

			StartCoroutine(StartFadeOut());
		}

		count	+= COUNT_INTER * Time.deltaTime;


		bOldAccess	= nsCommon.Common.GetNetAccessFlg();

	}

	public void OnGUI(){


		if(alpha == 0f)
		{
			return;
		}

		// 一番前に
		GUI.depth = 0;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);

		GUIUtility.ScaleAroundPivot(resoScale, resoRect.center);
		GUIUtility.RotateAroundPivot(-count, resoRect.center);


		GUI.DrawTexture( resoRect, iconTexture );

	}

	public IEnumerator StartFadeIn(){

		// At 3 per second the fade-in takes about 1/3 s from zero; the fade-out rate of 4 takes
		// about 1/4 s.
		const	float	FADE_INTER	= 3.0f;

		while (fadeMode == eFadeMode.FADE_IN)
		{
			alpha += Time.deltaTime * FADE_INTER;
			if (alpha > 1)
			{
				alpha = 1;
				fadeMode = eFadeMode.NONE;
			yield break;
			}
			yield return null;
		}
	}

	public IEnumerator StartFadeOut(){

		const	float	FADE_INTER	= 4.0f;

		while (fadeMode == eFadeMode.FADE_OUT)
		{
			alpha -= Time.deltaTime * FADE_INTER;
			if (alpha < 0)
			{
				alpha = 0;
				fadeMode = eFadeMode.NONE;
				yield break;
			}
			yield return null;
		}
	}
}
