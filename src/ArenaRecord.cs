/*
 * Shows the arena history as a scrolling list with four visible rows, each holding a name, a
 * period and a ranking text. Start creates the background, the return button and a base animation
 * through mFlashUI, plus a pool of Message objects large enough for every record; Update passes
 * the record count to the scroll bar and rewrites the rows inside the current scroll window.
 * ArenaMain shows and hides the whole view through SetDrawFlag when the sequence changes, and
 * Destroy releases the animations, scroll bar and messages.
 */
using UnityEngine;

public class ArenaRecord : ArenaBase
{
  private enum eAnm
  {
    ANM_BG      = 0,
    ANM_BASE     = 1,
    ANM_RETURN   = 2,
    ANM_NUM,
  }

  /// <summary>
  /// One image target per visible row; viewArena picks the entry by row index 0 to 3, so its length
  /// must match the four rows drawn by setParamString.
  /// </summary>
  private int[] ANM_NEW = {
  	(int)eAnm_arena_anm_list.ARENA_NEW,
    (int)eAnm_arena_anm_list.ARENA_NEW_RED,
    (int)eAnm_arena_anm_list.ARENA_NEW_BLUE,
    (int)eAnm_arena_anm_list.ARENA_NEW_YELLOW,
  };

  private enum eMsg
  {
    MSG_NAME = 0,
    MSG_PERIOD,
    MSG_RANK,
    MSG_NUM, 
  }

  /// <summary>
  /// Left x of the three text columns; every row shares them and differs only in y.
  /// </summary>
  private const int POSNAME_X = 100;
  private const int POS_PERIOD_X = 400;
  private const int POS_RANK_X = 600;

  int[] mAnmList;

  ScrollUI2 mScrollUI;

  Message[] mMessage;

  //-------------------------------------------------------------------------
  public ArenaRecord()
  {
    // Builds the UI at construction, so the view exists as soon as ArenaMain.Start creates it.
    Start();
  }

  //-------------------------------------------------------------------------
  public void Start()
  {
    // アニメ
    mAnmList = new int [(int)eAnm.ANM_NUM];

    mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_QUEST);
    mScrollUI.SetPri(nsShader.DrawOrder.ElementBasic.TEX_WINDOW);

    // アリーナ履歴の数
    int arenaRecordNum = Mathf.Max(nsStronghold.ComArena.getArenaRecordNum(1), ANM_NEW.Length);

    // アリーナのメッセージ分
    mMessage = new Message[arenaRecordNum * ((int)eMsg.MSG_NUM)];
    // The pool holds MSG_NUM blocks of max(records, 4) messages; with 2 records it still has 3 × 4
    // = 12, so all four rows and the empty-list notice in slot 0 have a Message.
    for (int i = 0; i < mMessage.Length; i++)
    {
      mMessage[i] = new Message();
    }

