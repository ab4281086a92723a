/*
 * Builds the quest-detail screen for the selected entry, taking one of three paths chosen by the
 * quest type: a chance battle, a regular quest from ComStronghold.QuestList, or the current story
 * mission from ComStory. ChangeQuestType first hides every animation in mAnmList and re-shows the
 * fixed frame and page counter. It then fills titles, reward text, textures and button states from
 * the shared game data, and ends by switching tabs. ChangeChance covers the non-huge-boss chance
 * case and is reached only through ChangeQuestType. The story and non-event chance paths apply the
 * same WINDOW texture swaps, so both leave that window looking alike.
 */
using UnityEngine;
using nsCommon;
using nsStronghold;
using nsMsgEnum;
using nsStory;
using nsSWF_UV_ID;

public partial class StrongholdQuestDetail {

    /// <summary>
    /// Redraws the detail panel for questType; mQuestIndex must already point at the entry to show,
    /// because the chance and quest branches index ChanceBattleList.battleList or
    /// ComStronghold.QuestList with it and do no bounds check. Everything drawn here starts hidden,
    /// so any part that no branch switches on stays invisible.
    /// </summary>
    private void
    ChangeQuestType(eQuestType questType) {
        // 全てDraw False
        for (int i = 0; i < mAnmList.Length; i++) {
            // Clearing every draw flag first is what lets each branch below switch on only its own
            // parts; anything left over from the previous quest type would otherwise stay visible.
            mFlashUI.SetDrawFlag(mAnmList[i], false);
        }

        // ここは動的変更しないOBJ
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.BG], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.WINDOW], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.TAB], true);

        // With no sorted quests the PAGE animation keeps the hidden state set above. Otherwise the
        // counter shows a 1-based position, e.g. mSortedQuestIndex 0 with mSortedQuestCount 5
        // displays 1 and 5.
        if (mSortedQuestCount > 0) {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.PAGE], true);
            mFlashUI.SetScoreNumber(
                    mScoreList[(int)eScore.SC_QUEST_CURRENT], mSortedQuestIndex + 1);
            mFlashUI.SetScoreNumber(
                    mScoreList[(int)eScore.SC_QUEST_MAX], mSortedQuestCount);

            // A single page leaves nothing to step to, so images 4410 and 4412 of PAGE are hidden;
            // with two or more they are shown again, since the flag persists across calls.
            if (mSortedQuestCount <= 1) {
                // ページの＜＞画像が動的変更できない…ので非表示にする
                mFlashUI.ReplaceImageHide(
                        mAnmList[(int)eAnmList.PAGE], 4410, true);
                mFlashUI.ReplaceImageHide(
                        mAnmList[(int)eAnmList.PAGE], 4412, true);
            } else {
                mFlashUI.ReplaceImageHide(
                        mAnmList[(int)eAnmList.PAGE], 4410, false);
                mFlashUI.ReplaceImageHide(
                        mAnmList[(int)eAnmList.PAGE], 4412, false);
            }
        }

        // Stored before any branch runs, so the new type is already recorded while the
        // branch-specific setup below executes.
        mQuestType = questType;
        ///////////////////////////////////////////////////////////////////////
        // チャンス
        if (questType == eQuestType.CHANCE) {

            // ＨＵＧＥＢＯＳＳボタン表示するかしないか
            if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS)) {

                // The huge-boss log view is taken only when the big-boss feature is open and
                // mIsHugeBossLog is set; in every other case the regular chance layout is built.
                if (mIsHugeBossLog) {
                    ChangeHugeBossBattle();
                } else {
                    ChangeChance();
                }

            } else {
                ChangeChance();
            }

            // Both chance layouts finish on the LOG tab, whichever of the two was built.
            ChangeTab(eTab.LOG);



        ///////////////////////////////////////////////////////////////////////
        // 任務
        } else if (questType != eQuestType.STORY) {
            // Any quest type other than CHANCE and STORY lands here, and the scroll position is
            // reset so a new quest's text starts at the top.
            mGUIScroll.Reset();

            // mQuestId and mQuestStatus are cached from the list entry so later message lookups
            // use this quest's id.
            mQuestId = ComStronghold.QuestList[mQuestIndex].questId;
            mQuestStatus = ComStronghold.QuestList[mQuestIndex].questStatus;

            // The four character slots belong to the story layout; they are hidden before the
            // quest's own face image is applied.
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_1], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_2], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_3], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_4], false);
            SetFaceImage(ComStronghold.QuestList[mQuestIndex].image);

            mFlashUI.PlayAnimeOnce(
                    mAnmList[(int)eAnmList.WINDOW], (short)eAnmLabel.QUEST);

            mMessage[(int)eMessage.QUEST_TITLE].SetMessage(
                    GetMsgEnumQuestName(mQuestId), 400, QUEST_TITLE_Y);
            mMessage[(int)eMessage.QUEST_TITLE].SetMsgAlign(TextAlignment.Center);
            mMessage[(int)eMessage.QUEST_TITLE].SetMsgAnchor(TextAnchor.UpperCenter);
            mMessage[(int)eMessage.QUEST_TITLE].SetMsgColor(
                    255, 255, 255);
            mMessage[(int)eMessage.QUEST_TITLE].SetDispSize(25);

            // Reward text is placed at x 103 and left-aligned, while the title above is centred on
            // x 400.
            string rewardStr = GetQuestRewardString(mQuestIndex);
            mMessage[(int)eMessage.QUEST_REWARD].SetMessage(
                    MsgEnumData.eMsgNum.MSG_QUEST_REWARD,
                    103, QUEST_REWARD_Y,
                    rewardStr);
            mMessage[(int)eMessage.QUEST_REWARD].SetMsgAlign(TextAlignment.Left);
            mMessage[(int)eMessage.QUEST_REWARD].SetMsgAnchor(TextAnchor.UpperLeft);

            mMessage[(int)eMessage.QUEST_ORDER].SetDrawFlag(false);//questとストーリークエストが共有している為

            // Shared position for the description text in all four status cases below.
            const int DISP_MSG_POS_X = 243;
            const int DISP_MSG_POS_Y = 205;

            // ここでいよいよ色ぬり
            ComStronghold.Button.SetButtonEnable(
                    mAnmList[(int)eAnmList.QUES_RECEIVE], 4539, true);
            // The receive button is enabled first; only the DONE case and the order-limit case
            // below disable it again.
            mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_RECEIVE],
                            273f, 407f);

            // Each status picks a different texture for image 4523 of the receive button: RECEIVE
            // uses 4552, COMPLETE keeps 4523, and any other status uses 4554 or 4553 depending on
            // the order limit. RECEIVE and the default case show the quest description, while
            // COMPLETE and DONE show the reward text.
            switch(ComStronghold.QuestList[mQuestIndex].questStatus) {
                case (int)eQuestStatus.RECEIVE:
                    mFlashUI.ReplaceImageTex(
                            mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4552);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    mGUIMessage.SetMessage(GetMsgEnumQuestInfo(mQuestId),
                                           DISP_MSG_POS_X, DISP_MSG_POS_Y);
                    break;
                case (int)eQuestStatus.COMPLETE:
                    mFlashUI.ReplaceImageTex(
                            mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4523);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    mGUIMessage.SetMessage(GetMsgEnumQuestReward(mQuestId),
                                           DISP_MSG_POS_X, DISP_MSG_POS_Y);
                    break;
                // DONE never sets a draw flag for the receive button, so it stays hidden from the
                // first loop and is also disabled.
                case (int)eQuestStatus.DONE:
                    ComStronghold.Button.SetButtonEnable(
                            mAnmList[(int)eAnmList.QUES_RECEIVE], 4539, false);
                    mGUIMessage.SetMessage(GetMsgEnumQuestReward(mQuestId),
                                           DISP_MSG_POS_X, DISP_MSG_POS_Y);
                    break;
                // not complete ok done
                default:
                    // Counts quests across the whole list that are in RECEIVE or COMPLETE state,
                    // i.e. already taken on; the current quest is not in either state here.
                    int max = 0;
                    for (int i = 0; i < ComStronghold.QuestList.Length; i++) {
                        if (    ComStronghold.QuestList[i].questStatus ==
                                (int)eQuestStatus.RECEIVE
                            ||  ComStronghold.QuestList[i].questStatus ==
                                (int)eQuestStatus.COMPLETE) {

                            max++;
                        }
                    }

                    // When the count reaches the system order maximum, the button shows 4554 and
                    // is disabled. For example, a maximum of 3 with 3 quests taken on blocks
                    // taking another; with 2 it shows 4553 and stays enabled.
                    if (max >= ComStronghold.GetSystemQuestOrderMax()) {
                        mFlashUI.ReplaceImageTex(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4554);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                        ComStronghold.Button.SetButtonEnable(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], 4539, false);
                    } else {
                        mFlashUI.ReplaceImageTex(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4553);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    }

                    mGUIMessage.SetMessage(GetMsgEnumQuestInfo(mQuestId),
                                           DISP_MSG_POS_X, DISP_MSG_POS_Y);
                    break;
            }

        ///////////////////////////////////////////////////////////////////////
        // ストーリーミッション
        } else {
            // Story mission data comes from the single storymissionInfo held by ComStory, not from
            // mQuestIndex.
            StoryNetStoryMissionInfoData storyMissionInfo
                = ComStory.storyNetParamStoryInfo.storymissionInfo;

            // Passing false selects the same non-event scroll texture that ChangeChance uses when
            // eventFlag is not 1.
            mScrollUI.ReplaceImageTex(false);

            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.CHANCE], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.CHANCE_2], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STORY], true);

            // Image 4563 is hidden and the WINDOW and STM images get the same replacements as the
            // non-event chance path.
            mFlashUI.ReplaceImageHide(
                    mAnmList[(int)eAnmList.WINDOW], 4563, true);

            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4593, 4580);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4506, 4570);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4507, 4571);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4508, 4572);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4509, 4564);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4499, 4565);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4500, 4566);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4598, 4567);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4599, 4568);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4596, 4569);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.STM], 4630, 4610);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.STM], 4612, 4611);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.STM], 4524, 4605);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.STM], 4525, 4606);

            // The title is looked up through the message loader from the mission id and uses the
            // same position, alignment, colour and size as the quest title.
            mMessage[(int)eMessage.QUEST_TITLE].SetMessage(
                    Common.GetMessageLoader().GetMessage(
                            ComStory.getStoryMissionTitleName(
                                    storyMissionInfo.storymissionId)),
                    400, QUEST_TITLE_Y);
            mMessage[(int)eMessage.QUEST_TITLE].SetMsgAlign(TextAlignment.Center);
            mMessage[(int)eMessage.QUEST_TITLE].SetMsgAnchor(TextAnchor.UpperCenter);
            mMessage[(int)eMessage.QUEST_TITLE].SetMsgColor(
                    255, 255, 255);
            mMessage[(int)eMessage.QUEST_TITLE].SetDispSize(25);

            // Unlike the quest path, the order-conditions line is set and therefore shown here.
            string editStr = GetStoryMissionOrderString();
            mMessage[(int)eMessage.QUEST_ORDER].SetMessage(
                    MsgEnumData.eMsgNum.MSG_QUEST_ORDER_CONDITIONS,
                    103, QUEST_ORDER_Y,
                    editStr);
            mMessage[(int)eMessage.QUEST_ORDER].SetMsgAlign(TextAlignment.Left);
            mMessage[(int)eMessage.QUEST_ORDER].SetMsgAnchor(TextAnchor.UpperLeft);

            string rewardStr = GetStoryMissionRewardString();
            mMessage[(int)eMessage.QUEST_REWARD].SetMessage(
                    MsgEnumData.eMsgNum.MSG_QUEST_REWARD,
                    103, QUEST_REWARD_Y,
                    rewardStr);
            mMessage[(int)eMessage.QUEST_REWARD].SetMsgAlign(TextAlignment.Left);
            mMessage[(int)eMessage.QUEST_REWARD].SetMsgAnchor(TextAnchor.UpperLeft);

            // While the mission is RECEIVE or COMPLETE the STM boss panel is hidden; in every
            // other state it is filled from storyBossInfo[0], so that array must hold at least one
            // entry.
            if (storyMissionInfo.storymissionStatus == (int)eStoryMissionStatus.RECEIVE
                ||  storyMissionInfo.storymissionStatus == (int)eStoryMissionStatus.COMPLETE) {
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STM], false);

            } else {
                // mCharacterChanceInit is cleared together with assigning the new mCharacterId, as
                // ChangeChance also does.
                mCharacterChanceInit = false;
                mCharacterId = (ComStory.storyNetParamBattleInfo
                        .storyBossInfo[0].cur_boss_id);

                mFlashUI.SetScoreNumber(
                        mScoreList[(int)eScore.SC_HP],
                        (int)ComStory.storyNetParamBattleInfo
                                .storyBossInfo[0].cur_boss_hp);
                mFlashUI.SetScoreNumber(
                        mScoreList[(int)eScore.SC_HP_MAX],
                        (int)ComStory.storyNetParamBattleInfo
                                .storyBossInfo[0].cur_boss_inithp);

                // The HP gauge is driven by the fraction of HP lost. For example, cur_boss_hp 250
                // of cur_boss_inithp 1000 gives 1 - 0.25 = 0.75 of the way from the STM_MAX label
                // toward STM_ZERO.
                mFlashUI.PlayPerFrameFromLabel(
                        mAnmList[(int)eAnmList.STM_HP],
                        (short)eAnmLabel.STM_MAX, (short)eAnmLabel.STM_ZERO,
                        1 - ((float)ComStory.storyNetParamBattleInfo
                                .storyBossInfo[0].cur_boss_hp /
                            (float)ComStory.storyNetParamBattleInfo
                                .storyBossInfo[0].cur_boss_inithp));

                // Ten digit sprites indexed by value, so the boss number and total used below must
                // each be 0 to 9.
                int[] numUvIdList = {
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM0,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM1,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM2,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM3,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM4,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM5,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM6,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM7,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM8,
                    (int)sprite_uv_data.eSPRITE_UV_DATA.UV_ID_QST_DTL_STY_NUM9
                };
                // Images 4619 and 4620 become the digits of the current boss number and the total;
                // boss 2 of 5 picks NUM2 and NUM5.
                mFlashUI.ReplaceImageTex(
                        mAnmList[(int)eAnmList.WINDOW],
                        4619,
                        (short)numUvIdList[(int)ComStory.storyNetParamBattleInfo
                                .storyBossInfo[0].cur_boss_number]);
                mFlashUI.ReplaceImageTex(
                        mAnmList[(int)eAnmList.WINDOW],
                        4620,
                        (short)numUvIdList[(int)ComStory.storyNetParamBattleInfo
                                .storyBossInfo[0].storytotal_bossnumber]);

                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STM], true);
            }

            // Fresh four-entry arrays, one per character slot, using QUES_CHARA_1 + i. This relies
            // on the four QUES_CHARA entries being consecutive in eAnmList.
            mCharacterTexReadStatus = new short[4];
            mCharacterTexReadReq = new int[4];
            for (int i = 0; i < mCharacterTexReadStatus.Length; i++) {
                mCharacterTexReadStatus[i] = (short)eCharacterTexReadStatus.INIT;
                mCharacterTexReadReq[i] = -1;
                // Every slot starts with image 3445 replaced by -1, no requested texture (-1) and
                // status INIT, before a matching character is searched for.
                int num = mAnmList[(int)eAnmList.QUES_CHARA_1 + i];
                mFlashUI.ReplaceImageTex(num, 3445, -1);
                // Slots beyond the number of order conditions keep INIT and -1; this continue also
                // skips the error log below for them.
                if (i >= storyMissionInfo.orderconList.Length) {
                    continue;
                }
                // Searches the character id table for the order condition's character and records
                // the table index k, not the character id itself.
                for (int k = 0; k < ComCharaIdList.m_IdData.Length; k++) {
                    if ((int)ComCharaIdList.m_IdData[k].m_CharaId ==
                            storyMissionInfo.orderconList[i].
                                    orderconCharacterId) {
                        string texName = Common2dData
                                .CommonCharaTexDataGetFileName(k);
                        // If no asset bundle holds the texture file, a warning is logged and the
                        // search continues with later table entries rather than failing the slot.
                        if (ComAssetBundle.
                               ComAssetBundleChkFileName(texName) == -1) {
                            ComDebugLog.LogWarning(texName + "  order : " +
                                storyMissionInfo.orderconList[i]
                                        .orderconCharacterId);
                            continue;
                        }
                        // The first match with an available file wins: k is recorded, the slot is
                        // marked NORMAL_REQ, and the search stops.
                        mCharacterTexReadReq[i] = k;
                        mCharacterTexReadStatus[i] =
                                (short)eCharacterTexReadStatus.NORMAL_REQ;
                        break;
                    }
                }
                // Still INIT here means no table entry matched with a loadable texture, so the
                // slot keeps no request.
                if (mCharacterTexReadStatus[i] ==
                        (short)eCharacterTexReadStatus.INIT) {

                    ComDebugLog.LogError("not face file");
                }
            }

            // ここでいよいよ色ぬり
            switch (storyMissionInfo.storymissionStatus) {
                // An undetermined mission shows the result panel, the fail mark and an enabled
                // small-get button at x 288.
                case (int)eStoryMissionStatus.UNDETERMINATION:
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STM_RESULT], true);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_SMALLGET], true);
                    mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_SMALLGET],
                                    288f, 407f);
                    ComStronghold.Button.SetButtonEnable(
                            mAnmList[(int)eAnmList.QUES_SMALLGET], 4539, true);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STM_RESULT_FAIL_MARK], true);

                    break;
                // For ORDER_OK the receive button appears, with image 4523 unchanged, only while
                // the reward status is still undetermined; otherwise it stays hidden.
                case (int)eStoryMissionStatus.ORDER_OK:
                    if(storyMissionInfo.rewardStatus ==
                            (int)eStoryMissionRewardStatus.UNDETERMINATION) {
                        mFlashUI.ReplaceImageTex(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4523);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                        ComStronghold.Button.SetButtonEnable(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], true);

                        mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_RECEIVE],
                                        273f, 407f);
                    }
                    break;
                // A received reward shows texture 4614 on the receive button and enables it.
                case (int)eStoryMissionStatus.REWARD_GET:
                    mFlashUI.ReplaceImageTex(
                            mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4614);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    ComStronghold.Button.SetButtonEnable(
                            mAnmList[(int)eAnmList.QUES_RECEIVE], true);

                    mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_RECEIVE],
                                    273f,
                                    407f);
                    break;
                // Both statuses show texture 4613, but only REWARD_NG leaves the button enabled;
                // NG disables it.
                case (int)eStoryMissionStatus.REWARD_NG:
                case (int)eStoryMissionStatus.NG:
                    mFlashUI.ReplaceImageTex(
                            mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4613);
                    mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_RECEIVE],
                                    273f,
                                    407f);
                    // NG is also the status that opens the failure dialog at the end of this
                    // method.
                    if (storyMissionInfo.storymissionStatus ==
                            (int)eStoryMissionStatus.REWARD_NG) {
                        ComStronghold.Button.SetButtonEnable(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    } else {
                        ComStronghold.Button.SetButtonEnable(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], false);
                    }

                    break;
                default:
                    // allOrderDone stays true only if every order condition has a non-zero get
                    // flag; an empty condition list also counts as all done.
                    bool allOrderDone = true;
                    for (int i = 0;
                            i < storyMissionInfo.orderconList.Length; i++) {

                        if (storyMissionInfo.orderconList[i].
                                orderconCharacterGetFlg != 0) {

                            continue;
                        }
                        allOrderDone = false;
                        break;
                    }
                    // All conditions met shows 4553 with the button enabled; otherwise 4627 with
                    // the button disabled. In both cases the button moves to x 273.
                    if (allOrderDone) {
                        mFlashUI.ReplaceImageTex(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4553);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                        ComStronghold.Button.SetButtonEnable(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                    } else {
                        mFlashUI.ReplaceImageTex(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4627);
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
                        ComStronghold.Button.SetButtonEnable(
                                mAnmList[(int)eAnmList.QUES_RECEIVE], false);
                    }

                    mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_RECEIVE],
                                    273f, 407f);

                    break;
            }

            // Time display and tab switch run after the button setup, so the mission tab opens
            // with its final state.
            UpdateStoryTime();

            ChangeTab(eTab.MISSION);

            // The failure dialog is opened last, over a panel that is already fully built.
            if (storyMissionInfo.storymissionStatus ==
                    (int)eStoryMissionStatus.NG) {

                OpenStoryMissionFailureDialog();
            }
        }
    }

    /// <summary>
    /// Builds the regular chance-battle layout for battleList[mQuestIndex]: textures, the leader's
    /// character, HP gauge, time, title, status text and button states. The huge-boss buttons are
    /// set up at the end when that feature is open.
    /// </summary>
    private void
    ChangeChance() {
        ComDebugLog.Log("ChangeChance");

        // チャンスバトルの情報を取得して利用
        ChanceBattleData chance =
                ComStronghold.ChanceBattleList.battleList[mQuestIndex];
        // Only an eventFlag of exactly 1 selects the event look; any other value uses the normal
        // one.
        bool isEvent = (chance.eventFlag == 1);

        mScrollUI.ReplaceImageTex(isEvent);
        // LOG and HUGEBOSS are hidden and disabled up front; the block at the end of this method
        // turns them back on only when their conditions hold.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS)) {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.LOG], false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.LOG], false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.HUGEBOSS], false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.HUGEBOSS], false);
        }

        // Image 4563 is shown for events and hidden otherwise.
        mFlashUI.ReplaceImageHide(mAnmList[(int)eAnmList.WINDOW],
                4563,    !isEvent);

        // The event branch maps most images onto themselves, restoring their base textures after
        // an earlier normal or story layout replaced them. Only CHANCE_2's 4524 and 4525 change,
        // to 4526 and 4527.
        if (isEvent) {
            // EVENT画像
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4593, 4593);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4506, 4506);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4507, 4507);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4508, 4508);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4509, 4509);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4499, 4499);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4500, 4500);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4598, 4598);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4599, 4599);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4596, 4596);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4630, 4630);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4612, 4612);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4524, 4524);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4525, 4525);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4630, 4630);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4612, 4612);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4524, 4526);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4525, 4527);

        } else {

            // 通常
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4593, 4580);
            // Normal textures: the WINDOW list matches the story path, while CHANCE and CHANCE_2
            // get their own 457x textures for 4524 and 4525.
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4506, 4570);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4507, 4571);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4508, 4572);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4509, 4564);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4499, 4565);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4500, 4566);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4598, 4567);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4599, 4568);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.WINDOW], 4596, 4569);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4630, 4610);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4612, 4611);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4524, 4579);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE], 4525, 4576);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4630, 4610);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4612, 4611);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4524, 4577);
            mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.CHANCE_2], 4525, 4578);
        }


        // The story panels STORY and STM are hidden because the chance layout reuses the same
        // window.
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnmList.WINDOW],
                (short)eAnmLabel.CHANCE);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.CHANCE], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.CHANCE_2], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STORY], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STM], false);

        // The HP gauge and both action buttons start visible; the status switch further down hides
        // them again for some statuses.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.STM_HP], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE2], true);

        // Character slots are story-only and stay hidden here.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_1], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_2], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_3], false);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_CHARA_4], false);

        // Only image 4518 of the fuel button changes, to 4516, 4517 or back to 4518 by fuel type;
        // any other mFuelType leaves it as it was.
        switch (mFuelType) {
            case eFuelType.FUEL_1:
                mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.QUES_FUEL], 4518, 4516); // ボタン黒枠
                break;

            case eFuelType.FUEL_2:
                mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.QUES_FUEL], 4518, 4517); // ボタン黒枠
                break;

            case eFuelType.FUEL_3:
                mFlashUI.ReplaceImageTex( mAnmList[(int)eAnmList.QUES_FUEL], 4518, 4518); // ボタン黒枠
                break;
        }


        // The character shown is the battle leader's, read from its parameter card.
        mChanceBattleId = chance.id;
        nsCommon.Param2Card card = Param2Common.Param2CommonGetParamCard(
                (int)ComStronghold.ChanceBattleInfo.leaderId);
        mCharacterId = card.GetParam((int)eCharacterId._id_chara_id);

        // 進化設定を取得して進化した面を表示
        if (card.GetParam((int)eCharacterId._id_card_evo_switch) > 0) {
            // A positive evolution switch replaces the base character id with the evolved one,
            // chosen from the switch value and the leader's level.
            mCharacterId = ComCharaIdList.ComCharaTexEvoGetCharaId(
                                card.GetParam(
                                    (int)eCharacterId._id_card_evo_switch),
                                ComStronghold.ChanceBattleInfo.leaderLevel);
        }

        // Cleared together with the new mCharacterId, as in the story branch.
        mCharacterChanceInit = false;
        mFlashUI.ReplaceImageHide(mAnmList[(int)eAnmList.WINDOW], 4558);
        mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_RECEIVE],
                        273f, 407f);

        // First pass over the buttons by status: NOT_BEAT shows an enabled receive button, KILL
        // disables the small-get, fuel and receive buttons, and every other status shows an
        // enabled small-get button while hiding fuel and disabling receive.
        if (chance.status == (int)eChanceStatus.NOT_BEAT) {
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_SMALLGET], 4539, false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_FUEL], 4550, false);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_RECEIVE], true);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_RECEIVE], 4539, true);
            mFlashUI.ReplaceImageTex(mAnmList[(int)eAnmList.QUES_RECEIVE], 4523, 4523); // ボタン黒枠
        } else if(chance.status == (int)eChanceStatus.KILL) {
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_SMALLGET], 4539, false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_FUEL], 4550, false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_RECEIVE], 4539, false);
        } else {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_SMALLGET], true);
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_FUEL], false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_RECEIVE], 4539, false);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_SMALLGET], 4539, true);
            ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_FUEL], 4550, false);
        }

        // The gauge uses the fraction of HP lost. For example, currentHP 300 of initHP 1200 gives
        // 1 - 0.25 = 0.75 between STM_MAX and STM_ZERO.
        mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnmList.STM_HP],
                (short)eAnmLabel.STM_MAX, (short)eAnmLabel.STM_ZERO,
                         1 - ((float)chance.currentHP / (float)chance.initHP));

        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_HP],
                                (long)chance.currentHP);
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_HP_MAX],
                                (long)chance.initHP);

        // The remaining time is refreshed before the title and status texts are set.
        UpdateChanceTime();

        // The default name is column 0 of the area's row; areas 1 and 50 are replaced below by
        // headquarters names.
        string areaName =
            nsMAP_PARAM.AreaNameImport.m_AreaNameStr[
                    ComStronghold.ChanceBattleInfo.areaId, 0];
        // Which of the two areas counts as the player's own headquarters depends on nationality:
        // for eEAST area 1 is own and 50 is enemy, and for any other nationality it is the
        // reverse.
        if (ComStronghold.ChanceBattleInfo.areaId == 1) {
            if (ComUser.ComUserGetNationality() == eNationality.eEAST) {
                areaName = Common.GetMessageLoader().GetMessage(
                                    MsgEnumData.eMsgNum.MSG_AREA_HEADQUATER);
            } else {
                areaName = Common.GetMessageLoader().GetMessage(
                                    MsgEnumData.eMsgNum.MSG_AREA_ENEMY_HEADQUATER);
            }
        } else if (ComStronghold.ChanceBattleInfo.areaId == 50) {
            if (ComUser.ComUserGetNationality() == eNationality.eEAST) {
                areaName = Common.GetMessageLoader().GetMessage(
                                    MsgEnumData.eMsgNum.MSG_AREA_ENEMY_HEADQUATER);
            } else {
                areaName = Common.GetMessageLoader().GetMessage(
                                    MsgEnumData.eMsgNum.MSG_AREA_HEADQUATER);
            }
        }

        // The title combines the area name with the battle name through the chance-battle title
        // message.
        mMessage[(int)eMessage.STM_CHANCE_TITLE].SetMessage(
                MsgEnumData.eMsgNum.MSG_QUEST_TITLE_CHANCE_BATTLE,
                400, CHANCE_TITLE_Y, areaName, chance.name);
        // 空は邪魔なので消しておく
        mMessage[(int)eMessage.QUEST_ORDER].SetDrawFlag(false);

        // ボタンの表示切り替え
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnmList.QUES_ACTIVE2], 4535, 4534);
        // Both action buttons default to their inactive textures (4534 and 4536) and are disabled;
        // only the LICENSSE_JOIN case re-enables them.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnmList.QUES_ACTIVE], 4535, 4536);

        // Image 4548 is the button area toggled here and again in the LICENSSE_JOIN case.
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_ACTIVE2], 4548, false);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_ACTIVE], 4548, false);

        // Small-get sits at x 340 in this layout, against x 288 in the story layout.
        mFlashUI.SetPos(mAnmList[(int)eAnmList.QUES_SMALLGET],
                        340f, 407f);

        // チャンス状況に応じてボタンを調整
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_SMALLGET], true);
        // These three are shown by default, and NOT_BEAT and KILL hide them again in the switch
        // below.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE], true);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE2], true);

        // Chooses the status line and final button visibility. A status not listed here leaves the
        // status message as it was and keeps the defaults set above.
        switch (chance.status) {
            case (int)eChanceStatus.NOT_BEAT:// 何もしていない
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_SMALLGET], false);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE], false);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE2], false);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_SMALLGET], 4539, false);

                mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                        MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_KILL,
                        400, CHANCE_STATUS_Y);

                break;

            // With helpFlag 1 the join button (ACTIVE2) is enabled. The ACTIVE button is enabled
            // only for a player who has joined a division with more than one member; e.g. a
            // division of 1 leaves it disabled.
            case (int)eChanceStatus.LICENSSE_JOIN:// サポートバトル参加権
                if (ComStronghold.ChanceBattleInfo.helpFlag == 1) {
                    mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                            MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_JOIN,
                            400, CHANCE_STATUS_Y);

                    mFlashUI.ReplaceImageTex(mAnmList[(int)eAnmList.QUES_ACTIVE2], 4535, 4535);
                    ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_ACTIVE2], 4548, true);

                    // The division test needs both the JOIN state and memberNum above 1, because a
                    // lone member would have no one else to call on.
                    if (ComDivision.GetMyDivisionJoinState() ==
                            ComDivision.eDivState.JOIN &&
                        ComDivision.NetGetUserDivision.memberNum > 1) {

                        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnmList.QUES_ACTIVE], 4535, 4537);
                        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_ACTIVE],
                                               4548,
                                               true);
                    }
                } else {

                    mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                            MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_HELP,
                            400, CHANCE_STATUS_Y);

                }
                break;

            // Both empty-help-count statuses share the same status message.
            case (int)eChanceStatus.HELPCOUNT_EMPTY://サポートカード撃っちゃっただけ
            case (int)eChanceStatus.HELPCOUNT_EMPTY_DONE_POSSIBLE:
                mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                        MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_HELP_JOIN,
                        400, CHANCE_STATUS_Y);

                break;

            case (int)eChanceStatus.NOT_SUPPORT_SELL://救援バトルの購入カードをシステムが購入して空っぽ
                mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                        MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_INIT,
                        400, CHANCE_STATUS_Y);

                break;

            case (int)eChanceStatus.SUPPORT_EMPTY://友達が購入して空っぽ
                mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                        MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_HELP_INIT,
                        400, CHANCE_STATUS_Y,
                        ComStronghold.ChanceBattleInfo.reqUserName);

                break;

            case (int)eChanceStatus.SUPPORT_EMPTY_DONE_POSSIBLE://友達が撃っちゃった
                mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                        MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_HELP_INIT,
                        400, CHANCE_STATUS_Y,
                        ComStronghold.ChanceBattleInfo.reqUserName);

                break;

            // KILL hides and disables the same buttons as NOT_BEAT and shows the same status
            // message.
            case (int)eChanceStatus.KILL://討伐
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_SMALLGET], false);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE], false);
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.QUES_ACTIVE2], false);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.QUES_SMALLGET], 4539, false);

                mMessage[(int)eMessage.STM_CHANCE_STATUS].SetMessage(
                        MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_KILL,
                        400, CHANCE_STATUS_Y);
                break;
        }


        // ＨＵＧＥＢＯＳＳボタン表示するかしないか
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS)) {// 表示する
            // 続きから死んでいたらもう一回
            if (ComStronghold.ChanceBattleNew &&
                ComStronghold.ContinuationChanceBattleId != -1 &&
                ComStronghold.GetChanceBattleInfoTimeCurrent() > 0) {

                // The LOG button comes back only when the battle is new, a continuation battle id
                // is set (not -1) and time is still left.
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.LOG], true);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.LOG], true);
            }


            // 実装されているかどうか調べて表示出し分け
            if (ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) >
                    0) {// 開催

                // When the huge boss (index 0) has time left, its button is shown and enabled.
                // Otherwise, if IsCoverHugeBoss returns false, the button is shown but disabled,
                // and its 4539 area is registered to call OnAppearBoss. In any other case it stays
                // hidden from the start of this method.
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.HUGEBOSS], true);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.HUGEBOSS], true);
            } else if (ComStronghold.IsCoverHugeBoss() == false) {// 未実装

                // Registers image 4539 of the HUGEBOSS animation with OnAppearBoss as its
                // callback, so that area is handled by OnAppearBoss even though the button itself
                // is disabled just below.
                ComStronghold.Button.AddButtonIndex(
                        mAnmList[(int)eAnmList.HUGEBOSS], 4539,
                        new StrongholdButton.ButtonIndexDelegate(
                                OnAppearBoss),
                        1, 26,
                        CHANCE_MESSAGE_INFO_HEIGHT,
                        28,
                        29
                );

                // Shown but disabled, so the button is visible without acting as the normal
                // enabled huge-boss button.
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnmList.HUGEBOSS], true);
                ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnmList.HUGEBOSS], false);
            }
        }
    }
}
