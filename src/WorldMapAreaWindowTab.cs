/// <summary>
/// Runs the row of up to four tabs in the world map area window, and each tab index owns one
/// FlashUI entry that the constructor creates. UpdateDisp clears the tab list and rebuilds it from
/// the next sequence, the area's battle status and the tutorial state through SetTab. UpdateTab
/// then chooses the selected tab, plays the slide animations and lays out the listed tabs from left
/// to right. A tab press reaches OnPushTab through the button registered in RegistButton. OnPushTab
/// sends the matching area request and changes the world map sequence. m_TabList and m_DispTabNum
/// are filled by SetTab and read by UpdateTab.
/// </summary>
public class WorldMapAreaWindowTab {
    /// <summary>
    /// Values other than TAB_NONE index m_Anm, m_TabList and the text image tables in RegistButton,
    /// and TAB_NUM (4) is their length. TAB_NONE (-1) marks an empty list slot or no selection.
    /// </summary>
    public enum eTabIdx {
        TAB_NONE = -1,
        TAB_INFO,
        TAB_DETAIL,
        TAB_RESULT,
        TAB_AREA_RANK,
        TAB_NUM,
    };

    /// <summary>
    /// Tab slot i is placed at x = TAB_POSX + i * TAB_OFSX and y = TAB_POSY. For example, slot 2
    /// lands at 124 + 2 * 98 = 320.
    /// </summary>
    const int TAB_POSX = (124);
    const int TAB_POSY = (50);
    const int TAB_OFSX = (98);

    /// <summary>
    /// SetEnableButton tests only the HIT bit (button enable) and the DRAW bit (drawing), so
    /// BTNBIT_REPLACE changes nothing there.
    /// </summary>
    public const ulong BTNBIT_HIT			= 1ul << 0;
    public const ulong BTNBIT_DRAW			= 1ul << 1;
    public const ulong BTNBIT_REPLACE		= 1ul << 2;
    public const ulong BTNBIT_HIT_DRAW		= BTNBIT_HIT | BTNBIT_DRAW;
    public const ulong BTNBIT_HIT_REPLACE	= BTNBIT_HIT | BTNBIT_REPLACE;
    public const ulong BTNBIT_ALL			= BTNBIT_HIT | BTNBIT_DRAW | BTNBIT_REPLACE;

    /// <summary>
    /// One FlashUI handle per eTabIdx value, indexed by (int)tab.
    /// </summary>
    private int[] m_Anm;
    private FlashUI m_RefFlaUI;
    /// <summary>
    /// Display order of the visible tabs. Slots fill from index 0 in SetTab call order, and unused
    /// slots hold TAB_NONE.
    /// </summary>
    private eTabIdx[] m_TabList;
    /// <summary>
    /// m_SelectTab is the tab to slide up next, and m_LastSelectTab is the tab that is currently
    /// up. UpdateTab slides the last one down before copying the selection into it.
    /// </summary>
    private eTabIdx m_SelectTab;
    private eTabIdx m_LastSelectTab;
    private int m_DispTabNum;
    /// <summary>
    /// Animation labels: index 0 is played for slide-down and index 1 for slide-up.
    /// </summary>
    private short[] m_TabLbl = new short[] { 0, 1 };

