/*
 * Runs the screen for writing a new division thread: a title field and a multi-line letter area,
 * plus a create button that follows the input. Start sets up the animations, the scroll view, the
 * text area and the button. OnGUIUpdate then runs each GUI pass. It tracks which named control has
 * focus to drive the highlight textures, and it checks whether both texts are non-empty. Pressing
 * the button screens both texts for NG words, then queues a create request and a thread-list
 * request. Responses, errors and dialog OK presses share PrevOpenDialogType and m_FocusStep to
 * decide when to leave.
 */
using UnityEngine;


public class DivisionCreateThread : DivisionMenuBase
{
  // ----- public -----
  // スレッド名入力
  public  Rect      m_TitleRect;
  public  Rect      m_TitleTextRect;
  // テキストエリア
  public  Rect      m_ScrollRect;
  public  Rect      m_LetterRect;
  // ボタンのPOS座標
  public  Vector2   m_ButtonPos;

  public  Texture   m_ThreadTitleTexture;
  public  Texture   m_ThreadLetterTexture;

  /// <summary>
  /// Line limit passed to TextAreaGUI and also copied into ComDivision.ThreadLetterLineMax in
  /// Start.
  /// </summary>
  public  int       m_ThreadLetterLineMax;

  // ----- private -----
  // 部隊スレッド作成画面ではCommonとCampCommunityのアニメーションを使用している為、独自で配列を対応します
  private enum eAnmNo
  {
    /// <summary>
    /// Values index m_Anm. Start's domain, anmList and anmID arrays are read in this same order,
    /// and NUM (4) sizes m_Anm.
    /// </summary>
    BG1   = 0,
    BG2   = 1,
    BASE  = 2,
    BTN   = 3,
    NUM   = 4
  }
  /// <summary>
  /// Control names given with GUI.SetNextControlName and compared against
  /// GUI.GetNameOfFocusedControl to tell which input has keyboard focus.
  /// </summary>
  private const string  TITLE_FOCUS_NAME = "ThreadTitle";
  private const string  TEXT_AREA_NAME   = "ThreadLetter";

  /// <summary>
  /// Focused control name from the latest GUI pass, or empty during a sequence change.
  /// m_OldGuiCtrlName keeps the previous value so the letter highlight flag is recomputed only when
  /// focus changes.
  /// </summary>
  private string        m_GuiCtrlName;
  private string        m_OldGuiCtrlName;

  /// <summary>
  /// True while the letter control has focus, which keeps its highlight texture drawn even when the
  /// mouse is outside m_LetterRect.
  /// </summary>
  private bool          m_IsDrawLetterRectTexture;

  /// <summary>
  /// Last enabled state applied to the create button. OnGUIUpdate compares against it so
  /// SetCreateButtonEnable runs only when the state changes.
  /// </summary>
  private bool          m_IsPushableButton;

  /// <summary>
  /// 0 while the screen is active and its controls get focus names. It is set to 1 once a move to
  /// another sequence is requested, and from then on OnGUIUpdate clears keyboard focus each pass. A
  /// 405 error resets it to 0.
  /// </summary>
  private int           m_FocusStep;

  // スクロール
  private nsGUI.ScrollGUI m_ScrollGUI;
  private TextAreaGUI    m_TextAreaGUI;
  /// <summary>
  /// Bound to the title TextField each GUI pass. It starts empty and that field limits it to 12
  /// characters.
  /// </summary>
  private string         m_ThreadTitle;
  
  // ボタン有効フラグ（ビット単位の値とORをとり新規入力と上書きのときにボタンが有効状態に移行）
  private const ulong   BTN_BIT_HIT     = 1UL;          // 1:新規入力時（NGワードに引っかかる）
  private const ulong   BTN_BIT_REPLACE = 2UL;          // 2:上書き　時（エリアをクリックした時）
  /// <summary>
  /// Equals 3, so passing it to SetCreateButtonEnable both toggles the button's input and swaps its
  /// texture.
  /// </summary>
  private const ulong   BTN_BIT_ALL     = BTN_BIT_HIT | BTN_BIT_REPLACE;
 
