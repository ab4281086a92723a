/*
 * Two static helpers that draw tutorial overlays through the shared FlashUI. ComDisp2dTuto shows a
 * character with a speech balloon, message text, an optional close or next button, up to 13
 * arrows, a slide hint and a check mark. Its setters mostly record state, and
 * ComDisp2dTutoContUpdate, called each frame, turns that state into draw flags, animations and
 * positions and raises the page-end flag that callers poll. The expected order is InitData, start
 * or show, SetText per page, then Update each frame. ComDisp2dArrow handles five independent
 * arrows that are shown at once, and it initializes itself on the first SetStart.
 */
using nsTUTORIAL_TRLCOM;
using UnityEngine;
using nsMsgEnum;

namespace nsCommon
{
    // チュートリアル画面関連です。
    static class ComDisp2dTuto
    {
        /// <summary>
        /// Part slots: chara 0, balloon 1, button 2, slide 3, arrows 4 to 16 (13 slots, matching
        /// cARROW_MAX), check 17, so eTUTO_NUM is 18.
        /// </summary>
        private enum eTuto
        {
            eCHARA = 0,
            eTEXT_BASE,
            eBUTTON = (eTEXT_BASE+1),		// ボタン
            eSLIDE = eBUTTON+1,		// スライド
            eARROW_ST = eSLIDE + 1,		// 矢印
            eARROW_ED = 16,
            eCHECK = 17,
            eTUTO_NUM,
        }

        /// <summary>
        /// Values for the pos argument of ComDisp2dTutoSetText and for m_TextPos.
        /// </summary>
        public const short cTEXT_UP = 0;
        public const short cTEXT_DOWN = 1;
        public const short cTEXT_UP_R = 2;
        public const short cTEXT_DOWN_R = 3;
        public const short cTEXT_L_ARROW = 4;
        public const short cTEXT_L_CLOSE = 5;
        public const short cTEXT_L_NEXT = 6;

        private static FlashUI m_FlashUI;
        private static Message m_Message;
        private static int[] m_PartsTuto;
        /// <summary>
        /// Default number of Update calls a keep page waits before a trigger can end it.
        /// </summary>
        public const short cKEEP_DEF_FRM = 30;
        public const int cARROW_MAX = 13;
        /// <summary>
        /// Arrow direction values stored in m_AllowDisp; cARROW_NONE hides the arrow on the next
        /// Update.
        /// </summary>
        public const short cARROW_NONE = -1;
        public const short cARROW_DOWN = 0;
        public const short cARROW_LEFT = 1;
        public const short cARROW_UP = 2;
        public const short cARROW_RIGHT = 3;
        /// <summary>
        /// Direction per arrow slot, indexed 0 to cARROW_MAX-1; the part used is m_PartsTuto[slot +
        /// eARROW_ST].
        /// </summary>
        private static short[] m_AllowDisp;
        private static short[][] m_AllowPos;
        private static short[] m_SlidePos;
        private static short[] m_CheckPos;
        private static short m_KeepFrm;
        /// <summary>
        /// Countdown reloaded from m_KeepFrm by SetText and decremented by Update while the page is
        /// a keep page.
        /// </summary>
        private static short m_KeepRestFrm;
        private static short m_TextPos;
        public static short TextPos { get { return m_TextPos; } }
        /// <summary>
        /// Check mark variants; Update maps them to frames 0 (small), 1 (mid), 3 (message) and 2
        /// (map).
        /// </summary>
        public const short cCHECK_SMALL = 0;
        public const short cCHECK_MID = 1;
        public const short cCHECK_MESSAGE = 2;
        public const short cCHECK_MAP = 3;
        private static short m_CheckType;

        private static bool m_InitFlg;
        private static bool m_TutoFlg;
        private static bool m_PageEndFlg;
        private static bool m_PageKeepFlg;

        private static bool m_MessageFlg;
        private static bool m_SlideDispFlg;
        private static bool m_SlideUpFlg;
        private static bool m_CheckFlg;
        /// <summary>
        /// While set, Update does its work only once for each SetUpdateFlag(true) call.
        /// </summary>
        private static bool m_StrongholdFlg;
        private static bool m_UpdateFlg;

