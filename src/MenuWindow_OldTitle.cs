/*
 * Shows a scrollable history of one user's past seasons and the titles earned in each. Initialize
 * sends the old-title request and prepares the scroll area and return button. Update polls for the
 * OLD_TITLES reply, which MakeTitleListString turns into GuiMessage objects with fixed screen
 * positions, and it handles input only when no request is queued and the fade-in has ended. OnGUI
 * draws those messages inside a scroll view sized from totalContentHeight. Leaving sets bDestroy
 * and MenuData.PrevScene/NextScene, and OnDestroy releases every message.
 */
using System.Collections.Generic;
using nsCommon;
using nsGUI;
using nsMenu;
using nsMsgEnum;
using nsStronghold;
using UnityEngine;

public class MenuWindow_OldTitle : MenuWindow_Base
{
    /// <summary>
    /// After each season block, posY advances by this amount as a blank gap; nothing in this file
    /// uses it to set text size.
    /// </summary>
    private const int fontSize = 19;
    /// <summary>
    /// Vertical inset of the first text line below _本文_Y.
    /// </summary>
    private const int fontPaddingV = 10;
    /// <summary>
    /// Horizontal inset of text from _本文_X; title lines are indented a further 38 px.
    /// </summary>
    private const int fontPaddingH = 8;

    // 本文の座標位置
    public int _本文_X = 56;
    public int _本文_Y = 88;
    public int _本文_幅 = 600;
    public int _本文_高さ = 200;
    /// <summary>
    /// Passed to SetFakeVerticalScrollbar on every OnGUI call; both fields default to 0.
    /// </summary>
    public int フェイクバー_X;
    public int フェイクバー_Y;
    /// <summary>
    /// Frame thickness: the box extends this far up and left of the body, and the scroll view
    /// height is reduced by it.
    /// </summary>
    public float _枠幅 = 8f;

    private ButtonUI buttonReturn;

    /// <summary>
    /// msgHistoryList holds the per-season header lines, and msgTitleList holds one list of title
    /// lines per season in the same order; MakeTitleListString rebuilds both.
    /// </summary>
    private List<GuiMessage> msgHistoryList = new List<GuiMessage>();
    private List<List<GuiMessage>> msgTitleList = new List<List<GuiMessage>>();
    private ScrollGUI scrollGUI;
    private int userId;
    /// <summary>
    /// Once set, Update does nothing more, because the scene is about to change.
    /// </summary>
    private bool bDestroy;
    /// <summary>
    /// The last posY in absolute screen coordinates, not a height, so OnGUI subtracts _本文_Y from
    /// it.
    /// </summary>
    private int totalContentHeight;

    GuiMessage msg;

    /// <summary>
    ///  初期化
    /// </summary>
    public void Initialize(int userId)
    {
        // Saved so the return button can go back to the scene that opened this window.
        prevScene = MenuData.PrevScene;
        this.userId = userId;
        // Only sends the request; the reply is handled later by UpdateRecvData in Update.
        refMenuNetMain.SendReq_GetOldTitles(this.userId);

        // スクロール用の初期化
        if (scrollGUI == null)
            scrollGUI = new ScrollGUI();

        // ボタンの初期化
        if (buttonReturn == null) buttonReturn = new ButtonUI();
        // Called even when the button object is reused, so re-initialising resets its buttons
        // before the return button is added.
        buttonReturn.Initialize();
        int resId = refDispMain.ResourceReturnButton;
        buttonReturn.AddButton(resId, (int)MenuData.buttonHitIdReturn, DecideReturnButton
                               , MenuData.buttonLabelReturn_InS, MenuData.buttonLabelReturn_InE, MenuData.buttonLabelReturn_OutS, MenuData.buttonLabelReturn_OutE);
        bDestroy = false;
        if (msg == null)
            msg = new GuiMessage();
    }

    /// <summary>
    ///  更新
    /// </summary>
    public void Update()
    {
        if (bDestroy) return;

        UpdateRecvData();

        // Global menu use is cleared each frame and re-enabled only in the branches below.
        Common.SetGMenuUse(false);
        if (Common.ChkGMenu())
        {
            Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
            // When the global menu asks to move on, OLD_TITLE is recorded as the previous scene.
            if (Common.ChkGMenuNextSceneWait())
            {
                MenuData.PrevScene = MenuData.eScene.OLD_TITLE;
                MenuData.NextScene = MenuData.eScene.GLOBALMENU;
                bDestroy = true;
            }
        }
        else
        {
            // 通信中はボタンを押下できないようにしておく
            if (refMenuNetMain.GetQueCount() == 0 && GUIFader.IsEndFadeIn())
            {
                Common.SetGMenuUse(true, ComGMenu.eScene.BASE_CAMP_ANOTHER);
                // Scroll and button input are processed only here, so they are ignored while a
                // request is pending or a fade is running.
                scrollGUI.Update();

                buttonReturn.Update();
            }
        }
        if (bDestroy) return;
    }

