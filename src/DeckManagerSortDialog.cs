/*
 * Shows a modal sort dialog for card lists: each row is a sort key drawn as a label with two
 * buttons, and the rows come from one line of mSortSet picked by the set type given to
 * InitializeDialog. Callers create it with Instance, call InitializeDialog through
 * GetComponentDialog, then poll CheckDialogEnd and CheckDialogReturn. A row button or the return
 * button starts a frame countdown in Update; when it runs out the chosen row and order are saved
 * through ComOption and the object destroys itself. GetSort1's key remapping and the unlock-flag
 * checks in OnGUI together decide which rows appear.
 */
using UnityEngine;
using nsGUI;
using nsResource;
using nsCommon;


public class DeckManagerSortDialog : MonoBehaviour {

    /// <summary>
    /// One shared dialog object; Instance creates it only when this is null, and a destroyed Unity
    /// object also compares equal to null, so a fresh one is made after each close.
    /// </summary>
    protected static GameObject m_Obj;
    ScrollGUI   mScrGUI;
    Texture2D[] mTextureList;

    public GUISkin  m_GuiSkin;

    public enum eCustomStyle {
        eSORT_DOWN_NORMAL,
        eSORT_UP_NORMAL,
        eSORT_DOWN_PUSH,
        eSORT_UP_PUSH,
        eLABEL_0,
        eLABEL_1,
        eLABEL_2,
        eLABEL_3,
        eLABEL_4,
        eLABEL_5,
        eLABEL_6,
        eLABEL_7,
        eLABEL_8,
        eLABEL_BOARD,
        eDIALOG_BOARD,
        eBACKGROUND,
        eLABEL_9,
        eLABEL_10,
        eLABEL_11,
        eLABEL_12,
        eLABEL_13,
        eLABEL_14,
        eLABEL_15,
        eLABEL_16,
        eLABEL_17,
        eLABEL_18,
        eLABEL_19,
        eLABEL_20,
        eLABEL_21,
        eLABEL_22,
        eLABEL_23,
        eLABEL_24,
        eLABEL_25,
        eLABEL_26,
        eSORT_ONLY_NORMAL,
        eSORT_PRI_NORMAL,
        eSORT_ONLY_PUSH,
        eSORT_PRI_PUSH,
        eHEADER_BOARD1,
        eHEADER_BOARD2,
        eLABEL_27,
        eLABEL_28,
        eLABEL_29,
        eLABEL_30,
        eLABEL_31,
        eLABEL_32,
        eRETURN_BUTTON,
        eHEADER_BOARD_C1,
        eHEADER_BOARD_C2,
        eDECK_AUTO_DIALOG0,
        eDECK_AUTO_DIALOG1,
        eDECK_AUTO_DIALOG2,
        eDECK_AUTO_DIALOG3,
        eDECK_AUTO_DIALOG4,
        eARROW_UP,
        eSORT_POT_NO,
        eSORT_ORDER_NO,
        eARM_HEAVYARMOR,
        eARM_V2,
        eARM_SUPPORTER,
        eCLOSE_BUTTON,
        eASSIST_BOARD,
    } ;

    public enum eSortSetType {
        eCARD_LIST,                         // カードリスト画面用
        eMAIN_SEL,                          // カードコンポ画面用・選択カード
        eSUB_SEL,                           // カードコンポ画面用・選択土台
        eCARD_COLLECT,                      // カードコンプ回収ダイアログ
        eCOMPO_BASE,                        // コンポ画面用・メイン台カード
        eCOMPO_ADD1,                        // コンポ画面用・サブカード1
        eCOMPO_ADD2,                        // コンポ画面用・サブカード2
        eNUM,
        eSUB_HP = eNUM,                     // コンプ回収サブパラメーター
        eSUB_AP,                            // コンプ回収サブパラメーター
        eSUB_SEARCH,                        // コンプ回収サブパラメーター
        eSUB_ATTACK,                        // コンプ回収サブパラメーター
        eSUB_HIT,                           // コンプ回収サブパラメーター
        eSUB_DEFENSE,                       // コンプ回収サブパラメーター
        eSUB_AVOID,                         // コンプ回収サブパラメーター
        eSUB_RECOVER,                       // コンプ回収サブパラメーター
    }

