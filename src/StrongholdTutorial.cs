/*
 * Runs a step-by-step guided tutorial over the stronghold screens: it places arrow markers and
 * check marks, pages through queued balloon texts, and moves to the next step when other screens
 * set flags or facilities reach a state. The sequence, current step and chapter bounds are static,
 * so they survive when the screen object is rebuilt. Each instance holds its own markers, a queue
 * of up to eight messages and the flags other screens set. UpdateSequence picks a chapter from the
 * tutorial number, InitTutorial builds the current step, and UpdateMain and Update decide when to
 * advance. After the chapter's last step, the reward sequence polls a database update request
 * until it finishes and then returns to waiting. The View* methods are called by the screens every
 * frame and draw only what matches the current facility type.
 */
using System;
using UnityEngine;
using nsCommon;
using nsStronghold;
using nsNet;
using nsMsgEnum;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;


/// <summary>
/// The static fields below outlive instances, so a screen rebuilt mid-chapter resumes at the same
/// step. Reset only clears mInitialize, so the statics are actually reset by the next constructor
/// call.
/// </summary>
public class StrongholdTutorial
{

    /// <summary>
    /// Screen positions in the coordinate space passed to ComDisp2dTuto. The debug code in Update
    /// flips the mouse Y against the screen height before using it, so Y here is measured downward
    /// from the top edge.
    /// </summary>
    private const Int16 MAIN_MENU_X = 635;              //メニュー表示のXカーソル座標
    private const Int16 MAIN_MENU_Y = 438;              //メニュー表示のYカーソル座標
    private const Int16 MAIN_TUTORIAL_X = 635;          //バーチャルでドックのXカーソル座標
    private const Int16 MAIN_TUTORIAL_Y = 369;          //バーチャルでドックのYカーソル座標
    private const Int16 MAIN_WORLD_MAP_X = 635;         //ワールドマップのXカーソル座標
    private const Int16 MAIN_WORLD_MAP_Y = 300;         //ワールドマップのYカーソル座標
    private const Int16 MENU_CONSTRUCTION_X = 560;      //建設のXカーソル座標
    private const Int16 MENU_CONSTRUCTION_Y = 70;       //建設のYカーソル座標
    private const Int16 MENU_DECK_EDIT_X = 230;         //デッキ編成のXカーソル座標
    private const Int16 MENU_DECK_EDIT_Y = 70;          //デッキ編成のYカーソル座標
    private const Int16 MENU_ITEM_X = 560;              //アイテムのXカーソル座標
    private const Int16 MENU_ITEM_Y = 140;              //アイテムのYカーソル座標
    private const Int16 CONSTRUCTION_LIST_X = 70;       //一覧のXカーソル座標
    private const Int16 CONSTRUCTION_LIST_Y = 140;      //一覧のYカーソル座標
    private const Int16 CONSTRUCTION_X = 313;           //建設のXカーソル座標
    private const Int16 CONSTRUCTION_Y = 445;           //建設のYカーソル座標
    private const Int16 CONSTRUCTION_OK_X = 700;        //配置決定のXカーソル座標
    private const Int16 CONSTRUCTION_OK_Y = 46;         //配置決定のYカーソル座標
    private const Int16 FACILITY_MENU_LEVELUP_X = 150;  //レベルアップメニューのXカーソル座標
    private const Int16 FACILITY_MENU_LEVELUP_Y = 145;  //レベルアップメニューのYカーソル座標
    private const Int16 FACILITY_MENU_1_X = 150;        //設備施設メニューの座標
    private const Int16 FACILITY_MENU_1_Y = 205;        
    private const Int16 FACILITY_LEVELUP_X = 219;       //レベルアップ項目表示のXカーソル座標
    private const Int16 FACILITY_LEVELUP_Y = 443;       //レベルアップ項目表示のYカーソル座標
    private const Int16 RETURN_X = 745;                 //もどるのXカーソル座標
    private const Int16 RETURN_Y = 445;                 //もどるのYカーソル座標
    private const Int16 AMMO_GAGE_X = 635;              //弾数カーソル座標
    private const Int16 AMMO_GAGE_Y = 195;              
    private const Int16 FUEL_GAGE_X = 635;              //燃料カーソル座標
    private const Int16 FUEL_GAGE_Y = 240;
    private const Int16 MAIN_DCT_X = 635;               //D.C.TのXカーソル座標
    private const Int16 MAIN_DCT_Y = 25;                //D.C.TのYカーソル座標
    private const Int16 MAIN_GP_X = 100;                //GPのXカーソル座標
    private const Int16 MAIN_GP_Y = 50;                 //GPのYカーソル座標
    private const Int16 MAIN_GP_BUY_X = 200;            //GPの追加購入ボタンのXカーソル座標
    private const Int16 MAIN_GP_BUY_Y = 50;             //GPの追加購入ボタンのYカーソル座標
    private const Int16 ITEM_BUY_BUTTON_X = 313;        //購入ボタンのXカーソル座標
    private const Int16 ITEM_BUY_BUTTON_Y = 445;        //購入ボタンのYカーソル座標
    private const Int16 MAP_WEST_X = 62;                //西地方のXカーソル座標
    private const Int16 MAP_WEST_Y = 214;               //西地方のYカーソル座標
    private const Int16 MAP_EAST_X = 729;               //東地方のXカーソル座標
    private const Int16 MAP_EAST_Y = 194;               //東地方のYカーソル座標
    private const Int16 MAP_SORTIE_X = 405;             //出撃ボタンのXカーソル座標
    private const Int16 MAP_SORTIE_Y = 408;             //出撃ボタンのYカーソル座標
    private const Int16 MAP_DECK_OK_X = 360;            //デッキ編成のOKボタンのXカーソル座標
    private const Int16 MAP_DECK_OK_Y = 400;            //デッキ編成のOKボタンのYカーソル座標
    private const Int16 MAP_OUTER_AREA_X = 564;         //外地方のXカーソル座標
    private const Int16 MAP_OUTER_AREA_Y = 175;         //外地方のYカーソル座標
    private const Int16 CARD_BUTTON_X = 69;             //カードのXカーソル座標
    private const Int16 CARD_BUTTON_Y = 124;            //カードのYカーソル座標
    private const Int16 CARD_PACK_BUTTON_X = 240;       //CP購入カードのXカーソル座標
    private const Int16 CARD_PACK_BUTTON_Y = 210;       //CP購入カードのYカーソル座標
    private const Int16 CARD_PACK_BUY_BUTTON_X = 725;   //CP購入カードボタンのXカーソル座標
    private const Int16 CARD_PACK_BUY_BUTTON_Y = 270;   //CP購入カードボタンのYカーソル座標

    private const int LAND_BASE_POS_X = 343;            //土地の配置座標X
    private const int LAND_BASE_POS_Y = 17;             //土地の配置座標Y
    private const int LAND_ADD_X_X = 74;
    private const int LAND_ADD_X_Y = 32;
    private const int LAND_ADD_Y_X = -59;
    private const int LAND_ADD_Y_Y = 41;

    /// <summary>
    /// Guards the one-time reset of the static tutorial state in the constructor. It goes back to
    /// false only through Reset.
    /// </summary>
    private static bool mInitialize = false;
    /// <summary>
    /// Static, so a sequence in progress (for example waiting on the reward request) carries over
    /// to a newly built instance.
    /// </summary>
    private static eSequence mSequence = eSequence.SEQUENCE_WAIT;

    /// <summary>
    /// Current step. ChangeNextStep advances it by adding one to its enum value, so the declaration
    /// order of eTutorialStep is the order in which the tutorial runs.
    /// </summary>
    private static eTutorialStep mStep = eTutorialStep.NONE;
    /// <summary>
    /// First step of the running chapter. Init, the default branch of UpdateMain and
    /// ViewTutorialReminder compare against it or replay it.
    /// </summary>
    private static eTutorialStep mStartStep = eTutorialStep.NONE;
    /// <summary>
    /// Last step of the running chapter. Leaving this step bumps the tutorial number and starts the
    /// reward sequence instead of moving to the next enum value.
    /// </summary>
    private static eTutorialStep mEndStep = eTutorialStep.NONE;

    //フィールド
    private bool mDebugArrowFlag = false;
    /// <summary>
    /// Arrow direction used by the debug arrow. Each tap moves it through 0, 1, 2, 3 and back to 0.
    /// </summary>
    private Int16 mDebugArrowDirection = 0;
    /// <summary>
    /// A marker is a value type. SetArrow and Visible changes must be applied to the field or array
    /// element itself; a change made through a local copy would not reach the stored marker.
    /// </summary>
    struct ArrowData
    {
        /// <summary>
        /// Draw and CheckDraw do nothing while this is false. The constructor leaves it false and
        /// SetArrow turns it on.
        /// </summary>
        public bool Visible;
        /// <summary>
        /// Passed to ComDisp2dTuto as the arrow direction or check-mark type. This file uses values
        /// 0 to 3.
        /// </summary>
        public Int16 Disp;
        public Int16 X;
        public Int16 Y;

        /// <summary>
        /// Stores a position but leaves the marker hidden until SetArrow is called.
        /// </summary>
        public ArrowData(Int16 disp, Int16 x, Int16 y)
        {
            Visible = false;
            Disp = disp;
            X = x;
            Y = y;
        }

        /// <summary>
        /// 座標指定で矢印設定
        /// </summary>
        public void SetArrow(Int16 disp, Int16 x, Int16 y)
        {
            // Setting a position also makes the marker visible, so one call both places and shows
            // it.
            Visible = true;
            Disp = disp;
            X = x;
            Y = y;
        }

