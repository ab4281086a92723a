/*
 * Handlers for the waiting, dialog, rank-up, global-menu and main states that
 * StrongholdQuestDetail keeps in mUISequence; each call checks one condition and moves the state
 * on once it holds. Most wait handlers poll GetQueCount() on the stronghold or story network
 * module until it reaches 0. They then read ComStronghold.RecvResult and do one of two things:
 * redraw through ChangeQuestType and ChangeTab, re-enable every button and return to
 * UISEQUENCE_MAIN, or pass an error message to SetErrorDialog. Multi-step states keep their inner
 * step in mSubSequence, which is 0 whenever mUISequence changes. UpdateMain and UpdateGlobalMenu
 * share the same character-texture loading and timer updates, and hand control to each other
 * through ChkGMenu.
 */
using UnityEngine;
using nsResource;
using nsCommon;
using nsStronghold;

public partial class StrongholdQuestDetail
{
    /// <summary>
    /// Two steps keyed by mSubSequence. Step 0 opens the reward dialog for a story mission once the
    /// story queue drains. Step 1 acts on the stronghold item dialog's result; a result other than
    /// COMPLETE, FORCE or CANCEL changes nothing, so the same check repeats on the next call.
    /// </summary>
    void UpdateDialogRewardWaitStory()
    {
        switch (this.mSubSequence)
        {
            case 0:
                // Until the story network queue is empty the call does nothing, and step 0 is
                // tried again on the next call.
                if (nsStory.ComStory.NetMain.GetQueCount() == 0)
                {
                    MenuDialog_Base.Instance();

                    MenuDialogCommon scriptDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
                    scriptDialog.Initialize();
                    scriptDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
                    scriptDialog.AddButton(MenuDialog_Base.eButtonType.OK);
                    // The reward text from GetStoryMissionRewardString is built before the reward
                    // request below is queued.
                    scriptDialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_QUEST_GET_REWARD, GetStoryMissionRewardString());

                    // Both requests index storymissionList with mQuestIndex, so it must be a valid
                    // index into that list; the info request is queued after the reward request.
                    nsStory.ComStory.NetMain.SendNetGetReward(nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionId);
                    nsStory.ComStory.NetMain.SendNetStoryInfo(nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionId);

                    // Control moves to UISEQUENCE_DIALOG_OK while mSubSequence stays 0.
                    this.mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
                }
                break;

            case 1:
                // COMPLETE and FORCE follow the same split by quest type: chance quests send a
                // battle-reward request by mChanceBattleId, other quests send a progress request
                // for mQuestId, and each is followed by a resource refresh.
                if (nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
                {
                    if (this.mQuestType == eQuestType.CHANCE)
                    {
                        nsStronghold.ComStronghold.NetMain.SendNetChanceBattleReward(this.mChanceBattleId, false);
                        nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

                    }
                    else
                    {
                        // Other quests set progress value 4 on mQuestId; only this COMPLETE path
                        // also queues SendNetGetGp.
                        nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress(this.mQuestId, 4);
                        nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

                        nsStronghold.ComStronghold.NetMain.SendNetGetGp();
                    }

                    // Only mSubSequence is reset, and mUISequence is left unchanged, so the next
                    // call of this handler starts again at step 0.
                    this.mSubSequence = 0;
                }
                else if (nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.FORCE)
                {
                    if (this.mQuestType == eQuestType.CHANCE)
                    {
                        // The FORCE path passes true as the extra argument to the same requests
                        // and does not queue the GP request.
                        nsStronghold.ComStronghold.NetMain.SendNetChanceBattleReward(this.mChanceBattleId, true);
                        nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

                    }
                    else
                    {
                        nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress(this.mQuestId, 4, true);
                        nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
                    }

                    this.mSubSequence = 0;
                }
                else if (nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.CANCEL)
                {
                    // Cancel queues no request: it returns to the main state at step 0, re-enables
                    // every button and calls ChangeQuestType with the unchanged mQuestType.
                    this.mUISequence = eUISequence.UISEQUENCE_MAIN;
                    this.mSubSequence = 0;

                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                    ChangeQuestType(this.mQuestType);
                }
                break;
        }
    }