        static ComDisp2dTuto()
        {
            m_FlashUI = Common.RefFlashUI();
            m_Message = new Message();
            m_PartsTuto = new int[(int)eTuto.eTUTO_NUM];
            m_AllowDisp = new short[cARROW_MAX];
            m_AllowPos = new short[cARROW_MAX][];
            m_SlidePos = new short[2];
            m_CheckPos = new short[2];
            for (int ii = 0; ii < cARROW_MAX; ii++) {
                m_AllowPos[ii] = new short[2];
            }

            m_KeepFrm = cKEEP_DEF_FRM;
            m_KeepRestFrm = 0;
            m_InitFlg = false;
            m_TutoFlg = false;
            m_PageEndFlg = false;
            m_PageKeepFlg = false;
            m_MessageFlg = false;
            m_SlideDispFlg = false;
            m_CheckFlg = false;
            m_StrongholdFlg = false;
            m_UpdateFlg = false;

            // Handles are -1 until InitData assigns real parts, and every arrow starts hidden.
            for (int ii = 0; ii < (int)eTuto.eTUTO_NUM; ii++) {
                m_PartsTuto[ii] = -1;
            }
            for (int ii = 0; ii < cARROW_MAX; ii++) {
                m_AllowDisp[ii] = -1;
            }
        }

