/*
 * Fills and refreshes the quest-detail screen for three kinds of content: the huge-boss battle,
 * the emergency (chance) battle, and the story mission. All of it works through mFlashUI on the
 * shared mAnmList, mScoreList and mMessage slots, using boss data from ComStronghold and mission
 * data from ComStory. ChangeHugeBossBattle sets up the whole huge-boss panel and calls
 * UpdateHugeBossTime and UpdateHugeBossComboTime partway through, then overrides some of the
 * visibility they set. The Update*Time methods write hours and minutes into scores 4 and 3, or a
 * placeholder mark when no clock is running. ChangeTab records mSelectTab, highlights one of
 * animations 2–5, and reconfigures mScrollUI before filling rows. ShowMessageReward clears the log
 * rows and then picks the huge-boss or event reward listing.
 */
using System;
using UnityEngine;
using nsMsgEnum;
using nsStronghold;
using nsStory;
using nsCommon;
using nsGUI;

/*
 * 拠点イベント・緊急事態・拠点ストーリーの詳細
 * date 2014/03/07
 */
public partial class StrongholdQuestDetail {
    /// <summary>
    /// Builds the full huge-boss panel. It resets textures on animations 1–3 and picks the status
    /// animation on 1. It sets panel visibility, the fuel texture, mHugeBossBattleId, the character
    /// fields and the HP gauge, then refreshes both clocks. Last it writes the title and status
    /// messages. Unlike the two Update methods, it does not check the list entry for null.
    /// </summary>
    private void ChangeHugeBossBattle()
    {
        ComDebugLog.Log("ChangeHugeBossBattle");

        int hugeBossTableId = 0; //ダミー
        // Only entry 0 is read. The same hugeBossTableId is passed to GetHugeBossComboRemainTime
        // below, so both reads describe one boss.
        HugeBossInfo hugeBossInfo = ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossTableId];