    //====================================================================
    /**
     * コンストラクタ
     */
    //--------------------------------------------------------------------
    public WorldMapAreaWindowTab()
    {
        // FlashUIデータ読み込み
        int i;
        int sectionCurPage = 7;
        string[] fileList = nsCAMP_MARCH.camp_march_anm_data.AnmList;
        int SEC_CAMP_TAB_IDX = 123;
        m_RefFlaUI = nsCommon.Common.RefFlashUI();
        // Both arrays are sized by TAB_NUM, so every tab has a FlashUI entry and a list slot from
        // the start.
        m_Anm = new int[(int)eTabIdx.TAB_NUM];
        m_TabList = new eTabIdx[(int)eTabIdx.TAB_NUM];

        for (i = 0; i < m_Anm.Length; i++)
        { // FlashUIの設定
            // m_Anm[i] must be set before the three calls below, because RegistButton,
            // SetEnableButton and SlideDownTab all read m_Anm[(int)hIdx].
            m_Anm[i] = m_RefFlaUI.SetData(sectionCurPage, fileList, SEC_CAMP_TAB_IDX, false);
            m_RefFlaUI.SetPri(m_Anm[i], TAB_OFSX);

            RegistButton((eTabIdx)i);   // ボタンの登録
            // Every tab starts with its button disabled and hidden, in the slid-down pose, and
            // without a list slot.
            SetEnableButton((eTabIdx)i, BTNBIT_ALL, false);
            SlideDownTab((eTabIdx)i);

            m_TabList[i] = eTabIdx.TAB_NONE;
        }

        m_SelectTab = eTabIdx.TAB_NONE;
        m_LastSelectTab = eTabIdx.TAB_NONE;
        fileList = null;
        m_DispTabNum = 0;
    }


    //====================================================================
    /**
     * 破棄
     * 
     */
    //--------------------------------------------------------------------
    public void OnDestroy()
    {
        // The null check and the nulling afterwards turn a second OnDestroy call into a no-op.
        if (m_Anm != null)
        {
            for (int i = 0; i < m_Anm.Length; i++)
            {
                m_RefFlaUI.ClearData(m_Anm[i]);
            }
            m_Anm = null;
        }
    }
    //====================================================================
    /**
	 * ボタンビットチェック
	 * 
	 * @param	hEnableBit	チェックするビット群
	 * @param	hCheckBit	チェックするビット
	 */
    //--------------------------------------------------------------------
    bool CheckButtonBit(ulong hEnableBit, ulong hCheckBit)
    {
        // Returns true when the two masks share any bit. For example, hEnableBit = BTNBIT_HIT_DRAW
        // (3) and hCheckBit = BTNBIT_HIT (1) give 3 & 1 = 1, so the result is true.
        if ((hEnableBit & hCheckBit) != 0)
        {
            return true;
        }
        return false;
    }

    //====================================================================
    /**
	 * タブを閉じる
	 */
    //--------------------------------------------------------------------
    public void CloseTab()
    {
        // Disables and slides down all four tabs. Selection is reset to TAB_NONE, so the next
        // UpdateTab plays no button sound.
        for (int i = 0; i < m_Anm.Length; i++)
        {
            SetEnableButton((eTabIdx)i, BTNBIT_ALL, false);
            SlideDownTab((eTabIdx)i);
        }

        m_SelectTab = eTabIdx.TAB_NONE;
        m_LastSelectTab = m_SelectTab;
    }

    //====================================================================
    /**
	 * スライド上
	 * 
	 * @param	hIdx	タブのインデックス
	 */
    //--------------------------------------------------------------------
    void SlideUpTab(eTabIdx hIdx)
    {
        // TAB_NONE is skipped here because -1 would index outside m_Anm.
        if (hIdx == eTabIdx.TAB_NONE)
        {
            return;
        }

        int fullIdx = m_Anm[(int)hIdx];
        m_RefFlaUI.PlayAnimeOnce(fullIdx, m_TabLbl[1]);
    }

    //====================================================================
    /**
	 * スライド下
	 * 
	 * @param	hIdx	タブのインデックス
	 */
    //--------------------------------------------------------------------
    void SlideDownTab(eTabIdx hIdx)
    {
        // TAB_NONE is skipped for the same indexing reason, which lets UpdateTab pass
        // m_LastSelectTab before anything has been selected.
        if (hIdx == eTabIdx.TAB_NONE)
        {
            return;
        }

        int fullIdx = m_Anm[(int)hIdx];
        m_RefFlaUI.PlayAnimeOnce(fullIdx, m_TabLbl[0]);
    }