    /// <summary>
    /// One row per eSortSetType value from eCARD_LIST to eCOMPO_ADD2; each entry is a sort key
    /// matching column 0 of text_tbl in OnGUI, and 36 ends the list. Every row holds at least one
    /// 36, so the scan in OnGUI stops; row 0, for example, has 22 keys before it.
    /// </summary>
    static int[,]   mSortSet = new int[,]{{ 0, 1, 2, 3, 4, 5, 35, 34, 6, 7, 25, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 36, 36 } ,               // カードリスト
                                          { 0, 1, 2, 3, 4, 5, 35, 34, 6, 7, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 36, 36, 36 } ,               // カードコンポ・メインカード使用
                                          { 0, 1, 2, 3, 6, 7, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 36, 36, 36, 36, 36, 36, 36 } ,           // カードコンポ・サブ台使用
                                          { 8, 1, 25, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36 } ,       // カードコンプ
                                          { 33, 0, 1, 2, 3, 4, 5, 35, 34, 6, 7, 25, 17, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 36 } ,             // カードコンポ・メインカード選択
                                          { 1, 2, 3, 29, 30, 31, 25, 32, 7, 6, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36} ,           // サブスキルプリンター
                                          { 1, 2, 3, 25, 7, 6, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36} ,           // サブカード
    };

    /// <summary>
    /// Keys for eSUB_HP to eSUB_RECOVER in that order; GetSort1 puts them in place of key 0 of the
    /// eSUB_SEL row.
    /// </summary>
    static int[]    mSubTbl = {9, 10, 13, 11, 15, 16, 14, 12};

    /// <summary>
    /// Close delay in seconds; Update turns it into a count at 30 per second, so 0.5 closes the
    /// dialog once the counter reaches 15, and a value of 0 or less closes it on the first Update.
    /// </summary>
    public float    ダイアログが消える秒数  = 0.5f;

    public float    ダイアログ基準位置_X = 174;
    public float    ダイアログ基準位置_Y = 66;
    public float    ダイアログ基準位置_幅 = 452;
    public float    ダイアログ基準位置_高さ = 348;

    public float    スクロール範囲_OX = 20;
    public float    スクロール範囲_OY = 52;
    public float    スクロール範囲_幅 = 410;
    public float    スクロール範囲_高さ = 280;

    public float    ラベル基準位置_OX = 32;
    public float    ラベル基準位置_OY = 70;
    public float    ラベル_幅 = 155;
    public float    ラベル_高さ = 20;

    public float    項目板基準位置_OX = 20;
    public float    項目板基準位置_OY = 52;
    public float    項目板_幅 = 395;
    public float    項目板_高さ = 56;

    public float    ボタン基準位置1_OX = 236;
    public float    ボタン基準位置1_OY = 64;
    public float    ボタン基準位置2_OX = 326;
    public float    ボタン基準位置2_OY = 64;
    public float    ボタン_幅 = 64;
    public float    ボタン_高さ = 32;

    public int      項目数 = 17;

    /// <summary>
    /// Index 0 is a position among the displayed rows, not a sort key, so the same stored value
    /// points at another key when unlock flags hide or show rows.
    /// </summary>
    int[]   mSelectType;                    // 0:ソート項目　1:昇順降順
    /// <summary>
    /// Stays 0 while waiting for input; a press sets it to 1 and Update then counts it up to the
    /// close delay. The mCntSelect == 0 checks in OnGUI ignore any further press during that
    /// countdown, so the first press wins.
    /// </summary>
    int mCntSelect;
    /// <summary>
    /// mSortSetType1 keeps the raw set type for GetSort1; mSortSetType2 is the same value with
    /// sub-parameter types folded to eSUB_SEL and is the key for the stored sort options.
    /// </summary>
    int mSortSetType1;
    int mSortSetType2;

