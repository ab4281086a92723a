/*
 * Shows the entry menu of the division screen. Two buttons lead either to division creation or to
 * the ranking screen, and creation switches to a name-entry step with an IMGUI text field and an
 * OK button. Start loads three FlashUI animations into m_Anm, which the base class releases on
 * destroy, and registers the first step's buttons. Each step change re-initializes ButtonUI with
 * that step's buttons. OnOKButton checks the typed name with ComNGWord and, if it passes, sends
 * the create and fetch requests through ComDivision.NetMain.
 */
using nsCAMP_COMMUNITY;
using nsCommon;
using nsCOMMON;
using nsDivision;
using nsNetBase;
using nsStronghold;
using UnityEngine;

// 部隊メニュー.
public class DivisionMenuPreview : DivisionMenuBase {
    // テキストフォーカス名.
    private const string TEXT_FOCUS_NAME = "InputTextField";

    // アニメ用番号.
    private enum eAnmNo : int {
        /// <summary>
        /// These values index m_Anm, and NUM sizes it, so a new slot needs matching entries in all
        /// three tables in Start.
        /// </summary>
        BG = 0,     // BG.
        BASE,       // 操作系.
        NUM,        // ラベル数表示用.
    }

    // 部隊未所属のメニューページ.
    private enum eStep {
        /// <summary>
        /// m_Step decides which buttons are registered and whether OnGUIUpdate draws the name
        /// field.
        /// </summary>
        PREV_MENU = 0,  // メニュー.
        INPUT_NAME,     // 名前入力.
        NUM,
    }


    // 枠線の大きさ.
    public Rect m_InputOueLineRect;
    // 枠線用テクスチャ.
    public Texture m_InputTexOn;
    /// <summary>
    /// The On texture is drawn while the outline rect is hovered or the text field has focus; Off
    /// is drawn otherwise.
    /// </summary>
    public Texture m_InputTexOff;
    // ボタンの描画順番リスト.
    private short[] m_Label = {
		1, 6, 11,
		2, 7, 12,
		3, 8, 13,
		4, 9, 14,
	};

    // 部隊未未所属の画面ページのステップ.
    private eStep m_Step;

    // 入力部隊名.
    private string m_DivisionName;

    // テキストフィールドの現在のフォーカス名.
    private string m_TextFieldFocusName;
    // GUI入力エリアの描画領域.
    private Rect m_InputTextFieldRect;

    protected override void Start() {
        // 名前入力エリア初期化.
        m_InputTextFieldRect = m_InputOueLineRect;
        // The text field keeps the outline's size but sits 61 right and 22 down; for example, an
        // outline at (100, 200) puts the field at (161, 222).
        m_InputTextFieldRect.x += 61;
        m_InputTextFieldRect.y += 22;

        // アニメ設定.
        m_Anm = new int[(int)eAnmNo.NUM];
        {
            // aDivNo, aDataList and aFileID are parallel, with entry i giving the arguments for
            // slot i. BG therefore loads from common data, while BASE and NUM load the same entry
            // from camp-community data, and each slot is stopped right after loading.
            int[] aDivNo = {
				1,
				16,
				16,
			};

            string[][] aDataList = {
				common_anm_data.AnmList,
				camp_community_anm_data.AnmList,
				camp_community_anm_data.AnmList,
			};

            int[] aFileID = {
				146,
				45,
				45,
			};

            for (int i = 0; i < m_Anm.Length; i++) {
                m_Anm[i] = m_RefFlaUI.SetData(aDivNo[i], aDataList[i], aFileID[i]);
                m_RefFlaUI.StopAnime(m_Anm[i]);
            }
        }

        // m_Anm must be filled first, because the buttons are bound to the BASE animation.
        RegistPrevMenuButton();

        m_Step = eStep.PREV_MENU;

        // 部隊にまだ入ってない.
        m_DivisionName = string.Empty;
        m_TextFieldFocusName = string.Empty;

        // This calls this class's own private InitializeGuiSkin, which sets the text field. The
        // base class's version already set the text area in Awake.
        InitializeGuiSkin();
    }