    //====================================================================
    /**
	 * ボタンの有効化できるか
	 * 
	 * @param	hIdx		制御するタブのインデックス
	 * @param	hEnableBit	可能になるビットデータ
	 * @param	hFlag		切り替えるフラグ
	 */
    //--------------------------------------------------------------------
    void SetEnableButton(eTabIdx hIdx, ulong hEnableBit, bool hFlag)
    {
        if (hIdx == eTabIdx.TAB_NONE)
        {
            return;
        }

        int fullIdx = m_Anm[(int)hIdx];
        // The same button section number that RegistButton registered, so this toggles the button
        // added there.
        int SEC_TAB_BTN = 1951;

        // The HIT bit toggles the registered button and the DRAW bit toggles drawing of the whole
        // FlashUI entry. Each is applied only when present in hEnableBit.
        if (CheckButtonBit(BTNBIT_HIT, hEnableBit))
        {
            ComWorldMap.Button.SetButtonEnable(fullIdx, SEC_TAB_BTN, hFlag);
        }
        if (CheckButtonBit(BTNBIT_DRAW, hEnableBit))
        {
            m_RefFlaUI.SetDrawFlag(fullIdx, hFlag);
        }
    }

    //====================================================================
    /**
	 * タブをセットする
	 * 
	 * @param	hIdx	セットする情報
	 * @param	hBit	状態のビット
	 * @param	hFlag	切り替えるフラグ
	 */
    //--------------------------------------------------------------------
    void SetTab(eTabIdx hIdx, ulong hBit, bool hFlag)
    {
        int i;

        // Enabling happens every time, even for a tab that is already listed, so repeated calls
        // still refresh its button and drawing.
        SetEnableButton(hIdx, hBit, hFlag);

        //作成済みであればセットしない
        for (i = 0; i < (int)eTabIdx.TAB_NUM; i++)
        {
            // A tab already in the list is not added twice, which keeps m_DispTabNum equal to the
            // number of distinct listed tabs.
            if (m_TabList[i] == hIdx)
            {
                return;
            }
        }

        for (i = 0; i < (int)eTabIdx.TAB_NUM; i++)
        {
            if (m_TabList[i] != eTabIdx.TAB_NONE)
            {
                continue;
            }

            // Takes the first free slot. For example, SetTab(INFO) then SetTab(DETAIL) gives slots
            // [INFO, DETAIL, NONE, NONE] and m_DispTabNum 2.
            m_TabList[i] = hIdx;
            m_DispTabNum++;
            break;
        }
    }

    //====================================================================
    /**
	 *  ボタン表示更新処理.
	 */
    //--------------------------------------------------------------------
    void UpdateButtonDisp()
    {
        // 調査中以外であれば
        if (ComWorldMap.NextSeq != ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY)
        {
            // No tabs are added while the next sequence is the survey area detail.
            nsWorldMapNet.eWorldMapAreaStatus areaStatus = (nsWorldMapNet.eWorldMapAreaStatus)ComWorldMap.NetGetAreaInfo.status;

            // エリアの状態毎に可能な表示
            if (areaStatus == nsWorldMapNet.eWorldMapAreaStatus.IN_BTL)
            {
                SetTab(eTabIdx.TAB_INFO, BTNBIT_HIT | BTNBIT_DRAW, true);
                SetTab(eTabIdx.TAB_DETAIL, BTNBIT_HIT | BTNBIT_DRAW, true);
                // チュートリアルが終わっていたら順位情報を出す
                if (nsCommon.ComTutorial.ChkTutoEnd())
                {
                    SetTab(eTabIdx.TAB_AREA_RANK, BTNBIT_ALL, true);
                }
            }
            else if (ComWorldMap.IsAggregating() == false)
            {
                if (areaStatus == nsWorldMapNet.eWorldMapAreaStatus.END_BTL)
                {
                    SetTab(eTabIdx.TAB_INFO, BTNBIT_HIT | BTNBIT_DRAW, true);
                    SetTab(eTabIdx.TAB_RESULT, BTNBIT_HIT | BTNBIT_DRAW, true);
                    // チュートリアルが終わっていたら順位情報を出す
                    if (nsCommon.ComTutorial.ChkTutoEnd())
                    {
                        SetTab(eTabIdx.TAB_AREA_RANK, BTNBIT_ALL, true);
                    }
                }
            }
        }
    }