    /// <summary>
    /// Static so callers can poll them through the static checks; Awake resets both for each new
    /// dialog, and mEndFlg stays true after the object is destroyed.
    /// </summary>
    static bool mEndFlg;
    static bool mReturnFlg;


    public static GameObject Instance(DeckManagerResource.eType resourceType) {

        if ( m_Obj == null ) {
            // Instantiate runs Awake at once, so mSelectType exists before the caller reaches
            // InitializeDialog.
            m_Obj = Instantiate(Common.GetResources().Container(UnityResources.eType.DECK_MANAGER).Data((short)resourceType).Obj) as GameObject;
        }

        return m_Obj;
    }

    public static DeckManagerSortDialog GetComponentDialog() {

        // Reads m_Obj directly, so it is only usable after Instance and before the dialog closes.
        return m_Obj.GetComponent<DeckManagerSortDialog>();
    }

    public static void ResourceLoad() {
        // Loads entries 0 to 3 of the DECK_MANAGER container, the same container Instance
        // instantiates from.
        for ( short i = 0; i < 4; i++ ) {
            Common.GetResources().Container(UnityResources.eType.DECK_MANAGER).Data(i).Load(string.Empty, -1);
        }
    }

    public static bool CheckDialogEnd() {
        return mEndFlg;
    }

    public static bool CheckDialogReturn() {
        return mReturnFlg;
    }

    /// <summary>
    /// Must follow Instance, since mSelectType is created in Awake. Example: type eSUB_AP (8) keeps
    /// 8 in mSortSetType1 for the row keys but uses eSUB_SEL (2) to read and later save the
    /// options, so every sub-parameter dialog shares one stored setting.
    /// </summary>
    public void InitializeDialog(int type) {
        mSortSetType1 = type;
        mSortSetType2 = type;
        if ( mSortSetType2 >= (int)eSortSetType.eNUM ) {
            mSortSetType2 = (int)eSortSetType.eSUB_SEL;
        }
        mSelectType[0] = ComOption.GetCardSortType1(mSortSetType2);
        mSelectType[1] = ComOption.GetCardSortType2(mSortSetType2);
    }

    void Awake()
    {
        mScrGUI = new ScrollGUI();
        mSelectType = new int[2];
        mCntSelect = 0;
        mEndFlg = false;
        mReturnFlg = false;
    }

    void Start () {
    }
    
    void Update () {

        mScrGUI.Update();

        // Once a press has set the counter to 1 it climbs by one per Update, so the pushed button
        // stays on screen until the close.
        if ( mCntSelect > 0 ) {
            mCntSelect++;
        }

        // Saves before destroying; after the return button this writes back the values
        // InitializeDialog loaded, unchanged, because row presses are ignored once the countdown
        // has started.
        if ( mCntSelect >= (int)(ダイアログが消える秒数 * 30) ) {
            ComOption.SetCardSortType(mSortSetType2, mSelectType[0], mSelectType[1]);
            Destroy(gameObject);
            mEndFlg = true;
            return;
        }
    }