    private void InitializeGuiSkin() {
        // 文字色.
        float r = 62f / 255f;
        float g = 39f / 255f;
        float b = 11f / 255f;

        m_GuiSkin.textField.padding.left = 62;
        m_GuiSkin.textField.padding.top = 0;
        m_GuiSkin.textField.normal.textColor = new Color(r, g, b, 1f);
        m_GuiSkin.textField.hover.textColor = new Color(r, g, b, 1f);
        m_GuiSkin.textField.focused.textColor = new Color(r, g, b, 1f);
        m_GuiSkin.textField.active.textColor = new Color(r, g, b, 1f);
        m_GuiSkin.textField.alignment = TextAnchor.UpperLeft;
        m_GuiSkin.settings.cursorColor = new Color(r, g, b, 1f);
    }

    //リターンボタン.
    public override void OnReturnButton() {
        if (m_Step == eStep.PREV_MENU) {
            // On the first step, return leaves for the stronghold. From name entry it only steps
            // back and re-registers the first step's buttons; the typed name stays until choosing
            // creation again clears it.
            SetNextSequence(ComDivision.eDivSeq.TO_STRONGHOLD, ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
        } else {
            m_Step = eStep.PREV_MENU;
            RegistPrevMenuButton();
        }
    }

    // 開始前のボタン伝達.
    private void RegistPrevMenuButton() {
        // Initialize drops the previous step's buttons before the new ones are added.
        m_ButtonUI.Initialize();

        int[] hDivNoList = { 1024, 1025 };
        int iDivNo;
        int iAnmNo;
        iAnmNo = m_Anm[(int)eAnmNo.BASE];
        for (int i = 0; i < hDivNoList.Length; i++) {
            iDivNo = hDivNoList[i];
            // m_Label is read column by column: button i takes entries i, i+3, i+6 and i+9. Button
            // 0 gets labels 1, 2, 3, 4 and button 1 gets 6, 7, 8, 9. The loop index is passed so
            // OnPrevMenuButton can tell the two buttons apart.
            m_ButtonUI.AddButtonIndex(iAnmNo, iDivNo, OnPrevMenuButton, i, m_Label[i],
                    m_Label[i + 3], m_Label[i + 6], m_Label[i + 9]);
        }
    }

    private void RegistInputNameButton() {
        m_ButtonUI.Initialize();

        int iDivNo = 1026;
        int iAnmNo = m_Anm[(int)eAnmNo.BASE];
        // This uses the third column, labels 11, 12, 13 and 14. Division number 1026 must match
        // the one in SetEnableOKButton.
        m_ButtonUI.AddButton(iAnmNo, iDivNo, OnOKButton, m_Label[2], m_Label[5], m_Label[8], m_Label[11]);
    }

    // 既定ボタンが押されたときの処理.
    private void OnPrevMenuButton(int hIndex) {
        // 部隊作成がある.
        if (hIndex == 0) {
            // 部隊施設を持っている場合.
            if (ComStronghold.IsConstructedFacility(eFacilityType.FACILITY_DIVISION)) {
                // 再生.
                ComStronghold.Sound.PlaySeMenuOn();
                // ラベルボタンの出力を決定する.
                RegistInputNameButton();

                // Clearing the name here makes each name entry start empty.
                m_DivisionName = string.Empty;

                // ステップ切り替え.
                m_Step = eStep.INPUT_NAME;
            }
            // 部隊施設を所持していない場合.
            else {
                // Without the division facility, the step stays on the menu.
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_NOT_CONSRUCTED);
            }
        }
        // ランキング.
        else {
            
            // 再生.
            ComStronghold.Sound.PlaySeMenuOn();
            
            // 総合ランキング情報をロードする
            ComDivision.DivLastInfo.m_DivisionRankingPageNo = 1;
            // The shared page number is reset to 1 and sent as the requested page before the
            // screen changes.
            ComDivision.NetMain.SendReqGetDivisionRankingPageFormat(ComDivision.DivLastInfo.m_DivisionRankingPageNo);
            // ランキング画面に遷移
            SetNextSequence(ComDivision.eDivSeq.RANKING, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
            return;
        }
    }

    // OKボタンが押されたときの処理.
    private void OnOKButton() {
        // NGチェックの結果.
        ComNGWord.eResult Result = ComNGWord.eResult.OK;

        // 名前入力.
        if (m_Step == eStep.INPUT_NAME) {
            // NGチェック.
            Result = ComNGWord.CheckInputWord(ref m_DivisionName, ComNGWord.eSearchType.CHECK_NAME);

            // 入力待ち状態.
            if (Result == ComNGWord.eResult.NO_INPUT) {
                // CheckInputWord took m_DivisionName by ref, so the check may have altered the
                // stored text. Each listed failure opens its own dialog. A result not listed here
                // opens nothing and also skips sending.
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_NAME_INPUT_INFO);
            }
            // NGワードを含んでいる.
            else if (Result == ComNGWord.eResult.CONTAIN_NG) {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD_NAME);
            }
            // スペースを含んでいる.
            else if (Result == ComNGWord.eResult.CONTAIN_SPACE) {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.CANT_INPUT_SPACE);
            }