        /// <summary>
        /// 描画
        /// </summary>
        public void Draw(Int16 no)
        {
            // The no argument selects the display slot. ViewMapSelectAreaArrow passes each array
            // index, so every area arrow gets its own slot.
            if (Visible)
            {
                ComDisp2dTuto.ComDisp2dTutoSetAllow(no, Disp, X, Y);
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        public void Draw(Int16 no, Vector2 pos)
        {
            if (Visible)
            {
                // Adds an offset to the stored position and truncates to Int16. With mScrollMapPos
                // as the offset, the arrow follows the scrolled map. For example, X = 300 with
                // pos.x = -40 is drawn at 260.
                ComDisp2dTuto.ComDisp2dTutoSetAllow(no, Disp, (Int16)(X + pos.x), (Int16)(Y + pos.y));
            }
        }

        /// <summary>
        /// 位置情報描画
        /// </summary>
        public void CheckDraw()
        {
            // Draws through the check-mark call instead of the arrow call. ChangeNextText uses it
            // to show the mark together with each message page.
            if (Visible)
            {
                ComDisp2dTuto.ComDisp2dTutoSetCheckMark(Disp, X, Y);
            }
        }
    }
    /// <summary>
    /// Arrows pointing at screen buttons. The steps set them in InitTutorial, ChangeNextStep hides
    /// them through ArrowSettingClearAll, and the matching View* method draws each one.
    /// </summary>
    private ArrowData mMainArrow;                   //メインの位置を記すカーソル
    private ArrowData mMenuArrow;                   //メニューの位置を記すカーソル
    private ArrowData mConstructionArrow;           //設備施設の位置を記すカーソル
    private ArrowData mConstructionPosArrow;        //設備施設の配置位置を記すカーソル
    private ArrowData mConstructionOKArrow;         //設備施設の位置を記すカーソル
    private ArrowData mFacilityMenuArrow;           //設備設置Lv1のカーソル
    private ArrowData mFacilityLevelUpArrow;        //設備設置のレベルアップカーソル
    private ArrowData mItemArrow;                   //アイテム屋のカーソル
    private ArrowData mCardShopArrow;               //カード屋のカーソル
    private ArrowData mCardShopBuyArrow;            //カード屋の購入ボタンのカーソル
    private ArrowData mMapSortieArrow;              //ワールドマップの出撃ボタンのカーソル
    private ArrowData mMapOuterFieldArrow;          //ワールドマップの外地方のカーソル
    private ArrowData mMapDeckOkArrow;              //ワールドマップのデッキ編成のOKボタンのカーソル
    /// <summary>
    /// Thirteen slots for battle-area arrows. AddAreaArrow fills the first hidden slot, and
    /// ClearAreaArrow or ArrowSettingClearAll empties them all.
    /// </summary>
    private ArrowData[] mMapAreaArrowList;          //戦闘エリアのカーソルテーブル

    /// <summary>
    /// When true, ViewMainArrow recomputes the main arrow from the facility's land position on
    /// every draw, so the arrow stays on the facility while the map scrolls.
    /// SetMainFacilityPosArrow sets it and UpdateInit clears it.
    /// </summary>
    private bool mIsScrollMapArrow = false;

    /// <summary>
    /// One queued balloon text. Draw hands the message number, text type and keep flag to
    /// ComDisp2dTuto.
    /// </summary>
    struct MessageTextData
    {
        public eMsgNum MessageId;
        /// <summary>
        /// Forwarded as the balloon type. IsDispTutorialLeft treats types 2 and 3 specially; the
        /// steps in this file use values 0 to 6 or a type supplied by the world map.
        /// </summary>
        public Int16 TextType;
        /// <summary>
        /// Forwarded unchanged as the third argument of ComDisp2dTutoSetText.
        /// </summary>
        public bool Keep;

        public MessageTextData(eMsgNum id, Int16 type, bool keep)
        {
            MessageId = id;
            TextType = type;
            Keep = keep;
        }

        /// <summary>
        /// メッセージ設定
        /// </summary>
        public void SetText(eMsgNum id, Int16 type, bool keep)
        {
            MessageId = id;
            TextType = type;
            Keep = keep;
        }

        /// <summary>
        /// 描画
        /// </summary>
        public void Draw()
        {
            // Turns the tutorial display on before setting the text. Without this, a page queued
            // after a step that hid the display would not appear.
            ComDisp2dTuto.ComDisp2dTutoSetDispFlg(true);
            ComDisp2dTuto.ComDisp2dTutoSetText((int)MessageId, TextType, Keep);
        }
    }
    /// <summary>
    /// Fixed queue of eight entries. SetText writes at mMessageCount, and ChangeNextText shows the
    /// entry at mMessageIndex.
    /// </summary>
    private MessageTextData[] mMessageDataList;     //テキストデータ
    /// <summary>
    /// Index of the next message to show. It also counts the messages already shown, which
    /// IsDispTutorialLeft uses to find the last shown page.
    /// </summary>
    private int mMessageIndex = 0;                  //表示するメッセージ表示の位置
    /// <summary>
    /// Number of messages queued for the current step. ChangeNextStep resets it and the index to
    /// zero.
    /// </summary>
    private int mMessageCount = 0;                  //表示するメッセージの数

    /// <summary>移動してほしいマップの場所 (地方、設備施設座標)</summary>
    private Vector2 mScrollMapPos;

    /// <summary>設備施設タイプ (建設、レベルアップ)用</summary>
    eFacilityType mFacilityType = eFacilityType.FACILITY_BASE;
    /// <summary>設備施設タイプ (レベルアップ)用</summary>
    eFacilityType mLevelUpFacilityType = eFacilityType.FACILITY_BASE;
    /// <summary>アイテム購入済みかどうかのフラグ</summary>
    private bool mIsBuyItem = false;
    /// <summary>カード獲得済みかどうかのフラグ</summary>
    private bool mIsGetCard = false;
    /// <summary>カードボタンを触ったかどうか</summary>
    private bool mIsTouchCardButton = false;
    /// <summary>カードパック購入ボタンを押したかどうか</summary>
    private bool mIsTouchCardPackButton = false;
    /// <summary>ワールドマップを開いたかどうか</summary>
    private bool mIsWorldMap = false;
    /// <summary>戦闘終了したかどうか</summary>
    private bool mIsClear;
    /// <summary>戦闘開始後タイトルに戻ったかどうか</summary>
    private bool mIsReturn;

    /// <summary>
    /// チェックマーク
    /// </summary>
    private ArrowData mCheckMark;

    /// <summary>
    /// True while ViewTutorialReminder replays a chapter's opening text. UpdateMain then only waits
    /// for the page end and hides the text, and all View* methods return without drawing.
    /// </summary>
    private bool mTutorialReminder = false;

    /// <summary>
    /// 土地用のスクリプト
    /// </summary>
    private StrongholdLand mUILand;

    /// <summary>
    /// Only the first construction after startup or after Reset clears the static state; later
    /// constructions keep the current chapter and step.
    /// </summary>
    public StrongholdTutorial(StrongholdLand land)
    {
        if (!mInitialize)
        {
            mInitialize = true;
            mSequence = eSequence.SEQUENCE_WAIT;
            mStep = eTutorialStep.NONE;
            mStartStep = eTutorialStep.NONE;
            mEndStep = eTutorialStep.NONE;
            mIsReturn = false;
        }

        // Kept for SetConstructionPosArrow and SetMainFacilityPosArrow, which ask it for land
        // positions.
        mUILand = land;

        // Each instance rebuilds its markers and message queue and, if a chapter is underway,
        // redraws the current step.
        Init();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // 初期化
        ComDisp2dTuto.ComDisp2dTutoInitData();
        // 表示優先度設定
        ComDisp2dTuto.ComDisp2dTutoSetPri(98);
        // 非表示
        ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);

        // All markers start hidden at (0, 0) and only become visible when a step calls SetArrow on
        // them.
        mMainArrow = new ArrowData(0, 0, 0);
        mMenuArrow = new ArrowData(0, 0, 0);
        mConstructionArrow = new ArrowData(0, 0, 0);
        mConstructionPosArrow = new ArrowData(0, 0, 0);
        // The placement-confirm arrow is the only marker created with a fixed position.
        // ArrowSettingClearAll does not hide it; ViewConstructionPosArrow makes it visible when it
        // draws it.
        mConstructionOKArrow = new ArrowData(3, CONSTRUCTION_OK_X, CONSTRUCTION_OK_Y);
        mFacilityMenuArrow = new ArrowData(0, 0, 0);
        mFacilityLevelUpArrow = new ArrowData(0, 0, 0);
        mItemArrow = new ArrowData(0, 0, 0);
        mCardShopArrow = new ArrowData(0, 0, 0);
        mMapSortieArrow = new ArrowData(0, 0, 0);
        mMapOuterFieldArrow = new ArrowData(0, 0, 0);
        mMapDeckOkArrow = new ArrowData(0, 0, 0);

        // Thirteen area-arrow slots, all hidden.
        mMapAreaArrowList = new ArrowData[13];
        for (int i=0; i<mMapAreaArrowList.Length; i++)
        {
            mMapAreaArrowList[i] = new ArrowData(0, 0, 0);
        }

        // Eight message slots. Their initial content does not matter, because only entries below
        // mMessageCount are ever shown.
        mMessageDataList = new MessageTextData[8];
        for (int i=0; i<mMessageDataList.Length; i++)
        {
            mMessageDataList[i] = new MessageTextData(eMsgNum.COM_ARG, 0, false);
        }

        // A new instance never starts in reminder mode, even if the previous one was showing the
        // reminder.
        mTutorialReminder = false;

        // When an object is created mid-chapter (step moved past start, or the start step already
        // shown in the main sequence), the current step's arrows and text are rebuilt. It is skipped
        // for a start step not yet shown, which is also true for NONE.
        if (mStartStep != mStep || eSequence.SEQUENCE_MAIN == mSequence)
        {
            UpdateInit();
        }
    }

    /// <summary>
    /// 静的状態の初期化要求
    /// </summary>
    public static void Reset()
    {
        // Only clears the flag. The static sequence and steps stay as they are until the next
        // constructor sees the flag and resets them.
        mInitialize = false;
    }

    /// <summary>
    /// 破棄
    /// </summary>
    public void Destroy()
    {
        // Clears what is drawn, the check mark and the text display. The stored marker positions
        // and visibility are left in place.
        ArrowClearAll();
        ComDisp2dTuto.ComDisp2dTutoSetCheckMarkClear();
        ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
    }

