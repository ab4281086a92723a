/*
 * Builds and runs the arena top screen. It shows a list of arenas four rows at a time, a back
 * button, a record button, a joined/joinable counter and a row of medal icons for two medal
 * totals. The constructor runs Start, which allocates the animation, scroll and message arrays and
 * then calls initFlash; initFlash creates the flash animations and the medals through
 * setTotalDecoration. Each Update refreshes the scroll view, sets its row count and calls
 * setParamString, which redraws the visible rows and handles taps on them. Screen data is read
 * from the static ComArena, and a tap writes the chosen arena, the next sequence and the scroll
 * offset back into it.
 */
using UnityEngine;

/// <summary>
/// 博打アリーナ[トップ]
/// </summary>
public class ArenaTop : ArenaBase
{
    /// <summary>
    /// アニメ関連
    /// </summary>
    private enum eAnm : int
    {
        /// <summary>
        /// Each value is an index into mAnmList, whose entry holds the handle returned by
        /// mFlashUI.SetData for that part of the screen.
        /// </summary>
        ANM_BG = 0,                     //	背景
        ANM_BASE,                       //	ベース
        ANM_RECORD,                     //	記録ボタン
        ANM_RETURN,                     //	戻るボタン
        ANM_TROPHY00,                   //	リスト項目00
        ANM_TROPHY01,                   //	リスト項目01
        ANM_TROPHY02,                   //	リスト項目02
        ANM_TROPHY03,                   //	リスト項目03
        /// <summary>
        /// Medal icons take consecutive slots from eMEDAL_A (8); eMEDAL_END is 28 and ANM_NUM 29,
        /// giving 21 slots, while setTotalDecoration fills at most 20 (one tens medal plus up to
        /// nine ones medals for each of two totals).
        /// </summary>
        eMEDAL_A,                       //	獲得メダル
        eMEDAL_END   = eMEDAL_A + 20,   //	獲得メダル終了

        ANM_NUM
    }
	
    /// <summary>
    /// メッセージ表示
    /// </summary>
    private enum eMsg : int
    {
        /// <summary>
        /// Each message kind owns one block of mMessage with one entry per row; setArenaMsg
        /// computes the entry from the kind and the row.
        /// </summary>
        MSG_NAME = 0,
        MSG_PERIOD,
        MSG_RANK,

        MSG_NUM
    }

    /// <summary>
    /// スコア
    /// </summary>
    private enum eScore : int
    {
        /// <summary>
        /// Indexes into mScoreList; getJoinArenaNum puts the joined count in the molecule and the
        /// joinable limit in the denominator.
        /// </summary>
        SC_MOLECULE = 0,		//	分子
        SC_DENOMINATOR,         //	分母

        SC_NUM,
    }

    /// <summary>
    /// Text column x for arena names; setTotalDecoration also uses this value, 100, as the divisor
    /// that splits off the hundreds digit of a medal count.
    /// </summary>
    private const int POSNAME_X = 100;		// アリーナ名位置X
    private const int POS_PERIOD_X = 400;	// アリーナ期間位置X
    private const int POS_RANK_X = 600;		// アリーナランキング位置X

    /// <summary>
    /// Hit area ids on the base animation for visible rows 0 to 3, tested in setParamString with
    /// the row number as index.
    /// </summary>
    private int[] TOP_LIST_HIT = new int[]	// トップリストヒット
    {
        118, 119, 120, 121
    };

    /// <summary>
    /// Image slot ids on the base animation for the NEW badge of rows 0 to 3, switched by
    /// viewArena.
    /// </summary>
    private int[] ANM_NEW = new int[]		// NEWアニメ
    {
        160, 161, 158, 159
    };

    /// <summary>
    /// Sized to ANM_NUM in Start; Destroy clears every entry and SetDrawFlag walks all of them.
    /// </summary>
    private int[] mAnmList;					// アニメ格納用

    private const short PRI_DATA = 4;

    private int[]		mScoreList;			/// <summary>スコア格納用</summary>

