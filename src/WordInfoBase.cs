using UnityEngine;

/// <summary>
/// 文字情報の基底クラス
/// </summary>
public class WordInfoBase
{
	protected int			m_Line;				///<	行番号
	protected int			m_CmdId;			///<	表示に関わる制御信号
	protected int			m_CmdParam;			///<	制御信号のパラメータ

	protected float			m_StrWidth;			///<	文字列横幅

	protected string		m_Str;				///<	表示文字列

	protected Color			m_Color;			///<	フォントカラー
	protected Vector2		m_Pos;				///<	座標

	/// <summary>
	/// 行番号
	/// </summary>
	public int Line
	{
		set{ m_Line = value;}
		get{ return (m_Line);}
	}

	/// <summary>
	/// 文字列横幅
	/// </summary>
	public float StrWidth
	{
		set{ m_StrWidth = value;}
		get{ return (m_StrWidth);}
	}

	/// <summary>
	/// 表示文字列
	/// </summary>
	public string Str
	{
		get{ return (m_Str);}
	}

	/// <summary>
	/// 表示に関わる制御信号
	/// </summary>
	public int CmdId
	{
		set{ m_CmdId = value;}
		get{ return (m_CmdId);}
	}

	/// <summary>
	/// 表示に関わる制御信号
	/// </summary>
	public int CmdParam
	{
		set{ m_CmdParam = value;}
		get{ return (m_CmdParam);}
	}


	/// <summary>
	/// コンストラクタ
	/// </summary>
	public WordInfoBase()
	{
		m_Line		= 0;
		// -1 marks "no command", as in MessageCommandData.
		m_CmdId		= -1;
		m_CmdParam    = 0;
		m_StrWidth = 0;
		m_Str = string.Empty;
		
		// Defaults to opaque white, so SetColor overloads that skip alpha keep it at 1.
		m_Color		= new Color( 1.0f , 1.0f , 1.0f , 1.0f );
		m_Pos.x		= 0.0f;
		m_Pos.y		= 0.0f;
	} 

	/// <summary>
    /// 解放処理
    /// </summary>
    public virtual void Release()
    {
	}
  
	/// <summary>
	/// テキストをセットする
	/// </summary>
	public virtual void SetText(string hText)
	{
		m_Str = hText;
	}

	/// <summary>
	/// テキストをセットする
	/// </summary>
	public virtual void SetText(float hPosX, float hPosY, string hText)
	{
		m_Str = hText;
	}

	/// <summary>
	/// フォントカラーを指定
	/// </summary>
	/// <param name="hr">R(0-255)</param>
	/// <param name="hg">G(0-255)</param>
	/// <param name="hb">B(0-255)</param>
	/// <param name="ha">A(0-255)</param>
	public virtual void SetColor(int hr, int hg, int hb, int ha)
	{
		// Each channel is expected in 0..255; values outside that give colour components outside
		// 0..1.
		m_Color.r = (float)hr / 255.0f; 
		m_Color.g = (float)hg / 255.0f; 
		m_Color.b = (float)hb / 255.0f; 
		m_Color.a = (float)ha / 255.0f; 
	}

	/// <summary>
	/// フォントカラーを指定(α値不変)
	/// </summary>
	/// <param name="hr">R(0-255)</param>
	/// <param name="hg">G(0-255)</param>
	/// <param name="hb">B(0-255)</param>
	public virtual void SetColor(int hr, int hg, int hb)
	{
		m_Color.r = (float)hr / 255.0f; 
		m_Color.g = (float)hg / 255.0f; 
		m_Color.b = (float)hb / 255.0f;
	}

	/// <summary>
	/// フォントカラーを指定
	/// </summary>
	/// <param name="hColor">カラー(「0x*」で指定)</param>
	public virtual void SetColor(int hColor)
	{
		// Reads 0xRRGGBB; any bits above the low 24 are ignored and alpha is unchanged. Example:
		// 0xFF8000 gives r 1.0, g about 0.5, b 0.
		m_Color.r = (float)((int)(hColor >> 16) & 0xff) / 255.0f;	
		m_Color.g = (float)((int)(hColor >> 8 ) & 0xff) / 255.0f;
		m_Color.b = (float)( hColor             & 0xff) / 255.0f;
	}

	/// <summary>
	/// 座標を取得
	/// </summary>
    public Vector2 GetPos()
    {
        return m_Pos; 
    }
}