  protected override void  Start()
  {
    m_Anm = new int[(int)eAnmNo.NUM];
    int[]  domain    = { 2, 4, 7, 8 };
    string[][] anmList = { nsCOMMON.common_anm_data.AnmList, nsCOMMON.common_anm_data.AnmList,
                           nsCAMP_COMMUNITY.camp_community_anm_data.AnmList, nsCAMP_COMMUNITY.camp_community_anm_data.AnmList };
    int[]      anmID   = { 142, 143, 43, 43 };

    // Each pass registers one animation set and stops it, so nothing plays until asked. m_Anm must
    // be filled before InitializeButton, which reads m_Anm[BTN].
    for (int i = 0; i < m_Anm.Length; i++)
    {
      m_Anm[i] = m_RefFlaUI.SetData(domain[i], anmList[i], anmID[i]);
      m_RefFlaUI.StopAnime(m_Anm[i]);
    }

    // スクロール処理初期化
    m_ScrollGUI = new nsGUI.ScrollGUI();
    // Drag scrolling is off for the letter's scroll view, whose view area is m_ScrollRect. The
    // text area shares this ScrollGUI through RefScrGui.
    m_ScrollGUI.DragScrollFlag = false;
    m_ScrollGUI.SetViewArea(m_ScrollRect.x, m_ScrollRect.y, m_ScrollRect.width, m_ScrollRect.height);
    // The text area is drawn with custom style 5, the same style GetThreadLetterLine measures
    // with.
    m_TextAreaGUI = new TextAreaGUI(m_ThreadLetterLineMax, m_GuiSkin.customStyles[5]);
    m_TextAreaGUI.TextArea      = m_ScrollRect;
    m_TextAreaGUI.RefScrGui     = m_ScrollGUI;
    m_TextAreaGUI.MaxStrLen     = 384;

    m_ThreadTitle = "";

    // The button must be registered with m_ButtonUI before SetCreateButtonEnable can change its
    // state.
    InitializeButton();

    // 作成ボタンの初期設定
    m_IsPushableButton = false;
    // Starts disabled with both bits set, so the button neither accepts presses nor shows its
    // enabled image until the title and the letter are both non-empty.
    SetCreateButtonEnable(BTN_BIT_ALL, m_IsPushableButton);

    m_GuiCtrlName         = "";
    m_OldGuiCtrlName      = "";
    m_IsDrawLetterRectTexture = false;
    InitializeGuiSkin();

    // Clears any dialog type recorded earlier, so a later thread-list response is treated as a
    // plain exit by OnNetRecvComplete.
    nsCommon.Common.InfoDialog.PrevOpenDialogType = ComInfoDialog.eType.NONE;

    ComDivision.ThreadLetterLineMax = m_ThreadLetterLineMax;

    // GUI定義はポーズ解除時も必要になる為、Updateで処理を行う
    m_FocusStep = 0;
  }

  protected override void OnDestroy()
  {
    // Logs the control that had focus when the screen was torn down.
    nsCommon.Common.DebugLog("GuiCtrlName:" + m_GuiCtrlName);

    m_TextAreaGUI = null;

    base.OnDestroy();
  }

  // GUIスキンの初期化
  private void InitializeGuiSkin()
  {
    // Colour channels are given in the 0–255 range and divided by 255 into Unity's 0–1 range, e.g.
    // 62 becomes about 0.243.
    float colR = (float)62;
    float colG = (float)39;
    float colB = (float)0x0B;
    
    colR /= 255.0f;
    colG /= 255.0f;
    colB /= 255.0f;
    
    // Changes m_GuiSkin in place. Text areas get padding; text fields get top padding, upper-left
    // alignment and one colour for every state, and that colour is also used for the cursor.
    m_GuiSkin.textArea.padding.left   = 4;
    m_GuiSkin.textArea.padding.top    = 2;
    m_GuiSkin.textArea.padding.bottom = 2;

    m_GuiSkin.textField.padding.top = 3;
    m_GuiSkin.textField.alignment   = TextAnchor.UpperLeft;
    m_GuiSkin.textField.normal.textColor  = new Color( colR, colG, colB, 1.0f );
    m_GuiSkin.textField.hover.textColor   = new Color( colR, colG, colB, 1.0f );
    m_GuiSkin.textField.focused.textColor = new Color( colR, colG, colB, 1.0f );
    m_GuiSkin.textField.active.textColor  = new Color( colR, colG, colB, 1.0f );
    m_GuiSkin.settings.cursorColor        = new Color( colR, colG, colB, 1.0f );
  }

