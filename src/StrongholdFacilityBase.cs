/*
 * Drives the shared detail screen for a stronghold facility, holding its level-up page, delete and
 * storage dialogs, and the network round-trips behind them. The first instance to be built creates
 * a static pool of FlashUI animations, score counters and Message slots, and every later subclass
 * instance reuses that pool until Destroy releases it. OpenUI binds a facility, and
 * ChangeUISequence hides everything and then redraws the main or level-up layout. Update runs each
 * frame and switches on mSysSequence to wait on dialogs and network queues, or on mUISequence when
 * nothing modal is active. Button handlers open a dialog, set the matching wait state and disable
 * all buttons, and Update turns the buttons back on once that state resolves.
 */
using System;
using UnityEngine;
using nsCommon;
using nsStronghold;
using nsMsgEnum;
using nsCOMMON;
using nsCAMP_EXTENSION;
using nsCAMP_CONSTRUCTION;
using nsFORMATION_COMBTN;

/// <summary>
/// 設備UIベース
/// </summary>
public abstract class StrongholdFacilityBase
{
    /// <summary>
    /// Indexes into mAnmBase and mAnmBaseList. mAnmBase holds ten entries, one for each slot from
    /// ANM_BLACK through ANM_STORAGE_BUTTON. ANM_FACILITY_VIEW has no entry there;
    /// DrawFacilityPhoto fills its slot when it loads a view. ANM_NUM is 11.
    /// </summary>
    protected enum eAnmBase : int
    {
        ANM_BLACK = 0,
        ANM_BG_C,
        ANM_BASE,
        ANM_FACILITY_PHOTO,
        ANM_LVUP_BUTTON,
        ANM_MENU_BUTTON,
        ANM_LVUP_ICON,
        ANM_RETURN_BUTTON,
        ANM_DELETE_BUTTON,
        ANM_STORAGE_BUTTON,
        ANM_FACILITY_VIEW,
        ANM_NUM,

        /// <summary>
        /// These aliases come after ANM_NUM, so they reuse the values of ANM_BASE and
        /// ANM_MENU_BUTTON without changing the count that sizes the arrays.
        /// </summary>
        ANM_MAIN_UI = ANM_BASE,
        ANM_BUTTON = ANM_MENU_BUTTON,
    };

    /// <summary>
    /// Slots in mMessageList. Each piece of text on the screen uses its own Message object, so two
    /// texts can be shown at the same time only if they have different slots.
    /// </summary>
    protected enum eMessage : int
    {
        MESSAGE_FACILITY_NAME = 0,
        MESSAGE_FACILITY_TEXT,
        MESSAGE_MENU_TEXT,
        MESSAGE_WARNING_TEXT,
        MESSAGE_EFFECT_TITLE,
        MESSAGE_EFFECT_TEXT_1,
        MESSAGE_EFFECT_TEXT_2,
        MESSAGE_EFFECT_TEXT_3,
        MESSAGE_LVUP_TITLE_1,
        MESSAGE_LVUP_TITLE_2,
        MESSAGE_CURRENT_EFFECT_1,
        MESSAGE_LVUP_EFFECT_1,
        MESSAGE_CURRENT_EFFECT_2,
        MESSAGE_LVUP_EFFECT_2,
        MESSAGE_NUM
    };

	/// <summary>
	/// Indexes into mScoreBase and mScoreBaseList, both 20 long. Each cost has a normal counter and
	/// a _LACK counter, and SetScoreResource draws only one of the pair at a time.
	/// </summary>
	protected enum eScoreBase : int
	{
		SC_LV = 0,
		SC_NEXT_LV,
        SC_CONSTRUCTION_HOUR,
        SC_CONSTRUCTION_MIN,
		SC_CONSTRUCTION_SEC,
		SC_COST_DCT,
        SC_COST_FOOD,
        SC_COST_STEEL,
		SC_COST_RAGNITE,
		SC_COST_DCT_LACK,
		SC_COST_FOOD_LACK,
		SC_COST_STEEL_LACK,
		SC_COST_RAGNITE_LACK,
		SC_EFFECT_1,
		SC_EFFECT_2,
        SC_EFFECT_3,
		SC_EFFECT_CURRENT_1,
		SC_EFFECT_LVUP_1,
		SC_EFFECT_CURRENT_2,
		SC_EFFECT_LVUP_2,
		SC_NUM
	};

    protected const int BUTTON_LABEL_SIZE = 5;

    /// <summary>
    /// Screen position of the return button. The constructor applies it once, and both layouts
    /// reuse the same button.
    /// </summary>
    protected const int RETURN_BUTTON_X = 736;
    protected const int RETURN_BUTTON_Y = 416;

    /// <summary>
    /// Row position of the level-up icon on the main layout. Each step of index moves it down by
    /// LEVELUP_ICON_ADD_Y, so index 2 gives y = 108 + 62 * 2 = 232.
    /// </summary>
    protected const int LEVELUP_ICON_X = 138;
    protected const int LEVELUP_ICON_Y = 108;
    protected const int LEVELUP_ICON_ADD_Y = 62;

    /// <summary>
    /// Icon position used when SetLevelupIcon receives a negative index, which is how the level-up
    /// layout asks for it.
    /// </summary>
    protected const int LEVELUP_ICON_SUB_X = 148;
    protected const int LEVELUP_ICON_SUB_Y = 118;

    /// <summary>
    /// Screen positions handed to Message.SetMessage for the facility name and the note lines.
    /// </summary>
    private const int MSG_FACILITY_NAME_X = 366;
    private const int MSG_FACILITY_NAME_Y = 38;

    private const int MSG_FACILITY_NOTE_X = 294;
    private const int MSG_FACILITY_NOTE_Y = 102;

    protected const int MSG_MENU_NOTE_X = 294;
    protected const int MSG_MENU_NOTE_Y = 102;

    private const int MSG_WARNING_X = 495;
    private const int MSG_WARNING_Y = 196;

    private const int MSG_EFFECT_TITLE_X = 308;
    private const int MSG_EFFECT_TITLE_Y = 201;

    private const int MSG_LVUP_TITLE_X = 308;
    private const int MSG_LVUP_TITLE_Y = 204;

    private const int MSG_LVUP_TITLE_2_X = 308;
    private const int MSG_LVUP_TITLE_2_Y = 303;

    private const int MSG_EFFECT_TEXT_X = 287;
    private const int MSG_EFFECT_TEXT_Y = 231;

    /// <summary>
    /// The second and third effect lines share MSG_EFFECT_TEXT_X and differ only in their Y values.
    /// </summary>
    private const int MSG_EFFECT_TEXT_2_Y = 287;

    private const int MSG_EFFECT_TEXT_3_Y = 343;

    /// <summary>
    /// Four positions used by DrawLevelUpStatus. Positions 1 and 2 sit under level-up title 1, and
    /// positions 3 and 4 sit under title 2.
    /// </summary>
    private const int MSG_EFFECT_CURRENT_LVUP_1_X = 300;
    private const int MSG_EFFECT_CURRENT_LVUP_1_Y = 236;

    private const int MSG_EFFECT_CURRENT_LVUP_2_X = 300;
    private const int MSG_EFFECT_CURRENT_LVUP_2_Y = 266;

    private const int MSG_EFFECT_CURRENT_LVUP_3_X = 300;
    private const int MSG_EFFECT_CURRENT_LVUP_3_Y = 336;

    private const int MSG_EFFECT_CURRENT_LVUP_4_X = 300;
    private const int MSG_EFFECT_CURRENT_LVUP_4_Y = 366;

    private const int FACILITY_VIEW_BASE_X = 705;
    private const int FACILITY_VIEW_BASE_Y = 395;

    /// <summary>
    /// Position and scale of the facility view, picked by footprint area in DrawFacilityPhoto. The
    /// 1_2 set is used for area 2, 1_3 for area 3, 2_2 for area 4, and 2_3 for any other area.
    /// </summary>
    private const int FACILITY_VIEW_X_1_2 = 705;
    private const int FACILITY_VIEW_Y_1_2 = 395;
    private const float FACILITY_VIEW_SIZE_1_2 = 0.75f;

    private const int FACILITY_VIEW_X_1_3 = 680;
    private const int FACILITY_VIEW_Y_1_3 = 395;
    private const float FACILITY_VIEW_SIZE_1_3 = 0.65f;

    private const int FACILITY_VIEW_X_2_2 = 720;
    private const int FACILITY_VIEW_Y_2_2 = 395;
    private const float FACILITY_VIEW_SIZE_2_2 = 0.6f;