            // NGチェックOKならサーバに送る.
            if (Result == ComNGWord.eResult.OK) {
                // 再生.
                ComStronghold.Sound.PlaySeOK();

                // 部隊名.
                ComDivision.NetMain.SendReqCreateDivision(m_DivisionName);
                // 自分が所属している部隊情報取得.
                ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
            }
        }
    }

    protected override void OnUpdate() {
        // This runs only on frames where the base Update is active.
        UpdateDialog();
    }

    // 決定ボタンのインタラクトを設定する.
    private void SetEnableOKButton(bool hEnable) {
        int iDivNo = 1026;
        int iAnmNo = m_Anm[(int)eAnmNo.BASE];
        m_ButtonUI.SetButtonEnable(iAnmNo, iDivNo, hEnable);
    }

    // ダイアログ.
    private void UpdateDialog() {
        // ダイアログのOKが押されたら決定ボタンを押せるようにする.
        if (Common.InfoDialog.IsPressedOKButton()) {
            // OK is re-enabled only on the name step, since the first step registers no 1026
            // button.
            if (m_Step == eStep.INPUT_NAME) {
                // 決定ボタンを有効化.
                SetEnableOKButton(true);
            }
        }
    }
    
    // GUIのアップデート.
    protected override void OnGUIUpdate() {
        // 入力情報.
        if (m_Step == eStep.INPUT_NAME) {
            // 入力エリア描画.
            if (((Common.IsRectInsideMousePos2d(m_InputOueLineRect) == true) ||
                 (m_TextFieldFocusName == TEXT_FOCUS_NAME)) &&
                (Common.ChkGMenu() == false)) {
                // The highlight needs hover or focus, and no GMenu. m_TextFieldFocusName holds the
                // previous frame's focused control, because it is read after the field is drawn.
                GUI.DrawTexture(m_InputOueLineRect, m_InputTexOn);
            } else {
                GUI.DrawTexture(m_InputOueLineRect, m_InputTexOff);
            }

            if ((Common.ChkGMenu() == true)) {
                // While GMenu is active, the field is drawn disabled so it cannot be edited.
                GUI.enabled = false;
            }
            // GUIのテキストエリア.
            GUI.SetNextControlName(TEXT_FOCUS_NAME);
            // TextField returns the edited text capped at 8 characters, and writing it back is
            // what keeps the typed input.
            m_DivisionName = GUI.TextField(m_InputTextFieldRect, m_DivisionName, 8);
            // 常に取得してダミーを作る.
            m_TextFieldFocusName = GUI.GetNameOfFocusedControl();
        }
    }

    // 伝達完了.
    public override void OnNetRecvComplete(eDivisonNetParamType hType) {

    }

    public override void OnNetError(eDivisonNetParamType hType, ComNetBaseParam hParam) {
        // Result code 156 opens the DUPLICATE_DIVNAME dialog; this menu shows nothing for any
        // other code.
        if (hParam.result == 156) {
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DUPLICATE_DIVNAME);
        }
    }
}
