//=====================================================================
// Header files
//
// file "GuiWordInfo.cs"
//
//=====================================================================
using UnityEngine;

				
//=====================================================================
// class GuiWordInfo
// : 1文字単位での色の保持
//=====================================================================
public class GuiWordInfo : WordInfoBase
{
    //=====================================================================
	// MemberValue
	//=====================================================================
	private GUIStyle	m_Style;
	
    //=====================================================================
	// Function Mpethod Of Class WordInfo
	//=====================================================================


    //=====================================================================
	// : コンストラクタ
	//     hFont : [ UnityEngine.Font ]
	//=====================================================================
	public GuiWordInfo(
		Font hFont) {
		// Each word gets its own style, so coloring one word never changes another.
		m_Style = new GUIStyle();
		m_Style.font = hFont;
	}
	
	public Font StyleFont {
		set {
			// Lets a pooled entry switch to the current shared font when it is reused.
			m_Style.font = value;
		}
	}
	
	
    //=====================================================================
	// : GUI描画の座標の設定
	//     hPosX : [ float ]
	//     hPosY : [ float ]
	//=====================================================================
	public void SetPos(float hPosX, float hPosY) {
		// Writes the position that DrawGuiMsg reads back through GetPos.
		m_Pos.x = hPosX;
		m_Pos.y = hPosY;
	}
	
	//=====================================================================
	// getter / setter
	//=====================================================================
	public GUIStyle GuiStyle {
		// Returns the live style object, so callers that change its color change how this word is
		// drawn.
		get {
			return (m_Style);
		}
		set {
		    m_Style = value;
		}
	}
	
	
	//=====================================================================
	// : 文字色の設定
	//=====================================================================
	public override void SetColor(int hColor) {
	    // Base SetColor runs first; m_Color is then copied into the style so GUI.Label draws the
	    // word in it.
	    base.SetColor(hColor);
		m_Style.normal.textColor = m_Color;
	}
	
	
	
//=====================================================================
} // class GuiWordInfo
//=====================================================================