    //====================================================================
    /**
	 *  ボタン表示更新処理.
	 */
    //--------------------------------------------------------------------
    void UpdateTutorialButtonDisp()
    {
        // During the tutorial, only the info tab is offered, and only for the tutorial battle
        // area.
        if (ComWorldMap.Tutorial.IsTutorialBattleArea(ComWorldMap.LastSelectAreaNo))
        {
            SetTab(eTabIdx.TAB_INFO, BTNBIT_HIT | BTNBIT_DRAW, true);
        }
    }

    //====================================================================
    /**
	 * タブ更新
	 */
    //--------------------------------------------------------------------
    void UpdateTab()
    {
        // シーケンス毎にタブの表示が変わる場合
        if (ComWorldMap.PrevSeq == ComWorldMap.eSeq.MAIN)
        {
            m_SelectTab = eTabIdx.TAB_INFO;
        }
        else if (ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RANKING ||
                 ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RANK_FROM_DIVISION||
                 ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RANK_FROM_PROFILE)
        {
            m_SelectTab = eTabIdx.TAB_AREA_RANK;
        }

        // Down comes before up, so reselecting the same tab ends in the slid-up pose.
        SlideDownTab(m_LastSelectTab);
        SlideUpTab(m_SelectTab);

        // The sound plays only when a tab was already up, so the first opening after CloseTab or
        // construction is silent.
        if (m_LastSelectTab != eTabIdx.TAB_NONE)
        {
            nsStronghold.ComStronghold.Sound.PlaySeButton();
        }
        m_LastSelectTab = m_SelectTab;

        int dispX = 0;
        int dispY = 0;
        int i = 0;

        // 表示位置の調整
        for (i = 0; i < m_DispTabNum; i++)
        {
            dispX = TAB_POSX + (i * TAB_OFSX);
            // dispY holds the FlashUI handle of the tab in slot i, not a coordinate.
            dispY = m_Anm[(int)m_TabList[i]];
            m_RefFlaUI.SetPos(dispY, dispX, TAB_POSY);
        }
    }

    //====================================================================
    /**
     * 表示更新
     */
    //--------------------------------------------------------------------
    public void UpdateDisp()
    {
        int i;
        // Every call starts from zero tabs, and the steps below add back only the tabs valid for
        // the current state.
        m_DispTabNum = 0;
        // 設定しているタブをすべて初期化
        for (i = 0; i < (int)eTabIdx.TAB_NUM; i++)
        {
            SetEnableButton((eTabIdx)i, BTNBIT_ALL, false);
            m_TabList[i] = eTabIdx.TAB_NONE;
        }

        // エリア情報がなければ
        if (ComWorldMap.NetGetAreaInfo == null)
        {
            // Without area info, all tabs stay disabled and hidden, but no slide animation is
            // played.
            return;
        }

        // 表示されないタブの場合
        if (ComWorldMap.NextSeq == ComWorldMap.eSeq.MAIN ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.MAIN_FROM_AREA_SURVEY_MAIL ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.ALL_RANK_FROM_DIVISION ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RESULT_FROM_REPORT_MAIL ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.BATTLE_RECORD ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.BATTLE_RECORD_FROM_ALL_RANK ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.NEWBATTLE_DIALOG ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_ALL_RANKING ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_MAIL_REPORT ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_PROFILE ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_SURVEY_MAIL ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_BATTLE ||
            ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_DECK_EDIT) {
            // These sequences show no tabs, so the tabs are slid down and the selection is
            // cleared.
            CloseTab();
            return;
        }

        // チュートリアル後であれば
        if ((int)ComWorldMap.GetTutoBattle1State() > (int)WorldMapTutorial.eTutoBattle1Result.INTRUCTION)
        {
            // ボタン表示を更新する
            this.UpdateButtonDisp();
        }
        else
        {
            // チュートリアルのボタン表示を更新する
            this.UpdateTutorialButtonDisp();
        }

        // タブを更新する.
        this.UpdateTab();
    }