        // 初期化
        public static void ComDisp2dTutoInitData()
        {
            // Parts are created only on the first call; the frame reset below runs on every call.
            if (!m_InitFlg) {
                int texId = 238;
                string[] anmList = tutorial_trlCom_anm_data.AnmList;
                // 会話表示
                m_PartsTuto[(int)eTuto.eCHARA] = m_FlashUI.SetCommonData(4, anmList, texId, false);
                m_PartsTuto[(int)eTuto.eTEXT_BASE] = m_FlashUI.SetCommonData(1, anmList, texId, false);
                m_PartsTuto[(int)eTuto.eBUTTON] = m_FlashUI.SetCommonData(2, anmList, texId, false);
                m_PartsTuto[(int)eTuto.eSLIDE] = m_FlashUI.SetCommonData(6, anmList, texId, false);
                // Creates 13 arrow parts from the same animation data index 0, one for each arrow
                // slot.
                for (int ii = (int)eTuto.eARROW_ST; ii <= (int)eTuto.eARROW_ED; ii++)
                {
                    m_PartsTuto[ii] = m_FlashUI.SetCommonData(0, anmList, texId, false);
                }
                m_PartsTuto[(int)eTuto.eCHECK] = m_FlashUI.SetCommonData(3, anmList, texId, false);
            }

            // 反転をなくす
            short index = 0;
            // Resets balloon, character and button to frame 0 and starts the slide loop over
            // frames 0 to 1.
            m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eTEXT_BASE], index, index);
            index = 0;
            m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eCHARA], index, index);
            index = 0;
            m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eBUTTON], index, index);
            index = 0;
            short stop = 1;
            m_FlashUI.PlayAnimeLoop(m_PartsTuto[(int)eTuto.eSLIDE], index, stop);

            m_InitFlg = true;
        }

        // 開始
        public static void ComDisp2dTutoSetTutoStart()
        {
            m_TutoFlg = true;
        }

        // 終了
        public static void ComDisp2dTutoSetTutoEnd()
        {
            // Hides every part and the text, then clears m_TutoFlg so Update returns early until
            // the tutorial is started again.
            ComDisp2dTutoSetDispFlg(false);
            m_TutoFlg = false;
        }

        // 表示フラグ取得
        public static bool ComDisp2dTutoGetDispFlg()
        {
            return m_TutoFlg;
        }

        // 表示フラグ取得(テキスト)
        public static bool ComDisp2dTutoGetMessageFlg()
        {
            return m_MessageFlg;
        }

        // 表示フラグ設定
        public static void ComDisp2dTutoSetDispFlg(bool fg1)
        {
            // Showing turns on only the character and balloon; the text appears through SetText,
            // and the other parts through SetText or Update.
            if (fg1)
            {
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eCHARA], fg1);
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eTEXT_BASE], fg1);
                m_TutoFlg = true;
                m_MessageFlg = true;
            }
            else
            {
                // Hides all 18 parts, including arrows, slide and check.
                for (int ii = 0; ii < (int)eTuto.eTUTO_NUM; ii++)
                {
                    m_FlashUI.SetDrawFlag(m_PartsTuto[ii], false);
                }
                m_Message.SetDrawFlag(false);
                m_MessageFlg = false;
            }
        }

        // 優先順位
        public static void ComDisp2dTutoSetPri(short pri)
        {
            for (int ii = 0; ii < (int)eTuto.eTUTO_NUM; ii++)
            {
                m_FlashUI.SetPri(m_PartsTuto[ii], pri);
            }
        }

        // テキスト表示(吹きだし位置指定)
        // pos:0:上段左        1:下段左
        //     2:上段左 右矢印 3:下段左 右矢印
        //     4:左矢印
        public static void ComDisp2dTutoSetText(int text_id, short pos, bool keep)
        {
            // A text_id of 0 or less keeps the current message but still lays out the balloon and
            // clears page state below.
            if (text_id > 0)
            {
                // Text origins: pos 0 (68,35), 1 (68,351), 2 (248,35), 3 (248,351); every other
                // pos, including 4, 5 and 6, uses (288,42).
                if (pos == 0) {
                    m_Message.SetMessage((MsgEnumData.eMsgNum)text_id, 68, 35);
                }
                else if (pos == 1) {
                    m_Message.SetMessage((MsgEnumData.eMsgNum)text_id, 68, 351);
                }
                else if (pos == 2) {
                    m_Message.SetMessage((MsgEnumData.eMsgNum)text_id, 248, 35);
                }
                else if (pos == 3) {
                    m_Message.SetMessage((MsgEnumData.eMsgNum)text_id, 248, 351);
                }
                else {
                    m_Message.SetMessage((MsgEnumData.eMsgNum)text_id, 288, 42);
                }
                m_Message.SetDrawFlag(true);
            }

            short index, start_index;
            // Idle balloon frame per pos: 0→3, 1→0, 2→12, 3→9, others→6; Update's decided loop
            // uses the next two frames, e.g. pos 0 loops 4–5. The character starts at frame 1 for
            // pos 2 and 3, otherwise at 0.
            if (pos == 0)
            {
                index = 3;
                start_index = 0;
            }
            else if (pos == 1)
            {
                index = 0;
                start_index = 0;
            }
            else if (pos == 2)
            {
                index = 12;
                start_index = 1;
            }
            else if (pos == 3)
            {
                index = 9;
                start_index = 1;
            }
            else
            {
                index = 6;
                start_index = 0;
            }
            m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eTEXT_BASE], index);
            m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eCHARA], start_index);

            // Each new page starts with no arrows, slide or check, so callers set those after
            // SetText.
            for (int ii = 0; ii < cARROW_MAX; ii ++) {
                m_AllowDisp[ii] = -1;
            }
            m_SlideDispFlg = false;
            m_CheckFlg = false;
            // The button appears only for the close (frame 0) and next (frame 5) layouts and is
            // hidden for all others.
            if (pos == cTEXT_L_CLOSE) {
                index = 0;
                m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eBUTTON], index);
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eBUTTON], true);
            }
            else if (pos == cTEXT_L_NEXT) {
                index = 5;
                m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eBUTTON], index);
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eBUTTON], true);
            }
            else {
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eBUTTON], false);
            }
            // Starts a new page: page end is cleared and the keep countdown is reloaded, e.g. with
            // the default 30.
            m_PageEndFlg = false;
            m_KeepRestFrm = m_KeepFrm;
            m_PageKeepFlg = keep;
            m_TextPos = pos;
        }

        // 内容が終了したか確認
        public static bool ComDisp2dTutoGetPageEnd()
        {
            return m_PageEndFlg;
        }

        // 更新
        public static void ComDisp2dTutoContUpdate()
        {
            // Called once per frame; it rebuilds every part's visible state from the stored flags.
            enHitState enHitRet = enHitState.eHIT_NONE;
            int ii;
            int parts;
            short index;
            short stop;
            bool decide = false;

            // 強制停止
            if (m_StrongholdFlg) {
                // Under forced stop, one pass runs per SetUpdateFlag(true), and the flag is
                // consumed here.
                if (!m_UpdateFlg) {
                    return;
                }
                m_UpdateFlg = false;
            }

            if (!m_InitFlg) {
                return;
            }

            if(!m_TutoFlg) {
                return;
            }

            // 吹き出し
            if (m_PageKeepFlg) {
                if (m_KeepRestFrm > 0) {
                    m_KeepRestFrm--;
                }
                if (m_KeepRestFrm <= 0) {
                    if (Common.GetTrg()) {
                        // m_PageEndFlg stays true until the next SetText clears it.
                        m_PageEndFlg = true;
                    }
                    decide = true;
                }
            }
            if (decide) {
                if (m_TextPos == 0) {
                    index = 4;
                    stop = 5;
                }
                else if (m_TextPos == 1) {
                    index = 1;
                    stop = 2;
                }
                else if (m_TextPos == 2) {
                    index = 13;
                    stop = 14;
                }
                else if (m_TextPos == 3) {
                    index = 10;
                    stop = 11;
                } else {
                    index = 7;
                    stop = 8;
                }
                m_FlashUI.PlayAnimeLoop2(m_PartsTuto[(int)eTuto.eTEXT_BASE], index, stop);
            } else {
                if (m_TextPos == 0) {
                    index = 3;
                }
                else if (m_TextPos == 1) {
                    index = 0;
                }
                else if (m_TextPos == 2) {
                    index = 12;
                }
                else if (m_TextPos == 3) {
                    index = 9;
                } else {
                    index = 6;
                }
                m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eTEXT_BASE], index, index);
            }

            // The button is hit-tested only for the close and next layouts; a touch ends the page.
            if ((m_TextPos == cTEXT_L_CLOSE)
            || (m_TextPos == cTEXT_L_NEXT)) {
                enHitRet = m_FlashUI.CheckClickHitPos(m_PartsTuto[(int)eTuto.eBUTTON], 4880);
                if (enHitRet == enHitState.eHIT_TOUCH)
                {
                    m_PageEndFlg = true;
                }
                // Hovering shows frames 1–2 (close) or 6–7 (next); otherwise 3–4 or 8–9.
                if (enHitRet == enHitState.eHIT_RANGE)
                {
                    if (m_TextPos == cTEXT_L_CLOSE) {
                        index = 1;
                        stop = 2;
                    }
                    else {
                        index = 6;
                        stop = 7;
                    }
                    m_FlashUI.PlayAnimeOnce2(m_PartsTuto[(int)eTuto.eBUTTON], index, stop);
                }
                else
                {
                    if (m_TextPos == cTEXT_L_CLOSE) {
                        index = 3;
                        stop = 4;
                    }
                    else {
                        index = 8;
                        stop = 9;
                    }
                    m_FlashUI.PlayAnimeOnce2(m_PartsTuto[(int)eTuto.eBUTTON], index, stop);
                }
            }

			// 矢印
			for (ii = 0; ii < cARROW_MAX; ii++)
			{
				// Arrow slot ii maps to part ii+4.
				parts = m_PartsTuto[ii + (int)eTuto.eARROW_ST];
                if (m_AllowDisp[ii] == cARROW_NONE) {
                    m_FlashUI.SetDrawFlag(parts, false);
                }
                else {
                    m_FlashUI.SetDrawFlag(parts, true);
                    // Direction 0→frames 0–1, 1→2–3, 2→4–5, and any other value→6–7.
                    switch (m_AllowDisp[ii]) {
                    case 0:
                        index = 0;	// down
                        stop = 1;
                        break;
                    case 1:
                        index = 2;	// left
                        stop = 3;
                        break;
                    case 2:
                        index = 4;	// up
                        stop = 5;
                        break;
                    default:
                        index = 6;	// right
                        stop = 7;
                        break;
                    }
                    m_FlashUI.PlayAnimeLoop2(parts, index, stop);
                    // Position is reapplied every pass, so ComDisp2dTutoSetAllowPos takes effect
                    // on the next Update.
                    m_FlashUI.SetPos(parts, m_AllowPos[ii][0],
                                            m_AllowPos[ii][1]);
                }
			}

			// スライド
			if (m_SlideDispFlg)
			{
                // Up slide loops frames 0–1 and sideways loops 2–3; the position comes from
                // ComDisp2dTutoSetSlide.
                if (m_SlideUpFlg) {
                    index = 0;
                    stop = 1;
                }
                else {
                    index = 2;
                    stop = 3;
                }
                m_FlashUI.PlayAnimeLoop2(m_PartsTuto[(int)eTuto.eSLIDE], index, stop);
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eSLIDE], true);
                m_FlashUI.SetPos(m_PartsTuto[(int)eTuto.eSLIDE], 
										m_SlidePos[0], m_SlidePos[1]);
			}
			else
			{
				m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eSLIDE], false);
			}

			// チェック
			if (m_CheckFlg)
			{
                // Any type other than map, message or mid falls back to the small frame 0.
                if (m_CheckType == cCHECK_MAP) {
                    index = 2;	// map
                }
                else if (m_CheckType == cCHECK_MESSAGE) {
                    index = 3;	// message
                }
                else if (m_CheckType == cCHECK_MID) {
                    index = 1;	// mid
                }
                else {
                    index = 0;	// small
                }
                m_FlashUI.PlayAnimeOnce(m_PartsTuto[(int)eTuto.eCHECK], index);
                m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eCHECK], true);
                m_FlashUI.SetPos(m_PartsTuto[(int)eTuto.eCHECK], 
										m_CheckPos[0], m_CheckPos[1]);
			}
			else
			{
				m_FlashUI.SetDrawFlag(m_PartsTuto[(int)eTuto.eCHECK], false);
			}
        }

        // 矢印全消去
        public static void ComDisp2dTutoSetAllowClearAll()
        {
            // Only marks arrows hidden; the parts disappear on the next Update.
            for (int ii = 0; ii < cARROW_MAX; ii ++) {
                m_AllowDisp[ii] = -1;
            }
        }
        // 矢印設定
        public static void ComDisp2dTutoSetAllow(int no1, short disp, short x1, short y1)
        {
            // no1 must be 0 to 12, or array indexing throws; disp takes the cARROW_* values of
            // this class.
            m_AllowDisp[no1] = disp;
            m_AllowPos[no1][0] = x1;
            m_AllowPos[no1][1] = y1;
        }
        // 矢印座標変更
        public static void ComDisp2dTutoSetAllowPos(int no1, short x1, short y1)
        {
            // Moves an arrow without changing its direction or visibility.
            m_AllowPos[no1][0] = x1;
            m_AllowPos[no1][1] = y1;
        }
        // スライド設定
        public static void ComDisp2dTutoSetSlide(short up, short x1, short y1)
        {
            // Only 2 selects the upward slide; any other value is sideways.
            if (up == 2) {
                m_SlideUpFlg = true;    // 上方向スライド
            }
            else {
                m_SlideUpFlg = false;   // 横方向スライド
            }
            m_SlidePos[0] = x1;
            m_SlidePos[1] = y1;
            m_SlideDispFlg = true;
        }
        // スライド表示クリア
        public static void ComDisp2dTutoSetSlideClear()
        {
            m_SlideDispFlg = false;
        }
        // チェックマーク設定
        public static void ComDisp2dTutoSetCheckMark(short type, short x1, short y1)
        {
            m_CheckPos[0] = x1;
            m_CheckPos[1] = y1;
            // type takes a cCHECK_* value; shown on the next Update until cleared or until the
            // next SetText.
            m_CheckType = type;
            m_CheckFlg = true;
        }
        // チェックマーク表示クリア
        public static void ComDisp2dTutoSetCheckMarkClear()
        {
            m_CheckFlg = false;
        }
        // 強制停止の設定
        public static void SetStrongholdFlg(bool enable)
        {
            m_StrongholdFlg = enable;
        }
        // 強制停止の状態で更新したかのフラグ設定
        public static void SetUpdateFlag(bool enable)
        {
            m_UpdateFlg = enable;
        }
    }

    // ポップアップ表示関連クラスです。
    static class ComDisp2dArrow
    {
        /// <summary>
        /// Five arrow slots starting at eARROW; ePOPUP_PARTS_NUM equals cARROW_MAX.
        /// </summary>
        private enum ePopupParts
        {
            eARROW = 0,
            ePOPUP_PARTS_NUM = 5
        }
        public const short cARROW_MAX = 5;

        /// <summary>
        /// Direction values here differ from ComDisp2dTuto's: up is 0 and down is 1 in this class.
        /// </summary>
        public const short cARROW_UP = 0;
        public const short cARROW_DOWN = 1;
        public const short cARROW_LEFT = 2;
        public const short cARROW_RIGHT = 3;

        public const short cANIME_LOOP = 0;
        public const short cANIME_DECIDE = 1;

        private static FlashUI m_FlashUI;

        private static int[] m_PartsPopup;
        private static short[] m_ArrowType;
        private static bool m_InitFlg;

        private static bool[] m_DispFlg;

        static ComDisp2dArrow()
        {
            m_FlashUI = Common.RefFlashUI();

            m_PartsPopup = new int[(int)ePopupParts.ePOPUP_PARTS_NUM];
            m_ArrowType = new short[(int)ePopupParts.ePOPUP_PARTS_NUM];
            m_DispFlg = new bool[(int)ePopupParts.ePOPUP_PARTS_NUM];

            m_InitFlg = false;
            for (int ii = 0; ii < (int)ePopupParts.ePOPUP_PARTS_NUM; ii ++)
            {
                m_DispFlg[ii] = false;
            }
        }

        // ポップアップ初期化処理
        public static void ComDisp2dArrowInitData()
        {
            // No guard, so each call creates five new parts; ComDisp2dArrowSetStart calls it only
            // before the first init.
            int texId = 238;
            string[] anmList = tutorial_trlCom_anm_data.AnmList;
            // ポップアップ表示
            for (int ii = 0; ii < (int)ePopupParts.ePOPUP_PARTS_NUM; ii ++)
            {
                m_PartsPopup[(int)ePopupParts.eARROW + ii]
                    = m_FlashUI.SetCommonData(0, anmList, texId, false);
            }
            for (int ii = 0; ii < (int)ePopupParts.ePOPUP_PARTS_NUM; ii ++)
            {
                // All arrow parts are drawn at priority 97.
                m_FlashUI.SetPri(m_PartsPopup[ii], 97);
            }
            m_InitFlg = true;
        }

        /// <summary>
        /// Unlike ComDisp2dTuto, the arrow is placed and shown immediately, with no per-frame
        /// update; no1 of 5 or more is ignored.
        /// </summary>
        public static void ComDisp2dArrowSetStart(short no1, short type, short x1, short y1)
        {
            if (!m_InitFlg) {
                ComDisp2dArrowInitData();
            }
            if (no1 >= cARROW_MAX) {
                return;
            }

            // Stored before the animation is chosen, because ComDisp2dArrowSetAnimeType reads the
            // direction from m_ArrowType.
            m_ArrowType[no1] = type;

            int parts = m_PartsPopup[(int)ePopupParts.eARROW + no1];
            ComDisp2dArrowSetAnimeType(no1, cANIME_LOOP);
            m_FlashUI.SetPos(parts, x1, y1);
            m_FlashUI.SetDrawFlag(parts, true);

            m_DispFlg[no1] = true;
        }

        public static void ComDisp2dArrowSetAnimeType(short no1, short type)
        {
            if (!m_InitFlg) {
                return;
            }

            int parts = m_PartsPopup[(int)ePopupParts.eARROW + no1];
            short index, stop;

            // Frames follow the stored direction: down 0–1, left 2–3, up 4–5, others 6–7;
            // cANIME_LOOP and other types pick the same pair.
            switch (m_ArrowType[no1]) {
            case cARROW_DOWN:	// down
                if (type == cANIME_LOOP) {
                    index = 0;	// down
                    stop = 1;
                }
                else {
                    index = 0;
                    stop = 1;
                }
                break;
            case cARROW_LEFT:	// left
                if (type == cANIME_LOOP) {
                    index = 2;
                    stop = 3;
                }
                else {
                    index = 2;
                    stop = 3;
                }
                break;
            case cARROW_UP:	// up
                if (type == cANIME_LOOP) {
                    index = 4;	// up
                    stop = 5;
                }
                else {
                    index = 4;	// up
                    stop = 5;
                }
                break;
            default:
                if (type == cANIME_LOOP) {
                    index = 6;
                    stop = 7;
                }
                else {
                    index = 6;
                    stop = 7;
                }
                break;
            }
            m_FlashUI.PlayAnimeLoop2(parts, index, stop);
        }

        public static void ComDisp2dArrowSetDispClear(short no1)
        {
            if (!m_InitFlg) {
                return;
            }
            // Hides the arrow but keeps its part for the next SetStart on that slot.
            m_FlashUI.SetDrawFlag(m_PartsPopup[(int)ePopupParts.eARROW + no1], false);
            m_DispFlg[no1] = false;
        }

        public static void ComDisp2dArrowSetDispClearAll()
        {
            if (!m_InitFlg) {
                return;
            }
            for (int ii = 0; ii < (int)ePopupParts.ePOPUP_PARTS_NUM; ii ++)
            {
                m_FlashUI.SetDrawFlag(m_PartsPopup[(int)ePopupParts.eARROW + ii], false);
                m_DispFlg[ii] = false;
            }
        }
    
        public static bool ComDisp2dArrowGetDispFlg(short no1)
        {
            // Works before init and returns false then, since the constructor allocates and clears
            // the flags.
            return m_DispFlg[no1];
        }
    }
}
