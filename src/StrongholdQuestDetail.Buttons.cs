/*
 * Drives the quest detail screen's buttons and its scrolling huge boss log. Three init methods
 * (normal, chance battle and story) register animation entries with
 * nsStronghold.ComStronghold.Button and bind each one to a handler in this file. The handlers
 * branch on mQuestType and on the selected quest's status. They send requests through
 * ComStronghold or ComStory, open MenuDialog_Base dialogs, and store what the screen now waits for
 * in mUISequence or where it goes next in mNextUISequence. Most handlers also call
 * SetButtonEnableAll(false) before returning, and the arrow handler moves mSortedQuestIndex, which
 * selects mQuestIndex through mSortedQuestList.
 */
using UnityEngine;

using nsMsgEnum;
using nsCommon;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;

/// <summary>
/// クエスト詳細
/// </summary>
public partial class StrongholdQuestDetail {
    
    //=========================================================================
    /// <summary>
    /// ログ表示処理
    /// </summary>
    //=========================================================================
    void ShowHugeBossMessegeLog( int scrollIndex )
    {
        // Only the boss name is taken from this entry. Index 0 is read before the log null check
        // below, so hugeBossInfoList needs at least one entry whenever this runs.
        nsStronghold.HugeBossInfo hugeBossInfo
            = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossInfoList[0];

        // With no log array nothing is drawn, and any rows set by an earlier call keep their
        // messages and draw flags.
        if( nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList == null )
        {
            return;
        }
        
        string strBossName = hugeBossInfo.hugeBossName;

        // dispCnt counts display rows, not log entries. Every entry takes one row, and entries of
        // type 0 or 2 take a second row, so dispCnt runs ahead of i.
        int dispCnt = 0;
        for( int i = 0; i < nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList.Length; i++ )
        {
            // conv_i is the on-screen slot for the current row. It is negative or above 6 when the
            // row lies outside the window, and it is only used as an index inside the window test.
            int conv_i = dispCnt - scrollIndex;

            // Only rows scrollIndex through scrollIndex + 6 are drawn, seven slots in all.
            // Example: with scrollIndex 3, row 3 goes to slot 0 and row 9 to slot 6, while rows 0
            // to 2 and rows from 10 on only advance dispCnt.
            if( scrollIndex <= dispCnt && dispCnt < scrollIndex + 7 )
            {
                // The sub line sits at x 316 on the same y as the main line and shows the entry's
                // time string. Only the first row of an entry gets this time line.
                mMessageLogSub[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_TIME_2,
                                                   316,
                                                   CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                   new object[] { 
                            nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogDateTimeStr } );
                mMessageLogSub[conv_i].SetDrawFlag( true );

                // The first row's text depends on the log type: types 0 and 2 insert the user
                // name, and type 1 inserts the boss name. Any other type leaves the slot's
                // previous message in place but still marks it visible.
                mMessageLog[conv_i].SetDrawFlag( true );
                switch( nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType ) {
                case 0:
                    mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_START,
                                                    CHANCE_MESSAGE_INFO_X,
                                                    CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                     new object[] { 
                            nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].userName } );
                    break;
                case 2:
                    mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_1,
                                                    CHANCE_MESSAGE_INFO_X,
                                                    CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                    new object[] { 
                            nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].userName } );
                    break;
                case 1:
                    
