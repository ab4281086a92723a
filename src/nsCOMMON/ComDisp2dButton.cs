/*
 * Manages one back button: it is drawn through the shared FlashUI and hit-tested through a private
 * ButtonUI. Init creates the part and registers ComDisp2dButtonContBackButtonReturn as the
 * button's callback, which only latches a touch flag. ComDisp2dButtonContBackButtonUpdate reads
 * and clears that latch and reports a press only while the use flag is set. The use flag also
 * picks the texture set: indices 1–4 when usable, 5 for all four when not. Init must run before
 * the other setters, because it assigns the part handle they use.
 */
namespace nsCommon
{
    // GUI上にＵＩを表示させる
    static class ComDisp2dButton
    {
        /// <summary>
        /// Indexes m_Parts; ePARTS_NUM is the array size.
        /// </summary>
        private enum eParts {
            eBACK_BUTTON,    // 戻るボタン
            ePARTS_NUM,
        };

        static private FlashUI m_FlashUI;
        static private ButtonUI m_ButtonUI;
        static private int[] m_Parts;
        /// <summary>
        /// Set by Init, cleared by End; it blocks a second Init and gates ButtonUI.Update.
        /// </summary>
        static private bool m_BackBtnDispFlg;
        static private bool m_BackBtnUseFlg;
        /// <summary>
        /// Latched by the button callback and consumed by the update call.
        /// </summary>
        static private bool m_BackBtnTouchFlg;

        static ComDisp2dButton() {
            m_FlashUI           = Common.RefFlashUI();
            m_ButtonUI          = new ButtonUI();
            m_Parts             = new int[(int)eParts.ePARTS_NUM];
            m_BackBtnDispFlg    = false;
            m_BackBtnUseFlg     = false;
            m_BackBtnTouchFlg   = false;
        }
        // 戻るボタンの初期化
        public static void ComDisp2dButtonInitBackButtonStart(short pri, bool fg1)
        {
            // A repeated Init while displayed is ignored, including its pri and fg1, so no second
            // FlashUI part is created.
            if (m_BackBtnDispFlg) {
                return;
            }
            string[] anmList;
            const int texid = 154;
            const int font_parts = 0;
            anmList = nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList;
            // The handle returned by SetData is the key for every later FlashUI and ButtonUI call
            // on this button.
            m_Parts[(int)eParts.eBACK_BUTTON] = m_FlashUI.SetData(font_parts, anmList, texid, true);
            m_FlashUI.SetPos(m_Parts[(int)eParts.eBACK_BUTTON],
                         736f, 416f);
            m_FlashUI.SetPri(m_Parts[(int)eParts.eBACK_BUTTON], pri);
            // ボタン初期化
            m_ButtonUI.Initialize();
            // These index sets match ComDisp2dButtonSetBackButtonUseFlg, so both paths show the
            // same look for the same flag.
            if (fg1) { 
                m_ButtonUI.AddButton(m_Parts[(int)eParts.eBACK_BUTTON],
                           3318, new ButtonUI.ButtonDelegate(ComDisp2dButtonContBackButtonReturn),
                           (short)1, (short)2, (short)3, (short)4);
            } else {
                m_ButtonUI.AddButton(m_Parts[(int)eParts.eBACK_BUTTON],
                           3318, new ButtonUI.ButtonDelegate(ComDisp2dButtonContBackButtonReturn),
                           (short)5, (short)5, (short)5, (short)5);
            }
            m_ButtonUI.SetButtonEnable(m_Parts[(int)eParts.eBACK_BUTTON], 0, true);
            m_BackBtnDispFlg    = true;
            m_BackBtnUseFlg     = fg1;
            // Clears any touch latched before this Init so it is not reported afterwards.
            m_BackBtnTouchFlg   = false;
        }

        // 戻るボタンの表示をクリア
        public static void ComDisp2dButtonSetBackButtonEnd()
        {
            // Only hides and disables; the handle stays in m_Parts, and the next Init allocates a
            // new part with SetData.
            if (m_BackBtnDispFlg) {
                m_FlashUI.SetDrawFlag(m_Parts[(int)eParts.eBACK_BUTTON], false);
                m_ButtonUI.SetButtonEnable(m_Parts[(int)eParts.eBACK_BUTTON], 0, false);
                m_BackBtnDispFlg = false;
            }
        }

        // 戻るボタンのチェック
        public static void ComDisp2dButtonContBackButtonReturn()
        {
            // Passed to AddButton as the ButtonDelegate; it only records the touch for the next
            // update call.
            m_BackBtnTouchFlg = true;
        }
        // 戻るボタンの表示更新
        public static bool ComDisp2dButtonContBackButtonUpdate()
        {
            // Read and clear, so each touch is reported at most once: the first call returns true
            // and the next returns false.
            bool back_touch = m_BackBtnTouchFlg;
            m_BackBtnTouchFlg = false;

            if (m_BackBtnDispFlg) {
                m_ButtonUI.Update();
            }
            // When unusable, a latched touch is still discarded, because the latch was already
            // cleared above.
            if (!m_BackBtnUseFlg) {
                return false;
            }
            return back_touch;
        }

        // 戻るボタンの押下表示制御
        public static void ComDisp2dButtonSetBackButtonDisp(bool fg1)
        {
            // Changes only the flag: draw state and button enable stay as they are, but
            // ButtonUI.Update and End are gated by it.
            m_BackBtnDispFlg = fg1;
        }

        // 戻るボタンの使用フラグ
        public static void ComDisp2dButtonSetBackButtonUseFlg(bool fg1)
        {
            // Textures are swapped only on a real change, with the same index sets Init uses; Init
            // must have run so m_Parts holds a handle.
            if (m_BackBtnUseFlg != fg1) {
                if (fg1) {
                    m_ButtonUI.ChangeButtonTex(m_Parts[(int)eParts.eBACK_BUTTON], 
                                               (short)1, (short)2, (short)3, (short)4);
                } else {
                    m_ButtonUI.ChangeButtonTex(m_Parts[(int)eParts.eBACK_BUTTON], 
                                               (short)5, (short)5, (short)5, (short)5);
                }
                m_BackBtnUseFlg = fg1;
            }
        }
    }

}
