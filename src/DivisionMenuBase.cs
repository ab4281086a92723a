/*
 * Gives division menu screens their shared Unity lifecycle. Awake gets the common FlashUI, creates
 * the ButtonUI and sets the skin's padding and button text colours. Subclasses fill m_Anm, m_Score
 * and m_Msg and override OnUpdate, OnGUIUpdate and the network callbacks. Each frame, Update
 * drives the buttons, sets ComDivision.GMenuOpen and calls OnUpdate until SetNextSequence starts a
 * sequence change. OnGUI wraps OnGUIUpdate in the menu skin, and OnDestroy hands every registered
 * score, animation and message back.
 */
using nsCAMP_COMMUNITY;
using nsCommon;
using nsDivision;
using nsNetBase;
using nsStronghold;
using UnityEngine;

// 部隊メニュー基底クラス
public class DivisionMenuBase : MonoBehaviour { // 描画オフセット
    protected const int DISP_OFS = 3;

    // ユーザーGUIスキン
    public GUISkin m_GuiSkin;

    // ユーザーGUIボタン
    protected int m_GuiButtonHeight;

    // シーケンス遷移フラグ.
    private bool m_IsChangeSeq;

    // フラッシュUI.
    protected FlashUI m_RefFlaUI;

    // アニメ番号.
    protected int[] m_Anm;

    // スコア番号.
    protected int[] m_Score;

    // メッセージ
    protected Message[] m_Msg;

    // ユーザーUI
    protected ButtonUI m_ButtonUI;

    protected virtual void Awake() {
        // Only Awake clears this flag, so once SetNextSequence sets it, Update does nothing for
        // the rest of this component's life.
        m_IsChangeSeq = false;

        // 共通FLA-UIを取得.
        m_RefFlaUI = Common.RefFlashUI();
        // UI
        m_ButtonUI = new ButtonUI();
        m_GuiButtonHeight = 30;

        InitializeGuiSkin();
        SetActiveGuiButtonColor(); // デフォルト色
    }

    protected virtual void Start() {
    }

    private void InitializeGuiTextArea() {
        m_GuiSkin.textArea.padding.left = 8;
        m_GuiSkin.textArea.padding.right = 16;
        m_GuiSkin.textArea.padding.top = 0;
        m_GuiSkin.textArea.padding.bottom = 0;
    }

    private void InitializeGuiSkin() {
        InitializeGuiTextArea();
    }

    // 破棄ダウンロードリソース.
    protected virtual void OnDestroy() {
        Common.DebugLog("MenuBase OnDestroy");

        // Each score and animation number came from FlashUI when a subclass registered it, so each
        // one goes back through the matching Clear call. Each array is then nulled, so a second
        // pass skips it.
        if (m_Score != null) {
            int iScoreNum = m_Score.Length;
            for (int i = 0; i < iScoreNum; i++) {
                m_RefFlaUI.ClearScoreData(m_Score[i]);
            }
            m_Score = null;
        }

        if (m_Anm != null) {
            int iAnmNum = m_Anm.Length;
            for (int i = 0; i < iAnmNum; i++) {
                m_RefFlaUI.ClearData(m_Anm[i]);
            }
            m_Anm = null;
        }

        if (m_Msg != null) {
            for (int i = 0; i < m_Msg.Length; i++) {
                m_Msg[i].Release();
            }

            m_Msg = null;
        }

        if (m_ButtonUI != null) {
            m_ButtonUI = null;
        }
        // メニューリクエスト終了.
        ComDivision.GMenuOpen = false;
    }

    /// <summary>
    /// A NONE target changes nothing. Otherwise this freezes Update through m_IsChangeSeq, then
    /// asks ComDivision for the change and drops the menu-open request.
    /// </summary>
    protected void SetNextSequence(ComDivision.eDivSeq hNextSeq, ComDivision.eChangeSeqFadeType hType) {
        // シーケンス無いので失敗.
        if (hNextSeq == ComDivision.eDivSeq.NONE) {

            return;
        }

        // シーケンス遷移フラグ立てる.
        m_IsChangeSeq = true;
        // シーケンス遷移
        ComDivision.SetNextSequence(hNextSeq, hType);
        // メニューリクエスト終了.
        ComDivision.GMenuOpen = false;
    }

