/*
 * Base MonoBehaviour for world-map menu screens. Awake gets the shared Flash UI, creates the
 * menu's ButtonUI, runs the OnAwake hook and then disables the component, so Update only runs once
 * something enables it. Enabling or disabling the component switches its buttons on or off and
 * calls the OnEnableUpdate or OnDisableUpdate hook. While a sequence change started by
 * SetNextSequence is pending, Update skips button updates, OnUpdate and the tutorial step;
 * enabling the buttons again ends that state. OnDestroy releases the Flash score IDs, animation
 * IDs and messages that subclasses store in the protected arrays.
 */
using UnityEngine;

// Menu Base!
public class WorldMapMenuBase : MonoBehaviour
{
	public GUISkin m_GuiSkin;

	/// <summary>
	/// Set by SetNextSequence and cleared only by SetEnableButtonUI(true), which also runs from
	/// OnEnable; while true, Update skips everything except the global-menu button check.
	/// </summary>
	private bool m_IsChangeSeq;		// シーケンスの変更があったかどうか

	// CLASS
	protected FlashUI	m_RefFlaUI;		// Flash UI参照用
	
	// Flash(スコアなどの値) の数字検索に使うID
	protected int[] m_Anm=null;
	/// <summary>
	/// Subclasses fill m_Anm and m_Score with Flash data numbers; OnDestroy clears each listed
	/// number once per occurrence, so a duplicate is cleared twice.
	/// </summary>
	protected int[] m_Score=null;
	protected Message[] m_Msg=null;

	// ボタンUI
	protected ButtonUI m_ButtonUI;

	// Awake : 初期化
	protected virtual void Awake()
	{
		// シーケンス変更フラグ初期化
		m_IsChangeSeq = false;

		// FlashUI参照用
		m_RefFlaUI = nsCommon.Common.RefFlashUI();

		// ButtonUI作成
		m_ButtonUI = new ButtonUI();	// ボタンUI作成

		// sub awake 
		this.OnAwake();

		// とりあえずUpdateは無効
		enabled = false;
	}
	// sub awake
	protected virtual void OnAwake() {}

	protected virtual void Start() {}
	public virtual void OnOpen() {}	// override使う
	public virtual void OnClose() {}	// override使う

	public void SetEnableButtonUI(bool hEnable)
	{
		// ボタンEnableの設定
		if (m_ButtonUI != null)
		{
			// Only this menu's ButtonUI is changed here; the shared stronghold buttons disabled by
			// a FADE sequence change are not touched.
			m_ButtonUI.SetButtonEnableAll(hEnable);
		}
		// Enableにされたらシーケンス変更フラグ解除
		if (hEnable)
		{
			m_IsChangeSeq = false;		// (有効にされたということは別Viewに切り替わってるということになる)
		}
	}
	protected virtual void OnEnable()
	{
		// Buttonを使用状態にする
		SetEnableButtonUI(true);	// use Button

		// 基本クラスUpdate処理
		OnEnableUpdate();
	}
	protected virtual void OnDisable()
	{
		// Buttonを使用しない状態にする
		SetEnableButtonUI(false);

		// 基本クラスUpdate処理
		OnDisableUpdate();
	}
	public virtual void OnReturnButton() {}	// 戻るボタンが押された時の処理(Override用)

	// 戻るボタンが押された時の処理
	public void OnReturnButtonFunc()
	{
		OnReturnButton();	// Override用
		// The menu-off sound plays after the override returns, even if the override has already
		// requested a new sequence.
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
	}