    // フラッシュ初期化
    initFlash();
  }

  //-------------------------------------------------------------------------
  public void Destroy()
  {
    // Hidden first, which also disables the return button while its handle is still in mAnmList.
    SetDrawFlag(false);

    if (mAnmList != null)
    {
      for (int i = 0; i < mAnmList.Length; i++)
      {
        mFlashUI.ClearData(mAnmList[i]);
      }
      mAnmList = null;
    }
    if (mScrollUI != null)
    {
      mScrollUI.Destroy();
      mScrollUI = null;
    }
    if (mMessage != null)
    {
      for (int i = 0; i < mMessage.Length; i++)
      {
        mMessage[i].Release();
      }
      mMessage = null;
    }
  }

  //-------------------------------------------------------------------------
  public override void Update()
  {
    mScrollUI.Update();
    // 管理量を更新
	// アリーナ履歴の数
    int allRecordNum = nsStronghold.ComArena.getArenaRecordNum(1);
    int range = allRecordNum;
    // The content count is the record count, matching the records setParamString walks.
    mScrollUI.SetContentsCount(range);

    setParamString();
  }

  //-------------------------------------------------------------------------
  private void initFlash()
  {
    mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData((int)( eFlashFormationCombtnListAnmLabel.FORMATION_COMBTN_003_RETURN ), nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
    mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], 736f, 416f);
    nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318,
                                                 new StrongholdButton.ButtonDelegate(OnReturnButton), 1, 2, 3, 4);
    // BG
    mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData((int)( eFlashCommonListAnmLabel.COMMON_WAKU_BASE ), nsCOMMON.common_anm_data.AnmList, 145, false);
    mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_BG], nsShader.DrawOrder.ElementBasic.TEX_BACK);

    // 管理用
    mAnmList[(int)eAnm.ANM_BASE] = mFlashUI.SetData((int)( eFlashArenaListAnmLabel.ARENA_RECORD_INFO_BASE ), nsARENA.arena_anm_data.AnmList, 18, false);
    // Animation id to play by record count, capped at 4 below: 0 records plays 6, 3 plays 9, and 4
    // or more play 10.
    short[] animeId = new short[]{ 6, 7, 8, 9, 10 };

    // アリーナ履歴の数
    int arenaRecordNum = nsStronghold.ComArena.getArenaRecordNum(0);
    if (arenaRecordNum >= 4)
	{
      arenaRecordNum = 4;
	}
    // @memo 新規表示
    mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BASE], animeId[arenaRecordNum]);
  }

  //-------------------------------------------------------------------------
  public void OnReturnButton()
  {
    // Only requests MAIN; ArenaMain applies it on its next checkSequence, which hides this view.
    nsStronghold.ComArena.changeNextSequence(nsStronghold.ComArena.eSequence.MAIN);
    nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
  }

  //-------------------------------------------------------------------------
  public void SetDrawFlag(bool isVisible)
  {
    // Flash
    if (mAnmList != null)
    {
      for (int i = 0; i < mAnmList.Length; i++)
      {
        mFlashUI.SetDrawFlag(mAnmList[i], isVisible);
      }
    }

    // メッセージ
    if (mMessage != null)
    {
      for (int i = 0; i < mMessage.Length; i++)
      {
        mMessage[i].SetDrawFlag(isVisible);
      }
    }

    // スクロール
    if (isVisible)
    {
      if (mScrollUI != null)
      {
        mScrollUI.OpenUI();
      }
    }
    else
    {
      if (mScrollUI != null)
      {
        mScrollUI.CloseUI();
      }
    }
    // The return button is enabled only while the view is shown.
    nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], isVisible);
  }

  //!< ボタンにパラメータ設定
  public void setParamString()
  {
    // スクロール量
    int start = mScrollUI.ScrollIndex;  //!< スクロールバー量 0 ~ (range - 4)
    int end = start + 4;              //!< 4 は表示分

    int i = 0;

    // A null or empty list shows a single notice in mMessage[0], which is also the name slot of
    // row 0.
    if(nsStronghold.ComArena.ArenaRecord == null || (nsStronghold.ComArena.ArenaRecord != null && nsStronghold.ComArena.ArenaRecord.arenaList == null) ||
      (nsStronghold.ComArena.ArenaRecord != null && nsStronghold.ComArena.ArenaRecord.arenaList.Length == 0))
    {
      setNoArenaListView();
      return;
    }
  
    // i rises with record_index, so records before start are skipped and the loop stops after
    // four: with ScrollIndex 2 and 7 records, records 2 to 5 fill rows 0 to 3.
    for (int record_index = 0; record_index < nsStronghold.ComArena.ArenaRecord.arenaList.Length; record_index++)
    {
      if (i < start) { i++; continue; }

      if (end <= i) break;

      int index = i - start;

      viewArena(index, record_index);
      i++;
    }
  }

  //-------------------------------------------------------------------------
  //!< @biref アリーナが登録されていないときに表示
  private void setNoArenaListView()
  {
    mMessage[0].SetDrawFlag(true);
    mMessage[0].SetMessage("過去に開催されたバトルアリーナはありません", 170, 212);
    mMessage[0].SetMsgColor(255, 255, 255);
    mMessage[0].SetMsgAnchor(TextAnchor.UpperLeft);
    mMessage[0].SetDispSize(20);
  }

  //-------------------------------------------------------------------------
  private void viewArena(int _index, int _i)
  {
    // _index is the row on screen and _i the record in arenaList; the row decides both the image
    // target and the message slots.
    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], ANM_NEW[_index], -1);

    setArenaMsg(_index, nsStronghold.ComArena.ArenaRecord.arenaList[_i].arenaName, POSNAME_X, (int)eMsg.MSG_NAME, 0);
    setArenaMsg(_index, getPeriod(_i), POS_PERIOD_X, (int)eMsg.MSG_PERIOD, 1);
    setArenaMsg(_index, getRanking(_i), POS_RANK_X, (int)eMsg.MSG_RANK, 2);
  }

  //-------------------------------------------------------------------------
  private void setArenaMsg(int index, string arenaName, int _x, int _param, int _colorIndex)
  {
    // Block size is the record count, never less than the visible rows; for example, with 5 records
    // the rank message for row 1 is at 1 + 5 × 2 = 11.
    int i = mMessage.Length / (int)eMsg.MSG_NUM;
    i = index + i * _param;
    // Rows are 58 pixels apart from y 154, so row 3 sits at 154 + 58 × 3 = 328.
    mMessage[i].SetMessage(arenaName, _x, 154 + 58 * index);
    mMessage[i].SetMsgAnchor(TextAnchor.UpperLeft);
    mMessage[i].SetDispSize(20);

    // Colour index 0 comes from the name column, 1 from the period and anything else from the
    // ranking, following viewArena's calls.
    if (_colorIndex == 0)
    {
      mMessage[i].SetMsgColor(58, 36, 12);
    }
    else if (_colorIndex == 1)
    {
      mMessage[i].SetMsgColor(255, 255, 255);
    }
    else
    {
      mMessage[i].SetMsgColor(148, 190, 255);
    }

    mMessage[i].SetDrawFlag(true);
  }

  //-------------------------------------------------------------------------
  private string getPeriod(int _index)
  {
    nsStronghold.ArenaFormatData_Top arenaData = nsStronghold.ComArena.ArenaRecord.arenaList[_index];
    bool addDate = false;
    string str = string.Empty;

    // COM_ARG stays as the text for any status not listed.
    nsMsgEnum.MsgEnumData.eMsgNum msgId = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;

    switch (arenaData.arenaStatus)
    {
      case (int)nsStronghold.ComArena.eStatus.AD_REGISTRATION:
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_AD_REGISTRATION_TIME;
      }
      break;

      case (int)nsStronghold.ComArena.eStatus.PERIOD:
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_MAIN_PERIOD_TIME;
        addDate = true;
      }
      break;

      case (int)nsStronghold.ComArena.eStatus.PERIOD_END:
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_PERIOD_TIME_END;
      }
      break;

      case (int)nsStronghold.ComArena.eStatus.AGGREGATE:
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_AGGREGATE_TIME;
      }
      break;
    }

    str = nsCommon.Common.GetMessageLoader().GetMessage(msgId);
    // Only the PERIOD status puts openEdDate, formatted by GetDateStringMMddHHmm, in front of the
    // text.
    str = addDate ? nsCommon.Common.GetDateStringMMddHHmm((int)arenaData.openEdDate) + str : str;

    return str;
  }

  //-------------------------------------------------------------------------
  private string getRanking(int _index)
  {
    nsStronghold.ArenaFormatData_Top arenaData = nsStronghold.ComArena.ArenaRecord.arenaList[_index];
    bool addRanking = false;
    string str = string.Empty;

    nsMsgEnum.MsgEnumData.eMsgNum msgId = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;

    // In registration the text reflects entry state only; in any other status a joined user sees
    // their rank string in front of the MY_RANK text.
    if (arenaData.arenaStatus == (int)nsStronghold.ComArena.eStatus.AD_REGISTRATION)
    {
      // @memo アリーナ受付中
      if (arenaData.arenaUserInfo.joinFlag == 1)
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_REGISTERED;
      }
      else if (arenaData.arenaUserInfo.joinQualification == (int)nsStronghold.ComArena.eQualification.CANT_ENTRY)
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NO_REQUIREMENTS;
      }
      else
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NOT_REGISTERED;
      }
    }
    else
    {
      // @memo アリーナ開催中
      if (arenaData.arenaUserInfo.joinFlag == 1)
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_MY_RANK;
        addRanking = true;
      }
      else if (arenaData.arenaUserInfo.joinQualification == (int)nsStronghold.ComArena.eQualification.CANT_ENTRY)
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NO_REQUIREMENTS;
      }
      else
      {
        msgId = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NO_JOIN;
      }
    }
    // Built for every record but used only when addRanking is set.
    string rankingString = nsStronghold.ComArena.getRankingString(arenaData.arenaUserInfo.arenaRanking);
    str = addRanking ? rankingString + nsCommon.Common.GetMessageLoader().GetMessage(msgId) : nsCommon.Common.GetMessageLoader().GetMessage(msgId);

    return str;

  }

}