    #region "フィールド"
    private ScrollUI2       mScrollUI;      //  スクロールUI
    /// <summary>
    /// Three equal blocks (name, period, rank), each at least four entries long, allocated in
    /// Start.
    /// </summary>
    private Message[]       mMessage;       //  メッセージ
    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ArenaTop()
    {
        // All setup runs inside the constructor, so the ComArena list data that Start and
        // initFlash read must be in place before the screen is created.
        Start();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Start()
    {
        // アニメ作成用
        mAnmList = new int[(int)eAnm.ANM_NUM];

        //	スクロールUI作成用
        mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_QUEST);
        mScrollUI.SetPri(81);
        // Restores the offset saved in ComArena.ScrollIndex when the player last opened an arena
        // detail.
        mScrollUI.SetScrollIndex(nsStronghold.ComArena.ScrollIndex);

        // メッセージ
        int num = Mathf.Max(nsStronghold.ComArena.getArenaListNum(1), TOP_LIST_HIT.Length);
        mMessage = new Message[num * (int)eMsg.MSG_NUM];
        for (int i = 0; i < mMessage.Length; ++i)
        {
            mMessage[i] = new Message();
        }

        // Runs last because it writes into mAnmList, which must already be allocated.
        initFlash();
    }

    /// <summary>
    /// 破棄
    /// </summary>
    public void Destroy()
    {
        //	描画オフ
        SetDrawFlag(false);

        // SetDrawFlag(false) above must run while mAnmList and mScrollUI still exist: it reads
        // both, disables the buttons through mAnmList and may save the scroll offset.
        if (mAnmList != null)
        {
            for (int i = 0; i < mAnmList.Length; ++i)
            {
                mFlashUI.ClearData(mAnmList[i]);
            }
            mAnmList = null;
        }

        //	スクロールUI破棄
        if (mScrollUI != null)
        {
            mScrollUI.Destroy();
            mScrollUI = null;
        }

        // メッセージ
        if (mMessage != null)
        {
            for (int i = 0; i < mMessage.Length; ++i)
            {
                mMessage[i].Release();
            }
            mMessage = null;
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public override void Update()
    {
        //	スクロール更新
        mScrollUI.Update();
        // getArenaListNum(1) gives 1 for an empty list, so the scroll view keeps one row, and
        // setParamString then shows the no-arena message.
        int num = nsStronghold.ComArena.getArenaListNum(1);
        mScrollUI.SetContentsCount(num);
        setParamString();
    }

    /// <summary>
    /// フラッシュパラメーター初期化
    /// </summary>
    private void initFlash()
    {
        // The button registry is initialised before the AddButton calls below register the return
        // and record buttons.
        nsStronghold.ComStronghold.Button.Init();

        // 戻るボタン
        mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], nsStronghold.ComArena.RETURN_BUTTON_X, nsStronghold.ComArena.RETURN_BUTTON_Y);
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, OnReturnButton, 1, 2, 3, 4);

