/*
 * Shows a paged division ranking: five rows per page, each with a medal, a fame icon, a rank
 * number, points, a recruiting icon and a clickable division name, plus the current page, the page
 * count and the total entry count. Start builds the Flash animations and score slots and works out
 * the page count from the ranking total. It then either registers the buttons and fills the first
 * page or hides every row. Rows are read from ComDivision.NetGetDivisionRanking.rankingList: odd
 * pages use entries 0–4 and even pages entries 5–9, so the arrow handlers either redraw from the
 * loaded list or send a page request. OnNetRecvComplete handles replies, using m_SendType to
 * decide whether the page number was already set or must come from a searched rank, then redraws
 * through UpdateItem.
 */
using System;
using UnityEngine;
using nsCommon;
using nsStronghold;
using nsDivision;
using nsFORMATION_COMBTN;
using nsMenu;
using nsCAMP_RANKING;
using nsCOMMON;
using nsCOMMON_TROPHY;

/// <summary>
/// Relies on members inherited from DivisionMenuBase (m_Anm, m_Score, m_RefFlaUI, m_ButtonUI,
/// m_GuiSkin, m_GuiButtonHeight) and overrides its Start, OnUpdate, OnGUIUpdate and network
/// callbacks.
/// </summary>
public class DivisionRanking : DivisionMenuBase
{
    /// <summary>
    /// Slots of m_Anm. Start uses each value as an index into its five-entry setup arrays, so the
    /// member order here must match the order of those arrays. NUM sizes m_Anm.
    /// </summary>
    enum eAnmNo
    {
        BG = (int)eANM_ROOT.BG,
        BG2 = (int)eANM_ROOT.BG2,
        BASE = (int)eANM_ROOT.NOMAL,
        WINDOW,
        MEDAL,
        NUM
    };

    /// <summary>
    /// Score draw ids for the rank number of each of the five rows, indexed by row. InitializeScore
    /// binds one score handle to each.
    /// </summary>
    private int[] m_RankDot = {
                                    (int)FLASH_SCORE_DRAW_NO.RANK_1_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.RANK_2_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.RANK_3_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.RANK_4_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.RANK_5_DOT
                                };
    /// <summary>
    /// Same per-row layout as m_RankDot, for the points column.
    /// </summary>
    private int[] m_FameDot = {
                                    (int)FLASH_SCORE_DRAW_NO.FAME_1_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.FAME_2_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.FAME_3_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.FAME_4_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.FAME_5_DOT
                                 };
    /// <summary>
    /// Index 0 is the current-page number and index 1 the page count. They map onto
    /// eScoreNo.PAGE_ST and PAGE_ED.
    /// </summary>
    private int[] m_PageDot = {
                                    (int)FLASH_SCORE_DRAW_NO.PAGE_NOW_NO_DOT,
                                    (int)FLASH_SCORE_DRAW_NO.PAGE_MAX_NO_DOT
                                  };

    /// <summary>
    /// Slots of m_Score: 0–4 hold the rank per row, 5–9 the points per row, 10 the current page, 11
    /// the page count and 12 the ranking total. NUM (13) sizes the array. Row code adds the row
    /// index to RANK_ST or FAME_ST.
    /// </summary>
    enum eScoreNo
    {
        RANK_ST = 0,
        RANK_ED = 4,
        FAME_ST = 5,
        FAME_ED = 9,
        PAGE_ST = 10,
        PAGE_ED = 11,
        RANK_TOTAL = 12,
        NUM
    };

    /// <summary>
    /// Left edge of the division-name buttons drawn in OnGUIUpdate. Being public, it can be set
    /// from outside the class.
    /// </summary>
    public int m_RankNamePosX = 0;
    /// <summary>
    /// Spacing passed to SetScoreSpaceSize for the row numbers and the page numbers.
    /// </summary>
    private const int SCORE_SPACE = 13;
    /// <summary>
    /// Rows per page. It is also the divisor for the page count and the row offset used in
    /// GetPageDispNum.
    /// </summary>
    private const int DISP_MAX = 5;
    /// <summary>
    /// Holds the row being drawn in OnGUIUpdate; Start clears it.
    /// </summary>
    private DivisionRankingData m_RefRankingData = null;

    /// <summary>
    /// Records what the last ranking request was for. OnNetRecvComplete keeps m_PageNo for PAGE and
    /// derives it from the returned rank for any other type.
    /// </summary>
    private enum eSendType
    {
        NONE = 0,
        RANK,
        PAGE,
        SEARCH_RNK,
        SEARCH_NAME
    };
    private eSendType m_SendType = eSendType.NONE;

    /// <summary>
    /// Offset of the current page's first row in rankingList: 0 on odd pages, 5 on even pages.
    /// </summary>
    int m_StartIdx = 0;
    /// <summary>
    /// m_PageNum is the number of five-row pages and m_PageNo the 1-based current page. m_DispNum
    /// is the number of filled rows on the current page (0–5), and m_RankingTotalNum is the
    /// server's total entry count.
    /// </summary>
    int m_PageNum = 0;
    int m_PageNo = 0;
    int m_DispNum = 0;
    int m_RankingTotalNum = 0;