    /// <summary>
    /// Waits for the stronghold queue to empty, then shows the normal-quest type, re-enables
    /// buttons and returns to main; no result code is checked here.
    /// </summary>
    void UpdateNormalWait()
    {
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
        {
            ChangeQuestType(eQuestType.NORMAL);

            nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
            this.mUISequence = eUISequence.UISEQUENCE_MAIN;
        }
    }

    /// <summary>
    /// Once the stronghold queue is empty, branches on RecvResult. Success refreshes the log count,
    /// selects the chance quest type with the log tab, re-enables buttons and returns to main. The
    /// two known errors go to SetErrorDialog. Any other result matches no case, so the state is
    /// kept and the same result is read again on the next call.
    /// </summary>
    void UpdateHugeBossWait()
    {
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
        {
            switch (nsStronghold.ComStronghold.RecvResult)
            {
                case nsStronghold.ComStronghold.RECV_RES.ID_ST_COM_NOERROR:
                    {
                        // With the PROG_OPEN_BIG_BOSS flag open, the huge-boss log count is
                        // used. Otherwise the ordinary log count is used.
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
                        {
                            SetHugeBossLogCount();
                        }
                        else
                        {
                            SetLogCount();
                        }

                        ChangeQuestType(eQuestType.CHANCE);
                        ChangeTab(eTab.LOG);

                        nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                        this.mUISequence = eUISequence.UISEQUENCE_MAIN;
                        break;
                    }

                // The battle has already ended: SetErrorDialog shows MSG_CH_BATTLE_CANCEL_DIALOG2
                // and moves the state to UISEQUENCE_DIALOG_OK_RETURN.
                case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_ALREADY_END:
                    {
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
                        {
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                        }
                        else
                        {
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                        }
                        break;
                    }

                case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_EVENT_PERIOD_END_BEFORE_STOPPED:
                    {
                        // The event period ended before the battle stopped, so the first cancel
                        // message is shown instead.
                        SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG1);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Same flow as UpdateHugeBossWait, but on success the huge-boss log count is used only when
    /// PROG_OPEN_BIG_BOSS is open and mIsHugeBossLog is also set.
    /// </summary>
    void UpdateChanceWait()
    {
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
        {
            switch (nsStronghold.ComStronghold.RecvResult)
            {
                case nsStronghold.ComStronghold.RECV_RES.ID_ST_COM_NOERROR:
                    {
                        // Example: with the flag open and mIsHugeBossLog false, SetLogCount is
                        // used, the same as with the flag closed.
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
                        {
                            if (this.mIsHugeBossLog)
                            {
                                SetHugeBossLogCount();
                            }
                            else
                            {
                                SetLogCount();
                            }
                        }
                        else
                        {
                            SetLogCount();
                        }

                        ChangeQuestType(eQuestType.CHANCE);
                        ChangeTab(eTab.LOG);

                        nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                        this.mUISequence = eUISequence.UISEQUENCE_MAIN;
                        break;
                    }

                case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_ALREADY_END:
                    {
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
                        {
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                        }
                        else
                        {
                            SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                        }
                        break;
                    }

                case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_EVENT_PERIOD_END_BEFORE_STOPPED:
                    {
                        SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG1);
                        break;
                    }
            }
        }
    }

    void UpdateStoryWait()
    {
        // Both the stronghold and the story queues must be empty, so a request left on either one
        // keeps this handler waiting.
        if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0
            && nsStory.ComStory.NetMain.GetQueCount() == 0)
        {
            ChangeQuestType(eQuestType.STORY);

            nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
            this.mUISequence = eUISequence.UISEQUENCE_MAIN;
        }
    }

    /// <summary>
    /// Waits for ComStory.isNextEvent. Once it is set, the handler returns to main with buttons
    /// enabled and records UISEQUENCE_STORY in mNextUISequence. Because UpdateMain calls
    /// SetGMenuUse only while mNextUISequence is OFF, that call stops from then on.
    /// </summary>
    void UpdateStoryStartWait()
    {
        if (nsStory.ComStory.isNextEvent)
        {
            this.mUISequence = eUISequence.UISEQUENCE_MAIN;
            nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
            mNextUISequence = eNextUISequence.UISEQUENCE_STORY;

        }
    }

    /// <summary>
    /// Follows the help requests queued by UpdateDialogHelpWait. Step 0 waits for the stronghold
    /// queue and, on success, opens the help-member scroll dialog. Step 1 waits for that dialog to
    /// report any result, then returns to the chance view at step 0.
    /// </summary>
    void UpdateDialogHelp()
    {
        switch (this.mSubSequence)
        {
            case 0:
                if (nsStronghold.ComStronghold.NetMain.GetQueCount() == 0)
                {
                    // The known error results go through SetErrorDialog, which resets RecvResult
                    // and moves to the OK-return state, so mSubSequence stays 0; any other
                    // result returns to the main sequence.
                    switch (nsStronghold.ComStronghold.RecvResult)
                    {
                        case nsStronghold.ComStronghold.RECV_RES.ID_ST_COM_NOERROR:
                            {
                                // This uses the quest-scroll dialog resource in SEND_HELP_MEMBER
                                // mode rather than the common OK dialog.
                                MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_QUEST_SCROLL);
                                MenuDialogQuestScroll scriptDialog = (MenuDialogQuestScroll)MenuDialog_Base.GetComponent();
                                scriptDialog.Initialize(MenuDialogQuestScroll.eDialogMode.SEND_HELP_MEMBER);

                                this.mSubSequence = 1;
                                break;
                            }

                        case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_ALREADY_END:
                            {
                                SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
                                break;
                            }

                        case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_EVENT_PERIOD_END_BEFORE_STOPPED:
                            {
                                SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG1);
                                break;
                            }

                        case nsStronghold.ComStronghold.RECV_RES.ID_ST_CH_COMMENT_NUMBER_IS_OVER:
                            {
                                SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG3);
                                break;
                            }

                        default:
                            {
                                // Unlisted results open no dialog: control goes straight back to
                                // main with every button enabled.
                                this.mUISequence = eUISequence.UISEQUENCE_MAIN;
                                nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                                break;
                            }
                    }
                }
                break;