        // 背景
        mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData(6, nsCOMMON.common_anm_data.AnmList, 145, false);
        mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_BG], 2);

        //	ベース
        mAnmList[(int)eAnm.ANM_BASE] = mFlashUI.SetData(0, nsARENA.arena_anm_data.AnmList, 18, false);
        short[] param = new short[] { 0, 1, 2, 3, 4 };
        // The base animation picks one of five frames by arena count, capped at 4, and param maps
        // each index to itself: 0 arenas plays 0, 3 plays 3, 6 plays 4.
        int id = nsStronghold.ComArena.getArenaListNum(0);
        if (id >= 4) id = 4;
        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_BASE], param[id]);

        //	記録ボタン
        mAnmList[(int)eAnm.ANM_RECORD] = mFlashUI.SetData(2, nsARENA.arena_anm_data.AnmList, 18, false);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RECORD], 318, 400);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_RECORD], 106, 111);
        // Tapping the record button calls OnArnP1Button.
        nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RECORD], 113, OnArnP1Button, 1, 2, 3, 4);

        //	リスト項目
        for (int i = (int)eAnm.ANM_TROPHY00; i <= (int)eAnm.ANM_TROPHY03; ++i)
        {
            // The four row frames share one animation and each has image slot 169 replaced with
            // -1.
            mAnmList[i] = mFlashUI.SetData(1, nsARENA.arena_anm_data.AnmList, 19, false);
            mFlashUI.ReplaceImageTex(mAnmList[i], 169, -1);
        }
        // Rows sit at x 650 and y 135, 194, 252, 310, close to the 58-pixel pitch that setArenaMsg
        // uses for the row text.
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TROPHY00], 650, 135);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TROPHY00 + 1], 650, 194);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TROPHY00 + 2], 650, 252);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_TROPHY00 + 3], 650, 310);

        //	参加済アリーナ数
        mScoreList = new int[(int)eScore.SC_NUM];
        {
            // Denominator and molecule are both score objects on the base animation with digit
            // spacing 15; they differ only in slot and in the side value passed to SetScoreSide.
            int index = (int)eScore.SC_DENOMINATOR;
            mScoreList[index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_BASE], 165, 0);
            mFlashUI.SetScoreSpaceSize(mScoreList[index], 15);
            mFlashUI.SetScoreSide(mScoreList[index], 0);
        }
        {
            int index = (int)eScore.SC_MOLECULE;
            mScoreList[index] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.ANM_BASE], 162, 0);
            mFlashUI.SetScoreSpaceSize(mScoreList[index], 15);
            mFlashUI.SetScoreSide(mScoreList[index], 2);
        }

        // 総獲得メダル数
        setTotalDecoration();
    }

    #region "ボタン"
    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void OnReturnButton()
    {
        // Leaves at once: changeTransition sets Transition, PrevSeq and Seq and resets NextSeq to
        // NONE, unlike the record button.
        nsStronghold.ComArena.changeTransition(nsStronghold.ComArena.eSequence.RETURN);
        nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
    }

    /// <summary>
    /// 記録ボタン
    /// </summary>
    public void OnArnP1Button()
    {
        // Only queues RECORD in NextSeq and leaves Seq as it is; SetDrawFlag(false) saves the
        // scroll offset only when NextSeq is DETAIL, so it is not saved for this button.
        nsStronghold.ComArena.changeNextSequence(nsStronghold.ComArena.eSequence.RECORD);
        nsStronghold.ComStronghold.Sound.PlaySeButton();
    }
    #endregion

    /// <summary>
    /// 描画フラグ
    /// </summary>
    public void SetDrawFlag(bool isVisible)
    {
        if (mAnmList != null)
        {
            for (int i = 0; i < mAnmList.Length; ++i)
            {
                mFlashUI.SetDrawFlag(mAnmList[i], isVisible);
            }
        }

        //	スコアオブジェクトの表示/非表示
        if (mScoreList != null)
        {
            for (int i = 0; i < mScoreList.Length; ++i)
            {
                mFlashUI.SetScoreDrawFlag(mScoreList[i], isVisible);
            }
        }

        // メッセージ表示
        if (mMessage != null)
        {
            for (int i = 0; i < mMessage.Length; ++i)
            {
                mMessage[i].SetDrawFlag(isVisible);
            }
        }

        // Showing reopens the scroll view and resets its row count and offset from ComArena, so
        // the list comes back at the saved row.
        if (isVisible)
        {
            //	スクロールUI描画開始
            if (mScrollUI != null)
            {
                mScrollUI.OpenUI();
            }
            //	スクロールUIの要素
            int num = nsStronghold.ComArena.getArenaListNum(0);
            mScrollUI.SetContentsCount(num);
            mScrollUI.SetScrollIndex(nsStronghold.ComArena.ScrollIndex);
        }
        else
        {
            //	スクロールUI描画終了
            if (mScrollUI != null)
            {
                mScrollUI.CloseUI();
            }

            // The offset is stored only when leaving for DETAIL, the same case in which
            // setParamString records it.
            if (nsStronghold.ComArena.NextSeq == nsStronghold.ComArena.eSequence.DETAIL)
            {
                // 現在のスクロールオフセットを記録
                nsStronghold.ComArena.ScrollIndex = mScrollUI.ScrollIndex;
            }
        }

        // ボタンのアクティブ、非アクティブ化
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RETURN], isVisible);
        // Button enable state follows visibility, so the return and record buttons take no taps
        // while the screen is hidden.
        nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_RECORD], isVisible);
    }

    /// <summary>
    /// 総獲得メダル数
    /// </summary>
    private void setTotalDecoration()
    {
        // メダルのアニメ
        short[,] param_medal = new short[,]
        {
		    { 2, 3},
		    { 0, 1},
        };
        // Start x 330 and fixed y 5 for every medal.
        int[] pos_medal = new int[]
        {
            330, 5,
        };
        // X steps: 40 after a tens medal, 12 between ones medals, 40 after the last ones medal of
        // the first total.
        int[] medal_rag = new int[]
        {
            40, 12, 40
        };

        // 総獲得メダル数
        int[] num = new int[]
        {
            (nsStronghold.ComArena.ArenaList == null) ? 0 : nsStronghold.ComArena.ArenaList.arenaUserInfo.arenaTotalDecoration1, (nsStronghold.ComArena.ArenaList == null) ? 0 : nsStronghold.ComArena.ArenaList.arenaUserInfo.arenaTotalDecoration2
        };

        //	数字画像
        int[] TROPHY00 = new int[]
        {
            174, 175, 176, 177, 178, 179, 180, 181, 182, 183
        };

        int x = 0;
        int work, work_m, work_y;
        int anm = 19;
        // pri walks the medal slots of mAnmList from eMEDAL_A (8), one slot per medal created.
        int pri = (int)eAnm.eMEDAL_A;

        //	獲得メダル数
        work = num[0];
        // A total is split into tens and ones: 23 gives work_m 2 and work_y 3, so one silver tens
        // medal and three gold medals.
        work_m = (int)(work / 10);
        work_y = (int)(work % 10);

        //	[10の位]のメダル
        x = pos_medal[0];
        // No tens medal is made for a total under 10; a negative total gives no medals at all,
        // because work_m is then not positive and the ones loop does not run.
        if (work_m > 0)
        {
            mAnmList[pri] = mFlashUI.SetData(1, nsARENA.arena_anm_data.AnmList, anm, true);

            //	10の位以上
            if (work_m > 1)
            {
                // Capped at 999 tens, the most that three digit slots can show.
                if (work_m > 999) work_m = 999;
                // Digits fill from slot 177: 7 shows in 177 only; 45 shows 4 and 5 in 177 and 178;
                // 123 shows 1, 2, 3 in 177, 178 and 179, with POSNAME_X (100) as the hundreds
                // divisor.
                if (work_m < 10)
                {
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 177, TROPHY00[work_m]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 178, -1);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 179, -1);
                }
                else if (work_m < POSNAME_X)
                {
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 177, TROPHY00[(int)(work_m / 10)]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 178, TROPHY00[work_m % 10]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 179, -1);
                }
                else
                {
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 177, TROPHY00[(int)(work_m / POSNAME_X)]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 178, TROPHY00[(int)(work_m / 10) % 10]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 179, TROPHY00[work_m % 10]);
                }
                // Slot 184 is shown with any digit overlay and blanked in the single-ten case.
                mFlashUI.ReplaceImageTex(mAnmList[pri], 184, 184);
            }
            //	10の位以下
            else
            {
                mFlashUI.ReplaceImageTex(mAnmList[pri], 179, -1);
                mFlashUI.ReplaceImageTex(mAnmList[pri], 178, -1);
                mFlashUI.ReplaceImageTex(mAnmList[pri], 177, -1);

                mFlashUI.ReplaceImageTex(mAnmList[pri], 184, -1);

            }
            // The silver tens medal is drawn at the running x with priority 8, then x advances 40;
            // for a total of 23 it sits at 330 and the ones start at 370.
            mFlashUI.SetPos(mAnmList[pri], x, pos_medal[1]);
            mFlashUI.PlayAnimeOnce(mAnmList[pri], param_medal[0, 1]);       //	銀
            mFlashUI.SetPri(mAnmList[pri], 8);

            x += medal_rag[0];

            pri++;
        }

        // One gold medal per unit: for 23 the three land at 370, 382 and 394, and after the last x
        // jumps 40 to 434 so the second total starts after a gap.
        for (int i = 0; i < work_y; ++i)
        {
            mAnmList[pri] = mFlashUI.SetData(1, nsARENA.arena_anm_data.AnmList, anm, true);
            mFlashUI.SetPos(mAnmList[pri], x, pos_medal[1]);
            mFlashUI.PlayAnimeOnce(mAnmList[pri], param_medal[0, 0]);   //	金
            mFlashUI.SetPri(mAnmList[pri], 7);

            if (i == (work_y - 1))
            {
                x += medal_rag[2];
            }
            else
            {
                x += medal_rag[1];
            }

            pri++;
        }

        //	2種類目のメダル
        work = num[1];
        work_m = (int)(work / 10);        // 10の位
        work_y = (int)(work % 10);        // 1の位

        //	[10の位]のメダル
        if (work_m > 0)
        {
            mAnmList[pri] = mFlashUI.SetData(1, nsARENA.arena_anm_data.AnmList, anm, true);

            //	10の位以上
            if (work_m > 1)
            {
                if (work_m > 999) work_m = 999;
                if (work_m < 10)
                {
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 174, TROPHY00[work_m]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 175, -1);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 176, -1);
                }
                else if (work_m < POSNAME_X)
                {
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 174, TROPHY00[(int)(work_m / 10)]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 175, TROPHY00[work_m % 10]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 176, -1);
                }
                else
                {
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 174, TROPHY00[(int)(work_m / POSNAME_X)]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 175, TROPHY00[(int)(work_m / 10) % 10]);
                    mFlashUI.ReplaceImageTex(mAnmList[pri], 176, TROPHY00[work_m % 10]);
                }
                mFlashUI.ReplaceImageTex(mAnmList[pri], 184, 184);
            }
            //	10の位以下
            else
            {
                mFlashUI.ReplaceImageTex(mAnmList[pri], 176, -1);
                mFlashUI.ReplaceImageTex(mAnmList[pri], 175, -1);
                mFlashUI.ReplaceImageTex(mAnmList[pri], 174, -1);

                mFlashUI.ReplaceImageTex(mAnmList[pri], 184, -1);

            }
            mFlashUI.SetPos(mAnmList[pri], x, pos_medal[1]);
            // Row 1 of param_medal selects frames 1 and 0 for the second total's silver and gold,
            // where row 0 used 3 and 2.
            mFlashUI.PlayAnimeOnce(mAnmList[pri], param_medal[1, 1]);       //	銀
            mFlashUI.SetPri(mAnmList[pri], 6);

            x += medal_rag[0];

            pri++;
        }

        // Every step here is 12, including after the last medal, since nothing is placed after the
        // second total.
        for (int i = 0; i < work_y; ++i)
        {
            mAnmList[pri] = mFlashUI.SetData(1, nsARENA.arena_anm_data.AnmList, anm, true);
            mFlashUI.SetPos(mAnmList[pri], x, pos_medal[1]);
            mFlashUI.PlayAnimeOnce(mAnmList[pri], param_medal[1, 0]);   //	金
            mFlashUI.SetPri(mAnmList[pri], 5);

            x += medal_rag[1];

            pri++;
        }
    }

    /// <summary>
    /// 各アリーナのパラメータをセットする
    /// </summary>
    public void setParamString()
    {
        //	リスト項目非表示
        for (int i = (int)eAnm.ANM_TROPHY00; i <= (int)eAnm.ANM_TROPHY03; ++i)
        {
            // The row frame animations are set hidden on every call, and nothing in this method
            // shows them again.
            mFlashUI.SetDrawFlag(mAnmList[i], false);
        }

        // The visible window runs from ScrollIndex up to but not including ScrollIndex + 4: with
        // ScrollIndex 2 and seven arenas, entries 2 to 5 land on rows 0 to 3.
        int start = mScrollUI.ScrollIndex;
        int end = start + 4;

        int count = 0;
        // A null or empty list shows only the fallback message, and no hit testing is done.
        if (nsStronghold.ComArena.ArenaList == null ||
            (nsStronghold.ComArena.ArenaList != null && nsStronghold.ComArena.ArenaList.arenaList == null) ||
            (nsStronghold.ComArena.ArenaList != null && nsStronghold.ComArena.ArenaList.arenaList != null && nsStronghold.ComArena.ArenaList.arenaList.Length == 0))
        {
            setNoArenaListView();
            return;
        }

        // count rises with i, so it equals the arena index, and dst is the row from 0 to 3 inside
        // the window.
        for (int i = 0; i < nsStronghold.ComArena.ArenaList.arenaList.Length; ++i)
        {
            // 4個のみ表示
            if (start <= count && count < end)
            {
                int dst = count - start;

                // アリーナデータ表示
                viewArena(dst, i);

                //	各データ押下
                if (mFlashUI.CheckClickHitPos(mAnmList[(int)eAnm.ANM_BASE], TOP_LIST_HIT[dst]) == enHitState.eHIT_TOUCH)
                {
                    // A tap is ignored while the global menu check is true; the break also stops
                    // drawing the remaining rows for this frame.
                    if (nsCommon.Common.ChkGMenu()) break;

                    //	アリーナのデータ
                    nsStronghold.ArenaFormatData_Top data = nsStronghold.ComArena.ArenaList.arenaList[i];

                    // Arenas in TOTAL (aggregating) state cannot be opened, and the tap is dropped
                    // with the same early break.
                    if (data.arenaStatus == (int)nsStronghold.ComArena.eStatus.TOTAL)
                    {
                        break;
                    }

                    //	アリーナ情報取得用ID
                    nsStronghold.ComArena.CurrentArenaId = (int)data.arenaId;

                    // For an arena flagged new, a read request for this id is sent first and then
                    // the new-status request.
                    if (data.arenaUserInfo.newFlag == 1)
                    {
                        //	ネット更新
                        nsStronghold.ComStronghold.NetMain.SendNetArenaRead(nsStronghold.ComArena.CurrentArenaId);
                        nsStronghold.ComStronghold.NetMain.SendNetArenaNew();
                    }

                    nsStronghold.ComStronghold.Sound.PlaySeOK();

                    nsCommon.ComDebugLog.Log("arenaData = " + data.arenaId);

                    //	次のシーケンス
                    nsStronghold.ComArena.changeNextSequence(nsStronghold.ComArena.eSequence.DETAIL);

                    // Detail is only queued, and its info request uses the CurrentArenaId just
                    // stored.
                    nsStronghold.ComStronghold.NetMain.SendNetArenaInfo(nsStronghold.ComArena.CurrentArenaId);
                    
                    //	アリーナリストのスクロールインデックス
                    nsStronghold.ComArena.ScrollIndex = mScrollUI.ScrollIndex;
                    // At most one row is opened per call.
                    break;
                }
            }
            count++;
        }
        return;
    }

    /// <summary>
    /// アリーナのリストが取得できなかったとき表示
    /// </summary>
    private void setNoArenaListView()
    {
        // Reuses the first name entry (row 0 of the name block), placed at x 170 and y 212, the
        // same y as the second list row's text.
        mMessage[0].SetDrawFlag(true);
        mMessage[0].SetMessage("現在開催されているバトルアリーナはありません", POSNAME_X + 70, 212);
        mMessage[0].SetMsgColor(255, 255, 255);
        mMessage[0].SetMsgAnchor(TextAnchor.UpperLeft);
        mMessage[0].SetDispSize(20);
    }

    /// <summary>
    /// アリーナ情報を表示
    /// </summary>
    private void viewArena(int _index, int _i)
    {
        // The NEW slot for this row is replaced with itself when newFlag is 1 and with -1
        // otherwise.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], ANM_NEW[_index], (nsStronghold.ComArena.ArenaList.arenaList[_i].arenaUserInfo.newFlag == 1) ? ANM_NEW[_index] : -1);
        // The colour index selects brown for names (0), white for periods (1) and light blue for
        // ranks (2).
        setArenaMsg(_index, nsStronghold.ComArena.ArenaList.arenaList[_i].arenaName, POSNAME_X, (int)eMsg.MSG_NAME, 0);
        setArenaMsg(_index, getPeriod(_i), POS_PERIOD_X, (int)eMsg.MSG_PERIOD, 1);
        setArenaMsg(_index, getRanking(_i), POS_RANK_X, (int)eMsg.MSG_RANK, 2);
        // Refreshes the joined/joinable counter, so it runs once for each visible row every frame.
        getJoinArenaNum();
    }

    /// <summary>
    /// アリーナメッセージ
    /// </summary>
    private void setArenaMsg(int index, string _str, int _x, int _param, int _colorIndex)
    {
        // num is the group size used at allocation, never less than the visible row count, so
        // index always stays under it.
        int num = mMessage.Length / (int)eMsg.MSG_NUM;
        // The kind picks the block and the row picks the entry inside it: with num 6, the period
        // text of row 2 is entry 2 + 6 * 1 = 8.
        int id = index + (num * _param);

        // Row text starts at y 154 and steps by 58: 154, 212, 270, 328.
        mMessage[id].SetMessage(_str, _x, 30 + 124 + (58 * index));
        mMessage[id].SetMsgAnchor(TextAnchor.UpperLeft);
        mMessage[id].SetDispSize(20);
        if (_colorIndex == 0)
        {
            mMessage[id].SetMsgColor(58, 36, 12);
        }
        else if (_colorIndex == 1)
        {
            mMessage[id].SetMsgColor(255, 255, 255);
        }
        else
        {
            mMessage[id].SetMsgColor(148, 190, 255);
        }

        mMessage[id].SetDrawFlag(true);
    }

    /// <summary>
    /// アリーナ開催時間取得
    /// </summary>
    private string getPeriod(int _index)
    {
        nsStronghold.ArenaFormatData_Top field = nsStronghold.ComArena.ArenaList.arenaList[_index];

        bool dispDateFlag = false;
        string dateStr = string.Empty;

        // アリーナ期間ステータスに合わせて文を変える
        nsMsgEnum.MsgEnumData.eMsgNum msgNum = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
        // Only START adds a date; a status outside these four keeps the COM_ARG message.
        switch (field.arenaStatus)
        {
            case (int)nsStronghold.ComArena.eStatus.OPEN:
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_AD_REGISTRATION_TIME;
                break;
            case (int)nsStronghold.ComArena.eStatus.START:
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_MAIN_PERIOD_TIME;
                dispDateFlag = true;
                break;
            case (int)nsStronghold.ComArena.eStatus.END:
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_PERIOD_TIME_END;
                break;
            case (int)nsStronghold.ComArena.eStatus.TOTAL:
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_AGGREGATE_TIME;
                break;
        }

        dateStr = nsCommon.Common.GetMessageLoader().GetMessage(msgNum);

        // For a started arena, openEdDate formatted by GetDateStringMMddHHmm is placed before the
        // message text.
        dateStr = (dispDateFlag) ? nsCommon.Common.GetDateStringMMddHHmm((int)field.openEdDate) + dateStr : dateStr;

        return dateStr;
    }

    /// <summary>
    /// アリーナランキング（順位）取得
    /// </summary>
    private string getRanking(int _index)
    {
        nsStronghold.ArenaFormatData_Top field = nsStronghold.ComArena.ArenaList.arenaList[_index];

        bool dispNumFlag = false;
        string rankStr = string.Empty;
        // アリーナ期間ステータスに合わせて文を変える
        nsMsgEnum.MsgEnumData.eMsgNum msgNum = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
        // Before the start only the entry state is shown; joinFlag is checked first, so a joined
        // player always sees registered even when joinQualification is 0 (requirements not met).
        if (field.arenaStatus == (int)nsStronghold.ComArena.eStatus.OPEN)
        {
            if (field.arenaUserInfo.joinFlag == 1)
            {
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_REGISTERED;
            }
            else if (field.arenaUserInfo.joinQualification == 0)
            {
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NO_REQUIREMENTS;
            }
            else
            {
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NOT_REGISTERED;
            }
        }
        else
        {
            // After the start a joined player sees the rank number before the rank text; a rank of
            // 0 becomes a full-width dash through getRankingString.
            if (field.arenaUserInfo.joinFlag == 1)
            {
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_MY_RANK;
                dispNumFlag = true;
            }
            else if (field.arenaUserInfo.joinQualification == 0)
            {
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NO_REQUIREMENTS;
            }
            else
            {
                msgNum = nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_NO_JOIN;
            }
        }

        string rank = nsStronghold.ComArena.getRankingString((int)field.arenaUserInfo.arenaRanking);
        rankStr = (dispNumFlag) ? rank + nsCommon.Common.GetMessageLoader().GetMessage(msgNum) : nsCommon.Common.GetMessageLoader().GetMessage(msgNum);

        return rankStr;
    }

    /// <summary>
    /// 参加済みのアリーナ数取得
    /// </summary>
    private void getJoinArenaNum()
    {
        // ArenaJoinNum is the limit, and ComArena.getJoinArenaNum counts joined arenas that are
        // neither ended nor aggregating.
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_DENOMINATOR], nsStronghold.ComArena.ArenaJoinNum);
        mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_MOLECULE], nsStronghold.ComArena.getJoinArenaNum());
        // The colour of the joined count follows the remaining room: limit 3 with 2 joined leaves
        // 1 and shows orange, 3 joined leaves 0 and shows red, and more room or a negative
        // difference stays white.
        if (nsStronghold.ComArena.ArenaJoinNum - nsStronghold.ComArena.getJoinArenaNum() == 1)
        {// オレンジ
            mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.SC_MOLECULE], 255, 165, 000);
        }
        else if (nsStronghold.ComArena.ArenaJoinNum - nsStronghold.ComArena.getJoinArenaNum() == 0)
        {// 赤
            mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.SC_MOLECULE], 210, 000, 000);
        }
        else
        {
            mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.SC_MOLECULE], 255, 255, 255);
        }
    }
};
