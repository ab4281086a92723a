/*
 * Draws a multi-line text field with Unity's immediate-mode GUI and keeps two strings:
 * m_InputText, which the field edits, and m_Text, the last value that stayed within the line
 * limit. Update has to run in a GUI pass, because it draws with GUI calls. Each call draws the
 * field according to the edit mode and measures the text height. It then commits the input or
 * reverts it against m_MaxLine and reports the height to the linked scroll view. In the copy-paste
 * and non-edit modes the TextArea result is discarded, so typing never reaches m_InputText.
 */
using UnityEngine;

public class TextAreaGUI
{
	public const int DEFAULT_MAX_STR_LEN = 2000;

	/// <summary>
	/// DEFAULT and MENU_NON_COLOR share their values with USE_EDIT and USE_COPY_PASTE_ONLY, so
	/// Update treats them exactly like those two.
	/// </summary>
	public enum eEditType {
		USE_EDIT,
		USE_COPY_PASTE_ONLY,
		NOT_EDIT,
		NOT_EDIT_NOT_OPEN_KEYBOARD,
		// 別の版の名前
		DEFAULT = USE_EDIT,
		MENU_NON_COLOR = USE_COPY_PASTE_ONLY,
	};

	public string			m_Text = null;
	public string			m_InputText = null;

	/// <summary>
	/// Length and estimated line count from earlier Updates, compared each frame to detect changes.
	/// </summary>
	private int				m_OldStrLen = 0;
	private int				m_OldLine = 0;
	private int				m_MaxStrLen = 0;
	private int				m_MaxLine = 0;
	
	private Rect			m_TextArea;
	/// <summary>
	/// Height measured in the previous Update and truncated to whole units. It is added to the
	/// drawn rect's height and divided by 19 to estimate lines.
	/// </summary>
	private float			m_LineHei = 0.0f;

	private eEditType		m_EditType = eEditType.USE_EDIT;
	private nsGUI.ScrollGUI	m_RefScrollGui = null;
	private GUIStyle		m_RefCustomStyle = null;

	/// <summary>
	/// With a null hRefStyle, Update returns before drawing anything. The area starts at 100 by 100
	/// until TextArea is set.
	/// </summary>
	public TextAreaGUI( int hMaxLine, GUIStyle hRefStyle ) {
		// 最大行数
		m_MaxLine = hMaxLine;
		// テキストエリアサイズ
		m_TextArea = new Rect( 0.0f, 0.0f, 100.0f, 100.0f );

		// 現在有効な文字列
		m_Text = string.Empty;
		// 自由に書き換えて良い文字列
		m_InputText = string.Empty;
		// スクロールGUI
		m_RefCustomStyle = hRefStyle;
		m_RefScrollGui = null;
		// 現在の文字テキストエリアで描画したときの高さ
		m_LineHei = 0.0f;
		// 今現在のテキスト描画の状態
		m_EditType = eEditType.USE_EDIT;
		// 文字列最大長
		m_MaxStrLen = DEFAULT_MAX_STR_LEN;
	}

	// 最大文字列長
	public int MaxStrLen {
		// Passed to GUI.TextArea as its character cap. It stays DEFAULT_MAX_STR_LEN unless set
		// here.
		set {
			m_MaxStrLen = value;
		}
	}
	// テキスト表示時のサイズを取得
	// 重要なのはテキストエリアのY軸
	public float GetLineHeight(){
		return m_LineHei;
	}

	// 紐付けしているスクロールするオブジェクト
	public nsGUI.ScrollGUI RefScrGui {
		set {
			m_RefScrollGui = value;
		}
	}

	// 入力タイプ
	public eEditType EditType {
		set {
			m_EditType = value;
		}
	}


	// 更新
	public void Update() {
		// A true result overwrites m_EditType, and the mode stays NOT_EDIT until EditType is set
		// again.
		if( nsCommon.Common.ChkGMenu() == true )
		{									// GMenu開始で強制編集不可
			m_EditType = eEditType.NOT_EDIT;
		}

		// スタイルがnullだったら描かない
		if( m_RefCustomStyle == null ) return;
		// string系がnullだったら描けない
		if( m_InputText == null ) return;

		// 編集不可の時はGUIを非活性にする
		GUI.enabled = ((m_EditType != eEditType.NOT_EDIT)?(true):(false));

		// エディットタイプで違いがあります
		if( m_EditType == eEditType.USE_EDIT ) {
			// テキストエリアを動的生成
			m_InputText = GUI.TextArea( new Rect(m_TextArea.x, m_TextArea.y, m_TextArea.width, m_TextArea.height + m_LineHei)
									, m_InputText, m_MaxStrLen );
		}else if( m_EditType == eEditType.NOT_EDIT_NOT_OPEN_KEYBOARD ) {
			// テキストエリアで動的生成してますが中身は普通のラベルです
			// ユーザーが操作的にはキーボードが出せません
			GUI.Label( new Rect(m_TextArea.x - 2.0f, m_TextArea.y, m_TextArea.width, m_TextArea.height + m_LineHei)
									, m_InputText, m_RefCustomStyle );
		}else{
			// 入力が出来ない状態です コピー&ペーストが出来るテキストエリアです
			GUI.TextArea( new Rect(m_TextArea.x, m_TextArea.y, m_TextArea.width, m_TextArea.height + m_LineHei)
						, m_InputText, m_MaxStrLen );
		}
		// Restores the global flag that was set before drawing, so GUI controls drawn later are
		// not left disabled.
		GUI.enabled = true;

		// テキスト部のサイズを測り直す
		m_LineHei = (int)m_RefCustomStyle.CalcHeight( new GUIContent(m_InputText),  m_TextArea.width );
		
		// 文字数系の指定は文字列の高さを行数で割っているので正確ではない
		// ただし大まかにオーバーしている場合の判断には使ってもいい
		// 行数を取得
		int nLine = ((int)m_LineHei / 19 );
		
		// 文字列長
		int nStrLen = m_InputText.Length;
		// もし文字列に変化があったとき2つの文字列を入れ替える
		if( (nLine <= m_MaxLine) && (nStrLen != m_OldStrLen) ) {
			// The input is committed only when it fits and its length differs from the last
			// commit. With m_MaxLine 3, a height of 57 gives 57/19 = 3 lines and commits.
			m_Text = m_InputText;
			m_OldStrLen = nStrLen;
		}


		// もし行数が増減していたら更新する
		if( (nLine != m_OldLine) ) {
			// 行数がオーバーしていたら古い方に戻す
			if( nLine > m_MaxLine ) {
				// A height of 76 gives 4 lines, which is over a limit of 3, so the last committed
				// text replaces the input.
				m_InputText = m_Text;
			}

			// This is recorded even after a revert, so the next frame's smaller count counts as a
			// change and does not revert again.
			m_OldLine = nLine;
		}
		

		// 連動させているページ送りに高さを通知
		if( m_RefScrollGui != null ) {
			// The measured text height is sent as the content height, not the height of the view.
			m_RefScrollGui.SetContentArea( m_TextArea.x, m_TextArea.y, m_TextArea.width, m_LineHei );
		}
	}

	// 表示エリアのサイズを変える場合
	public Rect TextArea {
		set
		{
			m_TextArea = value;
		}
		get
		{
			return m_TextArea;
		}
	}
}