    protected override void Start()
    {
        int[] _aAnmID =  { 
                            (int)FLASH_ANM_DRAW_NO.COMMON, 
                            (int)FLASH_ANM_DRAW_NO.COMMON2,
                            (int)FLASH_ANM_DRAW_NO.DIVRAK_BASE, 
                            (int)FLASH_ANM_DRAW_NO.DIVRAK_WIN,
                            (int)FLASH_ANM_DRAW_NO.DIVRAK_MEDAL 
                        };
        int[] _aTexID =  { 
                            (int)TEXTURE_ID.COMMON,
                            143, 
                            (int)TEXTURE_ID.CAMP_RANKING,
                            (int)TEXTURE_ID.CAMP_RANKING, 
                            (int)TEXTURE_ID.COMMON_TROPHY
                        };
        string[][] _aAnmNameList = 
                                    { 
                                        common_anm_data.AnmList, 
                                        common_anm_data.AnmList, 
                                        camp_ranking_anm_data.AnmList, 
                                        camp_ranking_anm_data.AnmList, 
                                        common_trophy_anm_data.AnmList 
                                    };
        int _replaceImageId = (int)FLASH_TEX_DRAW_NO.COMMON_TITLE_BG_TITLE_DEECHANGE;
        int _replaceSrcImageId = (int)FLASH_TEX_DRAW_NO.COMMON_TITLE_BG_TITLE_DEE;
        
        // Both handle arrays must exist before any setup below, since every later step reads m_Anm
        // or m_Score by slot.
        m_Anm = new int[(int)eAnmNo.NUM];
        m_Score = new int[(int)eScoreNo.NUM];
        m_StartIdx = 0;

        // WINDOW is skipped here because InitializeRankingWindow creates it separately with
        // SetData2 and an open animation. The other slots are created and left stopped.
        for (int _idx = 0; _idx < (int)eAnmNo.NUM; ++_idx)
        {
            if ((eAnmNo)_idx == eAnmNo.WINDOW) 
            { 
                continue; 
            }
            m_Anm[_idx] = m_RefFlaUI.SetData(_aAnmID[_idx], _aAnmNameList[_idx], _aTexID[_idx]);
            m_RefFlaUI.StopAnime(m_Anm[_idx]);
        }

        InitializeRankingWindow();
        // Replaces the base animation's COMMON_TITLE_BG_TITLE_DEECHANGE image with the
        // COMMON_TITLE_BG_TITLE_DEE image.
        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BASE], _replaceImageId, _replaceSrcImageId);

        m_DispNum       = 0;
        // Restores the page saved when the player last opened a division from this list.
        // UpdateItem later passes it through Common.Range with the bounds 1 and m_PageNum.
        m_PageNo        = ComDivision.DivLastInfo.m_DivisionRankingPageNo;
        m_RankingTotalNum = 0;
        // With no ranking data loaded the total stays 0, which leads to the no-ranking layout
        // below.
        if (ComDivision.NetGetDivisionRanking != null)
        {
            m_RankingTotalNum = ComDivision.NetGetDivisionRanking.totalNum;
        }

        // Ceiling division by DISP_MAX: 12 entries give 12/5 = 2, plus 1 for the remainder, so 3
        // pages. 10 entries give exactly 2.
        m_PageNum       = m_RankingTotalNum / DISP_MAX + ((m_RankingTotalNum % DISP_MAX) > 0 ? 1 : 0);

        // Must run after m_PageNum is known, because it writes the page count into PAGE_ED. It
        // must also run before UpdateItem, which fills the score handles created here.
        InitializeScore();

        // Buttons are registered only when there is at least one page. With zero entries no
        // buttons exist, and every row, number and arrow is hidden instead.
        if(m_PageNum > 0)
        {
            RegistButton();        
            UpdateItem();
        }
        else
        {
            InitializeNoRanking();
        }

        // Runs in both branches and hides the rank-list change image on the base animation.
        HideRankListChangeButton();

        m_GuiSkin.label.normal.textColor = new Color32( 62, 39, 11, 255 );
        // With NONE pending, a ranking reply counts as non-PAGE, so its page is taken from the
        // returned rank.
        m_SendType = eSendType.NONE;
        m_RefRankingData = null;
    }

    private void InitializeRankingWindow()
    {
        // Builds the window with SetData2, mapping source ids 0–4 each to destination 149, then
        // plays its OPEN_IN animation once. Start stores the result in the WINDOW slot that its
        // setup loop skips.
        int _AnmID      = (int)FLASH_ANM_DRAW_NO.DIVRAK_WIN;
        int _TexID      = (int)TEXTURE_ID.CAMP_RANKING;
        string[] _aAnmNameList = camp_ranking_anm_data.AnmList;
        int _PartsNo    = (int)eAnmNo.WINDOW;
        int[] _aSrcID   = { 0, 1, 2, 3, 4 };
        int[] _aDstID   = { 149, 149, 149, 149, 149 };

        m_Anm[_PartsNo] = m_RefFlaUI.SetData2(_AnmID, _aAnmNameList, _TexID, _aSrcID, _aDstID, true);
        m_RefFlaUI.PlayAnimeOnce(m_Anm[_PartsNo], (short)PLAY_NO.OPEN_IN);
    }

    private void HideRankListChangeButton()
    {
        // Replacing the image with INVALID hides it on the base animation.
        int _ImageNo    = (int)FLASH_TEX_DRAW_NO.DIVRANK_PANEL_BTN_RANK_MIDLE_HIDE;
        int _AnmID      = m_Anm[(int)eAnmNo.BASE];
        m_RefFlaUI.ReplaceImageTex(_AnmID, _ImageNo, (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
    }

    public override void OnReturnButton()
    {
        // Leaves for the previous menu with a fade out and in.
        SetNextSequence(ComDivision.eDivSeq.PREV_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
    }

    private void InitializeNoRanking()
    {
        int     _hWindowAnmID   = m_Anm[(int)eAnmNo.WINDOW];
        int     _AnmID          = m_Anm[(int)eAnmNo.MEDAL];
        short   _i              = 0;
        int[]   _aMdlImageNo    = {
                                    (int)FLASH_TEX_DRAW_NO.RANK1_Z,
                                    (int)FLASH_TEX_DRAW_NO.RANK2_Z,
                                    (int)FLASH_TEX_DRAW_NO.RANK3_Z,
                                    (int)FLASH_TEX_DRAW_NO.RANK4_Z,
                                    (int)FLASH_TEX_DRAW_NO.RANK5_Z
                                };

        int[]   _aRecruitIconID = {
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_1,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_2,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_3,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_4,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_5
                                  };
        int[]   _aPageArrowID   = {
                                    (int)FLASH_TEX_DRAW_NO.RANK_PAGE_UP,
                                    (int)FLASH_TEX_DRAW_NO.RANK_PAGE_DOWN
                                  };
        int[]   _aRankIconID    = {
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_1,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_2,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_3,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_4,
                                    (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_5
                                };

        // Used when the ranking is empty, so all five rows are cleared: medal, recruiting icon and
        // fame icon images go to INVALID, and the rank and points numbers stop drawing. The fame
        // icon uses ReplaceImageOtherTex with the row index as its last argument, the same form
        // UpdateFameIconDisp uses.
        for (_i = 0; _i < 5; ++_i)
        {
            m_RefFlaUI.ReplaceImageTex(_AnmID, _aMdlImageNo[_i], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
            m_RefFlaUI.ReplaceImageTex(_hWindowAnmID, _aRecruitIconID[_i], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
            m_RefFlaUI.ReplaceImageOtherTex(_hWindowAnmID, _aRankIconID[_i], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID, (int)_i);

            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.RANK_ST + _i], false);
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.FAME_ST + _i], false);
        }

        _hWindowAnmID = m_Anm[(int) eAnmNo.BASE];
        // Only the arrow images are hidden. No arrow buttons exist, because RegistButton is not
        // called on this path.
        for (_i = 0; _i < 2; ++_i)
        {
            m_RefFlaUI.ReplaceImageTex(_hWindowAnmID, _aPageArrowID[_i], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
        }
    }

    private void InitializeRankingTotalScoreDisp()
    {
        // Sets up the total-entries number on the base animation: right aligned, SPACE_NINE
        // spacing, no fixed digits, showing m_RankingTotalNum. The RANK_TOTAL_DOT image becomes
        // RANK_TOTAL_TEN and the RANK_TOTAL_NUM image is hidden.
        int     _AnmID          = m_Anm[(int)eAnmNo.BASE];
        int     _ScoreID        = (int)FLASH_SCORE_DRAW_NO.RANK_TOTAL_NUM;
        int[]   _aImageNo       = { (int)FLASH_TEX_DRAW_NO.RANK_TOTAL_DOT, (int)FLASH_TEX_DRAW_NO.RANK_TOTAL_NUM };
        int     _ImageNo1       = (int)FLASH_TEX_DRAW_NO.RANK_TOTAL_TEN;

        m_Score[(int)eScoreNo.RANK_TOTAL] = m_RefFlaUI.SetScoreData(_AnmID, _ScoreID, 0);
        int _hScore = m_Score[(int)eScoreNo.RANK_TOTAL];

        m_RefFlaUI.ReplaceImageTex(_AnmID, _aImageNo[0], _ImageNo1);
        m_RefFlaUI.ReplaceImageTex(_AnmID, _aImageNo[1], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);

        m_RefFlaUI.SetScoreDigitsFix(_hScore, 0);
        m_RefFlaUI.SetScoreSide(_hScore, (int)FlashUI.eFormatType.RIGHT);
        m_RefFlaUI.SetScoreSpaceSize(_hScore, (int)FlashUI.eFormatType.SPACE_NINE);
        m_RefFlaUI.SetScoreNumber(_hScore, m_RankingTotalNum);
    }

    private void InitializeScore()
    {
        int _col = 0;
        int _i = 0;

        int _hWindowAnmID     = m_Anm[(int)eAnmNo.WINDOW];
        for (_i = 0; _i < DISP_MAX; ++_i)
        {
            // Creates one rank handle and one points handle per row on the window animation, right
            // aligned and hidden until UpdateRankDisp and UpdateTotalFameDisp fill them.
            m_Score[(int)eScoreNo.RANK_ST + _i]  = m_RefFlaUI.SetScoreData(_hWindowAnmID, m_RankDot[_i], 0);
            m_Score[(int)eScoreNo.FAME_ST + _i]  = m_RefFlaUI.SetScoreData(_hWindowAnmID, m_FameDot[_i], 0);
            m_RefFlaUI.SetScoreSpaceSize(m_Score[(int)eScoreNo.RANK_ST + _i], SCORE_SPACE);
            m_RefFlaUI.SetScoreSpaceSize(m_Score[(int)eScoreNo.FAME_ST + _i], SCORE_SPACE);
            m_RefFlaUI.SetScoreSide(m_Score[(int)eScoreNo.RANK_ST + _i], (int)FlashUI.eFormatType.RIGHT);
            m_RefFlaUI.SetScoreSide(m_Score[(int)eScoreNo.FAME_ST + _i], (int)FlashUI.eFormatType.RIGHT);
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.RANK_ST + _i], false);
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.FAME_ST + _i], false);
        }

        // ページ
        _col = (int)eAnmNo.BASE;
        _hWindowAnmID     = m_Anm[_col];
        // Current page (index 0) and page count (index 1) on the base animation, each with four
        // fixed digits.
        for (_i = 0; _i < 2; ++_i)
        {
            m_Score[(int)eScoreNo.PAGE_ST + _i]    = m_RefFlaUI.SetScoreData(_hWindowAnmID, m_PageDot[_i], 0);
            m_RefFlaUI.SetScoreDigitsFix(m_Score[(int)eScoreNo.PAGE_ST + _i], (int)FlashUI.eFormatType.DIGITS_FOUR);
            m_RefFlaUI.SetScoreSpaceSize(m_Score[(int)eScoreNo.PAGE_ST + _i], SCORE_SPACE);
        }

        // The page count is written once here. Only the current page changes later, in
        // UpdatePageNoDisp.
        m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.PAGE_ED], m_PageNum);

        // ランク数
        InitializeRankingTotalScoreDisp();
        return;
    }

    private int GetFameRankIconReplaceDstImageId(Int16 hFameRank, nsCommon.eNationality hCountry)
    {
        // Icons come from one 29-entry table, indexed by rank category plus an offset: 0 when the
        // entry's country matches the player's nationality, 14 otherwise.
        int _DefaultOffsetId = 0;
        if (ComUser.ComUserGetNationality() != hCountry) { _DefaultOffsetId = 14; }
        
        // Indices 0 and 1 both map to RANK_01. For example, category 3 of the player's own
        // nationality reads index 3 (RANK_03), while the same category from another country reads
        // index 17 (RANK_17).
        int[]      _aRankingDefaultIconID = {
                                                (int)FLASH_TEX_DRAW_NO.RANK_01,
                                                (int)FLASH_TEX_DRAW_NO.RANK_01,
                                                (int)FLASH_TEX_DRAW_NO.RANK_02,
                                                (int)FLASH_TEX_DRAW_NO.RANK_03,
                                                (int)FLASH_TEX_DRAW_NO.RANK_04,
                                                (int)FLASH_TEX_DRAW_NO.RANK_05,
                                                (int)FLASH_TEX_DRAW_NO.RANK_06,
                                                (int)FLASH_TEX_DRAW_NO.RANK_07,
                                                (int)FLASH_TEX_DRAW_NO.RANK_08,
                                                (int)FLASH_TEX_DRAW_NO.RANK_09,
                                                (int)FLASH_TEX_DRAW_NO.RANK_10,
                                                (int)FLASH_TEX_DRAW_NO.RANK_11,
                                                (int)FLASH_TEX_DRAW_NO.RANK_12,
                                                (int)FLASH_TEX_DRAW_NO.RANK_13,
                                                (int)FLASH_TEX_DRAW_NO.RANK_14,
                                                (int)FLASH_TEX_DRAW_NO.RANK_15,
                                                (int)FLASH_TEX_DRAW_NO.RANK_16,
                                                (int)FLASH_TEX_DRAW_NO.RANK_17,
                                                (int)FLASH_TEX_DRAW_NO.RANK_18,
                                                (int)FLASH_TEX_DRAW_NO.RANK_19,
                                                (int)FLASH_TEX_DRAW_NO.RANK_20,
                                                (int)FLASH_TEX_DRAW_NO.RANK_21,
                                                (int)FLASH_TEX_DRAW_NO.RANK_22,
                                                (int)FLASH_TEX_DRAW_NO.RANK_23,
                                                (int)FLASH_TEX_DRAW_NO.RANK_24,
                                                (int)FLASH_TEX_DRAW_NO.RANK_25,
                                                (int)FLASH_TEX_DRAW_NO.RANK_26,
                                                (int)FLASH_TEX_DRAW_NO.RANK_27,
                                                (int)FLASH_TEX_DRAW_NO.RANK_28
                                            };

        return _aRankingDefaultIconID[hFameRank + _DefaultOffsetId];

    }

    private void UpdateItem()
    {
        // Nothing is drawn when there are no pages, so the range call below never gets an upper
        // bound below 1.
        if(m_PageNum < 1){ return; }

        // m_PageNo may come from a saved value, a search or an arrow press, so it goes through
        // Common.Range with the bounds 1 and m_PageNum before use.
        m_PageNo = Common.Range(m_PageNo, 1, m_PageNum);
        // Odd pages read rankingList from index 0 and even pages from index 5. For example, page 3
        // uses entries 0–4 and page 4 uses entries 5–9.
        m_StartIdx = (((m_PageNo % 2) == 0) ? 5 : 0);
        // The row updates below all read m_StartIdx and m_DispNum, so both must be set before
        // them.
        m_DispNum = GetPageDispNum(m_PageNo);

        // ページ送り
        UpdatePageArrowDisp();

        // メダル
        UpdateMedalDisp();

        // フェイム
        UpdateFameIconDisp();

        // ランク
        UpdateRankDisp();

        // フェイム
        UpdateTotalFameDisp();

        // ページ
        UpdatePageNoDisp();

        // 勧誘中
        UpdateRecruitingIconDisp();
    }

    private int GetPageDispNum(int hPageNo)
    {
        // Returns the entries remaining from the start of the page, limited to 0..5. With 12
        // entries, page 1 gives 12, clamped to 5; page 3 gives 12 − 10 = 2; a page past the end
        // gives a negative value, clamped to 0.
        int _ret = m_RankingTotalNum - ((hPageNo - 1) * DISP_MAX);
        _ret = Common.Clamp(_ret, 0, DISP_MAX);

        return _ret;
    }

    private void SetUpArrowEnable(bool hEnable)
    {
        // Turns the up-arrow button on or off and shows its image, or replaces the image with
        // INVALID to hide it. SetDownArrowEnable does the same for the down arrow.
        int _AnmID = m_Anm[(int)eAnmNo.BASE];
        int _BtnID = (int)FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO.BUTTON_UPARROW;
        int _ImageNo = (int)FLASH_TEX_DRAW_NO.RANK_PAGE_UP;
        int _ReplaceImage = (hEnable ? _ImageNo : (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
        m_ButtonUI.SetButtonEnable(_AnmID, _BtnID, hEnable);
        m_RefFlaUI.ReplaceImageTex(_AnmID, _ImageNo, _ReplaceImage);
    }

    private void SetDownArrowEnable(bool hEnable)
    {
        int _AnmID = m_Anm[(int)eAnmNo.BASE];
        int _BtnID = (int)FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO.BUTTON_DOWNARROW;
        int _ImageNo = (int)FLASH_TEX_DRAW_NO.RANK_PAGE_DOWN;
        int _ReplaceImage = (hEnable ? _ImageNo : (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
        m_ButtonUI.SetButtonEnable(_AnmID, _BtnID, hEnable);
        m_RefFlaUI.ReplaceImageTex(_AnmID, _ImageNo, _ReplaceImage);
    }

    private void UpdatePageArrowDisp()
    {
        // Neighbouring pages wrap around: on page 1 of 3 the previous page is 3 and the next is 2,
        // and on page 3 the next is 1.
        int _LastPageNo = (m_PageNo) - 1;
        int _NextPageNo = (m_PageNo) + 1;

        if(_LastPageNo < 1) { _LastPageNo = m_PageNum; }
        if(_NextPageNo > m_PageNum) { _NextPageNo = 1; }

        int _NextDispNum = GetPageDispNum(_NextPageNo);
        int _LastDispNum = GetPageDispNum(_LastPageNo);

        // With one page both arrows are off. Otherwise each arrow is on only when the page it
        // leads to has at least one row.
        if(m_PageNum < 2)
        {
            SetUpArrowEnable(false);
            SetDownArrowEnable(false);
        }
        else 
        {
            if(_LastDispNum == 0) { SetUpArrowEnable(false); }
            else { SetUpArrowEnable(true); }

            if(_NextDispNum == 0) { SetDownArrowEnable(false); }
            else { SetDownArrowEnable(true); }
        }

    }

    private void UpdateMedalDisp()
    {
        int _AnmID          = m_Anm[(int)eAnmNo.MEDAL];
        int[] _aMdlImageNo  = {
                                (int)FLASH_TEX_DRAW_NO.RANK1_Z,
                                (int)FLASH_TEX_DRAW_NO.RANK2_Z,
                                (int)FLASH_TEX_DRAW_NO.RANK3_Z,
                                (int)FLASH_TEX_DRAW_NO.RANK4_Z,
                                (int)FLASH_TEX_DRAW_NO.RANK5_Z
                              };

        int[] _aMedalIcon   = {
                                (int)FLASH_TEX_DRAW_NO.DIVISION_BRONZE,
                                (int)FLASH_TEX_DRAW_NO.DIVISION_SILVER
                             };
        int _ReplaceImgNo   = (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID;

        int _Rank = 0;
        // Ranks 1–5 get the DIVISION_BRONZE image, any other rank up to 50 (values below 1
        // included) gets DIVISION_SILVER, and ranks above 50 get no medal. Rows after m_DispNum
        // are cleared.
        for (int _i = 0; _i < m_DispNum; ++_i)
        {
            _Rank = ComDivision.NetGetDivisionRanking.rankingList[m_StartIdx + _i].rank;
            if (_Rank >= 1 && _Rank <= 5)
            {
                _ReplaceImgNo = _aMedalIcon[0];
            }
            else if (_Rank <= 50)
            {
                _ReplaceImgNo = _aMedalIcon[1];
            }
            else
            {
                _ReplaceImgNo = (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID;
            }

            m_RefFlaUI.ReplaceImageTex(_AnmID, _aMdlImageNo[_i], _ReplaceImgNo);
        }

        for (int _i = m_DispNum; _i < DISP_MAX; ++_i)
        {
            m_RefFlaUI.ReplaceImageTex(_AnmID, _aMdlImageNo[_i], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
        }
    }

    private void UpdateFameIconDisp()
    {
        int         _AnmID      = m_Anm[(int)eAnmNo.WINDOW];
        int         _ImgNo      = 0;
        Int16       _Rank       = 0;
        nsCommon.eNationality       _Nation    = nsCommon.eNationality.eWEST;

        int[]      _aRankIconImgNo = {
                                        (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_1,
                                        (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_2,
                                        (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_3,
                                        (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_4,
                                        (int)FLASH_ANM_TEX_DRAW_NO.RANK1_ICON_5
                                        };

        // Each visible row's icon comes from GetFameRankIconReplaceDstImageId, using the entry's
        // rankCategory and currentCountry. The row index goes to ReplaceImageOtherTex as the last
        // argument, and unused rows are hidden.
        for (int _i = 0; _i < m_DispNum; ++_i)
        {
            _Rank = ComDivision.NetGetDivisionRanking.rankingList[m_StartIdx + _i].rankCategory;
            _Nation = (nsCommon.eNationality)ComDivision.NetGetDivisionRanking.rankingList[m_StartIdx + _i].currentCountry;
            _ImgNo = GetFameRankIconReplaceDstImageId(_Rank, _Nation);
            m_RefFlaUI.ReplaceImageOtherTex(_AnmID, _aRankIconImgNo[_i], _ImgNo, _i);
        }

        for (int _i = m_DispNum; _i < DISP_MAX; ++_i)
        {
            m_RefFlaUI.ReplaceImageOtherTex(_AnmID, _aRankIconImgNo[_i], (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID, _i);
        }
    }

    private void UpdateRankDisp()
    {
        int         _i              = 0;
        int         _Rank           = 0;

        // Writes each entry's rank into its row's rank slot and makes it visible. Leftover rows
        // are hidden, so a short last page shows no old numbers.
        for (_i = 0; _i < m_DispNum; ++_i)
        {
            _Rank = ComDivision.NetGetDivisionRanking.rankingList[m_StartIdx + _i].rank;
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.RANK_ST + _i], _Rank);
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.RANK_ST + _i], true);
        }

        for (_i = m_DispNum; _i < DISP_MAX; ++_i)
        {
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.RANK_ST + _i], false);
        }
    }

    private void UpdateTotalFameDisp()
    {
        Int64        _TmpFame    = 0;

        // Points are widened to Int64 before being written. Visible rows are shown and the rest
        // hidden, as in UpdateRankDisp.
        for (int _i = 0; _i < m_DispNum; ++_i)
        {
            _TmpFame = (Int64)ComDivision.NetGetDivisionRanking.rankingList[m_StartIdx + _i].point;
            m_RefFlaUI.SetScoreNumber(m_Score[(int)eScoreNo.FAME_ST + _i], _TmpFame);
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.FAME_ST + _i], true);
        }

        for (int _i = m_DispNum; _i < DISP_MAX; ++_i)
        {
            m_RefFlaUI.SetScoreDrawFlag(m_Score[(int)eScoreNo.FAME_ST + _i], false);
        }
    }

    private void UpdatePageNoDisp()
    {
        // Only the current page is written here; InitializeScore set the page count.
        int _I = m_Score[(int)eScoreNo.PAGE_ST];
        m_RefFlaUI.SetScoreNumber(_I, m_PageNo);
    }

    private void UpdateRecruitingIconDisp()
    {
        int _AnmID      = m_Anm[(int)eAnmNo.WINDOW];
        int[] _aMdlImageNo  = {
                                (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_1,
                                (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_2,
                                (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_3,
                                (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_4,
                                (int)FLASH_ANM_TEX_DRAW_NO.RANK1_RECRUIT_5
                              };

        int _ImgNo = 0;
        int _I = 0;
        Int16 _RecruitFlag = 0;
        // A row whose recruitingFlg equals GUILD_RECRUIT_STATE.SEEK gets the first recruiting
        // image (index 0) in its own slot. Any other value, and every unused row, gets INVALID.
        for (_I = 0; _I < m_DispNum; ++_I)
        {
            _RecruitFlag = ComDivision.NetGetDivisionRanking.rankingList[m_StartIdx + _I].recruitingFlg;
            _ImgNo = (_RecruitFlag == (int)GUILD_RECRUIT_STATE.SEEK) ? _aMdlImageNo[0] : (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID;
            m_RefFlaUI.ReplaceImageTex(_AnmID, _aMdlImageNo[_I], _ImgNo);
        }

        _ImgNo = (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID;
        for (_I = m_DispNum; _I < DISP_MAX; ++_I)
        {
            m_RefFlaUI.ReplaceImageTex(_AnmID, _aMdlImageNo[_I], _ImgNo);
        }
    }

    private void RegistButton()
    {
        int[]   _aBtnID     = { 
                                (int)FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO.BUTTON_TOP,
                                (int)FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO.BUTTON_FIND,
                                (int)FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO.BUTTON_UPARROW,
                                (int)FLASH_ROOT_ANIME_TEXTURE_USE_BUTTON_DRAW_NO.BUTTON_DOWNARROW };

        // Labels for the four buttons, stored as four rows of four. Button i uses entries i, i+4,
        // i+8 and i+12, so the top button gets 11, 12, 13 and 14.
        short[] _aBtnLblInfo    = { 
                                    11,     21, 26, 31,
                                    12,     22, 27, 32,
                                    13,     23, 28, 33,
                                    14,     24, 29, 34
                                  };

        ButtonUI.ButtonDelegate[]   _aBtnFunc = { OnTopButton, OnSearchButton, OnUpArrowButton, OnDownArrowButton};

        int _BtnNum = _aBtnID.Length;
        // With fewer than two pages the loop stops at 3, adding the top, find and up-arrow buttons
        // and leaving out the down-arrow button. The ids and handlers line up by array index.
        int _LoopNum = ((m_PageNum < 2) ? 3 : _BtnNum);
        for (int _i = 0; _i < _LoopNum; ++_i)
        {
            m_ButtonUI.AddButton(m_Anm[(int)eAnmNo.BASE], _aBtnID[_i], _aBtnFunc[_i], _aBtnLblInfo[_i], _aBtnLblInfo[_i + _BtnNum], _aBtnLblInfo[_i + _BtnNum * 2], _aBtnLblInfo[_i + _BtnNum * 3]);
        }

        // Hides the footer find-by-name image on the base animation.
        int _id = (int)FLASH_TEX_DRAW_NO.RANK_FOOTER_FIND_NAME;
        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BASE], _id, (int)FLASH_SPECIAL_TEX_PARTS_ID.INVALID);
        return;
    }

    // 順位からページ番号を算出
    private void CalcPageNoFromRank(int hRank)
    {
        // Ranks below 1 are treated as 1. The page is the rank divided by five, rounded up: rank
        // 10 gives page 2 and rank 11 gives page 3.
        if( hRank < 1 ) { hRank = 1; }

        if( 0 == hRank % 5 ) // ページ分
        {
            m_PageNo = hRank / 5;
        }
        else // ページ分
        {
            m_PageNo = hRank / 5 + 1;
        }
    }

    private void OnTopButton()
    {
        // Sets page 1 and asks the server for page 1. The redraw happens when OnNetRecvComplete
        // receives the reply.
        ComStronghold.Sound.PlaySeButton();
        m_PageNo = 1;
        m_SendType = eSendType.PAGE;
        ComDivision.NetMain.SendReqGetDivisionRankingPageFormat(m_PageNo);
    }

    private void OnSearchButton()
    {
        // Opens the search dialog; OnUpdate handles its buttons.
        Common.InfoDialog.OpenDialog(ComInfoDialog.eType.SEARCH_DIVISION);
    }

    private void OnArrowButtonPageLoop()
    {
        // Requests the server page that holds the current display page, which is the display page
        // halved and rounded up: page 5 gives 5 − 2 = 3 and page 4 gives 2. Both branches set
        // PAGE, so the reply keeps m_PageNo.
        int _PageNo = 0;
        if((m_PageNo & 0x1) != 0)
        {
            _PageNo = m_PageNo - (m_PageNo / 2);
            m_SendType = eSendType.PAGE;
            ComDivision.NetMain.SendReqGetDivisionRankingPageFormat(_PageNo);
        }
        else
        {
            _PageNo = m_PageNo / 2;
            m_SendType = eSendType.PAGE;
            ComDivision.NetMain.SendReqGetDivisionRankingPageFormat(_PageNo);
        }
    }

    private void OnUpArrowButton()
    {
        // Moving to an odd page (4 → 3) stays within the loaded list and only redraws. Moving to
        // an even page (3 → 2) requests server page 2/2 = 1. A result above the saved page means
        // the number did not simply drop by one, so the request goes through
        // OnArrowButtonPageLoop.
        int _SavePageNo = m_PageNo;
        int _PageNo = 0;
        ComStronghold.Sound.PlaySeButton();
        --m_PageNo;
        m_PageNo = Common.Range(m_PageNo, 1, m_PageNum);

        if(_SavePageNo < m_PageNo)
        {
            OnArrowButtonPageLoop();
        }
        else
        {
            if((m_PageNo % 2) == 0)
            {
                _PageNo = m_PageNo / 2;
                m_SendType = eSendType.PAGE;
                ComDivision.NetMain.SendReqGetDivisionRankingPageFormat(_PageNo);
            }
            else
            {
                UpdateItem();
            }
        }

    }

    private void OnDownArrowButton()
    {
        // Mirror of OnUpArrowButton. Moving to an even page (3 → 4) only redraws, and moving to an
        // odd page (2 → 3) requests server page 3 − 1 = 2. A result below the saved page goes
        // through OnArrowButtonPageLoop.
        int _SavePageNo = m_PageNo;
        int _PageNo = 0;
        ComStronghold.Sound.PlaySeButton();
        ++m_PageNo;
        m_PageNo = Common.Range(m_PageNo, 1, m_PageNum);

        if(_SavePageNo > m_PageNo)
        {
            OnArrowButtonPageLoop();
        }
        else
        {
            if((m_PageNo % 2) != 0)
            {
                _PageNo = m_PageNo - (m_PageNo / 2);
                m_SendType = eSendType.PAGE;
                ComDivision.NetMain.SendReqGetDivisionRankingPageFormat(_PageNo);
            }
            else
            {
                UpdateItem();
            }
        }
    }

    private void CancelSearchDivision()
    {
        // Clears the queued next dialog so nothing opens after closing, closes the current dialog
        // and plays the cancel sound.
        Common.InfoDialog.NextOpenDialogType = ComInfoDialog.eType.NONE;
        MenuDialog_Base.GetComponent().CloseDialog();
        ComStronghold.Sound.PlaySeCancel(); 
    }

    private void SearchDivision(eSendType hType, string hSearchStr)
    {
        // The type is stored before the input is checked, so a later ranking reply takes its page
        // from the returned rank.
        m_SendType = hType;
        int _Rank = 0;
        if(m_SendType == eSendType.SEARCH_RNK)
        {
            // A rank that MenuData.GetRankingSearchNum accepts is sent and the searching dialog is
            // queued. Otherwise the not-found dialog is queued and nothing is sent.
            if(MenuData.GetRankingSearchNum(hSearchStr, out _Rank) == true)
            {
                ComDivision.NetMain.SendReqGetDivisionRankingRankFormat(_Rank);
                Common.InfoDialog.NextOpenDialogType = ComInfoDialog.eType.SEARCHING;
            }
            else
            {
                Common.DebugLogWarning("invalid search rank");
                Common.InfoDialog.NextOpenDialogType = ComInfoDialog.eType.DIV_RNK_SEARCH_NOT_FOUND;
            }
        }
        else if(m_SendType == eSendType.SEARCH_NAME)
        {
            // A non-empty name is sent without queueing the searching dialog; an empty one queues
            // the not-found dialog.
            if(hSearchStr.Length > 0)
            {
                ComDivision.NetMain.SendReqGetDivisionRankingDivisionNameFormat(hSearchStr);
            }
            else
            {
                Common.DebugLogWarning("invalid search name");
                Common.InfoDialog.NextOpenDialogType = ComInfoDialog.eType.DIV_RNK_SEARCH_NOT_FOUND;
            }
        }
    }

    protected override void OnUpdate()
    {
        // Cancelling while the searching dialog is open sets NetRecv.CancelCueType to the ranking
        // request type before closing the dialog. The two search buttons each pass the dialog's
        // input text to SearchDivision, and at most one of them is handled per frame.
        ComInfoDialog.eType _DialogType = Common.InfoDialog.OpenDialogType;
        if (Common.InfoDialog.IsPressedCancelButton() == true && _DialogType == ComInfoDialog.eType.SEARCHING)
        {
            ComDivision.NetRecv.CancelCueType = eDivisonNetParamType.GET_DIVISION_RANKING;
            CancelSearchDivision();
        }
        if (Common.InfoDialog.IsPressedButton(MenuDialog_Base.eResult.PRESS_SEARCH_RANK) == true)
        {
            SearchDivision(eSendType.SEARCH_RNK, MenuDialogCommon.InputText);
        }
        else if (Common.InfoDialog.IsPressedButton(MenuDialog_Base.eResult.PRESS_SEARCH_NAME) == true)
        {
            SearchDivision(eSendType.SEARCH_NAME, MenuDialogCommon.InputText);
        }

    }

    public override void OnNetError(eDivisonNetParamType hType, nsNetBase.ComNetBaseParam hParam)
    {
        // Only the no-ranking-contents status opens the not-found dialog; other errors are not
        // handled here.
        if((int)StatusCode.NOT_DIVISION_RANKING_CONTENTS == hParam.result)
        {
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DIV_RNK_SEARCH_NOT_FOUND);
        }
    }

    // ネット受信完了
    public override void OnNetRecvComplete( eDivisonNetParamType hType )
    {
        // m_RecvDivisionRank is read up front. Values below 0 take the not-found branch further
        // down.
        int _RecvNo = ComDivision.DivLastInfo.m_RecvDivisionRank;
        Common.DebugLog("recvSearchRank:" + _RecvNo);

        // A GET_DIVISION reply follows a name click in OnGUIUpdate and moves to the main menu.
        if (hType == eDivisonNetParamType.GET_DIVISION)
        {
            SetNextSequence(ComDivision.eDivSeq.MAIN_MENU, ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
        }
        else if (eDivisonNetParamType.GET_DIVISION_RANKING == hType)
        {
            // A ranking reply first closes the searching dialog if that is the dialog that is
            // open.
            if (MenuDialog_Base.IsOpened() == true && 
                Common.InfoDialog.OpenDialogType == ComInfoDialog.eType.SEARCHING)
            {
                Common.DebugLog("Close Searching Dialog");

                MenuDialog_Base.GetComponent().CloseDialog();
            }

            if(_RecvNo > -1)
            {
                // Page requests set m_PageNo before sending. Any other request type takes the page
                // from the returned rank, e.g. rank 23 gives page 5.
                if( m_SendType != eSendType.PAGE )
                { 
                    CalcPageNoFromRank(_RecvNo); 
                }
                UpdateItem();
            }
            else
            {
                Common.InfoDialog.NextOpenDialogType = ComInfoDialog.eType.DIV_RNK_SEARCH_NOT_FOUND;
            }
            // Reset in both branches, so the next reply is not read with this request's type.
            m_SendType = eSendType.NONE;
        }

    }

    protected override void OnGUIUpdate()
    {
        // Name buttons start at y 144 and sit 48 apart, so row 2 is at 240.
        bool bEnable = true;
        int _i = 144;
        int _BtnGapY = 48;

        // GUI input is disabled while a dialog is open, and the click branch also checks IsOpened.
        // GUI.enabled is set back to true at the end, so GUI code drawn after this is not left
        // disabled.
        if(MenuDialog_Base.IsOpened()) { bEnable = false; }
        GUI.enabled = bEnable;

        int _len = 0;
        for (int _idx = 0; _idx < m_DispNum; ++_idx) 
        {
            // Reads the same rows as the Flash display, starting at m_StartIdx.
            m_RefRankingData = ComDivision.NetGetDivisionRanking.rankingList[(m_StartIdx + _idx)];
            _len = m_RefRankingData.userName.Length;

            // Clicking a division name requests that division and saves the page so Start can
            // restore it. OnNetRecvComplete handles the reply as GET_DIVISION.
            if (ComDivision.isGUIButton(new Rect(m_RankNamePosX, (float)(_i + _idx * _BtnGapY), 170, m_GuiButtonHeight), m_RefRankingData.divisionName) && (MenuDialog_Base.IsOpened() == false))
            {
                ComDivision.NetMain.SendReqGetDivision(m_RefRankingData.divisionId);
                ComDivision.DivLastInfo.m_DivisionRankingPageNo = m_PageNo;
            }
            // Label width grows with the user name at 19 per character plus 30, so 6 characters
            // give 144.
            GUI.Label(new Rect(452, _i + _idx * _BtnGapY, (_len * 19 + 30), m_GuiButtonHeight), m_RefRankingData.userName);
        }

        GUI.enabled = true;
    }
}
