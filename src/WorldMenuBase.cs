/*
 * Base for the world menu screens. It fetches the shared FlashUI, owns a ButtonUI, and turns
 * Unity's Update and OnGUI into the OnUpdate and OnGUIUpdate hooks that subclasses override. Once
 * a subclass asks for a sequence change, Update stops running buttons and OnUpdate, while OnGUI
 * keeps drawing. OnDestroy frees every animation, score and message a subclass stored in m_Anm,
 * m_Score and m_Msg. The network receiver calls the OnNet methods on whichever screen is current.
 */
using UnityEngine;
using nsCommon;
using nsNetBase;

//=================================================================================================
// 作戦室Ｕｉマネージャークラス
//=================================================================================================
public class WorldMenuBase : MonoBehaviour {	
	public GUISkin m_GuiSkin;
	/// <summary>
	/// Set by both SetNextSequence methods and never cleared here, so once set this screen stops
	/// updating its buttons and calling OnUpdate.
	/// </summary>
	private bool m_IsChangeSeq;
	
	// フラUI
	protected FlashUI m_RefFlaUI;
	
	// 管理
	protected int[] 	m_Score;
	/// <summary>
	/// Subclasses allocate this and fill it with FlashUI handles; every entry is passed to
	/// ClearData on destroy.
	/// </summary>
	protected int[] 	m_Anm;			// 描画インデックス
	protected Message[]	m_Msg;			// メッセージ
	
	// ボタン
	protected ButtonUI m_ButtonUI;
	
	//************************************************
	// Initialize
	//************************************************
	protected virtual void Awake() {
		// 初期化
		m_IsChangeSeq = false;
		
		// フラUI取得
		m_RefFlaUI = Common.RefFlashUI();
		
		// ボタン
		m_ButtonUI = new ButtonUI();
	}

	protected virtual void Start() {}
	
	
	//************************************************
	// メモリ開放
	//************************************************
	protected virtual void OnDestroy() {
		// スコア
		if( m_Score != null ) {
			// Each stored handle is released through FlashUI before the array is dropped.
			// Subclasses that override OnDestroy must call this base for that to happen.
			for( int i = 0, max = m_Score.Length; i < max; i++ ) {
				m_RefFlaUI.ClearScoreData( m_Score[i] );
			}
			m_Score = null;
		}
		
		// アニメ
		if( m_Anm != null ) {
			for( int i = 0, max = m_Anm.Length; i < max; i++ ) {
				m_RefFlaUI.ClearData( m_Anm[i] );
			}
			m_Anm = null;
		}
		
		// メッセージ開放
		if( m_Msg != null ) {
			for( int i = 0; i < m_Msg.Length; i++ ) {
				m_Msg[i].Release();
			}
			m_Msg = null;
		}
		
		if( m_ButtonUI != null ) {
			m_ButtonUI = null;
		}
	}


	//************************************************
	// シーケンス設定
	//************************************************
	protected void SetNextSequence( ComWorld.eSeq hNextSeq ) {
		// 無し
		if( hNextSeq == ComWorld.eSeq.NONE ) return;
		
		m_IsChangeSeq = true;
		ComWorld.SetNextSequence( hNextSeq );
	}
	
	/// <summary>
	/// フェイド付きシーケンス変更
	/// </summary>
	/// <param name='hNextSeq'>
	/// 変更するシーケンス
	/// </param>
	protected void SetNextSequenceUseFade( ComWorld.eSeq hNextSeq ) {
		// 無し
		if( hNextSeq == ComWorld.eSeq.NONE ) return;
		
		m_IsChangeSeq = true;
		ComWorld.SetNextSequenceUseFade( hNextSeq );		
	}


	//************************************************
	// ボタンを更新するかどうか
	//************************************************
	bool IsUpdateButtonUI() {
		// Buttons are ignored while any network request is queued, a fade-in is running or a menu
		// dialog is open, so a press cannot start a second request or act behind a dialog.
		if( ComWorld.NetMain.GetQueCount() > 0 ) return false;				// Netの通信中は更新しない
		if( !GUIFader.IsEndFadeIn() ) return false;							// フェイドの実行中は更新しない
		if( MenuDialog_Base.IsOpened() ) return false;						// ダイアログは更新しない
		
		return true;
	}


	//-------------------------------------------------
	//-------------------------------------------------
	//-------------------------------------------------
	//************************************************
	// 更新
	//************************************************
	void Update() {
		if( !m_IsChangeSeq ) {
			// フェイド中は無効
			if( IsUpdateButtonUI() ) {
				m_ButtonUI.Update();//フェイド中なら取らない
			}
			
			// その他
			OnUpdate();
		}
	}
	protected virtual void OnUpdate() {}
	
	
	//************************************************
	// 描画
	//************************************************
	void OnGUI() {
		//------------------------------------------------------
		// 解像度取得
		// スケール解像度の設定
		Common.SetupResolutionForGUI();
		// The skin is set only around OnGUIUpdate and reset to null afterwards, so it does not
		// carry into other scripts' OnGUI.
		GUI.skin = m_GuiSkin;
		
		//------------------------------------------------------
		// その他
		OnGUIUpdate();
		
		//------------------------------------------------------
		// スキン初期化
		GUI.skin = null;
	}
	protected virtual void OnGUIUpdate() {}
	
	
	//************************************************
	// Net受信
	//************************************************
	public void OnNetErrorRegisterAlreadyFull() {
		// エラー処理
		Common.InfoDialog.OpenDialog( ComInfoDialog.eType.LOGIN_REGISTER_FULL );
	}
	/// <summary>
	/// Default no-op handlers. WorldNetReceive calls these on the screen set as its CurrentObj.
	/// </summary>
	public virtual void OnNetError( nsNetBase.ComNetBaseParam hParamBase ) {}
	public virtual void OnNetRecvComplete( nsWorldNet.eWorldNetParamType hType ) {}
}
