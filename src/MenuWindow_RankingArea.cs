/*
 * Shows one area's ranking window. The requested list arrives through refMenuNetMain and is turned
 * into medal icon indexes and GuiMessage labels. OnGUI draws those inside a scroll view, above a
 * fixed row for the player. Initialize must run first: it resets to the CONQUEST ranking, creates
 * the shared Message and scroll objects and sends the first request. Each Update first processes
 * any completed ranking response, then either drives the sort button (IDOL) or waits for the sort
 * dialog's choice and re-requests (SORTDIALOG). m_State gates taps, so only IDOL lets rows or the
 * sort button act. A row tap sets END and leads to a profile scene, or to a division fetch for
 * division rankings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuWindow_RankingArea : MenuWindow_Base
{
    /// <summary>
    /// Screen positions in GUI pixels. Only a few have defaults here. Because these are public
    /// fields, Unity serializes them and they can be set in the Inspector.
    /// </summary>
    public int エリア番号_X = 144;
    public int エリア番号_Y = 83;
    public int ソート名_X = 187;
    public int ソート名_Y = 180;
    public int スクロール_X;
    public int スクロール_Y;
    public int スクロール_幅;
    public int スクロール_高さ;
    /// <summary>
    /// Row height for the scroll list. Row i is placed at its column's base Y plus i times this
    /// value, and the scroll content height is the row count times this value, so it must not be
    /// zero.
    /// </summary>
    public int 項目高さ;
    public int 順位_X;
    public int 順位_Y;
    public int 陣営_X;
    public int 陣営_Y;
    public int 名前_X;
    public int 名前_Y;
    public int 名前_幅;
    public int 名前_高さ;
    public int ポイント_X;
    public int ポイント_Y;
    public int フェイクバー_X;
    public int フェイクバー_Y;
    /// <summary>
    /// Height of the player's own name button, which sits outside the scroll view.
    /// </summary>
    public int プレイヤー領域_項目高さ;
    public int プレイヤー勲章_X;
    public int プレイヤー勲章_Y;
    public int プレイヤー順位_X;
    public int プレイヤー順位_Y;
    public int プレイヤー陣営_X;
    public int プレイヤー陣営_Y;
    public int プレイヤー名前_X;
    public int プレイヤー名前_Y;
    public int プレイヤーポイント_X;
    public int プレイヤーポイント_Y;
    public int 勲章_X;
    public int 勲章_Y;
    public int 終戦までの時間_X = 251;
    public int 終戦までの時間_Y = 124;
    /// <summary>
    /// Icons are picked by the indexes that the GetTitleIconTexIndex_ methods return, which range
    /// over 0 to 14. Element 0's width and height are used for every icon, so element 0 must exist
    /// whenever rows are drawn.
    /// </summary>
    public Texture2D[] 勲章アイコンリスト;

    private FlashUI refFlashUI;
    private nsGUI.ScrollGUI scrollGUI;
    private Message msgAreaNo;
    private Message msgBattleEndTime;
    private Message msgSortMessage;
    /// <summary>
    /// Labels for the fixed player row: 0 is rank, 1 is influence, 2 is point. They are created
    /// lazily when the first ranking response arrives, which is why the draw code checks each one
    /// for null.
    /// </summary>
    private GuiMessage[] userRankMsgList = new GuiMessage[3];
    /// <summary>
    /// One icon index per ranking row, parallel to the list being shown. A value of -1 means that
    /// row draws no icon.
    /// </summary>
    private List<int> listIconTexIndex = new List<int>();
    /// <summary>
    /// Rank, influence and point labels, one per row and parallel to the ranking list. They are
    /// cleared and rebuilt on every ranking response.
    /// </summary>
    private List<GuiMessage> listRankMsg = new List<GuiMessage>();
    private List<GuiMessage> listInfluenceMsg = new List<GuiMessage>();
    private List<GuiMessage> listPointMsg = new List<GuiMessage>();
    /// <summary>
    /// Area being ranked. It is sent with each request and shown in the area-name and sort labels.
    /// </summary>
    private short areaId;
    private Vector2 scrollViewVector;
    /// <summary>
    /// Icon index for the player's own rank. It is -1 when the player's rank maps to no title.
    /// </summary>
    private int playerIconTexIndex;
    /// <summary>
    /// Hit state of each sort-area button from the previous frame. UpdateSortButton reacts only
    /// when the state changes, so a held touch fires the button once.
    /// </summary>
    private enHitState[] buttonHitStateLast = new enHitState[(int)eButtonType.TYPE_NUM];
    private readonly int buttonHitId = 2332; //画面右上のボタン
    /// <summary>
    /// Both tables are indexed by rankingType minus 1 in enum order, CONQUEST through COMBUT_POWER.
    /// ChangeMenuItem uses them to swap the two images in the window's first resource.
    /// </summary>
    private readonly int[] menu1TexList =    {2321,2321,2321,2321,2322,2321};
    private readonly int[] menu2TexList = { 2323, 2324, 2326, 2325, 2323, 2337 };
    /// <summary>
    /// Indexed by a country value: 0 picks the first entry and 1 the second. After Initialize the
    /// entries hold translated display text instead of message keys.
    /// </summary>
    private string[] strInfluenceIdList = { "MSG_INFLUENCE_WEST", "MSG_INFLUENCE_EAST" };
    /// <summary>
    /// IDOL accepts taps, SORTDIALOG waits for the sort dialog, and END blocks input after a tap
    /// until a scene change or a reset to IDOL.
    /// </summary>
    private eStatus m_State = eStatus.IDOL;
    /// <summary>
    /// Indexed by eButtonType. UpdateSortButton calls the entry whose button was just touched.
    /// </summary>
    private ButtonUI.ButtonDelegate[] buttonFuncList;

    /// <summary>
    /// Rows visible at once. The draw loops cover one extra row so a partly scrolled row at the
    /// bottom is still drawn.
    /// </summary>
    static readonly int LIST_ITEM_NUM = 4;
    private eRankingType rankingType = eRankingType.CONQUEST;

    private enum eStatus
    {
        IDOL,
        SORTDIALOG,
        END,
    }

    /// <summary>
    /// TYPE_NUM sizes buttonHitStateLast and bounds the loop in UpdateSortButton.
    /// </summary>
    private enum eButtonType
    {
        DIALOG,
        TYPE_NUM
    };

    /// <summary>
    /// DAMMY fills value 0, so rankingType minus 1 indexes the six-entry tables with CONQUEST as 0.
    /// The numeric value is also what RequestRank sends. Sort dialog item order differs from this
    /// enum order.
    /// </summary>
    private enum eRankingType
    {
        DAMMY,
        CONQUEST,         //侵略支配
        BOSS_DISCOVERY,   //BOSS発見
        GET_MEDAL,        //勲章獲得
        BOSS_KILL,        //BOSS撃破
        DIVISION,         //大戦果ランキング(所属軍団一覧)
        COMBUT_POWER,     //戦力トップ
        TYPE_NUM,
    }


    public void Awake()
    {

    }

    /// <summary>
    /// Called each time the window opens for an area. It always resets to IDOL and CONQUEST, so a
    /// previous sort choice is not kept. Message and scroll objects are created only when missing,
    /// so repeated calls reuse them.
    /// </summary>
    public void Initialize(short areaId)
    {
        refFlashUI = nsCommon.Common.RefFlashUI();

        m_State = eStatus.IDOL;
        rankingType = eRankingType.CONQUEST;
        // The shared menu-side ranking type is kept in step with the local rankingType before the
        // request is sent.
        refMenuMain.RankingType = GetMenuDataRankingType(rankingType);
        this.areaId = areaId;
        RequestRank(rankingType);

        if (scrollGUI == null)
        {
            scrollGUI = new nsGUI.ScrollGUI();
        }

        buttonFuncList = new ButtonUI.ButtonDelegate[]
		{
			DecideButton_Dialog
		};

        if (msgAreaNo == null)
        {
            msgAreaNo = new Message();
        }

        if (msgBattleEndTime == null)
        {
            msgBattleEndTime = new Message();
        }

        if(msgSortMessage == null)
        {
            msgSortMessage = new Message();
        }

        // The influence keys are replaced in place by their display text. The array is a field, so
        // it is set back to the keys before each translation.
        strInfluenceIdList = new string[] { "MSG_INFLUENCE_WEST", "MSG_INFLUENCE_EAST" };
        // One GuiMessage is reused as a translator. Each SetMessage replaces its text, and
        // GetMessage reads the result back into the array slot.
        GuiMessage guiMessage = new GuiMessage();
        for (int i = 0; i < strInfluenceIdList.Length; i++ )
        {
            nsMsgEnum.MsgEnumData.eMsgNum enumMsgNo = nsMenu.MenuData.GetMessageIdFromString(strInfluenceIdList[i]);
            guiMessage.SetMessage(enumMsgNo, 0, 0);
            strInfluenceIdList[i] = guiMessage.GetMessage();
        }


        InitSortButton();
    }

    public void Start()
    {

    }

	public void Update()
	{
        // Runs before the state switch, so a completed response is processed even while the sort
        // dialog is open.
        UpdateRecvData();

        switch (m_State)
        {
            case eStatus.IDOL:
                // Scrolling and the sort button advance only when both network queues are empty
                // and no dialog is open. This keeps input from acting while a request is still
                // pending.
                if (refMenuNetMain.GetQueCount() == 0 && (ComDivision.NetMain.GetQueCount() == 0 && !MenuDialog_Base.IsOpened()))
                {
                    scrollGUI.Update();
                    UpdateSortButton();
                }
                break;

            case eStatus.SORTDIALOG:
                // A non-negative SelectItemNo means the user picked an entry in the sort dialog.
                if(MenuDialogSortRanking.SelectItemNo >= 0)
                {
                    ComWorldMap.Button.SetButtonEnableAll(true);

                    // Dialog positions do not follow enum order. Item 2 is BOSS_KILL and item 3 is
                    // GET_MEDAL, while the enum lists GET_MEDAL first. Any other number falls back
                    // to CONQUEST.
                    switch(MenuDialogSortRanking.SelectItemNo)
                    {
                        case 0:
                            rankingType = eRankingType.CONQUEST;
                            break;
                        case 1:
                            rankingType = eRankingType.BOSS_DISCOVERY;
                            break;
                        case 2:
                            rankingType = eRankingType.BOSS_KILL;
                            break;
                        case 3:
                            rankingType = eRankingType.GET_MEDAL;
                            break;
                        case 4:
                            rankingType = eRankingType.DIVISION;
                            break;
                        case 5:
                            rankingType = eRankingType.COMBUT_POWER;
                            break;


                        default:
                            rankingType = eRankingType.CONQUEST;
                            break;
                    }

                    refMenuMain.RankingType = GetMenuDataRankingType(rankingType);

                    // Re-enables the same controls that DecideButton_Dialog disabled. Both lists
                    // must stay in step, or controls stay locked after the dialog closes.
                    nsStronghold.ComStronghold.AmmoGage.SetEnable(true);
                    nsStronghold.ComStronghold.FuelGage.SetEnable(true);
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);

                    if (ComWorldMap.CloseBtnUI != null)
                    {
                        ComWorldMap.CloseBtnUI.SetButtonEnable(true);
                    }
                    m_State = eStatus.IDOL;
					// A new request is sent only for a real choice. Closing the dialog without a
					// choice keeps the current list.
					RequestRank(rankingType);
                }
                else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
                {
                    // The dialog was closed without a pick. Controls are restored and state
                    // returns to IDOL, but no new request is made.
                    ComWorldMap.Button.SetButtonEnableAll(true);
                    nsStronghold.ComStronghold.AmmoGage.SetEnable(true);
                    nsStronghold.ComStronghold.FuelGage.SetEnable(true);
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);

                    if (ComWorldMap.CloseBtnUI != null)
                    {
                        ComWorldMap.CloseBtnUI.SetButtonEnable(true);
                    }
                    m_State = eStatus.IDOL;
                }
                break;
        }
	}

	/// <summary>
	/// Draws every frame. While refMenuNetMain has pending requests, GUI is disabled and nothing is
	/// drawn at all. A pending division request or an open dialog still draws the window, but
	/// disabled.
	/// </summary>
	public void OnGUI()
	{
        GUI.skin = guiSkin;

        if (refMenuNetMain.GetQueCount() > 0)
		{
			GUI.enabled = false;
			return;
		}

        if (ComDivision.NetMain.GetQueCount() > 0 || MenuDialog_Base.IsOpened())
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }
        
        GUI.depth = 6;

		nsCommon.Common.SetupResolutionForGUI();

        // The division ranking reads RankAreaDivisionList. Every other type reads RankAreaList.
        if(rankingType == eRankingType.DIVISION)
        {
            DrawGUI_Division();
        }
        else
        {
            DrawGUI_Normal();
        }

		GUI.skin = null;
	}

    /// <summary>
    /// Releases each GuiMessage and Message this window created, then clears the lists, shrinks
    /// them to zero capacity and drops them.
    /// </summary>
    public void OnDestroy()
    {
        for(int i=0; i<userRankMsgList.Length; i++)
        {
            if (userRankMsgList[i] != null)
            {
                userRankMsgList[i].Release();
                userRankMsgList[i] = null;
            }
        }
        
        for(int i=0; i<listRankMsg.Count; i++)
        {
            listRankMsg[i].Release();
        }
        listRankMsg.Clear();
        listRankMsg.Capacity = 0;
        listRankMsg = null;
        

        for(int i=0; i<listInfluenceMsg.Count; i++)
        {
            listInfluenceMsg[i].Release();
        }
        listInfluenceMsg.Clear();
        listInfluenceMsg.Capacity = 0;
        listInfluenceMsg = null;

        for(int i=0; i<listPointMsg.Count; i++)
        {
            listPointMsg[i].Release();
        }
        listPointMsg.Clear();
        listPointMsg.Capacity = 0;
        listPointMsg = null;

        listIconTexIndex.Clear();
        listIconTexIndex.Capacity = 0;
        listIconTexIndex = null;

        if (msgBattleEndTime != null)
        {
            msgBattleEndTime.Release();
            msgBattleEndTime = null;
        }
        if (msgAreaNo != null)
        {
            msgAreaNo.Release();
            msgAreaNo = null;
        }
        if(msgSortMessage != null)
        {
            msgSortMessage.Release();
            msgSortMessage = null;
        }
    }

    public void OnDisable()
    {
        // scrollGUI is created in Initialize, so Initialize must have run before the component is
        // disabled.
        scrollGUI.ResetMove();
    }

    /// <summary>
    /// Forwards visibility to refDispMain and sets the draw flag of the three header labels.
    /// Showing the window also returns the state to IDOL, so a leftover END or SORTDIALOG does not
    /// block input.
    /// </summary>
    public void SetDraw(bool bDraw, bool bAnim)
    {
        refDispMain.SetDrawRankingAreaWindow(bDraw, bAnim);
        if(bDraw){ m_State = eStatus.IDOL; }
        msgAreaNo.SetDrawFlag(bDraw);
        msgSortMessage.SetDrawFlag(bDraw);
        msgBattleEndTime.SetDrawFlag(bDraw);
    }

    public bool isInputEnable
    {
        get
        {
            // True only in IDOL. Both the row buttons and the sort button check it, which makes a
            // tap act once and then lock until the state is reset.
            return m_State == eStatus.IDOL;
        }
    }

    /// <summary>
    /// Computes which rows fall inside the scroll view and draws only those, using absolute row
    /// positions in the content area. For example, with 10 rows, row height 100 and scroll offset
    /// 250: start is 250/100 = 2, end is 2+5 = 7, and rows 2 to 6 are drawn.
    /// </summary>
    public void DrawGUI_Normal()
    {
        int rankDataNum = refMenuMain.RankAreaList.Count;

        // Disables every control drawn after this point when ChkGMenu reports true.
        if (nsCommon.Common.ChkGMenu())
        {
            GUI.enabled = false;
        }

        
        {
            scrollGUI.SetViewArea(スクロール_X, スクロール_Y, スクロール_幅, スクロール_高さ);
            // The content height covers every row, so the scroll range reaches the last one.
            scrollGUI.SetContentArea(スクロール_X, スクロール_Y, スクロール_幅, rankDataNum * 項目高さ);
            scrollGUI.SetFakeVerticalScrollbar(フェイクバー_X, フェイクバー_Y);
            scrollGUI.Begin(GUI.enabled);
            // スクロールバー位置から、表示描画項目の範囲を求める
            float contentHeight = rankDataNum * 項目高さ;
            // contentHeight divided by rankDataNum equals the row height, so this gives the first
            // row touched by the scroll offset.
            int drawIndexStart = (int)(scrollGUI.ScrollPos.y / (contentHeight / rankDataNum));
            int drawIndexEnd = drawIndexStart + (LIST_ITEM_NUM + 1);     // 端数は表示しないので切り上げ


            // Example with 10 rows and scroll offset 900 at row height 100: start becomes 9, which
            // is above 10-4-1 = 5, so start moves back to 5. End 14 is then capped to 10, and rows
            // 5 to 9 are drawn. With 3 rows, end is 3 and all rows show.
            if (rankDataNum < LIST_ITEM_NUM) 
            { 
                drawIndexEnd = rankDataNum; 
            }
            else if (drawIndexStart > (rankDataNum - LIST_ITEM_NUM - 1))   // 下端にスクロールで出来る限界サイズを越えているときはずらす
            {
                drawIndexStart = rankDataNum - LIST_ITEM_NUM - 1;
            }

            if (drawIndexStart < 0) 
            { 
                drawIndexStart = 0; 
            }

            if (drawIndexEnd > rankDataNum)
            {
                drawIndexEnd = rankDataNum;  // 表示上限越えた場合ははみ出さないようにする
            }


            //サムネ作成
            int iconWidth = this.勲章アイコンリスト[0].width;
            int iconHeight = this.勲章アイコンリスト[0].height;
            // Row positions are not shifted by the range. Row i always sits at base Y plus i times
            // row height, and the scroll view offsets them.
            for (int i = drawIndexStart; i < drawIndexEnd; ++i)
            {
                // listIconTexIndex is built from the same list count in UpdateRecv_TitleIconData,
                // which keeps i inside its range.
                int index = listIconTexIndex[i];
                if (index >= 0)
                {
                    GUI.DrawTexture(new Rect(勲章_X, 勲章_Y + (i * 項目高さ), iconWidth, iconHeight), 勲章アイコンリスト[index]);
                }
                // The label lists are empty until a response has been processed, and these checks
                // skip drawing in that case.
                if (listRankMsg.Count > 0) { listRankMsg[i].DrawGuiMsg(); }
                if (listInfluenceMsg.Count > 0) { listInfluenceMsg[i].DrawGuiMsg(); }
                //名前の後で処理しないとタップ範囲が狭くなってしまう
                if (GUI.Button(new Rect(名前_X, 名前_Y + (i * 項目高さ), 名前_幅, 項目高さ), refMenuMain.RankAreaList[i].name, guiSkin.customStyles[(int)nsMenu.MenuData.eCustomStyle.COMMON_BUTTON_CENTER]) && isInputEnable)
                {
                    // GUI.Button is evaluated before isInputEnable, so the button is always drawn,
                    // but a click acts only in IDOL. Setting END blocks further taps while the
                    // fade runs. The scene fields tell the next scene where to return and which
                    // user's profile to open.
                    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                    GUIFader.StartFadeOut();
                    m_State = eStatus.END;
                    nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_AREA;
                    nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE_FROM_AREA_RANK;
                    nsMenu.MenuData.lastProfileUserId = refMenuMain.RankAreaList[i].id;
                }
                if (listPointMsg.Count > 0) { listPointMsg[i].DrawGuiMsg(); }
            }
            // Closes the scroll region opened by Begin. Everything after this is drawn in plain
            // screen coordinates.
            scrollGUI.End();

        }
        // ﾌﾟﾚｲﾔｰ部分の移動前
        {
            //サムネ作成
            if (playerIconTexIndex >= 0)
            {
                // The player row sits outside the scroll view at fixed positions and uses the same
                // icon size as the list rows.
                int iconWidth = this.勲章アイコンリスト[0].width;
                int iconHeight = this.勲章アイコンリスト[0].height;
                GUI.DrawTexture(new Rect(プレイヤー勲章_X, プレイヤー勲章_Y, iconWidth, iconHeight), 勲章アイコンリスト[playerIconTexIndex]);
            }

            // Rank and influence labels are drawn before the name button, and the point label
            // after it.
            if (userRankMsgList[0] != null) { userRankMsgList[0].DrawGuiMsg(); }
            if (userRankMsgList[1] != null) { userRankMsgList[1].DrawGuiMsg(); }
            if (GUI.Button(new Rect(プレイヤー名前_X, プレイヤー名前_Y, 名前_幅, プレイヤー領域_項目高さ), nsCommon.ComUser.ComUserGetUserName(), guiSkin.customStyles[(int)nsMenu.MenuData.eCustomStyle.COMMON_BUTTON_CENTER]) && isInputEnable)
            {
                nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                GUIFader.StartFadeOut();
                m_State = eStatus.END;
                nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_AREA;
                nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.PROFILE_FROM_AREA_RANK;
                // Opens the profile of the local user rather than a listed one.
                nsMenu.MenuData.lastProfileUserId = nsCommon.ComUser.ComUserGetUserId();
            }

            if (userRankMsgList[2] != null) { userRankMsgList[2].DrawGuiMsg(); }
        }
    }

    /// <summary>
    /// Uses the same row-range calculation and layout as DrawGUI_Normal, with rows taken from
    /// RankAreaDivisionList. A tapped division name starts a division fetch instead of switching
    /// scenes directly.
    /// </summary>
    public void DrawGUI_Division()
    {
        int rankDataNum = refMenuMain.RankAreaDivisionList.Count;

        if (nsCommon.Common.ChkGMenu())
        {
            GUI.enabled = false;
        }

        
        {
            scrollGUI.SetViewArea(スクロール_X, スクロール_Y, スクロール_幅, スクロール_高さ);
            scrollGUI.SetContentArea(スクロール_X, スクロール_Y, スクロール_幅, rankDataNum * 項目高さ);
            scrollGUI.SetFakeVerticalScrollbar(フェイクバー_X, フェイクバー_Y);
            scrollGUI.Begin(GUI.enabled);
            // スクロールバー位置から、表示描画項目の範囲を求める
            float contentHeight = rankDataNum * 項目高さ;
            int drawIndexStart = (int)(scrollGUI.ScrollPos.y / (contentHeight / rankDataNum));
            int drawIndexEnd = drawIndexStart + (LIST_ITEM_NUM + 1);     // 端数は表示しないので切り上げ


            if (rankDataNum < LIST_ITEM_NUM) 
            { 
                drawIndexEnd = rankDataNum;                              // データ数が表示枠数以下なら、すべて表示する
            }
            else if (drawIndexStart > (rankDataNum - LIST_ITEM_NUM-1))    // 下端にスクロールで出来る限界サイズを越えているときはずらす
            {
                drawIndexStart = rankDataNum - LIST_ITEM_NUM - 1;
            }

            if (drawIndexStart < 0) 
            {
                drawIndexStart = 0; 
            }

            if (drawIndexEnd > rankDataNum) 
            {
                drawIndexEnd = rankDataNum;  // 表示上限越えた場合ははみ出さないようにする
            }


            //サムネ作成
            int iconWidth = this.勲章アイコンリスト[0].width;
            int iconHeight = this.勲章アイコンリスト[0].height;
            for (int i = drawIndexStart; i < drawIndexEnd; ++i)
            {
                int index = listIconTexIndex[i];
                if (index >= 0)
                {
                    GUI.DrawTexture(new Rect(勲章_X, 勲章_Y + (i * 項目高さ), iconWidth, iconHeight), 勲章アイコンリスト[index]);
                }
                if (listRankMsg.Count > 0) { listRankMsg[i].DrawGuiMsg(); }
                if (listInfluenceMsg.Count > 0) { listInfluenceMsg[i].DrawGuiMsg(); }
                //名前の後で処理しないとタップ範囲が狭くなってしまう
                if (GUI.Button(new Rect(名前_X, 名前_Y + (i * 項目高さ), 名前_幅, 項目高さ), refMenuMain.RankAreaDivisionList[i].divisionName, guiSkin.customStyles[(int)nsMenu.MenuData.eCustomStyle.COMMON_BUTTON_CENTER]) && isInputEnable) {
					// END is set before the coroutine starts, so further taps are ignored while
					// the division request runs. The coroutine sets IDOL again if the fetch does
					// not succeed.
					m_State = eStatus.END;
                    StartCoroutine(ChangeDivisionWindow(refMenuMain.RankAreaDivisionList[i].divisionId));
                }
                if (listPointMsg.Count > 0) { listPointMsg[i].DrawGuiMsg(); }
            }
            scrollGUI.End();

        }
        // ﾌﾟﾚｲﾔｰ部分の移動前
        {
            //サムネ作成
            if (playerIconTexIndex >= 0)
            {
                int iconWidth = this.勲章アイコンリスト[0].width;
                int iconHeight = this.勲章アイコンリスト[0].height;
                GUI.DrawTexture(new Rect(プレイヤー勲章_X, プレイヤー勲章_Y, iconWidth, iconHeight), 勲章アイコンリスト[playerIconTexIndex]);
            }

            if (userRankMsgList[0] != null) { userRankMsgList[0].DrawGuiMsg(); }
            if (userRankMsgList[1] != null) { userRankMsgList[1].DrawGuiMsg(); }

			// The player's division button is drawn only when the user belongs to a division with
			// a non-negative id and a non-empty name. Otherwise the player row shows labels only.
			if (ComDivision.NetGetUserDivision.divisionId >= 0 && ComDivision.NetGetUserDivision.divisionName != string.Empty) {
	            if (GUI.Button(new Rect(プレイヤー名前_X, プレイヤー名前_Y, 名前_幅, プレイヤー領域_項目高さ), ComDivision.NetGetUserDivision.divisionName, guiSkin.customStyles[(int)nsMenu.MenuData.eCustomStyle.COMMON_BUTTON_CENTER]) && isInputEnable) {
					m_State = eStatus.END;
	                StartCoroutine(ChangeDivisionWindow(ComDivision.NetGetUserDivision.divisionId));
	            }
			}

            if (userRankMsgList[2] != null) { userRankMsgList[2].DrawGuiMsg(); }
        }


    }

    /// <summary>
    /// This polls RecvResult once per frame. -100000 means the request is still running, 0 means
    /// success, and 168 means the division was not found. Any other code ends the loop and sets the
    /// state back to IDOL.
    /// </summary>
    IEnumerator ChangeDivisionWindow( int divisionId )
    {
        // The request goes out first, and the loop then waits on the shared RecvResult value.
        ComDivision.NetMain.SendReqGetDivision(divisionId);
        while(true)
        {
            // 情報取得中．
            if(ComDivision.NetMain.RecvResult == -100000)
            {
                yield return null;
            }
            // 画面遷移.
            else if(ComDivision.NetMain.RecvResult == 0)
            {
                // On success the state stays END, so nothing else can be tapped during the fade.
                // The division id is stored for the next scene to read.
                nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                GUIFader.StartFadeOut();
                nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.RANKING_AREA;
                nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.DIVISION_TOP;
                ComDivision.DivLastInfo.m_NowReferDivisionId = divisionId;
                yield break;
            }
            // 検索結果：該当しない.
            else if(ComDivision.NetMain.RecvResult == 168)
            {
                // When the division is not found, the dialog opens and m_State is set back from
                // END to IDOL, so list taps work again.
                nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_RNK_SEARCH_NOT_FOUND);
                m_State = eStatus.IDOL;
                yield break;
            }
            else
            {
                m_State = eStatus.IDOL;
                yield break;
            }
            yield return null;
        }
    }

    private void RequestRank(eRankingType type)
    {
        // The division ranking uses its own request with only the area id. The other types also
        // send a ranking type, taken from the rankingType field cast to short; every call in this
        // class passes that same field as type. For example, CONQUEST is sent as 1 and
        // COMBUT_POWER as 6.
        if(type == eRankingType.DIVISION)
        {
            refMenuNetMain.SendReq_GetRankAreaDivisionList(areaId);
        }
        else
        {
            refMenuNetMain.SendReq_GetRankAreaList(areaId, (short)rankingType);
        }
    }

	#region ダイアログボタン押下処理
    private void DecideButton_Dialog()
    {
        // Reached through buttonFuncList when the sort button is touched. World-map buttons, the
        // close button, both gauges and the stronghold buttons are disabled while the dialog is
        // open. SORTDIALOG then makes Update watch for the result.
        ComWorldMap.Button.SetButtonEnableAll(false);
        nsStronghold.ComStronghold.Sound.PlaySeButton();

        this.refMenuMain.OpenAreaRankingSortDialog();

        if (ComWorldMap.CloseBtnUI != null)
        {
            ComWorldMap.CloseBtnUI.SetButtonEnable(false);
        }
        nsStronghold.ComStronghold.AmmoGage.SetEnable(false);
        nsStronghold.ComStronghold.FuelGage.SetEnable(false);
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);

        m_State = eStatus.SORTDIALOG;
    }
	#endregion



    private void UpdateRecvData()
    {
        // Does nothing until the current queue entry is complete. Only the two ranking request
        // types rebuild the window's content.
        if (!refMenuNetMain.GetCurrentCueComplete())
        {
            return;
        }

        if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.RANKING_GET_AREA
            || refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.RANKING_GET_AREA_DIVISION)
        {
            //エリア番号
            if (areaId == ComWorldMap.EventBattleAreaId)
            {
                msgAreaNo.SetMessage(ComWorldMap.GetAreaName(areaId), エリア番号_X, エリア番号_Y);
                msgAreaNo.SetMsgAnchor(TextAnchor.UpperCenter);
            }
            else
            {
                msgAreaNo.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREANAME, エリア番号_X, エリア番号_Y, areaId.ToString());
                msgAreaNo.SetMsgAnchor(TextAnchor.UpperCenter);
            }

            // rankingType minus 1 turns the enum into a table index: CONQUEST (1) gives 0 and
            // COMBUT_POWER (6) gives 5.
            ChangeMenuItem((int)(rankingType - 1));
            // Ordered like the enum from CONQUEST on. GET_MEDAL at index 2 uses MODE_04, and
            // BOSS_KILL at index 3 uses MODE_03.
            nsMsgEnum.MsgEnumData.eMsgNum[] modeMsgNum =
            {
                nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_MODE_01,
                nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_MODE_02,
                nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_MODE_04,
                nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_MODE_03,
                nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_MODE_05,
                nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_MODE_06,
            };
            msgSortMessage.SetMessage(modeMsgNum[(int)(rankingType-1)], ソート名_X, ソート名_Y, areaId.ToString());
            // When the area's battle has ended, the aggregate-time label is hidden. Otherwise it
            // shows the aggregate time converted from Unix time as hours and minutes.
            if(refMenuMain.SelectAreaBattleEndFlag)
            {
                msgBattleEndTime.SetDrawFlag(false);
            }
            else
            {
                msgBattleEndTime.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_UPDATE_TIME, 終戦までの時間_X, 終戦までの時間_Y,
                     nsCommon.Common.FromUnixTime(refMenuMain.RankingAggregateTime).ToString("HH:mm"));
            }
            
            // Icon indexes are rebuilt before the labels. Both read the same list that refMenuMain
            // holds for the current type.
            UpdateRecv_TitleIconData();

            // The old label lists are emptied so the builders below append a fresh set that
            // matches the new list's length.
            listRankMsg.Clear();
            listRankMsg.Capacity = 0;
            listInfluenceMsg.Clear();
            listInfluenceMsg.Capacity = 0;
            listPointMsg.Clear();
            listPointMsg.Capacity = 0;

            if(rankingType == eRankingType.DIVISION)
            {
                UpdateRecv_DivisionMsgData();
            }
            else
            {
                UpdateRecv_NormalMsgData();
            }
        }
    }

    private void UpdateRecv_TitleIconData()
    {
        int NumOfTitle = 0;
        int i = 0;
        // Reset to -1 first, so a type with no matching branch leaves the player without an icon.
        playerIconTexIndex = -1;
        listIconTexIndex.Clear();
        listIconTexIndex.Capacity = 0;
        if (rankingType == eRankingType.DIVISION)
        {
            NumOfTitle = refMenuMain.RankAreaDivisionList.Count;
            for (i = 0; i < NumOfTitle; ++i)
            {
                // Ranks are 1-based, so row 0 is looked up as rank 1.
                listIconTexIndex.Add(GetTitleIconTexIndex_Division(i + 1));
            }
            playerIconTexIndex = GetTitleIconTexIndex_Division(refMenuMain.UserRank);
        }
        else
        {
            NumOfTitle = refMenuMain.RankAreaList.Count;
            for (i = 0; i < NumOfTitle; ++i)
            {
                if (rankingType == eRankingType.CONQUEST)
                {
                    listIconTexIndex.Add(GetTitleIconTexIndex_Conquest(i + 1));
                }
                else if (rankingType == eRankingType.BOSS_DISCOVERY)
                {
                    listIconTexIndex.Add(GetTitleIconTexIndex_BossDiscovery(i + 1));
                }
                else if (rankingType == eRankingType.BOSS_KILL)
                {
                    listIconTexIndex.Add(GetTitleIconTexIndex_BossKill(i + 1));
                }
                else if (rankingType == eRankingType.GET_MEDAL)
                {
                    listIconTexIndex.Add(GetTitleIconTexIndex_GetMedal(i + 1));
                }
                else if (rankingType == eRankingType.COMBUT_POWER)
                {
                    listIconTexIndex.Add(GetTitleIconTexIndex_CombutPower(i + 1));
                }
            }
            if (rankingType == eRankingType.CONQUEST)
            {
                // The player's icon uses UserRank from the response. A rank that find does not
                // match yields -1 and no icon.
                playerIconTexIndex = GetTitleIconTexIndex_Conquest(refMenuMain.UserRank);
            }
            else if (rankingType == eRankingType.BOSS_DISCOVERY)
            {
                playerIconTexIndex = GetTitleIconTexIndex_BossDiscovery(refMenuMain.UserRank);
            }
            else if (rankingType == eRankingType.BOSS_KILL)
            {
                playerIconTexIndex = GetTitleIconTexIndex_BossKill(refMenuMain.UserRank);
            }
            else if (rankingType == eRankingType.GET_MEDAL)
            {
                playerIconTexIndex = GetTitleIconTexIndex_GetMedal(refMenuMain.UserRank);
            }
            else if (rankingType == eRankingType.COMBUT_POWER) {
                playerIconTexIndex = GetTitleIconTexIndex_CombutPower(refMenuMain.UserRank);
            }
        }  
    }

    #region 侵略支配称号
    /// <summary>
    /// Looks the rank up in the conquest ranking data and maps the returned slot to an icon index.
    /// Slots 0 and 1 are specific to this ranking, while slots 2 to 4 map to 10, 11 and 12 in every
    /// ranking type. Missing data or a not-found rank returns -1, and any other slot logs a warning
    /// and returns -1.
    /// </summary>
    private int GetTitleIconTexIndex_Conquest(int rank)
    {
        nsStronghold.RankingData rankingAreaConquest = nsStronghold.ComStronghold.RankingAreaConquest;
        int texIndex = -1;
        if (rankingAreaConquest != null)
        {
            switch (rankingAreaConquest.find(rank))
            {
                case -1: // not found
                    break;
                case 0: // 総司令官
                    texIndex = 0;
                    break;
                case 1: // 勇者
                    texIndex = 1;
                    break;
                case 2: // 上鳥
                    texIndex = 10;
                    break;
                case 3: // メダル王
                    texIndex = 11;
                    break;
                case 4: // 元帥
                    texIndex = 12;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        return texIndex;
    }
    #endregion //侵略支配称号

    #region BOSS発見称号
    /// <summary>
    /// Same slot mapping as the conquest lookup, but over the boss-discovery data. Slots 0 and 1
    /// give icons 4 and 5.
    /// </summary>
    private int GetTitleIconTexIndex_BossDiscovery(int rank)
    {
        nsStronghold.RankingData rankingAreaBossDiscovery = nsStronghold.ComStronghold.RankingAreaFindBoss;
        int texIndex = -1;
        if (rankingAreaBossDiscovery != null)
        {
            switch (rankingAreaBossDiscovery.find(rank))
            {
                case -1: // not found
                    break;
                case 0: // 調査団長
                    texIndex = 4;
                    break;
                case 1: // 記者
                    texIndex = 5;
                    break;
                case 2: // 上鳥
                    texIndex = 10;
                    break;
                case 3: // メダル王
                    texIndex = 11;
                    break;
                case 4: // 元帥
                    texIndex = 12;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        return texIndex;
    }
    #endregion //BOSS発見

    #region BOSS撃破称号
    /// <summary>
    /// Same slot mapping over the boss-kill data. Slots 0 and 1 give icons 8 and 9.
    /// </summary>
    private int GetTitleIconTexIndex_BossKill(int rank)
    {
        nsStronghold.RankingData rankingAreaBossKill = nsStronghold.ComStronghold.RankingAreaKillBoss;
        int texIndex = -1;
        if (rankingAreaBossKill != null)
        {
            switch (rankingAreaBossKill.find(rank))
            {
                case -1: // not found
                    break;
                case 0: // セクハラ魔神
                    texIndex = 8;
                    break;
                case 1: // 猪狩り名人
                    texIndex = 9;
                    break;
                case 2: // 上鳥
                    texIndex = 10;
                    break;
                case 3: // メダル王
                    texIndex = 11;
                    break;
                case 4: // 元帥
                    texIndex = 12;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        return texIndex;
    }
    #endregion //BOSS撃破称号

    #region 勲章獲得称号
    /// <summary>
    /// Same slot mapping over the medal data. Slots 0 and 1 give icons 6 and 7.
    /// </summary>
    private int GetTitleIconTexIndex_GetMedal(int rank)
    {
        nsStronghold.RankingData rankingAreaGetMedal = nsStronghold.ComStronghold.RankingAreaMedal;
        int texIndex = -1;
        if (rankingAreaGetMedal != null)
        {
            switch (rankingAreaGetMedal.find(rank))
            {
                case -1: // not found
                    break;
                case 0: // 野心家
                    texIndex = 6;
                    break;
                case 1: // ばけくん
                    texIndex = 7;
                    break;
                case 2: // 上鳥
                    texIndex = 10;
                    break;
                case 3: // メダル王
                    texIndex = 11;
                    break;
                case 4: // 元帥
                    texIndex = 12;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        return texIndex;
    }
    #endregion //勲章獲得称号

    #region 軍団領域ランキング称号
    /// <summary>
    /// Same slot mapping over the division data. Slots 0 and 1 give icons 2 and 3.
    /// </summary>
    private int GetTitleIconTexIndex_Division(int rank)
    {
        nsStronghold.RankingData rankingAreaBossKill = nsStronghold.ComStronghold.RankingAreaDivision;
        int texIndex = -1;
        if (rankingAreaBossKill != null)
        {
            switch (rankingAreaBossKill.find(rank))
            {
                case -1: // not found
                    break;
                case 0: // 総大連合
                    texIndex = 2;
                    break;
                case 1: // 勇敢組
                    texIndex = 3;
                    break;
                case 2: // 上鳥
                    texIndex = 10;
                    break;
                case 3: // メダル王
                    texIndex = 11;
                    break;
                case 4: // 元帥
                    texIndex = 12;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        return texIndex;
    }
    #endregion // 軍団領域ランキング称号

    #region 軍団戦力ランキング称号
    /// <summary>
    /// Same slot mapping over the combat-power data. Slots 0 and 1 give icons 13 and 14.
    /// </summary>
    private int GetTitleIconTexIndex_CombutPower(int rank)
    {
        nsStronghold.RankingData rankingAreaBossKill = nsStronghold.ComStronghold.RankingAreaCombutPower;
        int texIndex = -1;
        if (rankingAreaBossKill != null)
        {
            switch (rankingAreaBossKill.find(rank))
            {
                case -1: // not found
                    break;
                case 0: // 戦力総大将
                    texIndex = 13;
                    break;
                case 1: // 戦力武将組
                    texIndex = 14;
                    break;
                case 2: // 上鳥
                    texIndex = 10;
                    break;
                case 3: // メダル王
                    texIndex = 11;
                    break;
                case 4: // 元帥
                    texIndex = 12;
                    break;
                default:
                    nsCommon.ComDebugLog.LogWarning("Ranking IconFailed.");
                    break;
            }
        }

        return texIndex;
    }
    #endregion //軍団戦力ランキング称号



    /// <summary>
    /// Builds three labels per row, each placed at its column's base Y plus the row index times the
    /// row height. A row's country value picks the first or second influence text. The player-row
    /// labels are created on first use and then reused.
    /// </summary>
    private void UpdateRecv_NormalMsgData()
    {
        int rankDataNum = refMenuMain.RankAreaList.Count;
        for (int i = 0; i < rankDataNum; ++i)
        {
            GuiMessage rankMsg = new GuiMessage();
            rankMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_GUILD_SCORE_NUM, 順位_X, 順位_Y + (i * 項目高さ), refMenuMain.RankAreaList[i].rank.ToString());
            listRankMsg.Add(rankMsg);

            GuiMessage influenceMsg = new GuiMessage();
            influenceMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, 陣営_X, 陣営_Y + (i * 項目高さ), strInfluenceIdList[(int)refMenuMain.RankAreaList[i].country]);
            listInfluenceMsg.Add(influenceMsg);

            GuiMessage pointMsg = new GuiMessage();
            pointMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_GUILD_SCORE_NUM, ポイント_X, ポイント_Y + (i * 項目高さ), refMenuMain.RankAreaList[i].point.ToString());
            listPointMsg.Add(pointMsg);
        }

        for (int i = 0; i < userRankMsgList.Length; ++i)
        {
            if (userRankMsgList[i] == null)
            {
                userRankMsgList[i] = new GuiMessage();
            }
        }
        // ﾌﾟﾚｲﾔｰ部分の移動前
        {
            int userRank = refMenuMain.UserRank;
            int userPoint = refMenuMain.UserPoint;
            // A rank or point of zero or less is shown as dashes. For example, rank 0 shows "‐‐‐"
            // and point 0 shows the longer dash string.
            userRankMsgList[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, プレイヤー順位_X, プレイヤー順位_Y, userRank > 0 ? userRank.ToString() : "‐‐‐");
            // The user's nationality is cast through byte to index the two influence texts, just
            // as the rows use their country value.
            userRankMsgList[1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, プレイヤー陣営_X, プレイヤー陣営_Y, strInfluenceIdList[(int)(byte)nsCommon.ComUser.ComUserGetNationality()]);
            userRankMsgList[2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, プレイヤーポイント_X, プレイヤーポイント_Y, userPoint > 0 ? userPoint.ToString() : "‐‐‐‐‐‐");
        }
    }

    /// <summary>
    /// Mirrors UpdateRecv_NormalMsgData over RankAreaDivisionList. Each row's influence comes from
    /// its currentCountry field.
    /// </summary>
    private void UpdateRecv_DivisionMsgData()
    {
        int rankDataNum = refMenuMain.RankAreaDivisionList.Count;
        for (int i = 0; i < rankDataNum; ++i)
        {
            GuiMessage rankMsg = new GuiMessage();
            rankMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_GUILD_SCORE_NUM, 順位_X, 順位_Y + (i * 項目高さ), refMenuMain.RankAreaDivisionList[i].rank.ToString());
            listRankMsg.Add(rankMsg);

            GuiMessage influenceMsg = new GuiMessage();
            influenceMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, 陣営_X, 陣営_Y + (i * 項目高さ), strInfluenceIdList[(int)refMenuMain.RankAreaDivisionList[i].currentCountry]);
            listInfluenceMsg.Add(influenceMsg);

            GuiMessage pointMsg = new GuiMessage();
            pointMsg.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_GUILD_SCORE_NUM, ポイント_X, ポイント_Y + (i * 項目高さ), refMenuMain.RankAreaDivisionList[i].point.ToString());
            listPointMsg.Add(pointMsg);
        }

        for (int i = 0; i < userRankMsgList.Length; ++i)
        {
            if (userRankMsgList[i] == null)
            {
                userRankMsgList[i] = new GuiMessage();
            }
        }
        // ﾌﾟﾚｲﾔｰ部分の移動前
        {
            int userRank = refMenuMain.UserRank;
            int userPoint = refMenuMain.UserPoint;
            userRankMsgList[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, プレイヤー順位_X, プレイヤー順位_Y, userRank > 0 ? userRank.ToString() : "‐‐‐");
            userRankMsgList[1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, プレイヤー陣営_X, プレイヤー陣営_Y, strInfluenceIdList[(int)(byte)nsCommon.ComUser.ComUserGetNationality()]);
            userRankMsgList[2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_AREA_COMMON, プレイヤーポイント_X, プレイヤーポイント_Y, userPoint > 0 ? userPoint.ToString() : "‐‐‐‐‐‐");
        }

    }

    //ソート種類ボタン初期化処理
    private void InitSortButton()
    {

    }

    private void ChangeMenuItem(int index)
    {
        // Swaps the two images inside the first ranking-area resource for the entries matching the
        // current ranking type. The index passed in is rankingType minus 1.
        int resourceId = refDispMain.ResourceListRankingArea[0];
        refFlashUI.ReplaceImageTex(resourceId, 2321, menu1TexList[index]); //title
        refFlashUI.ReplaceImageTex(resourceId, 2323, menu2TexList[index]);

    }

    #region ソート条件
    //ソート条件更新処理(画面戻ったタイミングでリフレッシュしたい)
    private void UpdateSortButton()
    {
        // Works on edges: a button acts only when its hit state differs from last frame. A fresh
        // touch plays the press animation and calls the button's delegate once, and leaving or
        // hovering plays other animations. When input is not enabled or ChkGMenu is true, the
        // state is treated as no hit.
        int resourceId = 0;
        bool bDialogProcBreak = false;
        enHitState hitState = enHitState.eHIT_NONE;

        for (int i = 0; i < ((int)eButtonType.TYPE_NUM); i++)
        {
            // Each button's resource comes from BASE offset by the button's eButtonType value.
            resourceId = refDispMain.ResourceListRankingArea[(int)nsMenu.MenuData.eResourceRankingArea.BASE + i];
            if (isInputEnable)
            {
                hitState = refFlashUI.CheckClickHitPos(resourceId, buttonHitId);
            }
            if (nsCommon.Common.ChkGMenu())
            {
                hitState = enHitState.eHIT_NONE;
            }
            if (hitState != buttonHitStateLast[i])
            {
                //タッチした瞬間
                if (hitState == enHitState.eHIT_TOUCH)
                {
                    refFlashUI.PlayAnimeOnce(resourceId, (short)1);
                    buttonFuncList[i]();
                    // The loop stops after a delegate call, since that call has moved the window
                    // into SORTDIALOG.
                    bDialogProcBreak = true;
                }
                else if (hitState == enHitState.eHIT_NONE)
                {
                    refFlashUI.PlayAnimeOnce(resourceId, 4, 5);
                }
                else if (hitState == enHitState.eHIT_RANGE)
                {
                    refFlashUI.PlayAnimeOnce(resourceId, 2, 3);
                }
            }
            buttonHitStateLast[i] = hitState;

            if (bDialogProcBreak){break;}
        }
    }
    #endregion //ソート条件

    /// <summary>
    /// Maps the local ranking enum to the menu-data enum. DAMMY, TYPE_NUM or any unlisted value
    /// logs an error and falls back to ASCENDANCY.
    /// </summary>
    nsMenu.MenuData.eRankingType GetMenuDataRankingType(eRankingType _localType)
    {
        switch(_localType)
        {
            case eRankingType.CONQUEST:
                return nsMenu.MenuData.eRankingType.ASCENDANCY;
            case eRankingType.BOSS_DISCOVERY:
                return nsMenu.MenuData.eRankingType.DISCOVERY_BOSS;
            case eRankingType.GET_MEDAL:
                return nsMenu.MenuData.eRankingType.GET_MEDAL;
            case eRankingType.BOSS_KILL:
                return nsMenu.MenuData.eRankingType.KILL_BOSS;
            case eRankingType.DIVISION:
                return nsMenu.MenuData.eRankingType.DIVISION;
            case eRankingType.COMBUT_POWER:
                return nsMenu.MenuData.eRankingType.COMBUT_POWER;
            default:
                nsCommon.ComDebugLog.LogError("not use type");
                break;
        }

        //default
        return nsMenu.MenuData.eRankingType.ASCENDANCY;
    }
}