	protected virtual void OnEnableUpdate() {}	// 基本クラスEnableUpdate処理
	protected virtual void OnDisableUpdate() {}	// 基本クラスDisableUpdate処理
	/// <summary>
	/// Each array is skipped when null and set to null after release, so a second call does nothing
	/// for that array.
	/// </summary>
	protected virtual void OnDestroy()
	{
		if (m_Score != null)
		{
			foreach (int iDataNo in m_Score)
			{
				nsCommon.Common.DebugLog("WorldMap Clear Score DataNo:" + iDataNo);
				m_RefFlaUI.ClearScoreData(iDataNo);
			}
			m_Score = null;
		}

		if (m_Anm != null)
		{
			foreach (int iDataNo in m_Anm)
			{
				m_RefFlaUI.ClearData(iDataNo);
			}
			m_Anm = null;
		}
		
		if (m_Msg != null)
		{
			foreach (Message iMsg in m_Msg)
			{
				iMsg.Release();
			}
			m_Msg = null;
		}

		if (m_ButtonUI != null)
		{
			m_ButtonUI = null;
		}
	}

	// 次のシーケンスに移行
	protected void SetNextSequence(ComWorldMap.eSeq hNextSeq, ComWorldMap.eChangeSeqFadeType hType)
	{
		// NONE returns before the flag is raised, so Update keeps running normally.
		if (hNextSeq == ComWorldMap.eSeq.NONE) return;
		if (hType == ComWorldMap.eChangeSeqFadeType.FADE)
		{
			// Only FADE changes disable the shared stronghold buttons; other fade types leave them
			// enabled.
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
		}

		// シーケンス変更フラグ上げ
		m_IsChangeSeq = true;
		// 次のシーケンスをセット
		ComWorldMap.SetNextSequence(hNextSeq, hType);
	}

	// ボタンUIを更新してはいい状態ならtrueを返す
	private bool IsUpdateButtonUI()
	{
		// Buttons update only when no network request is queued, the fade-in has ended, no menu
		// dialog is open and no tutorial is shown.
		if (ComWorldMap.NetMain.GetQueCount() > 0) return false;
		if (!GUIFader.IsEndFadeIn())	return false;
		if (MenuDialog_Base.IsOpened())	return false;		//メニューダイアログが開いてたら更新しない
		if (nsStronghold.ComStronghold.Tutorial.isDispTutorial())	return false;	//チュートリアルが開いてたら更新しない

		return true;
	}

	// Update
	private void Update()
	{
		// シーケンス変更中じゃない場合
		if (!m_IsChangeSeq)
		{
			// ボタンUI更新
			if (IsUpdateButtonUI())
			{
				m_ButtonUI.Update();			// ボタン更新
			}

			// 派生クラス更新
			OnUpdate();						// 画面更新

			//派生クラスで更新した後にチェックすること ここから
			if(!nsCommon.ComTutorial.ChkTutoEnd())	// チュートリアル終了してからはしないようにする
			{
				ComWorldMap.Tutorial.UpdateTutorialStep();
			}
			//派生クラスで更新した後にチェックすること ここまで

		}
		// This check runs even during a sequence change; it calls ButtonUI directly, so the
		// sequence-change flag stays as it is.
		if(nsCommon.Common.ChkGMenuFinish() == true)
		{
			m_ButtonUI.SetButtonEnableAll(true);
		}
		else if( nsCommon.Common.ChkGMenu() == true )
		{
			m_ButtonUI.SetButtonEnableAll(false);
		}
	}
	// Update
	protected virtual void OnUpdate() {}

    // ＧＵＩ表示
    private void OnGUI() {
        // 基準となる解像度を設定
        nsCommon.Common.SetupResolutionForGUI();
        // GUI.skin is global, so it is reset to null after the subclass draws, and the menu skin
        // does not stay set for other OnGUI code.
        GUI.skin = m_GuiSkin;
        OnGUIUpdate();
        GUI.skin = null;
    }
    // GUIUpdate
    protected virtual void OnGUIUpdate() { }

	public virtual void OnNetError(nsNetBase.ComNetBaseParam hParamBase) { }
	public virtual void OnNetRecvComplete(){}			// 正常終了
	public virtual void OnNetRecvCompleteWithChangeSeq(){}	// 正常にロードでシーケンス変わった
}
