/*
 * Creates a footer back button in the shared FlashUI in one of two styles, BLUE or BROWN, which
 * selects the animation, button id and label table. The constructor loads the animation and leaves
 * it stopped. OpenUI registers the button with the callback set by SetOnTouchButtonFunc and makes
 * it visible, so the callback must be set before OpenUI. The owner calls Update each frame to
 * drive the ButtonUI, CloseUI to hide the animation and OnDestroy to release its data.
 */
using System;
using nsDivision;
using nsCommon;
using nsFORMATION_COMBTN;
using UnityEngine;

namespace nsDivision
{
    // 戻るボタン作成クラス
    public class DivisionReturnButtonUI
    {
        // ボタンタイプ
        public enum eType
        {
            /// <summary>
            /// Used as the index into the constructor's animation id array: BLUE picks
            /// COMMON_FOOTER_BACK and BROWN picks COMMON_FOOTER_BACK_B.
            /// </summary>
            BLUE = 0,
            BROWN,
        };

        public float m_a;

        /// <summary>
        /// Handed to AddButton in OpenUI. Assigning a new value afterwards does not change the
        /// delegate already passed for a button added earlier.
        /// </summary>
        public ButtonUI.ButtonDelegate m_OnPushButtonFunc = null;

        private FlashUI                m_RefFlaUI = null;
        private ButtonUI               m_ButtonUI = null;

        private eType                  m_Type;          // どの色のボタンか
        private int                    m_DataNo;        // そのボタンのアニメ番号

        // 戻るボタンの文字列
        private short[]                m_RtnBtnLbl = {
                                                        (short)LBL_ID.COM_FOOT_BACK_OVER,
                                                        (short)LBL_ID.COM_FOOT_BACK_OVER2,
                                                        (short)LBL_ID.COM_FOOT_BACK_OVER3,
                                                        (short)LBL_ID.COM_FOOT_BACK
                                                     };
        
        /// <summary>
        /// Same label ids as m_RtnBtnLbl, used for the BROWN style. Both tables are indexed by
        /// eLBL_CATEGORY, so their order has to follow that enum.
        /// </summary>
        private short[] m_RtnBBtnLbl = {
                                                        (short)LBL_ID.COM_FOOT_BACK_OVER,
                                                        (short)LBL_ID.COM_FOOT_BACK_OVER2,
                                                        (short)LBL_ID.COM_FOOT_BACK_OVER3,
                                                        (short)LBL_ID.COM_FOOT_BACK
                                                     };

        // コンストラクタ
        public DivisionReturnButtonUI(eType hType)
        {
            int[]   _aAnmIdAry = {(int)FLASH_ANM_DRAW_NO.COMMON_FOOTER_BACK, (int)FLASH_ANM_DRAW_NO.COMMON_FOOTER_BACK_B};
            int     _TexIdAry = (int)TEXTURE_ID.FORMATION_COMBTN;
            string[] _aAnmName = formation_comBtn_anm_data.AnmList;

            m_RefFlaUI = Common.RefFlashUI();
            m_Type     = hType;

            m_DataNo   = m_RefFlaUI.SetData(_aAnmIdAry[(int)m_Type], _aAnmName, _TexIdAry, false);
            m_RefFlaUI.StopAnime(m_DataNo);

            m_ButtonUI = new ButtonUI();
            m_ButtonUI.Initialize();
        }

        // ボタン制御設定
        public void SetOnTouchButtonFunc(ButtonUI.ButtonDelegate hFunc)
        {
            // A null callback is ignored and the previous one is kept.
            if (hFunc == null) { return; }

            m_OnPushButtonFunc = hFunc;
        }

        // 座標設定
        public void SetPos(float hX, float hY)
        {
            m_RefFlaUI.SetPos(m_DataNo, hX, hY);
        }

        // 優先度設定
        public void SetPri(Int16 hPri)
        {
            m_RefFlaUI.SetPri(m_DataNo, hPri);
        }

        // 解放
        public void OnDestroy()
        {
            m_RefFlaUI.ClearData(m_DataNo);
        }

        // UI 表示
        public void OpenUI()
        {
            int         _BtnId = (int)FLASH_ROOT_ANIME_TEXTURE_BUTTON_FOOTER_BACK_DRAW_NO.BUTTON_BACK;

            m_ButtonUI.Initialize();
            // Each style uses its own button id. SetButtonEnable picks the id by the same type
            // test and must stay in step with this choice.
            if ((int)eType.BLUE == (int)m_Type) 
            {
                m_ButtonUI.AddButton(m_DataNo, _BtnId, m_OnPushButtonFunc,
                                 m_RtnBtnLbl[(int)eLBL_CATEGORY.CATEGORY_DEFAULT], m_RtnBtnLbl[(int)eLBL_CATEGORY.CATEGORY_OVER],
                                 m_RtnBtnLbl[(int)eLBL_CATEGORY.CATEGORY_HIT],     m_RtnBtnLbl[(int)eLBL_CATEGORY.CATEGORY_OUT]);
            }
            else
            {
                _BtnId = (int)FLASH_ROOT_ANIME_TEXTURE_COMMON_FOOTER_BACK_B_DRAW_NO.BUTTON_BACK;
                m_ButtonUI.AddButton(m_DataNo, _BtnId, m_OnPushButtonFunc,
                                 m_RtnBBtnLbl[(int)eLBL_CATEGORY.CATEGORY_DEFAULT], m_RtnBBtnLbl[(int)eLBL_CATEGORY.CATEGORY_OVER],
                                 m_RtnBBtnLbl[(int)eLBL_CATEGORY.CATEGORY_HIT],     m_RtnBBtnLbl[(int)eLBL_CATEGORY.CATEGORY_OUT]);
            }

            m_RefFlaUI.SetDrawFlag(m_DataNo, true);
        }

        // ボタン触らせる触らせない設定
        public void SetButtonEnable(bool hEnable)
        {
            int _ButtonId = (int)FLASH_ROOT_ANIME_TEXTURE_BUTTON_FOOTER_BACK_DRAW_NO.BUTTON_BACK;
            if (eType.BROWN == m_Type)
            {
                _ButtonId = (int)FLASH_ROOT_ANIME_TEXTURE_COMMON_FOOTER_BACK_B_DRAW_NO.BUTTON_BACK;
            }

            m_ButtonUI.SetButtonEnable(m_DataNo, _ButtonId, hEnable);
        }

        // UI 非表示
        public void CloseUI()
        {
            // Only hides the animation. The button stays registered and the Flash data remains
            // until OnDestroy.
            m_RefFlaUI.SetDrawFlag(m_DataNo, false);
        }

        // アップデート
        public void Update()
        {
            m_ButtonUI.Update();
        }
    }
};
