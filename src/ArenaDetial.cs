/*
 * Drives the arena detail screen, which shows one arena's name, explanation, period, area and rank
 * or points, plus a row of action buttons. Start, called from the constructor, builds the Flash
 * animation handles, the Message slots and a score-table overlay, and registers every button
 * callback. Each frame, Update reads ComArena.GetCurrentArenaInfo() and either refreshes the main
 * text and button states or, while mIsDrawRecord is set, handles only the overlay's tab switching.
 * onRecordButton and onRecordRetrurnButton flip between these two modes by toggling visibility and
 * button input. Destroy must run to release every handle and message, the overlay's included.
 */
using System;
using UnityEngine;
using nsStronghold;
using nsCommon;
using nsCOMMON;
using nsARENA;
using nsFORMATION_COMBTN;
using static nsMsgEnum.MsgEnumData;

/// <summary>
/// アリーナ詳細画面制御
/// </summary>
public class ArenaDetial : ArenaBase
{
    /// <summary>
    /// Used only in initFlash to place the trophy. setTrophyTexture hides the trophy every frame,
    /// so this position shows only if that drawing is turned back on.
    /// </summary>
    private const int TROPHY_POS_X = 100;
    private const int TROPHY_POS_Y = 230;
    
    /// <summary>
    /// Y rows of the detail text, shared by setMessage and setDetail_Rank. Below the explanation,
    /// the period, area, rank and point rows sit 25 pixels apart (222, 247, 272, 297).
    /// </summary>
    private const int TITLE_POS_Y = 89;
    private const int EXPLANATION_INFO_POS_Y = 155;
    private const int PELIOD_POS_Y = 222;
    private const int FIELD_POS_Y = 247;
    private const int RANK_TITLE_POS_Y = 272;
    private const int POINT_TITLE_POS_Y = 297;

    /// <summary>
    /// Left column for labels and, 20 pixels to its right, the column for values. Every label and
    /// value pair in setMessage and setDetail_Rank uses this pair of X positions.
    /// </summary>
    private const int TITLE_X_POS = 240;
    private const int DETIAL_X_POS = 260;

    /// <summary>Flashイメージ番号</summary>
    enum eAnm
    {
        /// <summary>
        /// Values index mAnmList. The six buttons HELP through RECORD also index the rows of
        /// m_ButtonTexture, and setButtonFunction loops from ANM_HELP up to but not including
        /// ANM_BG. These buttons must therefore stay first and in step with the texture table's
        /// rows.
        /// </summary>
        ANM_HELP = 0,           // ヘルプボタン
        ANM_DECK,               // デッキ編成ボタン
        ANM_BATTLE,             // バトルボタン
        ANM_REWARD,             // 報酬ボタン
        ANM_RANKING,            // ランキングボタン
        ANM_RECORD,             // 成績ボタン
        ANM_BG,                 // 背景
        ANM_BASE,               // アリーナ詳細
        ANM_TROPHY,             // トロフィー
        ANM_RETURN,             // もどるボタン
        /// <summary>
        /// Sizes mAnmList, so it must remain the last member.
        /// </summary>
        ANM_NUM,                // アニメ総数
    }

    private const int RANK_MEDAL_2ND_TOP = 2;
    private const int RANK_MEDAL_2ND_BUTTOM = 10;


    /// <summary>
    /// Each value selects one slot in mMessage, and MES_NUM sizes that array. LIMIT holds the arena
    /// name drawn as the title.
    /// </summary>
    public enum eMsg
    {
        LIMIT = 0,              // メッセージ
        EXPLANATION_TITLE,
        EXPLANATION_INFO,
        START_TITLE,
        START_INFO,
        RANK_TITLE,
        RANK_INFO,
        POINT_TITLE,
        POINT_INFO,
        FIALD_TITLE,
        FIALD_INFO,
        FIALD_COUNTRY,
        MES_NUM,
    }
    /// <summary>使用するアニメーションリスト</summary>
    private int[] mAnmList = null;
    /// <summary>使用するメッセージ変数</summary>
    private Message[] mMessage = null;

    // 成績表
    /// <summary>成績表画面表示flag</summary>
    private bool mIsDrawRecord = false;
    /// <summary>成績表画面状態 0:top 1:best</summary>
    private int mRecordState = 0;
    /// <summary>使用するアニメーションリスト</summary>
    private int[] mRecordAnmList = null;
    /// <summary>使用するメッセージ変数</summary>
    private Message[] mRecordMessage = null;
    /// <summary>Flashイメージ番号</summary>
    enum eRecordAnm
    {
        /// <summary>
        /// Indexes mRecordAnmList. The two tabs are hit-tested as parts of the overlay background
        /// in UpdateRecord, not through their own handles.
        /// </summary>
        ANM_RECORD_BG = 0,      // バックグラウンド
        ANM_RECORD_TAB_1,       // タブボタン1
        ANM_RECORD_TAB_2,       // タブボタン2
        ANM_RECORD_RETURN,      // タブボタン
        ANM_NUM,                // アニメ総数
    }
    
    /// <summary>
    /// 地形 メッセージリスト
    /// </summary>
    readonly eMsgNum[] m_TerrainMsgList = {
	    eMsgNum.MSG_MRC_TRNNAME_00,
	    eMsgNum.MSG_MRC_TRNNAME_01,
	    eMsgNum.MSG_MRC_TRNNAME_02,
	    eMsgNum.MSG_MRC_TRNNAME_03,
	    eMsgNum.MSG_MRC_TRNNAME_04,
	    eMsgNum.MSG_MRC_TRNNAME_05,
	    eMsgNum.MSG_MRC_TRNNAME_06,
	    eMsgNum.MSG_MRC_TRNNAME_07,
        eMsgNum.MSG_ARENA_AREA_RANDOM,
    };