    //====================================================================
    /*
     *  コールバック関数
     */
    //--------------------------------------------------------------------
    /// ボタン押下時の処理
    void OnPushTab(int hIndex)
    {
        // hIndex is the (int)eTabIdx given to AddButtonIndex in RegistButton. The selection is
        // stored here, but the slide and sound happen later in UpdateTab.
        m_SelectTab = (eTabIdx)hIndex;

        // Pressing the tab that is already up does nothing.
        if (m_SelectTab == m_LastSelectTab)
        {
            return;
        }

        // Each tab requests its data for the last selected area and switches sequence without a
        // fade. The rank tab changes sequence only and sends no request.
        if ((int)m_SelectTab == (int)eTabIdx.TAB_INFO)
        {
            // エリア詳細からエリア情報取得
            ComWorldMap.NetMain.SendReqGetAreaInfo(ComWorldMap.GetLastSelectNetAreaId());

            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_INFO, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
        }
        else if (m_SelectTab == eTabIdx.TAB_DETAIL)
        {
            ComWorldMap.NetMain.SendReqGetAreaInfoDetail(ComWorldMap.GetLastSelectNetAreaId());

            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_DETAIL, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
        }
        else if (m_SelectTab == eTabIdx.TAB_RESULT)
        {
            ComWorldMap.NetMain.SendReqGetAreaBattleResult(ComWorldMap.GetLastSelectNetAreaId());

            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_RESULT, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
        }
        else
        {
            ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_RANKING, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
        }
    }

    //====================================================================
    /**
	 * ボタンの初期化
	 * 
	 * @param	hIdx	初期化するボタンのインデックス
	 */
    //--------------------------------------------------------------------
    void RegistButton(eTabIdx hIdx)
    {
        int SEC_TEXT = 1955;
        int SEC_TEXT_SHD = 1954;

        int SEC_TAB_BTN			= 1951;
        // Both tables are indexed by eTabIdx, so their four entries must stay in the order info,
        // detail, result, rank.
        int[] TEXT_IMG_ID = new int[] { 1955,			// 作戦会議
						                  1953,			// 全体状況
						                  1948,			// 戦闘結果
						                  1950	};	// 順位状況		
        int[] TEXT_SHD_IMG_ID = new int[] { 1954,		// 作戦会議
						                      1952,		// 全体状況
						                      1956,		// 戦闘結果
						                      1949};	// 順位状況

        int fullIdx;

        // Reads the entry the constructor created for this tab, so it must be called after
        // m_Anm[hIdx] is set.
        fullIdx = m_Anm[(int)hIdx];

        // ボタン設定
        ComWorldMap.Button.AddButtonIndex(fullIdx, SEC_TAB_BTN, new ButtonUI.ButtonIndexDelegate(OnPushTab), (int)hIdx);
        // The text and its shadow are swapped to this tab's images, so all four tabs can share one
        // FlashUI source.
        m_RefFlaUI.ReplaceImageTex(fullIdx, SEC_TEXT  , TEXT_IMG_ID[(int)hIdx]);
        m_RefFlaUI.ReplaceImageTex(fullIdx, SEC_TEXT_SHD , TEXT_SHD_IMG_ID[(int)hIdx]);
    }
}