    private void Update() {
        // シーケンス遷移中はfalse.
        if (m_IsChangeSeq == false) {
            // 通信準備できてない場合、ボタン押せなくする.
            if ((ComDivision.NetMain.GetQueCount() <= 0) && (!MenuDialog_Base.IsOpened())) {
                // Button input is processed only while no network request is queued and no
                // MenuDialog_Base dialog is open, so buttons ignore presses while a request is
                // pending.
                m_ButtonUI.Update();
            }

            // This is set on every active frame, so OnDestroy and SetNextSequence must both clear
            // it to end the request.
            ComDivision.GMenuOpen = true;
            // アップデートを実行.
            OnUpdate();

            // This needs the GMenu check to pass, an empty queue and a finished fade-in. It then
            // disables all buttons and the return button and makes hover and active text match
            // normal. The ChkGMenuFinish branch below undoes each of these.
            if ((Common.ChkGMenu() == true) && (ComDivision.NetMain.GetQueCount() <= 0) && (GUIFader.IsEndFadeIn() == true)) {
                m_ButtonUI.SetButtonEnableAll(false);
                ComDivision.DisableReturnButton = true;

                SetActiveGuiButtonColor(true); // gmenu有効化色
            }

            if (Common.ChkGMenuFinish() == true) {
                m_ButtonUI.SetButtonEnableAll(true);
                ComDivision.DisableReturnButton = false;

                SetActiveGuiButtonColor();

            }
        }
    }

    //リターンボタン.
    public virtual void OnReturnButton() {

    }

    protected virtual void OnUpdate() {
    }

    private void OnGUI() {

        GUI.depth = 6;

        // 解像度を設定.
        Common.SetupResolutionForGUI();

        // GUIスキン. nullだとデフォルトになる.
        GUI.skin = m_GuiSkin;

        OnGUIUpdate();

        // nullにしないとフォントおかしくなる.
        GUI.skin = null;
    }

    protected virtual void OnGUIUpdate() {

    }

    protected void SetActiveGuiButtonColor(bool _gmenu = false) {
        // Colours are written in 0–255 units and divided by 255 below to reach Unity's 0–1 range;
        // for example, blue 230 becomes about 0.90 and alpha 255 becomes 1. When _gmenu is true,
        // hover and active copy the normal colour before the division, so all three states look
        // the same.
        m_GuiSkin.button.normal.textColor = new Color(0f, 0f, 230f, 255f);
        m_GuiSkin.button.hover.textColor = new Color(61, 94, 145, 255);
        m_GuiSkin.button.active.textColor = new Color(61, 94, 145, 255);
        if (_gmenu == true) {
            m_GuiSkin.button.hover.textColor = m_GuiSkin.button.normal.textColor;
            m_GuiSkin.button.active.textColor = m_GuiSkin.button.normal.textColor;
        }

        m_GuiSkin.button.normal.textColor /= 255.0f;
        m_GuiSkin.button.hover.textColor /= 255.0f;
        m_GuiSkin.button.active.textColor /= 255.0f;


    }

    protected void SetNonActiveGuiButtonColor() {
        // This uses the same 0–255 convention as SetActiveGuiButtonColor but gives all three
        // states one colour. That colour matches the text-field colour the preview menu uses.
        Color tmpColor = new Color(62f, 39f, 11, 255f);
        m_GuiSkin.button.normal.textColor = tmpColor;
        m_GuiSkin.button.hover.textColor = tmpColor;
        m_GuiSkin.button.active.textColor = tmpColor;

        m_GuiSkin.button.normal.textColor /= 255.0f;
        m_GuiSkin.button.hover.textColor /= 255.0f;
        m_GuiSkin.button.active.textColor /= 255.0f;
    }

    /// <summary>
    /// 投稿していない状態で投稿権限のかかるメニューに遷移しようとしたときのエラー.
    /// </summary>
    public void OnNetErrorNotHavePost(eDivisonNetParamType hType) {
        // Only these four edit requests open the manager-menu dialog; every other request type
        // opens the thread dialog.
        if ((hType == eDivisonNetParamType.GET_APPLY_JOIN_LIST) ||
            (hType == eDivisonNetParamType.EDIT_DIVISION_NAME) ||
            (hType == eDivisonNetParamType.EDIT_PROFILE) ||
            (hType == eDivisonNetParamType.EDIT_RECRUITING_FLG)) {
            // 編集系はメニューに戻る
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST);
        } else {
            // スレッド系は元の画面に戻る
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_CANT_EDIT_THREAD_NOT_HAVE_POST);
        }
    }

    /// <summary>
    /// 通信で部隊解散ステータスをもらったときのエラー.
    /// </summary>
    public void OnNetErrorDismissedDivision() {
        // The dismissal is recorded in shared ComDivision state before the user is told.
        ComDivision.DismissedFlag = true;
        Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DISMISSED_DIVISION);
    }

    /// <summary>
    /// These are no-op defaults that subclasses override to react to requests sent through
    /// ComDivision.NetMain.
    /// </summary>
    public virtual void OnNetError(eDivisonNetParamType hType, ComNetBaseParam hParam) { }
    public virtual void OnNetRecvComplete(eDivisonNetParamType hType) { }
}
