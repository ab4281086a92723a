/*
 * Shows one text string on screen through a GUIText object instantiated from the shared FontObject
 * prefab, keeping its position, scale and color in step with the base class fields. The object is
 * created in the constructor with placeholder text and reused by SetText. Release destroys it,
 * after which SetText creates a new one. Positions and scale are converted from screen pixels to
 * viewport units using the Common resolution values.
 */
using UnityEngine;
using nsCommon;

/// <summary>
/// 文字情報(Prefab生成)
/// </summary>
public class WordInfo : WordInfoBase
{
	public const float FONT_SIZE_RATIO = 0.2495f;
	
	private int m_FontDispSize;					///<	フォント表示サイズ 
	/// <summary>
	/// Looked up once, when the type is first used, so a CommonObject carrying a FontObject
	/// component must already exist in the scene by then.
	/// </summary>
	public static FontObject	sm_FontObj = ( FontObject )GameObject.Find( "CommonObject" ).GetComponent("FontObject");
	
	private GameObject m_TextObj;
	private Transform  m_TransForm ;


	/// <summary>
	/// 表示サイズ
	/// </summary>
	public int DispSize
	{
		get{ return ( m_FontDispSize ); }
		set{ m_FontDispSize = value; }
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public WordInfo(int hFontDispSize) 
	{
		m_FontDispSize	  = hFontDispSize;

	  	m_TextObj = null;
	  	m_TransForm = null;
		CreatePrefab("No Message");
	} 

	/// <summary>
    /// 解放処理
    /// </summary>
    public override void Release()
    {
		if( m_TextObj != null )
		{
			// The GUIText component is destroyed before its GameObject; nulling both fields lets
			// CreatePrefab instantiate a fresh object.
			GameObject.Destroy( m_TextObj.guiText );
			GameObject.Destroy( m_TextObj );
			m_TextObj = null;
			m_TransForm = null;
		}
	}


	/// <summary>
	/// テキストをセットする
	/// </summary>
	public override void SetText(string hText)
	{
		base.SetText(hText);
		CreatePrefab(hText);
		m_TransForm.position = new Vector3( m_Pos.x , m_Pos.y , 0 );
	}

	/// <summary>
	/// 座標を指定する
	/// </summary>
	public void SetPos(float hPosX, float hPosY)
	{
		// Pixels are scaled and offset for the resolution, then divided by the screen size into 0
		// to 1, with y flipped so that 0 is the bottom. With ratio 1, no offset and a 960×640
		// screen, (480, 160) becomes (0.5, 0.75).
		m_Pos.x = ((hPosX * Common.ResolScaleRatio) + Common.ResolPosOffset.x) / Common.ScreenWidth;
		m_Pos.y = (Common.ScreenHeight - ((hPosY * Common.ResolScaleRatio) + Common.ResolPosOffset.y)) / Common.ScreenHeight;
		m_TransForm.position = new Vector3( m_Pos.x , m_Pos.y , 0 );
	}

	/// <summary>
	/// 表示／非表示フラグを指定
	/// </summary>
	public void SetDispFlag(bool hEnable)
	{
		if( m_TextObj == null )
		{
			return ;
		}

		m_TextObj.active = hEnable ;
		m_TextObj.guiText.enabled = hEnable ;
	}

	/// <summary>
	/// スケール値(canvas用)を更新
	/// </summary>
	public void UpdateLocalScale()
	{
		// The scale is the display size relative to the font's base size, so size 24 on base 24
		// gives 0.2495. Above the 1.6666666 aspect threshold, x shrinks by BaseAspectPerRealAspect
		// and y stops growing. Otherwise y is the scale times the aspect ratio, so an aspect of
		// 1.5 gives 0.37425.
		float scale = FONT_SIZE_RATIO * ((float)m_FontDispSize / sm_FontObj.m_FontSize00);
		Vector3 localScale = new Vector3();
		localScale.x = scale;
		if (1.6666666f < Common.RealAspectRatio)
		{
			localScale.x *= Common.BaseAspectPerRealAspect;
			localScale.y = scale * 1.6666666f;
		}
		else
		{
			localScale.y = scale * Common.RealAspectRatio;
		}
		localScale.z = 1.0f;
		
		m_TransForm.localScale = localScale;
	}

	/// <summary>
	/// フォントカラーを指定
	/// </summary>
	/// <param name="hr">R(0-255)</param>
	/// <param name="hg">G(0-255)</param>
	/// <param name="hb">B(0-255)</param>
	/// <param name="ha">A(0-255)</param>
	public override void SetColor(int hr, int hg, int hb, int ha)
	{
		base.SetColor(hr, hg, hb, ha);
		if( m_TextObj == null )
		{
			return ;
		}
		// The base class has already stored the color; without a text object it is kept only in
		// m_Color.
		m_TextObj.guiText.material.color = m_Color;
	}

	/// <summary>
	/// フォントカラーを指定(α値不変)
	/// </summary>
	/// <param name="hr">R(0-255)</param>
	/// <param name="hg">G(0-255)</param>
	/// <param name="hb">B(0-255)</param>
	public override void SetColor(int hr, int hg, int hb)
	{
		base.SetColor(hr, hg, hb);
		if( m_TextObj == null )
		{
			return ;
		}
		m_TextObj.guiText.material.color = m_Color;
	}

	/// <summary>
	/// フォントカラーを指定
	/// </summary>
	/// <param name="hColor">カラー(「0x*」で指定)</param>
	public override void SetColor(int hColor)
	{
		base.SetColor(hColor);
		if( m_TextObj == null )
		{
			return ;
		}
		m_TextObj.guiText.material.color = m_Color;
	}

	//! Prefabを生成する
	private void CreatePrefab(string hText)
	{
		if( m_TextObj == null )
		{
			m_TextObj = ( GameObject )GameObject.Instantiate( sm_FontObj.m_FontPrefab , new Vector3( m_Pos.x / Common.ScreenWidth , ( Common.ScreenHeight - m_Pos.y ) / Common.ScreenHeight , 0 ) , Quaternion.identity );
			m_TransForm = ( Transform )m_TextObj.transform;
		}
		
		m_TextObj.guiText.text = hText;		
		// Line spacing is reset to 0.6 and the scale is recomputed on every text change.
		m_TextObj.guiText.lineSpacing = 0.6f;
		
		UpdateLocalScale();

        int length = m_TextObj.guiText.text.Length;
        // Empty text hides the object. Nothing in this method shows it again for later non-empty
        // text, so that takes SetDispFlag(true).
        if (length < 1)
        {
            SetDispFlag(false);
        }
	}
}
