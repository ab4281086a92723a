/*
 * Shows the division's event history as a scrolling list of rows. Start builds one HistoryData per
 * entry of ComDivision.NetGetDivisionHistory. It fills a day message for each row, and a table of
 * per-event handlers, indexed by event type minus one, fills the content and area messages at
 * fixed content-space positions. OnUpdate turns the scroll offset into a window of row indices.
 * OnGUIUpdate draws only those rows inside the scroll view, adding a trophy box for three event
 * types. OnDestroy releases every row's messages.
 */
using UnityEngine;
using System;

public class DivisionHistory : DivisionMenuBase
{
  // ----------------------------------------------
  // Common
  public Rect m_BoxRect;

  /// <summary>
  /// Vertical pitch of one row in pixels. It sets message and icon positions, the content height
  /// and the scroll-to-row conversion.
  /// </summary>
  public int m_LineSpace;

  public int m_DayMsgStartPosX;

  public int m_AreaNoMsgStartPosX;

  public int m_ContentMsgStartPosX;

  public int m_MsgStartPosY;

  public int m_TrophyIconStartPosX;

  public int m_TrophyIconStartPosY;

  public int m_TrophyIconWidth;

  public int m_TrophyIconHeight;

  public int m_ContentHeiOfs;

  /// <summary>
  /// Position handed to SetFakeVerticalScrollbar on each GUI pass.
  /// </summary>
  public int m_ScrFakeBarX;

  public int m_ScrFakeBarY;
  
  // ----------------------------------------------

  private const int DISP_MAX = 8;

  /// <summary>
  /// One entry per history record, in the same order and length as historyList at Start.
  /// </summary>
  private HistoryData[] m_HistoryList;

  // ----------------------------------------------

  private int m_HistoryNum;

  /// <summary>
  /// Row index used at the last window recompute. It is -1 at Start so that the first OnUpdate
  /// always computes m_ScrMax.
  /// </summary>
  private int m_OldScrCur;

  /// <summary>
  /// First row drawn.
  /// </summary>
  private int m_ScrCurrent;

  /// <summary>
  /// Exclusive end of the rows drawn, never above m_HistoryNum.
  /// </summary>
  private int m_ScrMax;

  private nsGUI.ScrollGUI m_ScrGUI;

  /// <summary>
  /// Indexed directly by event type, so entry 0 is a placeholder and type 1 maps to MSG_DIV_HIS_01.
  /// MSG_DIV_HIS_14 matches the alternate text that EventFuncBornNewGeneral can pick.
  /// </summary>
  private nsMsgEnum.MsgEnumData.eMsgNum[] m_MsgContentIdList =
  {
    nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_01,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_02,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_03,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_04,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_05,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_06,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_07,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_08,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_09,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_10,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_11,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_12,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_13,
    nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_14
  };

  // ----------------------------------------------

  // アニメセットID一覧
  private enum eAnmNo
  {
    /// <summary>
    /// Values index m_Anm and follow the order of Start's domain, anmList and anmID arrays; NUM
    /// sizes m_Anm.
    /// </summary>
    BG     = 0,
    BASE   = 1,
    NUM    = 2
  }

  // GUI用データクラス
  public class HistoryData
  {
    // イベント種別
    private nsDivision.eDivisionHistoryEventType m_EventType;

    // エリアランク
    private int           m_AreaRank;

    // GUI描画用データ
    private GuiMessage    m_GuiDayMsg;

    private GuiMessage    m_GuiAreaNoMsg;

    private GuiMessage    m_GuiContentMsg;


    /// <summary>
    /// Starts with event type 0, area rank -1 and three empty messages. InitializeHistoryMessage
    /// always fills the day message, and only area events fill the area message.
    /// </summary>
    public HistoryData()
    {
      this.m_EventType = (nsDivision.eDivisionHistoryEventType)0;
      this.m_AreaRank = -1;
      this.m_GuiDayMsg     = new GuiMessage();
      this.m_GuiAreaNoMsg  = new GuiMessage();
      this.m_GuiContentMsg = new GuiMessage();
    }