    /// <summary>
    /// シーケンスにあわせてチュートリアル初段階・中間段階のステップ設定
    /// チュートリアルの中間／最終段階は処理によって決められているためチュートリアルNoの値とは合わない
    /// 接続処理（タイトル？）にチュートリアル開始時とチュートリアル最終終了時の値の上げる処理を入れる
    /// </summary>
    public void UpdateSequence()
    {
        // While the item dialog is open, the whole state machine is frozen: no chapter start, step
        // initialization, advance or reward polling happens.
        if (!ComStronghold.ItemDialog.IsClosed())
        {
            return;
        }

        if (StrongholdTutorial.eSequence.SEQUENCE_WAIT == mSequence)
        {
            // Maps the tutorial number to the chapter's first and last steps. A number without a
            // case leaves the sequence waiting, so nothing is shown. COMPLETE and the T2 hello and
            // complete chapters use the same step for start and end, so they are single-step
            // chapters.
            switch (ComTutorial.GetTutoNo())
            {
                case ComTutorial.eTutoNo.eHELLO_WORLD:
                    StartTutorial(eTutorialStep.HELLO_WORLD, eTutorialStep.HELLO_WORLD_2);
                    break;
                case ComTutorial.eTutoNo.eCARD_GET:
                    StartTutorial(eTutorialStep.CARD_START, eTutorialStep.CARD_END);
                    break;
                case ComTutorial.eTutoNo.eDECK_EDIT1:
                    StartTutorial(eTutorialStep.EDIT_START, eTutorialStep.EDIT_END);
                    break;
                case ComTutorial.eTutoNo.eDECK_EDIT2:
                    StartTutorial(eTutorialStep.EDIT2_START, eTutorialStep.EDIT2_END);
                    break;
                case ComTutorial.eTutoNo.eBATTLE1:
                    StartTutorial(eTutorialStep.BT1_START, eTutorialStep.BT1_END);
                    break;
                case ComTutorial.eTutoNo.eDECK_EDIT3:
                    StartTutorial(eTutorialStep.EDIT3_START, eTutorialStep.EDIT3_END);
                    break;
                case ComTutorial.eTutoNo.eSTRONGHOLD1:
                    StartTutorial(eTutorialStep.SH1_START, eTutorialStep.SH1_END);
                    break;
                case ComTutorial.eTutoNo.eSTRONGHOLD2:
                    StartTutorial(eTutorialStep.SH2_START, eTutorialStep.SH2_END);
                    break;
                case ComTutorial.eTutoNo.eSTRONGHOLD3:
                    StartTutorial(eTutorialStep.SH3_START, eTutorialStep.SH3_END);
                    break;
                case ComTutorial.eTutoNo.eSTRONGHOLD4:
                    StartTutorial(eTutorialStep.SH4_START, eTutorialStep.SH4_END);
                    break;
                case ComTutorial.eTutoNo.eSTRONGHOLD5:
                    StartTutorial(eTutorialStep.SH5_START, eTutorialStep.SH5_END);
                    break;
                case ComTutorial.eTutoNo.eLEVEL_UP:
                    StartTutorial(eTutorialStep.LVUP_START, eTutorialStep.LVUP_END);
                    break;
                case ComTutorial.eTutoNo.eCOMPLETE:
                    StartTutorial(eTutorialStep.COMPLETE, eTutorialStep.COMPLETE);
                    break;
                case ComTutorial.eTutoNo.e2_HELLO_WORLD:
                    StartTutorial(eTutorialStep.T2_HELLO_WORLD, eTutorialStep.T2_HELLO_WORLD);
                    break;
                case ComTutorial.eTutoNo.e2_STRONGHOLD1:
                    StartTutorial(eTutorialStep.T2_SH1_START, eTutorialStep.T2_SH1_END);
                    break;
                case ComTutorial.eTutoNo.e2_STRONGHOLD2:
                    StartTutorial(eTutorialStep.T2_SH2_START, eTutorialStep.T2_SH2_END);
                    break;
                case ComTutorial.eTutoNo.e2_STRONGHOLD3:
                    StartTutorial(eTutorialStep.T2_SH3_START, eTutorialStep.T2_SH3_END);
                    break;
                case ComTutorial.eTutoNo.e2_STRONGHOLD4:
                    StartTutorial(eTutorialStep.T2_SH4_START, eTutorialStep.T2_SH4_END);
                    break;
                case ComTutorial.eTutoNo.e2_STRONGHOLD5:
                    StartTutorial(eTutorialStep.T2_SH5_START, eTutorialStep.T2_SH5_END);
                    break;
                case ComTutorial.eTutoNo.e2_COMPLETE:
                    StartTutorial(eTutorialStep.T2_COMPLETE, eTutorialStep.T2_COMPLETE);
                    break;
            }
        }
        else if (StrongholdTutorial.eSequence.SEQUENCE_INIT == mSequence)
        {
            // Builds the step's markers and texts, then switches to MAIN so later calls only check
            // advance conditions. StartTutorial and ChangeNextStep call back into this method, so
            // this usually runs in the same call that set INIT.
            UpdateInit();
            mSequence = eSequence.SEQUENCE_MAIN;
        }
        else if (StrongholdTutorial.eSequence.SEQUENCE_MAIN == mSequence)
        {
            // Polls the advance conditions that depend on game state and on text pages.
            UpdateMain();
        }
        else if (StrongholdTutorial.eSequence.SEQUENCE_REWARD == mSequence)
        {
            // Called repeatedly until the database request reports it has finished.
            UpdateReward();
        }
    }

    /// <summary>
    /// 毎フレーム更新
    /// </summary>
    public void Update()
    {
        // Drawn arrows and slides are cleared every frame, so the screens must call the View*
        // methods every frame for markers to stay visible. The priority goes back to 98 because
        // SetMainFacilityPosArrow lowers it to 80.
        ComDisp2dTuto.ComDisp2dTutoSetAllowClearAll();
        ComDisp2dTuto.ComDisp2dTutoSetSlideClear();
        ComDisp2dTuto.ComDisp2dTutoSetPri(98);

        // These steps advance only here. UpdateMain has empty cases for them, so they never reach
        // its default page-end branch. They advance either on a flag another screen sets through a
        // property, or on the end of the current text page.
        switch (mStep)
        {
            case eTutorialStep.CARD_ARROW:
                // Set through IsTouchCardButton when the player presses the card button. It is
                // cleared when CARD_ARROW starts.
                if (mIsTouchCardButton)
                {
                    ChangeNextStep();
                }
                break;
            case eTutorialStep.CARD_TEXT:
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
                {
                    ChangeNextText();
                }
                break;
            case eTutorialStep.BT1_WORLD_MAP:
                // Set through IsWorldMap when the world map is opened.
                if (mIsWorldMap)
                {
                    ChangeNextStep();
                }
                break;
            case eTutorialStep.BT1_1:
            case eTutorialStep.BT1_2_3:
            case eTutorialStep.BT1_4:
            case eTutorialStep.BT1_5:
            case eTutorialStep.BT1_6:
            case eTutorialStep.BT1_7:
            case eTutorialStep.BT1_11:
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
                {
                    ChangeNextText();
                }
                break;
            case eTutorialStep.SH1_TERMINAL_SELECT:
                // Set through IsClear, which ChangeNextStep resets on every step change.
                if (mIsClear)
                {
                    ChangeNextStep();
                }
                break;
            case eTutorialStep.SH1_TERMINAL_MESSAGE:
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
                {
                    ChangeNextText();
                }
                break;
            case eTutorialStep.SH2_WAREHOUSE_SELECT:
                if (mIsClear)
                {
                    ChangeNextStep();
                }
                break;
            case eTutorialStep.SH2_WAREHOUSE_MESSAGE:
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
                {
                    ChangeNextText();
                }
                break;
        }

        // 矢印表示デバッグ
        if (mDebugArrowFlag)
        {
            // Converts the mouse position to top-down screen coordinates. For example, on a screen
            // 480 high, a mouse y of 100 gives an arrow Y of 380. The logged pair lets a new arrow
            // position be read off the screen.
            Int16 debugX = (Int16)Input.mousePosition.x;
            Int16 debugY = (Int16)(Common.ScreenHeight - Input.mousePosition.y);
            ComDebugLog.Log("DebugArrow:" + debugX + "," + debugY);
            mMainArrow.SetArrow(mDebugArrowDirection, debugX, debugY);
            ViewMainArrow();
            if (Common.GetTouchInput().GetTap() > 0)
            {
                // Cycles the debug arrow direction through 0 to 3 on each tap.
                mDebugArrowDirection = (Int16)((mDebugArrowDirection < 3) ? (mDebugArrowDirection + 1) : 0);
            }
        }
    }