    /// <summary>
    /// Returns the sort key shown at position list_no for a set type. Set types from eNUM up read
    /// the eSUB_SEL row and swap its key 0 for their own mSubTbl entry: eSUB_AP (8) gives
    /// mSubTbl[1] = 10 at position 0. The key is then remapped by unlock flags; list_no must be
    /// below 24.
    /// </summary>
    public static int GetSort1(int sort_set, int list_no) {
        int type;

        if ( sort_set >= (int)eSortSetType.eNUM ) {
            type = mSortSet[(int)eSortSetType.eSUB_SEL, list_no];
            if ( type == 0 ) {
                type = mSubTbl[sort_set - (int)eSortSetType.eNUM];
            }
        }
        else {
            type = mSortSet[sort_set, list_no];
        }

        // Applies only when eCARD_HAKKOU is false and eCARD_VERUP true: key 26 becomes 27, and an
        // original 27 becomes 28 if eCARD_V2K is also true. Because of the else, a 26 moves one
        // step only and never on to 28.
        if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_HAKKOU) == false && Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_VERUP) == true ) {
            if ( type == 26 ) {
                type = 27;
            } else {
                if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_V2K) == true && type == 27 ) {
                   type = 28;
                }
            }
        }

        return type;
    }

    void OnGUI(){

        float OX = ダイアログ基準位置_X;
        float OY = ダイアログ基準位置_Y;

        int i;
        int j;
        int n;
        int type;
        int idx;
        int disp_num;
        int item_num;

        // Kept raw so GetSort1 can apply the sub-parameter keys; only the copy folded below picks
        // the mSortSet row used for counting.
        int type_set = mSortSetType1;

        // { ソート種別, ラベルのスタイル, 昇順降順ボタンの種類 }
        int[,]  text_tbl = new int[,]{ { 0, (int)eCustomStyle.eLABEL_0, 0 },
                                       { 1, (int)eCustomStyle.eLABEL_1, 0 },
                                       { 2, (int)eCustomStyle.eLABEL_2, 0 },
                                       { 3, (int)eCustomStyle.eLABEL_3, 0 },
                                       { 4, (int)eCustomStyle.eLABEL_4, 0 },
                                       { 5, (int)eCustomStyle.eLABEL_5, 0 },
                                       { 6, (int)eCustomStyle.eLABEL_6, 0 },
                                       { 7, (int)eCustomStyle.eLABEL_7, 0 },
                                       { 8, (int)eCustomStyle.eLABEL_8, 0 },
                                       { 9, (int)eCustomStyle.eLABEL_9, 0 },
                                       { 10, (int)eCustomStyle.eLABEL_10, 0 },
                                       { 11, (int)eCustomStyle.eLABEL_11, 0 },
                                       { 12, (int)eCustomStyle.eLABEL_12, 0 },
                                       { 13, (int)eCustomStyle.eLABEL_13, 0 },
                                       { 14, (int)eCustomStyle.eLABEL_14, 0 },
                                       { 15, (int)eCustomStyle.eLABEL_15, 0 },
                                       { 16, (int)eCustomStyle.eLABEL_16, 0 },
                                       { 17, (int)eCustomStyle.eLABEL_17, 1 },
                                       { 18, (int)eCustomStyle.eLABEL_18, 1 },
                                       { 19, (int)eCustomStyle.eLABEL_19, 1 },
                                       { 20, (int)eCustomStyle.eLABEL_20, 1 },
                                       { 21, (int)eCustomStyle.eLABEL_21, 1 },
                                       { 22, (int)eCustomStyle.eLABEL_22, 1 },
                                       { 23, (int)eCustomStyle.eLABEL_24, 1 },
                                       { 24, (int)eCustomStyle.eLABEL_25, 1 },
                                       { 25, (int)eCustomStyle.eLABEL_27, 1 },
                                       { 26, (int)eCustomStyle.eARM_HEAVYARMOR, 1 },
                                       { 27, (int)eCustomStyle.eARM_V2, 1 },
                                       { 28, (int)eCustomStyle.eARM_SUPPORTER, 1 },
                                       { 29, (int)eCustomStyle.eLABEL_28, 1 },
                                       { 30, (int)eCustomStyle.eLABEL_29, 1 },
                                       { 31, (int)eCustomStyle.eLABEL_30, 1 },
                                       { 32, (int)eCustomStyle.eLABEL_31, 1 },
                                       { 33, (int)eCustomStyle.eLABEL_32, 1 },
                                       { 34, (int)eCustomStyle.eSORT_POT_NO, 0 },
                                       { 35, (int)eCustomStyle.eSORT_ORDER_NO, 0 },
        };

        // Sub-parameter set types have no row of their own, so the count uses the eSUB_SEL row,
        // the same row GetSort1 reads for them.
        if ( type_set >= (int)eSortSetType.eNUM ) {
            type_set = (int)eSortSetType.eSUB_SEL;
        }

        // 全項目数と描画対象の項目数を数える
        disp_num = 0;
        item_num = 0;
        // No upper bound here; the loop relies on the chosen mSortSet row holding a 36.
        for ( i = 0; ; i++ ) {
            if ( mSortSet[type_set, i] == 36 ) {
                break;
            }
            item_num++;

            // These checks test the key after GetSort1's remap, the same as the draw loop, so
            // both loops count the same rows.
            type = GetSort1(mSortSetType1, i);
            // Keys 26, 27 and 28 each stay hidden while their own flag is false; once GetSort1 has
            // moved a 26 to 27, that row depends on eCARD_VERUP instead.
            if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_HAKKOU) == false && type == 26 ) {
                continue;
            }
            if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_VERUP) == false && type == 27 ) {
                continue;
            }
            if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_V2K) == false && type == 28 ) {
                continue;
            }
            disp_num++;
        }

        GUI.skin = m_GuiSkin;
        GUI.depth = 5;

        GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)eCustomStyle.eBACKGROUND].normal.background;
        GUI.Box(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), "");
        Common.SetupResolutionForGUI();

        // GUI.skin is m_GuiSkin itself, so these style swaps change that skin object and are
        // cleared to null after each control.
        GUI.skin.button.normal.background = m_GuiSkin.customStyles[(int)eCustomStyle.eRETURN_BUTTON].normal.background;
        GUI.skin.button.hover.background = m_GuiSkin.customStyles[(int)eCustomStyle.eRETURN_BUTTON].hover.background;
        GUI.skin.button.active.background = m_GuiSkin.customStyles[(int)eCustomStyle.eRETURN_BUTTON].active.background;
        // Sits at fixed coordinates outside the adjustable layout fields; it starts the same
        // countdown as a row button and also raises mReturnFlg.
        if ( GUI.Button(new Rect(736, 416, 64, 64), "") ) {
            if ( mCntSelect == 0 ) {
                mCntSelect++;
                Common.GetComSound().SetCancel();
                mReturnFlg = true;
            }
        }
        GUI.skin.button.normal.background = null;
        GUI.skin.button.hover.background = null;
        GUI.skin.button.active.background = null;

        GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)eCustomStyle.eDIALOG_BOARD].normal.background;
        GUI.Box(new Rect(OX, OY, ダイアログ基準位置_幅, ダイアログ基準位置_高さ), "");
        GUI.skin.box.normal.background = null;

        mScrGUI.SetViewArea(OX + スクロール範囲_OX, OY + スクロール範囲_OY, スクロール範囲_幅, スクロール範囲_高さ);
        // Content height grows with the visible rows: 10 rows at 56 give 560 against a 280-high
        // view, so the list scrolls.
        mScrGUI.SetContentArea(OX + スクロール範囲_OX, OY + スクロール範囲_OY, スクロール範囲_幅, 項目板_高さ * disp_num);
        mScrGUI.Begin();

        // idx counts drawn rows only, so hidden keys leave no gap; it sets each row's y offset and
        // is the value mSelectType[0] stores.
        idx = 0;
        for ( i = 0; i < item_num; i++ ) {
            type = GetSort1(mSortSetType1, i);

            if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_HAKKOU) == false && type == 26 ) {
                continue;
            }
            if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_VERUP) == false && type == 27 ) {
                continue;
            }
            if ( Common.GetProgOpenNo((int)Common.ePGOPND.eCARD_V2K) == false && type == 28 ) {
                continue;
            }

            GUI.skin.label.normal.background = m_GuiSkin.customStyles[(int)eCustomStyle.eLABEL_BOARD].normal.background;
            GUI.Label(new Rect(OX + 項目板基準位置_OX, OY + 項目板基準位置_OY + idx * 項目板_高さ, 項目板_幅, 項目板_高さ), "");

            // Column 0 of text_tbl holds keys 0 to 35 once each in ascending order, so this search
            // ends with j equal to the key.
            for ( j = 0; j < 36; j++ ) {
                if ( text_tbl[j, 0] == type ) {
                    break;
                }
            }

            GUI.skin.label.normal.background = m_GuiSkin.customStyles[text_tbl[j, 1]].normal.background;
            GUI.Label(new Rect(OX + ラベル基準位置_OX, OY + ラベル基準位置_OY + idx * 項目板_高さ, ラベル_幅, ラベル_高さ), "");

            // Column 2 picks the button pair: 1 uses the only and pri styles, 0 the up and down
            // styles; in both cases the first button stores order 0 and the second order 1.
            if ( text_tbl[j, 2] == 1 ) {
                // The pushed style marks the saved or just-chosen row and order, matched by
                // display position idx rather than by key.
                if ( mSelectType[0] == idx && mSelectType[1] == 0 ) {
                    n = (int)eCustomStyle.eSORT_ONLY_PUSH;
                }
                else {
                    n = (int)eCustomStyle.eSORT_ONLY_NORMAL;
                }
            }
            else {
                if ( mSelectType[0] == idx && mSelectType[1] == 0 ) {
                    n = (int)eCustomStyle.eSORT_UP_PUSH;
                }
                else {
                    n = (int)eCustomStyle.eSORT_UP_NORMAL;
                }
            }

            GUI.skin.button.normal.background = m_GuiSkin.customStyles[n].normal.background;
            GUI.skin.button.hover.background = m_GuiSkin.customStyles[n].hover.background;
            GUI.skin.button.active.background = m_GuiSkin.customStyles[n].active.background;
            if ( GUI.Button(new Rect(OX + ボタン基準位置1_OX, OY + ボタン基準位置1_OY + idx * 項目板_高さ, ボタン_幅, ボタン_高さ), "") ) {
                if ( mCntSelect == 0 ) {
                    mSelectType[0] = idx;
                    mSelectType[1] = 0;
                    mCntSelect++;
                    Common.GetComSound().SetOk();
                }
            }

            if ( text_tbl[j, 2] == 1 ) {
                if ( mSelectType[0] == idx && mSelectType[1] == 1 ) {
                    n = (int)eCustomStyle.eSORT_PRI_PUSH;
                }
                else {
                    n = (int)eCustomStyle.eSORT_PRI_NORMAL;
                }
            }
            else {
                if ( mSelectType[0] == idx && mSelectType[1] == 1 ) {
                    n = (int)eCustomStyle.eSORT_DOWN_PUSH;
                }
                else {
                    n = (int)eCustomStyle.eSORT_DOWN_NORMAL;
                }
            }

            GUI.skin.button.normal.background = m_GuiSkin.customStyles[n].normal.background;
            GUI.skin.button.hover.background = m_GuiSkin.customStyles[n].hover.background;
            GUI.skin.button.active.background = m_GuiSkin.customStyles[n].active.background;
            if ( GUI.Button(new Rect(OX + ボタン基準位置2_OX, OY + ボタン基準位置2_OY + idx * 項目板_高さ, ボタン_幅, ボタン_高さ), "") ) {
                if ( mCntSelect == 0 ) {
                    mSelectType[0] = idx;
                    mSelectType[1] = 1;
                    mCntSelect++;
                    Common.GetComSound().SetOk();
                }
            }
            GUI.skin.label.normal.background = null;
            GUI.skin.button.normal.background = null;
            GUI.skin.button.hover.background = null;

            idx++;
        }

        mScrGUI.End();
        // Setting GUI.skin to null returns later OnGUI code to Unity's default skin.
        GUI.skin = null;

    }
}