    /// <summary>
    /// Releases all three messages and drops them, so the row cannot be drawn afterwards.
    /// </summary>
    public void OnDestroy()
    {
      this.m_GuiDayMsg.Release();
      this.m_GuiAreaNoMsg.Release();
      this.m_GuiContentMsg.Release();

      this.m_GuiDayMsg     = null;
      this.m_GuiAreaNoMsg  = null;
      this.m_GuiContentMsg = null;
    }

    /// <summary>
    /// Draws the three messages at the positions they were given when filled.
    /// </summary>
    public void DrawGuiMsg()
    {
      this.m_GuiDayMsg.DrawGuiMsg();
      this.m_GuiAreaNoMsg.DrawGuiMsg();
      this.m_GuiContentMsg.DrawGuiMsg();
    }

    /// <summary>
    /// Set to 1 by area defence and MVP rows, and to the event's rank capped at 4 by ranking rows.
    /// It stays -1 for all other rows.
    /// </summary>
    public int AreaRank
    {
      get { return this.m_AreaRank; }
      set { this.m_AreaRank = value; }
    }

    public nsDivision.eDivisionHistoryEventType EvtType
    {
      get { return this.m_EventType; }
      set { this.m_EventType = value; }
    }

    public GuiMessage DayMsg
    {
      get { return this.m_GuiDayMsg; }
      set { this.m_GuiDayMsg = value; }
    }

    public GuiMessage AreaNoMsg
    {
      get { return this.m_GuiAreaNoMsg; }
      set { this.m_GuiAreaNoMsg = value; }
    }

    public GuiMessage ContentMsg
    {
      get { return this.m_GuiContentMsg; }
      set { this.m_GuiContentMsg = value; }
    }
  }

  /// <summary>
  /// Signature shared by every event handler: fill hHstData from the server record hData for the
  /// row at y = hPosY.
  /// </summary>
  private delegate void EventFunc(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
  );

  /// <summary>
  /// Handlers in event-type order. InitializeHistoryMessage calls the entry at type minus 1, so
  /// type 1 uses the first handler and type 13 the last.
  /// </summary>
  private EventFunc[] m_EventFuncList;

  // Use this for initialization
  protected override void Start()
  {
    // 戦報のアニメSetIDを定義+このページで使うアニメの数をセット
    int[]  domain    = { 2, 15 };
    string[][] anmList = { nsCOMMON.common_anm_data.AnmList,
                           nsCAMP_COMMUNITY.camp_community_anm_data.AnmList };
    // Each index i pairs domain[i], anmList[i] and anmID[i] into one set, in eAnmNo order.
    int[]      anmID   = { 142, 44 };

    m_Anm = new int[(int)eAnmNo.NUM];

    // アニメーションをセットしています
    for (int i = 0; i < m_Anm.Length; i++)
    {
      m_Anm[i] = m_RefFlaUI.SetData(domain[i], anmList[i], anmID[i]);
      m_RefFlaUI.StopAnime(m_Anm[i]);
    }

    // 背景を再生
    m_RefFlaUI.PlayAnimeOnce( m_Anm[(int)eAnmNo.BG], 0 );


    // 履歴情報数
    m_HistoryNum = ComDivision.NetGetDivisionHistory.historyList.Length;

    // スクロール関係の情報
    m_OldScrCur   = -1;
    m_ScrCurrent  = 0;
    m_ScrMax      = 0;

    // 履歴情報リスト
    m_HistoryList = new HistoryData[m_HistoryNum];

    // 各イベント種別のメソッドを割り当て
    m_EventFuncList = new EventFunc[]
    {
      // 1:部隊作成
      this.EventFuncCreateDivision,
      // 2:部隊名変更
      this.EventFuncChangeDivisionName,
      // 3:参加者追加
      this.EventFuncJoinDivision,
      // 4:参加者脱退
      this.EventFuncRetireDivison,
      // 5:参加者解散
      this.EventFuncDismissDivisionMember,
      // 6:隊長交代
      this.EventFuncChangeDivisionLeader,
      // 7:役職任命
      this.EventFuncNominate,
      // 8:役職解任
      this.EventFuncRemove,
      // 9:部隊レベル
      this.EventFuncDivisionLevelUp,
      // 10:エリア防衛
      this.EventFuncAreaMvd,
      // 11:ランキン入り
      this.EventFuncAreaDivisionRankIn,
      // 12:MVP
      this.EventFuncMemberMvp,
      // 13:新しい武将誕生
      this.EventFuncBornNewGeneral
    };

    nsCommon.Common.DebugLog("LogNum -> " + m_HistoryNum);

    // 生成
    for (int i = 0; i < m_HistoryNum; i++)
    {
      m_HistoryList[i] = new HistoryData();
    }

    // Rows and the handler table must both exist before this call fills them.
    this.InitializeHistoryMessage();

    m_ScrGUI = new nsGUI.ScrollGUI();
    m_ScrGUI.SetViewArea(m_BoxRect.x, m_BoxRect.y, m_BoxRect.width, m_BoxRect.height);
    // Content height is one line per record, e.g. 20 records at 40 pixels give 800, which bounds
    // how far the list scrolls.
    m_ScrGUI.SetContentArea(m_BoxRect.x, m_BoxRect.y, m_BoxRect.width,
                            m_LineSpace * m_HistoryNum);
  }