        //テクスチャ差し替え
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0011,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0011);

        // Every call in this run passes the same label as both arguments. Later calls pair
        // different labels, such as the animation 3 entries and the fuel switch.
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0046,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0046);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0047,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0047);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0036,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0036);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0037,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0037);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0023,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0023);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0024,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0024);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0028,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0028);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0029,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0029);
        mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0026,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0026);

        mFlashUI.ReplaceImageTex(mAnmList[2], (int)StrongholdFlashLabel.eFlash.LABEL_0048,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0048);
        mFlashUI.ReplaceImageTex(mAnmList[2], (int)StrongholdFlashLabel.eFlash.LABEL_0030,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0030);
        mFlashUI.ReplaceImageTex(mAnmList[2], (int)StrongholdFlashLabel.eFlash.LABEL_0006,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0006);
        mFlashUI.ReplaceImageTex(mAnmList[2], (int)StrongholdFlashLabel.eFlash.LABEL_0007,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0007);

        mFlashUI.ReplaceImageTex(mAnmList[3], (int)StrongholdFlashLabel.eFlash.LABEL_0048,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0048);
        mFlashUI.ReplaceImageTex(mAnmList[3], (int)StrongholdFlashLabel.eFlash.LABEL_0030,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0030);
        // Animation 3 differs from animation 2 only here: labels 0006 and 0007 are paired with
        // 0018 and 0019 instead of with themselves.
        mFlashUI.ReplaceImageTex(mAnmList[3], (int)StrongholdFlashLabel.eFlash.LABEL_0006,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0018);
        mFlashUI.ReplaceImageTex(mAnmList[3], (int)StrongholdFlashLabel.eFlash.LABEL_0007,
                                  (int)StrongholdFlashLabel.eFlash.LABEL_0019);

        // This value decides the animation below while the boss is still appearing.
        // UpdateHugeBossComboTime reads it again and applies the same zero test.
        int likeRemainTime = ComStronghold.GetHugeBossComboRemainTime(hugeBossTableId);
        
        //ラベル差し替え 出現時間が0の時(ダメージを与えていても)
        if (hugeBossInfo.hugeBossAppearRemainTime <= 0)
        {
            //戦闘判定
            if(ComStronghold.IsDefeatHugeBoss()
               || ComStronghold.IsCoverHugeBoss()
            )
            {
                 // Appear time has run out (zero or below) and the boss is defeated or covered.
                 mFlashUI.PlayAnimeOnce(mAnmList[1], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0016);
            }
            else{
                // Appear time has run out and the boss is neither defeated nor covered.
                mFlashUI.PlayAnimeOnce(mAnmList[1], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0013);
            }
        }
        else
        {
            //制限時間があるとき
            if (likeRemainTime == 0
                || ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) == 0)
            {
                // The boss is still appearing, but either the combo time or the battle clock is 0.
                // UpdateHugeBossComboTime plays the same ANIME_0017 under the same test, so the
                // two calls agree.
                mFlashUI.PlayAnimeOnce(mAnmList[1], (short)(StrongholdFlashLabel.eFlash.LABEL_ANIME_0017));
            }
            else
            {
                // Both timers are running. UpdateHugeBossComboTime replays ANIME_0012 only when
                // the combo count is non-zero.
                mFlashUI.PlayAnimeOnce(mAnmList[1], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0012);
            }
        }



        // Animations 2 and 3 are shown and 4 and 5 hidden. ChangeTab later plays ANIME_0002/0003
        // on these same four to mark the selected tab.
        mFlashUI.SetDrawFlag(mAnmList[2], true);
        mFlashUI.SetDrawFlag(mAnmList[3], true);
        mFlashUI.SetDrawFlag(mAnmList[4], false);
        mFlashUI.SetDrawFlag(mAnmList[5], false);


        // Gauge 11 and animations 9 and 10 are made visible here. Further down, 9 and 10 are
        // hidden again, and UpdateHugeBossTime hides 11 when the battle clock is 0 or the appear
        // time is over.
        mFlashUI.SetDrawFlag(mAnmList[ 11 ],		true);
        mFlashUI.SetDrawFlag(mAnmList[ 9 ],		true);
        mFlashUI.SetDrawFlag(mAnmList[ 10 ],		true);

        // Animations 14–17 start hidden. The MISSION tab turns them on and the BATTLE tab turns
        // them off.
        mFlashUI.SetDrawFlag(mAnmList[ 14 ],		false);
        mFlashUI.SetDrawFlag(mAnmList[ 15 ],		false);
        mFlashUI.SetDrawFlag(mAnmList[ 16 ],		false);
        mFlashUI.SetDrawFlag(mAnmList[ 17 ],		false);

        // Only these three fuel values retexture LABEL_0022 on animation 7; any other value leaves
        // it untouched. Animation 7 is hidden and its button disabled a few steps later in this
        // method.
        switch(mFuelType) {
        case eFuelType.FUEL_1:		//	気楽に挑む
            mFlashUI.ReplaceImageTex( mAnmList[ 7 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0022,
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0020 );
            break;
        case eFuelType.FUEL_2:		//	まずまず勝負
            mFlashUI.ReplaceImageTex( mAnmList[ 7 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0022,
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0021 );
            break;
        case eFuelType.FUEL_3:		//	定時に帰る
            mFlashUI.ReplaceImageTex( mAnmList[ 7 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0022,
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0022 );
            break;
        }

        // Copied from the boss entry into a field, so other members of the class can read the
        // battle id after this method returns.
        mHugeBossBattleId = hugeBossInfo.hugeBossBattleId;

        //キャラ
        //討伐できていたらシルエットに変更
        if (ComStronghold.IsCoverHugeBoss() || ComStronghold.IsDefeatHugeBoss())
        {
            // For a defeated or covered boss, mCharacterChanceInit is set true, mCharacterId
            // becomes 0, and the LABEL_0055 image on animation 1 is given LABEL_0052.
            mCharacterChanceInit = true;
            mCharacterId = 0;
            mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0055,
                                      (int)StrongholdFlashLabel.eFlash.LABEL_0052);
        }
        else
        {
            // For a boss still in play, the boss picture id becomes mCharacterId and
            // mCharacterChanceInit is set false.
            mCharacterId = 
                hugeBossInfo.hugeBossPictureId;
            mCharacterChanceInit = false;

            mFlashUI.ReplaceImageHide(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0055);
        }
        //顔画像
        mFlashUI.ReplaceImageHide(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0055);

        // Button 8 is shown and enabled here, while 7, 20 and 21 are hidden and disabled.
        // SetButtonEnable is called both with and without a label argument.
        mFlashUI.SetDrawFlag(mAnmList[8], true);
        ComStronghold.Button.SetButtonEnable(mAnmList[8], (int)StrongholdFlashLabel.eFlash.LABEL_0042, true);
        mFlashUI.SetDrawFlag(mAnmList[7], false);
        ComStronghold.Button.SetButtonEnable(mAnmList[7], (int)StrongholdFlashLabel.eFlash.LABEL_0002, false);
        mFlashUI.SetDrawFlag(mAnmList[20], false);
        ComStronghold.Button.SetButtonEnable(mAnmList[20], false);
        mFlashUI.SetDrawFlag(mAnmList[21], false);
        ComStronghold.Button.SetButtonEnable(mAnmList[21], false);

        // Plays the gauge between ANIME_0002 and ANIME_0003 at the fraction of HP lost. For
        // example, with current HP 250 and initial HP 1000 the position is 1 - 0.25 = 0.75.
        mFlashUI.PlayPerFrameFromLabel( mAnmList[ 11 ],
                                         (int)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002,
                                         (int)StrongholdFlashLabel.eFlash.LABEL_ANIME_0003,
                                         1.0f - ( (float)hugeBossInfo.hugeBossCurtHp / (float)hugeBossInfo.hugeBossInitHp ) );
        // Score 0 receives current HP and score 2 initial HP. Both are hidden again by the
        // UpdateHugeBossTime call below when the battle clock is 0 or the appear time has run out.
        mFlashUI.SetScoreNumber( mScoreList[ 0 ], (long)hugeBossInfo.hugeBossCurtHp );
        mFlashUI.SetScoreNumber( mScoreList[ 2 ], (long)hugeBossInfo.hugeBossInitHp );


        //残り時間
        UpdateHugeBossTime();
        //挑発時間
        UpdateHugeBossComboTime();

        //名称 「○○の偵察」
        mMessage[0].SetMessage(
            MsgEnumData.eMsgNum.MSG_QUEST_TITLE_NORMAL,
             400,
            CHANCE_TITLE_Y,
             hugeBossInfo.eventName
        );

        // Message 2 is hidden, and the LABEL_0044 buttons on 9 and 10 are disabled before those
        // animations are hidden.
        mMessage[2].SetDrawFlag(false);
        ComStronghold.Button.SetButtonEnable(mAnmList[10], 
                                              (int)StrongholdFlashLabel.eFlash.LABEL_0044, false);
        ComStronghold.Button.SetButtonEnable(mAnmList[9], 
                                              (int)StrongholdFlashLabel.eFlash.LABEL_0044, false);
        // This runs after UpdateHugeBossTime, so animation 8 ends up drawn even where that call
        // hid it. Its button keeps whatever enabled state that call left.
        mFlashUI.SetPos(mAnmList[8], 257,407);
        mFlashUI.SetDrawFlag(mAnmList[8], true);

        mFlashUI.SetDrawFlag(mAnmList[9], false);
        mFlashUI.SetDrawFlag(mAnmList[10], false);
        // The status line reads MSG_CHANCE_BATTLE_STATUS_INIT when the reward list is empty.
        // Otherwise it depends on the two tests below.
        if (hugeBossInfo.hugeBossDefeatRewardList.Length == 0)
        {
            //討伐報酬がなし
            mMessage[1].SetMessage(
                MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_INIT,
             400,
                CHANCE_STATUS_Y
            );
        }
        else
        {
            // Only the first reward's part name is compared. string.CompareTo is a
            // culture-sensitive comparison, and a null part name on that reward throws a
            // NullReferenceException here.
            bool hugeBossPartsNameEquals =
                (hugeBossInfo.hugeBossDefeatRewardList[0].hugeBossPartsName.CompareTo(
                    hugeBossInfo.hugeBossPartsName) ==
                 0
                );

            bool hugeBossInitHugeBossCurtHuEquals = hugeBossInfo.hugeBossInitHp == hugeBossInfo.hugeBossCurtHp;
            // Shows the INIT status when no boss exists, or when the boss is untouched (current HP
            // equals initial HP) and its current part matches the first reward's part. Any other
            // case names the current target part.
            if (!ComStronghold.IsExistHugeBoss()
                || (hugeBossInitHugeBossCurtHuEquals && hugeBossPartsNameEquals)
            )
            {
                mMessage[1].SetMessage(
                    MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_INIT,
             400,
                    CHANCE_STATUS_Y
                    );
            }
            else
            {
                mMessage[1].SetMessage(
                    MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_STATUS_TARGET_PARTS,
             400,
                    CHANCE_STATUS_Y,
                    hugeBossInfo.hugeBossPartsName
                );
            }
        }
    }
    /// <summary>
    /// Puts the face illustration for a 1-based character id into LABEL_0049 on animation 1. It
    /// does this by attaching a face texture pack and then pointing that label at the matching
    /// entry.
    /// </summary>
    private void SetFaceImage(int _chara_id) {
        // Holds 80 entries, ILLUST_0000 to ILLUST_0079, indexed by id minus one.
        int[] iTbl = { 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0000, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0001, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0002, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0003, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0004, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0005, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0006, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0007, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0008, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0009, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0010, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0011, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0012, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0013, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0014, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0015, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0016, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0017, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0018, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0019, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0020, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0021, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0022, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0023, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0024, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0025, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0026, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0027, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0028, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0029, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0030, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0031, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0032, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0033, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0034, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0035, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0036, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0037, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0038, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0039, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0040, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0041, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0042, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0043, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0044, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0045, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0046, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0047, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0048, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0049, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0050, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0051, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0052, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0053, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0054, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0055, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0056, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0057, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0058, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0059, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0060, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0061, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0062, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0063, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0064, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0065, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0066, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0067, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0068, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0069, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0070, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0071, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0072, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0073, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0074, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0075, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0076, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0077, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0078, 
            (int)StrongholdFlashLabel.eFlash.LABEL_ILLUST_0079, 
        };

        // Id 1 maps to index 0. Ids of 0 or below are clamped to index 0, so they show the same
        // face as id 1. Ids above 80 index past the table and throw IndexOutOfRangeException.
        int chara_no = _chara_id - 1;
        if ( chara_no < 0 ) chara_no = 0;

        // The face pack is attached to animation 1 before the replacement below, which draws from
        // it.
        mFlashUI.SetOtherTexture( mAnmList[ 1 ], new int[ 1 ], 
                                   "qst_dtl_face00_pack" );

        mFlashUI.ReplaceImageOtherTex( mAnmList[ 1 ],
                                        (int)StrongholdFlashLabel.eFlash.LABEL_0049,
                                        iTbl[ chara_no ],
                                        0 );
    }
    /// <summary>
    /// Quest messages are laid out four enum values per quest, starting at MSG_QUES_NAME001. The
    /// name is at offset 0 of each block, so quest 3 gives MSG_QUES_NAME001 + 8.
    /// </summary>
    private MsgEnumData_Quest.eMsgNum GetMsgEnumQuestName( int questId ) {
        return ( MsgEnumData_Quest.eMsgNum )( ( int )MsgEnumData_Quest.eMsgNum.MSG_QUES_NAME001 + ( questId - 1 ) * 4 );
    }
    /// <summary>
    /// The info message sits at offset 1 of the quest's block; quest 3 gives MSG_QUES_NAME001 + 9.
    /// </summary>
    private MsgEnumData_Quest.eMsgNum GetMsgEnumQuestInfo( int questId ) {
        return ( MsgEnumData_Quest.eMsgNum )( ( int )MsgEnumData_Quest.eMsgNum.MSG_QUES_NAME001 + 1 + ( questId - 1 ) * 4 );
    }
    /// <summary>
    /// The reward message sits at offset 2 of the quest's block; quest 3 gives MSG_QUES_NAME001 +
    /// 10. Offset 3 of each block is not used here.
    /// </summary>
    private MsgEnumData_Quest.eMsgNum GetMsgEnumQuestReward( int questId ) {
        return ( MsgEnumData_Quest.eMsgNum )( ( int )MsgEnumData_Quest.eMsgNum.MSG_QUES_NAME001 + 2 + ( questId - 1 ) * 4 );
    }
    /// <summary>
    /// Updates the hour and minute scores for the emergency battle. Once anyone has joined, or the
    /// clock reads 0, the placeholder mark is shown instead of digits.
    /// </summary>
    private void UpdateChanceTime() {
        // The time is shown only while no one has joined and the clock is non-zero. Every other
        // case takes the placeholder branch.
        if( ComStronghold.ChanceBattleInfo.joinNumber > 0 || ComStronghold.GetChanceBattleInfoTimeCurrent() == 0 ) {
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], 0, 13 );	// :
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], 0, 13 );	// :
            // Within this branch, a join count of 0 means the clock is at 0. In that case
            // animations 7–10 are hidden and their buttons disabled.
            if( ComStronghold.ChanceBattleInfo.joinNumber == 0 ) {
                // 緊急事態開始前に討伐イン
                mFlashUI.SetDrawFlag( mAnmList[ 8 ], false );
                mFlashUI.SetDrawFlag( mAnmList[ 7 ], false );

                mFlashUI.SetDrawFlag( mAnmList[ 10 ], false );
                mFlashUI.SetDrawFlag( mAnmList[ 9 ], false );
                ComStronghold.Button.SetButtonEnable( 
                    mAnmList[ 8 ], false );
                ComStronghold.Button.SetButtonEnable( 
                    mAnmList[ 7 ], false );
                ComStronghold.Button.SetButtonEnable( 
                    mAnmList[ 10 ], false );
                ComStronghold.Button.SetButtonEnable( 
                    mAnmList[ 9 ], false );
            }
        }
        else {
            // 戦闘中なら時間で残り時間
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], (ComStronghold.GetChanceBattleInfoTimeCurrent() / 60) % 60 + 1, 0 );	// 分
            // Minutes are rounded up within the hour. For 3725 seconds, minutes are (62 % 60) + 1
            // = 3 and hours are 3725 / 3600 = 1, which displays 1 and 3. An exact 3600 shows 1
            // hour and 1 minute.
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], (ComStronghold.GetChanceBattleInfoTimeCurrent() / 3600), 0 );			// 時
        }
    }
    /// <summary>
    /// Updates the huge-boss hour and minute scores, or hides the battle widgets once the battle is
    /// over. It returns at once when entry 0 is null.
    /// </summary>
    private void UpdateHugeBossTime() {
        int hugeBossTableId = 0; //ダミー
        HugeBossInfo hugeBossInfo = ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossTableId];

        if (hugeBossInfo == null) return;
        // Either a zero battle clock or an expired appear time (zero or below) counts as over.
        // Both cases hide button 8, gauge 11 and the HP scores 0–2.
        if (ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) == 0 || hugeBossInfo.hugeBossAppearRemainTime <= 0) {
            // 戦闘終了 or 戦闘終了
            mFlashUI.SetDrawFlag( mAnmList[ 8 ], false );
            ComStronghold.Button.SetButtonEnable( 
                mAnmList[ 8 ], false );

            mFlashUI.SetDrawFlag( mAnmList[ 11 ], false );

            mFlashUI.SetScoreDrawFlag( mScoreList[ 0 ], false );
            mFlashUI.SetScoreDrawFlag( mScoreList[ 2 ], false );
            mFlashUI.SetScoreDrawFlag( mScoreList[ 1 ], false );

            // When the appear time has run out, the clock scores are hidden completely. When only
            // the battle clock is 0, they show the placeholder mark instead.
            if( hugeBossInfo.hugeBossAppearRemainTime <= 0 ) {
                mFlashUI.SetScoreDrawFlag( mScoreList[ 3 ], false );
                mFlashUI.SetScoreDrawFlag( mScoreList[ 4 ], false );
            }
            else {
                mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], 0, 13 );	// :
                mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], 0, 13 );	// :
            }
        }
        else {
            // 戦闘中なら時間で残り時間
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], (ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) / 60) % 60 + 1, 0 );	// 分
            // Uses the same round-up as UpdateChanceTime. For 59 seconds it shows 0 hours and (0 %
            // 60) + 1 = 1 minute.
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], (ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) / 3600), 0 );			// 時
        }
    }

    /// <summary>
    /// Draws the combo counter and the combo countdown as digit images on animation 1. Each digit's
    /// texture is LABEL_0039 plus the digit value, so the labels from LABEL_0039 onward are read as
    /// consecutive digit images.
    /// </summary>
    private void UpdateHugeBossComboTime() {
        int hugeBossTableId = 0; //ダミー
        HugeBossInfo hugeBossInfo = ComStronghold.HugeBossInfoList.hugeBossInfoList[hugeBossTableId];

        //出現前処理はなし
        if (hugeBossInfo == null) return;
        // Once the appear time is zero or below, nothing is drawn and the status animation chosen
        // by ChangeHugeBossBattle stays.
        if (hugeBossInfo.hugeBossAppearRemainTime <= 0) { return; }

        // Treated as seconds: it is split into minutes and seconds further down.
        int likeRemainTime = ComStronghold.GetHugeBossComboRemainTime(hugeBossTableId);
        //戦闘中ではないなら
        if (likeRemainTime == 0 
            || ComStronghold.GetHugeBossBattleInfoTimeCurrent(0) == 0) {
            // A zero combo time or a zero battle clock plays ANIME_0017. In that case none of the
            // digit images are touched.
            mFlashUI.PlayAnimeOnce(mAnmList[1], (short)(StrongholdFlashLabel.eFlash.LABEL_ANIME_0017));            
        }
        else 
        {
            //残り時間が0以外
            if (hugeBossInfo.hugeBossComboCnt == 0)
            {
                // A combo count of 0 hides the three count digits and LABEL_0035, then gives
                // LABEL_0040 the LABEL_0041 texture.
                mFlashUI.ReplaceImageHide(mAnmList[1],					
                                           (int)StrongholdFlashLabel.eFlash.LABEL_0039, true);
                mFlashUI.ReplaceImageHide(mAnmList[1], 					 
                                           (int)StrongholdFlashLabel.eFlash.LABEL_0040, true);
                mFlashUI.ReplaceImageHide(mAnmList[1],
                                           (int)StrongholdFlashLabel.eFlash.LABEL_0045 , true);
                mFlashUI.ReplaceImageHide(mAnmList[1],
                                           (int)StrongholdFlashLabel.eFlash.LABEL_0035, true);
                mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0040,
                                           (int)StrongholdFlashLabel.eFlash.LABEL_0041);
            }
            else
            {
                //表示
                mFlashUI.ReplaceImageHide(mAnmList[1],(int)StrongholdFlashLabel.eFlash.LABEL_0039, false);
                // For a non-zero count, the four images are first unhidden. Individual digits are
                // hidden again below when the count is too small to need them.
                mFlashUI.ReplaceImageHide(mAnmList[1],(int)StrongholdFlashLabel.eFlash.LABEL_0040, false);
                mFlashUI.ReplaceImageHide(mAnmList[1],(int)StrongholdFlashLabel.eFlash.LABEL_0045 , false);
                mFlashUI.ReplaceImageHide(mAnmList[1],(int)StrongholdFlashLabel.eFlash.LABEL_0035, false);
                // LABEL_0041 receives the LABEL_0039 texture, which is the zero-digit image under
                // the offset scheme below.
                mFlashUI.ReplaceImageTex(mAnmList[1], (int)StrongholdFlashLabel.eFlash.LABEL_0041,
                                           (int)StrongholdFlashLabel.eFlash.LABEL_0039);

                // Plays ANIME_0012 only for a non-zero count, matching the running-timer case in
                // ChangeHugeBossBattle.
                mFlashUI.PlayAnimeOnce(mAnmList[1], (short)(StrongholdFlashLabel.eFlash.LABEL_ANIME_0012));

                //ステータスマートエフェクト
                int likeCurtCnt = hugeBossInfo.hugeBossComboCnt;
                //数字がない場合
                if( hugeBossInfo.hugeBossComboCnt < 100 ) {
                    // Example with count 123: the hundreds image gets LABEL_0039+1 and likeCurtCnt
                    // becomes 23, then the tens get +2 and the ones +3. With count 7, both
                    // hundreds and tens are hidden and the ones get +7.
                    mFlashUI.ReplaceImageHide( mAnmList[ 1 ], 
                                               (int)StrongholdFlashLabel.eFlash.LABEL_0039 , true );
                }
                else {
                    mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                              (int)StrongholdFlashLabel.eFlash.LABEL_0039 , ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeCurtCnt / 100 );
                    // The hundreds are removed so the tens step below reads a two-digit value. A
                    // count of 1234 would put 12 into the hundreds offset.
                    likeCurtCnt %= 100;
                }
                if( hugeBossInfo.hugeBossComboCnt < 10 ) {
                    mFlashUI.ReplaceImageHide( mAnmList[ 1 ], 
                                               (int)StrongholdFlashLabel.eFlash.LABEL_0040, true );
                }
                else {
                    // For counts 100 and above, the tens read the remainder left after the
                    // hundreds step. For 105, likeCurtCnt is 5, so the tens get LABEL_0039+0.
                    mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                              (int)StrongholdFlashLabel.eFlash.LABEL_0040, 
                                              ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeCurtCnt / 10 );
                }
                // The ones digit is always drawn whenever the count is non-zero.
                mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                          (int)StrongholdFlashLabel.eFlash.LABEL_0045, 
                                          ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeCurtCnt % 10 );
            } 
            // For 125 seconds, likeMin is 2 and likeSec is 5, so the four images get offsets 0, 2,
            // 0 and 5. Minutes of 100 or more would give a tens-of-minutes offset of 10 or above.
            int likeMin = likeRemainTime / 60;
            int likeSec = likeRemainTime % 60;
            mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0031, 
                                       ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeMin / 10 );
            mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0032, 
                                       ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeMin % 10 );
            mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0033, 
                                       ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeSec / 10 );
            mFlashUI.ReplaceImageTex( mAnmList[ 1 ], 
                                       (int)StrongholdFlashLabel.eFlash.LABEL_0034, 
                                       ( int )StrongholdFlashLabel.eFlash.LABEL_0039 + likeSec % 10 );
        }
    }
    /// <summary>
    /// Updates the story mission's hour and minute scores from ComStory's battle clock. It uses the
    /// same round-up rule as the other clocks.
    /// </summary>
    private void UpdateStoryTime() {
        // ストーリーの時間で残り時間
        StoryNetStoryMissionInfoData storyStoryMissionInfo = ComStory.storyNetParamStoryInfo.storymissionInfo;
        // Any status other than 2 shows the placeholder mark and skips the clock.
        if( storyStoryMissionInfo.storymissionStatus != 2 ) {
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], 0, 13 );	// :
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], 0, 13 );	// :
        }
        else if( ComStory.GetBattleInfoTimeCurrent() == 0 ) {
            // With status 2 but a clock at 0, the placeholder mark is shown as well.
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], 0, 13 );	// :
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], 0, 13 );	// :
        }
        else {
            // Same arithmetic as UpdateChanceTime. 7200 seconds shows 2 hours and 1 minute.
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 3 ], (ComStory.GetBattleInfoTimeCurrent() / 60) % 60 + 1, 0 );	// 分
            mFlashUI.SetScoreNumberAddMark( mScoreList[ 4 ], (ComStory.GetBattleInfoTimeCurrent() / 3600), 0 );			// 時
        }
    }

    /// <summary>
    /// Switches the detail panel to one tab. It stores mSelectTab and plays ANIME_0003 on the
    /// selected header (LOG is 2, REWARD 3, MISSION 4, BATTLE 5) and ANIME_0002 on the other three.
    /// It then resizes mScrollUI and fills rows for that tab.
    /// </summary>
    private void ChangeTab(eTab tab) {
        mSelectTab = tab;

        switch (tab) {
        case eTab.LOG: {
                // Each tab case plays the same four-header pattern, with only the header that gets
                // ANIME_0003 changing.
                mFlashUI.PlayAnimeOnce(mAnmList[2], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0003);
                mFlashUI.PlayAnimeOnce(mAnmList[3], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[4], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[5], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                // The log view always shows 7 rows, and the content count is the number of log
                // lines. Rows from index 0 are drawn before the scroll index is reset.
                mScrollUI.SetContentsViewCount(7);
                mScrollUI.SetContentsCount(mMessageLogLineCount);
                ShowMessageLog(0);
                mScrollUI.SetScrollIndex(0);
                // ステータスオープンがたっている場合
                if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS)
                    && mIsHugeBossLog
                ) {
                    // For a huge-boss log with the big-boss progress flag open, the view stays at
                    // the top and the chance-battle auto-scroll below is skipped.
                    break;
                }
                // 状態が戦闘中なら かつ 最終行に「挑戦しました」が見えることが条件
                if( ComStronghold.ChanceBattleInfo.userList == null && mScrollUI.ContentsViewCount < mMessageLogLineCount ) {
                    // Auto-scrolling only happens when another user sent the challenge. If the
                    // current user sent it, the view stays at index 0.
                    if( ComStronghold.ChanceBattleInfo.reqUserId != ComUser.ComUserGetUserId() ) {
                        // 他人が挑戦状を送った場合 「～さんが挑戦しました」が見えている行を検索して、その行のところまでスクロールさせる
                        int scroll = 0;
                        // Counts display lines before the first type 4 entry. Each entry adds one
                        // line, and types 0, 2 and 3 add a second line. Example: types [1, 0, 4]
                        // give scroll 1, then 3, and the loop stops at index 2 with scroll 3. If
                        // no type 4 exists, the view stays at the top.
                        for( int i = 0; i < ComStronghold.ChanceBattleInfo.logList.Length; ++i ) {
                            if( ComStronghold.ChanceBattleInfo.logList[ i ].type == 4 ) {
                                // 「～さんが挑戦しました」を見つけた場合
                                if( scroll < mMessageLogLineCount - mScrollUI.ContentsViewCount ) {
                                    // With 20 lines and 7 visible rows, the furthest scroll is 13.
                                    // A scroll of 3 draws from row 3 and sets the bar to 3 / 13,
                                    // about 0.23.
                                    ShowMessageLog( scroll );
                                    mScrollUI.SetScrollIndexPer( scroll * 1.0f / ( mMessageLogLineCount - mScrollUI.ContentsViewCount ) );
                                }
                                else { // 最下行を超える場合
                                    // A target past the last full page is clamped to the bottom
                                    // page, and the bar is set to its end.
                                    ShowMessageLog( mMessageLogLineCount - mScrollUI.ContentsViewCount );
                                    mScrollUI.SetScrollIndexPer( 1.0f );
                                }
                                break;
                            }
                            // ログリストのカウントアップ
                            ++scroll;
                            // Because the loop stops at the first type 4 before this test, the
                            // type 4 clause here is not reached within the same pass.
                            if( ComStronghold.ChanceBattleInfo.logList[ i ].type == 0
                               || ComStronghold.ChanceBattleInfo.logList[ i ].type == 2
                               || ComStronghold.ChanceBattleInfo.logList[ i ].type == 3
                               || ( ComStronghold.ChanceBattleInfo.logList[ i ].type == 4 
                                    && ComStronghold.ChanceBattleInfo.reqComment != null && ComStronghold.ChanceBattleInfo.reqComment != string.Empty ) ) {
                                // 攻撃ログかにゃんにゃんログか逃避ログか挑戦状コメント付きの場合
                                // ログリストのカウントアップ ※コメント付き挑戦ログは改行があるため
                                ++scroll;
                            }
                        }
                    }
                }
            }
            break;
        case eTab.REWARD: {
                mFlashUI.PlayAnimeOnce(mAnmList[2], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[3], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0003);
                mFlashUI.PlayAnimeOnce(mAnmList[4], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[5], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mScrollUI.SetContentsViewCount(7);
                mScrollUI.SetContentsCount(mRewardLogLineCount);
                ShowMessageReward(0);
                mScrollUI.SetScrollIndex(0);
            }
            break;
        case eTab.MISSION: {
                // Shows the story mission text panel. It plays ANIME_0007 on animation 1, resets
                // mGUIScroll, shows panels 14–17, hides every score and the gauge, and then closes
                // the scroll UI, because this text goes through mGUIMessage instead of the
                // scrolling rows.
                mFlashUI.PlayAnimeOnce(mAnmList[1], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0007);
                mGUIScroll.Reset();
                
                mFlashUI.PlayAnimeOnce(mAnmList[2], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[3], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[4], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0003);
                mFlashUI.PlayAnimeOnce(mAnmList[5], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.SetDrawFlag(mAnmList[ 14 ], true);
                mFlashUI.SetDrawFlag(mAnmList[ 15 ], true);
                mFlashUI.SetDrawFlag(mAnmList[ 16 ], true);
                mFlashUI.SetDrawFlag(mAnmList[ 17 ], true);

                // All five scores are hidden here; the BATTLE tab makes all five visible again.
                mFlashUI.SetScoreDrawFlag(mScoreList[ 4 ], false);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 3 ], false);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 0 ], false);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 2 ], false);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 1 ], false);

                mFlashUI.SetDrawFlag(mAnmList[ 11 ], false);

                mMessage[ 1 ].SetDrawFlag(true);
                mMessage[ 2 ].SetDrawFlag(true);
                mMessage[ 0 ].SetMessage( 
                    nsStory.ComStory.getStoryMissionTitleName( nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionId ),
                    400,
                    QUEST_TITLE_Y );
                // 横中央揃え
                mMessage[ 0 ].SetMsgAlign( TextAlignment.Center );
                mMessage[ 0 ].SetMsgAnchor( TextAnchor.UpperCenter );
                mMessage[ 0 ].SetMsgColor( 255, 255, 255 );
                mMessage[ 0 ].SetDispSize( 25 );
                mMessage[ 0 ].SetDrawFlag( true );

                // テキストリストを取得してセットする
                int		Frame_W		=	243;						// フレーム幅
                int		Frame_X		=	205;						// フレームY軸
                // The description and title enums are both looked up from the current
                // storymissionId. The right-hand text below is the title, a blank line, and then
                // the description.
                nsMsgEnum.MsgEnumData_Quest.eMsgNum	eMessageLeftMission		= nsStory.ComStory.getStoryMissionDescText( nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionId );
                nsMsgEnum.MsgEnumData_Quest.eMsgNum	eMessageRightMission	= nsStory.ComStory.getStoryMissionTitleName( nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionId );

                string	aszTextRightUI	=	Common.GetMessageLoader().GetMessage( eMessageRightMission ) + "\n\n" + Common.GetMessageLoader().GetMessage( eMessageLeftMission );

                // Frame_W and Frame_X are passed straight to mGUIMessage.SetMessage as its two
                // numeric arguments.
                mGUIMessage.SetMessage( aszTextRightUI, Frame_W, Frame_X );
                mGUIMessage.SetMsgAnchor( TextAnchor.UpperLeft );
                mGUIMessage.SetMsgAlign( TextAlignment.Left );
                
                // The scrolling log rows are hidden so they do not overlap the mGUIMessage text.
                for( int i = 0; i < mMessageLog.Length; ++i ) {
                    mMessageLog[ i ].SetDrawFlag( false );
                }

                mScrollUI.CloseUI();
            }
            break;
        case eTab.BATTLE: {
                // Shows the story battle summary in the scrolling rows. It restores scores and the
                // gauge, then builds one newline-separated string. That string holds the title,
                // the boss count, and a section for each bias type present in
                // storymissionBiasList.
                mFlashUI.PlayAnimeOnce(mAnmList[1], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0008);
                mFlashUI.PlayAnimeOnce(mAnmList[2], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[3], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[4], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0002);
                mFlashUI.PlayAnimeOnce(mAnmList[5], (short)StrongholdFlashLabel.eFlash.LABEL_ANIME_0003);
                mFlashUI.SetDrawFlag(mAnmList[ 14 ], false);
                mFlashUI.SetDrawFlag(mAnmList[ 15 ], false);
                mFlashUI.SetDrawFlag(mAnmList[ 16 ], false);
                mFlashUI.SetDrawFlag(mAnmList[ 17 ], false);

                // Reverses the MISSION tab's hiding: all five scores are shown again.
                mFlashUI.SetScoreDrawFlag(mScoreList[ 4 ], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 3 ], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 0 ], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 2 ], true);
                mFlashUI.SetScoreDrawFlag(mScoreList[ 1 ], true);

                mFlashUI.SetDrawFlag(mAnmList[ 11 ], true);

                mMessage[ 1 ].SetDrawFlag(false);
                mMessage[ 2 ].SetDrawFlag(false);
                // Message 0 gets the chance-battle title format with a literal argument. Messages
                // 1 and 2 are hidden.
                mMessage[ 0 ].SetMessage( 
                    MsgEnumData.eMsgNum.MSG_QUEST_TITLE_CHANCE_BATTLE,
                    400,
                    CHANCE_TITLE_Y,
                    "ダミー" );
                mMessage[ 0 ].SetDrawFlag(true);

                nsMsgEnum.MsgEnumData_Quest.eMsgNum messageMissionTitleCode =
                    ComStory.getStoryMissionTitleName(ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionId);

                string message1 = string.Empty;
                message1 += Common.GetMessageLoader().GetMessage(messageMissionTitleCode) + "\n\n";
                // Only storyBossInfo[0] is read for the enemy unit count; an empty array throws
                // IndexOutOfRangeException.
                message1 += "敵部隊×" + ComStory.storyNetParamBattleInfo.storyBossInfo[0].storytotal_bossnumber + "\n";

                message1 += "\n" + "優遇カード";

                // Each of the three sections first scans the list for its biasType: 0 for
                // characters, 1 for arm types, 2 for potentials. A header is written only if at
                // least one matching entry exists, so absent types add no lines.
                bool isBiasTypeCharacter = false;
                for (int i = 0; i < ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList.Length; i++)
                {
                    if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasType
                        != 0)
                    {
                        continue;
                    }

                    isBiasTypeCharacter = true;
                    break;
                }

                if (isBiasTypeCharacter)
                {
                    // Each character entry appends name, multiplier and "倍 " on one shared line;
                    // the line is closed after the loop.
                    message1 += "\n" + "キャラ：" + "\n";
                    for (int i = 0; i < ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList.Length; i++)
                    {

                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasType
                            != 0)
                        {
                            continue;
                        }

                        // The rate is shown as rate × 0.1. A rate of 30 takes the first branch and
                        // shows 3. A rate of 25 gives 2.5; flooring 25.0 and scaling by 0.1 again
                        // keeps 2.5. The decimal separator of ToString follows the current
                        // culture.
                        string temp1 = string.Empty;
                        //偶数で割り切れるかを判定
                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].effectRate % 10 == 0)
                        {
                            temp1 += (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                      effectRate * 0.1).ToString();
                        }
                        else
                        {
                            //少数第一位まで切り捨てして表示　
                            double value =
                                (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                 effectRate * 0.1);
                            value = Math.Floor((value * 10)) * 0.1;
                            temp1 += value.ToString();
                        }

                        // For characters, biasDetailid is passed to GetCharaName without a cast.
                        // The arm and potential sections cast it to int.
                        message1 += ComGame.GetCharaName(
                            ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasDetailid) +
                                 temp1 +
                                 "倍 ";
                    }
                    message1 += "\n";
                }

                // Arm-type entries (biasType 1) use the same one-line layout and the same
                // effectRate formatting as characters.
                bool isBiasTypeArmType = false;
                for (int i = 0; i < ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList.Length; i++)
                {
                    if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasType
                        != 1)
                    {
                        continue;
                    }

                    isBiasTypeArmType = true;
                    break;
                }

                if (isBiasTypeArmType)
                {
                    message1 += "\n" + "兵科：" + "\n";
                    for (int i = 0; i < ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList.Length; i++)
                    {

                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasType
                            != 1)
                        {
                            continue;
                        }

                        string temp2 = string.Empty;
                        //偶数で割り切れるかを判定
                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].effectRate % 10 == 0)
                        {
                            temp2 += (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                      effectRate * 0.1).ToString();
                        }
                        else
                        {
                            //少数第一位まで切り捨てして表示　
                            double value =
                                (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                 effectRate * 0.1);
                            value = Math.Floor((value * 10)) * 0.1;
                            temp2 += value.ToString();
                        }

                        message1 += ComGame.GetArmName(
                            (int)ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasDetailid) +
                                 temp2 +
                                 "倍 ";
                    }
                    message1 += "\n";
                }

                // Potential entries (biasType 2) show two multipliers, motionRate as 確率 and
                // effectRate as 効果. Both use the × 0.1 formatting, and each entry takes its own
                // line.
                bool isBiasTypePotential = false;
                for (int i = 0; i < ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList.Length; i++)
                {
                    if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasType
                        != 2)
                    {
                        continue;
                    }

                    isBiasTypePotential = true;
                    break;
                }

                if (isBiasTypePotential)
                {
                    message1 += "\n" + "ポテンシャル：" + "\n";
                    for (int i = 0; i < ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList.Length; i++)
                    {
                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].biasType
                            != 2)
                        {
                            continue;
                        }

                        string temp1 = string.Empty;
                        //偶数で割り切れるかを判定
                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].motionRate % 10 == 0)
                        {
                            temp1 += (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                      motionRate * 0.1).ToString();
                        }
                        else
                        {
                            //少数第一位まで切り捨てして表示　
                            double value =
                                (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                 motionRate * 0.1);
                            value = Math.Floor((value * 10)) * 0.1;
                            temp1 += value.ToString();
                        }

                        string temp2 = string.Empty;
                        //偶数で割り切れるかを判定
                        if (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].effectRate % 10 == 0)
                        {
                            temp2 += (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                      effectRate * 0.1).ToString();
                        }
                        else
                        {
                            //少数第一位まで切り捨てして表示　
                            double value =
                                (ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                 effectRate * 0.1);
                            value = Math.Floor((value * 10)) * 0.1;
                            temp2 += value.ToString();
                        }

                        message1 += ComGame.GetPotentialName(
                            (int)
                                ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionBiasList[i].
                                biasDetailid) +
                                 " 確率" + temp1 + "倍　 効果" + temp2 + "倍" + "\n";
                    }
                }

                // Each '\n' starts a new row. A string ending in '\n' leaves an empty last
                // element, and that empty row counts toward the content count.
                mStoryMissionDesc = message1.Split('\n');
                // The scroll UI is reopened here because the MISSION tab closes it.
                mScrollUI.OpenUI();

                mScrollUI.SetScrollIndex(0);
                mScrollUI.SetContentsViewCount(7);
                // The content count comes from the row array just built, and rows are drawn from
                // index 0 with 7 visible.
                mScrollUI.SetContentsCount(mStoryMissionDesc.Length);
                ShowMessageStoryDesc(0);
            }
            break;
        }
    }

    /*
     * 討伐報酬カスタマイズ
     */
    private void ShowMessageReward(int scrollIndex) {
        // Hides every log row and its sub row before drawing. mMessageLogSub is indexed by
        // mMessageLog.Length, so it must be at least as long as mMessageLog.
        for (int i = 0; i < mMessageLog.Length; i++) {
            mMessageLog[i].SetDrawFlag(false);
            mMessageLogSub[i].SetDrawFlag(false);
        }

        // The huge-boss reward list is used only when the big-boss progress flag is open and
        // mIsHugeBossLog is set. Every other combination draws the event rewards.
        if (Common.GetProgOpenNo(Common.PROG_OPEN_BIG_BOSS)) {
            if (mIsHugeBossLog) {
                ShowMessageHugeBossReward(scrollIndex);
            }
            else {
                ShowMessageEventReward(scrollIndex);
            }
        }
        //カスタマイズなしの場合
        else
        {
            // With the progress flag closed, mIsHugeBossLog is not consulted at all.
            ShowMessageEventReward(scrollIndex);
        }
    }
}