                    mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_ESCAPE,
                                                    CHANCE_MESSAGE_INFO_X,
                                                    CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                    new object[] {strBossName} );
                    break;
                }
                // Word 0 of the message is recoloured only for entries by another user that are
                // not type 1. It becomes 61, 94, 145 when mToolTipString holds this entry's index
                // as a string, and 0, 0, 0, 230 otherwise. Entries by the current user are not
                // recoloured here.
                if( nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].userId != nsCommon.ComUser.ComUserGetUserId() &&
                    nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType != 1 ) {
                    if( i.ToString() == mToolTipString ) {
                        mMessageLog[conv_i].SetReplaceWordColor( 0, 61, 94, 145 );
                    } else {
                        mMessageLog[conv_i].SetReplaceWordColor( 0, 0, 0, 230 );
                    }
                }
            }
            // Advancing both counters keeps conv_i equal to dispCnt - scrollIndex, so a second row
            // lands in the next slot.
            dispCnt++;
            conv_i++;

            // The second row gets its own window test. An entry whose first row fills slot 6 loses
            // its second row. An entry whose first row sits just above the window can still show
            // its second row. Example: with scrollIndex 1 and a type 0 entry first, row 0 is
            // hidden and row 1 goes to slot 0 as the START_2 line.
            if( nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType == 0 ||
                  nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType == 2 ) {
                if( scrollIndex <= dispCnt && dispCnt < scrollIndex + 7 ) {
                    string strBodyName = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossPartsName;
                    int bodyCnt = nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossBodyCnt;

                    // The second row gets only the main message, with no time sub line.
                    mMessageLog[conv_i].SetDrawFlag( true );
                    switch( nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossLogType ) {
                    case 0:
                        // When bodyCnt is 2 or more, the boss name is prefixed with the count and
                        // 体目の. For example, bodyCnt 3 gives 3体目の followed by the boss name. A
                        // count of 1 or less uses the plain name.
                        if( bodyCnt >= 2 ) {
                            mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_START_2,
                                                            CHANCE_MESSAGE_INFO_X,
                                                            CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                           new object[] { bodyCnt + "体目の" + strBossName } );
                        } else {
                            mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_START_2,
                                                            CHANCE_MESSAGE_INFO_X,
                                                            CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                            new object[] { strBossName } );
                        }
                        break;
                    case 2:
                        // For damage rows the part name is used when present. Only when
                        // hugeBossPartsName is null does the text fall back to the boss name, with
                        // the same count prefix rule as the start row.
                        if( nsStronghold.ComStronghold.HugeBossInfoList.hugeBossLogList[i].hugeBossPartsName == null ) {
                            if( bodyCnt >= 2 ) {
                                mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_4,
                                                                CHANCE_MESSAGE_INFO_X,
                                                                CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                                new object[] { bodyCnt + "体目の" +strBossName} );
                            } else {
                                mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_4,
                                                                CHANCE_MESSAGE_INFO_X,
                                                                CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                                new object[] { strBossName } );
                            }
                        } else {
                            mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_DAMAGE_4,
                                                            CHANCE_MESSAGE_INFO_X,
                                                            CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                            new object[] { strBodyName } );
                        }
                        break;
                    case 1:
                        mMessageLog[conv_i].SetMessage( eMsgNum.MSG_CHANCE_BATTLE_LOG_ESCAPE,
                                                        CHANCE_MESSAGE_INFO_X,
                                                        CHANCE_MESSAGE_INFO_Y + conv_i * CHANCE_MESSAGE_INFO_HEIGHT,
                                                        new object[] { strBossName } );
                        break;
                    }
                }
                dispCnt++;
            }
        }
    }
    
    
    //=========================================================================
    /// <summary>
    /// 「戻る」ボタンが押された
    /// </summary>
    //=========================================================================
    void OnReturnButton()
    {
        // The global menu is turned off and the menu-off sound played before either exit path.
        nsCommon.Common.SetGMenuUse( false );
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();

        // The screen closes directly only when both flags hold. Only this path clears
        // ReturnFromBattleFlag, and it sends no refresh requests.
        if( nsStronghold.ComStronghold.ReturnFromBattleFlag &&
            nsStronghold.ComStronghold.ChanceBattleNew == true ) {
            mNextUISequence = eNextUISequence.UISEQUENCE_CLOSE;
            nsStronghold.ComStronghold.ReturnFromBattleFlag = false;
        }
        else {
            // Once the PROG_OPEN_BIG_BOSS flag is open, the huge boss log view refreshes huge boss
            // info instead of the chance battle lists. Before that, the chance battle lists are
            // always refreshed.
            if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_BIG_BOSS ) == true ) {
                // mIsHugeBossLog chooses which data set is requested again while the big boss
                // progress flag is open.
                if( mIsHugeBossLog ) {
                    nsStronghold.ComStronghold.SendGetEventHugeBossBattleInfo();
                } else {
                    nsStronghold.ComStronghold.NetMain.SendNetChanceBattleList();
                    nsStronghold.ComStronghold.SendNetEventBattleInfo();
                }
            }
            else {
                nsStronghold.ComStronghold.NetMain.SendNetChanceBattleList();
                nsStronghold.ComStronghold.SendNetEventBattleInfo();
            }
            // ストーリー情報を更新
            nsStory.ComStory.NetMain.SendNetStoryList();

            // Reached after the refresh requests and the story list request are sent. The screen
            // moves to the main sequence without waiting on their replies here.
            mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
        }
    }

    //=========================================================================
    /// <summary>
    /// 「出撃準備」ボタンが押された
    /// </summary>
    //=========================================================================
    void OnFuelButton()
    {
        nsCommon.ComDebugLog.Log( "OnFuelButton" );  // DebugLogLib

        // メニューダイアログを開く
        MenuDialog_Base.Instance();
        // The dialog singleton is created, then fetched and cast. Initialize runs before the type,
        // buttons and message are set, which is the same order every dialog in this file uses.
        MenuDialogCommon outputMenuDialogCommon = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
        outputMenuDialogCommon.Initialize();
        outputMenuDialogCommon.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_M );
        outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.FUEL_1 );
        outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.FUEL_2 );
        outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.FUEL_3 );
        outputMenuDialogCommon.SetMessage( eMsgNum.MSG_CHANCE_BATTLE_FUEL_SELECT );
        // Marks the screen as waiting on the three-choice fuel dialog. All buttons are disabled,
        // so no other handler on this screen fires while the dialog is open.
        mUISequence = eUISequence.UISEQUENCE_DIALOG_FUEL;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
    }

    //=========================================================================
    /// <summary>
    /// 「ヘルプ（区分ごと）」ボタンが押された
    /// </summary>
    //=========================================================================
    void OnHelpDivisionButton()
    {
        nsCommon.ComDebugLog.Log( "OnHelpDivisionButton" );
        // Stored in a field rather than a local, so it keeps true after this method returns.
        // OnHelpAllButton stores false instead.
        mHelpDivisionFlag = true;

        // When EnableHelpComment is true, the division help opens at once. Otherwise a YES/NO
        // confirmation with the first confirm message is shown first.
        if( nsStronghold.ComStronghold.EnableHelpComment == true ) {
            // ヘルプを開く
            StrongholdQuestHelpDialog.Instance();
            StrongholdQuestHelpDialog outputQuestDialog = StrongholdQuestHelpDialog.GetComponent();
            // Initialize receives the field set above, so it is true on this path.
            outputQuestDialog.Initialize( mHelpDivisionFlag );
        }
        else {
            // メニューダイアログを開く（開示済みチェックの確認画面）
            MenuDialog_Base.Instance();
            MenuDialogCommon outputMenuDialogCommon = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
            outputMenuDialogCommon.Initialize();
            outputMenuDialogCommon.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_S );
            outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.YES );
            outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.NO );
            outputMenuDialogCommon.SetMessage( eMsgNum.MSG_CHANCE_BATTLE_HELP_CONFILM_1 );
        }

        // Whichever dialog opened, the screen waits in the help-wait state with all buttons
        // disabled.
        mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP_WAIT;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
    }

    //=========================================================================
    /// <summary>
    /// 「ヘルプ（全体）」ボタンが押された
    /// </summary>
    //=========================================================================
    void OnHelpAllButton()
    {
        nsCommon.ComDebugLog.Log( "OnHelpAllButton" );

        // メニューダイアログを開く
        mHelpDivisionFlag = false;
        // Unlike the division help, this path always asks YES/NO first with the second confirm
        // message, whatever EnableHelpComment holds.
        MenuDialog_Base.Instance();
        MenuDialogCommon outputMenuDialogCommon = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
        outputMenuDialogCommon.Initialize();
        outputMenuDialogCommon.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_S );
        outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.YES );
        outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.NO );
        outputMenuDialogCommon.SetMessage( eMsgNum.MSG_CHANCE_BATTLE_HELP_CONFILM_2 );
        mUISequence = eUISequence.UISEQUENCE_DIALOG_HELP_WAIT;
        nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
    }

    //=========================================================================
    /// <summary>
    /// 「デッキ編成」ボタンが押された
    /// </summary>
    //=========================================================================
    void OnEditDeckButton()
    {
        // Only the next-sequence value changes. No sound is played and the buttons are not
        // disabled here.
        mNextUISequence = eNextUISequence.UISEQUENCE_STORYEDITDECK;
    }


    //=========================================================================
    /// <summary>
    /// 「受注or報告」ボタンが押された
    /// </summary>
    //=========================================================================
    void OnRewardButton()
    {
        nsCommon.ComDebugLog.Log( "OnRewardButton" );

        // Each quest type sends a different set of requests. An mQuestType outside NORMAL, CHANCE
        // and STORY does nothing.
        switch( mQuestType ) {
        case eQuestType.NORMAL:
            // 受注・報告
            int questId = nsStronghold.ComStronghold.QuestList[mQuestIndex].questId;
            // Set before the status switch, so status 4, which sends nothing, still leaves the
            // screen in the normal-wait state. The call after the switch then disables all
            // buttons.
            mUISequence = eUISequence.UISEQUENCE_NORMAL_WAIT;
            switch( nsStronghold.ComStronghold.QuestList[mQuestIndex].questStatus ) {
            // Status 2 sends progress 3, requests the quest list again and shows the
            // MSG_QUEST_CANCEL OK dialog. The dialog state then replaces the wait state set above.
            case 2:
                nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress( questId, 3 );
                nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();                                                 // クエストのリスト取得
                // クエスト受注キャンセルダイアログ表示
                MenuDialog_Base.Instance();
                MenuDialogCommon outputMenuDialogCommon = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
                outputMenuDialogCommon.Initialize();
                outputMenuDialogCommon.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_S );
                outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.OK );
                outputMenuDialogCommon.SetMessage( eMsgNum.MSG_QUEST_CANCEL );
                mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
                break;
            // Status 3 sends progress 4, then requests resources and gp again so the reward is
            // reflected. The texture on mAnmList[6] is swapped and button 4539 on it is disabled
            // before waiting on the reward.
            case 3:
                nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress( questId, 4 );
                nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();                                                 // リソース情報を取得（報酬を反映するため）
                nsStronghold.ComStronghold.NetMain.SendNetGetGp();                                                        // クエスト報告成功の場合はgpを再取得する
                mFlashUI.ReplaceImageTex( mAnmList[6], 4523, 4522 );
                nsStronghold.ComStronghold.Button.SetButtonEnable( mAnmList[6], 4539, false );
                mUISequence = eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT;
                break;
            case 4:
                break;
            // Any other status value, 0 and 1 included, falls here: progress 2 is sent and the
            // order dialog appears.
            default:
                nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress( questId, 2 );  // 受注状態に変更
                nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();                                                 // クエストのリスト取得
                // クエスト受注ダイアログ表示
                MenuDialog_Base.Instance();
                MenuDialogCommon outMenuDialog = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
                outMenuDialog.Initialize();
                outMenuDialog.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_M );
                outMenuDialog.AddButton( MenuDialog_Base.eButtonType.OK );
                outMenuDialog.SetMessage( eMsgNum.MSG_QUEST_ORDER );
                mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
                break;
            }
            // All buttons are disabled for every normal-quest status, status 4 included.
            nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
            break;
        // The chance battle path has no status check. Every press requests the reward, then that
        // battle's info, then resources, all for mChanceBattleId.
        case eQuestType.CHANCE:
            // リソース情報を取得（報酬を反映するため）
            nsStronghold.ComStronghold.NetMain.SendNetChanceBattleReward( mChanceBattleId );
            nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo( mChanceBattleId );
            nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

            // This is the same texture swap and disabling of button 4539 on mAnmList[6] as the
            // normal-quest report path.
            mFlashUI.ReplaceImageTex( mAnmList[6], 4523, 4522 );
            nsStronghold.ComStronghold.Button.SetButtonEnable( mAnmList[6], 4539, false );
            mUISequence = eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT;
            nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
            // Only this path plays the menu-on sound; the normal and story paths play none here.
            nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
            break;
        case eQuestType.STORY:
            // 受注・報告
            nsStory.StoryNetStoryMissionInfoData storymissionInfoData = nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo;
            // As in the normal path, STORY_WAIT stays in effect for cases that send nothing, such
            // as status 3 with a nonzero rewardStatus.
            mUISequence = eUISequence.UISEQUENCE_STORY_WAIT;
            switch( storymissionInfoData.storymissionStatus ) {
                case 2:
                    nsStory.ComStory.NetMain.SendNetAcceptCancel( storymissionInfoData.storymissionId );             // 受注をキャンセル
                    nsStory.ComStory.NetMain.SendNetStoryInfo( storymissionInfoData.storymissionId );                // ストーリー情報を取得
                    // クエスト受注キャンセルダイアログ表示
                    MenuDialog_Base.Instance();
                    MenuDialogCommon outputMenuDialogCommon = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
                    outputMenuDialogCommon.Initialize();
                    outputMenuDialogCommon.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_S );
                    outputMenuDialogCommon.AddButton( MenuDialog_Base.eButtonType.OK );
                    outputMenuDialogCommon.SetMessage( eMsgNum.MSG_QUEST_CANCEL );
                    mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
                    break;
                case 3:
                    // The reward request and the texture swap happen only while rewardStatus is 0.
                    // Otherwise the press only disables buttons.
                    if( storymissionInfoData.rewardStatus == 0 ) {
                        nsStory.ComStory.NetMain.SendNetGetReward( storymissionInfoData.storymissionId );             // 報酬を受け取る
                        nsStory.ComStory.NetMain.SendNetStoryInfo( storymissionInfoData.storymissionId );             // ストーリー情報を取得
                        mFlashUI.ReplaceImageTex( mAnmList[6], 4523, 4522 );
                        nsStronghold.ComStronghold.Button.SetButtonEnable( mAnmList[6], 4539, false );
                        mUISequence = eUISequence.UISEQUENCE_DIALOG_REWARD_WAIT_STORY;
                    }
                    break;
                // Status 9 opens the story selection dialog for this mission, with 0 as the second
                // setup argument, instead of sending a request.
                case 9:
                    mSelectStoryDialog.setup( storymissionInfoData.storymissionId, 0 );
                    mSelectStoryDialog.open();
                    mUISequence = eUISequence.UISEQUENCE_SELECT_STORY_DIALOG_WAIT;
                    nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
                    break;
                    
                default:
                    nsStory.ComStory.NetMain.SendNetAcceptOrder( storymissionInfoData.storymissionId );            // 受注状態に変更
                    nsStory.ComStory.NetMain.SendNetStoryInfo( storymissionInfoData.storymissionId );              // ストーリー情報を取得
                    // The default path also requests battle data. It is keyed by mQuestIndex
                    // rather than by the mission id that the two calls above use.
                    nsStory.ComStory.SendNetBattleInfoData( mQuestIndex );                                         // 戦闘情報の取得

                    // クエスト受注ダイアログ表示
                    MenuDialog_Base.Instance();
                    MenuDialogCommon outMenuDialog = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
                    outMenuDialog.Initialize();
                    outMenuDialog.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_M );
                    outMenuDialog.AddButton( MenuDialog_Base.eButtonType.OK );
                    outMenuDialog.SetMessage( eMsgNum.MSG_QUEST_ORDER );
                    mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
                    break;
            }
            nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
            break;
        }
    }

    //=========================================================================
    /// <summary>
    /// 矢印ボタンが押された
    /// </summary>
    /// <param name="index">インデックス</param>
    //=========================================================================
    void OnArrowButton( int index )
    {
        // index arrives as 0 from arrow 4416 and as 2 from arrow 4417, so index - 1 moves the
        // sorted position by -1 or +1. Repeat then folds the result against mSortedQuestCount.
        // Example: from position 0, arrow 4416 passes -1.
        mSortedQuestIndex = nsCommon.Common.Repeat( ( mSortedQuestIndex + ( index - 1 ) ), mSortedQuestCount );  // ボタンのインデックスに合わせてインクリメント(デクリメント)（最大、最小は繰り返し処理）
        // The counter shows a 1-based position, so sorted index 0 displays as 1.
        mFlashUI.SetScoreNumber( mScoreList[5], mSortedQuestIndex + 1 );

        // mSortedQuestList maps the display order to an index into QuestList, the story mission
        // list or the chance battle list, depending on mQuestType.
        mQuestIndex = mSortedQuestList[mSortedQuestIndex];

        nsStronghold.ComStronghold.Sound.PlaySeButton();
        if( mQuestType == eQuestType.NORMAL ) {
            // A first read sends progress 1 and then waits. readFlg is set locally at once, so a
            // later visit takes the else branch without another request.
            if( nsStronghold.ComStronghold.QuestList[mQuestIndex].readFlg == 0 ) {                                        // はじめての既読の場合
                nsStronghold.ComStronghold.NetMain.SendNetSetQuestProgress( nsStronghold.ComStronghold.QuestList[mQuestIndex].questId, 1 );
                nsStronghold.ComStronghold.QuestList[mQuestIndex].readFlg = 1;
                nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
                mUISequence = eUISequence.UISEQUENCE_NORMAL_WAIT;
            }
            else {
                // Normal quests that are already read redraw at once through ChangeQuestType and a
                // direct Update call. There is no network wait, and buttons stay enabled.
                ChangeQuestType( mQuestType );
                Update();
            }
        }
        else if( mQuestType == eQuestType.STORY ){ // ストーリー
            // ストーリー情報設定
            nsStory.ComStory.Select( nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionId );
            // 未読の場合
            if( nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionStatus == 0 ) {
                // 既読にする
                nsStory.ComStory.SendReadStoryNetData( mQuestIndex );
            }

            // ボスボタンを有効/ 無効にするため
            if( nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionStatus == 2 ||
                nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionStatus == 3 ||
                nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionStatus == 9 ) {
                // The boss info request uses the id in storyNetParamStoryInfo.storymissionInfo,
                // the currently loaded story info, not the list entry at mQuestIndex.
                nsStory.StoryNetStoryMissionInfoData data = nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo;
                nsStory.ComStory.NetMain.SendNetBossInfoData( data.storymissionId );
            }

            // 通信待ちの間ボタンを無効にする
            nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
            // Buttons are disabled and STORY_WAIT is set before the story info request for the
            // newly selected mission goes out.
            mUISequence = eUISequence.UISEQUENCE_STORY_WAIT;
            nsStory.ComStory.NetMain.SendNetStoryInfo( nsStory.ComStory.storyNetParamStoryList.storymissionList[mQuestIndex].storymissionId );
        }
        else {
            // Any type other than NORMAL and STORY is handled as a chance battle. The list entry's
            // id is cast to long and that battle's info is requested.
            nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo( (long)nsStronghold.ComStronghold.ChanceBattleList.battleList[mQuestIndex].id );
            nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
            mUISequence = eUISequence.UISEQUENCE_CHANCE_WAIT;
        }
    }

    //=========================================================================
    /// <summary>
    /// クエスト出撃ボタンが押された
    /// </summary>
    //=========================================================================
    void OnReadyButton()
    {
        nsCommon.ComDebugLog.Log( "OnReadyButton" );

        // メニューダイアログを開く
        MenuDialog_Base.Instance();
        MenuDialogCommon menuDialogCommon = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
        menuDialogCommon.Initialize();
        menuDialogCommon.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_S );
        menuDialogCommon.AddButton( MenuDialog_Base.eButtonType.YES );
        menuDialogCommon.AddButton( MenuDialog_Base.eButtonType.NO );
        // No message is set when mFuelType matches none of the three fuel values. The dialog still
        // opens with YES and NO.
        switch( mFuelType ) {
        case eFuelType.FUEL_1:
            menuDialogCommon.SetMessage( eMsgNum.MSG_CHANCE_BATTLE_FUEL_1 );
            break;
        case eFuelType.FUEL_2:
            menuDialogCommon.SetMessage( eMsgNum.MSG_CHANCE_BATTLE_FUEL_2 );
            break;
        case eFuelType.FUEL_3:
            menuDialogCommon.SetMessage( eMsgNum.MSG_CHANCE_BATTLE_FUEL_3 );
            break;
        }
        // Story quests and all other quest types wait in different ready states.
        if( mQuestType == eQuestType.STORY ){
            mUISequence = eUISequence.UISEQUENCE_DIALOG_READY_STORY;  
        }else{
            mUISequence = eUISequence.UISEQUENCE_DIALOG_READY;
        }
        nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
    }

    //=========================================================================
    /// <summary>
    /// ボス出現ボタンが押された
    /// </summary>
    /// <param name="index">インデックス</param>
    //=========================================================================
    void OnAppearBoss( int index )
    {
        nsCommon.ComDebugLog.Log( "OnAppeaBoss" );
        nsCommon.Common.SetGMenuUse( false );
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();

        // 戦闘からの復帰フラグをOFFにする
        nsStronghold.ComStronghold.ReturnFromBattleFlag = false;
        // 警告からの復帰フラグをOFFにする
        nsStronghold.ComStronghold.ReturnFromWarning = false;
        
        // index 0 comes from the continuation boss button and 1 from the huge boss button
        // registered in InitButtonChance. Any other value only clears the two flags above.
        if(index == 0) {
            // The continuation id is copied into ChanceBattleId before the reset, so the info
            // request below still has it.
            nsStronghold.ComStronghold.ChanceBattleId = nsStronghold.ComStronghold.ContinuationChanceBattleId;
            nsStronghold.ComStronghold.ResetContinuationChanceBattleId();
            nsStronghold.ComStronghold.NetMain.SendNetChanceBattleInfo( nsStronghold.ComStronghold.ChanceBattleId );
            nsStronghold.ComStronghold.Button.SetButtonEnableAll( false );
            mNextUISequence = eNextUISequence.UISEQUENCE_CONTINUATIONBOSS;
        }
        else if(index == 1) {
            // The huge boss path leaves buttons enabled. It only requests huge boss battle info
            // and sets the next sequence.
            nsStronghold.ComStronghold.SendGetEventHugeBossBattleInfo();
            mNextUISequence = eNextUISequence.UISEQUENCE_HUGEBOSS;
        }
    }

    //=========================================================================
    /// <summary>
    /// ストーリー失敗確定ダイアログ
    /// </summary>
    //=========================================================================
    void OpenStoryMissionFailureDialog() {
        // Marks the currently loaded story mission as failed, then requests its info again. Both
        // calls take the id from storyNetParamStoryInfo.storymissionInfo, and this method does not
        // disable buttons.
        nsStory.ComStory.NetMain.SendNetAcceptFailure( nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionId );            // 失敗状態に変更
        nsStory.ComStory.NetMain.SendNetStoryInfo( nsStory.ComStory.storyNetParamStoryInfo.storymissionInfo.storymissionId );              // ストーリー情報を取得
        // 「クエストに失敗しました」ダイアログ表示
        MenuDialog_Base.Instance();
        MenuDialogCommon outMenuDialog = ( MenuDialogCommon )MenuDialog_Base.GetComponent();
        outMenuDialog.Initialize();
        outMenuDialog.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_M );
        outMenuDialog.AddButton( MenuDialog_Base.eButtonType.OK );
        outMenuDialog.SetMessage( eMsgNum.MSG_QUEST_STORY_FAILURE );
        // This uses the same OK dialog state as the accept and cancel dialogs in OnRewardButton.
        mUISequence = eUISequence.UISEQUENCE_DIALOG_OK;
    }


    //=========================================================================
    /// <summary>
    /// ボタンを初期化する
    /// </summary>
    //=========================================================================
    void InitButton()
    {
        // Init is called before registration in each of the three button init methods.
        nsStronghold.ComStronghold.Button.Init();
        // Each AddButton binds an animation entry and an id to a handler; the trailing numbers are
        // passed through as given.
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.RETURN_BUTTON], 3318, OnReturnButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.APPROVAL_BUTTON], 4539, OnRewardButton, 1, 2, 3, 4 );
        // Both arrows are registered on the ARROW_BUTTON_L animation, with ids 4416 and 4417. The
        // argument after the handler, 0 or 2, is the index that OnArrowButton receives.
        nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.ARROW_BUTTON_L], 4416, OnArrowButton, 0, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.ARROW_BUTTON_L], 4417, OnArrowButton, 2, 6, 7, 8, 9 );
        
        // The disable call names only the animation entry, and both arrow ids were added on that
        // entry.
        if( mSortedQuestCount <= 1 ) {  // 「矢印」ボタンクエスト数が1以下の場合は無効にする
            nsStronghold.ComStronghold.Button.SetButtonEnable( mAnmList[(int)eFlashID.ARROW_BUTTON_L], false );
        }
    }

    //=========================================================================
    /// <summary>
    /// チャンスバトル用ボタンを初期化する
    /// </summary>
    //=========================================================================
    void InitButtonChance()
    {
        nsStronghold.ComStronghold.Button.Init();
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.RETURN_BUTTON], 3318, OnReturnButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.HELP_ALL_BUTTON], 4548, OnHelpAllButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.HELP_DIVISION_BUTTON], 4548, OnHelpDivisionButton, 1, 2, 3, 4 );
        // Fuel buttons A and B both open the same fuel dialog.
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.FUEL_BUTTON_A], 4549, OnFuelButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.FUEL_BUTTON_B], 4550, OnFuelButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.APPROVAL_BUTTON], 4539, OnRewardButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.ARROW_BUTTON_L], 4416, OnArrowButton,  0, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.ARROW_BUTTON_L], 4417, OnArrowButton,  2, 6, 7, 8, 9 );
        
        // Boss entry buttons are added only after PROG_OPEN_BIG_BOSS is open. Their first argument
        // selects continuation (0) or huge boss (1) in OnAppearBoss.
        if( nsCommon.Common.GetProgOpenNo( nsCommon.Common.PROG_OPEN_BIG_BOSS ) == true ) {
            // Both boss buttons use id 4539, as the approval button does, but each sits on its own
            // animation entry.
            nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.CONTINUATIONBOSS_BUTTON], 4539, OnAppearBoss, 0, 16, 17, 18, 19 );
            nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.HUGEBOSS_BUTTON], 4539, OnAppearBoss, 1, 16, 17, 18, 19 );
        }

        if( mSortedQuestCount <= 1 ) {  // 「矢印」ボタンクエスト数が1以下の場合は無効にする
            nsStronghold.ComStronghold.Button.SetButtonEnable( mAnmList[(int)eFlashID.ARROW_BUTTON_L], false );
        }
    }

    //=========================================================================
    /// <summary>
    /// ランクアップエフェクトの初期化する
    /// </summary>
    //=========================================================================
    void InitRankUp()
    {
        // The frame uses common animation data, while the icon and fireworks use tutorial
        // animation data. All three handles are stored back in mAnmList under their eFlashID
        // slots.
        mAnmList[(int)eFlashID.RANK_FRAME] = mFlashUI.SetData( mAnm[(int)eAnm.FRAME_UP], nsCOMMON.common_anm_data.AnmList, 147, false );
        mAnmList[(int)eFlashID.RANK_UP_ICON] = mFlashUI.SetData( mAnm[(int)eAnm.ICON_UP], nsTUTORIAL_TRLCOM.tutorial_trlCom_anm_data.AnmList, 238, false );
        // The icon is told to play range 2 to 3 once, then range 4 to 5 is set as its next loop.
        // The fireworks are only set up here, not played.
        mFlashUI.PlayAnimeOnce2( mAnmList[(int)eFlashID.RANK_UP_ICON], 2, 3 );
        mFlashUI.PlayAnimeNextLoop( mAnmList[(int)eFlashID.RANK_UP_ICON], 4, 5 );
        mAnmList[(int)eFlashID.RANK_UP_FIREWORKS_UP] = mFlashUI.SetData( mAnm[(int)eAnm.FIREWORKS_UP], nsTUTORIAL_TRLCOM.tutorial_trlCom_anm_data.AnmList, 238, false );
        // All three effects share draw priority 85.
        mFlashUI.SetPri( mAnmList[(int)eFlashID.RANK_FRAME], 85 );
        mFlashUI.SetPri( mAnmList[(int)eFlashID.RANK_UP_ICON], 85 );
        mFlashUI.SetPri( mAnmList[(int)eFlashID.RANK_UP_FIREWORKS_UP], 85 );
    }
    


    //=========================================================================
    /// <summary>
    /// ストーリーボタンを初期化する
    /// </summary>
    //=========================================================================
    void InitButtonStory()
    {
        nsStronghold.ComStronghold.Button.Init();
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.RETURN_BUTTON], 3318, OnReturnButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.APPROVAL_BUTTON], 4539, OnRewardButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.ARROW_BUTTON_L], 4416, OnArrowButton, 0, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButtonIndex( mAnmList[(int)eFlashID.ARROW_BUTTON_L], 4417, OnArrowButton, 2, 6, 7, 8, 9 );
        // The story layout adds a fuel button, deck editing and a report button. Report and
        // approval both call OnRewardButton, so either one sends the same status-driven request.
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.FUEL_BUTTON_A], 4549, OnFuelButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.DECK_EDIT_BUTTON], 4548, OnEditDeckButton, 1, 2, 3, 4 );
        nsStronghold.ComStronghold.Button.AddButton( mAnmList[(int)eFlashID.REPORT_BUTTON], 4548, OnRewardButton, 1, 2, 3, 4 );
        if( mSortedQuestCount <= 1 ) {  // 「矢印」ボタンクエスト数が1以下の場合は無効にする
            nsStronghold.ComStronghold.Button.SetButtonEnable( mAnmList[(int)eFlashID.ARROW_BUTTON_L], false );
        }
    }
    
    
    
    //=========================================================================
    /// <summary>
    /// クエスト報酬を表示するための文字列を取得
    /// </summary>
    /// <param name="questIndex">クエスト配列添え字</param>
    //=========================================================================
    string GetQuestRewardString( int questIndex )
    {
        // An empty reward list yields an empty string.
        string retString = string.Empty;
        // QuestList[questIndex] is read on every pass, so questIndex must be a valid quest list
        // index.
        for( int i = 0; i < nsStronghold.ComStronghold.QuestList[questIndex].rewardList.Length; i++ ) {
            nsStronghold.QuestReward reward = nsStronghold.ComStronghold.QuestList[questIndex].rewardList[i];
            // The separator goes before every entry except the first, even when the entry's type
            // matches no case and adds no text.
            if( i > 0 ) {
                retString += ", ";  // カンマを入れる
            }
            // Types 0, 8 and 9 show the name, x and the count. Types 1 to 4 show the count
            // followed by a loaded message. Types 5 to 7 show the loaded message, a space, then
            // the count. Example: a type 0 entry named A with number 3, then a type 5 entry with
            // number 2, gives A x 3, a comma and space, the type 5 message, a space and 2.
            switch( reward.rewardType ) {
            case 0:
                // アイテム
                retString = retString + reward.rewardDetailName + " x " + reward.rewardNumber;
                break;
            case 1:
                // パーティマップマグネット
                retString += reward.rewardNumber + nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1 );
                break;
            case 2:
                // パーティ抽選券
                retString += reward.rewardNumber + nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2 );
                break;
            case 3:
                // パーティ応援券
                retString += reward.rewardNumber + nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3 );
                break;
            case 4:
                // G
                retString += reward.rewardNumber + nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4 );
                break;
            case 5:
                // 金
                retString += nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5 ) + " " + reward.rewardNumber;
                break;
            case 6:
                // 銀
                retString += nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6 ) + " " + reward.rewardNumber;
                break;
            case 7:
                // 銅
                retString += nsCommon.Common.GetMessageLoader().GetMessage( eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7 ) + " " + reward.rewardNumber;
                break;
            case 8: // ガチャ
                retString = retString + reward.rewardDetailName + " x " + reward.rewardNumber;
                break;
            case 9: // レシピ
                retString = retString + reward.rewardDetailName + " x " + reward.rewardNumber;
                break;
            }
        }
        return retString;
    }
}