  // イベント処理：部隊作成
  private void EventFuncCreateDivision(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
  )
  {
    // Events with a single argument put eventParam01 into their content text at the content
    // column. The next five handlers and the level-up handler do the same.
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：部隊名変更
  private void EventFuncChangeDivisionName(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：参加者追加
  private void EventFuncJoinDivision(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：参加者脱退
  private void EventFuncRetireDivison(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：参加者解散
  private void EventFuncDismissDivisionMember(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：隊長交代
  private void EventFuncChangeDivisionLeader(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：役職任命
  private void EventFuncNominate(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    // The post ID in eventParam02 is converted to a short and mapped to a message ID. That ID is
    // resolved to text through a temporary GuiMessage, which is released once the content message
    // holds the name.
    short  postID = System.Convert.ToInt16(hData.eventParam02);
    nsMsgEnum.MsgEnumData.eMsgNum msgID =
      nsCommon.ComUser.ComUserGetDivisionPostMsgId(postID);
    GuiMessage  guiMsg = new GuiMessage();
    guiMsg.SetMessage( msgID, 0, 0 );
    string postName = guiMsg.GetMessage();

    // The content text gets eventParam01 and the post name as its two arguments.
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01, postName}
    );

    guiMsg.Release();
    guiMsg = null;
  }

  // イベント処理：役職解任
  private void EventFuncRemove(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    // Same steps as EventFuncNominate, using the message for this event type.
    short  postID = System.Convert.ToInt16(hData.eventParam02);
    nsMsgEnum.MsgEnumData.eMsgNum msgID =
      nsCommon.ComUser.ComUserGetDivisionPostMsgId(postID);
    GuiMessage  guiMsg = new GuiMessage();
    guiMsg.SetMessage( msgID, 0, 0 );
    string postName = guiMsg.GetMessage();

    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01, postName}
    );

    guiMsg.Release();
    guiMsg = null;
  }

  // イベント処理：部隊レベルアップ
  private void EventFuncDivisionLevelUp(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
  }

  // イベント処理：エリア防衛
  private void EventFuncAreaMvd(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    // Rank is fixed at 1. The area name from eventParam01 goes at the area column, left-anchored,
    // and eventParam02 fills the content text.
    hHstData.AreaRank = 1;
    hHstData.AreaNoMsg.SetMessage(
      nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREANAME,
      m_AreaNoMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
    hHstData.AreaNoMsg.SetMsgAnchor(TextAnchor.UpperLeft);

    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam02}
    );
  }

  // イベント処理：エリア部隊ランク入り
  private void EventFuncAreaDivisionRankIn(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    // The rank in eventParam03 is capped at 4, e.g. 7 becomes 4. The content text still receives
    // the raw eventParam03.
    hHstData.AreaRank = Convert.ToInt32(hData.eventParam03);
    if (hHstData.AreaRank > 4)
    {
      hHstData.AreaRank = 4;
    }
    
    hHstData.AreaNoMsg.SetMessage(
      nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREANAME,
      m_AreaNoMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
    hHstData.AreaNoMsg.SetMsgAnchor(TextAnchor.UpperLeft);

    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam02, hData.eventParam03}
    );
  }

