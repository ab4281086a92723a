/*
 * Drives the card status panel on each call. On the setup pass (m_CntDispType == 1) it loads the
 * card for m_CardStatusCardNo from a source chosen by the previous screen m_DispTypeOld, then sets
 * the panel's buttons, icons and flags. On every call it updates the panel through m_ComCard and
 * reacts to its input. A pending lock change (m_CardGardReq) is sent through m_Net over several
 * calls, and until it finishes it blocks navigation, button handling and closing by back. Closing
 * either returns to m_DispTypeOld, moving the card to stock first when stocking finished, or opens
 * the composition screen with this card as its base.
 */
namespace nsCommon
{
	public partial class DeckManagerDisp2dMain
	{
		private void DeckManagerDisp2dMainContCardStatusMain()
		{
			int num;
			int pos;
			int dispNum;
			bool compoReq = false;
			bool cardListLDispFlg = false;
			bool cardListRDispFlg = false;
			bool readOnlyFlg = false;
			// Setup runs only when m_CntDispType is 1; the rest of the method runs on every call.
			if (this.m_CntDispType == 1)
			{
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
				{
					// Here the existing m_StatusCard object is passed in, while the other two
					// branches replace the reference.
					Param2Common.Param2CommonCopyParamCardToOwnerCard(this.m_StatusCard, this.m_CardStatusCardNo);
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY)
				{
					this.m_StatusCard = this.m_ReadOnlyCard[this.m_CardStatusCardNo];
					readOnlyFlg = true;
				}
				else
				{
					this.m_StatusCard = ComUser.ComUserGetOwner2Card(this.m_CardStatusCardNo);
				}
				// readOnlyFlg is true only when the card was taken from m_ReadOnlyCard.
				this.DeckManagerDisp2dMainSetAllCardParam(false, readOnlyFlg);
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
				{
					this.m_ComCard.ComDisp2dStatus2SetDispReq(true, this.m_StatusCard, 95, false);
				}
				else
				{
					this.m_ComCard.ComDisp2dStatus2SetDispReq(true, this.m_StatusCard, 95, true);
				}
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
				{
					this.m_ComCard.ComDisp2dStatus2SetLeaderIcon(false);
				}
				else
				{
					// The leader icon depends only on the count returned in num: it is shown when
					// num is 0.
					this.ComDisp2dCardChkOtherDeckCard(out dispNum, out num, this.m_StatusCard, true, false);
					if (num == 0)
					{
						this.m_ComCard.ComDisp2dStatus2SetLeaderIcon(true);
					}
					else
					{
						this.m_ComCard.ComDisp2dStatus2SetLeaderIcon(false);
					}
				}
				// Sell and lock buttons start enabled; the branch chain below turns them off for
				// composition, the add screen's previously selected card and read-only decks.
				this.m_ComCard.ComDisp2dStatus2SetStatusSellButtonFlg(true);
				this.m_ComCard.ComDisp2dStatus2SetStatusRockButtonFlg(true);
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
				{
					if (ComUser.ComUserGetCardCollection(this.m_CardStatusCardNo) == false)
					{
						this.m_ComCard.ComDisp2dStatus2SetVoiceIcon(1);
					}
					else
					{
						this.m_ComCard.ComDisp2dStatus2SetVoiceIcon(2);
					}
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY)
				{
					this.m_ComCard.ComDisp2dStatus2SetVoiceIcon(0);
				}
				else
				{
					this.m_ComCard.ComDisp2dStatus2SetVoiceIcon(2);
				}
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COMPO)
				{
					// In composition only the base card, slot 0 of m_CompoCardNo, keeps its lock
					// button; other material cards lose it.
					if (this.m_CardStatusCardNo != this.m_CompoCardNo[0])
					{
						this.m_ComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
						this.m_ComCard.ComDisp2dStatus2SetStatusRockButtonFlg(false);
					}
					this.m_ComCard.ComDisp2dStatus2SetStatusSellButtonFlg(false);
					if (this.m_DispTypeOld != DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
					{
						if (this.m_CardListChkStat[this.m_CardStatusCardNo] == DeckManagerDisp2dMain.eCardChkStat.eROCK)
						{
							this.m_ComCard.ComDisp2dStatus2SetStatusRockFlg(true);
						}
						else
						{
							this.m_ComCard.ComDisp2dStatus2SetStatusRockFlg(false);
						}
					}
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_ADD && this.m_CardStatusCardNo == this.m_CardListBeforeSelNo)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusSellButtonFlg(false);
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusRockButtonFlg(false);
					this.m_ComCard.ComDisp2dStatus2SetStatusSellButtonFlg(false);
				}
				else if (this.m_DispTypeOld != DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION && this.m_CardListChkStat[this.m_CardStatusCardNo] == DeckManagerDisp2dMain.eCardChkStat.eROCK)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusRockFlg(true);
				}
				else
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusRockFlg(false);
				}
				// The deck flag is cleared, then set if any of four checks matches: the previously
				// selected card, any deck slot, the other-deck check returning true with num 0, or
				// an arena deck outside collection and read-only views.
				this.m_ComCard.ComDisp2dStatus2SetStatusDeckFlg(false);
				if (this.m_CardListBeforeSelNo == this.m_CardStatusCardNo)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusDeckFlg(true);
				}
				for (int i = 0; i < this.m_CardDispMaxNum; i++)
				{
					if (this.m_DeckCardNo[i] == this.m_CardStatusCardNo)
					{
						this.m_ComCard.ComDisp2dStatus2SetStatusDeckFlg(true);
						break;
					}
				}
				if (this.ComDisp2dCardChkOtherDeckCard(out dispNum, out num, this.m_StatusCard, true, true) && num == 0)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusDeckFlg(true);
				}
				if (this.m_DispTypeOld != DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION && this.m_DispTypeOld != DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY && nsStronghold.ComArena.IsSetArenaDeck(this.m_StatusCard.GetId()))
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusDeckFlg(true);
				}
				// The composition flag set at 80 is overwritten here. It is false on the
				// composition screen and in read-only view. On the add screen it is true only
				// while no base card is chosen (m_CompoCardNo[0] < 0). It is true everywhere else.
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COMPO || this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_ADD)
				{
					if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COMPO)
					{
						this.m_ComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
					}
					else if (this.m_CompoCardNo[0] >= 0)
					{
						this.m_ComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
					}
					else
					{
						this.m_ComCard.ComDisp2dStatus2SetStatusCompoFlg(true);
					}
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_READ_ONLY)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusCompoFlg(false);
				}
				else
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusCompoFlg(true);
				}
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusCollection(true);
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COMPO)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusStockButtonFlg(false);
				}
				// A card in the eCHECK state cannot be stocked, whatever the screen.
				if (this.m_CardListChkStat[this.m_CardStatusCardNo] == DeckManagerDisp2dMain.eCardChkStat.eCHECK)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusStockButtonFlg(false);
				}
				if (this.m_TutoFlg)
				{
					this.m_ComCard.ComDisp2dStatus2SetStatusCollection(true);
				}
				// These exit flags are reset so a value left from an earlier card cannot close the
				// new panel at once.
				this.m_BackButtonTouchFlg = false;
				this.m_CardStatusSellFlg = false;
				this.m_CardStatusStockFlg = false;
			}
			bool flag = this.m_ComCard.ComDisp2dStatus2ContUpdate((int)this.m_DispTypeOld);
			// A true result is kept in m_BackButtonStopReq and also holds back the close at 465
			// until a later call returns false.
			this.m_BackButtonStopReq = flag;
			if (this.m_ComCard.ComDisp2dStatus2ChkStatusStockComp())
			{
				this.m_CardStatusStockFlg = true;
			}
			// While a lock change is pending, the request is re-sent each call with the lock state
			// already toggled at 374; navigation and buttons are skipped meanwhile.
			if (this.m_CardGardReq)
			{
				Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CardStatusCardNo);
				bool rockFlg;
				if (this.m_CardListChkStat[this.m_CardStatusCardNo] == DeckManagerDisp2dMain.eCardChkStat.eROCK)
				{
					rockFlg = true;
				}
				else
				{
					rockFlg = false;
				}
				int num2 = (int)this.m_Net.DeckManagerNetSetOwnerCardRockAccess(owner2Card.GetId(), rockFlg);
				// The request ends once the returned status reaches 2 or more; below that it is
				// retried on the next call.
				if (num2 >= 2)
				{
					this.m_CardGardReq = false;
				}
			}
			else
			{
				// A request of 1 moves to the previous card and 2 to the next, in the list the
				// player came from: deck slots, the 13 composition slots, or the sorted card list.
				if (this.m_ComCard.ComDisp2dStatus2GetStatusNextCardReq() == 1 || this.m_ComCard.ComDisp2dStatus2GetStatusNextCardReq() == 2)
				{
					int cardStatusCardNo = this.m_CardStatusCardNo;
					if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_LIST || this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_ARENA)
					{
						// If the card is not found, num ends equal to the list length.
						for (num = 0; num < this.m_CardDispMaxNum; num++)
						{
							if (this.m_DeckCardNo[num] == this.m_CardStatusCardNo)
							{
								break;
							}
						}
						if (this.m_ComCard.ComDisp2dStatus2GetStatusNextCardReq() == 1)
						{
							// Example: m_DeckCardNo = [10, -1, 12, -1, 14] with the current card
							// at index 2. Previous checks index 1 (empty) and then index 0, giving
							// 10. Next checks index 3 and then index 4, giving 14.
							for (pos = num - 1; pos >= 0; pos--)
							{
								if (this.m_DeckCardNo[pos] >= 0)
								{
									break;
								}
							}
							if (pos < 0)
							{
								// Wraps to the end. This loop stops at num, so when no other slot
								// holds a card, pos lands on the current card and
								// m_CardStatusCardNo stays the same.
								for (pos = this.m_CardDispMaxNum - 1; pos > num; pos--)
								{
									if (this.m_DeckCardNo[pos] >= 0)
									{
										break;
									}
								}
							}
							this.m_CardStatusCardNo = this.m_DeckCardNo[pos];
						}
						else
						{
							for (pos = num + 1; pos < this.m_CardDispMaxNum; pos++)
							{
								if (this.m_DeckCardNo[pos] >= 0)
								{
									break;
								}
							}
							if (pos >= this.m_CardDispMaxNum)
							{
								// Wraps to the start. From index 4 in [10, -1, 12, -1, 14], next
								// finds nothing after it and lands on index 0, giving 10.
								for (pos = 0; pos < num; pos++)
								{
									if (this.m_DeckCardNo[pos] >= 0)
									{
										break;
									}
								}
							}
							this.m_CardStatusCardNo = this.m_DeckCardNo[pos];
						}
					}
					else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COMPO)
					{
						for (num = 0; num < 13; num++)
						{
							if (this.m_CompoCardNo[num] == this.m_CardStatusCardNo)
							{
								break;
							}
						}
						if (this.m_ComCard.ComDisp2dStatus2GetStatusNextCardReq() == 1)
						{
							for (pos = num - 1; pos >= 0; pos--)
							{
								if (this.m_CompoCardNo[pos] >= 0)
								{
									break;
								}
							}
							if (pos < 0)
							{
								for (pos = 12; pos > num; pos--)
								{
									if (this.m_CompoCardNo[pos] >= 0)
									{
										break;
									}
								}
							}
							this.m_CardStatusCardNo = this.m_CompoCardNo[pos];
						}
						else
						{
							for (pos = num + 1; pos < 13; pos++)
							{
								if (this.m_CompoCardNo[pos] >= 0)
								{
									break;
								}
							}
							if (pos >= 13)
							{
								for (pos = 0; pos < num; pos++)
								{
									if (this.m_CompoCardNo[pos] >= 0)
									{
										break;
									}
								}
							}
							this.m_CardStatusCardNo = this.m_CompoCardNo[pos];
						}
					}
					else
					{
						for (num = 0; num < this.m_CardList.DeckManagerDisp2dCardListGetSortRestNum(); num++)
						{
							if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(num) == this.m_CardStatusCardNo)
							{
								break;
							}
						}
						if (this.m_ComCard.ComDisp2dStatus2GetStatusNextCardReq() == 1)
						{
							for (pos = num - 1; pos >= 0; pos--)
							{
								if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos) >= 0)
								{
									break;
								}
							}
							if (pos < 0)
							{
								for (pos = this.m_CardList.DeckManagerDisp2dCardListGetSortRestNum() - 1; pos > num; pos--)
								{
									if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos) >= 0)
									{
										break;
									}
								}
							}
							this.m_CardStatusCardNo = this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos);
						}
						else
						{
							for (pos = num + 1; pos < this.m_CardList.DeckManagerDisp2dCardListGetSortRestNum(); pos++)
							{
								if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos) >= 0)
								{
									break;
								}
							}
							if (pos >= this.m_CardList.DeckManagerDisp2dCardListGetSortRestNum())
							{
								for (pos = 0; pos < num; pos++)
								{
									if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos) >= 0)
									{
										break;
									}
								}
							}
							this.m_CardStatusCardNo = this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos);
						}
					}
					// Setting m_CntDispType to 0 only when the card changed stops the setup pass
					// at 15 from running on this call.
					if (cardStatusCardNo != this.m_CardStatusCardNo)
					{
						this.m_CntDispType = 0;
					}
				}
				DeckManagerDisp2dMain.eCardStatButton statButton = (DeckManagerDisp2dMain.eCardStatButton)this.m_ComCard.ComDisp2dStatus2GetStatusButtonTouch();
				switch (statButton)
				{
				case DeckManagerDisp2dMain.eCardStatButton.eSELL:
					this.DeckManagerDisp2dMainSetCardSellStep(DeckManagerDisp2dMain.eCardSellStep.eDIALOG);
					break;
				case DeckManagerDisp2dMain.eCardStatButton.eROCK:
					// Toggling treats every state other than eROCK, including eCHECK, as unlocked,
					// so it becomes eROCK; the server is then updated on following calls.
					if (this.m_CardListChkStat[this.m_CardStatusCardNo] == DeckManagerDisp2dMain.eCardChkStat.eROCK)
					{
						this.m_CardListChkStat[this.m_CardStatusCardNo] = DeckManagerDisp2dMain.eCardChkStat.eNONE;
					}
					else
					{
						this.m_CardListChkStat[this.m_CardStatusCardNo] = DeckManagerDisp2dMain.eCardChkStat.eROCK;
					}
					this.m_CardGardReq = true;
					break;
				case DeckManagerDisp2dMain.eCardStatButton.eCOMPO:
					compoReq = true;
					break;
				case DeckManagerDisp2dMain.eCardStatButton.eSTOCK:
					break;
				}
				// Left and right arrows do not wrap. In deck and composition lists, left shows
				// whenever the card is not in slot 0, even if the earlier slots are empty. Right
				// shows only when some later slot holds a card.
				if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_LIST || this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eDECK_ARENA)
				{
					if (this.m_CardStatusCardNo != this.m_DeckCardNo[0])
					{
						cardListLDispFlg = true;
					}
					for (num = 0; num < this.m_CardDispMaxNum; num++)
					{
						if (this.m_DeckCardNo[num] == this.m_CardStatusCardNo)
						{
							break;
						}
					}
					for (num++; num < this.m_CardDispMaxNum; num++)
					{
						if (this.m_DeckCardNo[num] >= 0)
						{
							cardListRDispFlg = true;
							break;
						}
					}
				}
				else if (this.m_DispTypeOld == DeckManagerDisp2dMain.eDispType.eCARD_COMPO)
				{
					if (this.m_CardStatusCardNo != this.m_CompoCardNo[0])
					{
						cardListLDispFlg = true;
					}
					for (num = 0; num < 13; num++)
					{
						if (this.m_CompoCardNo[num] == this.m_CardStatusCardNo)
						{
							break;
						}
					}
					for (num++; num < 13; num++)
					{
						if (this.m_CompoCardNo[num] >= 0)
						{
							cardListRDispFlg = true;
							break;
						}
					}
				}
				else
				{
					// For the sorted list, both arrows require an actual card (number >= 0) on
					// that side of the current entry.
					for (num = 0; num < this.m_CardList.DeckManagerDisp2dCardListGetSortRestNum(); num++)
					{
						if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(num) == this.m_CardStatusCardNo)
						{
							break;
						}
					}
					for (pos = num - 1; pos >= 0; pos--)
					{
						if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos) >= 0)
						{
							cardListLDispFlg = true;
							break;
						}
					}
					for (pos = num + 1; pos < this.m_CardList.DeckManagerDisp2dCardListGetSortRestNum(); pos++)
					{
						if (this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(pos) >= 0)
						{
							cardListRDispFlg = true;
							break;
						}
					}
				}
				this.m_ComCard.ComDisp2dStatus2SetStatusAllowLDispFlg(cardListLDispFlg);
				this.m_ComCard.ComDisp2dStatus2SetStatusAllowRDispFlg(cardListRDispFlg);
			}
			// Back counts only when no lock change is pending. Sell and stock completion close the
			// panel regardless, but all three wait while flag is true, and the flags stay set so
			// the close is retried on later calls.
			if ((this.m_BackButtonTouchFlg && this.m_CardGardReq == false) || this.m_CardStatusSellFlg || this.m_CardStatusStockFlg)
			{
				if (flag == false)
				{
					if (this.m_CardStatusStockFlg)
					{
						// The stock move runs before DeckManagerDisp2dMainSetDispType, so
						// m_DispType still holds the type current at the time of the call.
						this.DeckManagerDisp2dMainSetCardStockMove(this.m_CardStatusCardNo);
					}
					this.m_ComCard.ComDisp2dStatus2SetDispReq(false, null, 95, false);
					this.m_Sound.DeckManagerSoundSetSeCancel();
					this.DeckManagerDisp2dMainSetDispType(this.m_DispTypeOld);
				}
			}
			else if (compoReq)
			{
				this.DeckManagerDisp2dMainSetCompoBaseCardNo(this.m_CardStatusCardNo);
				this.m_ComCard.ComDisp2dStatus2SetDispReq(false, null, 95, false);
				// The previous screen is saved so the composition screen has it in
				// m_DispTypeCompoOld.
				this.m_DispTypeCompoOld = this.m_DispTypeOld;
				this.DeckManagerDisp2dMainSetDispType(DeckManagerDisp2dMain.eDispType.eCARD_COMPO);
			}
		}
		/// <summary>
		/// Removes card_no from the first deck slot that holds it, refreshes the card counts, bumps
		/// the stored stock count when m_DispType is the status screen, and finally passes the card
		/// to the card list's sell removal.
		/// </summary>
		private void DeckManagerDisp2dMainSetCardStockMove(int card_no)
		{
			for (int i = 0; i < 13; i++)
			{
				if (this.m_DeckCardNo[i] == card_no)
				{
					// Both the number and the id of the slot are cleared to -1, which the
					// navigation loops above treat as an empty slot.
					this.m_DeckCardNo[i] = -1;
					this.m_DeckCardId[i] = -1L;
					break;
				}
			}
			int cardNum;
			int cardMax;
			// The collection screen shows its own count and maximum, while other screens use the
			// user's total card count and limit.
			if (this.m_DispType == DeckManagerDisp2dMain.eDispType.eCARD_COLLECTION)
			{
				cardNum = this.m_CardCollectionNum;
				cardMax = this.m_CardCollectionMax;
			}
			else
			{
				// m_CardNum is refreshed from the card list only while no end request is pending.
				if (this.m_EndReq == false)
				{
					this.m_CardNum = this.m_CardList.DeckManagerDisp2dCardListGetCardRestNum();
				}
				cardNum = ComUser.ComUserGetCardNum();
				cardMax = ComUser.ComUserGetCardMaxNum();
			}
			this.DeckManagerDisp2dMainCardNumRefresh(cardNum, cardMax);
			if (this.m_DispType == DeckManagerDisp2dMain.eDispType.eCARD_STATUS)
			{
				int stockMax;
				int stockNum;
				ComUser.ComUserGetCardStockData(out stockMax, out stockNum);
				// On the status screen the stored card count goes up by one, and the new value
				// is written back before it is shown.
				stockNum++;
				ComUser.ComUserSetCardStockData(stockMax, stockNum);
				this.DeckManagerDisp2dMainStockNumRefresh(stockMax, stockNum);
			}
			// This runs on every path, so the card is removed from the visible list even when it
			// was not in a deck slot.
			this.m_CardList.DeckManagerDisp2dCardListSetCardSell(card_no);
		}
	}
}
