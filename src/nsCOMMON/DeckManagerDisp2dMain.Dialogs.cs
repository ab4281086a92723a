/*
 * Drives the pop-up dialogs of the deck management screen: the composition confirmation, the
 * common yes/no dialogs, the auto-build choice and the assist list. It also polls the server and
 * local data after a composition and draws a black backdrop while an error dialog is up. Each Set
 * method opens a dialog and raises m_DialogFlg together with a type or request flag. The matching
 * Chk method is polled every call and acts on the dialog's Result. A shared m_DialogFreezeFrm
 * counter delays any queued dialog until the touch is released and a few more calls have passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using nsMsgEnum;

namespace nsCommon
{
    //---------------------------------------------------------------------------
    /*!
        @brief  デッキ管理画面 2Dメインクラス
    */
    //---------------------------------------------------------------------------
	public partial class DeckManagerDisp2dMain
	{
        //---------------------------------------------------------------------------
        /*!
            @brief  合成素材一括解除
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainSetDirCompoEnd()
		{
			// Index 0 is skipped because it holds the base card, which the result read in
			// DeckManagerDisp2dMainContNetCompoPut uses. Only slots 1 and up are materials to
			// release.
			for (int i = 1; i < COMP_LIST_MAX_NUM; i++)
			{
                // A negative card number marks an empty material slot.
                if (m_CompoCardNo[i] < 0) continue;
				// Each material is marked as sold both in the visible card list and in
				// m_CardListChkStat, so the two views stay in agreement.
				m_CardList.DeckManagerDisp2dCardListSetCardSell(m_CompoCardNo[i]);
				m_CardListChkStat[m_CompoCardNo[i]] = eCardChkStat.eSELL;
			}
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  合成結果取得通信
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainContNetCompoPut()
		{
            // Steps through m_CompoAccessStep from eCOMPO_WAIT to eREAD_CARD to eFINISH, or to
            // eFAILED. Any network step other than COMPLETE or ERR_OTHER leaves the step
            // unchanged, so the request is polled again on the next call.
            if(m_CompoAccessStep == eCompoAccessStep.eCOMPO_WAIT)
            {
                // The out parameters receive the base card's experience percentage and its rank,
                // order, potential and great-success flags from the server reply.
                switch (m_Net.DeckManagerNetSetCompoCardAccess(out m_CompoBaseCardExpPer, out m_CompoBaseCardRankUpFlag, out m_CompoBaseCardOrderUpFlag,
                                                                out m_CompoBaseCardPotentialUpFlag, out m_CompoBaseCardGreatFlag, m_CompoCardId))
                {
                    case DeckManagerNet.eAcStep.COMPLETE:
                        m_CompoAccessStep = eCompoAccessStep.eREAD_CARD;
                        break;
                    case DeckManagerNet.eAcStep.ERR_OTHER:
                        m_CompoAccessStep = eCompoAccessStep.eFAILED;
                        break;
                }
            }
            // This is a separate if rather than an else. A COMPLETE reply therefore starts reading
            // the card in the same call.
            if(m_CompoAccessStep == eCompoAccessStep.eREAD_CARD)
            {
                // Slot 0 of m_CompoCardNo and m_CompoCardId is the base card, whose updated data
                // is reloaded here.
                Owner2Card card = ComUser.ComUserGetOwner2Card(m_CompoCardNo[0]);
                int res = ComLoad.Owner2CardDataLoad(ref card, m_CompoCardId[0]);
                // A result of 2 finishes and 1 fails. Any other value leaves the step at
                // eREAD_CARD, so the load is retried next call.
                switch (res)
                {
                    case 2:
                        card.SetParamUpdate2();
                        m_CompoAccessStep = eCompoAccessStep.eFINISH;
                        break;
                    case 1:
                        m_CompoAccessStep = eCompoAccessStep.eFAILED;
                        break;
                }
            }
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  合成ダイアログ設定
            @param	pot	ポテンシャル経験値増減
            @param	order	注文経験値増減
            @param	rank	レアリティ経験値
            @param	exp	経験値増減
            @param	limit_break	限界突破増減
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainSetCompoDialog(int pot, int order, int rank, int exp, int limit_break)
		{
			// Message 2A is kept only when limit_break is not 0, 1 or 2 and exp is not positive.
			// In that case the last message argument is an empty string.
			MsgEnumData.eMsgNum msg = MsgEnumData.eMsgNum.MSG_CARD_COMPO_DIALOG2A;
			// Column 2 is the suffix appended to positive numbers. Columns 0 and 1 replace
			// negative and zero values. Columns 3 to 5 are the limit-break texts for limit_break
			// 0, 1 and 2.
			string[,] sym = 
            {
                {"可能性×", "可能性○", "%UP","×　　　", "○　　　","済　　　"}
			};
			string Param = null, Param2, Param3, Param4text;
            // The limit-break value takes priority over exp. For example, limit_break 1 with exp
            // 40 still shows message 2C with sym[0,4], and exp is not shown.
            if(limit_break == 2)
            {
                msg = MsgEnumData.eMsgNum.MSG_CARD_COMPO_DIALOG2C;
                Param = sym[0,5];
            }
            else if (limit_break == 0)
            {
                msg = MsgEnumData.eMsgNum.MSG_CARD_COMPO_DIALOG2C;
                Param = sym[0,3];
            }
            else if (limit_break == 1)
            {
                msg = MsgEnumData.eMsgNum.MSG_CARD_COMPO_DIALOG2C;
                Param = sym[0,4];
            }
            else if(exp > 0)
			{
                msg = MsgEnumData.eMsgNum.MSG_CARD_COMPO_DIALOG2B;
				Param = exp.ToString();
				Param += sym[0,2];
			}
			else
            {
                Param = string.Empty;
            }
            // Potential, order and rank share one mapping: negative gives sym[0,0], zero gives
            // sym[0,1], and positive gives the number plus sym[0,2] (pot 15 becomes "15" followed
            // by sym[0,2]).
            if (pot < 0)
            {
                Param2 = sym[0,0];
            }
            else if (pot == 0)
            {
                Param2 = sym[0,1];
            }
            else
            {
                Param2 = pot.ToString();
                Param2 += sym[0,2];
            }
            if(order < 0)
            {
                Param3 = sym[0,0];
            }
            else if(order == 0)
            {
                Param3 = sym[0,1];
            }
            else
            {
                Param3 = order.ToString();
                Param3 += sym[0,2];
            }
            if(rank < 0)
            {
                Param4text = sym[0,0];
            }
            else if(rank == 0)
            {
                Param4text = sym[0,1];
            }
            else
            {
                Param4text = rank.ToString();
                Param4text += sym[0,2];
            }
			// The shared dialog instance is obtained and reinitialised before its type, buttons
			// and message are set.
			MenuDialog_Base.Instance();
			MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
			dialog.Initialize();
            dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
			dialog.AddButton(MenuDialog_Base.eButtonType.YES);
			dialog.AddButton(MenuDialog_Base.eButtonType.NO);
			// The argument order is potential, order, rank, then the exp or limit-break text. This
			// differs from the order in which the parameters are computed.
			dialog.SetMessage(msg, Param2, Param3, Param4text, Param);
			m_DialogFlg = true;
			// Tagging the dialog as eCOMPO_PUT_START routes its YES/NO result to the
			// composition-start branch of DeckManagerDisp2dMainChkDialog. Clearing m_DialogReq
			// drops any queued common dialog.
			m_DialogType = eComDialogType.eCOMPO_PUT_START;
			m_DialogReq = eComDialogType.eNONE;
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  共通ダイアログ設定
            @param	tp1	ダイアログの種類
            @param	dt1	1つ目の文字列
            @param	dt2	2つ目の文字列
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainSetCommonDialog(eComDialogType tp1)
        {
            // Dialogs with no numeric message arguments pass 0 for both.
            DeckManagerDisp2dMainSetCommonDialog(tp1, 0, 0);
        }
        private void DeckManagerDisp2dMainSetCommonDialog(eComDialogType tp1, int dt1, int dt2)
        {
            // Rows are indexed by the integer value of eComDialogType, so their order must follow
            // that enum. Column 0 is cast to the message number. Column 1 is 2 when a NO button is
            // added after YES. An enum value of 21 or more would index past the 21 rows.
            int[,] data = new int[,]
            {
                {74,2},
                {73,1},
                {78,1},
                {79,2},
                {113,2},
                {112,1},
                {0,0},
                {110,1},
                {111,1},
                {105,2},
                {114,1},
                {115,2},
                {0,2},
                {88,1},
                {89,1},
                {80,2},
                {80,2},
                {1470,1},
                {1472,1},
                {1472,1},
                {1468,2}
            };
            MenuDialog_Base.Instance();
            MenuDialogCommon dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            dialog.Initialize();
            dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);


            // The auto-start dialog has three buttons and ignores column 1 of its row.
            if(tp1 == eComDialogType.eDECK_AUTO_START)
			{
				dialog.AddButton(MenuDialog_Base.eButtonType.FUEL_1);
				dialog.AddButton(MenuDialog_Base.eButtonType.FUEL_2);
				dialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
			}
			else
			{
				dialog.AddButton(MenuDialog_Base.eButtonType.YES);
				if(data[(int)tp1,1] == 2) dialog.AddButton(MenuDialog_Base.eButtonType.NO);
			}
			// dt1 and dt2 are the numeric arguments placed into the message text.
			dialog.SetMessage((MsgEnumData.eMsgNum)data[(int)tp1,0], dt1, dt2);
			m_DialogFlg = true;
			// Recording the type lets DeckManagerDisp2dMainChkDialog choose the branch that
			// handles the pressed button.
			m_DialogType = tp1;
			m_DialogReq = eComDialogType.eNONE;
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  ダイアログ制御
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainChkDialog()
		{
			// While no dialog is open, this only runs the freeze countdown and may open a queued
			// common dialog.
			if(m_DialogFlg == false)
			{
				// The value 6 means a dialog has just closed. The countdown does not start until
				// Common.ChkTouch(false) reports no touch, so the press that closed the dialog
				// cannot reach anything behind it.
				if(m_DialogFreezeFrm == 6)
				{
					if(Common.ChkTouch(false) == false)
					{
						m_DialogFreezeFrm = 5;
					}
				}
				else if(m_DialogFreezeFrm > 0)
				{
					m_DialogFreezeFrm--;
				}
				// Trace: the release call sets 5, and the following calls take it to 4, 3, 2, 1
				// and 0. The queued m_DialogReq opens on the fifth call after release, and only
				// once the shared dialog's Result is CLOSE.
				if(m_DialogFreezeFrm <= 0 && m_DialogReq != eComDialogType.eNONE)
				{
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
                    {
                        DeckManagerDisp2dMainSetCommonDialog(m_DialogReq);
                    }
				}
				return;
			}

			// Kept at 6 while a dialog is open, so the countdown always restarts from the top
			// after it closes.
			m_DialogFreezeFrm = 6;

			switch(m_DialogType){
                case eComDialogType.eDECK_AUTO_START:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_1)
                    {
                        m_DeckAutoReq = true;
                        m_DialogFlg = false;
                    }
                    else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_FUEL_2)
                    {
                        // The second fuel button switches to the auto-build display instead of
                        // building immediately.
                        DeckManagerDisp2dMainSetDispType(eDispType.eDECK_AUTO);
                        m_DialogFlg = false;
                    }
                    else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL)
                    {
                        m_DialogFlg = false;
                    }
                    break;
                case eComDialogType.eDECK_AUTO_RESULT:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        // 編成画面へ以降
                    }
                    else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
                    {
                        // NO restores every slot from m_AutoDeckBackup, undoing the automatic
                        // build, and then refreshes the auto-build state.
                        for (int i = 0; i < COMP_LIST_MAX_NUM; i++)
                        {
                            DeckManagerDisp2dMainSetDeckCard(m_AutoDeckBackup[i], i, true);
                        }
                        DeckManagerDisp2dMainSetUpdateDeckAuto();
                    }
                    break;
                case eComDialogType.eCOMPO_ADD_CARD_CANCEL:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        // YES clears the selected composition slot by setting its card number to
                        // -1, then redraws the composition list.
                        DeckManagerDisp2dMainSetCompoCardNo(m_CompoMainSelectNo, -1);
                        DeckManagerDisp2dMainSetDispCompoList();
                    }
                    break;
                case eComDialogType.eCOMPO_PUT_START:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        // Confirming sets both the composition request and the request to end the
                        // composition list.
                        m_CompoPutReq = true;
                        m_CompoListEndReq = true;
                    }
                    else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
                    {
                        m_CompoPutReq = false;
                    }
                    break;
                case eComDialogType.eDECK_FINISH_ALL:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        m_DeckListEndReq = true;
                        m_DeckListBackReq = true;
                        // Unlike the read-only finish below, these finish paths also request a
                        // deck save.
                        DeckManagerDisp2dMainSetDeckSaveReq();
                    }
                    break;
                case eComDialogType.eCOMPO_FINISH_ALL:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        m_CompoListEndReq = true;
                    }
                    break;
                case eComDialogType.eCOMPO_RANK_UP:
                case eComDialogType.eCOMPO_CARD_WASTE:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        // A non-negative m_CompoWarningStep means further warnings remain, so YES
                        // only advances to the next one. Once the step is negative, YES starts the
                        // composition like eCOMPO_PUT_START.
                        if (m_CompoWarningStep >= 0)
                        {
                            m_CompoWarningStep++;
                        }
                        else
                        {
                            m_CompoPutReq = true;
                            m_CompoListEndReq = true;
                        }
                    }
                    else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
                    {
                        m_CompoPutReq = false;
                    }
                    break;
                case eComDialogType.eDECK_READ_ONLY_FINISH:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        m_DeckListEndReq = true;
                        m_DeckListBackReq = true;
                    }
                    break;
                case eComDialogType.eDECK_ARENA_FINISH:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        m_DeckListEndReq = true;
                        m_DeckListBackReq = true;
                        DeckManagerDisp2dMainSetDeckSaveReq();
                    }
                    break;
                case eComDialogType.eASSIST_CONFIRM:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
                    {
                        //アシスト確認画面を閉じる
                    }
                    break;
                case eComDialogType.eARENA_ENTRY_CHECK:
                    if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
                    {
                        m_DeckListEndReq = true;
                        m_DeckListBackReq = true;
                        // Entry confirmation raises the same end and back requests as the other
                        // finish paths. It also sets the saved-deck, list-out and list-reset
                        // flags.
                        m_DeckSaveCompFlg = true;
                        m_DeckListOutFlg = true;
                        m_DeckListResetReq = true;
                    }
                    break;
            }
			// Only YES and NO close the dialog here. The fuel and cancel buttons of the auto-start
			// dialog clear m_DialogFlg in their own branch, and any other result keeps the dialog
			// open for the next call.
			if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES
				|| MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO)
			{
				m_DialogFlg = false;
			}
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  自動編成確認ダイアログ表示
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainSetAutoDeckDialog()
		{
			bool tutorial = false;
            // The tutorial variant is used only during tutorial step eEDIT3_D2.
            if (m_TutoFlg && m_TutoStep == eTutoStep.eEDIT3_D2)
            {
                tutorial = true;
            }
			DeckManagerAutoDialog.Instance(nsResource.DeckManagerResource.eType.SCRIPT_OBJ3, tutorial);

			DeckManagerAutoDialog ad = DeckManagerAutoDialog.GetComponentDialog();
			ad.InitializeDialog();

			// Both flags are raised. m_DeckAutoDialogReq selects
			// DeckManagerDisp2dMainChkAutoDeckDialog as the poller, and m_DialogFlg marks a dialog
			// as open.
			m_DialogFlg = true;
			m_DeckAutoDialogReq = true;
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  自動編成確認ダイアログ表示
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainChkAutoDeckDialog()
		{
			// When idle, this runs the same touch-release countdown as
			// DeckManagerDisp2dMainChkDialog, but it opens no queued dialog.
			if(m_DeckAutoDialogReq == false)
			{
				if(m_DialogFreezeFrm == 6)
				{
					if(Common.ChkTouch(false) == false)
					{
						m_DialogFreezeFrm = 5;
					}
				}
				else if(m_DialogFreezeFrm > 0)
				{
					m_DialogFreezeFrm--;
				}
				return;
			}
			
			m_DialogFreezeFrm = 6;

			// Any result other than the three buttons leaves the dialog open and is checked again
			// next call.
			switch(DeckManagerAutoDialog.m_Result)
			{
			case DeckManagerAutoDialog.eResult.BUTTON1:
				m_DeckAutoReq = true;
				m_DialogFlg = false;
				m_DeckAutoDialogReq = false;
				break;
			case DeckManagerAutoDialog.eResult.BUTTON2:
				DeckManagerDisp2dMainSetDispType(eDispType.eDECK_AUTO);
				m_DialogFlg = false;
				m_DeckAutoDialogReq = false;
				break;
			case DeckManagerAutoDialog.eResult.BUTTON3:
				m_DialogFlg = false;
				m_DeckAutoDialogReq = false;
				break;
			}
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  アシスト確認ダイアログ表示
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainSetAssistDialog()
		{
			List<MsgEnumData.eMsgNum> msg = new List<MsgEnumData.eMsgNum>();
			List<System.Object[]> param = new List<System.Object[]>();
			// Arena and read-only modes always read deck 0; otherwise the currently selected deck
			// is used.
			int DeckNo = m_ArenaMode || m_DispType == eDispType.eDECK_READ_ONLY ? 0 : m_DeckSelectNo;
			for (int i = 0; i < COMP_LIST_MAX_NUM; i++)
			{
                // Empty deck slots and slots where the assist is not available are skipped, so the
                // dialog lists only slots that can show an assist.
                if (m_DeckCardNo[i] < 0) continue;
                if (ComUser.ComUserGetDeckAssistAvailable(DeckNo, i) == 0) continue;
                Owner2Card card = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[i]).ComOwner2CardGetCardParam();
				int AssisCharaId = card.GetParam(6);
				int SelectNo = card.GetParam(7);//選択位置：1～3
                // In read-only mode with the assist feature open, the assist character and
                // position come from m_ReadOnlyCard instead of the owned card.
                if(Common.GetProgOpenNo(Common.PROG_OPEN_ASSIST) && m_DispType == eDispType.eDECK_READ_ONLY)
                {
    				AssisCharaId = m_ReadOnlyCard[i].GetParam(6);
    				SelectNo = m_ReadOnlyCard[i].GetParam(7);
                }
				// A card without an assist character adds no entry.
				if(AssisCharaId <= 0) continue;
                Param2Assist assist = Param2Common.Param2CommonGetParamAssist(AssisCharaId);
				int select_no = SelectNo;
                // The position selects one of three consecutive parameters in each block starting
                // at 10, 20 and 30. For example, select_no 2 reads parameters 11, 21 and 31.
                int jobId = assist.GetParam(10 + (select_no-1));        //アシスト職業ID
				int SkillId = assist.GetParam(20 + (select_no-1));	//スキルID
				int UseCount = assist.GetParam(30 + (select_no-1));	//使用回数
                object[] obj = { select_no, jobId, SkillId, UseCount };
				// Message numbers are consecutive per assist character, so character 1 maps to
				// 7343 and character 3 to 7345.
				msg.Add((MsgEnumData.eMsgNum)(7343 + AssisCharaId - 1));
                // msg and param grow together, so entry n of each describes the same slot. If no
                // slot qualifies, both lists are passed empty.
                param.Add(obj);
            }
            DeckManagerAssistDialog.Instance(nsResource.DeckManagerResource.eType.SCRIPT_OBJ4, msg, param);
			DeckManagerAssistDialog ad = DeckManagerAssistDialog.GetComponentDialog();
			ad.InitializeDialog();

			m_DialogFlg = true;
			m_DeckAssistDialogReq = true;
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  アシスト確認ダイアログ表示
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        private void DeckManagerDisp2dMainChkAssistDialog()
		{
			if(m_DeckAssistDialogReq == false)
			{
				if(m_DialogFreezeFrm == 6)
				{
					if(Common.ChkTouch(false) == false)
					{
						m_DialogFreezeFrm = 5;
					}
				}
				else if(m_DialogFreezeFrm > 0)
				{
					m_DialogFreezeFrm--;
				}
				return;
			}
			
			m_DialogFreezeFrm = 6;

			// Only a CLOSE result ends the assist dialog; it has no other outcome here.
			if(DeckManagerAssistDialog.m_Result == DeckManagerAssistDialog.eResult.CLOSE)
			{
				m_DialogFlg = false;
				m_DeckAssistDialogReq = false;
			}
		}

        //---------------------------------------------------------------------------
        /*!
            @brief  GUI初期化処理
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        public void DeckManagerDisp2dMainInitOnGui()
		{
            // Loads the sort dialog's resources.
            DeckManagerSortDialog.ResourceLoad();
		}
        //---------------------------------------------------------------------------
        /*!
            @brief  GUI処理
            @param	None
            @retval	None
        */
        //---------------------------------------------------------------------------
        public void DeckManagerDisp2dMainContOnGui()
		{
            if (m_ErrorDialogFlg)
            {
                // The 1x1 black texture is created once, on the first frame an error dialog is
                // shown, and reused afterwards. Point filtering and no anisotropy keep the single
                // stretched pixel a flat colour.
                if (m_BgTex == null)
                {
                    m_BgTex = new Texture2D(1, 1);
                    m_BgTex.SetPixel(0, 0, Color.black);
                    m_BgTex.anisoLevel = 0;
                    m_BgTex.filterMode = FilterMode.Point;
                    m_BgTex.Apply();
                }

                GUI.depth = 5; //通信中のGUI表示から少し後ろに設定
                // The texture is stretched over the whole screen, darkening everything behind the
                // error dialog.
                GUI.DrawTexture(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), m_BgTex);
            }
        }
	};
}