  // イベント処理：戦功MVP
  private void EventFuncMemberMvp(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    // Same layout as the area defence row: rank 1, area name from eventParam01, content from
    // eventParam02.
    hHstData.AreaRank = 1;
    hHstData.AreaNoMsg.SetMessage(
      nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREANAME,
      m_AreaNoMsgStartPosX, hPosY,
      new object[]{hData.eventParam01}
    );
    hHstData.AreaNoMsg.SetMsgAnchor(TextAnchor.UpperLeft);

    hHstData.ContentMsg.SetMessage(
      m_MsgContentIdList[(int)hData.eventType],
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam02}
    );
  }

  // イベント処理：新しい武将誕生
  private void EventFuncBornNewGeneral(
    HistoryData hHstData,
    nsDivision.DivisionHistoryData hData,
    int hPosY
    )
  {
    nsMsgEnum.MsgEnumData.eMsgNum msgID =
      nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_13;
    // An eventParam02 equal to "1" switches to the alternate text. Either message receives both
    // parameters.
    if (hData.eventParam02 == "1")
    {
      msgID = nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HIS_14;
    }

    hHstData.ContentMsg.SetMessage(
      msgID,
      m_ContentMsgStartPosX, hPosY,
      new object[]{hData.eventParam01, hData.eventParam02}
    );
  }

  /**
   * 戻るボタン押下
   */
  public override void OnReturnButton()
  {
    // Goes back to the main menu with a fade out and in.
    SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
  }
  
  // 履歴情報初期化
  private void InitializeHistoryMessage()
  {
    int dayCnt = 0;
    int posY = 0;
    int no = 0;
    
    for (int i = 0; i < m_HistoryNum; i++)
    {
      // 経過日数設定
      dayCnt = ComDivision.NetGetDivisionHistory.historyList[i].elapsedDays;
      // Rows sit one line apart from m_MsgStartPosY in content coordinates, e.g. start 10 and
      // spacing 40 put row 3 at 130.
      posY = m_MsgStartPosY + (i * m_LineSpace);
      m_HistoryList[i].DayMsg.SetMessage(
        nsMsgEnum.MsgEnumData.eMsgNum.MSG_BTLREC_DAYS,
        m_DayMsgStartPosX, posY,
        new object[]{dayCnt}
      );

      // 各履歴種別のメッセージを取得
      nsDivision.eDivisionHistoryEventType evtType = (nsDivision.eDivisionHistoryEventType)
        ComDivision.NetGetDivisionHistory.historyList[i].eventType;
      m_HistoryList[i].EvtType = evtType;

      // The event type must be 1 to 13 to land inside the handler table; type 1 runs
      // EventFuncCreateDivision.
      no = (int)evtType - 1;
      this.m_EventFuncList[no](
        this.m_HistoryList[i],
        ComDivision.NetGetDivisionHistory.historyList[i],
        posY
      );
    }
  }


  override protected void  OnDestroy()
  {
    m_ScrGUI = null;
    m_EventFuncList = null;
    
    // Releases each row's messages before dropping the array. The loop bound m_HistoryNum matches
    // the array length set in Start.
    if ( this.m_HistoryList != null )
    {
      for ( int i = 0; i < this.m_HistoryNum; i++ )
      {
        this.m_HistoryList[i].OnDestroy();
      }

      this.m_HistoryList = null;
    }

    base.OnDestroy();
  }


  protected override void OnUpdate()
  {
    // Converts the scroll offset to a row index and backs up three rows, clamped at 0, e.g. offset
    // 400 with 40-pixel lines gives 10 - 3 = 7.
    m_ScrCurrent = (int)((m_ScrGUI.ScrollPos.y / m_LineSpace)) - 3;
    
    if(m_ScrCurrent < 0)
    {
      m_ScrCurrent = 0;
    }

    // The window spans DISP_MAX + 6 = 14 rows from the cursor, e.g. rows 7 to 20, capped at the
    // record count. It is recomputed only when the cursor moves.
    int max = m_ScrCurrent + DISP_MAX + 6;
    if(m_OldScrCur != m_ScrCurrent)
    {
      m_ScrMax = ((max < m_HistoryNum) == true)? max : m_HistoryNum;
      m_OldScrCur = m_ScrCurrent;
    }

    m_ScrGUI.Update();
  }

  override protected void OnGUIUpdate()
  {
    // 戦報エリアの背景ボックス
    GUI.Box( m_BoxRect, "", m_GuiSkin.customStyles[0] );

    // scrIdx selects the trophy style: 1 for area defence, 2 for ranking, 3 for MVP, and -1 for
    // none.
    int scrIdx     = -1;
    int scrNextIdx = 0;

    // The fake scrollbar is positioned before the scroll view begins.
    m_ScrGUI.SetFakeVerticalScrollbar( m_ScrFakeBarX, m_ScrFakeBarY );
    ComDivision.scrollBegin( ref m_ScrGUI );

    scrNextIdx = this.m_ScrCurrent;
    // Only rows in the window from OnUpdate are drawn. Rows keep their content-space positions, so
    // the scroll view offsets them.
    for ( int i = scrNextIdx; i < this.m_ScrMax; i++ )
    {
      nsDivision.eDivisionHistoryEventType et = (nsDivision.eDivisionHistoryEventType)
        ComDivision.NetGetDivisionHistory.historyList[i].eventType;

      // エリア防衛時特定条件トロフィー
      scrIdx = -1;
      if ( et == nsDivision.eDivisionHistoryEventType.AREA_MVD )
      {
        scrIdx = 1;
      }
      // エリアランキン入り時特定条件トロフィー
      else if ( et == nsDivision.eDivisionHistoryEventType.AREA_DIV_RANK )
      {
        scrIdx = 2;
      }
      // 戦功MVP
      else if ( et == nsDivision.eDivisionHistoryEventType.MEMBER_MVP )
      {
        scrIdx = 3;
      }

      if(scrIdx > -1)
      {
        // Icon y follows the row, e.g. row 5 with 40-pixel lines sits 200 below
        // m_TrophyIconStartPosY.
        Rect posRect = new Rect(
          (float)this.m_TrophyIconStartPosX,
          (float)(this.m_TrophyIconStartPosY + (i * this.m_LineSpace)),
          (float)this.m_TrophyIconWidth,
          (float)this.m_TrophyIconHeight
        );

        GUI.Box( posRect, "", m_GuiSkin.customStyles[scrIdx] );
      }

      // 戦報情報表示
      this.m_HistoryList[i].DrawGuiMsg();
    }

    m_ScrGUI.End();


    // A text overlay of cursor, window end and scroll offset is drawn at (5, 380) after the scroll
    // view closes.
    string str;
    str = "cursor:" + m_ScrCurrent + "\n"
      + "max:" + m_ScrMax + "\n"
      + "scroll:" + m_ScrGUI.ScrollPos.y;

    DebugFont.DrawFont(5, 380, str);
  }

  /// <summary>
  /// This screen handles no network responses.
  /// </summary>
  public override void OnNetRecvComplete(
    nsDivision.eDivisonNetParamType hType
  )
  {
  }
}