            case 1:
                // Any result other than OFF counts as closed; which button was pressed is not
                // examined.
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.OFF)
                {
                    ChangeQuestType(eQuestType.CHANCE);
                    this.mUISequence = eUISequence.UISEQUENCE_MAIN;
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                    this.mSubSequence = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Asks whether to send a help request for mChanceBattleId. When help comments are enabled and
    /// mHelpDivisionFlag is set, the comment dialog is used and its Comment text goes with the
    /// request. Otherwise the yes/no common dialog is used and no comment is sent. Both send paths
    /// queue the help request, then a battle-info request, and move to UISEQUENCE_DIALOG_HELP,
    /// where UpdateDialogHelp waits for the replies.
    /// </summary>
    void UpdateDialogHelpWait()
    {
        if (nsStronghold.ComStronghold.EnableHelpComment && mHelpDivisionFlag)
        {
            // OFF means no choice yet; any result other than PRESS_SEND returns to main with
            // buttons enabled.
            if (StrongholdQuestHelpDialog.Result != StrongholdQuestHelpDialog.eResult.OFF)
            {
                if (StrongholdQuestHelpDialog.Result == StrongholdQuestHelpDialog.eResult.PRESS_SEND)
                {
                    nsStronghold.ComStronghold.NetMain.SendNetChanceBattleHelp(this.mChanceBattleId, this.mHelpDivisionFlag, StrongholdQuestHelpDialog.GetComponent().Comment);
                    nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo(this.mChanceBattleId);
                    this.mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP;
                }
                else
                {
                    this.mUISequence = eUISequence.UISEQUENCE_MAIN;

                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                }
            }
        }
        else
        {
            // Only PRESS_YES and PRESS_NO act here; any other result that is not OFF leaves the
            // state unchanged.
            if (MenuDialog_Base.Result != MenuDialog_Base.eResult.OFF)
            {
                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                {
                    nsStronghold.ComStronghold.NetMain.SendNetChanceBattleHelp(this.mChanceBattleId, this.mHelpDivisionFlag);
                    nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo(this.mChanceBattleId);
                    this.mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP;
                }

                if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
                {
                    this.mUISequence = eUISequence.UISEQUENCE_MAIN;

                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                }
            }
        }
    }

    /// <summary>
    /// Buttons are disabled at the start of every call. Step 2 re-enables them after this line, so
    /// they end enabled only on the call that leaves the rank-up state.
    /// </summary>
    void UpdateRankUp()
    {
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);

        switch (mSubSequence)
        {
            case 0:
                {
                    // Step 0 shows the base and title animations and hides the log and message
                    // parts.
                    mFlashUI.SetDrawFlag(mAnmList[(int)eGuiAnm.ANM_RANK_UP_BASE], true);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eGuiAnm.ANM_RANK_UP_TITLE], true);

                    // mMessageLogSub is indexed with mMessageLog's length, so it must have at
                    // least as many entries.
                    for (int i = 0; i < mMessageLog.Length; i++)
                    {
                        mMessageLogSub[i].SetDrawFlag(false);
                        mMessageLog[i].SetDrawFlag(false);
                    }

                    for (int i = 0; i < mMessage.Length; i++)
                    {
                        mMessage[i].SetDrawFlag(false);
                    }

                    mSubSequence = 1;
                    break;
                }
            case 1:
                {
                    // Step 1 waits until GetNextEndLabel on the title animation returns -1, then
                    // shows and loops the text animation and sets the rank-up message.
                    if (mFlashUI.GetNextEndLabel(mAnmList[(int)eGuiAnm.ANM_RANK_UP_TITLE]) == -1)
                    {
                        mFlashUI.SetDrawFlag(mAnmList[(int)eGuiAnm.ANM_RANK_UP_TEXT], true);

                        mFlashUI.PlayAnimeLoop(mAnmList[(int)eGuiAnm.ANM_RANK_UP_TEXT], 0, 1);
                        mMessageRankupMessage.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SHOP_IN_01, 238, 371);

                        mSubSequence = 2;
                    }
                    break;
                }
            case 2:
                {
                    // In step 2, any tap count above 0 ends the presentation: hidden log and
                    // message parts are shown again, the rank-up message and all three animations
                    // are hidden, and control returns to main at step 0.
                    int tap = nsCommon.Common.GetTouchInput().GetTap();
                    if (tap > 0)
                    {
                        for (int i = 0; i < mMessageLog.Length; i++)
                        {
                            mMessageLogSub[i].SetDrawFlag(true);
                            mMessageLog[i].SetDrawFlag(true);
                        }

                        for (int i = 0; i < mMessage.Length; i++)
                        {
                            mMessage[i].SetDrawFlag(true);
                        }

                        mMessageRankupMessage.SetDrawFlag(false);

                        mFlashUI.SetDrawFlag(mAnmList[(int)eGuiAnm.ANM_RANK_UP_BASE], false);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eGuiAnm.ANM_RANK_UP_TITLE], false);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eGuiAnm.ANM_RANK_UP_TEXT], false);

                        nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
                        this.mUISequence = eUISequence.UISEQUENCE_MAIN;
                        this.mSubSequence = 0;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Runs while the global menu is open. It keeps the menu in use with s_GMenuSceneAnother and
    /// continues UpdateMain's background work (the main-image load, timers and story character
    /// textures), but reads no tab or scroll input. When ChkGMenu reports false, buttons are
    /// re-enabled and control returns to main. While the menu stays open, ChkGMenuNextSceneWait
    /// switches mNextUISequence to UISEQUENCE_GLOBALMENU.
    /// </summary>
    void UpdateGlobalMenu()
    {
        nsCommon.Common.SetGMenuUse(true, StrongholdQuest.s_GMenuSceneAnother);

        switch (this.mQuestType)
        {
            case eQuestType.NORMAL:
                break;

            case eQuestType.CHANCE:
                // mCharacterChanceInit makes the main character image set up once; until its
                // texture is ready this block is retried on every call.
                if (!mCharacterChanceInit)
                {
                    if (this.mIsHugeBossLog)
                    {
                        // The huge-boss image needs an existing huge boss and a read request
                        // returning 1 for bundle entry GetTop(BOSS_PNG) + mCharacterId - 2; for
                        // mCharacterId 5 that is GetTop(BOSS_PNG) + 3.
                        if (nsStronghold.ComStronghold.IsExistHugeBoss()
                            && nsCommon.ComAssetBundle.ComAssetBundleContReadReq
                            (nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.BOSS_PNG) + mCharacterId - 2) == 1)
                        {
                            // The image numbered by hyouzi in ANM_MAIN is unhidden, given the
                            // huge-boss file as other texture 0, and replaced with entry 218 +
                            // mCharacterId - 2 of it; for mCharacterId 5 that entry is 221.
                            uint hyouzi = 4665;

                            mFlashUI.ReplaceImageHide(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, false);
                            string file_name = Common2dData.CommonHugeBossTexDataGetFileName(mCharacterId);
                            mFlashUI.SetOtherTexture(mAnmList[(int)eGuiAnm.ANM_MAIN], new int[1] { 0 }, file_name);
                            mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, (218 + mCharacterId - 2), 0);

                            mCharacterChanceInit = true;
                        }
                    }
                    else
                    {
                        // The ordinary character path waits on the character texture read, takes
                        // its entry from ComDisp2dCardGetTexData with 7, and sets bilinear
                        // filtering on other pack texture 0.
                        if (nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(mCharacterId))
                        {
                            uint hyouzi = 4558;

                            mFlashUI.ReplaceImageHide(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, false);
                            string file_name = Common2dData.CommonCharaTexDataGetFileName(mCharacterId);
                            mFlashUI.SetOtherTexture(mAnmList[(int)eGuiAnm.ANM_MAIN], new int[1] { 0 }, file_name);
                            mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(mCharacterId, 7), 0);
                            mFlashUI.SetOtherPackTextureFilter(mAnmList[(int)eGuiAnm.ANM_MAIN], 0, FilterMode.Bilinear);

                            mCharacterChanceInit = true;
                        }
                    }

                }


                // The timer choice matches UpdateMain: both huge-boss timers run only when the
                // flag is open and mIsHugeBossLog is set; otherwise UpdateChanceTime runs.
                if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
                {
                    if (this.mIsHugeBossLog)
                    {
                        UpdateHugeBossTime();
                        UpdateHugeBossComboTime();
                    }
                    else
                    {
                        UpdateChanceTime();
                    }
                }
                else
                {
                    UpdateChanceTime();
                }

                break;

            case eQuestType.STORY:
                switch (this.mSelectTab)
                {
                    case eTab.MISSION:
                        break;

                    case eTab.BATTLE:
                        // No scroll input is read during the menu, so only a forced refresh
                        // redraws the story description for the current scroll index.
                        if (this.mForceUpdateLogFlag)
                        {
                            this.mForceUpdateLogFlag = false;
                            ShowMessageStoryDesc(this.mScrollUI.ScrollIndex);
                        }
                        break;
                }

                // Each character slot i goes from status 1 to 2. A slot at 1 is waiting for its
                // texture; once the texture is read, it is set into ANM_CHARACTER_1 + i and the
                // slot is marked 2 so it is not set again. Slots at any other value are skipped.
                // orderconList must have an entry i for every slot that reaches 1.
                for (int i = 0; i < mCharacterTexReadStatus.Length; i++)
                {
                    if (mCharacterTexReadStatus[i] == 1)
                    {
                        if (nsCommon.ComDisp2dCard.ComDisp2dCardContReadCharaTex(mCharacterTexReadReq[i]))
                        {
                            int[] read_org = { 0 };
                            string file_name = Common2dData.CommonCharaTexDataGetFileName(mCharacterTexReadReq[i]);
                            int anm = mAnmList[(int)eGuiAnm.ANM_CHARACTER_1 + i];
                            int org = nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(mCharacterTexReadReq[i], 3);
                            mFlashUI.SetOtherTexture(anm, read_org, file_name);
                            mFlashUI.ReplaceImageTex(anm, (int)eCharImg.CHAR_FLASH_HYOUJI, (int)eCharImg.CHAR_FLASH_HYOUJI);
                            mFlashUI.ReplaceImageOtherTex(anm, (int)eCharImg.CHAR_FLASH_HYOUJI, org, 0);

                            // When orderconCharacterGetFlg is 0, the part found by
                            // ComDisp2dCardGetTexData with 3 gets the darker 70 tint. Otherwise
                            // CHAR_FLASH_HYOUJI gets all 255 values.
                            if (nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.orderconList[i].orderconCharacterGetFlg == 0)
                            {
                                byte[] COLOR = { 70, 70, 70, 255 };
                                mFlashUI.SetPartsColor(anm, org, COLOR);
                            }
                            else
                            {
                                byte[] COLOR = { 255, 255, 255, 255 };
                                mFlashUI.SetPartsColor(anm, (int)eCharImg.CHAR_FLASH_HYOUJI, COLOR);
                            }

                            mCharacterTexReadStatus[i] = 2;
                        }
                    }
                }

                UpdateStoryTime();

                break;
        }

        // A false ChkGMenu means the menu has closed, so control returns to main.
        if (!nsCommon.Common.ChkGMenu())
        {
            nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
            this.mUISequence = eUISequence.UISEQUENCE_MAIN;
        }
        else if (nsCommon.Common.ChkGMenuNextSceneWait())
        {
            mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
        }
    }

    /// <summary>
    /// Clears RecvResult to NOERROR first, so a wait handler that runs again does not read the same
    /// error. It then opens an OK dialog with msgId, holding MuteSEFlag true during the setup
    /// calls. It plays the warning sound after the flag is cleared and moves to
    /// UISEQUENCE_DIALOG_OK_RETURN.
    /// </summary>
    void SetErrorDialog(nsMsgEnum.MsgEnumData.eMsgNum msgId)
    {
        nsStronghold.ComStronghold.RecvResult = nsStronghold.ComStronghold.RECV_RES.ID_ST_COM_NOERROR;

        MenuDialog_Base.Instance();

        MenuDialogCommon scriptDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
        scriptDialog.MuteSEFlag = true;
        scriptDialog.Initialize();
        scriptDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        scriptDialog.AddButton(MenuDialog_Base.eButtonType.OK);
        scriptDialog.SetMessage(msgId);
        scriptDialog.MuteSEFlag = false;
        nsStronghold.ComStronghold.Sound.PlaySeWarning();
        this.mUISequence = eUISequence.UISEQUENCE_DIALOG_OK_RETURN;
    }

    /// <summary>
    /// Handles the main state by quest type: scroll and tab input, redraws on scroll change, the
    /// one-time main image load, timers, and the rank-up and story-failure checks. At the end it
    /// keeps the global menu in use while no next sequence is pending. It hands control to
    /// UpdateGlobalMenu when ChkGMenu reports the menu open.
    /// </summary>
    void UpdateMain()
    {
        // tab holds one hit id per tab, indexed by (int)eTab; the tab loops run up to eTab.MAX, so
        // eTab.MAX must not exceed 4.
        int[] tab =
        {
            4551,
            4551,
            4793,
            4551
        };

        switch (this.mQuestType)
        {
            case eQuestType.NORMAL:
                this.mGUIScroll.Update();

                // The cached mQuestStatus is compared with entry mQuestIndex of
                // ComStronghold.QuestList; any mismatch calls ChangeQuestType(NORMAL).
                if (this.mQuestStatus != nsStronghold.ComStronghold.QuestList[mQuestIndex].questStatus)
                {
                    ChangeQuestType(eQuestType.NORMAL);
                }
                break;

            case eQuestType.CHANCE:
                for (int i = 0; i < (int)eTab.MAX; i++)
                {
                    // Every touched tab plays the button sound and calls ChangeTab with its index.
                    if (this.mFlashUI.CheckClickHitPos(mAnmList[(int)eGuiAnm.ANM_TAB_TOP + i], tab[i]) == enHitState.eHIT_TOUCH)
                    {
                        nsStronghold.ComStronghold.Sound.PlaySeButton();
                        ChangeTab((eTab)i);
                    }
                }

                {
                    // The log is redrawn only when the scroll index changes or a refresh is
                    // forced. For example, if ScrollIndex goes from 2 to 3, ShowMessageLog or
                    // ShowMessageReward runs for 3. Clearing mForceUpdateLogFlag makes a forced
                    // refresh happen once.
                    int oldScrollpos = this.mScrollUI.ScrollIndex;
                    this.mScrollUI.Update();

                    if (oldScrollpos != this.mScrollUI.ScrollIndex || this.mForceUpdateLogFlag)
                    {
                        this.mForceUpdateLogFlag = false;
                        if (this.mSelectTab == eTab.LOG)
                        {
                            ShowMessageLog(this.mScrollUI.ScrollIndex);
                        }
                        else
                        {
                            ShowMessageReward(this.mScrollUI.ScrollIndex);
                        }
                    }
                }

                // Same one-time main image load as in UpdateGlobalMenu, with the same huge-boss
                // and ordinary paths.
                if (!mCharacterChanceInit)
                {
                    if (this.mIsHugeBossLog)
                    {

                        if (nsStronghold.ComStronghold.IsExistHugeBoss()
                            && nsCommon.ComAssetBundle.ComAssetBundleContReadReq
                            (nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.BOSS_PNG) + mCharacterId - 2) == 1)
                        {
                            uint hyouzi = 4665;

                            mFlashUI.ReplaceImageHide(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, false);
                            string file_name = Common2dData.CommonHugeBossTexDataGetFileName(mCharacterId);
                            mFlashUI.SetOtherTexture(mAnmList[(int)eGuiAnm.ANM_MAIN], new int[1] { 0 }, file_name);
                            mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, (218 + mCharacterId - 2), 0);

                            mCharacterChanceInit = true;
                        }
                    }
                    else
                    {
                        if (nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(mCharacterId))
                        {
                            uint hyouzi = 4558;

                            mFlashUI.ReplaceImageHide(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, false);
                            string file_name = Common2dData.CommonCharaTexDataGetFileName(mCharacterId);
                            mFlashUI.SetOtherTexture(mAnmList[(int)eGuiAnm.ANM_MAIN], new int[1] { 0 }, file_name);
                            mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eGuiAnm.ANM_MAIN], (int)hyouzi, nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(mCharacterId, 7), 0);
                            mFlashUI.SetOtherPackTextureFilter(mAnmList[(int)eGuiAnm.ANM_MAIN], 0, FilterMode.Bilinear);

                            mCharacterChanceInit = true;
                        }
                    }
                }


                if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
                {
                    if (this.mIsHugeBossLog)
                    {
                        UpdateHugeBossTime();
                        UpdateHugeBossComboTime();
                    }
                    else
                    {
                        UpdateChanceTime();
                    }
                }
                else
                {
                    UpdateChanceTime();
                }

                // mIsRankUp is read after this call's chance updates. It is cleared when the
                // rank-up state starts at step 0, so one request plays the presentation once.
                if (mIsRankUp)
                {
                    mUISequence = eUISequence.UISEQUENCE_RANKUP;
                    mSubSequence = 0;
                    mIsRankUp = false;
                }
                break;

            case eQuestType.STORY:
                // The mission tab scrolls through mGUIScroll; the battle tab uses mScrollUI and
                // redraws the story description when its index changes or a refresh is forced.
                switch (this.mSelectTab)
                {
                    case eTab.MISSION:
                        this.mGUIScroll.Update();
                        break;

                    case eTab.BATTLE:
                        {
                            int oldScrollpos = this.mScrollUI.ScrollIndex;
                            this.mScrollUI.Update();

                            if (oldScrollpos != this.mScrollUI.ScrollIndex || this.mForceUpdateLogFlag)
                            {
                                this.mForceUpdateLogFlag = false;

                                ShowMessageStoryDesc(this.mScrollUI.ScrollIndex);
                            }
                        }
                        break;
                }

                // Same character-slot loading as in UpdateGlobalMenu; a slot moves from 1 to 2
                // once its texture has been set.
                for (int i = 0; i < mCharacterTexReadStatus.Length; i++)
                {
                    if (mCharacterTexReadStatus[i] == 1)
                    {
                        if (nsCommon.ComDisp2dCard.ComDisp2dCardContReadCharaTex(mCharacterTexReadReq[i]))
                        {
                            int[] read_org = { 0 };
                            string file_name = Common2dData.CommonCharaTexDataGetFileName(mCharacterTexReadReq[i]);
                            int anm = mAnmList[(int)eGuiAnm.ANM_CHARACTER_1 + i];
                            int org = nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(mCharacterTexReadReq[i], 3);
                            mFlashUI.SetOtherTexture(anm, read_org, file_name);
                            mFlashUI.ReplaceImageTex(anm, (int)eCharImg.CHAR_FLASH_HYOUJI, (int)eCharImg.CHAR_FLASH_HYOUJI);
                            mFlashUI.ReplaceImageOtherTex(anm, (int)eCharImg.CHAR_FLASH_HYOUJI, org, 0);

                            if (nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.orderconList[i].orderconCharacterGetFlg == 0)
                            {
                                byte[] COLOR = { 70, 70, 70, 255 };
                                mFlashUI.SetPartsColor(anm, org, COLOR);
                            }
                            else
                            {
                                byte[] COLOR = { 255, 255, 255, 255 };
                                mFlashUI.SetPartsColor(anm, (int)eCharImg.CHAR_FLASH_HYOUJI, COLOR);
                            }

                            mCharacterTexReadStatus[i] = 2;
                        }
                    }
                }

                // In the story type, tab input is read after the character textures are updated.
                for (int i = 0; i < (int)eTab.MAX; i++)
                {
                    if (this.mFlashUI.CheckClickHitPos(mAnmList[(int)eGuiAnm.ANM_TAB_TOP + i], tab[i]) == enHitState.eHIT_TOUCH)
                    {
                        nsStronghold.ComStronghold.Sound.PlaySeButton();
                        ChangeTab((eTab)i);
                    }
                }

                // The story path sets up the main image with the ordinary character texture only,
                // using 4558 directly; it has no huge-boss branch and sets no filter mode.
                if (!mCharacterChanceInit)
                {
                    if (nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex(mCharacterId))
                    {
                        mFlashUI.ReplaceImageHide(mAnmList[(int)eGuiAnm.ANM_MAIN], 4558, false);
                        string file_name = Common2dData.CommonCharaTexDataGetFileName(mCharacterId);
                        mFlashUI.SetOtherTexture(mAnmList[(int)eGuiAnm.ANM_MAIN], new int[1] { 0 }, file_name);
                        mFlashUI.ReplaceImageOtherTex(mAnmList[(int)eGuiAnm.ANM_MAIN], 4558, nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData(mCharacterId, 7), 0);

                        mCharacterChanceInit = true;
                    }
                }

                UpdateStoryTime();

                // OpenStoryMissionFailureDialog is called on every call that reaches this point
                // while the mission status is failure and GetBattleInfoTimeCurrent() returns 0.
                if (nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionStatus == (short)nsStory.ComStory.STORYMISSION_STATUS.ID_STORYMISSION_STATUS_FAILURE
                    && nsStory.ComStory.GetBattleInfoTimeCurrent() == 0)
                {
                    OpenStoryMissionFailureDialog();
                }

                break;
        }

        // SetGMenuUse is skipped once a next sequence such as story or global menu has been
        // recorded.
        if (this.mNextUISequence == eNextUISequence.OFF)
        {
            nsCommon.Common.SetGMenuUse(true, StrongholdQuest.s_GMenuSceneAnother);
        }

        // An open menu disables every button and moves to UISEQUENCE_GLOBALMENU, where
        // UpdateGlobalMenu takes over until ChkGMenu turns false.
        if (nsCommon.Common.ChkGMenu())
        {
            nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
            mUISequence = eUISequence.UISEQUENCE_GLOBALMENU;
        }
    }
}
