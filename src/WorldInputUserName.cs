/*
 * Lets the player type a user name of up to eight characters in a GUI text field and confirm it
 * with one animated button. Confirming checks the name locally with ComNGWord. A passing name
 * sends a name-check request and then a war-condition request, and any other result opens an
 * information dialog. The button and field stay disabled until a dialog's OK is pressed. The name
 * is saved to ComWorld.TmpSaveRegistUserData only when the war-condition reply arrives, and the
 * screen then fades to country selection.
 */
using UnityEngine;
using nsCommon;

/// <summary>
/// ユーザ名入力
/// </summary>
public class WorldInputUserName : WorldMenuBase 
{
	/// <summary>
	/// Public Rect serialized by Unity, so the text field's position can be set in the Inspector.
	/// </summary>
	public Rect 	m_InputTextRect;	// GUITextFieldの位置


	private enum eAnmNo 
	{
		BASE,
		NUM,
	}
	
	// ユーザ名の入力領域
	private const int NAME_LEN_MAX = 8;
	
	// 有効無効
	private bool m_IsEnableTextField;
	
	// フォーカスが合っているコントロールの判定用
	private string	m_GuiCtrlName;
	private string	m_OldGuiCtrlName;

	// 名前（初期化されます）
	private string m_Name;

	
	//************************************************
	// Initialize
	//************************************************
	protected override void Start() {
		// 初期化
		m_Anm = new int[(int)eAnmNo.NUM];
		
		//-----------------------------------------------------
		// 光る＆説明文
		int layer = 3;
		int score = 241;
		string[] 	anm = nsWORLD.world_anm_data.AnmList;
		short frameUp		= 1;			// 外→基本
		short frameStandOver= 2;			// 基本→押下
		short frameOverOut	= 3;			// 押下→外
		short frameAnserOut	= 4;			// 押下時 外
		// Frame 0 is played once below to show the base animation; the four frames above are the
		// button's state changes.
		short frameSiro		= 0;

		// 黒背景
		m_Anm[(int)eAnmNo.BASE] = m_RefFlaUI.SetData( layer,			// レイヤ番号
													  anm,				// マネージャ
													  score );			// スコア番号

		// ボタン
		int arg = 4922;
		m_ButtonUI.AddButton(m_Anm[(int)eAnmNo.BASE], arg, this.OnButton, frameUp, frameStandOver, frameOverOut, frameAnserOut );

		m_RefFlaUI.PlayAnimeOnce( m_Anm[(int)eAnmNo.BASE], frameSiro );


		// 名前を初期化する
		if( ComWorld.TmpSaveRegistUserData.userName != null ) {
			// Restores a name entered earlier in registration. A null name becomes empty, so
			// TextField and the word check always get a string.
			m_Name = ComWorld.TmpSaveRegistUserData.userName;
		}else {
			m_Name = "";
		}

		// 有効
		m_IsEnableTextField = true;
	}


	//************************************************
	// 有効無効
	//************************************************
	void SetEnableButton( bool hEnable ) {
		int btnID = 4922;
		int index = m_Anm[(int)eAnmNo.BASE];
		
		// ボタン
		m_ButtonUI.SetButtonEnable( index, btnID, hEnable );
		
		// テキストフィールドの入力を一時的に制限
		m_IsEnableTextField = hEnable;
	}
	
	
	//************************************************
	// ボタンイベント
	//************************************************
	void OnButton() {
		// 入力チェック
		ComNGWord.eResult word = ComNGWord.CheckInputWord( ref m_Name, ComNGWord.eSearchType.CHECK_NAME );
		
		// 「OK」だったら
		if( word == ComNGWord.eResult.OK ) {
			// 名前チェック
			ComWorld.NetMain.SendReqCheckName( m_Name );
			
			// 戦況情報取得用
			ComWorld.NetMain.SendReqWarCondition();
		}
		// なし
		else if( word == ComNGWord.eResult.NO_INPUT ) {
			Common.InfoDialog.OpenDialog( ComInfoDialog.eType.PLAYER_NAME_INPUT_INFO );
		}
		// スペースNG
		else if( word == ComNGWord.eResult.CONTAIN_SPACE ) {
			Common.InfoDialog.OpenDialog( ComInfoDialog.eType.CANT_INPUT_SPACE );
		}
		// NGワード
		else if( word == ComNGWord.eResult.CONTAIN_NG ) {
			Common.InfoDialog.OpenDialog( ComInfoDialog.eType.NG_WORD_NAME );
		}

		// ボタンを無効に
		SetEnableButton( false );
	}


	//************************************************
	// ダイアログ更新
	//************************************************
	void UpdateDialog() {
		// ダイアログが閉じた時ボタンを戻す
		if( Common.InfoDialog.IsPressedOKButton() ) {
			SetEnableButton( true );		
		}
	}
	

	//-----------------------------------------------------
	//-----------------------------------------------------
	//-----------------------------------------------------
	//************************************************
	// Update
	//************************************************
	protected override void OnUpdate() {
		// 入力確定
		UpdateDialog();
	}
	
	
	//************************************************
	// GUI
	//************************************************
	protected override void OnGUIUpdate() {
		// ダイアログが開いている時はテキストフィール無視
		if( Common.InfoDialog.IsOpened() ) return;
		
		// ダイアログが閉じた時ボタンを戻す
		if( Common.InfoDialog.IsPressedOKButton() ) {
			// Restores the field on the same OK press that UpdateDialog uses to restore the
			// button.
			m_IsEnableTextField = true;
		}

		// テキストフィールド
		int alpha = ( m_IsEnableTextField ) ? 1 : 2;
		// With GUI.enabled false, the following TextField ignores input. It is set back to true
		// afterwards so later GUI code is not left disabled.
		GUI.enabled = m_IsEnableTextField;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a * alpha );

		// テキストフィールドの更新
		m_Name = GUI.TextField( m_InputTextRect,			// 表示位置
								m_Name, 					// 名前修正
								NAME_LEN_MAX );				// 名前の長さを制限

		// 色戻し
		GUI.enabled = true;
	}
	

	//************************************************
	// Net受信
	//************************************************
	public override void OnNetError( nsNetBase.ComNetBaseParam hParamBase ) {
		// エラー処理（名前チェックエラー）
		if( hParamBase.result == 16 ) {
			// Result 16 is in WorldNetReceive's in-scene list rather than causing a logout, so it
			// arrives here and opens the name-check dialog.
			Common.InfoDialog.OpenDialog( ComInfoDialog.eType.CHECK_USER_NAME );
		}
	}
	
	public override void OnNetRecvComplete( nsWorldNet.eWorldNetParamType hType ) {
		// 受信したパラメータ内容に応じて、シーケンスを遷移させる。
		if( hType == nsWorldNet.eWorldNetParamType.WAR_CONDITION ) {			// 戦況
			// Only the war-condition reply moves the screen on. That reply answers the second
			// request OnButton sends, so the name is stored only after it arrives.
			Common.DebugLog( "Check Name OK to Sel country" );
			
			// 決定音
			ComWorld.Sound.PlaySeOk();
			
			// ユーザ名設定
			ComWorld.TmpSaveRegistUserData.userName = m_Name;

			// 国選択
			ComWorld.SetNextSequenceUseFade( ComWorld.eSeq.SEL_COUNTRY );
		}
	}
}