    /// <summary>
    /// 国 メッセージリスト
    /// </summary>
    readonly eMsgNum[] m_ContryMsgList = {
        eMsgNum.MSG_ARENA_CONTRY_MINE,
        eMsgNum.MSG_ARENA_CONTRY_ENEMY,
        eMsgNum.MSG_ARENA_AREA_EAST,
        eMsgNum.MSG_ARENA_AREA_WEST,
        eMsgNum.MSG_ARENA_AREA_RANDOM,
    };

    /// <summary>
    /// ボタンランプ テクスチャーリスト
    /// </summary>
    readonly int[,] m_ButtonTexture = {
        {112, 112, 112},     // ヘルプ
	    {106, 109, 140},     // デッキ編成
	    {110, 110, 141},     // バトル
	    {106, 108, 139},     // 報酬
	    {106, 107, 138},      // ランキング
        {134,134,133},      // 成績表
    };

    // 表示文字列テーブル
    private eMsgNum[,] ARENA_MSG = {
        /*0*/   { eMsgNum.MSG_ARENA_NO_REQUIREMENTS, eMsgNum.COM_ARG, eMsgNum.COM_ARG, eMsgNum.COM_ARG},
        /*1*/   { eMsgNum.MSG_ARENA_REGISTRATION_NOW, eMsgNum.MSG_ARENA_REGISTERED, eMsgNum.MSG_ARENA_NOT_REGISTERED, eMsgNum.MSG_ARENA_REGISTRATION_REWARD},
        /*2*/   { eMsgNum.MSG_ARENA_MY_RANK_NAME, eMsgNum.MSG_ARENA_MY_RANK, eMsgNum.MSG_ARENA_NO_JOIN, eMsgNum.MSG_ARENA_SLASH_RECORD},
        /*3*/   { eMsgNum.MSG_ARENA_FINAL_RESULT,eMsgNum.MSG_ARENA_MY_RANK, eMsgNum.MSG_ARENA_NO_JOIN,eMsgNum.MSG_ARENA_SLASH_RECORD},
    };

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ArenaDetial()
    {
        // All setup happens at construction, so handles and messages exist before the first Update
        // or button callback.
        Start();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Start()
    {
        // Both arrays are sized from the enums. Every message starts white; setMessage later
        // recolors the title slot.
        mAnmList = new int[(int)eAnm.ANM_NUM];
        mMessage = new Message[(int)eMsg.MES_NUM];
        for (int i = 0; i < (int)eMsg.MES_NUM; i++)
        {
            mMessage[i] = new Message();
            mMessage[i].SetMsgColor(255, 255, 255);
        }

        // 初期化
        initFlash();

        // The overlay is built up front, so opening it later only changes visibility and redraws
        // its text.
        StartRecord();
    }


    /// <summary>
    /// 破棄
    /// </summary>
    public void Destroy()
    {
        // Each handle is released through ClearData and each message through Release. The arrays
        // are then nulled so the null checks in SetDrawFlag turn later calls into no-ops.
        if (mAnmList != null)
        {
            for (int i = 0; i < mAnmList.Length; i++)
            {
                mFlashUI.ClearData(mAnmList[i]);
            }
            mAnmList = null;
        }

        if (mMessage != null)
        {
            for (int i = 0; i < mMessage.Length; i++)
            {
                mMessage[i].Release();
            }
            mMessage = null;
        }

        // The overlay's handles and messages are released together with the main screen's.
        DestroyRecord();
    }


    /// <summary>
    /// フラッシュアニメーション初期化
    /// </summary>
    private void initFlash()
    {
        // 戻るボタン
        mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, formation_comBtn_anm_data.AnmList, 154, false);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], 736, 416);
        // The return button gets the OnReturnButton callback. It has no row in m_ButtonTexture, so
        // setButtonEnable never recolors it.
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton, 1, 2, 3, 4);

        // アリーナ背景
        mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData((int)eAnm.ANM_BG, common_anm_data.AnmList, 145, false);
        // Gives the background its own drawing priority. The other main-screen handles keep the
        // default.
        mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_BG],2);

        // アリーナ詳細
        mAnmList[(int)eAnm.ANM_BASE] = mFlashUI.SetData(0, arena_anm_data.AnmList, 18, false);
        // The detail panel plays its animation once.
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BASE], (short)5);


        // トロフィー
        mAnmList[(int)eAnm.ANM_TROPHY] = mFlashUI.SetData(1, arena_anm_data.AnmList, 19, false);
        // The trophy is placed and then hidden at once. Update keeps it hidden through
        // setTrophyTexture.
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TROPHY], TROPHY_POS_X, TROPHY_POS_Y);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TROPHY], false);

        // ランキングボタン
        mAnmList[(int)eAnm.ANM_RANKING] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);
        // 報酬ボタン
        mAnmList[(int)eAnm.ANM_REWARD] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);
        // バトルボタン
        mAnmList[(int)eAnm.ANM_BATTLE] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);
        // デッキ編成ボタン
        mAnmList[(int)eAnm.ANM_DECK] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);
        // ヘルプボタン
        mAnmList[(int)eAnm.ANM_HELP] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);
        // 成績表ボタン
        mAnmList[(int)eAnm.ANM_RECORD] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);

        // 座標設定
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RANKING], 48, 333);
        // Ranking, reward and deck sit on the row at y=333, help and battle on the row at y=400,
        // and the record button at (600,280).
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_REWARD], 288, 333);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_DECK], 528, 333);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_HELP], 48, 400);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_BATTLE], 288, 400);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RECORD], 600, 280);

        // それぞれのボタン絵
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_RANKING], 106, m_ButtonTexture[4,1]);
        // Image 106 in each button is replaced by column 1 of that button's m_ButtonTexture row,
        // the enabled image: ranking gets 107, reward 108, deck 109 and battle 110. Help's image
        // is set later by UpdateMissionButton.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_REWARD], 106, m_ButtonTexture[3,1]);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_DECK], 106, m_ButtonTexture[1,1]);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BATTLE], 106, m_ButtonTexture[2,1]);

        // ランキングボタン
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RANKING], 113, OnRankingButton, 1, 2, 3, 4);

        // 報酬ボタン
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_REWARD], 113, onRewardButton, 1, 2, 3, 4);

        // デッキ編成ボタン
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_DECK], 113, onDeckButton, 1, 2, 3, 4);

        // バトルボタン
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_BATTLE], 113, OnBattleButton, 21, 22, 23, 24);

        // ヘルプボタン
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_HELP], 114, OnHelpButton, 6, 7, 8, 9);

        // 成績表ボタン
        ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RECORD], 136, onRecordButton, 11, 12, 13, 14);
    }

    public void OnReturnButton()
    {
        // Returns to the MAIN sequence and sends requests for both the arena list and the arena
        // record.
        ComArena.changeNextSequence(ComArena.eSequence.MAIN);
        ComStronghold.NetMain.SendNetArenaList();
        ComStronghold.NetMain.SendNetArenaRecord();

        ComStronghold.Sound.PlaySeMenuOff();
    }

    public void onRewardButton()
    {
        // Reward switches with changeNextSequence, like the return button. Help, ranking, battle
        // and deck use changeTransition instead.
        ComArena.changeNextSequence(ComArena.eSequence.REWARD);

        ComStronghold.Sound.PlaySeButton();
    }

    /// <summary>
    /// ヘルプボタン押下時
    /// </summary>
    public void OnHelpButton()
    {
        // Opens the QUEST sequence from the help button.
        ComArena.changeTransition(ComArena.eSequence.QUEST);

        ComStronghold.Sound.PlaySeOK();
    }

    /// <summary>
    /// ランキングボタン押下時
    /// </summary>
    public void OnRankingButton()
    {
        // Moves to the RANKING sequence.
        ComArena.changeTransition(ComArena.eSequence.RANKING);
        ComStronghold.Sound.PlaySeOK();
    }

    /// <summary>
    /// バトルボタン押下時
    /// </summary>
    public void OnBattleButton()
    {
        // A joinFlag of 1 goes straight to matchmaking. Any other value opens the no-deck dialog
        // and turns off input on all main buttons. Update skips setButtonFunction while a dialog
        // is open, so the buttons stay off until the dialog closes. The next setButtonFunction
        // then re-enables them and reapplies the per-state rules. The OK sound plays in both
        // cases.
        ArenaFormatData arenaData = ComArena.GetCurrentArenaInfo();
        // デッキ選択エラー
        if (arenaData.arenaUserInfo.joinFlag == 1)
        {
            ComArena.changeTransition(ComArena.eSequence.BATTLE_MATCH);
        }
        else
        {
            // ダイアログ表示しているので、間にまたアクション許可を外す
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.ARENA_NO_DECK);
            setButtonEnableAction(false);
        }

        ComStronghold.Sound.PlaySeOK();
    }

    /// <summary>
    /// 編成ボタン押下時
    /// </summary>
    public void onDeckButton()
    {
        // バトルタブに切り替わる際に更新はする
        ArenaFormatData arenaData = ComArena.GetCurrentArenaInfo();
        // 参加条件を満たしていない
        if (!ComArena.isJoinArena((int)arenaData.arenaId))
        {
            // Same pattern as the battle button: if isJoinArena rejects this arena's id, a dialog
            // opens and input is turned off until Update re-enables it after the dialog closes.
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.ARENA_NO_JOIN_NUM_MAX);
            setButtonEnableAction(false);
        }
        else
        {
            ComArena.changeTransition(ComArena.eSequence.DECK_EDIT);
        }

        ComStronghold.Sound.PlaySeOK();
    }

    /// <summary>
    /// 成績表ボタン押下時
    /// </summary>
    public void onRecordButton()
    {
        // Setting the flag routes Update to UpdateRecord, so setButtonFunction no longer runs and
        // the main buttons stay disabled by the call below. drawRecord uses the current
        // mRecordState, so the overlay reopens on the tab that was last selected.
        mIsDrawRecord = true;
        drawRecord();
        for (int i = 0; i < mMessage.Length; i++)
        {
            mMessage[i].SetDrawFlag(false);
        }
        // 成績表アニメ描画
        mFlashUI.SetDrawFlag(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], true);
        mFlashUI.SetDrawFlag(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_RETURN], true);

        // Both images of the main return button are swapped to one shared image while the overlay
        // is open. onRecordRetrurnButton maps each back to itself.
        int orgImg1 = 3317;
        int orgImg2 = 3316;
        int changeImg = 3315;
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_RETURN], orgImg1, changeImg);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_RETURN], orgImg2, changeImg);

        setButtonEnableAction(false);

        ComStronghold.Sound.PlaySeMenuOn();
    }


    public void onRecordRetrurnButton()
    {
        // Reverses onRecordButton: it hides all overlay handles and messages, shows the main
        // messages, restores the return button's images and re-enables input. On the next frame,
        // Update again runs setButtonFunction, which reapplies the state-based disabling.
        mIsDrawRecord = false;
        SetDrawFlag_Record(false);
        for (int i = 0; i < mMessage.Length; i++)
        {
            mMessage[i].SetDrawFlag(true);
        }

        int orgImg1 = 3317;
        int orgImg2 = 3316;
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_RETURN], orgImg1, orgImg1);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_RETURN], orgImg2, orgImg2);
        setButtonEnableAction(true);

        ComStronghold.Sound.PlaySeMenuOff();
    }


    /// <summary>
    /// おしらせ表示非表示処理
    /// </summary>
    /// <param name="isVisible">true=表示 false=非表示</param>
    public void SetDrawFlag(bool isVisible)
    {
        // Shows or hides every main handle and message. The overlay is not affected;
        // SetDrawFlag_Record handles that.
        if (mAnmList != null)
        {
            for (int i = 0; i < mAnmList.Length; i++)
            {
                mFlashUI.SetDrawFlag(mAnmList[i], isVisible);
            }
        }
        if (mMessage != null)
        {
            for (int i = 0; i < mMessage.Length; i++)
            {
                mMessage[i].SetDrawFlag(isVisible);
            }
        }
    }
    /// <summary>
    /// Picks the status icon drawn inside the help button. Before the first tutorial battle reaches
    /// CONFIRM_DONE, the status is forced to REWARD. For example, status HELP maps image 125 to
    /// 124, and any status not listed maps to -1. An unfinished tutorial also forces -1. The result
    /// always replaces image 125, so the mapping is recomputed from the same source image each
    /// frame.
    /// </summary>
    private void UpdateMissionButton()
    {
        // ヘルプ
        int HELP_IMG_ID_NEW = 125;
        //  MISSIONNEW$m30014,connect$com_missionStatus.anm
        ComStronghold.eMissionStatus status = ComStronghold.GetQuestMenuIconFlag();

        if (ComWorldMap.GetTutoBattle1State() < ComWorldMap.eWorldMapTutorialState.CONFIRM_DONE)
        {
            status = ComStronghold.eMissionStatus.REWARD;
        }

        // ヘルプボタン
        int orgImg = HELP_IMG_ID_NEW;
        int changeImg = 0;

        switch (status)
        {
            case ComStronghold.eMissionStatus.NEW:
                changeImg = 125;//MISSIONNEW$m30014,connect$com_missionStatus.anm
                break;
            case ComStronghold.eMissionStatus.REWARD:
                changeImg = 122;//MISSION$m30014,connect$com_missionStatus.anm
                break;
            case ComStronghold.eMissionStatus.HELP:
                changeImg = 124;//MISSIONHELP$m30014,connect$com_missionStatus.anm
                break;
            case ComStronghold.eMissionStatus.EVENT:
                changeImg = 123;//mission_time$m30014,connect$com_missionStatus.anm
                break;
            case ComStronghold.eMissionStatus.HUGEBOSS:
                changeImg = 168;//MISSION_HUGE$com_missionStatus.anm
                break;
            default:
                changeImg = -1;//nullanm
                break;
        }

        // チュートリアル進行中は、どのボタンも非表示
        if (!ComTutorial.ChkTutoEnd())
        {
            changeImg = -1;
        }

        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_HELP], orgImg, changeImg);
    }

    /// <summary>
    /// フレーム処理
    /// </summary>
    override public void Update()
    {
        // The arena data is fetched fresh every frame, so changes from network replies show
        // without any explicit refresh.
        ArenaFormatData arenaData = ComArena.GetCurrentArenaInfo();

        // 成績表更新
        if (mIsDrawRecord)
        {
            UpdateRecord();
        }
        else
        {
            // タッチ表示されてはいけない時にはボタンが反応しないように。
            if (!Common.InfoDialog.IsOpened())
            {
                // While an info dialog is open, button states are left as the dialog handlers set
                // them. This stops setButtonFunction from re-enabling touch behind the dialog.
                setButtonFunction(arenaData);
            }
            setMessage(arenaData);
            setDetail_Rank(arenaData.arenaStatus,arenaData);
        }


        // The trophy is hidden every frame, whichever mode is active.
        setTrophyTexture(arenaData);

        // ミッションボタン
        if (mFlashUI.GetDrawFlag(mAnmList[(int)eAnm.ANM_HELP]))
        {
            // The mission icon is refreshed only while the help button is drawn, so a hidden
            // screen does no texture swaps.
            UpdateMissionButton();
        }
    }

    /// <summary>
    /// メッセージ登録
    /// </summary>
    /// <param name="arenaData"></param>
    private void setMessage(ArenaFormatData arenaData)
    {
        // The arena name is centered at x=400 on the title row, in a color distinct from the white
        // default.
        mMessage[(int)eMsg.LIMIT].SetMessage(eMsgNum.MSG_ARENA_STRING, 400, TITLE_POS_Y,
            arenaData.arenaName);

        mMessage[(int)eMsg.LIMIT].SetMsgAlign(TextAlignment.Center);
        mMessage[(int)eMsg.LIMIT].SetMsgAnchor(TextAnchor.UpperCenter);
        mMessage[(int)eMsg.LIMIT].SetMsgColor(148, 190, 255);

        mMessage[(int)eMsg.EXPLANATION_INFO].SetMessage(
                                                        arenaData.arenaExplanation,
                                                        DETIAL_X_POS,
                                                        EXPLANATION_INFO_POS_Y);
        mMessage[(int)eMsg.EXPLANATION_INFO].SetLineSpace(4);

        // The explanation is anchored at its middle-left on y=155, so its top edge is 155 minus
        // half its height. The label is placed there to line up with the first line. For example,
        // a block 40 pixels tall puts the label at y=135. The text and line spacing are set before
        // the height is read, so the height reflects both.
        int per = EXPLANATION_INFO_POS_Y - ((int)mMessage[(int)eMsg.EXPLANATION_INFO].getTotalHeight() / 2);
        mMessage[(int)eMsg.EXPLANATION_TITLE].SetMessage(eMsgNum.MSG_ARENA_CONDITION_EXPLAIN,
                                                        TITLE_X_POS,
                                                        per);

        mMessage[(int)eMsg.EXPLANATION_INFO].SetMsgAlign(TextAlignment.Left);
        mMessage[(int)eMsg.EXPLANATION_INFO].SetMsgAnchor(TextAnchor.MiddleLeft);
        mMessage[(int)eMsg.EXPLANATION_INFO].SetMsgColor(255, 255, 255);

        // 日時、場所
        string countryAreaStr = Common.GetMessageLoader().GetMessage(m_ContryMsgList[arenaData.arenaCountryType - 1]) + "　/　" +
                                Common.GetMessageLoader().GetMessage(m_TerrainMsgList[arenaData.arenaStageId]);

        // In the area string built just above, the country list is indexed with arenaCountryType -
        // 1, so country types are counted from 1. The terrain list is indexed with arenaStageId
        // directly. For example, country type 2 and stage 8 join the enemy-country text and the
        // random-area text with a full-width slash.
        mMessage[(int)eMsg.FIALD_TITLE].SetMessage(eMsgNum.MSG_ARENA_IMPLEMENTATION_AREA,
                                                        TITLE_X_POS,
                                                        FIELD_POS_Y);

        mMessage[(int)eMsg.FIALD_INFO].SetMessage(eMsgNum.MSG_ARENA_STRING,
                                                        DETIAL_X_POS,
                                                        FIELD_POS_Y,
                                                        countryAreaStr);

        mMessage[(int)eMsg.START_TITLE].SetMessage(eMsgNum.MSG_ARENA_PERIOD,
                                                        TITLE_X_POS,
                                                        PELIOD_POS_Y);

        // Start and end dates are cast to int before being formatted as month, day, hour and
        // minute.
        mMessage[(int)eMsg.START_INFO].SetMessage(eMsgNum.MSG_ARENA_PERIOD_TIME,
                                                                DETIAL_X_POS,
                                                                PELIOD_POS_Y,
                                                                Common.GetDateStringMMddHHmm((int)arenaData.openStDate),
                                                                Common.GetDateStringMMddHHmm((int)arenaData.openEdDate));
    }

    /// <summary>
    ///  ボタンのON/OFFを決める
    /// </summary>
    /// <param name="_type">ボタンの種類</param>
    /// <param name="_enable">on か off か</param>
    private void setButtonEnable(int _type, bool _enable)
    {
        // Column 0 of the button's m_ButtonTexture row is the image to replace, column 1 the
        // enabled image and column 2 the disabled one. For example, disabling battle (row 2)
        // replaces 110 with 141, and enabling maps 110 back to 110.
        int img = _enable ? 1 : 2;
        ComStronghold.Button.SetButtonEnable(mAnmList[_type], _enable);
        mFlashUI.ReplaceImageTex(mAnmList[_type], m_ButtonTexture[_type, 0], m_ButtonTexture[_type, img]);
    }

    /// <summary>
    ///  アクション取得開始・終了時のボタン制御
    /// </summary>
    /// <param name="_enable">on か off か</param>
    private void setButtonEnableAction(bool _enable)
    {
        // Switches input only, with no texture change, so the buttons keep their look while a
        // dialog or the overlay is open. Unlike setButtonFunction, this also covers the return
        // button.
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RANKING], _enable);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_BATTLE], _enable);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_HELP], _enable);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], _enable);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_REWARD], _enable);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_DECK], _enable);
        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RECORD], _enable);
    }

    /// <summary>
    /// ボタン利用の可不可を決める
    /// </summary>
    /// <param name="arenaData"></param>
    private void setButtonFunction(ArenaFormatData arenaData)
    {
        // 一旦全部可に
        for (int i = (int)eAnm.ANM_HELP; i < (int)eAnm.ANM_BG; i++)
        {
            // Every frame starts by enabling the six buttons HELP through RECORD with their
            // enabled images. The rules below can then only disable, so a button greyed by one
            // rule recovers as soon as that condition clears. The return button has no texture
            // row, so only its input is enabled.
            setButtonEnable(i, true);
        }

        ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], true);

        // 成績？
        if (arenaData.arenaRecentBattleList == null)
        {
            // The record button is disabled when the recent-battle list is missing or empty, which
            // also keeps drawRecord from running without that list.
            setButtonEnable((int)eAnm.ANM_RECORD, false);
        }

        // 成績表は表示制御
        if (arenaData.arenaRecentBattleList != null && arenaData.arenaRecentBattleList.Length <= 0)
        {
            setButtonEnable((int)eAnm.ANM_RECORD, false);
        }

        //バトルが押せないフラグ
        if (arenaData.arenaUserInfo.joinFlag == 0)
        {
            // Battle needs joinFlag 1, matching the check in OnBattleButton.
            setButtonEnable((int)eAnm.ANM_BATTLE, false);
        }

        //未参加かつ参加不可の場合
        if ( arenaData.arenaUserInfo.joinQualification == 0)
        {
            // Without the qualification, both deck editing and battle are blocked.
            setButtonEnable((int)eAnm.ANM_DECK, false);
            setButtonEnable((int)eAnm.ANM_BATTLE, false);
        }

        // 参加中の場合は申請ボタンが押せないように
        if (arenaData.arenaStatus == 1)
        {
            // Status 1 blocks ranking and battle; status 9 or 10 blocks battle and deck. For
            // example, status 1 with joinFlag 1 leaves help, deck, reward and record enabled.
            setButtonEnable((int)eAnm.ANM_RANKING, false);
            setButtonEnable((int)eAnm.ANM_BATTLE, false);
        }

        if (arenaData.arenaStatus == 9 || arenaData.arenaStatus == 10)
        {
            setButtonEnable((int)eAnm.ANM_BATTLE, false);
            setButtonEnable((int)eAnm.ANM_DECK, false);
        }
    }

    /// <summary>
    /// GUIテスト用
    /// テストプログラムはこの関数内に記載して、直接シーンに貼り付ける
    /// </summary>
    public void OnGUI()
    {
    }

    /*************************************************************
     * 参加しているかどうかで表示を分ける部分
     * *************************************************************/

    private void setDetail_Rank(int _type, ArenaFormatData arenaData)
    {
        // _type is the arena status. Statuses 9 and 10 share row 3 of ARENA_MSG; any other status
        // is used as the row directly. The table has rows 0 to 3, so only those statuses and 9/10
        // index it. Column 0 is the rank label, 1 the rank text when joined, 2 the text when
        // qualified but not joined, and 3 the point label.
        eMsgNum rankTitle = eMsgNum.COM_ARG;
        eMsgNum rankInfo = eMsgNum.COM_ARG;
        eMsgNum pointTitle = eMsgNum.COM_ARG;
        string pointInfo = string.Empty;
        int type = (_type == 9 || _type == 10) ? 3 : _type;

        // 初期化
        mMessage[(int)eMsg.POINT_INFO].SetDrawFlag(false);
        mMessage[(int)eMsg.POINT_TITLE].SetDrawFlag(false);

        // For example, status 10 maps to row 3, giving the final-result rank label and the
        // slash-record point label.
        pointTitle = ARENA_MSG[type,3];
        rankTitle = ARENA_MSG[type, 0];

        // In status 1, the point row shows the first registration reward and is always visible.
        // Otherwise it shows the best result points but stays hidden unless the player has joined.
        if (_type == 1)// はじめてアリーナイベントの場合
        {
            pointInfo = getRegistrationRewardStr(arenaData);
            mMessage[(int)eMsg.POINT_INFO].SetDrawFlag(true);
            mMessage[(int)eMsg.POINT_TITLE].SetDrawFlag(true);
        }
        else // それ以外は、今までどおり
        {
            pointInfo = ComArena.getArenaMaxResultPoint().ToString();
        }

        // Joining makes the point row visible. Lacking the qualification uses row 0's single
        // message, whatever the status. Otherwise column 2 of the status row is used.
        if (arenaData.arenaUserInfo.joinFlag == 1)
        {
            rankInfo = ARENA_MSG[type, 1];
            mMessage[(int)eMsg.POINT_INFO].SetDrawFlag(true);
            mMessage[(int)eMsg.POINT_TITLE].SetDrawFlag(true);
        }
        else if (arenaData.arenaUserInfo.joinQualification == 0)
        {
            // 条件を満たしていないフラグ
            rankInfo = ARENA_MSG[0, 0];
        }
        else
        {
            rankInfo = ARENA_MSG[type, 2];
        }

        mMessage[(int)eMsg.RANK_TITLE].SetMessage(rankTitle, TITLE_X_POS, RANK_TITLE_POS_Y);
        // The ranking string is passed as the message argument whichever rank message was chosen.
        mMessage[(int)eMsg.RANK_INFO].SetMessage(rankInfo, DETIAL_X_POS, RANK_TITLE_POS_Y,
                                    ComArena.getRankingString(arenaData.arenaUserInfo.arenaRanking));
        mMessage[(int)eMsg.POINT_TITLE].SetMessage(pointTitle, TITLE_X_POS, POINT_TITLE_POS_Y);
        mMessage[(int)eMsg.POINT_INFO].SetMessage(eMsgNum.MSG_ARENA_STRING, DETIAL_X_POS, POINT_TITLE_POS_Y,
                                    pointInfo);
    }

    private string getRegistrationRewardStr(ArenaFormatData arenaData)
    {
        string infoRewardStr = string.Empty;
        // With no registration rewards, the "no reward" message is returned. Otherwise only the
        // first entry is described.
        if (arenaData.arenaPreregRewardList == null || arenaData.arenaPreregRewardList.Length <= 0)
        {
            return Common.GetMessageLoader().GetMessage(eMsgNum.MSG_ARENA_REGISTRATION_REWARD_NO);
        }

        int rewardType = arenaData.arenaPreregRewardList[0].rewardType;
        int rewardNumber = arenaData.arenaPreregRewardList[0].rewardNumber;
        string rewardDetailName = arenaData.arenaPreregRewardList[0].rewardDetailName;
        // Type 0 gives the name plus "x" and the count when the count is above 1, for example
        // rewardDetailName + "x3". Types 1 to 3 give the number with a currency suffix, so 50 with
        // type 2 gives "50TP". Types 8 and 9 append a counter word only for counts above 1. Any
        // other type logs a warning and returns the empty string.
        switch (rewardType)
        {
            case 0: // アイテム
                if (rewardNumber > 1)
                {
                    infoRewardStr = rewardDetailName + "x" + rewardNumber;
                }
                else
                {
                    infoRewardStr = rewardDetailName;
                }
                break;
            case 1: // D
                infoRewardStr = rewardNumber + "DCT";
                break;
            case 2: // TP
                infoRewardStr = rewardNumber + "TP";
                break;
            case 3: // GP
                infoRewardStr = rewardNumber + "GP";
                break;
            case 8: // コスチューム
                infoRewardStr = rewardDetailName;
                if (rewardNumber > 1)
                {
                    infoRewardStr += (" " + rewardNumber + "枚");
                }
                break;
            case 9: // ロボット
                infoRewardStr = rewardDetailName;
                if (rewardNumber > 1)
                {
                    infoRewardStr += (" " + rewardNumber + "個");
                }
                break;
            default:
                ComDebugLog.LogWarning("LoginReward:IconTypeFailed. Type:" + rewardType);
                break;
        }
        return infoRewardStr;
    }

    /// <summary>
    /// トロフィー表示処理
    /// </summary>
    /// <param name="arenaData">アリーナデータ</param>
    private void setTrophyTexture(ArenaFormatData arenaData)
    {
        // スーパーアリーナ対応で表示制御
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_TROPHY], false);
    }

    /// <summary>
    /// アニメ成績表初期化
    /// </summary>
    private void StartRecord()
    {
        // mRecordState is not reset here, so it keeps its field value of 0 (the top tab) at first.
        mIsDrawRecord = false;
        mRecordAnmList = new int[(int)eRecordAnm.ANM_NUM];

        // drawRecord uses three slots per battle row, counted from 0, followed by up to three
        // summary lines.
        mRecordMessage = new Message[57];

        for (int i = 0; i < mRecordMessage.Length; i++)
        {
            mRecordMessage[i] = new Message();
        }

        // 背景
        mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG] = mFlashUI.SetData(3, arena_anm_data.AnmList, 20, false);
        // The background and return button of the overlay get explicit priorities, 13 and 14.
        mFlashUI.SetPri(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 13);


        // ボタン
        mRecordAnmList[(int)eRecordAnm.ANM_RECORD_RETURN] = mFlashUI.SetData(2, arena_anm_data.AnmList, 18, false);
        mFlashUI.SetPos(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_RETURN], 350, 400);
        mFlashUI.SetPri(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_RETURN], 14);
        // The overlay's return button calls onRecordRetrurnButton, which closes the overlay.
        ComStronghold.Button.AddButton(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_RETURN], 130, onRecordRetrurnButton, 16, 17, 18, 19);
    }




    /// <summary>
    /// 成績表破棄
    /// </summary>
    private void DestroyRecord()
    {
        // Mirrors Destroy for the overlay: it releases each handle and message, then nulls the
        // arrays.
        if (mRecordAnmList != null)
        {
            for (int i = 0; i < mRecordAnmList.Length; i++)
            {
                mFlashUI.ClearData(mRecordAnmList[i]);
            }
            mRecordAnmList = null;
        }

        if (mRecordMessage != null)
        {
            for (int i = 0; i < mRecordMessage.Length; i++)
            {
                mRecordMessage[i].Release();
            }
            mRecordMessage = null;
        }
    }

    /// <summary>
    /// おしらせ表示非表示処理
    /// </summary>
    /// <param name="isVisible">true=表示 false=非表示</param>
    public void SetDrawFlag_Record(bool isVisible)
    {
        // Shows or hides every overlay handle and message. onRecordRetrurnButton calls it with
        // false when the overlay closes.
        if (mRecordAnmList != null)
        {
            for (int i = 0; i < mRecordAnmList.Length; i++)
            {
                mFlashUI.SetDrawFlag(mRecordAnmList[i], isVisible);
            }
        }

        if (mRecordMessage != null)
        {
            for (int i = 0; i < mRecordMessage.Length; i++)
            {
                mRecordMessage[i].SetDrawFlag(isVisible);
            }
        }
    }

    private void UpdateRecord()
    {
        // タブ押下
        enHitState top_page_button_hit = mFlashUI.CheckClickHitPos(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 131);//TAB_BUTTON_1
        enHitState best_page_button_hit = mFlashUI.CheckClickHitPos(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 132);//TAB_BUTTON_2

       
        // Only the tab that is not already active reacts. The two checks run in sequence, so after
        // a switch to 1 this frame, the second block acts only if the top tab was also touched in
        // the same frame.
        if (mRecordState == 0)
        {
            if (best_page_button_hit == enHitState.eHIT_TOUCH)
            {
                mRecordState = 1;
                ComStronghold.Sound.PlaySeButton();
                // The best tab maps images 186 to 185 and 187 to 188. The top tab maps both back
                // to themselves, then the table is redrawn for the new state.
                mFlashUI.ReplaceImageTex(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 186, 185);
                mFlashUI.ReplaceImageTex(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 187, 188);
                drawRecord();
            }
        }


        if (mRecordState == 1)
        {
            if (top_page_button_hit == enHitState.eHIT_TOUCH)
            {
                mRecordState = 0;
                ComStronghold.Sound.PlaySeButton();
                mFlashUI.ReplaceImageTex(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 186, 186);
                mFlashUI.ReplaceImageTex(mRecordAnmList[(int)eRecordAnm.ANM_RECORD_BG], 187, 187);
                drawRecord();
            }
        }

    }

    /************************下記テスト中********************************/

    private void drawRecord()
    {
        // Rows are 27 pixels apart, starting at y=95.
        int addHeigtOne = 27;
        ArenaFormatData arenaData = ComArena.GetCurrentArenaInfo();
        ArenaBattleRecord[] battleList;
        int totalLength = 0;
        long power = 0;
        float coefficient = 0;
        long point = 0;
        long sumPoint = 0;
        int drawCountMsg = 0;
        int drawCountBase = 0;
        string totalText = string.Empty;
        int totalPostion = 370;

        // 表示リセット
        for (int i = 0; i < mRecordMessage.Length; i++)
        {
            mRecordMessage[i].SetDrawFlag(false);
        }

        // The top tab shows recent battles, with its total at 95+9*27=338. The best tab shows best
        // battles, with its total at y=370.
        if (mRecordState == 0)
        {
            battleList = arenaData.arenaRecentBattleList;
            totalText = "9戦分のポイントの合計";
            totalLength = battleList.Length;
            totalPostion = 95 + 9 * addHeigtOne;
        }
        else
        {
            battleList = arenaData.arenaBestBattleList;
            totalText = "10戦分のポイントの合計";
            totalLength = battleList.Length;
            totalPostion = 370;
        }

        for (; drawCountBase < totalLength; drawCountBase++)
        {
            // Each battle fills three slots: power right-aligned at x=300, the coefficient at
            // x=350 and the points right-aligned at x=600. The coefficient is stored times 100, so
            // 125 shows as "1.25".
            point = (long)battleList[drawCountBase].arenaPoint;
            power = (long)battleList[drawCountBase].totalBattlePower;
            coefficient = (float)battleList[drawCountBase].arenaCoefficient / 100;
            SetMessageRecord(drawCountMsg, power.ToString(), 300, 95 + drawCountBase * addHeigtOne, 1);
            SetMessageRecord(drawCountMsg + 1, "　×　" + coefficient.ToString("F2"), 350, 95 + drawCountBase * addHeigtOne, 0);
            SetMessageRecord(drawCountMsg + 2, point.ToString(), 600, 95 + drawCountBase * addHeigtOne, 1);
            // For example, nine rows occupy y=95 to 311 and slots 0 to 26, and the summary lines
            // start at slot 27.
            sumPoint += point;
            drawCountMsg += 3;
        }

        // 表示、検証
        {
            // Both lists are summed as int, whichever tab is shown, so the top tab can show the
            // gap to the best total. Both lists must be non-null here.
            int nowTotal = 0;
            for (int j = 0; j < arenaData.arenaRecentBattleList.Length; j++)
            {
                nowTotal += (int)arenaData.arenaRecentBattleList[j].arenaPoint;
            }

            // 本物
            int bestTotal = 0;
            for (int j = 0; j < arenaData.arenaBestBattleList.Length; j++)
            {
                bestTotal += (int)arenaData.arenaBestBattleList[j].arenaPoint;
            }

            if (mRecordState == 0)// トップページかベストか
            {
                // A positive gap moves the total up to y=338 and puts the points-to-record line at
                // y=370. For example, best 1200 and recent 1050 show 150. With no gap, the total
                // alone takes y=370.
                int lackValue = bestTotal - nowTotal;
                if (lackValue <= 0) // 比較して合計で0以下の仕様
                {
                    SetMessageRecord(drawCountMsg, totalText, 200, 370, 0);
                    SetMessageRecord(drawCountMsg + 1, sumPoint.ToString(), 600, 370, 1);
                }
                else
                {
                    SetMessageRecord(drawCountMsg, totalText, 200, totalPostion, 0);
                    SetMessageRecord(drawCountMsg + 1, sumPoint.ToString(), 600, totalPostion, 1);
                    SetMessageRecord(drawCountMsg + 2, "記録更新まで　　　　　" + lackValue + "　ポイント", 200, 370, 0);
                }
            }
            else
            {
                // The best tab always shows its total at y=370, with no gap line.
                SetMessageRecord(drawCountMsg, totalText, 200, totalPostion, 0);
                SetMessageRecord(drawCountMsg + 1, sumPoint.ToString(), 600, totalPostion, 1);
            }
        }
    }

    /// <summary>
    /// 大会成績用メッセージ変数登録
    /// </summary>
    /// <param name="_index">メッセージ番号</param>
    /// <param name="_msg">表示文字列</param>
    /// <param name="_x">x座標</param>
    /// <param name="_y">y座標</param>
    /// <param name="_align">0:左寄せ それ以外:右寄せ</param>
    private void SetMessageRecord(int _index, string _msg, int _x, int _y, int _align)
    {
        // The text is shown through the generic string message, made visible, then aligned and
        // colored.
        mRecordMessage[_index].SetMessage(eMsgNum.MSG_ARENA_STRING, _x, _y,
                                    _msg);
        mRecordMessage[_index].SetDrawFlag(true);
        setMessageRecordParam(ref mRecordMessage[_index], _align);
    }

    /// <summary>
    /// ギルド成績用メッセージの初期化
    /// </summary>
    /// <param name="_msg">メッセージ関数</param>
    /// <param name="_align">アンカー</param>
    private void setMessageRecordParam(ref Message _msg, int _align)
    {

        // An align value of 0 anchors text at the top left; any other value right-aligns it at the
        // top right, which the number columns use. All overlay text gets the same dark color.
        if (_align == 0) // 左寄せ
        {
            _msg.SetMsgAnchor(TextAnchor.UpperLeft);
            _msg.SetMsgAlign(TextAlignment.Left);
        }
        else // 中央 or 右寄せ
        {
            _msg.SetMsgAnchor(TextAnchor.UpperRight);
            _msg.SetMsgAlign(TextAlignment.Right);
        }
        _msg.SetMsgColor(37, 39, 56);
    }
}