  /**
   * ボタンの初期設定
   */
  void InitializeButton()
  {
    int myAnmID = 953;
    // 0:デフォルト1:タッチダウン2:ロールオーバー3:ディセイブルド
    short[] myIDX = { 1, 2, 3, 4 };
    // Places the button's animation at m_ButtonPos and registers OnCreateThreadButton as its press
    // handler. SetCreateButtonEnable uses the same animation ID.
    int myAnmPos = m_Anm[(int)eAnmNo.BTN];
    m_RefFlaUI.SetPos(myAnmPos, this.m_ButtonPos.x, this.m_ButtonPos.y );

    m_ButtonUI.AddButton(myAnmPos, myAnmID, OnCreateThreadButton, myIDX[0], myIDX[1], myIDX[2], myIDX[3]);
  }

  private bool CheckButtonBit( ulong hEnableBit, ulong hCheckBit )
  {
    // True when the two masks share any bit, e.g. (3 & 2) = 2 gives true and (1 & 2) = 0 gives
    // false.
    if ((hEnableBit & hCheckBit) == 0)  {
      return false;
    }
    return true;
  }

  /**
   * 作成ボタン有効フラグ設定
   */
  private void SetCreateButtonEnable(ulong hBit, bool hFlag)
  {
    int myAnmID = 953;

    int myAnmPos = m_Anm[(int)eAnmNo.BTN];
    int OkIDX = 950;
    int NgIDX = 957;
    // IDX picks the enabled or disabled image, and ReplaceImageTex always writes it into the slot
    // at OkIDX.
    int IDX = hFlag ? OkIDX : NgIDX;

    // Bit 1 toggles whether the button accepts input and bit 2 swaps its image. Passing only
    // BTN_BIT_HIT, as the NG-word and error paths do, leaves the image unchanged.
    if (CheckButtonBit(BTN_BIT_HIT, hBit))
    {
      // ボタンGUI活性化
      m_ButtonUI.SetButtonEnable(myAnmPos, myAnmID, hFlag);
    }
    if (CheckButtonBit(BTN_BIT_REPLACE, hBit))
    {
      // ボタンテクスチャ切替で、活性/無効を反映（FlwUI内ではテクが非活性時が表示されている状態）
      m_RefFlaUI.ReplaceImageTex(myAnmPos, OkIDX, IDX);
    }
  }

  // 作成ボタン押下
  private void  OnCreateThreadButton()
  {
    // Both texts are always checked, even when the title already hit, and each is passed by ref to
    // the checker.
    bool isNGWordHit = false;
    if ( ComNGWord.IsContainNGWord( ref m_ThreadTitle, ComNGWord.eSearchType.NORMAL ) == true ) {
      isNGWordHit = true;
    }
    if ( ComNGWord.IsContainNGWord( ref m_TextAreaGUI.m_InputText, ComNGWord.eSearchType.NORMAL ) == true ) {
      isNGWordHit = true;
    }

    if ( isNGWordHit == true ) {
      nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
      // Only the input side is disabled. UpdateDialog re-enables it when the dialog's OK button is
      // pressed.
      SetCreateButtonEnable(BTN_BIT_HIT, false);
    
      // 元に戻す
      m_TextAreaGUI.m_Text = m_TextAreaGUI.m_InputText;
      m_TextAreaGUI.EditType = TextAreaGUI.eEditType.NOT_EDIT;

      return;
    }

    // 部隊ID
    int myID = ComDivision.GetMyDivisionId();
    ComDivision.NetMain.SendReqCreateThread(myID, m_ThreadTitle, m_TextAreaGUI.m_InputText);
    ComDivision.NetMain.SendReqGetThreadList( );

    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
	}

  // 戻り
  public override void OnReturnButton()
  {
    // Return does not change the sequence directly. It clears the dialog record and asks for the
    // thread list, and the list response in OnNetRecvComplete then moves to the thread list.
    nsCommon.Common.InfoDialog.PrevOpenDialogType = ComInfoDialog.eType.NONE;
    ComDivision.NetMain.SendReqGetThreadList();
  }

  protected override void OnUpdate()
  {
    // Each frame only polls the info dialog; drawing and input happen in OnGUIUpdate.
    UpdateDialog();
  }
  
  // スレッドレターの行数取得
  private int GetThreadLetterLine(string hStr)
  {
    // 改行は考えていない
    int myCalcHeight = (int)m_GuiSkin.customStyles[5].CalcHeight(new GUIContent( hStr ), m_ScrollRect.width );
    // Height is measured with custom style 5 at the scroll rect's width and integer-divided by the
    // line height, so 57 gives 3 and 50 gives 2.
    return (myCalcHeight / 19);    // 19ピクセル
  }

