/*
 * Opens, draws and closes the stronghold quest detail screen in its normal, story and chance
 * forms, and counts the rows that its log and reward panels need. OpenUI or OpenHugeBossUI hide
 * the score displays, pick the fuel cost, set the quest type and, for chance quests, fill the line
 * counts, then run one Update. After that, OnGUI draws each frame from mQuestType, mSelectTab and
 * mIsHugeBossLog. In the log views, each entry gets an invisible button that can switch to another
 * player's profile, and tooltip changes raise mForceUpdateLogFlag. ExternalStop and
 * ExternalReStart pause and resume the main sequence, and CloseUI hides everything the open
 * methods showed.
 */
using UnityEngine;
using nsGUI;
using nsStory;
using nsStronghold;
using nsCommon;
using nsMenu;

public partial class StrongholdQuestDetail
{
    /// <summary>
    /// Builds a comma-separated reward line from the current story mission's rewardList. Types 0, 8
    /// and 9 give "name x count". Types 1 to 4 give the count followed by a loaded message, and
    /// types 5 to 7 give a message, a space, then the count. For example, rewards {type 0,
    /// "Potion", 2} and {type 5, 100} give "Potion x 2, " plus the type-5 message, " 100". An empty
    /// list returns an empty string.
    /// </summary>
    private string GetStoryMissionRewardString()
    {
        StoryNetStoryMissionInfoData storymissionInfo = ComStory.storyNetParamStoryInfo.storymissionInfo;
        string text = string.Empty;
        for (int i = 0; i < storymissionInfo.rewardList.Length; i++)
        {
            StoryNetStoryReward storyNetStoryReward = storymissionInfo.rewardList[i];
            // The separator is added before the switch, so a reward of any other type still adds
            // ", " but no text.
            if (i > 0)
            {
                text += ", ";
            }
            switch (storyNetStoryReward.rewardType)
            {
                case 0:
                    {
                        text = string.Concat(new object[] { text, storyNetStoryReward.rewardDetailname, " x ", storyNetStoryReward.rewardNumber });
                        break;
                    }
                case 1:
                    text = string.Concat(new object[] { text, storyNetStoryReward.rewardNumber, Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1) });
                    break;
                case 2:
                    text = string.Concat(new object[] { text, storyNetStoryReward.rewardNumber, Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2) });
                    break;
                case 3:
                    text = string.Concat(new object[] { text, storyNetStoryReward.rewardNumber, Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3) });
                    break;
                case 4:
                    text = string.Concat(new object[] { text, storyNetStoryReward.rewardNumber, Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4) });
                    break;
                case 5:
                    {
                        text = text + Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5) + " " + storyNetStoryReward.rewardNumber;
                        break;
                    }
                case 6:
                    {
                        text = text + Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6) + " " + storyNetStoryReward.rewardNumber;
                        break;
                    }
                case 7:
                    {
                        text = text + Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7) + " " + storyNetStoryReward.rewardNumber;
                        break;
                    }
                case 8:
                    {
                        text = text + storyNetStoryReward.rewardDetailname + " x " + storyNetStoryReward.rewardNumber;
                        break;
                    }
                case 9:
                    {
                        text = text + storyNetStoryReward.rewardDetailname + " x " + storyNetStoryReward.rewardNumber;
                        break;
                    }
            }
        }
        return text;
    }

    /// <summary>
    /// Joins the names of the characters in orderconList, with a space after each name, including
    /// the last one. An empty list gives an empty string.
    /// </summary>
    private string GetStoryMissionOrderString()
    {
        StoryNetStoryMissionInfoData storymissionInfo = ComStory.storyNetParamStoryInfo.storymissionInfo;
        string text = string.Empty;
        for (int i = 0; i < storymissionInfo.orderconList.Length; i++)
        {
            text = text + ComGame.GetCharaName(storymissionInfo.orderconList[i].orderconCharacterId) + " ";
        }
        return text;
    }

    /// <summary>
    /// Fills mMessageLogLineCount and mRewardLogLineCount for the chance battle panels. The row
    /// rule here must match the one ChanceLog uses to place rows, or the scroll range and the
    /// buttons will not line up.
    /// </summary>
    private void SetLogCount()
    {
        this.mMessageLogLineCount = 0;
        if (ComStronghold.ChanceBattleInfo.logList != null)
        {
            int lineCount = 0;
            for (int i = 0; i < ComStronghold.ChanceBattleInfo.logList.Length; i++)
            {
                // Every entry takes one row. Types 0, 2 and 3 take a second row, and so does type
                // 4 when reqComment is non-empty. For example, types {0, 1, 4} with an empty
                // comment give 2 + 1 + 1 = 4 rows.
                lineCount++;
                if (ComStronghold.ChanceBattleInfo.logList[i].type == 0 || ComStronghold.ChanceBattleInfo.logList[i].type == 2 || ComStronghold.ChanceBattleInfo.logList[i].type == 3 || (ComStronghold.ChanceBattleInfo.logList[i].type == 4 && ComStronghold.ChanceBattleInfo.reqComment != null && ComStronghold.ChanceBattleInfo.reqComment != string.Empty))
                {
                    lineCount++;
                }
            }
            this.mMessageLogLineCount = lineCount;
        }
        // The reward panel starts at 4 rows, adds 4 when userList exists, and adds one row per
        // reward. With a user list and 3 rewards, that is 4 + 4 + 3 = 11.
        this.mRewardLogLineCount = 4;
        if (ComStronghold.ChanceBattleInfo.userList != null)
        {
            this.mRewardLogLineCount += 4;
        }
        if (ComStronghold.ChanceBattleInfo.rewardList != null)
        {
            this.mRewardLogLineCount += ComStronghold.ChanceBattleInfo.rewardList.Length;
        }
    }

    /// <summary>
    /// Huge-boss counterpart of SetLogCount, and it reads only the first entry of hugeBossInfoList.
    /// Log types 0 and 2 take two rows and every other type takes one, which is the same rule
    /// HugeBossBattleLog uses to place rows.
    /// </summary>
    private void SetHugeBossLogCount()
    {
        int num = 0;
        HugeBossInfo hugeBossInfo = ComStronghold.HugeBossInfoList.hugeBossInfoList[num];
        this.mMessageLogLineCount = 0;
        if (ComStronghold.HugeBossInfoList.hugeBossLogList != null)
        {
            int lineCount = 0;
            for (int i = 0; i < ComStronghold.HugeBossInfoList.hugeBossLogList.Length; i++)
            {
                lineCount++;
                int hugeBossLogType = ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType;
                if (hugeBossLogType == 0 || hugeBossLogType == 2)
                {
                    lineCount++;
                }
            }
            this.mMessageLogLineCount = lineCount;
        }
        // The reward count is one row per defeat reward plus one row per part reward inside it.
        // Two defeat rewards with 3 and 1 part rewards give 2 + 3 + 1 = 6 rows.
        this.mRewardLogLineCount = 0;
        if (hugeBossInfo.hugeBossDefeatRewardList != null)
        {
            for (int j = 0; j < hugeBossInfo.hugeBossDefeatRewardList.Length; j++)
            {
                HugeBossDefeatRewardList hugeBossDefeatRewardList = hugeBossInfo.hugeBossDefeatRewardList[j];
                this.mRewardLogLineCount++;
                for (int k = 0; k < hugeBossDefeatRewardList.hugeBossPartsDefeatRewardList.Length; k++)
                {
                    this.mRewardLogLineCount++;
                }
            }
        }
    }

    /// <summary>
    /// Callback after a story entry is chosen. An index of -1 returns to the main sequence. Any
    /// other index saves the index, clears mSubSequence and starts the story for mQuestIndex with
    /// that entry. Both paths turn all stronghold buttons back on.
    /// </summary>
    public void onEndSelectAdv(int _index)
    {
        this.mSelectAdvIndex = _index;
        if (_index == -1)
        {
            this.mUISequence = StrongholdQuestDetail.eUISequence.UISEQUENCE_MAIN;
            ComStronghold.Button.SetButtonEnableAll(true);
        }
        else
        {
            this.mUISequence = StrongholdQuestDetail.eUISequence.UISEQUENCE_STORY_START_WAIT;
            ComStronghold.Button.SetButtonEnableAll(true);
            this.mSubSequence = 0;
            ComStory.PlayStory(this.mQuestIndex, this.mSelectAdvIndex);
        }
    }

    /// <summary>
    /// Pauses the screen only from UISEQUENCE_MAIN, turning off the global menu, and returns
    /// whether it paused. ExternalReStart below undoes only the sequence change and does not turn
    /// the global menu back on.
    /// </summary>
    public bool ExternalStop()
    {
        if (this.mUISequence == StrongholdQuestDetail.eUISequence.UISEQUENCE_MAIN)
        {
            Common.SetGMenuUse(false);
            this.mUISequence = StrongholdQuestDetail.eUISequence.UISEQUENCE_EXTERNALSTOP;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resumes only from UISEQUENCE_EXTERNALSTOP, so a restart that has no stop before it does
    /// nothing and returns false.
    /// </summary>
    public bool ExternalReStart()
    {
        if (this.mUISequence == StrongholdQuestDetail.eUISequence.UISEQUENCE_EXTERNALSTOP)
        {
            this.mUISequence = StrongholdQuestDetail.eUISequence.UISEQUENCE_MAIN;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Per-frame immediate-mode drawing. Normal quests and the story mission tab draw the message
    /// text in the same scroll view. The story battle tab only watches the tooltip, and chance
    /// quests draw only on the log tab.
    /// </summary>
    public void OnGUI()
    {
        if (this.mQuestType == StrongholdQuestDetail.eQuestType.NORMAL)
        {
            GUI.depth = 6;
            Common.SetupResolutionForGUI();
            // View rectangle (235,196) with size 483x177. The content is 10 pixels taller than the
            // message text, and the 15-pixel scrollbar sits at x = 235 + 483 - 15 = 703, flush
            // with the right edge.
            int viewX = 235;
            int viewY = 196;
            int viewWidth = 483;
            int viewHeight = 177;
            int pDefaultVertBarWidth = 15;
            // The scroll area follows the stronghold button lock, and GUI.enabled is set back to
            // true afterward so that later GUI code is not left disabled.
            GUI.enabled = ComStronghold.Button.GetButtonEnableAll();
            this.mGUIScroll.SetViewArea(viewX, viewY, viewWidth, viewHeight);
            this.mGUIScroll.SetContentArea(viewX, viewY, viewWidth, this.mGUIMessage.TotalMsgHei + 10);
            this.mGUIScroll.SetFakeVerticalScrollbar(viewX + viewWidth - pDefaultVertBarWidth, viewY);
            this.mGUIScroll.Begin();
            this.mGUIMessage.DrawGuiMsg();
            this.mGUIScroll.End();
            GUI.enabled = true;
        }
        else if (this.mQuestType == StrongholdQuestDetail.eQuestType.STORY)
        {
            GUI.depth = 6;
            Common.SetupResolutionForGUI();
            switch (this.mSelectTab)
            {
                case StrongholdQuestDetail.eTab.MISSION:
                    {
                        int viewX = 235;
                        int viewY = 196;
                        int viewWidth = 483;
                        int viewHeight = 177;
                        int pDefaultVertBarWidth = 15;
                        GUI.enabled = ComStronghold.Button.GetButtonEnableAll();
                        this.mGUIScroll.SetViewArea(viewX, viewY, viewWidth, viewHeight);
                        this.mGUIScroll.SetContentArea(viewX, viewY, viewWidth, this.mGUIMessage.TotalMsgHei + 10);
                        this.mGUIScroll.SetFakeVerticalScrollbar(viewX + viewWidth - pDefaultVertBarWidth, viewY);
                        this.mGUIScroll.Begin();
                        this.mGUIMessage.DrawGuiMsg();
                        this.mGUIScroll.End();
                        break;
                    }
                case StrongholdQuestDetail.eTab.BATTLE:
                    // A change in GUI.tooltip, which is the hovered control's tooltip, asks for
                    // the log to be refreshed through mForceUpdateLogFlag.
                    if (this.mToolTipString != GUI.tooltip)
                    {
                        this.mToolTipString = GUI.tooltip;
                        this.mForceUpdateLogFlag = true;
                    }
                    break;
            }
            GUI.enabled = true;
            // The story selection dialog is drawn after GUI.enabled is restored, so it stays
            // clickable while the scroll area is locked.
            this.mSelectStoryDialog.OnGUI();
        }
        else if (this.mQuestType == StrongholdQuestDetail.eQuestType.CHANCE && this.mSelectTab == StrongholdQuestDetail.eTab.LOG)
        {
            // The huge-boss log is used only when the program-open flag is set and the screen was
            // opened through OpenHugeBossUI. In every other case the chance log is drawn.
            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS))
            {
                if (this.mIsHugeBossLog)
                {
                    this.HugeBossBattleLog();
                }
                else
                {
                    this.ChanceLog();
                }
            }
            else
            {
                this.ChanceLog();
            }
        }
    }

    /// <summary>
    /// Places one invisible button per visible chance-log entry over rows 27 pixels high starting
    /// at y = 183, with up to 7 rows shown from the scroll position. Each button's tooltip is the
    /// entry index. For example, with scrollTop 2 and entries of types {0, 1, 2}, entry 0 uses rows
    /// 0-1 and is skipped, entry 1 is drawn at row 2 and y = 183, and entry 2 is drawn at row 3 and
    /// y = 210.
    /// </summary>
    private void ChanceLog()
    {
        if (ComStronghold.ChanceBattleInfo.logList == null)
        {
            return;
        }
        int lineNo = 0;
        int scrollTop = this.mScrollUI.ScrollIndex;
        // Sets the shared skin's button style before GUI.skin is assigned. The skin is reset to
        // null at the end so that other GUI drawing is not affected.
        this.mGUISkin.button.alignment = TextAnchor.UpperLeft;
        this.mGUISkin.button.imagePosition = ImagePosition.TextOnly;
        this.mGUISkin.button.stretchWidth = true;
        GUI.skin = this.mGUISkin;
        GUI.enabled = ComStronghold.Button.GetButtonEnableAll();
        for (int i = 0; i < ComStronghold.ChanceBattleInfo.logList.Length; i++)
        {
            int viewRow = lineNo - scrollTop;
            // The conditions short-circuit, so no button is made for entries whose first row is
            // off-screen or that belong to the current user. A click switches to the profile scene
            // only while in the main sequence. It stores the battle id and ReturnFromLog so the
            // screen can come back to this log, and it records the change as a pending
            // mNextUISequence instead of switching at once.
            if (scrollTop <= lineNo && lineNo < scrollTop + 7 && ComStronghold.ChanceBattleInfo.logList[i].userId != ComUser.ComUserGetUserId() && GuiUtil.Button(new Rect(400f, (float)(183 + viewRow * 27), 200f, 27f), new GUIContent(" ", i.ToString())) && this.mUISequence == StrongholdQuestDetail.eUISequence.UISEQUENCE_MAIN)
            {
                MenuData.NextScene = MenuData.eScene.PROFILE;
                MenuData.PrevScene = MenuData.eScene.STRONGHOLD_QUEST;
                MenuData.lastProfileUserId = ComStronghold.ChanceBattleInfo.logList[i].userId;
                ComStronghold.ChanceBattleId = this.mChanceBattleId;
                ComStronghold.ReturnFromLog = true;
                this.mNextUISequence = StrongholdQuestDetail.eNextUISequence.UISEQUENCE_PROFILE;
            }
            lineNo++;
            viewRow++;
            // The two-row rule has to stay the same as the one in SetLogCount so that rows line up
            // with the counted scroll range.
            if (ComStronghold.ChanceBattleInfo.logList[i].type == 2 || ComStronghold.ChanceBattleInfo.logList[i].type == 3 || ComStronghold.ChanceBattleInfo.logList[i].type == 0 || (ComStronghold.ChanceBattleInfo.logList[i].type == 4 && ComStronghold.ChanceBattleInfo.reqComment != null && ComStronghold.ChanceBattleInfo.reqComment != string.Empty))
            {
                lineNo++;
            }
        }
        // Hover detection happens after all the buttons are drawn, so GUI.tooltip holds the index
        // of the entry under the pointer, or an empty string.
        if (this.mToolTipString != GUI.tooltip)
        {
            this.mToolTipString = GUI.tooltip;
            this.mForceUpdateLogFlag = true;
        }
        GUI.skin = null;
        GUI.enabled = true;
    }

    /// <summary>
    /// Same layout as ChanceLog for huge-boss log entries. Log types 0 and 2 take two rows. A click
    /// records the first boss's battle id instead of the chance battle id.
    /// </summary>
    private void HugeBossBattleLog()
    {
        if (ComStronghold.HugeBossInfoList == null)
        {
            return;
        }
        // Only the first entry of hugeBossInfoList is used. It supplies the battle id stored when
        // a profile is opened.
        HugeBossInfo hugeBossInfo = ComStronghold.HugeBossInfoList.hugeBossInfoList[0];
        if (ComStronghold.HugeBossInfoList.hugeBossLogList == null)
        {
            return;
        }
        int lineNo = 0;
        int scrollTop = this.mScrollUI.ScrollIndex;
        this.mGUISkin.button.alignment = TextAnchor.UpperLeft;
        this.mGUISkin.button.imagePosition = ImagePosition.TextOnly;
        this.mGUISkin.button.stretchWidth = true;
        GUI.skin = this.mGUISkin;
        GUI.enabled = ComStronghold.Button.GetButtonEnableAll();
        for (int i = 0; i < ComStronghold.HugeBossInfoList.hugeBossLogList.Length; i++)
        {
            int viewRow = lineNo - scrollTop;
            if (scrollTop <= lineNo && lineNo < scrollTop + 7 && ComStronghold.HugeBossInfoList.hugeBossLogList[i].userId != ComUser.ComUserGetUserId() && GuiUtil.Button(new Rect(400f, (float)(183 + viewRow * 27), 200f, 27f), new GUIContent(" ", i.ToString())) && this.mUISequence == StrongholdQuestDetail.eUISequence.UISEQUENCE_MAIN)
            {
                MenuData.NextScene = MenuData.eScene.PROFILE;
                MenuData.PrevScene = MenuData.eScene.STRONGHOLD_QUEST;
                MenuData.lastProfileUserId = ComStronghold.HugeBossInfoList.hugeBossLogList[i].userId;
                ComStronghold.HugeBossBattleId = (long)hugeBossInfo.hugeBossBattleId;
                ComStronghold.ReturnFromLog = true;
                this.mNextUISequence = StrongholdQuestDetail.eNextUISequence.UISEQUENCE_PROFILE;
            }
            lineNo++;
            viewRow++;
            int hugeBossLogType = ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType;
            if (hugeBossLogType == 2 || hugeBossLogType == 0)
            {
                lineNo++;
            }
        }
        if (this.mToolTipString != GUI.tooltip)
        {
            this.mToolTipString = GUI.tooltip;
            this.mForceUpdateLogFlag = true;
        }
        GUI.skin = null;
        GUI.enabled = true;
    }

    /// <summary>
    /// Stores the sorted quest list and finds where questIndex sits in it, then opens the screen.
    /// If questIndex is not in the first questCount entries, mSortedQuestIndex keeps its previous
    /// value.
    /// </summary>
    public void OpenUI(int tabIndex, int questIndex, int[] questList, int questCount)
    {
        this.mSortedQuestList = questList;
        this.mSortedQuestCount = questCount;
        for (int i = 0; i < this.mSortedQuestCount; i++)
        {
            if (this.mSortedQuestList[i] == questIndex)
            {
                this.mSortedQuestIndex = i;
                break;
            }
        }
        this.OpenUI(tabIndex, questIndex);
    }

    /// <summary>
    /// Resets shared display state and then sets up one of three modes by tab. Tabs 0 to 2 are
    /// normal quests, tabs 3 and 4 are chance battles, and tab 5 is story. Any other tab only does
    /// the shared reset and the fuel gauge and Update calls at the end.
    /// </summary>
    public void OpenUI(int tabIndex, int questIndex)
    {
        // Hides all 7 score displays, which matches eScore.SC_NUM. Each branch below then shows
        // only the ones it uses.
        for (int i = 0; i < 7; i++)
        {
            this.mFlashUI.SetScoreDrawFlag(this.mScoreList[i], false);
        }
        for (int j = 0; j < this.mMessage.Length; j++)
        {
            this.mMessage[j].SetDrawFlag(true);
        }
        this.mNextUISequence = StrongholdQuestDetail.eNextUISequence.UISEQUENCE_INVALID;
        // Cleared so that OnGUI draws the chance log and not the huge-boss log, unless
        // OpenHugeBossUI sets it.
        this.mIsHugeBossLog = false;
        this.mQuestIndex = questIndex;
        switch (tabIndex)
        {
            case 0:
            case 1:
            case 2:
                // Indexes 5 and 6 line up with SC_QUEST_CURRENT and SC_QUEST_MAX in eScore.
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[5], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[6], true);
                this.InitButton();
                this.mGUIScroll.Reset();
                this.ChangeQuestType(StrongholdQuestDetail.eQuestType.NORMAL);
                break;
            case 3:
            case 4:
                // The fuel cost is capped at 3. A full or empty tank both give 3, and otherwise
                // the cost is the current fuel. With current fuel 5 the cost is 3, with 2 it is 2,
                // and with 0 it is 3.
                if (ComStronghold.GetFuelCurrent() >= 3)
                {
                    ComUser.ComUserSetFuelCost(3);
                }
                else if (ComStronghold.GetFuelCurrent() == 0)
                {
                    ComUser.ComUserSetFuelCost(3);
                }
                else
                {
                    ComUser.ComUserSetFuelCost(ComStronghold.GetFuelCurrent());
                }
                // mFuelType follows the chosen cost. A cost outside 1 to 3 leaves mFuelType
                // unchanged.
                switch (ComUser.ComUserGetFuelCost())
                {
                    case 1:
                        this.mFuelType = StrongholdQuestDetail.eFuelType.FUEL_1;
                        break;
                    case 2:
                        this.mFuelType = StrongholdQuestDetail.eFuelType.FUEL_2;
                        break;
                    case 3:
                        this.mFuelType = StrongholdQuestDetail.eFuelType.FUEL_3;
                        break;
                }
                this.InitButtonChance();
                // Chance mode shows all 7 score displays, including the HP, hour and minute
                // values.
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[4], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[3], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[0], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[2], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[1], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[5], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[6], true);
                this.mScrollUI.OpenUI();
                // Fills the line counts before the quest type changes, so the chance log's scroll
                // range is ready for the first Update.
                this.SetLogCount();
                this.ChangeQuestType(StrongholdQuestDetail.eQuestType.CHANCE);
                break;
            case 5:
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[5], true);
                this.mFlashUI.SetScoreDrawFlag(this.mScoreList[6], true);
                this.InitButtonStory();
                this.mGUIScroll.Reset();
                this.ChangeQuestType(StrongholdQuestDetail.eQuestType.STORY);
                break;
        }
        // Every tab ends by opening the fuel gauge and running one Update, so the first frame
        // already shows the chosen state.
        ComStronghold.FuelGage.OpenUIQuest();
        this.Update();
    }

    /// <summary>
    /// Opens the chance layout for the huge boss. The fuel and display setup is the same as OpenUI
    /// tabs 3 and 4, but it sets mIsHugeBossLog so that OnGUI draws HugeBossBattleLog, and it
    /// counts rows with SetHugeBossLogCount. mQuestIndex is not changed here.
    /// </summary>
    public void OpenHugeBossUI()
    {
        for (int i = 0; i < 7; i++)
        {
            this.mFlashUI.SetScoreDrawFlag(this.mScoreList[i], false);
        }
        for (int j = 0; j < this.mMessage.Length; j++)
        {
            this.mMessage[j].SetDrawFlag(true);
        }
        this.mNextUISequence = StrongholdQuestDetail.eNextUISequence.UISEQUENCE_INVALID;
        this.mIsHugeBossLog = true;
        if (ComStronghold.GetFuelCurrent() >= 3)
        {
            ComUser.ComUserSetFuelCost(3);
        }
        else if (ComStronghold.GetFuelCurrent() == 0)
        {
            ComUser.ComUserSetFuelCost(3);
        }
        else
        {
            ComUser.ComUserSetFuelCost(ComStronghold.GetFuelCurrent());
        }
        switch (ComUser.ComUserGetFuelCost())
        {
            case 1:
                this.mFuelType = StrongholdQuestDetail.eFuelType.FUEL_1;
                break;
            case 2:
                this.mFuelType = StrongholdQuestDetail.eFuelType.FUEL_2;
                break;
            case 3:
                this.mFuelType = StrongholdQuestDetail.eFuelType.FUEL_3;
                break;
        }
        this.InitButtonChance();
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[4], true);
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[3], true);
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[0], true);
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[2], true);
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[1], true);
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[5], true);
        this.mFlashUI.SetScoreDrawFlag(this.mScoreList[6], true);
        this.mScrollUI.OpenUI();
        this.SetHugeBossLogCount();
        this.ChangeQuestType(StrongholdQuestDetail.eQuestType.CHANCE);
        ComStronghold.FuelGage.OpenUIQuest();
        this.Update();
    }

    public void CloseUI()
    {
        // Hides all 25 animations, which matches eAnm.ANM_NUM.
        for (int i = 0; i < 25; i++)
        {
            this.mFlashUI.SetDrawFlag(this.mAnmList[i], false);
        }
        for (int i = 0; i < 7; i++)
        {
            this.mFlashUI.SetScoreDrawFlag(this.mScoreList[i], false);
        }
        for (int j = 0; j < this.mMessage.Length; j++)
        {
            this.mMessage[j].SetDrawFlag(false);
        }
        // mMessageLogSub is indexed with mMessageLog's length, so it needs at least as many
        // entries.
        for (int i = 0; i < this.mMessageLog.Length; i++)
        {
            this.mMessageLog[i].SetDrawFlag(false);
            this.mMessageLogSub[i].SetDrawFlag(false);
        }
        this.mScrollUI.CloseUI();
        // Drops the sorted list so that a later OpenUI without a list does not reuse it.
        this.mSortedQuestList = null;
        this.mSortedQuestCount = 0;
    }

    /// <summary>
    /// NUM gives the count of sort modes, 3.
    /// </summary>
    private enum eSort
    {
        NOT_CLEAR,
        CLEAR,
        ALL,
        NUM
    }

    /// <summary>
    /// Animation slots. ANM_NUM is 25, which is the loop bound in CloseUI. FRAME_UP, ICON_UP and
    /// FIREWORKS_UP are aliases for the last three slots, 22 to 24, and not separate slots.
    /// </summary>
    private enum eAnm
    {
        ANM_BG_B,
        ANM_BASE,
        ANM_TAB_LOG,
        ANM_TAB_REWARD,
        ANM_TAB_MISSION,
        ANM_TAB_BATTLE,
        ANM_GET_REWARD,
        ANM_FUEL,
        ANM_READY,
        ANM_HELP_DIVISION,
        ANM_HELP_ALL,
        ANM_HP,
        ANM_ARROW,
        ANM_RETURN,
        ANM_CHARA01,
        ANM_CHARA02,
        ANM_CHARA03,
        ANM_CHARA04,
        ANM_EDITDECK,
        ANM_ST_CANCEL,
        ANM_APPEAR_BOSS,
        ANM_APPEAR_HUGEBOSS,
        ANM_BLACK,
        ANM_RANKUP,
        ANM_RANKUP_EFFECT,
        ANM_NUM,
        FRAME_UP = ANM_BLACK,
        ICON_UP = ANM_RANKUP,
        FIREWORKS_UP = ANM_RANKUP_EFFECT
    }

    /// <summary>
    /// The 7 score displays. SC_NUM matches the loops of 7 in OpenUI, OpenHugeBossUI and CloseUI.
    /// </summary>
    private enum eScore
    {
        SC_HP,
        SC_HP_SLASH,
        SC_HP_MAX,
        SC_MIN,
        SC_HOUR,
        SC_QUEST_CURRENT,
        SC_QUEST_MAX,
        SC_NUM
    }

    /// <summary>
    /// Three message slots. QUEST_REWARD and STM_CHANCE_STATUS reuse slot 1, and STM_CHANCE_TITLE
    /// reuses slot 0.
    /// </summary>
    private enum eMessage
    {
        QUEST_TITLE,
        QUEST_INFO,
        QUEST_ORDER,
        MSG_NUM,
        QUEST_REWARD = QUEST_INFO,
        STM_CHANCE_TITLE = QUEST_TITLE,
        STM_CHANCE_STATUS = QUEST_INFO
    }

    /// <summary>
    /// The values 0 to 4 line up with the numeric log types tested in SetLogCount and ChanceLog.
    /// Only JOIN (1) always takes a single row.
    /// </summary>
    private enum eChanceLogType
    {
        START,
        JOIN,
        DAMAGE,
        KILL,
        HELP
    }

    /// <summary>
    /// The values line up with the huge-boss log types. START (0) and KILL (2) take two rows, and
    /// ESCAPE (1) takes one.
    /// </summary>
    private enum eHugeBossEventLogType
    {
        START,
        ESCAPE,
        KILL
    }
}