    /// <summary>
    /// Records the chapter bounds and the first step, then calls UpdateSequence at once so the INIT
    /// branch builds that step in the same call.
    /// </summary>
    private void StartTutorial(eTutorialStep startStep, eTutorialStep endStep)
    {
        mStartStep = startStep;
        mEndStep = endStep;
        mSequence = eSequence.SEQUENCE_INIT;
        mStep = mStartStep;
        UpdateSequence();

    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void UpdateInit()
    {
        // Clearing the follow-map flag first means only steps that call SetMainFacilityPosArrow
        // turn it back on.
        mIsScrollMapArrow = false;
        InitTutorial(mStep);
    }

    /// <summary>
    /// Builds one step by queuing its texts, check mark and arrows. Some steps first test game
    /// state and, if the action was already done, set mStep to a later step and recurse. The return
    /// after each recursion stops the closing ChangeNextText from running twice. Steps that queue
    /// no text leave the queue empty, so the closing ChangeNextText does nothing and the step waits
    /// for UpdateMain or Update to advance it.
    /// </summary>
    void InitTutorial(eTutorialStep step)
    {
        Int16 px = 0;
        Int16 py = 0;

        switch (step)
        {
            case eTutorialStep.HELLO_WORLD:
                // Three pages queued. The first is shown at the end of this method, and each later
                // page end shows the next one.
                SetText(eMsgNum.MSG_TUTO_START_1, 1, true);
                SetText(eMsgNum.MSG_TUTO_START_2, 1, true);
                SetText(eMsgNum.MSG_TUTO_START_3, 1, true);
                break;
            case eTutorialStep.HELLO_WORLD_2:
                SetText(eMsgNum.MSG_TUTO_START_4, 2, true);
                // Points at the tutorial button on the main screen while the last greeting page is
                // shown.
                mMainArrow.SetArrow(3, MAIN_TUTORIAL_X, MAIN_TUTORIAL_Y);
                break;
            case eTutorialStep.CARD_START:
                SetText(eMsgNum.MSG_TUTOR_CARD_ST, 5, false);
                break;
            case eTutorialStep.CARD_ARROW:
                // With more than four cards the card-getting steps are skipped. For example, five
                // cards jumps straight to CARD_TP.
                if (ComUser.ComUserGetCardNum() > 4)
                {
                    mStep = eTutorialStep.CARD_TP;
                    InitTutorial(mStep);
                    return;
                }
                // Clears any earlier card-button press so only a press made after the arrow
                // appears advances the step.
                mIsTouchCardButton = false;
                mMainArrow.SetArrow(1, CARD_BUTTON_X, CARD_BUTTON_Y);
                break;
            case eTutorialStep.CARD_TEXT:
                SetText(eMsgNum.MSG_TUTOR_CARD_1, 1, true);
                SetText(eMsgNum.MSG_TUTOR_CARD_2, 1, true);
                SetText(eMsgNum.MSG_TUTOR_CARD_3, 1, true);
                break;
            case eTutorialStep.CARD_GET:
                // Cleared so that only a card received during this step, reported through
                // IsGetCard, makes UpdateMain advance.
                mIsGetCard = false;
                mMainArrow.SetArrow(1, CARD_BUTTON_X, CARD_BUTTON_Y);
                mCardShopArrow.SetArrow(3, CARD_PACK_BUTTON_X, CARD_PACK_BUTTON_Y);
                break;
            case eTutorialStep.CARD_TP:
                SetText(eMsgNum.MSG_TUTOR_CARD_5, 1, true);
                // The check mark is drawn along with each message page by ChangeNextText.
                SetCheckMark(1, 12, 20);
                break;
            case eTutorialStep.CARD_END:
                SetText(eMsgNum.MSG_TUTOR_CARD_ED, 6, false);
                break;
            case eTutorialStep.EDIT_START:
                SetText(eMsgNum.MSG_TUTOR_EDIT_ST, 5, false);
                break;
            case eTutorialStep.EDIT_SET_CARD:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_DECK_EDIT_X, MENU_DECK_EDIT_Y);
                break;
            case eTutorialStep.EDIT_END:
                SetText(eMsgNum.MSG_TUTOR_EDIT_ED, 6, false);
                break;
            case eTutorialStep.EDIT2_START:
                SetText(eMsgNum.MSG_TUTOR_EDIT2_ST, 5, false);
                break;
            case eTutorialStep.EDIT2_SET_CARD:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_DECK_EDIT_X, MENU_DECK_EDIT_Y);
                break;
            case eTutorialStep.EDIT2_END:
                SetText(eMsgNum.MSG_TUTOR_EDIT2_ED, 6, false);
                break;
            case eTutorialStep.BT1_START:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_ST, 5, false);
                break;
            // ワールドマップ画面へ
            case eTutorialStep.BT1_WORLD_MAP:
                // If clearing the first battle has already been requested, the world map
                // explanation and battle steps are skipped and the chapter resumes at BT1_12.
                if (ComTutorial.ChkTutoClearReq(ComTutorial.eTutoNo.eBATTLE1))
                {
                    mStep = eTutorialStep.BT1_12;
                    InitTutorial(mStep);
                    return;
                }
                mMainArrow.SetArrow(3, MAIN_WORLD_MAP_X, MAIN_WORLD_MAP_Y);
                break;
            case eTutorialStep.BT1_1:
                // The balloon type comes from the world map, so the text sits where the map layout
                // needs it.
                SetText(eMsgNum.MSG_TUTOR_BATTLE_1, ComWorldMap.Tutorial.BalloonTextType, true);
                break;
            case eTutorialStep.BT1_2_3:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_2, ComWorldMap.Tutorial.BalloonTextType, true);
                SetText(eMsgNum.MSG_TUTOR_BATTLE_3, ComWorldMap.Tutorial.BalloonTextType, true);
                // The check mark sits on the battle area whose position the world map reports.
                px = ComWorldMap.Tutorial.GetTutorialCheckMarkBattleAreaPosX();
                py = ComWorldMap.Tutorial.GetTutorialCheckMarkBattleAreaPosY();
                SetCheckMark(3, px, py);
                break;
            case eTutorialStep.BT1_4:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_4, ComWorldMap.Tutorial.BalloonTextType, true);
                break;
            case eTutorialStep.BT1_5:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_5, ComWorldMap.Tutorial.BalloonTextType, true);
                break;
            // 敵のいる場所情報
            case eTutorialStep.BT1_6:
                // For the EAST nationality the balloon is flipped vertically before the text is
                // set.
                if (ComUser.ComUserGetNationality() == eNationality.eEAST)
                {
                    ComWorldMap.Tutorial.ReverseBalloonTextUD();
                }
                // 指定したメッセージの部分。敵の国の別あり
                ComDisp2dTuto.ComDisp2dTutoSetText(205, ComWorldMap.Tutorial.BalloonTextType, true);
                // Queued after the direct text call above. It is shown through the normal queue by
                // the ChangeNextText at the end of this method.
                SetText(eMsgNum.MSG_TUTOR_BATTLE_6, ComWorldMap.Tutorial.BalloonTextType, true);
                px = ComWorldMap.Tutorial.GetTutorialCheckMarkEnemyHomeAreaPosX();
                py = ComWorldMap.Tutorial.GetTutorialCheckMarkEnemyHomeAreaPosY();
                SetCheckMark(3, px, py);
                break;
            // 自分のいる場所情報
            case eTutorialStep.BT1_7:
                // Both flips are applied before this text, so the balloon placement here depends
                // on the flips made in earlier steps.
                ComWorldMap.Tutorial.ReverseBalloonTextLR();
                ComWorldMap.Tutorial.ReverseBalloonTextUD();
                SetText(eMsgNum.MSG_TUTOR_BATTLE_7, ComWorldMap.Tutorial.BalloonTextType, true);
                px = ComWorldMap.Tutorial.GetTutorialCheckMarkMyHomeAreaPosX();
                py = ComWorldMap.Tutorial.GetTutorialCheckMarkMyHomeAreaPosY();
                SetCheckMark(3, px, py);
                break;
            case eTutorialStep.BT1_11:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_11, ComWorldMap.Tutorial.BalloonTextType, true);
                break;
            // ワールドマップ上のボタン説明
            case eTutorialStep.BT1_BATTLE:
                // Hides the balloon and queues no text. The step waits in UpdateMain until the
                // first battle is cleared or its clear is requested.
                ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                mMainArrow.SetArrow(3, MAIN_WORLD_MAP_X, MAIN_WORLD_MAP_Y);
                mMapSortieArrow.SetArrow(0, MAP_SORTIE_X, MAP_SORTIE_Y);
                mMapDeckOkArrow.SetArrow(3, MAP_DECK_OK_X, MAP_DECK_OK_Y);
                // The battle area arrow takes the first free slot of the area list.
                AddAreaArrow(ComWorldMap.Tutorial.GetTutorialBattleAreaPosX(), ComWorldMap.Tutorial.GetTutorialBattleAreaPosY());
                break;
            case eTutorialStep.BT1_12:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_12, 3, true);
                break;
            case eTutorialStep.BT1_13_14:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_13, 3, true);
                SetText(eMsgNum.MSG_TUTOR_BATTLE_14, 3, true);
                // The x is 470 + 126 = 596.
                SetCheckMark(1, (470 + 126), 136);
                break;
            case eTutorialStep.BT1_15:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_15, 3, true);
                SetCheckMark(1, (470 + 126), 190);
                break;
            case eTutorialStep.BT1_END:
                SetText(eMsgNum.MSG_TUTOR_BATTLE_ED, 6, false);
                break;
            case eTutorialStep.EDIT3_START:
                SetText(eMsgNum.MSG_TUTOR_EDIT3_ST, 5, false);
                break;
            case eTutorialStep.EDIT3_SET_CARD:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_DECK_EDIT_X, MENU_DECK_EDIT_Y);
                break;
            case eTutorialStep.EDIT3_END:
                SetText(eMsgNum.MSG_TUTOR_EDIT3_ED, 6, false);
                break;
            case eTutorialStep.SH1_START:
                SetText(eMsgNum.MSG_TUTOR_STH1_ST, 5, false);
                break;
            case eTutorialStep.SH1_TERMINAL_SELECT:
                // If the terminal already exists at level 1 or more, the chapter jumps to
                // SH1_RESOURCE.
                FacilityBase tf = ComStronghold.GetFacility(eFacilityType.FACILITY_TERMINAL);
                if (null != tf && tf.Level >= 1)
                {
                    mStep = eTutorialStep.SH1_RESOURCE;
                    InitTutorial(mStep);
                    return;
                }
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                // Makes the construction View* methods draw only for the terminal.
                mFacilityType = eFacilityType.FACILITY_TERMINAL;
                break;
            case eTutorialStep.SH1_TERMINAL_MESSAGE:
                SetText(eMsgNum.MSG_TUTOR_STH1_1, 0, true);
                break;
            case eTutorialStep.SH1_TERMINAL_POS:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_TERMINAL;
                break;
            case eTutorialStep.SH1_TERMINAL_LOG:
                SetText(eMsgNum.MSG_TUTOR_STH1_2, 0, true);
                // The check mark is placed at the screen's left edge, at y 414.
                SetCheckMark(2, 0, 414);
                break;
            // No setup. UpdateMain polls the terminal's level to leave this step.
            case eTutorialStep.SH1_TERMINAL_WAIT:
                break;
            case eTutorialStep.SH1_RESOURCE:
                SetText(eMsgNum.MSG_TUTOR_STH1_3, 3, true);
                SetText(eMsgNum.MSG_TUTOR_STH1_4, 3, true);
                // The x is 470 + 156 = 626.
                SetCheckMark(1, (470 + 156), 34);
                break;
            case eTutorialStep.SH1_RESOURCE_TOUCH:
                // The x is 470 + 150 = 620. UpdateMain advances once IsClear is set.
                mMainArrow.SetArrow(3, (470 + 150), 80);
                break;
            case eTutorialStep.SH1_RESOURCE_COMPLETE:
                SetText(eMsgNum.MSG_TUTOR_STH1_5, 3, true);
                break;
            case eTutorialStep.SH1_END:
                SetText(eMsgNum.MSG_TUTOR_STH1_ED, 6, false);
                break;
            case eTutorialStep.SH2_START:
                SetText(eMsgNum.MSG_TUTOR_STH2_ST, 5, false);
                break;
            case eTutorialStep.SH2_WAREHOUSE_SELECT:
                // A warehouse at any level skips straight to the wait step, which then checks its
                // level.
                FacilityBase wh = ComStronghold.GetFacility(eFacilityType.FACILITY_WAREHOUSE);
                if (null != wh)
                {
                    mStep = eTutorialStep.SH2_WAREHOUSE_WAIT;
                    InitTutorial(mStep);
                    return;
                }
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_WAREHOUSE;
                break;
            case eTutorialStep.SH2_WAREHOUSE_MESSAGE:
                SetText(eMsgNum.MSG_TUTOR_STH2_1, 0, true);
                break;
            case eTutorialStep.SH2_WAREHOUSE_POS:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_WAREHOUSE;
                break;
            case eTutorialStep.SH2_WAREHOUSE_WAIT:
                break;
            case eTutorialStep.SH2_END:
                SetText(eMsgNum.MSG_TUTOR_STH2_ED, 6, false);
                break;
            case eTutorialStep.SH3_START:
                SetText(eMsgNum.MSG_TUTOR_STH3_ST, 5, false);
                break;
            case eTutorialStep.SH3_SHOP_SELECT:
                // A shop at level 1 or more skips to its help texts.
                FacilityBase shop = ComStronghold.GetFacility(eFacilityType.FACILITY_SHOP);
                if (null != shop && shop.Level >= 1)
                {
                    mStep = eTutorialStep.SH3_SHOP_HELP;
                    InitTutorial(mStep);
                    return;
                }
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_SHOP;
                break;
            case eTutorialStep.SH3_SHOP_WAIT:
                break;
            case eTutorialStep.SH3_SHOP_HELP:
                SetText(eMsgNum.MSG_TUTOR_STH3_1, 3, true);
                break;
            case eTutorialStep.SH3_SHOP_HELP_2:
                SetText(eMsgNum.MSG_TUTOR_STH3_2, 3, true);
                SetText(eMsgNum.MSG_TUTOR_STH3_3, 3, true);
                SetText(eMsgNum.MSG_TUTOR_STH3_4, 3, true);
                // The y works out to 100 - 130 = -30, so the check mark sits above the top edge of
                // the drawing area.
                SetCheckMark(1, (470 + 156), (100 - 130));
                break;
            case eTutorialStep.SH3_SHOP_HELP_3:
                SetText(eMsgNum.MSG_TUTOR_STH3_5, 1, true);
                SetCheckMark(1, 12, (100 - 130));
                break;
            case eTutorialStep.SH3_SHOP_HELP_4:
                SetText(eMsgNum.MSG_TUTOR_STH3_6, 1, true);
                // The y works out to 90 - 100 = -10.
                SetCheckMark(0, 150, (90 - 100));
                break;
            case eTutorialStep.SH3_END:
                SetText(eMsgNum.MSG_TUTOR_STH3_ED, 6, false);
                break;
            case eTutorialStep.ITEM_BUY_START:
                SetText(eMsgNum.MSG_TUTOR_ITEM_ST, 5, false);
                break;
            case eTutorialStep.ITEM_BUY_MENU:
                // 建設中の場合を考慮
                SetMainFacilityPosArrow(eFacilityType.FACILITY_SHOP);
                // The facility menu entry uses the same position as FACILITY_MENU_1.
                mFacilityMenuArrow.SetArrow(0, 150, 205);
                mItemArrow.SetArrow(3, ITEM_BUY_BUTTON_X, ITEM_BUY_BUTTON_Y);
                mFacilityType = eFacilityType.FACILITY_SHOP;
                // Cleared so that only a purchase made during this step, reported through
                // IsBuyItem, advances it.
                mIsBuyItem = false;
                break;
            case eTutorialStep.ITEM_BUY_END:
                SetText(eMsgNum.MSG_TUTOR_ITEM_ED, 6, false);
                break;
            case eTutorialStep.SH4_START:
                SetText(eMsgNum.MSG_TUTOR_STH4_ST, 5, false);
                break;
            case eTutorialStep.SH4_CONTROL_LEVELUP:
                // Both facility fields are set so that the facility menu arrow and the level-up
                // arrow are drawn only for the control facility.
                SetMainFacilityPosArrow(eFacilityType.FACILITY_CONTROL);
                mFacilityMenuArrow.SetArrow(0, FACILITY_MENU_LEVELUP_X, FACILITY_MENU_LEVELUP_Y);
                mFacilityLevelUpArrow.SetArrow(3, FACILITY_LEVELUP_X, FACILITY_LEVELUP_Y);
                mFacilityType = eFacilityType.FACILITY_CONTROL;
                mLevelUpFacilityType = eFacilityType.FACILITY_CONTROL;
                break;
            case eTutorialStep.SH4_LEVELUP_WAIT:
                break;
            case eTutorialStep.SH4_END:
                SetText(eMsgNum.MSG_TUTOR_STH4_ED, 6, false);
                break;
            case eTutorialStep.SH5_START:
                SetText(eMsgNum.MSG_TUTOR_STH5_ST, 5, false);
                break;
            case eTutorialStep.SH5_SYNTHESIS_SELECT:
                // Unlike the earlier construction steps, this one has no check for an already
                // built facility; UpdateMain advances as soon as the synthesis facility exists.
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_SYNTHESIS;
                break;
            case eTutorialStep.SH5_SYNTHESIS_WAIT:
                break;
            case eTutorialStep.SH5_END:
                SetText(eMsgNum.MSG_TUTOR_STH5_ED, 6, false);
                break;
            case eTutorialStep.LVUP_START:
                SetText(eMsgNum.MSG_TUTOR_LVUP_ST, 5, false);
                break;
            case eTutorialStep.LVUP_CARD_MENU:
                SetMainFacilityPosArrow(eFacilityType.FACILITY_SYNTHESIS);
                // No level-up arrow is set here; UpdateMain waits for the level-up chapter to be
                // cleared or its clear requested.
                mFacilityMenuArrow.SetArrow(0, 150, 205);
                mFacilityType = eFacilityType.FACILITY_SYNTHESIS;
                break;
            case eTutorialStep.LVUP_END:
                SetText(eMsgNum.MSG_TUTOR_LVUP_ED, 6, false);
                break;
            case eTutorialStep.COMPLETE:
                SetText(eMsgNum.MSG_TUTO_END_1, 5, false);
                break;
            //-------------------------------------------------------------
            case eTutorialStep.T2_HELLO_WORLD:
                // The second tutorial chain follows the same pattern as the first but without skip
                // checks. Each SELECT step arrows the build path, and each WAIT step polls the
                // facility.
                SetText(eMsgNum.MSG_TUTO2_START_1, 1, true);
                SetText(eMsgNum.MSG_TUTO2_START_2, 1, true);
                SetText(eMsgNum.MSG_TUTO2_START_3, 1, true);
                break;
            case eTutorialStep.T2_SH1_START:
                SetText(eMsgNum.MSG_TUTO2_STH1_ST, 5, false);
                break;
            case eTutorialStep.T2_SH1_SELECT:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_TERMINAL;
                break;
            case eTutorialStep.T2_SH1_WAIT:
                break;
            case eTutorialStep.T2_SH1_END:
                SetText(eMsgNum.MSG_TUTO2_STH1_ED, 6, false);
                break;
            case eTutorialStep.T2_SH2_START:
                SetText(eMsgNum.MSG_TUTO2_STH2_ST, 5, false);
                break;
            case eTutorialStep.T2_SH2_SELECT:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_WAREHOUSE;
                break;
            case eTutorialStep.T2_SH2_WAIT:
                break;
            case eTutorialStep.T2_SH2_END:
                SetText(eMsgNum.MSG_TUTO2_STH2_ED, 6, false);
                break;
            case eTutorialStep.T2_SH3_START:
                SetText(eMsgNum.MSG_TUTO2_STH3_ST, 5, false);
                break;
            case eTutorialStep.T2_SH3_SELECT:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_SHOP;
                break;
            case eTutorialStep.T2_SH3_WAIT:
                break;
            case eTutorialStep.T2_SH3_END:
                SetText(eMsgNum.MSG_TUTO2_STH3_ED, 6, false);
                break;
            case eTutorialStep.T2_SH4_START:
                SetText(eMsgNum.MSG_TUTO2_STH4_ST, 5, false);
                break;
            case eTutorialStep.T2_SH4_SELECT:
                // The control facility is arrowed on the map and in its level-up menu, as in
                // SH4_CONTROL_LEVELUP.
                SetMainFacilityPosArrow(eFacilityType.FACILITY_CONTROL);
                mFacilityMenuArrow.SetArrow(0, FACILITY_MENU_LEVELUP_X, FACILITY_MENU_LEVELUP_Y);
                mFacilityLevelUpArrow.SetArrow(3, FACILITY_LEVELUP_X, FACILITY_LEVELUP_Y);
                mFacilityType = eFacilityType.FACILITY_CONTROL;
                mLevelUpFacilityType = eFacilityType.FACILITY_CONTROL;
                break;
            case eTutorialStep.T2_SH4_WAIT:
                break;
            case eTutorialStep.T2_SH4_END:
                SetText(eMsgNum.MSG_TUTO2_STH4_ED, 6, false);
                break;
            case eTutorialStep.T2_SH5_START:
                SetText(eMsgNum.MSG_TUTO2_STH5_ST, 5, false);
                break;
            case eTutorialStep.T2_SH5_SELECT:
                mMainArrow.SetArrow(3, MAIN_MENU_X, MAIN_MENU_Y);
                mMenuArrow.SetArrow(0, MENU_CONSTRUCTION_X, MENU_CONSTRUCTION_Y);
                mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
                mFacilityType = eFacilityType.FACILITY_SYNTHESIS;
                break;
            case eTutorialStep.T2_SH5_WAIT:
                break;
            case eTutorialStep.T2_SH5_END:
                SetText(eMsgNum.MSG_TUTO2_STH5_ED, 6, false);
                break;
            case eTutorialStep.T2_COMPLETE:
                SetText(eMsgNum.MSG_TUTO2_END_1, 5, false);
                break;
        }

        // チュートリアルステップの途中から始まるのでテキストセットさせる
        ChangeNextText();
    }

    /// <summary>
    /// 遷移先の条件チェック
    /// </summary>
    public void UpdateMain()
    {
        // In reminder mode the step never changes. The replayed text is closed on page end with
        // the OK sound, and the normal step logic resumes on the next call.
        if (mTutorialReminder)
        {
            if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
            {
                ComStronghold.Sound.PlaySeOK();
                ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                mTutorialReminder = false;
            }
            return;
        }

        // Cases without code exist so those steps skip the default page-end branch; Update
        // advances them instead. Steps with no case here are text-only steps and fall to the
        // default branch.
        switch ((int)mStep)
        {
            //カード
            case (int)eTutorialStep.CARD_TEXT:
                break;
            case (int)eTutorialStep.CARD_ARROW:
                break;
            case (int)eTutorialStep.CARD_GET:
                if (mIsGetCard)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.EDIT_SET_CARD:
                // Advances when the deck edit tutorial is either already cleared or its clear has
                // been requested, so a reload after the request does not stall here.
                if (ComTutorial.ChkTutoClearFlg(ComTutorial.eTutoNo.eDECK_EDIT1)
                    || ComTutorial.ChkTutoClearReq(ComTutorial.eTutoNo.eDECK_EDIT1))
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.EDIT2_SET_CARD:
                if (ComTutorial.ChkTutoClearFlg(ComTutorial.eTutoNo.eDECK_EDIT2)
                    || ComTutorial.ChkTutoClearReq(ComTutorial.eTutoNo.eDECK_EDIT2))
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.BT1_WORLD_MAP:
                break;
            case (int)eTutorialStep.BT1_1:
            case (int)eTutorialStep.BT1_2_3:
            case (int)eTutorialStep.BT1_4:
            case (int)eTutorialStep.BT1_5:
            case (int)eTutorialStep.BT1_6:
            case (int)eTutorialStep.BT1_7:
            case (int)eTutorialStep.BT1_11:
                break;
            case (int)eTutorialStep.BT1_BATTLE:
                if (ComTutorial.ChkTutoClearFlg(ComTutorial.eTutoNo.eBATTLE1)
                    || ComTutorial.ChkTutoClearReq(ComTutorial.eTutoNo.eBATTLE1))
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.EDIT3_SET_CARD:
                if (ComTutorial.ChkTutoClearFlg(ComTutorial.eTutoNo.eDECK_EDIT3)
                    || ComTutorial.ChkTutoClearReq(ComTutorial.eTutoNo.eDECK_EDIT3))
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH1_TERMINAL_SELECT:
                break;
            case (int)eTutorialStep.SH1_TERMINAL_MESSAGE:
                break;
            case (int)eTutorialStep.SH1_TERMINAL_POS:
                // Returning to the title after the battle restarts placement. SH1_START plus one
                // in ChangeNextStep lands on SH1_TERMINAL_SELECT.
                if (mIsReturn)
                {
                    mStep = eTutorialStep.SH1_START;
                    ChangeNextStep();
                }
                else if (mIsClear)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH1_TERMINAL_LOG:
                // On the first page end the build request and the refresh requests are sent once,
                // with IsClear used as the already-sent mark. The text only moves on when the
                // network queue is empty, so later page checks keep waiting until the replies are
                // processed.
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
                {
                    if (!mIsClear)
                    {
                        FacilityBase tf = ComStronghold.GetFacility(eFacilityType.FACILITY_TERMINAL);
                        // The build request uses the terminal's grid position shifted by one on
                        // both axes.
                        ComStronghold.NetMain.SendNetBuildFacility(tf.Type, (tf.Pos.x + 1), (tf.Pos.y + 1), 0);
                        ComStronghold.NetMain.SendNetFacilityList();
                        ComStronghold.NetMain.SendNetResourceInfo();
                        ComStronghold.NetMain.SendNetUnderConstList();
                        // Records the time of this server update as whole seconds since startup.
                        ComStronghold.ServerUpdateLocalTime = (int)Time.realtimeSinceStartup;
                        mIsClear = true;
                    }
                    if (ComStronghold.NetMain.GetQueCount() == 0)
                    {
                        ChangeNextText();
                    }
                }
                break;
            case (int)eTutorialStep.SH1_TERMINAL_WAIT:
                FacilityBase facility = ComStronghold.GetFacility(eFacilityType.FACILITY_TERMINAL);
                // If the terminal disappeared, setting SH1_START makes ChangeNextStep land on
                // SH1_TERMINAL_SELECT and restart the building steps. Otherwise the chapter
                // advances when the terminal reaches level 1.
                if (null == facility)
                {
                    mStep = eTutorialStep.SH1_START;
                    ChangeNextStep();
                }
                else if (facility.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH1_RESOURCE_TOUCH:
                if (mIsClear)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH2_WAREHOUSE_SELECT:
                break;
            case (int)eTutorialStep.SH2_WAREHOUSE_MESSAGE:
                break;
            case (int)eTutorialStep.SH2_WAREHOUSE_POS:
                // The text display is hidden before moving on, since the wait step queues no text
                // of its own.
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_WAREHOUSE) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH2_WAREHOUSE_WAIT:
                FacilityBase warehouse = ComStronghold.GetFacility(eFacilityType.FACILITY_WAREHOUSE);
                // A missing warehouse restarts from SH2_WAREHOUSE_SELECT, because ChangeNextStep
                // adds one to SH2_START.
                if (null == warehouse)
                {
                    mStep = eTutorialStep.SH2_START;
                    ChangeNextStep();
                }
                else if (warehouse.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH3_SHOP_SELECT:
                // The step advances as soon as the shop exists at any level; SH3_SHOP_WAIT then
                // waits for level 1.
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_SHOP) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH3_SHOP_WAIT:
                FacilityBase shop = ComStronghold.GetFacility(eFacilityType.FACILITY_SHOP);
                if (null == shop)
                {
                    mStep = eTutorialStep.SH3_START;
                    ChangeNextStep();
                }
                else if (shop.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.ITEM_BUY_MENU:
                if (mIsBuyItem)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH4_CONTROL_LEVELUP:
                FacilityBase control = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTROL);
                // A construction level of 2 or more means the level-up has been ordered, which is
                // enough to leave this step.
                if (null != control && control.ConstructionLevel >= 2)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH4_LEVELUP_WAIT:
                FacilityBase levelupControl = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTROL);
                // If the construction level falls back below 2, the chapter restarts at
                // SH4_CONTROL_LEVELUP; it advances once the actual level reaches 2. A missing
                // control facility matches neither branch, so the step keeps waiting.
                if (null != levelupControl && levelupControl.ConstructionLevel < 2)
                {
                    mStep = eTutorialStep.SH4_START;
                    ChangeNextStep();
                }
                else if (null != levelupControl && levelupControl.Level >= 2)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH5_SYNTHESIS_SELECT:
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_SYNTHESIS) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.SH5_SYNTHESIS_WAIT:
                FacilityBase sy = ComStronghold.GetFacility(eFacilityType.FACILITY_SYNTHESIS);
                // A missing synthesis facility restarts from SH5_SYNTHESIS_SELECT.
                if (null == sy)
                {
                    mStep = eTutorialStep.SH5_START;
                    ChangeNextStep();
                }
                else if (sy.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.LVUP_CARD_MENU:
                // Advances on either a clear flag or a clear request for the level-up tutorial.
                if (ComTutorial.ChkTutoClearFlg(ComTutorial.eTutoNo.eLEVEL_UP) || ComTutorial.ChkTutoClearReq(ComTutorial.eTutoNo.eLEVEL_UP))
                {
                    ChangeNextStep();
                }
                break;
            //-------------------------------------------------------------
            case (int)eTutorialStep.T2_SH1_SELECT:
                // The second chain repeats the first chain's select and wait checks for each
                // facility.
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_TERMINAL) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH1_WAIT:
                FacilityBase t2f = ComStronghold.GetFacility(eFacilityType.FACILITY_TERMINAL);
                if (null == t2f)
                {
                    mStep = eTutorialStep.T2_SH1_START;
                    ChangeNextStep();
                }
                else if (t2f.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH2_SELECT:
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_WAREHOUSE) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH2_WAIT:
                FacilityBase t2wh = ComStronghold.GetFacility(eFacilityType.FACILITY_WAREHOUSE);
                if (null == t2wh)
                {
                    mStep = eTutorialStep.T2_SH2_START;
                    ChangeNextStep();
                }
                else if (t2wh.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH3_SELECT:
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_SHOP) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH3_WAIT:
                FacilityBase t2shop = ComStronghold.GetFacility(eFacilityType.FACILITY_SHOP);
                if (null == t2shop)
                {
                    mStep = eTutorialStep.T2_SH3_START;
                    ChangeNextStep();
                }
                else if (t2shop.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH4_SELECT:
                FacilityBase t2control1 = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTROL);
                if (null != t2control1 && t2control1.ConstructionLevel >= 2)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH4_WAIT:
                FacilityBase t2control2 = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTROL);
                // Same rule as SH4_LEVELUP_WAIT: a construction level below 2 restarts from
                // T2_SH4_SELECT, and a level of 2 or more advances.
                if (null != t2control2 && t2control2.ConstructionLevel < 2)
                {
                    mStep = eTutorialStep.T2_SH4_START;
                    ChangeNextStep();
                }
                else if (null != t2control2 && t2control2.Level >= 2)
                {
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH5_SELECT:
                if (ComStronghold.GetFacility(eFacilityType.FACILITY_SYNTHESIS) != null)
                {
                    ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                    ChangeNextStep();
                }
                break;
            case (int)eTutorialStep.T2_SH5_WAIT:
                FacilityBase t2sy = ComStronghold.GetFacility(eFacilityType.FACILITY_SYNTHESIS);
                if (null == t2sy)
                {
                    mStep = eTutorialStep.T2_SH5_START;
                    ChangeNextStep();
                }
                else if (t2sy.Level >= 1)
                {
                    ChangeNextStep();
                }
                break;
            default:
                // Text-only steps advance one page per page end. When the queue is used up,
                // ChangeNextText moves to the next step.
                if (ComDisp2dTuto.ComDisp2dTutoGetPageEnd())
                {
                    // The OK sound plays for the chapter's opening and closing texts, but not on
                    // the very first greeting.
                    if (mStep == mStartStep || mStep == mEndStep)
                    {
                        if(mStep != eTutorialStep.HELLO_WORLD)
                    ComStronghold.Sound.PlaySeOK();
                    }
                    ChangeNextText();
                }
                break;
        }
    }

    /// <summary>
    /// 報酬データ追加
    /// </summary>
    private void UpdateReward()
    {
        // Polled on every call while in REWARD. Any status from eERASE upward in the enum is
        // treated as finished, whether it is the eCOMP success or an error.
        ComNetMain.eAccessStep access = Common.GetComNet().ComNetSetTutorialUpdateDbAccessReq();
        if (ComNetMain.eAccessStep.eERASE <= access)
        {
            if (access == ComNetMain.eAccessStep.eCOMP)
            {
                ComDebugLog.Log("SetTutorialUpdateDbAccessReq Success :" + ComTutorial.GetTutoNo());
            }
            else
            {
                ComDebugLog.LogWarning("SetTutorialUpdateDbAccessReq Error! :" + ComTutorial.GetTutoNo());
            }
            // Resources are refreshed and the sequence returns to waiting in both cases. The next
            // UpdateSequence then starts the chapter for the tutorial number raised by AddTutoNo.
            ComStronghold.NetMain.SendNetResourceInfo();
            mSequence = eSequence.SEQUENCE_WAIT;
        }
    }

    /// <summary>
    /// チュートリアル終了画面表示
    /// </summary>
    public void ViewTutorialReminder()
    {
        // Rebuilds the chapter's first step without changing mStep, so its text is shown again.
        // Reminder mode keeps arrows hidden and makes UpdateMain only close the text.
        mTutorialReminder = true;
        ComDebugLog.Log("StartStep:" + mStartStep);
        InitTutorial(mStartStep);
    }

    /// <summary>
    /// 次のチュートリアルへ移行する
    /// </summary>
    void ChangeNextStep()
    {
        // Clears everything from the step being left: the drawn check marks, the stored arrows,
        // the stored check mark, the per-step flags and the message queue. Otherwise leftover
        // markers and pages would appear in the next step.
        ComDisp2dTuto.ComDisp2dTutoSetCheckMarkClear();
        ArrowSettingClearAll();
        mCheckMark.Visible = false;
        mIsClear = false;
        mIsReturn = false;
        mMessageIndex = 0;
        mMessageCount = 0;
        // Leaving the chapter's last step raises the tutorial number and switches to the reward
        // sequence rather than moving to the next enum value.
        if (mStep == mEndStep)
        {
            ComTutorial.AddTutoNo();
            mSequence = eSequence.SEQUENCE_REWARD;
        }
        else
        {
            // Relies on enum order. For example, CARD_ARROW (4) plus one is CARD_TEXT (5).
            mStep = (eTutorialStep)(((int)mStep)+1);
            mSequence = eSequence.SEQUENCE_INIT;
        }
        // Runs the INIT or REWARD branch at once, so the next step is built in the same call. If
        // the item dialog is open, this waits for a later call.
        UpdateSequence();
    }

    /// <summary>
    /// 次のテキストへ移行する
    /// </summary>
    void ChangeNextText()
    {
        // Shows the next queued page with the current check mark. For example, with three messages
        // the first three calls show indices 0, 1 and 2, and the fourth call hides the display and
        // advances the step.
        if (mMessageIndex < mMessageCount)
        {
            mMessageDataList[mMessageIndex].Draw();
            mCheckMark.CheckDraw();
            mMessageIndex++;
        }
        else
        {
            // With nothing queued this does nothing, so steps without text wait for their own
            // advance condition instead of being skipped.
            if (0 != mMessageCount)
            {
                ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
                ChangeNextStep();
            }
        }
    }

    /// <summary>
    /// テキスト設定
    /// </summary>
    void SetText(eMsgNum message, Int16 pos, bool keep)
    {
        // Messages beyond the eighth are dropped without notice, which caps a step at eight pages.
        if (mMessageCount < mMessageDataList.Length)
        {
            mMessageDataList[mMessageCount].SetText(message, pos, keep);
            mMessageCount++;
        }
    }

    /// <summary>
    /// 位置情報設定
    /// </summary>
    void SetCheckMark(Int16 type, Int16 x, Int16 y)
    {
        // Shown together with every page of the current step until ChangeNextStep hides it.
        mCheckMark.SetArrow(type, x, y);
    }

    /// <summary>
    /// 矢印を消す
    /// </summary>
    public void ArrowSettingClearAll()
    {
        // Hides the stored markers so the next step starts with none visible. The
        // placement-confirm arrow and the check mark are not touched here.
        mMainArrow.Visible = false;
        mMenuArrow.Visible = false;
        mConstructionArrow.Visible = false;
        mConstructionPosArrow.Visible = false;
        mFacilityMenuArrow.Visible = false;
        mFacilityLevelUpArrow.Visible = false;
        mItemArrow.Visible = false;
        mCardShopArrow.Visible = false;
        mCardShopBuyArrow.Visible = false;
        mMapSortieArrow.Visible = false;
        mMapDeckOkArrow.Visible = false;
        mMapOuterFieldArrow.Visible = false;
        for (int i=0; i<mMapAreaArrowList.Length; i++)
        {
            mMapAreaArrowList[i].Visible = false;
        }
        ComDisp2dTuto.ComDisp2dTutoSetAllowClearAll();
    }

    /// <summary>
    /// 矢印を消す
    /// </summary>
    public void ArrowClearAll()
    {
        // Only clears what is drawn; the stored markers keep their visibility, so the next View*
        // calls draw them again.
        ComDisp2dTuto.ComDisp2dTutoSetAllowClearAll();
    }

    /// <summary>
    /// マップ移動位置設定
    /// </summary>
    public void SetScrollMap(Vector2 pos)
    {
        // Stored negated, so adding it in ArrowData.Draw moves the arrow against the scroll. For
        // example, a scroll of (120, 40) becomes an offset of (-120, -40).
        mScrollMapPos.x = -pos.x;
        mScrollMapPos.y = -pos.y;
    }


    /// <summary>
    /// 建設出来る座標を探す
    /// </summary>
    public void SetConstructionPosArrow()
    {
        // Looks for the first 2x2 block of land cells that are all zero. It scans rows j and
        // columns i from 0 to 6, so cells up to index 7 are read. The arrow goes to the land
        // position of that block's lower-right cell. If no block is found, it is placed at (0, 0)
        // and is still made visible.
        Vector2 frameLandPos = new Vector2(0, 0);
        bool find = false;
        // The !find test in the outer loop condition, together with the break below, stops both
        // loops at the first match.
        for (int j=0; j<7 && !find; j++) {
            for (int i = 0; i < 7; i++) {
                if (ComStronghold.Land[i, j] == 0
                    && ComStronghold.Land[i + 1, j + 1] == 0
                    && ComStronghold.Land[i + 1, j] == 0
                    && ComStronghold.Land[i, j + 1] == 0)
                {
                    //座標を用意してあるのでそれを使う
                    frameLandPos = mUILand.GetLandPos(j+1, i+1);
                    find = true;
                    break;
                }
            }
        }
        mConstructionPosArrow.SetArrow(0, (short)frameLandPos.x, (short)frameLandPos.y);
        ComDebugLog.Log("SetConstructionPosArrow");
    }

    /// <summary>
    /// 中央の設備施設座標を設定する (レベルアップチュートリアル想定)
    /// </summary>
    public void SetMainFacilityPosArrow(eFacilityType type)
    {
        // 中央の設備施設座標確認
        FacilityBase control = ComStronghold.GetFacility(type);
        // Without that facility the main arrow keeps its previous position and visibility.
        if (null == control)
        {
            return;
        }

        Vector2 pos;
        // The facility footprint comes from the type's data, not from the instance.
        Point size = FacilityData.GetParamFacility(control.Type).mSize;

        // The facility's center is its grid position plus half its size. For other directions, the
        // size's width and height are swapped. For example, a 3x2 facility at (4, 5) gives (5.5,
        // 6) at DIRECTION_0, and (5, 6.5) otherwise.
        if (eDirection.DIRECTION_0 == control.Direction)
        {
            pos = mUILand.GetLandPos(control.Pos.x + size.x / 2f, control.Pos.y + size.y / 2f);
        }
        else
        {
            pos = mUILand.GetLandPos(control.Pos.x + size.y / 2f, control.Pos.y + size.x / 2f);
        }

        // The arrow is raised 30 pixels above the center, or 60 for a 2x2 facility.
        int ypos = 30;
        if (2 == size.x && 2 == size.y)
        {
            ypos = 60;
        }

        // A lower priority while the arrow points into the map. Update sets it back to 98 at the
        // start of each frame.
        ComDisp2dTuto.ComDisp2dTutoSetPri(80);
        mMainArrow.SetArrow(0, (short)pos.x, (short)(pos.y - ypos));
        mIsScrollMapArrow = true;
    }

    /// <summary>
    /// 表示して良い矢印
    /// </summary>
    public void ViewMainArrow()
    {
        if (mTutorialReminder)
        {
            return;
        }
        // When following the map, the position is recomputed from the facility every frame before
        // drawing, so the arrow stays on it while the map scrolls.
        if (mIsScrollMapArrow)
        {
            SetMainFacilityPosArrow(mFacilityType);
            mMainArrow.Draw(0);
        }
        else
        {
            mMainArrow.Draw(0);
        }
    }

    /// <summary>
    /// メニューマーク
    /// </summary>
    public void ViewMenuArrow()
    {
        if (mTutorialReminder)
        {
            return;
        }
        // Menu arrows use display slot 1, so they do not overwrite the main arrow in slot 0.
        mMenuArrow.Draw(1);
    }

    /// <summary>
    /// 施設一覧表示マーク
    /// </summary>
    public void ViewConstructionArrow(eFacilityType type)
    {
        if (mTutorialReminder)
        {
            return;
        }
        // While the construction list is on a different facility, the arrow points at the list
        // entry; once the step's facility is shown, it moves to the build button.
        if (mFacilityType != type)
        {
            mConstructionArrow.SetArrow(3, CONSTRUCTION_LIST_X, CONSTRUCTION_LIST_Y);
            mConstructionArrow.Draw(2);
        }
        else
        {
            mConstructionArrow.SetArrow(3, CONSTRUCTION_X, CONSTRUCTION_Y);
            mConstructionArrow.Draw(2);
        }
    }

    /// <summary>
    /// 設備施設配置表示マーク
    /// </summary>
    public void ViewConstructionPosArrow(eFacilityType type, bool isSetPos)
    {
        if (mTutorialReminder)
        {
            return;
        }
        if (mFacilityType != type)
        {
            return;
        }
        // Once a position is chosen, the confirm button is arrowed; before that, the free land
        // block found by SetConstructionPosArrow is arrowed, shifted by the map scroll.
        if (isSetPos)
        {
            mConstructionOKArrow.Visible = true;
            mConstructionOKArrow.Draw(3);
        }
        else
        {
            mConstructionPosArrow.Draw(3, mScrollMapPos);
        }
    }

    /// <summary>
    /// 設備施設メニュー表示マーク
    /// </summary>
    public void ViewFacilityMenuArrow(eFacilityType type)
    {
        if (mTutorialReminder)
        {
            return;
        }
        if (mFacilityType != type)
        {
            return;
        }
        mFacilityMenuArrow.Draw(4);
    }

    /// <summary>
    /// 設備施設レベルアップ表示マーク
    /// </summary>
    public void ViewFacilityLevelUpArrow(eFacilityType type)
    {
        if (mTutorialReminder)
        {
            return;
        }
        // Uses the separate level-up facility type, which only the control facility level-up steps
        // set.
        if (mLevelUpFacilityType != type)
        {
            return;
        }
        mFacilityLevelUpArrow.Draw(5);
    }

    /// <summary>
    /// 設備施設アイテム購入表示マーク
    /// </summary>
    public void ViewItemBuyArrow(int type)
    {
        if (mTutorialReminder)
        {
            return;
        }
        // After a purchase, both the item arrow and the facility menu arrow are moved to the
        // return button and stay there. The item arrow is then drawn whatever type is passed.
        if (mIsBuyItem)
        {
            mItemArrow.SetArrow(3, RETURN_X, RETURN_Y);
            mFacilityMenuArrow.SetArrow(3, RETURN_X, RETURN_Y);
            mItemArrow.Draw(5);
            return;
        }
        if ((int)eFacilityType.FACILITY_SHOP != type)
        {
            return;
        }
        mItemArrow.Draw(5);
    }

    /// <summary>
    /// カード屋マーク
    /// </summary>
    public void ViewCardShopArrow(int selectIndex , int getCardCount)
    {
        // チュートリアル用Noでないと表示しない
        if (mTutorialReminder)
        {
            return;
        }
        // Shows nothing outside the card-getting chapter.
        if (ComTutorial.GetTutoNo() != ComTutorial.eTutoNo.eCARD_GET)
        {
            return;
        }
        // Once a card has been received, the arrow moves to the return button and keeps that
        // position for later calls.
        if (getCardCount != 0 )
        {
            mCardShopArrow.SetArrow(3, RETURN_X, RETURN_Y);
            mCardShopArrow.Draw(0);
        }
        else
        {
            mCardShopArrow.Draw(0);
        }
    }

    /// <summary>
    /// マップの地方以外の項目を消す
    /// </summary>
    public void ClearAreaArrow()
    {
        for (int i=0; i<mMapAreaArrowList.Length; i++)
        {
            mMapAreaArrowList[i].Visible = false;
        }
    }

    /// <summary>
    /// マップエリアマーク追加
    /// </summary>
    public void AddAreaArrow(Int16 x, Int16 y)
    {
        // Fills the first hidden slot. When all thirteen are visible the call is ignored.
        for (int i = 0; i < mMapAreaArrowList.Length; i++)
        {
            if (!mMapAreaArrowList[i].Visible)
            {
                mMapAreaArrowList[i].SetArrow(0, x, y);
                break;
            }
        }
    }

    /// <summary>
    /// ワールドマップ地方選択マーク
    /// </summary>
    public void ViewMapSelectAreaArrow()
    {
        if (mTutorialReminder)
        {
            return;
        }
        // Each area arrow is drawn in the display slot equal to its array index.
        for(Int16 i=0; i<mMapAreaArrowList.Length; i++)
        {
            mMapAreaArrowList[i].Draw(i);
        }
    }

    /// <summary>
    /// ワールドマップ地方出撃選択マーク
    /// </summary>
    public void ViewMapSortieArrow()
    {
        if (mTutorialReminder)
        {
            return;
        }
        // Drawn in slot 0, the same slot the main arrow uses; the two appear on different screens.
        mMapSortieArrow.Draw(0);
    }

    /// <summary>
    /// ワールドマップ外地方選択マーク
    /// </summary>
    public void ViewMapSelectFieldArrow()
    {
        if (mTutorialReminder)
        {
            return;
        }
        mMapOuterFieldArrow.Draw(1);
    }

    /// <summary>
    /// ワールドマップデッキ編成マーク
    /// </summary>
    public void ViewMapCheckDeckArrow()
    {
        if (mTutorialReminder)
        {
            return;
        }
        mMapDeckOkArrow.Draw(2);
    }

    /// <summary>
    /// 矢印表示デバッグ
    /// </summary>
    public void DebugArrow()
    {
        // Toggles the mouse-following arrow that Update draws.
        mDebugArrowFlag = !mDebugArrowFlag;
        // 一旦画面クリアしないと猶予が出る
        ComDisp2dTuto.ComDisp2dTutoSetDispFlg(true);
        ComDisp2dTuto.ComDisp2dTutoSetDispFlg(false);
    }

    /// <summary>
    /// チュートリアル終了デバッグ
    /// </summary>
    public void DebugTutorialEnd()
    {
        // チュートリアル画面表示中以外は次のチュートリアルへ
        if (false == isDispTutorial() && false == ComTutorial.ChkTutoEnd())
        {
            // Jumps to the chapter's last step and builds it. When its pages are read,
            // ChangeNextStep raises the tutorial number as usual.
            mStep = mEndStep;
            InitTutorial(mStep);
        }
    }

    public bool isDispTutorial()
    {
        // Because && binds tighter than ||, this is true when the tutorial is not finished and a
        // queued page is still open, or whenever the reward request is running.
        return !ComTutorial.ChkTutoEnd() && (0 < mMessageCount && false == ComDisp2dTuto.ComDisp2dTutoGetPageEnd()) || eSequence.SEQUENCE_REWARD == mSequence;
    }

    public bool IsDispTutorialLeft()
    {
        // Looks at the last page shown. The mMessageIndex > 0 test keeps the index from becoming
        // -1, and text types 2 and 3 count as left-side balloons.
        return (isDispTutorial() && 0 < mMessageIndex && (mMessageDataList[mMessageIndex - 1].TextType == 3 || mMessageDataList[mMessageIndex - 1].TextType == 2));
    }

    /// <summary>
    /// 編集ボタンを押した
    /// </summary>
    public void TouchEditButton()
    {
        switch (mStep)
        {
            case eTutorialStep.EDIT_SET_CARD:
                break;
            case eTutorialStep.EDIT2_SET_CARD:
                break;
            case eTutorialStep.EDIT3_SET_CARD:
                break;
        }
    }

    //****************************************************************

    public bool IsBuyItem
    {
        get { return mIsBuyItem; }
        set { mIsBuyItem = value; }
    }

    public bool IsGetCard
    {
        get { return mIsGetCard; }
        set { mIsGetCard = value; }
    }

    public bool IsTouchCardButton
    {
        get { return mIsTouchCardButton; }
        set { mIsTouchCardButton = value; }
    }

    public bool IsTouchCardPackButton
    {
        get { return mIsTouchCardPackButton; }
        set { mIsTouchCardPackButton = value; }
    }

    public bool IsWorldMap
    {
        get { return mIsWorldMap; }
        set { mIsWorldMap = value; }
    }
    /// <summary>
    /// Shared by several steps with different meanings: battle finished, resource touched, build
    /// request already sent. ChangeNextStep resets it on every step change.
    /// </summary>
    public bool IsClear
    {
        get { return mIsClear; }
        set { mIsClear = value; }
    }

    public bool IsReturn
    {
        // Only SH1_TERMINAL_POS reads it, to restart the terminal steps. ChangeNextStep clears it.
        get { return mIsReturn; }
        set { mIsReturn = value; }
    }

    /// <summary>
    /// Read-only, so other screens can only advance the tutorial through the flag properties.
    /// </summary>
    public eTutorialStep Step
    {
        get { return mStep; }
    }

    //****************************************************************

    /// <summary>
    /// シーケンス
    /// </summary>
    private enum eSequence
    {
        /// <summary>
        /// The cycle runs WAIT, INIT, MAIN, then back to INIT for each step. After the last step it
        /// goes to REWARD, then back to WAIT.
        /// </summary>
        SEQUENCE_WAIT = 0,
        SEQUENCE_INIT,
        SEQUENCE_MAIN,
        SEQUENCE_REWARD,
    }

    /// <summary>
    /// チュートリアルの段階
    /// </summary>
    public enum eTutorialStep
    {
        /// <summary>
        /// Order matters because steps advance by adding one. A new step must be inserted where it
        /// should run, and any step that is jumped to or restarted from must still sit right before
        /// its target. NONE is never part of a chapter range.
        /// </summary>
        NONE = 0,
        HELLO_WORLD,
        HELLO_WORLD_2,
        CARD_START,
        CARD_ARROW,
        CARD_TEXT,
        CARD_GET,
        CARD_TP,
        CARD_END,
        EDIT_START,
        EDIT_SET_CARD,
        EDIT_END,
        EDIT2_START,
        EDIT2_SET_CARD,
        EDIT2_END,
        BT1_START,
        BT1_WORLD_MAP,
        BT1_1,
        BT1_2_3,
        BT1_4,
        BT1_5,
        BT1_6,
        BT1_7,
        BT1_11,
        BT1_BATTLE,
        BT1_12,
        BT1_13_14,
        BT1_15,
        BT1_END,
        EDIT3_START,
        EDIT3_SET_CARD,
        EDIT3_END,
        SH1_START,
        SH1_TERMINAL_SELECT,
        SH1_TERMINAL_MESSAGE,
        SH1_TERMINAL_POS,
        SH1_TERMINAL_LOG,
        SH1_TERMINAL_WAIT,
        SH1_RESOURCE,
        SH1_RESOURCE_TOUCH,
        SH1_RESOURCE_COMPLETE,
        SH1_END,
        SH2_START,
        SH2_WAREHOUSE_SELECT,
        SH2_WAREHOUSE_MESSAGE,
        SH2_WAREHOUSE_POS,
        SH2_WAREHOUSE_WAIT,
        SH2_END,
        SH3_START,
        SH3_SHOP_SELECT,
        SH3_SHOP_WAIT,
        SH3_SHOP_HELP,
        SH3_SHOP_HELP_2,
        SH3_SHOP_HELP_3,
        SH3_SHOP_HELP_4,
        SH3_END,
        ITEM_BUY_START,
        ITEM_BUY_MENU,
        ITEM_BUY_END,
        SH4_START,
        SH4_CONTROL_LEVELUP,
        SH4_LEVELUP_WAIT,
        SH4_END,
        SH5_START,
        SH5_SYNTHESIS_SELECT,
        SH5_SYNTHESIS_WAIT,
        SH5_END,
        LVUP_START,
        LVUP_CARD_MENU,
        LVUP_END,
        COMPLETE,

        /// <summary>
        /// The second tutorial chain. Its SH chapters each run START, SELECT, WAIT and END in this
        /// order.
        /// </summary>
        T2_HELLO_WORLD,
        T2_SH1_START,
        T2_SH1_SELECT,
        T2_SH1_WAIT,
        T2_SH1_END,
        T2_SH2_START,
        T2_SH2_SELECT,
        T2_SH2_WAIT,
        T2_SH2_END,
        T2_SH3_START,
        T2_SH3_SELECT,
        T2_SH3_WAIT,
        T2_SH3_END,
        T2_SH4_START,
        T2_SH4_SELECT,
        T2_SH4_WAIT,
        T2_SH4_END,
        T2_SH5_START,
        T2_SH5_SELECT,
        T2_SH5_WAIT,
        T2_SH5_END,
        T2_COMPLETE,
    }
}