  // GUI系を描画しても良いか
  private bool IsDrawGuiTexture()
  {
    // シーケンス移行中は描画しない。
    if ( ComDivision.NextSeq != ComDivision.eDivSeq.NONE )  {
      return false;
    }

    // ネットワーク中は描画しない。
    if ( ComDivision.NetMain.GetQueCount() > 0 ) {
      return false;
    }

    // ダイアログ表示中は描画しない
    if ( MenuDialog_Base.IsOpened() )  {
      return false;
    }

    return true;
  }

  // GUI定義（OnGUI）
  override protected void OnGUIUpdate()
  {
    // Naming the next control before the TextField lets the title's focus be detected. Once
    // leaving (step 1), focus is cleared and a zero-size disabled button takes the control slot,
    // so no field keeps keyboard focus.
    if (m_FocusStep == 0)  {
      GUI.SetNextControlName(TITLE_FOCUS_NAME);
    }
    else  {
      GUI.SetNextControlName("");
      GUI.FocusControl("");
      GUI.enabled = false;
      GUI.Button( new Rect( 0, 0, 0, 0 ), "" );
      GUI.enabled = true;
    }

    // Inputs are disabled while a menu dialog is open or ChkGMenu reports true. GUI.enabled is set
    // back to true after the scroll view ends.
    GUI.enabled = (MenuDialog_Base.IsOpened() == false) && ( nsCommon.Common.ChkGMenu() == false );
    m_ThreadTitle    = GUI.TextField(m_TitleTextRect  , m_ThreadTitle, 12);
    if (m_FocusStep == 0)  {
      // Read right after the title field, so the title highlight check below uses this pass's
      // focus. When the step is 1 it still holds the previous pass's value.
      m_GuiCtrlName = GUI.GetNameOfFocusedControl();
    }
    
    // GUIを描画していいタイミング
    if ( IsDrawGuiTexture() == true ) {
      // Highlights appear on hover or focus, but not while ChkGMenu reports true.
      if (nsCommon.Common.IsRectInsideMousePos2d(m_TitleRect) || (m_GuiCtrlName == TITLE_FOCUS_NAME) ) {
        if ( !nsCommon.Common.ChkGMenu() ) {
          GUI.DrawTexture(m_TitleRect, m_ThreadTitleTexture);
        }
      }
      if (nsCommon.Common.IsRectInsideMousePos2d(m_LetterRect) || m_IsDrawLetterRectTexture ) {
        if ( !nsCommon.Common.ChkGMenu() ) {
          GUI.DrawTexture(m_LetterRect, m_ThreadLetterTexture);
        }
      }

      // The letter is editable only while drawing is allowed; otherwise it is locked to NOT_EDIT.
      m_TextAreaGUI.EditType = TextAreaGUI.eEditType.USE_EDIT;
    }
    else  {
      // GUIを描画してはいけないタイミング
      m_TextAreaGUI.EditType = TextAreaGUI.eEditType.NOT_EDIT;
    }

    ComDivision.scrollBegin(ref m_ScrollGUI);

    if (m_FocusStep == 0)  {
      // Names the next control created in this pass, inside the scroll view. The focus read below
      // overwrites the title read and is what the change check compares.
      GUI.SetNextControlName(TEXT_AREA_NAME);
    }
    if ( ComDivision.NextSeq == ComDivision.eDivSeq.NONE )  {
      m_GuiCtrlName = GUI.GetNameOfFocusedControl();
    }
    else  {
      // During a sequence change the name is blanked, which turns the letter highlight off at the
      // change check.
      m_GuiCtrlName = "";
    }

    m_TextAreaGUI.Update();

    m_ScrollGUI.End();
    GUI.enabled = true;

    // スレッドのUIが表示されるタイミングUpdate
    if (m_OldGuiCtrlName != m_GuiCtrlName )
    {
      // The highlight flag is recomputed only when focus changes: on when the letter control has
      // focus, off otherwise.
      if (m_GuiCtrlName == TEXT_AREA_NAME)
      {
        m_IsDrawLetterRectTexture = true;
      }
      else
      {
        m_IsDrawLetterRectTexture = false;
      }
      m_OldGuiCtrlName = m_GuiCtrlName;
    }

    // ボタンのUpdate
    bool IsOldButtonEnable = m_IsPushableButton;
    // Pushable only when both the letter's m_Text and the title are non-empty. For example, with a
    // letter present, typing the first title character flips this to true and applies both bits
    // once.
    m_IsPushableButton = ( m_TextAreaGUI.m_Text.Length > 0 && m_ThreadTitle.Length > 0 ) ? true : false;
    if ( IsOldButtonEnable != m_IsPushableButton ) {
      SetCreateButtonEnable(BTN_BIT_ALL, m_IsPushableButton);
    }
  }