    private const int FACILITY_VIEW_X_2_3 = 700;
    private const int FACILITY_VIEW_Y_2_3 = 395;
    private const float FACILITY_VIEW_SIZE_2_3 = 0.5f;

    /// <summary>
    /// First argument to FlashUI.SetData in the constructor for each of the first ten eAnmBase
    /// slots, in enum order.
    /// </summary>
    protected static int[] mAnmBase = { 7, 3,
                                      0, 2,
                                      2, 3,
                                      9, 0,
                                      1, 5
                                     };

    /// <summary>
    /// Counter ids that the constructor passes to SetScoreData against the ANM_BASE animation, in
    /// eScoreBase order.
    /// </summary>
    protected static int[] mScoreBase = { 1254, 1262,
                                        1263, 1264,
                                        1265, 1246,
                                        1247, 1248,
                                        1249, 1250,
                                        1251, 1252,
                                        1253, 1275,
                                        1229, 1230,
                                        1231, 1232,
                                        1233, 1234
                                     };

    /// <summary>
    /// Label arguments read by InitButtonLvup. Entries 1 to 4 go to the level-up button, 5 to 8 to
    /// the add button, and 9 to 12 to the cancel button.
    /// </summary>
    private static short[] mLvupButtonLabel = new short[]{0,1,2,3,4,5,6,7,8,9,10,11,12};
    /// <summary>
    /// Hit ids on ANM_LVUP_BUTTON for the level-up, add and cancel buttons, in that order.
    /// </summary>
    private static int[] mLvupButtonHit = new int[]{1098,1099,1148};

    protected static int[] mMenuButtonHit = new int[]{1094,1095,
                                                1096,1097};

    /// <summary>
    /// Set on every construction, including the ones that skip the shared setup, so every instance
    /// can reach the shared handles.
    /// </summary>
    protected readonly FlashUI mFlashUI;
    protected eUISequence        mUISequence;
    protected eSystemSequence    mSysSequence;
    /// <summary>
    /// Set by OpenUI. Update, ChangeUISequence and the button handlers all dereference it, so
    /// OpenUI has to run before any of them.
    /// </summary>
    protected FacilityBase       mFacility;
    protected eNextUISequence    mNextUISequence;
    /// <summary>
    /// These handle lists are static, so every instance of every subclass shares the same
    /// animations and counters.
    /// </summary>
    protected static int[] mAnmBaseList;
    protected static int[] mScoreBaseList;
    /// <summary>
    /// Holds the last index passed to OnMenuButton, including indexes that have no case in its
    /// switch.
    /// </summary>
    protected static int         mSelectMenu;
    protected static Message[]   mMessageList;
    /// <summary>
    /// Makes the constructor's setup run once. Destroy clears it so that the next instance rebuilds
    /// the pool, and mIsDestroy stops a second Destroy from releasing the handles twice.
    /// </summary>
    private static bool mIsInitialize = false;
    private static bool mIsDestroy;
    /// <summary>
    /// A one-element array holding 0, handed out as-is by GetOtherTexturePackNoList.
    /// </summary>
    private static int[] mOtherTexturePackNoList;
    /// <summary>
    /// Message ids drawn by the main and level-up layouts. The facility note and the menu note are
    /// always drawn. The effect and level-up title entries are skipped when they equal INVALID.
    /// </summary>
    protected MsgEnumData.eMsgNum mMessageFacilityNote;
    protected MsgEnumData.eMsgNum mMessageMenuNote;
    protected MsgEnumData.eMsgNum mMessageEffectTitle;
    protected MsgEnumData.eMsgNum mMessageEffectNote1;
    protected MsgEnumData.eMsgNum mMessageEffectNote2;
    protected MsgEnumData.eMsgNum mMessageEffectNote3;
    protected MsgEnumData.eMsgNum mMessageLvupTitle1;
    protected MsgEnumData.eMsgNum mMessageLvupTitle2;

    /// <summary>
    /// Written by SetLevelupIcon. It is true while Level differs from ConstructionLevel, and
    /// UpdateLvup compares it before and after that call to detect a change.
    /// </summary>
    protected static bool mIsLevelUp;
    /// <summary>
    /// Result of the last UpdateResourceCondition, which is true when every cost is covered.
    /// </summary>
    protected static bool mResourceCondition;
    /// <summary>
    /// False after ChangeUILevelup found the construction queue full. UpdateLvup then redraws the
    /// layout once a queue slot frees up, and that redraw resets this flag to true.
    /// </summary>
    protected static bool mCueCondition;
    
    /// <summary>
    /// Type and rank of the animation currently loaded in the ANM_FACILITY_VIEW slot.
    /// FACILITY_INVALID means nothing is loaded yet, so there is nothing to clear.
    /// </summary>
    protected static eFacilityType mViewFacilityType;
    protected static int mViewFacilityRank;

    /// <summary>
    /// Holds the server result during the delete and storage waits. -3 means nothing is held, and
    /// the value is put back to -3 after each handled result.
    /// </summary>
    private int mRecvResult;

    /// <summary>
    /// Page currently shown. For MENU_1 to MENU_3, the base ChangeUISequence only resets the
    /// buttons.
    /// </summary>
    public enum eUISequence : int
    {
        UISEQUENCE_MAIN = 0,
        UISEQUENCE_LVUP,
        UISEQUENCE_MENU_1,
        UISEQUENCE_MENU_2,
        UISEQUENCE_MENU_3
    };

	/// <summary>
	/// Modal state read by Update. Only NONE lets the page sequences and the normal buttons run.
	/// </summary>
	public enum eSystemSequence : int
	{
		SYSSEQUENCE_NONE = 0,
        SYSSEQUENCE_DELETE_WAIT,
        SYSSEQUENCE_STORAGE_WAIT,
        SYSSEQUENCE_DIALOG_DELETE,
        SYSSEQUENCE_DIALOG_STORAGE,
		SYSSEQUENCE_DIALOG_CANCEL,
        SYSSEQUENCE_DIALOG_ADD,
        SYSSEQUENCE_DIALOG_OK,
        SYSSEQUENCE_LVUP,
        SYSSEQUENCE_GLOBALMENU
	};

    /// <summary>
    /// Request to the owner, read through NextUISequence. INVALID means stay on this screen. This
    /// class sets MAIN after a finished operation, MAIN_RETURN when the user leaves from the main
    /// page, and GLOBALMENU.
    /// </summary>
    public enum eNextUISequence : int
    {
        UISEQUENCE_INVALID = 0,
        UISEQUENCE_MAIN,
        UISEQUENCE_MAIN_RETURN,
        UISEQUENCE_SELECT_POS,
        UISEQUENCE_SHOP_BUY,
        UISEQUENCE_SYNTHESIS,
        UISEQUENCE_GLOBALMENU
    };