    public void OnGUI()
    {
        GUI.skin = base.guiSkin;

        // Disables controls under the same conditions that Update uses to block input.
        if (refMenuNetMain.GetQueCount() > 0 || Common.ChkGMenu())
            GUI.enabled = false;
        else GUI.enabled = true;


        GUI.depth = 6;

        Common.SetupResolutionForGUI();

        // 本文
        GUI.Box(new Rect(_本文_X - _枠幅, _本文_Y - _枠幅, _本文_幅 - ScrollGUI.SCROLL_BAR_PIXEL + 1, _本文_高さ + _枠幅), string.Empty);

        // The view is reduced by the frame width, and the drawn box is narrower by the scroll bar
        // width.
        scrollGUI.SetViewArea(_本文_X, _本文_Y, _本文_幅, _本文_高さ - _枠幅);
        // With the default _本文_Y of 88, a final posY of 488 gives a content height of 400, which
        // is taller than the 200 px view, so it scrolls.
        scrollGUI.SetContentArea(_本文_X, _本文_Y, _本文_幅, totalContentHeight - _本文_Y);
        scrollGUI.SetFakeVerticalScrollbar(フェイクバー_X, フェイクバー_Y);

        scrollGUI.Begin();
        // Every message already holds its own position, so drawing order does not affect layout.
        for (int j = 0; j < msgHistoryList.Count; j++)
            msgHistoryList[j].DrawGuiMsg();
        for (int j = 0; j < msgTitleList.Count; j++)
        {
            for (int k = 0; k < msgTitleList[j].Count; ++k)
                msgTitleList[j][k].DrawGuiMsg();
        }
        scrollGUI.End();
        GUI.skin = null;
    }

    public void OnDestroy()
    {
        if (msg != null) { msg.Release(); msg = null; }
        // Messages are released before the lists are cleared, because clearing drops the only
        // references to them.
        ReleaseMessages();
        if (msgHistoryList != null)
        {
            msgHistoryList.Clear();
            msgHistoryList.Capacity = 0;
        }
        if (msgTitleList != null)
        {
            for (int i = 0; i < msgTitleList.Count; ++i)
            {
                msgTitleList[i].Clear();
                msgTitleList[i].Capacity = 0;
            }
            msgTitleList.Clear();
            msgTitleList.Capacity = 0;
        }

        scrollGUI = null;
        buttonReturn = null;
    }

    /// <summary>
    /// Registered as the return button's callback in Initialize; it starts the fade-out and returns
    /// to the saved prevScene.
    /// </summary>
    private void DecideReturnButton()
    {
        ComStronghold.Sound.PlaySeMenuOff();
        bDestroy = true;
        GUIFader.StartFadeOut();
        MenuData.PrevScene = MenuData.eScene.OLD_TITLE;
        MenuData.NextScene = prevScene;
    }

    /// <summary>
    ///  受け取ったデータによって、行う処理を分ける
    /// </summary>
    private void UpdateRecvData()
    {
        // Nothing is done until the current network request has finished; only the OLD_TITLES
        // reply rebuilds the list.
        if (refMenuNetMain.GetCurrentCueComplete() == false)
            return;

        // Other reply types are ignored here.
        eMenuNetParamType recvType = (eMenuNetParamType)refMenuNetMain.GetCurrentCueType();
        if (recvType == eMenuNetParamType.OLD_TITLES)
        {
            MakeTitleListString();
        }
    }

    private void ReleaseMessages()
    {
        for (int i = 0; i < msgHistoryList.Count; ++i) msgHistoryList[i].Release();
        for (int i = 0; i < msgTitleList.Count; ++i)
            for (int k = 0; k < msgTitleList[i].Count; ++k) msgTitleList[i][k].Release();
    }

