/*
 * Runs the card stock-in flow as a step machine and builds the deck manager's list header and
 * visible card slots. The stock flow is called repeatedly: m_CntCardStockStep counts calls within
 * the current step, so blocks guarded by a count of 1 do one-time setup. Later calls poll dialog
 * results or network status until DeckManagerDisp2dMainSetCardStockStep moves to another step. The
 * checked entries of m_CardListChkStat choose the dialog message, supply the card ids sent to the
 * server, and on success become eSELL. The header methods pick their text and style from
 * m_DispType and the selected slot. The list methods lay out cards from m_CardListTopNo through
 * the sorted list, plus two hidden page-touch slots.
 */
using UnityEngine;
using nsMsgEnum;
using nsNet;
using nsResource;
namespace nsCommon{
	public partial class DeckManagerDisp2dMain {
		
		/// <summary>
		/// Each call advances m_CntCardStockStep and then handles only the branch for
		/// m_CardStockStep, so a step's first call does its setup and later calls wait for a dialog
		/// or network result.
		/// </summary>
		private void DeckManagerDisp2dMainContCardStock(){
			Owner2Card cardParam;
			int i;
			Common.AddCount(ref m_CntCardStockStep, 1);
			if(m_CardStockStep == eCardStockStep.DIALOG){
				// On the first DIALOG call, checked cards are counted. With none checked, the
				// dialog shows a warning and offers only YES. Otherwise it asks for confirmation
				// with YES and NO.
				if(m_CntCardStockStep == 1){
					m_CardListCheckCardNum = 0;
					for(i = 0; i < ComUser.OWNER_CARD_MAX; i++){
						if(m_CardListChkStat[i] == eCardChkStat.eCHECK){
							m_CardListCheckCardNum++;
						}
					}
					MenuDialog_Base.Instance();
					MenuDialogCommon _menuDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					_menuDialog.Initialize();
					if(m_CardListCheckCardNum == 0){
						_menuDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
						_menuDialog.AddButton(MenuDialog_Base.eButtonType.YES);
						_menuDialog.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_SELL_DIALOG1);
						m_Sound.DeckManagerSoundSetSeWarning();
					}else{
						_menuDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
						_menuDialog.AddButton(MenuDialog_Base.eButtonType.YES);
						_menuDialog.AddButton(MenuDialog_Base.eButtonType.NO);
						m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
						_menuDialog.SetMessage(MsgEnumData.eMsgNum.MSG_STOCK_IN_CHECK);
					}
					
				}
				// This check also runs on the setup call, so an answer is acted on as soon as
				// MenuDialog_Base reports it.
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES){
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.ACCESS);
					m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
				}else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO){
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.NONE);
					m_ComCard.ComDisp2dCardSetStatusSellDialog(false);
				}
				
			}else if(m_CardStockStep == eCardStockStep.ACCESS){
				// cardId is built only on the first ACCESS call. Later calls pass null, so the id
				// array goes to ComNetSetCardStockMove once per stock request.
				long[] cardId = null;
				if(m_CntCardStockStep == 1){
					cardId = new long[m_CardListCheckCardNum];
					// The count is reset and reused as the write index. For example, with slots 3
					// and 7 checked, cardId[0] is slot 3's id, cardId[1] is slot 7's id, and the
					// count ends at 2 again.
					m_CardListCheckCardNum = 0;
					for(i = 0; i < ComUser.OWNER_CARD_MAX; i++){
						if(m_CardListChkStat[i] == eCardChkStat.eCHECK){
							cardParam = ComUser.ComUserGetOwner2Card(i);
							cardId[m_CardListCheckCardNum] = cardParam.GetId();
							m_CardListCheckCardNum++;
						}
					}
					m_CardSellNowFlg = true;
				}
				// A result of 2 is success, anything above 2 ends the flow, and lower values leave
				// the step unchanged so the next call polls again.
				m_DeckLoadStat = (int)Common.GetComNet().ComNetSetCardStockMove(out int num, cardId);
				if(m_DeckLoadStat == 2){
					// On success, every checked slot becomes eSELL in both the state array and the
					// card list, and the stock count grows by the number sent.
					for(i = 0; i < ComUser.OWNER_CARD_MAX; i++){
						if(m_CardListChkStat[i] == eCardChkStat.eCHECK){
							m_CardListChkStat[i] = eCardChkStat.eSELL;
							m_CardList.DeckManagerDisp2dCardListSetCardSell(i);
						}
					}
					ComUser.ComUserAddCardStockData(m_CardListCheckCardNum);
					m_CardSellNowFlg = false;
					m_CardSellCompFlg = true;
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.STOCK_WAIT);
				}else if(m_DeckLoadStat > 2){
					m_CardSellNowFlg = false;
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.NONE);
				}
			}else if(m_CardStockStep == eCardStockStep.STOCK_WAIT){
				// STOCK_WAIT waits for the current dialog to report CLOSE before showing the
				// result dialog.
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE){
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.STOCK_COMP);
				}
			}else if(m_CardStockStep == eCardStockStep.GET_CARD_NUM){
				// eWAIT keeps polling on the next call, eCOMP goes to the result dialog, and any
				// other status abandons the flow.
				switch(Common.GetComNet().ComNetSetOwnerCardNumDbAccessReq()){
				case nsNet.ComNetMain.eAccessStep.eWAIT:
					
					break;
				case nsNet.ComNetMain.eAccessStep.eCOMP:
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.STOCK_COMP);
					break;
				default:
					m_CardSellNowFlg = false;
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.NONE);
					break;
				}
			}else if(m_CardStockStep == eCardStockStep.STOCK_COMP){
				if(m_CntCardStockStep == 1){
					// A sort request is raised once the result is shown, because the stocked cards
					// have changed the list.
					m_CardListSortReq = true;
					MenuDialog_Base.Instance();
					MenuDialogCommon _menuDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					_menuDialog.Initialize();
					_menuDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
					_menuDialog.AddButton(MenuDialog_Base.eButtonType.YES);
					_menuDialog.SetMessage(MsgEnumData.eMsgNum.MSG_STOCK_IN_RESULT);
				}
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES){
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.STOCK_AFTER);
				}
			}else if(m_CardStockStep == eCardStockStep.STOCK_AFTER){
				// After the result dialog closes, the stock screen returns to the card list, while
				// the card status screen is told through m_CardStatusSellFlg.
				if(MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE){
					DeckManagerDisp2dMainSetCardStockStep(eCardStockStep.NONE);
					if(m_DispType == eDispType.eCARD_STOCK){
						DeckManagerDisp2dMainSetDispType(eDispType.eCARD_LIST);
					}else if(m_DispType == eDispType.eCARD_STATUS){
						m_CardStatusSellFlg = true;
					}
				}
			}
		}
		
		/// <summary>
		/// The header style is chosen as follows: 0 for collection or deck slots below 5, 1 for
		/// deck slots 5 and above, 2 for the compo base card, and 3 for compo material slots. Style
		/// 3 also appends the checked count, for example "( 4 / 12 )".
		/// </summary>
		private void DeckManagerDisp2dManiSetListHeaderStart(){
			DeckManagerListHeader deckHeader;
			string text1 = string.Empty;
			string text2 = string.Empty;
			int type = 0;
			if(m_DispType == eDispType.eCARD_COLLECTION){
				DeckManagerDisp2dMainGetUpperInfoTextPack(ref text1,ref text2);
			}else if(m_DispType == eDispType.eCARD_SELECT){
				DeckManagerDisp2dMainGetUpperInfoTextDeck(ref text1,ref text2);
				// The card number in the selected slot is saved before the list opens so the prior
				// choice is kept.
				m_CardListBeforeSelNo = m_DeckCardNo[m_DeckListSelectNo];
				if(m_DeckListSelectNo >= 5){
					type = 1;
				}
			}else{
				DeckManagerDisp2dMainGetUpperInfoTextCompoBaseCard(ref text1,ref text2);
				m_CardListBeforeSelNo = m_CompoCardNo[m_CompoMainSelectNo];
				type = 2;
				if(m_CompoMainSelectNo > 0){
					type = 3;
					text1 = text1 + " ( " + m_CardListCheckCardNum + " / " + 12 + " )";
				}
			}
			// The header object is created first, then fetched and filled with the chosen texts
			// and style.
			DeckManagerListHeader.Instance(DeckManagerResource.eType.SCRIPT_OBJ2);
			deckHeader = DeckManagerListHeader.GetComponent();
			deckHeader.Initialize(text1,text2,type);
		}
		
		private void DeckManagerDisp2dManiSetListHeaderClear(){
			// The null check lets this run when no header has been created.
			if(DeckManagerListHeader.GetComponent() != null){
				DeckManagerListHeader.GetComponent().EndReq();
			}
		}
		
		/// <summary>
		/// Hides the list cards, closes m_Scr2 and hides four UI parts. The header is cleared only
		/// for card select, card add, and collection screens with a pack number of 0 or more.
		/// </summary>
		private void DeckManagerDisp2dManiSetListUIClear(){
			DeckManagerDisp2dMainSetDispClearCardList();
			m_Scr2.CloseUI();
			m_FlashUI.SetDrawFlag(m_Parts[4],false);
			m_FlashUI.SetDrawFlag(m_Parts[6],false);
			m_FlashUI.SetDrawFlag(m_Parts[5],false);
			m_FlashUI.SetDrawFlag(m_Parts[11],false);
			if(m_DispType == eDispType.eCARD_SELECT || m_DispType == eDispType.eCARD_ADD || (m_DispType == eDispType.eCARD_COLLECTION && m_CollectPackNo >= 0)){
				DeckManagerDisp2dManiSetListHeaderClear();
			}
		}
		
		/// <summary>
		/// On the card add screen with a material slot selected, the first header line is rebuilt
		/// so the checked count out of 12 stays current.
		/// </summary>
		private void DeckManagerDisp2dManiContListHeaderUpdate(){
			if(m_DispType == eDispType.eCARD_ADD){
				if(m_CompoMainSelectNo > 0)	{
					string text = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_COMPO_HEADER2);
					text = text + " ( " + m_CardListCheckCardNum + " / " + 12 + " )";
					DeckManagerListHeader.GetComponent().SetTextUpdate(0,text);
				}
			}
		}
		
		/// <summary>
		/// Deck slots below 5 use HEADER1 and the rest use HEADER2. An empty slot (a negative card
		/// number) leaves str2 empty. Otherwise str2 joins level, rarity, character, weapon, and a
		/// labelled deck parameter for the slot.
		/// </summary>
		private void DeckManagerDisp2dMainGetUpperInfoTextDeck(ref string str1,ref string str2){
			Owner2Card cardParam;
			int selectNo = m_DeckListSelectNo;
			int partyNo;
			MsgEnumData.eMsgNum[] itemTextData = new MsgEnumData.eMsgNum[]{
				MsgEnumData.eMsgNum.MSG_CARD_PARAM0,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM1,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM2,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM3,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM4,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM5,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM6,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM7,
				MsgEnumData.eMsgNum.MSG_CARD_PARAM8
			};
			if(selectNo < 5){
				str1 = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DECK_HEADER1);
			}else{
				str1 = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_DECK_HEADER2);
			}
			str2 = string.Empty;
			if(m_DeckCardNo[selectNo] < 0){
				return;
			}
			cardParam = ComUser.ComUserGetComOwner2Card(m_DeckCardNo[selectNo]).ComOwner2CardGetCardParam();
			str2 = str2 + Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_LEVEL) + cardParam.GetParam(1);
			str2 = str2 + "  ";
			str2 = str2 + Common.GetMessageLoader().GetMessage(m_CardRare[cardParam.GetParam(34)]);
			str2 = str2 + "  ";
			str2 = str2 + ComGame.GetCharaName(cardParam.GetCharaId());
			str2 = str2 + "  ";
			str2 = str2 + ComGame.GetArmName(cardParam.GetParam(33),cardParam.GetParam(11));
			str2 = str2 + "  ";
			// The label index is clamped so slots 0 to 4 all use PARAM0, slot 5 uses PARAM1, and
			// slot 12 uses PARAM8, the last of the nine entries.
			partyNo = selectNo - 5;
			if(partyNo < 0){
				partyNo = -1;
			}
			str2 = str2 + Common.GetMessageLoader().GetMessage(itemTextData[partyNo + 1]);
			str2 = str2 + " ";
			str2 = str2 + cardParam.GetDeckParam(selectNo);
		}
		
		/// <summary>
		/// A negative compo selection returns without touching either string, leaving the caller's
		/// values. Slot 0 is the base card (HEADER1), and any other slot uses HEADER2. The detail
		/// line always uses PARAM0 and deck parameter 0.
		/// </summary>
		private void DeckManagerDisp2dMainGetUpperInfoTextCompoBaseCard(ref string str1,ref string str2){
			if(m_CompoMainSelectNo < 0){
				return;
			}
			if(m_CompoMainSelectNo == 0){
				str1 = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_COMPO_HEADER1);
			}else{
				str1 = Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_COMPO_HEADER2);
			}
			str2 = string.Empty;
			if(m_CompoCardNo[m_CompoMainSelectNo] < 0){
				return;
			}
			Owner2Card cardParam = ComUser.ComUserGetOwner2Card(m_CompoCardNo[m_CompoMainSelectNo]);
			str2 = str2 + Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_LEVEL) + cardParam.GetParam(1);
			str2 = str2 + "  ";
			str2 = str2 + Common.GetMessageLoader().GetMessage(m_CardRare[cardParam.GetParam(34)]);
			str2 = str2 + "  ";
			str2 = str2 + ComGame.GetCharaName(cardParam.GetCharaId());
			str2 = str2 + "  ";
			str2 = str2 + ComGame.GetArmName(cardParam.GetParam(33),cardParam.GetParam(11));
			str2 = str2 + "  ";
			str2 = str2 + Common.GetMessageLoader().GetMessage(MsgEnumData.eMsgNum.MSG_CARD_PARAM0);
			str2 = str2 + " ";
			str2 = str2 + cardParam.GetDeckParam(0);
		}
		
		/// <summary>
		/// The rows hold upper and lower header texts per pack, and m_CollectPackNo counts from 1,
		/// so pack 1 reads row 0.
		/// </summary>
		private void DeckManagerDisp2dMainGetUpperInfoTextPack(ref string str1,ref string str2){
			MsgEnumData.eMsgNum[,] packText = new MsgEnumData.eMsgNum[,]{
				{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER1_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER1_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER2_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER2_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER3_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER3_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER4_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER4_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER5_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER5_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER6_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER6_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER7_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER7_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER8_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER8_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER9_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER9_D
				},{
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER10_U,
					MsgEnumData.eMsgNum.MSG_CARD_PACK_HEADER10_D
				}
			};
			// Each line independently prefers its stored override text, and falls back to the
			// table only when the override is null.
			if(m_PackText1 == null){
				str1 = Common.GetMessageLoader().GetMessage(packText[m_CollectPackNo-1,0]);
			}else{
				str1 = m_PackText1;
			}
			if(m_PackText2 == null){
				str2 = Common.GetMessageLoader().GetMessage(packText[m_CollectPackNo-1,1]);
			}else{
				str2 = m_PackText2;
			}
		}
		
		/// <summary>
		/// Opens the sort dialog preset to the current sort type and raises m_SortDialogFlg while
		/// it is shown.
		/// </summary>
		private void DeckManagerDisp2dManiSetSortDialogStart(){
			DeckManagerSortDialog.Instance(nsResource.DeckManagerResource.eType.SCRIPT_OBJ1);
			DeckManagerSortDialog sortDialog = DeckManagerSortDialog.GetComponentDialog();
			sortDialog.InitializeDialog(DeckManagerDisp2dMainGetCardListSortSetType1());
			m_SortDialogFlg = true;
		}
		
		/// <summary>
		/// Hides message slots 2 to 5, which hold the upper info texts.
		/// </summary>
		private void DeckManagerDisp2dMainSetUpperInfoClear(){
			m_Message[2].SetDrawFlag(false);
			m_Message[3].SetDrawFlag(false);
			m_Message[4].SetDrawFlag(false);
			m_Message[5].SetDrawFlag(false);
		}
		
		/// <summary>
		/// The list length is the owned card count, plus one extra entry when m_CardListReleaseFlg
		/// is set. The collection screen replaces this with the full card parameter count. Slot i
		/// shows list entry m_CardListTopNo + i. For example, with top 20, 10 slots and 25 cards,
		/// slots 0 to 4 are shown and slots 5 to 9 are hidden.
		/// </summary>
		private void DeckManagerDisp2dMainSetDispCardList(){
			int listMaxNum = ComUser.ComUserGetCardNum();
			m_CardListDispNum = 0;
			int topNo = m_CardListTopNo;
			if(m_CardListReleaseFlg){
				listMaxNum++;
			}
			if(m_DispType == eDispType.eCARD_COLLECTION){
				listMaxNum = Param2Common.m_CardParamDataNum;
			}
			// Pending asset bundle reads are cancelled before new card textures are requested for
			// the slots.
			ComAssetBundle.ComAssetBundleSetReadCancel();
			for(int i=0;i<m_CardDispMaxNum;i++){
				int scrollPageNo = topNo + i;
				if(scrollPageNo >= listMaxNum){
					m_ComCard.ComDisp2dCardSetDispFlg(i,false);
					continue;
				}else if(scrollPageNo < 0){
					// A negative entry skips the slot, leaving its previous state untouched.
					continue;
				}
				int sortListNo = m_CardList.DeckManagerDisp2dCardListGetSortCardNo(scrollPageNo);
                if (sortListNo < 0) {
					// When the list has the extra release entry, slot 0 gets a hidden secret-size
					// card that still counts toward m_CardListDispNum.
					if(m_CardListReleaseFlg && i == 0){
						m_ComCard.ComDisp2dCardInitDispStart(i,null,ComDisp2dCard.eCardSize.eSECRET);
						m_ComCard.ComDisp2dCardSetPri(i,95);
						m_ComCard.ComDisp2dCardSetDispFlg(i,false);
						m_CardListDispNum++;
                    } else {
						m_ComCard.ComDisp2dCardSetDispFlg(i,false);
					}
                    continue;
                }
				Owner2Card cardParam;
				if(m_DispType == eDispType.eCARD_COLLECTION){
					// Collection entries copy master card parameters into the per-slot
					// m_CollectCard buffer, so each slot owns its own display data.
					Param2Common.Param2CommonCopyParamCardToOwnerCard(m_CollectCard[i],sortListNo);
					cardParam = m_CollectCard[i];
				}else{
					cardParam = ComUser.ComUserGetComOwner2Card(m_CardList.DeckManagerDisp2dCardListGetSortCardNo(scrollPageNo)).ComOwner2CardGetCardParam();
				}
				// The texture buffer number is kept per slot so the loaded image can be matched to
				// its card later.
				m_CardBufNo[i] = m_ComCard.ComDisp2dCardInitCharaTex(i,cardParam.GetParam(32));
				m_ComCard.ComDisp2dCardInitDispStart(i,cardParam,ComDisp2dCard.eCardSize.eSIZE1);
				m_ComCard.ComDisp2dCardSetPri(i,95);
				m_ComCard.ComDisp2dCardSetDispFlg(i,true);
				m_CardListDispNum++;
			}
			// Two extra slots after the visible ones, at m_CardDispMaxNum and m_CardDispMaxNum +
			// 1, serve as back-page and next-page touch targets. They are prepared as hidden
			// secret-size cards.
			m_CardListBackPageTouchNo = m_CardDispMaxNum;
			m_ComCard.ComDisp2dCardInitDispStart(m_CardListBackPageTouchNo,null,ComDisp2dCard.eCardSize.eSECRET);
			m_ComCard.ComDisp2dCardSetPri(m_CardListBackPageTouchNo,95);
			m_ComCard.ComDisp2dCardSetDispFlg(m_CardListBackPageTouchNo,false);
			m_CardListNextPageTouchNo = m_CardDispMaxNum + 1;
			m_ComCard.ComDisp2dCardInitDispStart(m_CardListNextPageTouchNo,null,ComDisp2dCard.eCardSize.eSECRET);
			m_ComCard.ComDisp2dCardSetPri(m_CardListNextPageTouchNo,95);
			m_ComCard.ComDisp2dCardSetDispFlg(m_CardListNextPageTouchNo,false);
		}
		
		/// <summary>
		/// Relies on the page-touch indices stored by DeckManagerDisp2dMainSetDispCardList to hide
		/// those two slots along with the visible ones.
		/// </summary>
		private void DeckManagerDisp2dMainSetDispClearCardList(){
			for(int i=0;i<m_CardDispMaxNum;i++){
				m_ComCard.ComDisp2dCardSetDispFlg(i,false);
			}
			m_ComCard.ComDisp2dCardSetDispFlg(m_CardListBackPageTouchNo,false);
			m_ComCard.ComDisp2dCardSetDispFlg(m_CardListNextPageTouchNo,false);
		}
	}
}