    /// <summary>
    /// 設備アニメーション・テキスト・画像・テクスチャ作成
    /// </summary>
    public StrongholdFacilityBase()
    {
        // Fetched before the early return below, so instances that reuse the pool still get their
        // own reference.
        mFlashUI   = nsCommon.Common.RefFlashUI();

        // Every instance after the first reuses the static handles until Destroy clears
        // mIsInitialize.
        if (mIsInitialize == true)
        {
            return;
        }

        mIsInitialize = true;
        mIsDestroy    = false;

        mAnmBaseList = new int[(int)eAnmBase.ANM_NUM];
        mScoreBaseList = new int[(int)eScoreBase.SC_NUM];
        mOtherTexturePackNoList = new int[1];

        mOtherTexturePackNoList[0] = 0;

        // Each SetData call registers one animation and stores its handle in the matching slot.
        // The ANM_FACILITY_VIEW slot is left at 0 here.
        mAnmBaseList[(int)eAnmBase.ANM_BLACK]    = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_BLACK],nsCOMMON.common_anm_data.AnmList,147,false);
        mAnmBaseList[(int)eAnmBase.ANM_BG_C]     = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_BG_C],nsCOMMON.common_anm_data.AnmList,143,false);
        mAnmBaseList[(int)eAnmBase.ANM_BASE] = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_BASE],nsCAMP_EXTENSION.camp_extension_anm_data.AnmList,48,false);
        mAnmBaseList[(int)eAnmBase.ANM_FACILITY_PHOTO]  = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_FACILITY_PHOTO],nsCAMP_CONSTRUCTION.camp_construction_anm_data.AnmList,46,false);
        mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON]  = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_LVUP_BUTTON],nsCAMP_EXTENSION.camp_extension_anm_data.AnmList,47,false);
        mAnmBaseList[(int)eAnmBase.ANM_MENU_BUTTON]    = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_MENU_BUTTON],nsCAMP_EXTENSION.camp_extension_anm_data.AnmList,47,false);
        mAnmBaseList[(int)eAnmBase.ANM_LVUP_ICON] = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_LVUP_ICON],nsCAMP_EXTENSION.camp_extension_anm_data.AnmList,48,false);
        mAnmBaseList[(int)eAnmBase.ANM_RETURN_BUTTON]  = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_RETURN_BUTTON],nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList,154,false);
        mAnmBaseList[(int)eAnmBase.ANM_DELETE_BUTTON]  = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_DELETE_BUTTON],nsCAMP_EXTENSION.camp_extension_anm_data.AnmList,47,false);
        mAnmBaseList[(int)eAnmBase.ANM_STORAGE_BUTTON] = mFlashUI.SetData(mAnmBase[(int)eAnmBase.ANM_STORAGE_BUTTON],nsCAMP_EXTENSION.camp_extension_anm_data.AnmList,47,false);

        // Every slot is stopped and given draw priority 82, the same priority used later for the
        // counters and the facility view.
        for (int i = 0; i < mAnmBaseList.Length; i++)
        {
            mFlashUI.StopAnime(mAnmBaseList[i]);
            mFlashUI.SetPri(mAnmBaseList[i], 82);
        }

        // All counters are created against the ANM_BASE animation, using the ids from mScoreBase.
        for (int i = 0; i < mScoreBaseList.Length; i++)
        {
            mScoreBaseList[i] = mFlashUI.SetScoreData(mAnmBaseList[ (int)eAnmBase.ANM_BASE ],mScoreBase[i],0);
        }

        // The background starts on the BASE_B frame. ChangeUILevelup switches it to BASE_A, and
        // the main layout switches it back to BASE_B.
        mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BG_C],(short)cnst_COMMON.BASE_B);
        // The hour, minute and second counters get a digit setting of 2, which ChangeUILevelup
        // does not change.
        mFlashUI.SetScoreDigitsFix(mScoreBaseList[ (int)eScoreBase.SC_CONSTRUCTION_HOUR ],2);
        mFlashUI.SetScoreDigitsFix(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_MIN], 2);
        mFlashUI.SetScoreDigitsFix(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_SEC], 2);
        // Spacing is 15 for the level and cost counters and 14 for the rest.
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_LV ],15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_NEXT_LV ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_CONSTRUCTION_HOUR ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_CONSTRUCTION_MIN ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_CONSTRUCTION_SEC ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_COST_DCT ],15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_COST_FOOD ],15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_COST_STEEL ], 15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_COST_RAGNITE ], 15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_COST_DCT_LACK ],15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_COST_FOOD_LACK ],15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[(int)eScoreBase.SC_COST_STEEL_LACK], 15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[(int)eScoreBase.SC_COST_RAGNITE_LACK], 15);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_1 ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_2 ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_3 ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_CURRENT_1 ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_LVUP_1 ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_CURRENT_2 ],14);
        mFlashUI.SetScoreSpaceSize(mScoreBaseList[ (int)eScoreBase.SC_EFFECT_LVUP_2 ],14);

        // Only the two level counters get side setting 1.
        mFlashUI.SetScoreSide(mScoreBaseList[ (int)eScoreBase.SC_LV ],1);
        mFlashUI.SetScoreSide(mScoreBaseList[ (int)eScoreBase.SC_NEXT_LV ],1);

        for (int i = 0; i < mScoreBaseList.Length; i++)
        {
            mFlashUI.SetScorePri(mScoreBaseList[i], 82);
        }

        mFlashUI.SetPos(mAnmBaseList[(int)eAnmBase.ANM_RETURN_BUTTON],RETURN_BUTTON_X,RETURN_BUTTON_Y);

        // One Message per eMessage slot. Destroy releases them all.
        mMessageList = new Message[(int)eMessage.MESSAGE_NUM];
        for (int i = 0; i < mMessageList.Length; i++)
        {
            mMessageList[i] = new Message();
        }

        // Starts as FACILITY_INVALID so the first DrawFacilityPhoto call loads a view without
        // clearing anything.
        mViewFacilityType = eFacilityType.FACILITY_INVALID;
        mUISequence       = eUISequence.UISEQUENCE_MAIN;

        mRecvResult = -3;
    }

    /// <summary>
    /// Cleared to INVALID at the start of every Update, so the owner has to read it after the
    /// Update or button handler that set it and before the next Update.
    /// </summary>
    public eNextUISequence NextUISequence
    {
        get
        {
            return mNextUISequence;
        }
    }

    public virtual void Start()
    {

    }

    /// <summary>
    /// The handles are static, so one instance's Destroy releases the pool for every live instance.
    /// Repeat calls do nothing until a constructor runs the setup again.
    /// </summary>
    public virtual void Destroy()
    {
        if (mIsDestroy == true)
        {
            return;
        }

        mIsDestroy = true;
        mIsInitialize = false;

        // The ANM_FACILITY_VIEW slot is included in this loop, so a view loaded by
        // DrawFacilityPhoto is cleared here as well.
        for (int i = 0; i < mAnmBaseList.Length; i++)
        {
            mFlashUI.ClearData(mAnmBaseList[i]);
        }

        for (int i = 0; i < mScoreBaseList.Length; i++)
        {
            mFlashUI.ClearScoreData(mScoreBaseList[i]);
        }

        for (int i = 0; i < mMessageList.Length; i++)
        {
            mMessageList[i].Release();
        }
    }

    /// <summary>
    /// The global menu is switched off first and switched back on only in the NONE and GLOBALMENU
    /// states, so it cannot be used while a dialog or network wait is active.
    /// </summary>
    public virtual void Update()
    {
        Common.SetGMenuUse( false );
        mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
        switch (mSysSequence)
        {
            case eSystemSequence.SYSSEQUENCE_NONE:
                Common.SetGMenuUse( true, StrongholdScene.s_GMenuScene_Another );
                switch (mUISequence)
                {
                    case eUISequence.UISEQUENCE_MAIN :
                        UpdateMain();
                        break;

                    case eUISequence.UISEQUENCE_LVUP :
                        UpdateLvup();
                        break;
                }
                // If the global menu opens during normal use, all buttons are disabled and
                // GLOBALMENU takes over until it closes.
                if ( Common.ChkGMenu() )
                {
            		ComStronghold.Button.SetButtonEnableAll(false);
                    mSysSequence = eSystemSequence.SYSSEQUENCE_GLOBALMENU;
                }
                break;

            // The result is held only while nothing or a 0 is held, so a later 198 or 199 replaces
            // an earlier 0 and the first error sticks. For example, a 0 seen on one frame followed
            // by 199 on the next ends with 199 held and the error dialog shown.
            case eSystemSequence.SYSSEQUENCE_DELETE_WAIT:
                if (mRecvResult == -3 || mRecvResult == 0)
                {
                    int result = ComStronghold.RecvResult;
                    if (result == 198 ||
                        result == 199 ||
                        result == 0)
                    {
                        mRecvResult = result;
                    }
                }

                // Waits until both network queues are empty and the dialog result reads CLOSE
                // before acting on the held result.
                if (ComDivision.NetMain.GetQueCount() == 0 &&
                    ComStronghold.NetMain.GetQueCount() == 0 &&
                    MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
                {
                    // On 0 the screen returns to main with buttons on. On 198 or 199
                    // SetErrorDialog moves to DIALOG_OK. Any other value, including -3 when
                    // nothing arrived, leaves the state at DELETE_WAIT, so the wait runs again on
                    // the next frame.
                    switch (mRecvResult)
                    {
                        case 0:
                            mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                            mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
                            ComStronghold.Button.SetButtonEnableAll(true);
                            break;

                        case 198:
                            SetErrorDialog(MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION_DELETE_ERROR_1);
                            break;

                        case 199:
                            SetErrorDialog(MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION_DELETE_ERROR_2);
                            break;
                    }
                    mRecvResult = -3;
                }
                break;

            // Same latch-and-wait flow as the delete wait, but 147 is also accepted and only the
            // stronghold queue is checked.
            case eSystemSequence.SYSSEQUENCE_STORAGE_WAIT:
                if (mRecvResult == -3 || mRecvResult == 0)
                {
                    int result = ComStronghold.RecvResult;
                    if (result == 147 ||
                        result == 198 ||
                        result == 199 ||
                        result == 0)
                    {
                        mRecvResult = result;
                    }
                }

                if (ComStronghold.NetMain.GetQueCount() == 0 &&
                    MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
                {
                    switch (mRecvResult)
                    {
                        case 0:
                            mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                            mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
                            ComStronghold.Button.SetButtonEnableAll(true);
                            break;

                        case 147:
                            SetErrorDialog(MsgEnumData.eMsgNum.MSG_CONTAINER_STORAGE_MAX);
                            break;

                        case 198:
                            SetErrorDialog(MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION_STORAGE_ERROR_1);
                            break;

                        case 199:
                            SetErrorDialog(MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION_STORAGE_ERROR_2);
                            break;
                    }
                    mRecvResult = -3;
                }
                break;

            // NO_CHANGE means the dialog is still open. On YES the remove request and three
            // refresh requests are queued, a division facility also requests the division data
            // again, and the buttons stay disabled until DELETE_WAIT finishes. On any other answer
            // the buttons come back at once.
            case eSystemSequence.SYSSEQUENCE_DIALOG_DELETE:
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NO_CHANGE)
                {
                    mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        ComStronghold.NetMain.SendNetRemoveFacility( mFacility.Id );
                        ComStronghold.NetMain.SendNetResourceInfo();
                        ComStronghold.NetMain.SendNetFacilityList();
                        ComStronghold.NetMain.SendNetUnderConstList();
                        
                        if (mFacility.Type == eFacilityType.FACILITY_DIVISION)
                        {
                            ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
                        }
                        
                        mSysSequence = eSystemSequence.SYSSEQUENCE_DELETE_WAIT;
                    }
                    else
                    {        
        		        ComStronghold.Button.SetButtonEnableAll(true);
                    }
                }
                break;

            case eSystemSequence.SYSSEQUENCE_DIALOG_STORAGE:
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NO_CHANGE)
                {
                    mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        // The storage request needs the container's id alongside this facility's
                        // id, so the YES path sends nothing when no container exists.
                        FacilityBase container = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTAINER);
                        if (container != null)
                        {
                            ComStronghold.NetMain.SendNetStorageFacility(container.Id, mFacility.Id);
                            ComStronghold.NetMain.SendNetResourceInfo();
                            ComStronghold.NetMain.SendNetFacilityList();
                            ComStronghold.NetMain.SendNetUnderConstList();
                            mSysSequence = eSystemSequence.SYSSEQUENCE_STORAGE_WAIT;
                        }
                    }
                    else
                    {
        		        ComStronghold.Button.SetButtonEnableAll(true);
                    }
                }
                break;

            // Unlike delete and storage, cancelling does not wait for the server. Buttons are
            // re-enabled right away and the owner is asked to go back to main.
            case eSystemSequence.SYSSEQUENCE_DIALOG_CANCEL:
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.NO_CHANGE)
                {
                    mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    ComStronghold.Button.SetButtonEnableAll(true);
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        ComStronghold.NetMain.SendNetCancelFacility(mFacility.Id);
                        ComStronghold.NetMain.SendNetResourceInfo();
                        ComStronghold.NetMain.SendNetFacilityList();
                        ComStronghold.NetMain.SendNetUnderConstList();
                        mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
                    }
                }
                break;

            // Reads the item dialog's own result rather than MenuDialog_Base. The state ends as
            // soon as that result is anything other than CLOSE.
            case eSystemSequence.SYSSEQUENCE_DIALOG_ADD:
                if (ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.CLOSE)
                {
                    mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    ComStronghold.Button.SetButtonEnableAll(true);
                }
                break;

            // Used after every OK-only dialog, including the error dialogs. The state ends once
            // the result moves off CLOSE.
            case eSystemSequence.SYSSEQUENCE_DIALOG_OK:
                if (MenuDialog_Base.Result != MenuDialog_Base.eResult.CLOSE)
                {
                    mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    ComStronghold.Button.SetButtonEnableAll(true);
                }
                break;

            // Entered from UpdateLvup when a construction starts or finishes. It waits for the
            // queued refresh to drain, then rebuilds the level-up page from the new data.
            case eSystemSequence.SYSSEQUENCE_LVUP:
                if (ComStronghold.NetMain.GetQueCount() == 0)
                {
                    mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    ComStronghold.Button.SetButtonEnableAll(true);

                    ChangeUISequence(eUISequence.UISEQUENCE_LVUP);
                }
                break;

            // If the menu closes, normal use resumes. If it is waiting on a scene change, the
            // owner is asked to go to GLOBALMENU.
            case eSystemSequence.SYSSEQUENCE_GLOBALMENU:
                Common.SetGMenuUse( true, StrongholdScene.s_GMenuScene_Another );
                if ( !Common.ChkGMenu() )
                {
            		ComStronghold.Button.SetButtonEnableAll(true);
					mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                }
                else if( Common.ChkGMenuNextSceneWait() )
                {
					mSysSequence = eSystemSequence.SYSSEQUENCE_NONE;
                    this.mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
                }
                break;
        }
    }
        
    /// <summary>
    /// エラーダイアログ
    /// </summary>
    private void SetErrorDialog(MsgEnumData.eMsgNum msgId)
    {
        // RecvResult is cleared so the same error code is not picked up again. Sound effects are
        // muted while the dialog is built and the warning is then played once, so only one sound
        // is heard.
        ComStronghold.RecvResult = 0;
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = MenuDialog_Base.GetComponent() as MenuDialogCommon;

        dialog.MuteSEFlag = true;

        dialog.Initialize();
        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        dialog.AddButton(MenuDialog_Base.eButtonType.OK);
        dialog.SetMessage(msgId);

        dialog.MuteSEFlag = false;

        ComStronghold.Sound.PlaySeWarning();

        // DIALOG_OK keeps Update waiting until the user dismisses the error.
        mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
    }

    /// <summary>
    /// Main（通常）シーケンスの更新
    /// </summary>
    private void UpdateMain()
    {
        // When fresh facility data has arrived, the page is redrawn once and the flag is cleared
        // so the redraw does not repeat every frame.
        if (mFacility.RecvComplete == true)
        {
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN);
            mFacility.RecvComplete = false;
        }

        // Runs every frame, so the icon appears or disappears as soon as Level and
        // ConstructionLevel diverge or match. It uses row 0 of the main layout.
        SetLevelupIcon(mFacility, 0);

        ComStronghold.Tutorial.ViewFacilityMenuArrow(mFacility.Type);
    }

    /// <summary>
    /// Lvup（レベルアップ）シーケンスの更新
    /// </summary>
    private void UpdateLvup()
    {
        ComStronghold.Tutorial.ViewFacilityLevelUpArrow(mFacility.Type);
        // Snapshot taken before SetLevelupIcon rewrites mIsLevelUp. A difference afterwards means
        // a construction started or ended for this facility.
        bool tmp = mIsLevelUp;
        SetLevelupIcon(mFacility, -1);
        // Redraws once a queue slot frees up. ChangeUILevelup sets mCueCondition back to true
        // unless the queue is still full.
        if ((mCueCondition == false) && (ComStronghold.ConstructionQueCount < ComStronghold.ConstructionQueMax))
        {
            ChangeUILevelup(mFacility);
        }
        // Costs are rechecked every frame only while something is lacking. Once every cost is
        // covered, the page is redrawn so the level-up button becomes usable.
        if (mResourceCondition == false)
        {
            UpdateResourceCondition(mFacility);
            if (mResourceCondition == true)
            {
                ChangeUILevelup(mFacility);
            }
        }
        // Buttons are disabled and LVUP waits for the network queue before the page is rebuilt.
        if (mIsLevelUp != tmp)
        {
            ComStronghold.Button.SetButtonEnableAll(false);
            mSysSequence = eSystemSequence.SYSSEQUENCE_LVUP;
        }
    }

    /// <summary>
    /// 設備外観ボタン（宿舎とか）
    /// </summary>
    public virtual void OnMenuButton(int index)
    {
        // Touches that land on the global menu tab are ignored.
        if( Common.ChkGMenuTabTouch() )
        {
            return;
        }
        ComStronghold.Sound.PlaySeMenuOn();
        mSelectMenu = index;
        // Index 0 opens the level-up page and 1 to 3 open the menu pages. Any other index only
        // records mSelectMenu and plays the sound.
        switch (index)
        {
            case 0:
                ChangeUISequence(eUISequence.UISEQUENCE_LVUP);
                break;

            case 1:
                ChangeUISequence(eUISequence.UISEQUENCE_MENU_1);
                break;

            case 2:
                ChangeUISequence(eUISequence.UISEQUENCE_MENU_2);
                break;

            case 3:
                ChangeUISequence(eUISequence.UISEQUENCE_MENU_3);
                break;
        }
    }

    /// <summary>
    /// シーケンスの関係アニメーションをデフォに
    /// </summary>
    public virtual void ChangeUISequence(eUISequence nextSequence)
    {
        // Every animation, counter and message is hidden first, so each layout draws only its own
        // parts. The facility name and level are drawn on every page.
        mUISequence = nextSequence;

        for (int i = 0; i < (int)eAnmBase.ANM_NUM; i++)
        {
            mFlashUI.SetDrawFlag(mAnmBaseList[i],false);
        }

        for (int i = 0; i < (int)eScoreBase.SC_NUM; i++)
        {
            mFlashUI.SetScoreDrawFlag(mScoreBaseList[i],false);
        }

        for (int i = 0; i < (int)eMessage.MESSAGE_NUM; i++)
        {
            mMessageList[i].SetDrawFlag(false);
        }

        mMessageList[ (int)eMessage.MESSAGE_FACILITY_NAME ].SetMessage(FacilityData.GetFacilityName(mFacility.Type), MSG_FACILITY_NAME_X, MSG_FACILITY_NAME_Y); 
        mMessageList[ (int)eMessage.MESSAGE_FACILITY_NAME ].SetDispSize(20);
        mMessageList[ (int)eMessage.MESSAGE_FACILITY_NAME ].SetMsgColor(254, 254, 254, 255);
        mMessageList[ (int)eMessage.MESSAGE_FACILITY_NAME ].SetMsgAnchor(TextAnchor.UpperCenter);
        mMessageList[ (int)eMessage.MESSAGE_FACILITY_NAME ].SetDrawFlag(true);
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)eScoreBase.SC_LV],true);
        mFlashUI.SetScoreNumber(mScoreBaseList[(int)eScoreBase.SC_LV],mFacility.Level);

        switch (mUISequence)
        {
            case eUISequence.UISEQUENCE_MAIN :
                // Row 0 of the main layout carries the level-up icon.
                SetLevelupIcon(mFacility, 0);

                mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_BLACK],true);
                mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_BG_C],true);
                mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_BASE],true);
                mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_RETURN_BUTTON], true);
                mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_MENU_BUTTON], true);

                mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BG_C],(short)cnst_COMMON.BASE_B);
                
                // The container's photo is not drawn on the main page; the level-up page draws it
                // for every type.
                if( mFacility.Type != eFacilityType.FACILITY_CONTAINER ) //コンテナの画像は見栄え悪いので非表示
                    DrawFacilityPhoto();

                mMessageList[ (int)eMessage.MESSAGE_FACILITY_TEXT ].SetMessage(mMessageFacilityNote,MSG_FACILITY_NOTE_X,MSG_FACILITY_NOTE_Y); 
                mMessageList[ (int)eMessage.MESSAGE_FACILITY_TEXT ].SetDrawFlag(true);
                
                // Effect title and lines are drawn only when a message id is set. The three lines
                // share one X and step down in Y.
                if (mMessageEffectTitle != MsgEnumData.eMsgNum.INVALID)
                {
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TITLE ].SetMessage(mMessageEffectTitle,MSG_EFFECT_TITLE_X,MSG_EFFECT_TITLE_Y); 
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TITLE ].SetDrawFlag(true);
                }

                if (mMessageEffectNote1 != MsgEnumData.eMsgNum.INVALID)
                {
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TEXT_1 ].SetMessage(mMessageEffectNote1,MSG_EFFECT_TEXT_X,MSG_EFFECT_TEXT_Y); 
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TEXT_1 ].SetDrawFlag(true);
                }

                if (mMessageEffectNote2 != MsgEnumData.eMsgNum.INVALID)
                {
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TEXT_2 ].SetMessage(mMessageEffectNote2,MSG_EFFECT_TEXT_X,MSG_EFFECT_TEXT_2_Y); 
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TEXT_2 ].SetDrawFlag(true);
                }

                if (mMessageEffectNote3 != MsgEnumData.eMsgNum.INVALID)
                {
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TEXT_3 ].SetMessage(mMessageEffectNote3,MSG_EFFECT_TEXT_X,MSG_EFFECT_TEXT_3_Y); 
                    mMessageList[ (int)eMessage.MESSAGE_EFFECT_TEXT_3 ].SetDrawFlag(true);
                }

                InitButtonMain();
                break;

            case eUISequence.UISEQUENCE_LVUP :
                // ChangeUILevelup also registers the page's buttons, so this case does not call
                // InitButtonMain.
                ChangeUILevelup(mFacility);
                DrawFacilityPhoto();
                DrawLevelUpStatus();
                break;

            case eUISequence.UISEQUENCE_MENU_1 :
            case eUISequence.UISEQUENCE_MENU_2 :
            case eUISequence.UISEQUENCE_MENU_3 :
                // Only the buttons are cleared here. Everything else stays hidden until other code
                // draws it.
                ComStronghold.Button.Init();
                break;
        }
    }

    /// <summary>
    /// Each level-up title that is set adds two lines below it, using the same two effect messages.
    /// Title 1 uses positions 1 and 2, and title 2 uses positions 3 and 4.
    /// </summary>
    protected void DrawLevelUpStatus()
    {
        mMessageList[(int)eMessage.MESSAGE_MENU_TEXT].SetMessage(mMessageMenuNote, MSG_MENU_NOTE_X, MSG_MENU_NOTE_Y); 
        mMessageList[(int)eMessage.MESSAGE_MENU_TEXT].SetDrawFlag(true);

        if (mMessageLvupTitle1 != MsgEnumData.eMsgNum.INVALID)
        {
            mMessageList[(int)eMessage.MESSAGE_LVUP_TITLE_1].SetMessage(mMessageLvupTitle1, MSG_LVUP_TITLE_X, MSG_LVUP_TITLE_Y); 
            mMessageList[(int)eMessage.MESSAGE_LVUP_TITLE_1].SetDrawFlag(true);

            mMessageList[(int)eMessage.MESSAGE_CURRENT_EFFECT_1].SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_EFFECT_1, MSG_EFFECT_CURRENT_LVUP_1_X, MSG_EFFECT_CURRENT_LVUP_1_Y); 
            mMessageList[(int)eMessage.MESSAGE_CURRENT_EFFECT_1].SetDrawFlag(true);

            mMessageList[(int)eMessage.MESSAGE_LVUP_EFFECT_1].SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_EFFECT_2, MSG_EFFECT_CURRENT_LVUP_2_X, MSG_EFFECT_CURRENT_LVUP_2_Y); 
            mMessageList[(int)eMessage.MESSAGE_LVUP_EFFECT_1].SetDrawFlag(true);

        }
        if (mMessageLvupTitle2 != MsgEnumData.eMsgNum.INVALID)
        {
            mMessageList[(int)eMessage.MESSAGE_LVUP_TITLE_2].SetMessage(mMessageLvupTitle2, MSG_LVUP_TITLE_2_X, MSG_LVUP_TITLE_2_Y); 
            mMessageList[(int)eMessage.MESSAGE_LVUP_TITLE_2].SetDrawFlag(true);

            mMessageList[(int)eMessage.MESSAGE_CURRENT_EFFECT_2].SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_EFFECT_1, MSG_EFFECT_CURRENT_LVUP_3_X, MSG_EFFECT_CURRENT_LVUP_3_Y); 
            mMessageList[(int)eMessage.MESSAGE_CURRENT_EFFECT_2].SetDrawFlag(true);

            mMessageList[(int)eMessage.MESSAGE_LVUP_EFFECT_2].SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_EFFECT_2, MSG_EFFECT_CURRENT_LVUP_4_X, MSG_EFFECT_CURRENT_LVUP_4_Y); 
            mMessageList[(int)eMessage.MESSAGE_LVUP_EFFECT_2].SetDrawFlag(true);
        }
    }

    /// <summary>
    /// 外観アニメーションを作る
    /// </summary>
    protected void DrawFacilityPhoto()
    {
        // The footprint size and type used for the view come from the facility's parameter data,
        // not from mFacility directly.
        ParamFacility param = FacilityData.GetParamFacility( mFacility.Type );

        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_FACILITY_PHOTO],true);
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW], true);

        // The view animation is rebuilt only when the type or rank has changed, so repeated
        // redraws of the same facility reuse the loaded animation. The old one is cleared first
        // unless nothing has been loaded yet.
        if (mViewFacilityType != param.mType ||
            mViewFacilityRank != mFacility.Rank)
        {
            if (mViewFacilityType != eFacilityType.FACILITY_INVALID)
            {
                mFlashUI.ClearData(mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW]);
            }
    
            mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW] =  FacilityAnm.SetData(param.mType,mFacility.Rank );
            FacilityAnm.PlayAnimeL( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],param.mType,mFacility.Rank);
            mFlashUI.ReplaceImageHide(mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW], FacilityAnm.GetNameDummyL(param.mType,mFacility.Rank) );
            mFlashUI.SetPri(mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW], 82);
            mViewFacilityType = param.mType;
            mViewFacilityRank = mFacility.Rank;
        }

        // The layout is picked by footprint area, width times height. A 1x2 facility has area 2
        // and gets frame X1, position (705, 395) and scale 0.75. A 2x3 facility has area 6 and
        // falls to the last branch with scale 0.5, as does area 1.
        if (param.mSize.x * param.mSize.y == 2)
        {
            mFlashUI.PlayAnimeOnce2( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_PHOTO],(short)cnst_CC2D.STYLE_REL_IMG_100_PNG_X1 );
            mFlashUI.SetPos( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_X_1_2,FACILITY_VIEW_Y_1_2 );
            mFlashUI.SetScale( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_SIZE_1_2,FACILITY_VIEW_SIZE_1_2 );
        }
        else if (param.mSize.x * param.mSize.y == 3)
        {
            mFlashUI.PlayAnimeOnce2( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_PHOTO],(short)cnst_CC2D.STYLE_REL_IMG_100_PNG_X2 );
            mFlashUI.SetPos( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_X_1_3,FACILITY_VIEW_Y_1_3 );
            mFlashUI.SetScale( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_SIZE_1_3,FACILITY_VIEW_SIZE_1_3 );
        }
        else if (param.mSize.x * param.mSize.y == 4)
        {
            mFlashUI.PlayAnimeOnce2( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_PHOTO],(short)cnst_CC2D.STYLE_REL_IMG_100_PNG_X3 );
            mFlashUI.SetPos( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_X_2_2,FACILITY_VIEW_Y_2_2 );
            mFlashUI.SetScale( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_SIZE_2_2,FACILITY_VIEW_SIZE_2_2 );
        }
        else
        {
            mFlashUI.PlayAnimeOnce2( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_PHOTO],(short)cnst_CC2D.STYLE_REL_IMG_100_PNG_X4 );
            mFlashUI.SetPos( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_X_2_3,FACILITY_VIEW_Y_2_3 );
            mFlashUI.SetScale( mAnmBaseList[(int)eAnmBase.ANM_FACILITY_VIEW],FACILITY_VIEW_SIZE_2_3,FACILITY_VIEW_SIZE_2_3 );
        }
    }

    /// <summary>
    /// Shows one counter with the given number and mark id.
    /// </summary>
    protected void DrawEffectScore( eScoreBase score,int num,int addMark )
    {
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)score],true);
        mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)score],num,(short)addMark);
    }

    protected void SetLevelupIcon( FacilityBase facility,int index )
    {
        SetLevelupIcon( mAnmBaseList[(int)eAnmBase.ANM_LVUP_ICON],facility,index );
    }

    /// <summary>
    /// The icon shows when Level and ConstructionLevel differ. It plays frame 1 when
    /// ConstructionLevel is higher and frame 0 when it is lower. A negative index uses the level-up
    /// page position; otherwise the row offset applies, so index 1 gives y = 108 + 62 = 170. The
    /// shared mIsLevelUp flag is updated on every call.
    /// </summary>
    protected void SetLevelupIcon( int animeNo, FacilityBase facility, int index)
    {
        if (facility.Level != facility.ConstructionLevel)
        {
            mFlashUI.SetDrawFlag(animeNo, true);
            if (index < 0)
            {
                mFlashUI.SetPos(animeNo,LEVELUP_ICON_SUB_X,LEVELUP_ICON_SUB_Y);
            }
            else
            {
                mFlashUI.SetPos(animeNo, LEVELUP_ICON_X,LEVELUP_ICON_Y + (LEVELUP_ICON_ADD_Y * index));
            }
            if (facility.Level < facility.ConstructionLevel)
            {
                mFlashUI.PlayAnimeOnce(animeNo, (short)1);
            }
            else
            {
                mFlashUI.PlayAnimeOnce(animeNo, (short)0);
            }
            mIsLevelUp = true;
        }
        else
        {
            mFlashUI.SetDrawFlag(animeNo, false);
            mIsLevelUp = false;
        }
    }

    /// <summary>
    /// 専用シーケンスへ移行
    /// </summary>
    protected void ChangeUILevelup(FacilityBase facility)
    {
        // Adds the level-up page parts on top of what ChangeUISequence left visible. The
        // background switches to the BASE_A frame.
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_BLACK],true);
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_BG_C],true);
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_BASE],true);
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_RETURN_BUTTON], true);
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],true);

        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)eScoreBase.SC_NEXT_LV],true);
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_HOUR],true);
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_MIN],true);
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_SEC], true);

        mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BG_C],(short)cnst_COMMON.BASE_A);

        // At max level there is no next plan, so the time and next-level counters show asterisk
        // marks and the costs show hyphens instead of numbers.
        if( facility.ConstructionLevel >= facility.LevelMax )
        {
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_HOUR],0,(short)cnst_CAMP_CONSTRUCTION_SCORE.CAMP_CONSTRUCTION_AST);
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_MIN],0,(short)cnst_CAMP_CONSTRUCTION_SCORE.CAMP_CONSTRUCTION_AST);
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_SEC],0,(short)cnst_CAMP_CONSTRUCTION_SCORE.CAMP_CONSTRUCTION_AST);

            mFlashUI.SetScoreDigitsFix(mScoreBaseList[(int)eScoreBase.SC_NEXT_LV],2);
			mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_NEXT_LV],0,(short)cnst_CAMP_CONSTRUCTION_SCORE.CAMP_CONSTRUCTION_AST);

            SetScoreResourceLevelMax( eScoreBase.SC_COST_DCT,eScoreBase.SC_COST_DCT_LACK );
            SetScoreResourceLevelMax( eScoreBase.SC_COST_FOOD,eScoreBase.SC_COST_FOOD_LACK );
            SetScoreResourceLevelMax( eScoreBase.SC_COST_STEEL, eScoreBase.SC_COST_STEEL_LACK);
            SetScoreResourceLevelMax( eScoreBase.SC_COST_RAGNITE, eScoreBase.SC_COST_RAGNITE_LACK);
        }
        else
        {
            // Construction seconds are split into h:m:s. For example, 3725 gives 3725 / 3600 = 1
            // hour, (3725 / 60) % 60 = 2 minutes, and 3725 % 60 = 5 seconds.
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_HOUR],facility.NextPlan.ConstructionTime / 3600,0);
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_MIN],(facility.NextPlan.ConstructionTime / 60) % 60,0);
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_CONSTRUCTION_SEC],(facility.NextPlan.ConstructionTime % 60),0);

            mFlashUI.SetScoreDigitsFix(mScoreBaseList[(int)eScoreBase.SC_NEXT_LV],0);
            // The next level is counted from ConstructionLevel, so a facility that is already
            // being upgraded shows the level after the one in progress.
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)eScoreBase.SC_NEXT_LV],facility.ConstructionLevel + 1,0);
            
            UpdateResourceCondition(facility);
        }

        // Starts as true, and only the queue-full branch below sets it to false.
        mCueCondition = true;

        bool ableLevelup = false;
        // Button states are checked in order: max level, then the control facility's level as a
        // cap for other facilities, then a full construction queue, then lacking resources. Only
        // when none of these applies is level-up enabled.
        if (facility.LevelMax <= facility.ConstructionLevel)
        {
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],(int)COMBTN.LV_VER7_B_B_OFF7,(int)COMBTN.LV_VER7_B_B_LACK);
        }
        else if (facility.Type != eFacilityType.FACILITY_CONTROL && facility.ConstructionLevel >= ComStronghold.GetFacility(eFacilityType.FACILITY_CONTROL).Level )
        {
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],(int)COMBTN.LV_VER7_B_B_OFF7,(int)COMBTN.LV_VER7_B_B_LIMIT);
        }
        else if(ComStronghold.ConstructionQueCount >= ComStronghold.ConstructionQueMax)
        {
            mCueCondition = false;
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],(int)COMBTN.LV_VER7_B_B_OFF7,(int)COMBTN.LV_VER7_B_B_PROG_MAX);
        }
        else if (mResourceCondition == false)
        {
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON], (int)COMBTN.LV_VER7_B_B_OFF7, (int)COMBTN.LV_VER7_B_B_TEXT_02);
        }
        else
        {
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],(int)COMBTN.LV_VER7_B_B_OFF7,(int)COMBTN.LV_VER7_B_B_OFF7);
            ableLevelup = true;
        }

        // Negative index puts the icon at the level-up page position.
        SetLevelupIcon(facility, -1);

        bool ableCancel = false;
        // The cancel part of the same animation gets a usable or a locked texture, and only the
        // usable state registers a cancel handler.
        if (ComStronghold.AbleConstructionCancel(facility))
        {
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],(int)COMBTN.LV_VER7_C_OFF,(int)COMBTN.LV_VER7_C_OFF);
            ableCancel = true;
        }
        else
        {    
            mFlashUI.ReplaceImageTex(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],(int)COMBTN.LV_VER7_C_OFF,(int)COMBTN.LV_VER7_C_LOCK);
        }
        
        // ボタン
        InitButtonLvup( ableLevelup, ableCancel );
    }

    /// <summary>
    /// 建設必要リソースの更新
    /// </summary>
    protected void UpdateResourceCondition(FacilityBase facility)
    {
        // All four costs are checked even after one fails, so every counter is updated on every
        // call.
        bool enough = true;
        ParamResource currentResource = ComStronghold.GetCurrentResource();
        if (SetScoreResource(eScoreBase.SC_COST_FOOD, eScoreBase.SC_COST_FOOD_LACK, facility.NextPlan.Resource.mWood,currentResource.mWood ) == false)
        {
            enough = false;
        }
        if (SetScoreResource(eScoreBase.SC_COST_STEEL, eScoreBase.SC_COST_STEEL_LACK, facility.NextPlan.Resource.mSteel,currentResource.mSteel ) == false)
        {
            enough = false;
        }
        if (SetScoreResource(eScoreBase.SC_COST_RAGNITE, eScoreBase.SC_COST_RAGNITE_LACK, facility.NextPlan.Resource.mRagnite, currentResource.mRagnite ) == false)
        {
            enough = false;
        }
        // Ducat is compared against the user's DCT balance rather than the stronghold resource
        // record.
        if (SetScoreResource(eScoreBase.SC_COST_DCT, eScoreBase.SC_COST_DCT_LACK, facility.NextPlan.Ducat, ComUser.ComUserGetDCT() ) == false)
        {
            enough = false;
        }
        mResourceCondition = enough;
    }

    /// <summary>
    /// 資料の手持ち数更新
    /// </summary>
    private bool SetScoreResource(eScoreBase scoreResource,eScoreBase scoreLack,int needResource,int resource )
    {
        // Holding exactly the needed amount counts as enough. For example, needing 500 while
        // holding 300 hides the normal counter, shows 500 on the lack counter, and returns false.
        if (resource < needResource)
        {
            mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)scoreResource],false);
            mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)scoreLack],true);
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)scoreLack],needResource,0);
            
            return false;
        }
        else
        {
            mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)scoreResource],true);
            mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)scoreLack],false);
            mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)scoreResource],needResource,0);

            return true;
        }
    }

    /// <summary>
    /// Used at max level. It shows the normal counter with a hyphen mark and hides the lack
    /// counter.
    /// </summary>
    private void SetScoreResourceLevelMax( eScoreBase scoreResource,eScoreBase scoreLack )
    {
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)scoreResource], true);
        mFlashUI.SetScoreDrawFlag(mScoreBaseList[(int)scoreLack], false);
        mFlashUI.SetScoreNumberAddMark(mScoreBaseList[(int)scoreResource], 0, (int)cnst_HYPHEN.CC2D_STYLE_CONQUER_2ND_HYPHEN);
    }

    /// <summary>
    /// レベルアップしてよいかどうか
    /// </summary>
    public bool LevelupCondition()
    {
        // Always returns true; no condition is checked here.
        return true;
    }

    /// <summary>
    /// 解体ボタン追加
    /// </summary>
    public void AddDeleteButton()
    {
        // Makes the delete button visible and registers OnDeleteButton as its handler.
        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_DELETE_BUTTON], true);
        ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_DELETE_BUTTON], 
                                       (int)COMBTN.BASE_B_S_TEXT, OnDeleteButton
                                       , 1
                                       , 2
                                       , 3
                                       , 4);
    }

    /// <summary>
    /// 格納ボタン追加
    /// </summary>
    public void AddStorageButton()
    {
        // Storing needs a container, so no storage button is added when the stronghold has none.
        if (ComStronghold.GetFacility(nsStronghold.eFacilityType.FACILITY_CONTAINER) == null)
        {
            return;
        }

        mFlashUI.SetDrawFlag(mAnmBaseList[(int)eAnmBase.ANM_STORAGE_BUTTON], true);
        ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_STORAGE_BUTTON],
                                       (int)COMBTN.BASE_B_I_TEXT,OnStorageButton
                                       ,1
                                       ,2
                                       ,3
                                       ,4 );
    }

    /// <summary>
    /// 解体ボタン処理
    /// </summary>
    private void OnDeleteButton()
    {
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = MenuDialog_Base.GetComponent() as MenuDialogCommon;

        dialog.MuteSEFlag = true;

        dialog.Initialize();
        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        // Checks run in order: under construction, queue full, then type-specific checks. Every
        // path ends with the buttons disabled, and Update re-enables them when the chosen dialog
        // state resolves.
        if( ComStronghold.IsUnderConstruction( mFacility.Id ) )
        {
            mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
            ComStronghold.Sound.PlaySeWarning();
            dialog.AddButton(MenuDialog_Base.eButtonType.OK);
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CONTAINER_DELETE_LVUP);
        }
        else if (ComStronghold.ConstructionQueCount == ComStronghold.ConstructionQueMax)
        {
            mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
            ComStronghold.Sound.PlaySeWarning();
            dialog.AddButton(MenuDialog_Base.eButtonType.OK);
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_BUILD_QUEUE_MAX);
        }
        else
        {
            // && binds tighter than ||, so a container is blocked when it has stored entries or
            // when ComStronghold.IsStorageConstruction reports true. Other facility types skip
            // this check entirely.
            if (mFacility.Type == eFacilityType.FACILITY_CONTAINER &&
                (((FacilityContainer)mFacility).StorageList != null &&
                ((FacilityContainer)mFacility).StorageList.Length > 0 ||
                ComStronghold.IsStorageConstruction()))
            {
                mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
                ComStronghold.Sound.PlaySeWarning();
                dialog.AddButton(MenuDialog_Base.eButtonType.OK);
                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CONTAINER_DELETE_ERROR);
            }
            else if (mFacility.Type == eFacilityType.FACILITY_DIVISION &&
              ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER)
            {
                mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_DELETE;
                ComStronghold.Sound.PlaySeWarning();
                dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                dialog.AddButton(MenuDialog_Base.eButtonType.NO);
                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION_DELETE_CHECK);
            }
            else
            {
                mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_DELETE;
                ComStronghold.Sound.PlaySeMenuOn();
                dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                dialog.AddButton(MenuDialog_Base.eButtonType.NO);
                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_DELETE, FacilityData.GetFacilityName(mFacility.Type));
            }
        }

        dialog.MuteSEFlag = false;
        
        ComStronghold.Button.SetButtonEnableAll(false);
}

    /// <summary>
    /// 格納ボタン処理
    /// </summary>
    private void OnStorageButton()
    {
        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = MenuDialog_Base.GetComponent() as MenuDialogCommon;

        dialog.MuteSEFlag = true;

        dialog.Initialize();
        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);

        // Counts stored entries plus queued constructions with mLevel -1. For example, with
        // StorageMax 5, three stored entries and two such queue entries give 5, which counts as
        // over max. Without a container nothing is counted and isOverMax stays false.
        FacilityContainer container = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTAINER) as FacilityContainer;
        bool isOverMax = false;
        if (container != null)
        {
            int storageCount = 0;
            if (container.StorageList != null)
            {
                storageCount = container.StorageList.Length;
            }
            for(int i=0;i<ComStronghold.ConstructionQueCount;i++)
            {
                if (ComStronghold.ConstructionQue[i].mLevel == -1)
                {
                    storageCount++;
                }
            }
            if (container.StorageMax <= storageCount)
            {
                isOverMax = true;
            }
        }
        // Checks run in order: under construction, container full, queue full, then the leader
        // warning or the normal confirmation.
        if( ComStronghold.IsUnderConstruction( mFacility.Id ) )
        {
            mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
            ComStronghold.Sound.PlaySeWarning();
            dialog.AddButton(MenuDialog_Base.eButtonType.OK);
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CONTAINER_STORAGE_LVUP);
        }
        else if (isOverMax)
        {
            mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
            ComStronghold.Sound.PlaySeWarning();
            dialog.AddButton(MenuDialog_Base.eButtonType.OK);
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_CONTAINER_STORAGE_MAX);
        }
        else if (ComStronghold.ConstructionQueCount == ComStronghold.ConstructionQueMax)
        {
            mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_OK;
            ComStronghold.Sound.PlaySeWarning();
            dialog.AddButton(MenuDialog_Base.eButtonType.OK);
            dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_BUILD_QUEUE_MAX);
        }
        else
        {
            if (mFacility.Type == eFacilityType.FACILITY_DIVISION &&
                ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER)
            {
                mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_STORAGE;
                ComStronghold.Sound.PlaySeWarning();
                dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                dialog.AddButton(MenuDialog_Base.eButtonType.NO);
                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION_STORAGE_CHECK);
            }

            else
            {
                mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_STORAGE;
                ComStronghold.Sound.PlaySeMenuOn();
                dialog.AddButton(MenuDialog_Base.eButtonType.YES);
                dialog.AddButton(MenuDialog_Base.eButtonType.NO);
                dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_STORAGE, FacilityData.GetFacilityName(mFacility.Type));
            }

        }
        
        dialog.MuteSEFlag = false;

        ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// UIを開く
    /// </summary>
    public virtual void OpenUI(FacilityBase facility)
    {
        // ChangeUISequence does not touch mNextUISequence, so it is cleared here to drop any
        // request left from the last time the screen was open.
        mFacility         = facility;
        ChangeUISequence(eUISequence.UISEQUENCE_MAIN);
        mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
    }

    /// <summary>
    /// UIを閉じる
    /// </summary>
    public virtual void CloseUI()
    {
        // Only hides the parts; the handles stay registered until Destroy.
        for (int i = 0; i < (int)eAnmBase.ANM_NUM; i++)
        {
            mFlashUI.SetDrawFlag(mAnmBaseList[i],false);
        }

        for (int i = 0; i < (int)eScoreBase.SC_NUM; i++)
        {
            mFlashUI.SetScoreDrawFlag(mScoreBaseList[i],false);
        }

        for (int i = 0; i < (int)eMessage.MESSAGE_NUM; i++)
        {
            mMessageList[i].SetDrawFlag(false);
        }
        
        Common.SetGMenuUse( false );
    }

    public virtual void InitButtonMain()
    {
        // Button.Init clears the earlier buttons first, so the main page starts with only the
        // return button.
        ComStronghold.Button.Init();
        ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_RETURN_BUTTON],(int)cnst_CAMP_EXTENDS_SOUSA.BTN_MODORU,OnReturnButton,1,2,3,4);
    }

    public virtual void InitButtonLvup( bool ableLevelUp, bool ableCancel )
    {
        // The add button is always registered. Level-up and cancel are registered only when
        // ChangeUILevelup allowed them, and the return button is registered last.
        ComStronghold.Button.Init();
        
        if (ableLevelUp == true)
        {
            ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],mLvupButtonHit[0],OnLvupButton,
                                            mLvupButtonLabel[1],mLvupButtonLabel[2],mLvupButtonLabel[3],mLvupButtonLabel[4]);
        }

        ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],mLvupButtonHit[1],OnAddButton,
                                        mLvupButtonLabel[5],mLvupButtonLabel[6],mLvupButtonLabel[7],mLvupButtonLabel[8]);
        
        if (ableCancel == true)
        {
            ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_LVUP_BUTTON],mLvupButtonHit[2],OnLvupCancelButton,
                                           mLvupButtonLabel[9],mLvupButtonLabel[10],mLvupButtonLabel[11],mLvupButtonLabel[12] );
        }
        
        ComStronghold.Button.AddButton(mAnmBaseList[(int)eAnmBase.ANM_RETURN_BUTTON],(int)cnst_CAMP_EXTENDS_SOUSA.BTN_MODORU,OnReturnButton,1,2,3,4);
    }

    /// <summary>
    /// レベルアップ開始ボタン処理
    /// </summary>
    public virtual void OnLvupButton()
    {
        // Queues the upgrade and refresh requests and asks the owner to return to main without
        // waiting for the server.
        ComStronghold.Sound.PlaySeOK();
        ComStronghold.NetMain.SendNetUpgradeFacility(mFacility.Id);
        ComStronghold.NetMain.SendNetResourceInfo();
        ComStronghold.NetMain.SendNetFacilityList();
        ComStronghold.NetMain.SendNetUnderConstList();
        mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
    }

    public virtual void OnAddButton()
    {
        // Update leaves DIALOG_ADD when the item dialog's result changes, and then turns the
        // buttons back on.
        ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BUILD_ADD);
        mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_ADD;
        ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// 施工中止ボタン処理
    /// </summary>
    public virtual void OnLvupCancelButton()
    {
        // The state is set before the dialog is built, so the next Update already waits on this
        // dialog. Sound is not muted here, unlike the delete and storage dialogs.
        mSysSequence = eSystemSequence.SYSSEQUENCE_DIALOG_CANCEL;

        MenuDialog_Base.Instance();
        MenuDialogCommon dialog = MenuDialog_Base.GetComponent() as MenuDialogCommon;

        dialog.Initialize();
        dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
        dialog.AddButton(MenuDialog_Base.eButtonType.YES);
        dialog.AddButton(MenuDialog_Base.eButtonType.NO);
        dialog.SetMessage(MsgEnumData.eMsgNum.MSG_FACILITY_CANCEL_LVUP, FacilityData.GetFacilityName(mFacility.Type));
        ComStronghold.Button.SetButtonEnableAll(false);
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void OnReturnButton()
    {
        ComStronghold.Sound.PlaySeMenuOff();
        // From the main page this asks the owner to leave the screen. From any other page it goes
        // back to the main layout.
        if (mUISequence == eUISequence.UISEQUENCE_MAIN)
        {
            mNextUISequence = eNextUISequence.UISEQUENCE_MAIN_RETURN;
        }
        else
        {
            ChangeUISequence(eUISequence.UISEQUENCE_MAIN);
        }
    }

    /// <summary>
    /// GUIの更新
    /// </summary>
    public virtual void OnGUI()
    {

    }

    protected int GetCharCardNoForId( int id )
    {
        // Returns -1 when the id has no owned card; otherwise it returns that card's CARD_NO2
        // parameter.
        int index = ComUser.ComUserGetCardIdToCardNo( id );
        if( index == -1 )
        {
            return( -1 );
        }

        ComOwner2Card com_ow = ComUser.ComUserGetComOwner2Card( index );
        Owner2Card ow = com_ow.ComOwner2CardGetCardParam();
        return( ow.GetParam( Owner2Card.CARD_NO2 ) );

    }

	protected int[] GetOtherTexturePackNoList()
	{
		// Returns the shared static array itself, so any change a caller makes is seen by every
		// instance.
		return mOtherTexturePackNoList;
	}

	/// <summary>
	/// Both lookups return the texture for the given card id; they differ only in which texture
	/// kind they request.
	/// </summary>
	protected int GetOtherTextureDestId( int id )
	{
		return ComDisp2dCard.ComDisp2dCardGetTexData( id, (int)COM_DISP_2D_DATA_TEX.WATER_REFLECT_PNG);
	}
	
	protected int GetFaceOtherTextureDestId( int id )
    {
        return ComDisp2dCard.ComDisp2dCardGetTexData( id, (int)COM_DISP_2D_DATA_TEX.CARD_FACE_PNG );
    }
    
    /// <summary>
    /// 主に実施課題選択シーケンスで使われる
    /// 選択されたIDを渡す必要がある設備用
    /// </summary>
    public virtual int GetSelectId()
    {
        // The base returns 0.
        return 0;
    }
}