    private void MakeTitleListString()
    {
        // The old messages are released and the backing arrays freed, so a repeated reply replaces
        // the list instead of adding to it.
        ReleaseMessages();
        msgHistoryList.Clear();
        msgHistoryList.Capacity = 0;

        msgTitleList.Clear();
        msgTitleList.Capacity = 0;

        // With the defaults, text starts at x = 64 and y = 98.
        int posX = _本文_X + fontPaddingH, posY = _本文_Y + fontPaddingV;
        int i, j;
        int cnt = refMenuMain.OldTitleList.Count;
        int titleNum = 0;
        MsgEnumData.eMsgNum addMsg = MsgEnumData.eMsgNum.COM_ARG;

        // This local hides the msg field; it only receives the fame-rank message, is added to
        // neither list, and is released at the end.
        GuiMessage msg = new GuiMessage();
        for (i = 0; i < cnt; i++)
        {
            addMsg = ComUser.ComUserGetFameRankMsgId(refMenuMain.OldTitleList[i].rankCategory);
            msg.SetMessage(addMsg, 0, 0);

            GuiMessage p = new GuiMessage();
            p.SetMessage(MsgEnumData.eMsgNum.MSG_PROF_OLD_TITLES
                , posX, posY
                , refMenuMain.OldTitleList[i].season
                , Common.FromUnixTime(refMenuMain.OldTitleList[i].seasonEndDate).ToString(@"yyyy/MM/dd")
                , refMenuMain.OldTitleList[i].hp
                , refMenuMain.OldTitleList[i].hpRanking
                , refMenuMain.OldTitleList[i].hpRankingTotal
                , Common.GetMessageLoader().GetMessage(ComTextData.m_ClassName[(int)refMenuMain.OldTitleList[i].rankCategory])
            );
            msgHistoryList.Add(p);
            // Each line moves posY down by its own height, which stacks the lines vertically.
            posY += p.TotalMsgHei;
            
            // The division line is added only when a division name is present.
            if (refMenuMain.OldTitleList[i].divisionName != null)
            {
                p = new GuiMessage();
                p.SetMessage(MsgEnumData.eMsgNum.MSG_PROF_OLD_TITLES_2
                        , posX, posY
                        , refMenuMain.OldTitleList[i].divisionName
                        , refMenuMain.OldTitleList[i].divisionRanking
                        , refMenuMain.OldTitleList[i].divisionRankingTotal);
                msgHistoryList.Add(p);
                posY += p.TotalMsgHei;
            }

            p = new GuiMessage();
            p.SetMessage(MsgEnumData.eMsgNum.MSG_PROF_OLD_TITLES_3
                    , posX, posY
                    , refMenuMain.OldTitleList[i].totalBattleNumberInvasion
                    , refMenuMain.OldTitleList[i].totalBattleNumberDefense
                    , refMenuMain.OldTitleList[i].totalBossFindNumber
                    , refMenuMain.OldTitleList[i].totalBossFinishNumber
                    , refMenuMain.OldTitleList[i].totalBossMvpNumber
            );
            msgHistoryList.Add(p);
            posY += p.TotalMsgHei;

            List<GuiMessage> man = new List<GuiMessage>();
            titleNum = refMenuMain.OldTitleList[i].titleList.Length;
            // The title heading is added only when the season has at least one title.
            if (titleNum > 0)
            {
                p = new GuiMessage();
                p.SetMessage(MsgEnumData.eMsgNum.MSG_PROF_OLD_TITLES_4
                        , posX, posY);
                msgHistoryList.Add(p);
                posY += p.TotalMsgHei;
            }
            for (j = 0; j < titleNum; j++)
            {
                GuiMessage r = new GuiMessage();
                MsgEnumData.eMsgNum titleId = MenuData.GetMessageIdFromString(refMenuMain.OldTitleList[i].titleList[j].titleNameId);
                // A positive paramater chooses the message form that takes both paramater and
                // count.
                if (refMenuMain.OldTitleList[i].titleList[j].paramater > 0)
                {
                    r.SetMessage(titleId
                        , posX + 38, posY, refMenuMain.OldTitleList[i].titleList[j].paramater, refMenuMain.OldTitleList[i].titleList[j].count);
                }
                else
                {
                    r.SetMessage(titleId
                        , posX + 38, posY, refMenuMain.OldTitleList[i].titleList[j].count);
                }
                man.Add(r);
                posY += r.TotalMsgHei;
            }
            // An empty list is still added, so msgTitleList keeps one entry for each season.
            msgTitleList.Add(man);

            posY += fontSize;
        }
        // OnGUI derives the scrollable content height from this value.
        totalContentHeight = posY;

        msg.Release();
    }
}