  // ダイアログの表示
  private void  UpdateDialog()
  {
    // Read before the OK check, so the branches below act on the dialog that was just answered.
    ComInfoDialog.eType  dlgType = nsCommon.Common.InfoDialog.OpenDialogType;

    // ダイアログのOKボタンを押下した場合
    if ( nsCommon.Common.InfoDialog.IsPressedOKButton() == true ) {
      // ボタン有効
      SetCreateButtonEnable(BTN_BIT_HIT, true);
      m_TextAreaGUI.EditType = TextAreaGUI.eEditType.NOT_EDIT;
      
      // 役職が無いか、使用できない文字列のとき
      if ( ( dlgType == ComInfoDialog.eType.DIV_CANT_EDIT_THREAD_NOT_HAVE_POST )
        || ( dlgType == ComInfoDialog.eType.NOT_SUPPORT_STRING ) )
      {
        // Refreshes the user's division and the thread list. OnNetRecvComplete then uses
        // PrevOpenDialogType to decide whether the list response leaves this screen.
        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
        ComDivision.NetMain.SendReqGetThreadList();
      }
      // 部隊が解散していたら
      else if ( dlgType == ComInfoDialog.eType.DISMISSED_DIVISION )  {
        // 更新要求
        ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
        // メインに戻る
        SetNextSequence( ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN ); 
        // Step 1 clears keyboard focus on later GUI passes while the fade to the main menu runs.
        m_FocusStep = 1;
      }
    }
  }

  override public void OnNetRecvComplete( nsDivision.eDivisonNetParamType hType )
  {
    // Uses the previously opened dialog type. The list response leaves for the thread list only
    // when that type is the no-post type or NONE; any other recorded type keeps the screen open.
    ComInfoDialog.eType dlgType = nsCommon.Common.InfoDialog.PrevOpenDialogType;
    
    if( hType == nsDivision.eDivisonNetParamType.GET_THREAD_LIST )
    {
      if( dlgType == ComInfoDialog.eType.DIV_CANT_EDIT_THREAD_NOT_HAVE_POST )  {
        SetNextSequence(ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        // Cleared so that later list responses are not taken for this case.
        nsCommon.Common.InfoDialog.PrevOpenDialogType = ComInfoDialog.eType.NONE;
        m_FocusStep = 1;
      }
      else if( dlgType == ComInfoDialog.eType.NONE )
      {
        SetNextSequence(ComDivision.eDivSeq.THREAD_LIST, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        m_FocusStep = 1;
      }
    }
    else if ( hType == nsDivision.eDivisonNetParamType.CREATE_THREAD )
    {
      // スレッド作成応答に何処からも戻れるようにしている為、ここで履歴をクリアする
      nsCommon.Common.InfoDialog.PrevOpenDialogType = ComInfoDialog.eType.NONE;
    }
  }

  // エラー
  override public void OnNetError( nsDivision.eDivisonNetParamType hType, nsNetBase.ComNetBaseParam hParam )
  {
    // 159:部隊・スレッドレスが無い
    if( hParam.result == 159 )
    {
      // When OK is pressed on this dialog, UpdateDialog refreshes data, and the following list
      // response leaves for the thread list.
      nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_CANT_EDIT_THREAD_NOT_HAVE_POST);
    }
    else if( hParam.result == 174)
    {
      // A full board only opens the dialog; the button keeps its state.
      nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_MBD_THREAD_FULL);
    }
    else if( hParam.result == 179)
    {
      nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_THREAD_TITLE_DUPLICATE);

      // A duplicate title disables button input until the dialog's OK press re-enables it.
      SetCreateButtonEnable(BTN_BIT_HIT, false);
    }
    else if ( hParam.result == 405 ) {
      // Result 405 opens no dialog here. It restores focus naming and disables button input.
      // Results other than these four are ignored.
      m_FocusStep = 0;
      SetCreateButtonEnable(BTN_BIT_HIT, false);
    }
  }
}
