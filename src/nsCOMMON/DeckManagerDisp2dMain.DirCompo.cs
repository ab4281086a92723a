/*
 * Drives the card-composition result screen and advances it by one step on each call. On the first
 * call it snapshots the base card, lays the material cards into a fusion animation and starts it.
 * After that, m_CompoMainSequence steps through the fusion effect, a white fade, the exp bar fill,
 * limit break, rank-up, order and potential reveals, and then waits for the back button. During
 * the effect and the fade, DeckManagerDisp2dMainContNetCompoPut is polled until m_CompoAccessStep
 * is eFINISH or eFAILED, and the result appears only after eFINISH. m_OldOwnerCard holds the card
 * from before composition and is brought up to the live ComUser card one stat at a time. Two side
 * sequences run after the main switch on the same call, and m_CompoSkipFlag lets each stage finish
 * early.
 */
namespace nsCommon
{
  public partial class DeckManagerDisp2dMain
  {
    private void DeckManagerDisp2dMainContDirCompoMain()
    {
      // After teardown for a global-menu scene change, the sequence is back at eCOMPO_EFFECT, so
      // later calls return here while that change is still pending.
      if (this.m_CompoMainSequence == DeckManagerDisp2dMain.eCompoAnmSequence.eCOMPO_EFFECT && Common.ChkGMenuNextSceneWait())
        return;
      // m_CntDispType equal to 1 marks the first call of this display type, and this block sets up
      // the fusion effect once.
      if (this.m_CntDispType == 1)
      {
        // Snapshot the base card from list entry 0, copying exp separately after CopyParam. Later
        // stages compare this copy with the live card from ComUser and copy values across as each
        // one is revealed.
        this.m_OldOwnerCard.CopyParam(ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]));
        this.m_OldOwnerCard.m_Exp = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]).m_Exp;
        // Counters and result flags are reset so nothing from a previous composition reaches the
        // branches in eFADE. Of these flags, this method itself sets only the level-up,
        // limit-break and skip flags to true.
        this.m_CompoBaseCardExpPer = 0;
        this.m_CompoAccessStep = DeckManagerDisp2dMain.eCompoAccessStep.eCOMPO_WAIT;
        this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eCOMPO_EFFECT;
        this.m_CompoSequenceStep = 0;
        this.m_CompoAnimCardCount = 0;
        this.m_CompoEffectSequence = 0;
        this.m_CompoGreatEffectStep = 0;
        this.m_CompoGreatEffectSequence = 0;
        this.m_CompoBaseCardExpLevelUpFlag = false;
        this.m_CompoBaseCardRankUpFlag = false;
        this.m_CompoBaseCardOrderUpFlag = false;
        this.m_CompoBaseCardPotentialUpFlag = false;
        this.m_CompoBaseCardGreatFlag = false;
        this.m_CompoSkipFlag = false;
        this.m_CompoLimitBreakFlg = false;
        // m_CompoAnm slots 0 and 1 hold the fusion effect layers and slot 14 holds the skip
        // button. Base and material cards are drawn at priorities 94 and 93, between layer 0 at 92
        // and layer 1 at 95.
        this.m_CompoAnm[0] = this.m_FlashUI.SetData(0, nsMIX.mix_anm_data.AnmList, 228, true);
        this.m_CompoAnm[1] = this.m_FlashUI.SetData(1, nsMIX.mix_anm_data.AnmList, 228, true);
        this.m_CompoAnm[14] = this.m_FlashUI.SetData(2, nsMIX.mix_anm_data.AnmList, 228, true);
        this.m_FlashUI.SetPri(this.m_CompoAnm[0], 92);
        this.m_FlashUI.SetPri(this.m_CompoAnm[1], 95);
        this.m_FlashUI.SetPri(this.m_CompoAnm[14], 94);
        this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[0], (short) 0, (short) 1);
        this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[1], (short) 0, (short) 1);
        this.m_FlashUI.PlayAnimeOnce2(this.m_CompoAnm[14], (short) 4);
        this.m_FlashUI.ReplaceImageHide(this.m_CompoAnm[0], 4379);
        this.m_FlashUI.ReplaceImageHide(this.m_CompoAnm[1], 4379);
        this.m_FlashUI.SetPos(this.m_CompoAnm[14], 657f, 413f);
        // Replace-image ids for the nine card positions inside effect layer 0.
        int[] numArray1 = new int[9]
        {
          4364,
          4352,
          4353,
          4354,
          4355,
          4356,
          4357,
          4358,
          4359
        };
        // The row is the card count minus one and the column is the card's order, and the value
        // picks an entry of numArray1. With three cards, row 2 puts cards 0, 1 and 2 at entries 0,
        // 1 and 5, which are ids 4364, 4352 and 4356.
        int[,] numArray2 = new int[9, 9]
        {
          {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8
          },
          {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8
          },
          {
            0,
            1,
            5,
            2,
            3,
            4,
            6,
            7,
            8
          },
          {
            0,
            1,
            4,
            7,
            2,
            3,
            5,
            6,
            8
          },
          {
            0,
            1,
            3,
            5,
            7,
            2,
            4,
            6,
            8
          },
          {
            0,
            1,
            2,
            4,
            5,
            7,
            3,
            6,
            8
          },
          {
            0,
            1,
            2,
            3,
            5,
            6,
            7,
            4,
            8
          },
          {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8
          },
          {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8
          }
        };
        // index1 is the compacted display index: list entries with a negative card number are
        // skipped, so display slots fill from 0 with no gaps.
        int index1 = 0;
        for (int index2 = 0; index2 < COMP_LIST_MAX_NUM; ++index2)
        {
          // Negative card numbers mark empty list entries. The count is capped at 9 because the
          // layout table has nine rows and nine columns.
          if (this.m_CompoCardNo[index2] >= 0)
            ++this.m_CompoAnimCardCount;
        }
        if (this.m_CompoAnimCardCount > 9)
          this.m_CompoAnimCardCount = 9;
        for (int index2 = 0; index2 < COMP_LIST_MAX_NUM; ++index2)
        {
          int cardNo = this.m_CompoCardNo[index2];
          if (cardNo >= 0)
          {
            Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(cardNo);
            // m_CardBufNo is indexed by list entry, while the texture and display calls use the
            // compacted index1.
            this.m_CardBufNo[index2] = this.m_ComCard.ComDisp2dCardInitCharaTex(index1, owner2Card.GetParam(32));
            // The first shown card is the base card and gets the large size, priority 94 and the
            // extra true flag on its position. Materials get the smaller size and priority 93.
            if (index1 == 0)
            {
              this.m_ComCard.ComDisp2dCardInitDispStart(index1, owner2Card, ComDisp2dCard.eCardSize.eSIZE1);
              this.m_ComCard.ComDisp2dCardSetPri(index1, 94);
              this.m_ComCard.ComDisp2dCardSetReplacePos(index1, this.m_CompoAnm[0], numArray1[numArray2[this.m_CompoAnimCardCount - 1, index1]], true);
            }
            else
            {
              this.m_ComCard.ComDisp2dCardInitDispStart(index1, owner2Card, ComDisp2dCard.eCardSize.eSIZE2);
              this.m_ComCard.ComDisp2dCardSetPri(index1, 93);
              this.m_ComCard.ComDisp2dCardSetReplacePos(index1, this.m_CompoAnm[0], numArray1[numArray2[this.m_CompoAnimCardCount - 1, index1]]);
            }
            // Cards start hidden and are revealed together on the fifth step of eCOMPO_EFFECT.
            this.m_ComCard.ComDisp2dCardSetDispFlg(index1, false);
            this.m_FlashUI.SetDrawFlag(this.m_CardParts[index1], false);
            ++index1;
            // Stop after nine cards, matching the cap on m_CompoAnimCardCount.
            if (index1 >= 9)
              break;
          }
        }
        // Display slots past the last real card get a null card at eSECRET size and stay hidden.
        for (int index2 = index1; index2 < COMP_LIST_MAX_NUM; ++index2)
        {
          this.m_ComCard.ComDisp2dCardInitDispStart(index2, (Owner2Card) null, ComDisp2dCard.eCardSize.eSECRET);
          this.m_ComCard.ComDisp2dCardSetPri(index2, 93);
          this.m_ComCard.ComDisp2dCardSetDispFlg(index2, false);
          this.m_FlashUI.SetDrawFlag(this.m_CardParts[index2], false);
        }
        // Hide the replace images of layout positions that no card uses. Rows are indexed by the
        // count minus one, so this expects at least one non-negative card number.
        for (int index2 = index1; index2 < numArray1.Length; ++index2)
          this.m_FlashUI.ReplaceImageHide(this.m_CompoAnm[0], numArray1[numArray2[this.m_CompoAnimCardCount - 1, index2]]);
        this.m_Sound.DeckManagerSoundSetSeCompo();
      }
      // Each call updates every display slot. A false result sets m_CardTexReadNow, which this
      // method never clears.
      for (int index = 0; index < COMP_LIST_MAX_NUM; ++index)
      {
        if (!this.m_ComCard.ComDisp2dCardContDispUpdate(index))
          this.m_CardTexReadNow = true;
      }
      switch (this.m_CompoMainSequence)
      {
        case DeckManagerDisp2dMain.eCompoAnmSequence.eCOMPO_EFFECT:
          // This step counter only drives the delayed reveal: at step 5 all placed cards appear at
          // once.
          ++this.m_CompoSequenceStep;
          if (this.m_CompoSequenceStep == 5)
          {
            for (int index = 0; index < this.m_CompoAnimCardCount; ++index)
              this.m_ComCard.ComDisp2dCardSetDispFlg(index, true);
          }
          this.m_ComCard.ComDisp2dCardSetPotentialPos(0);
          // The composition request is polled from both eCOMPO_EFFECT and eFADE, so the network
          // wait overlaps the animation.
          if (this.m_CompoAccessStep != DeckManagerDisp2dMain.eCompoAccessStep.eFINISH && this.m_CompoAccessStep != DeckManagerDisp2dMain.eCompoAccessStep.eFAILED)
            this.DeckManagerDisp2dMainContNetCompoPut();
          // When the effect ends or skip is pressed, card 0 is hidden and a white fade-out starts
          // with argument 10/15. Layer 0 moves on to sections 1 to 2 only if it actually ended,
          // while layer 1 always does.
          if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[0]) || this.m_CompoSkipFlag)
          {
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eFADE;
            this.m_ComCard.ComDisp2dCardSetDispFlg(0, false);
            GUIFader.SetColor(GUIFader.eColor.WHITE);
            GUIFader.StartFadeOut(10f / 15f);
            if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[0]))
              this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[0], (short) 1, (short) 2);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[1], (short) 1, (short) 2);
            break;
          }
          break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eFADE:
          if (this.m_CompoAccessStep != DeckManagerDisp2dMain.eCompoAccessStep.eFINISH && this.m_CompoAccessStep != DeckManagerDisp2dMain.eCompoAccessStep.eFAILED)
            this.DeckManagerDisp2dMainContNetCompoPut();
          // The result screen is built only when the access is eFINISH and the fade-out is done.
          // If the fade finishes first, this state keeps waiting.
          if (this.m_CompoAccessStep == DeckManagerDisp2dMain.eCompoAccessStep.eFINISH && GUIFader.IsEndFadeOut())
          {
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eADD_EXP;
            GUIFader.StartFadeIn(10f / 15f);
            // Only the base card stays visible. The fusion layers are hidden, and the skip button
            // is shown again with the flag cleared, so a skip pressed during the fusion effect
            // does not carry over.
            this.m_ComCard.ComDisp2dCardSetDispFlg(0, true);
            for (int index = 1; index < COMP_LIST_MAX_NUM; ++index)
              this.m_ComCard.ComDisp2dCardSetDispFlg(index, false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[0], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[1], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[14], true);
            this.m_CompoSkipFlag = false;
            // Result layers: 2 frames the base card, and 13, embedded into 2 at image 4367, is
            // driven by the exp fraction. Layers 3 to 8 are effects that start hidden. Layers 9,
            // 10, 11, 12 and 15 are the level, order, potential, rank and limit-break icons placed
            // below.
            this.m_CompoAnm[2] = this.m_FlashUI.SetData(3, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[13] = this.m_FlashUI.SetData(11, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[8] = this.m_FlashUI.SetData(5, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[3] = this.m_FlashUI.SetData(8, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[4] = this.m_FlashUI.SetData(7, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[5] = this.m_FlashUI.SetData(7, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[6] = this.m_FlashUI.SetData(10, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[7] = this.m_FlashUI.SetData(9, nsMIX.mix_anm_data.AnmList, 228, true);
            this.m_CompoAnm[9] = this.m_FlashUI.SetData(13, nsMIX.mix_anm_data.AnmList, 228);
            this.m_CompoAnm[10] = this.m_FlashUI.SetData(14, nsMIX.mix_anm_data.AnmList, 228);
            this.m_CompoAnm[11] = this.m_FlashUI.SetData(15, nsMIX.mix_anm_data.AnmList, 228);
            this.m_CompoAnm[12] = this.m_FlashUI.SetData(16, nsMIX.mix_anm_data.AnmList, 228);
            this.m_CompoAnm[15] = this.m_FlashUI.SetData(12, nsMIX.mix_anm_data.AnmList, 228);
            this.m_FlashUI.SetPri(this.m_CompoAnm[2], 92);
            this.m_FlashUI.SetPri(this.m_CompoAnm[9], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[10], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[11], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[12], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[15], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[13], 92);
            this.m_FlashUI.SetPri(this.m_CompoAnm[8], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[3], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[4], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[5], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[6], 95);
            this.m_FlashUI.SetPri(this.m_CompoAnm[7], 95);
            this.m_FlashUI.ReplaceImageAnime(this.m_CompoAnm[2], 4367, this.m_CompoAnm[13]);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[2], (short) 0);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[8], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[3], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[4], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[5], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[6], false);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[7], false);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[9], (short) 0);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[10], (short) 0);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[11], (short) 0);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[12], (short) 0);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[15], (short) 0);
            // The bar starts at the fraction of the current level already earned, with level value
            // param 1. With thresholds 1000 and 1500 and exp 1250, the width is 500, the gain is
            // 250 and per is 0.5.
            float levelExpWidth = Param2Common.Param2CommonGetExpData(this.m_OldOwnerCard.GetParam(1) + 1) - Param2Common.Param2CommonGetExpData(this.m_OldOwnerCard.GetParam(1));
            float levelExpGained = this.m_OldOwnerCard.GetExp() - Param2Common.Param2CommonGetExpData(this.m_OldOwnerCard.GetParam(1));
            float per = levelExpGained / levelExpWidth;
            // The bar is kept in draw units, per times CARD_LIST_SC_BAR_RATE. eADD_EXP divides by
            // the same rate when it redraws and counts a level at every 100 units.
            this.m_CompoBaseCardExpPerDraw = (int) ((double) per * (double) DeckManagerDisp2dMain.CARD_LIST_SC_BAR_RATE);
            this.m_CompoBaseCardExpPerBuffer = 0;
            this.m_FlashUI.PlayPerFrameFromLabel(this.m_CompoAnm[13], 0, 1, per);
            // Layout for the result. The label icons stack upward by iconStepY from y=iconY, and the
            // message lines stack downward by msgStepY from msgY. Each shown item moves the cursor on.
            int iconX = 483;
            int iconY = 212;
            int iconStepY = 35;
            int msgX = 181;
            int msgY = 321;
            int msgStepY = 30;
            // owner2Card is the card after composition, while m_OldOwnerCard is still the snapshot
            // from before.
            Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
            bool canBreak = false;
            int param12_old = this.m_OldOwnerCard.GetParam(12);
            int param12_new = owner2Card.GetParam(12);
            // A limit break is seen when param 12 goes from 0 to a positive value.
            if (param12_old == 0 && param12_new > 0)
              canBreak = true;
            // Limit break, rank-up and exp gain are exclusive and are tried in that order, while
            // order-up and potential-up below can add to any of them. The limit-break message
            // names the arm for param 11 plus 1 and takes two message rows.
            if (canBreak)
            {
              this.m_FlashUI.SetPos(this.m_CompoAnm[15], (float) iconX, (float) iconY);
              iconY -= iconStepY;
              this.m_Message[16].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT7, msgX, msgY, (object) ComGame.GetArmName(owner2Card.GetParam(33), owner2Card.GetParam(11) + 1));
              this.m_CompoEffectSequence = 3;
              this.m_Message[16].SetDrawFlag(true);
              msgY += msgStepY;
              msgY += msgStepY;
              this.m_CompoLimitBreakFlg = true;
            }
            else if (this.m_CompoBaseCardRankUpFlag)
            {
              // A rank-up flag without a rise in param 11 only shows RESULT13 and uses effect
              // sequence 4, which waits for an order, potential or limit-break change before
              // looping layer 8.
              if (this.m_OldOwnerCard.GetParam(11) < owner2Card.GetParam(11))
              {
                this.m_FlashUI.SetPos(this.m_CompoAnm[12], (float) iconX, (float) iconY);
                iconY -= iconStepY;
                this.m_Message[16].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT5, msgX, msgY, (object) ComGame.GetArmName(owner2Card.GetParam(33), owner2Card.GetParam(11)));
                this.m_CompoEffectSequence = 3;
              }
              else
              {
                this.m_Message[16].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT13, msgX, msgY);
                this.m_CompoEffectSequence = 4;
              }
              this.m_Message[16].SetDrawFlag(true);
              msgY += msgStepY;
            }
            else if (this.m_CompoBaseCardExpPer > 0)
            {
              // The gained amount goes into the buffer that eADD_EXP drains into the bar.
              this.m_CompoBaseCardExpPerBuffer = this.m_CompoBaseCardExpPer;
              // A great result adds layer 4 now, and great sequence 1 adds layer 5 after 15
              // frames.
              if (this.m_CompoBaseCardGreatFlag)
              {
                this.m_Message[16].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT6, msgX, msgY, (object) this.m_CompoBaseCardExpPer);
                this.m_CompoGreatEffectSequence = 1;
                this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[4], true);
                this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[4]);
                this.m_Sound.DeckManagerSoundSetSeCompoGreat();
              }
              else
              {
                this.m_Message[16].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT1, msgX, msgY, (object) this.m_CompoBaseCardExpPer);
                this.m_Sound.DeckManagerSoundSetSeCompoNormal();
              }
              this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[3], true);
              this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[3], (short) 0, (short) 1);
              this.m_CompoEffectSequence = 1;
              this.m_Message[16].SetDrawFlag(true);
              msgY += msgStepY;
              // A level rise places the level icon and prepares message 17 hidden; eADD_EXP shows
              // it once the buffer is empty. Levels are shown modulo 1000, so 1005 displays as 5.
              if (this.m_OldOwnerCard.GetParam(1) < owner2Card.GetParam(1))
              {
                this.m_FlashUI.SetPos(this.m_CompoAnm[9], (float) iconX, (float) iconY);
                iconY -= iconStepY;
                this.m_CompoBaseCardExpLevelUpFlag = true;
                this.m_Message[17].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT2, msgX, msgY, (object) (this.m_OldOwnerCard.GetParam(1) % 1000), (object) (owner2Card.GetParam(1) % 1000));
                this.m_Message[17].SetDrawFlag(false);
                msgY += msgStepY;
              }
            }
            // Order and potential messages are prepared hidden and shown by the eORDER and
            // ePOTENTIAL steps. The icon is placed only when the param rose; otherwise RESULT12 or
            // RESULT11 is used.
            if (this.m_CompoBaseCardOrderUpFlag)
            {
              if (this.m_OldOwnerCard.GetParam(3) < owner2Card.GetParam(3))
              {
                this.m_FlashUI.SetPos(this.m_CompoAnm[10], (float) iconX, (float) iconY);
                iconY -= iconStepY;
                this.m_Message[18].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT4, msgX, msgY, (object) this.m_OldOwnerCard.GetParam(3), (object) owner2Card.GetParam(3));
              }
              else
                this.m_Message[18].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT12, msgX, msgY);
              this.m_Message[18].SetDrawFlag(false);
              msgY += msgStepY;
            }
            // Potential uses param 5, and the icon cursor is not moved after it because it is the
            // last icon placed.
            if (this.m_CompoBaseCardPotentialUpFlag)
            {
              if (this.m_OldOwnerCard.GetParam(5) < owner2Card.GetParam(5))
              {
                this.m_FlashUI.SetPos(this.m_CompoAnm[11], (float) iconX, (float) iconY);
                this.m_Message[19].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT3, msgX, msgY, (object) this.m_OldOwnerCard.GetParam(5), (object) owner2Card.GetParam(5));
              }
              else
                this.m_Message[19].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT11, msgX, msgY);
              this.m_Message[19].SetDrawFlag(false);
              msgY += msgStepY;
            }
            // If nothing changed at all, RESULT14 is shown in message 16.
            if (this.m_CompoBaseCardExpPer == 0 && !this.m_CompoBaseCardRankUpFlag && (!this.m_CompoBaseCardOrderUpFlag && !this.m_CompoBaseCardPotentialUpFlag) && !canBreak)
            {
              this.m_Message[16].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_COMPO_RESULT14, msgX, msgY);
              this.m_Message[16].SetDrawFlag(true);
              msgY += msgStepY;
            }
            // Card 0 is redrawn from the pre-composition snapshot and attached to layer 2 at image
            // 4365, so the reveals below can update it stat by stat.
            this.m_CardBufNo[0] = this.m_ComCard.ComDisp2dCardInitCharaTex(0, this.m_OldOwnerCard.GetParam(32));
            this.m_ComCard.ComDisp2dCardInitDispStart(0, this.m_OldOwnerCard, ComDisp2dCard.eCardSize.eSIZE1);
            this.m_ComCard.ComDisp2dCardSetPri(0, 94);
            this.m_ComCard.ComDisp2dCardSetDispFlg(0, true);
            this.m_ComCard.ComDisp2dCardSetReplacePos(0, this.m_CompoAnm[2], 4365, true);
            break;
          }
          else
          {
            // While the access is still running, keep waiting. eFAILED ends the direction and
            // returns to the composition menu.
            if (this.m_CompoAccessStep != DeckManagerDisp2dMain.eCompoAccessStep.eFAILED)
              break;
            this.DeckManagerDisp2dMainSetDirCompoEnd();
            this.DeckManagerDisp2dMainSetDispType(DeckManagerDisp2dMain.eDispType.eCARD_COMPO);
            break;
          }
        case DeckManagerDisp2dMain.eCompoAnmSequence.eADD_EXP:
          // Filling the exp bar waits for the fade-in to finish.
          if (GUIFader.IsEndFadeIn())
          {
            if (this.m_CompoBaseCardExpPerBuffer > 0)
            {
              // Up to 6 draw units move from the buffer to the bar on each call, or all of them at
              // once when skipping. A buffer of 20 fills as 6, 6, 6 and 2 over four calls.
              if (this.m_CompoSkipFlag || this.m_CompoBaseCardExpPerBuffer <= 6)
              {
                this.m_CompoBaseCardExpPerDraw += this.m_CompoBaseCardExpPerBuffer;
                this.m_CompoBaseCardExpPerBuffer = 0;
              }
              else
              {
                this.m_CompoBaseCardExpPerDraw += 6;
                this.m_CompoBaseCardExpPerBuffer -= 6;
              }
              // Each full 100 units is one level: the quotient is added to the snapshot's param 1
              // and the remainder stays on the bar. Draw 95 plus 6 gives 101, so one level with
              // the bar at 1. A skip from 30 with 180 buffered gives 210, so two levels with the
              // bar at 10.
              if (this.m_CompoBaseCardExpPerDraw >= 100)
              {
                int num = this.m_CompoBaseCardExpPerDraw / 100;
                this.m_CompoBaseCardExpPerDraw = this.m_CompoBaseCardExpPerDraw % 100;
                this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[9], true);
                this.m_OldOwnerCard.SetParam(1, this.m_OldOwnerCard.GetParam(1) + num);
                // The snapshot is updated and card 0 is redrawn, so the level shown climbs with
                // the bar.
                this.m_OldOwnerCard.SetParamUpdate2();
                this.m_ComCard.ComDisp2dCardInitDispStart(0, this.m_OldOwnerCard, ComDisp2dCard.eCardSize.eSIZE1);
                this.m_Sound.DeckManagerSoundSetSeCompoLvUp();
                // The great or normal effect sound is started again with each level-up and is
                // stopped once the buffer empties.
                if (this.m_CompoBaseCardGreatFlag)
                  this.m_Sound.DeckManagerSoundSetSeCompoGreat();
                else
                  this.m_Sound.DeckManagerSoundSetSeCompoNormal();
                // If at least another full level is still buffered, the level icon plays sections
                // 0 to 2 instead of 0 to 1.
                if (this.m_CompoBaseCardExpPerBuffer >= 100)
                  this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[9], (short) 0, (short) 2);
                else
                  this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[9], (short) 0, (short) 1);
                this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[6], true);
                this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[6], (short) 0, (short) 1);
              }
              this.m_FlashUI.PlayPerFrameFromLabel(this.m_CompoAnm[13], 0, 1, (float) this.m_CompoBaseCardExpPerDraw / DeckManagerDisp2dMain.CARD_LIST_SC_BAR_RATE);
            }
            // With nothing buffered, including the case of no exp gain, the level message appears
            // and the state moves on in the same call in which the fade-in ends.
            if (this.m_CompoBaseCardExpPerBuffer <= 0)
            {
              if (this.m_CompoBaseCardExpLevelUpFlag)
                this.m_Message[17].SetDrawFlag(true);
              if (this.m_CompoBaseCardGreatFlag)
                this.m_Sound.DeckManagerSoundSetStopSeCompoGreat();
              else
                this.m_Sound.DeckManagerSoundSetStopSeCompoNormal();
              this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eLIMIT_BREAK1;
            }
          }
          this.m_ComCard.ComDisp2dCardSetPotentialPos(0);
          break;
        // Limit break is shown only when eFADE flagged it, and eLIMIT_BREAK2 then waits for its
        // icon to end. Without it, the state goes straight to rank-up.
        case DeckManagerDisp2dMain.eCompoAnmSequence.eLIMIT_BREAK1:
          if (this.m_CompoLimitBreakFlg)
          {
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[15], true);
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[15], (short) 0, (short) 1);
            this.m_Sound.DeckManagerSoundSetSeCompoLvUp();
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eLIMIT_BREAK2;
          }
          else
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_1;
          break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eLIMIT_BREAK2:
          if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[15]))
          {
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_1;
            break;
          }
          break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_1:
          // Wait for the level icon if it is drawn. Rank-up is decided from param 11 of the live
          // card, not from m_CompoBaseCardRankUpFlag.
          if (!this.m_FlashUI.GetDrawFlag(this.m_CompoAnm[9]) || this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[9]) || this.m_CompoSkipFlag)
          {
            Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
            if (this.m_OldOwnerCard.GetParam(11) < owner2Card.GetParam(11))
            {
              this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[7], true);
              this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[7], (short) 0, (short) 1);
              this.m_Sound.DeckManagerSoundSetSeCompoRankUp();
              this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_2;
              break;
            }
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eORDER;
            break;
          }
          else
            break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_2:
          if (!this.m_FlashUI.GetDrawFlag(this.m_CompoAnm[7]) || this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[7]) || this.m_CompoSkipFlag)
          {
            Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
            // The rank-up layer moves to sections 1 to 2, and param 1 and param 11 are taken from
            // the live card, so any level the bar has not yet shown is set here too.
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[7], (short) 1, (short) 2);
            this.m_OldOwnerCard.SetParam(1, owner2Card.GetParam(1));
            this.m_OldOwnerCard.SetParam(11, owner2Card.GetParam(11));
            this.m_OldOwnerCard.SetParamUpdate2();
            this.m_ComCard.ComDisp2dCardInitDispStart(0, this.m_OldOwnerCard, ComDisp2dCard.eCardSize.eSIZE1);
            // Great sequence 3 shows the rank icon, layer 12, once its counter reaches 20.
            this.m_CompoGreatEffectSequence = 3;
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_3;
            break;
          }
          else
            break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eRANK_UP_3:
          Owner2Card owner2Card1 = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
          // If the new rank has a different character picture, card 0's texture is reloaded from
          // param 32.
          if (owner2Card1.ChkCharaTexEvo())
            this.m_CardBufNo[0] = this.m_ComCard.ComDisp2dCardInitCharaTex(0, owner2Card1.GetParam(32));
          this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eORDER;
          break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eORDER:
          // Wait on the rank-up layer, which eRANK_UP_2 restarted. Order is param 3.
          if (!this.m_FlashUI.GetDrawFlag(this.m_CompoAnm[7]) || this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[7]) || this.m_CompoSkipFlag)
          {
            Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
            if (this.m_OldOwnerCard.GetParam(3) < owner2Card.GetParam(3))
            {
              this.m_OldOwnerCard.SetParam(3, owner2Card.GetParam(3));
              this.m_ComCard.ComDisp2dCardInitDispStart(0, this.m_OldOwnerCard, ComDisp2dCard.eCardSize.eSIZE1);
              this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[10], true);
              this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[10], (short) 0, (short) 1);
              this.m_Sound.DeckManagerSoundSetSeCompoLvUp();
            }
            if (this.m_CompoBaseCardOrderUpFlag)
              this.m_Message[18].SetDrawFlag(true);
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.ePOTENTIAL;
          }
          this.m_ComCard.ComDisp2dCardSetPotentialPos(0);
          break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.ePOTENTIAL:
          // Wait for the order icon; potential is param 5. Afterwards the back button is created,
          // the skip button is hidden and the closing sound loops until exit.
          if (!this.m_FlashUI.GetDrawFlag(this.m_CompoAnm[10]) || this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[10]) || this.m_CompoSkipFlag)
          {
            Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
            if (this.m_OldOwnerCard.GetParam(5) < owner2Card.GetParam(5))
            {
              this.m_OldOwnerCard.SetParam(5, owner2Card.GetParam(5));
              this.m_ComCard.ComDisp2dCardInitDispStart(0, this.m_OldOwnerCard, ComDisp2dCard.eCardSize.eSIZE1);
              this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[11], true);
              this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[11], (short) 0, (short) 1);
              this.m_Sound.DeckManagerSoundSetSeCompoLvUp();
            }
            if (this.m_CompoBaseCardPotentialUpFlag)
              this.m_Message[19].SetDrawFlag(true);
            ComDisp2dButton.ComDisp2dButtonInitBackButtonStart(98, true);
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[14], false);
            this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eWAIT;
            this.m_Sound.DeckManagerSoundSetSeCompoEndLoop();
          }
          this.m_ComCard.ComDisp2dCardSetPotentialPos(0);
          break;
        case DeckManagerDisp2dMain.eCompoAnmSequence.eWAIT:
          // Until the back button is touched, the global menu is enabled for the result scene on
          // each call.
          if (!this.m_BackButtonTouchFlg)
          {
            Common.SetGMenuUse(true, ComGMenu.eScene.CARD_COMP_RESULT);
            break;
          }
          break;
      }
      // Great effect: case 1 waits 15 frames and then adds layer 5, while a skip jumps straight to
      // case 2 without it. Case 2 replays layers 4 and 5 whenever they end, until eWAIT. Case 3
      // counts to 20, or stops early on skip, and then plays the rank icon.
      switch (this.m_CompoGreatEffectSequence)
      {
        case 0:
          break;
        case 1:
          if (this.m_CompoSkipFlag)
          {
            this.m_CompoGreatEffectSequence = 2;
            break;
          }
          ++this.m_CompoGreatEffectStep;
          if (this.m_CompoGreatEffectStep < 15)
            break;
          this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[5], true);
          this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[5]);
          this.m_CompoGreatEffectSequence = 2;
          break;
        case 2:
          if (this.m_CompoMainSequence == DeckManagerDisp2dMain.eCompoAnmSequence.eWAIT)
            break;
          if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[4]))
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[4]);
          if (!this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[5]))
            break;
          this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[5]);
          break;
        case 3:
          // m_CompoGreatEffectStep is shared with case 1 and never reset there, so after case 1
          // stopped at 15 only 5 more frames pass here.
          ++this.m_CompoGreatEffectStep;
          if (!this.m_CompoSkipFlag && this.m_CompoGreatEffectStep < 20)
            break;
          this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[12], true);
          this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[12], (short) 0, (short) 1);
          this.m_CompoGreatEffectSequence = 0;
          break;
      }
      // Case 1 loops layer 3 sections 2 to 3 until eWAIT and then plays 4 to 5. Case 2 then starts
      // the layer 8 loop, and case 3 starts it when rank-up layer 7 ends.
      switch (this.m_CompoEffectSequence)
      {
        case 0:
          break;
        case 1:
          if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[3]))
          {
            if (this.m_CompoMainSequence != DeckManagerDisp2dMain.eCompoAnmSequence.eWAIT)
            {
              this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[3], (short) 2, (short) 3);
              break;
            }
            this.m_FlashUI.PlayAnimeOnce(this.m_CompoAnm[3], (short) 4, (short) 5);
            this.m_CompoEffectSequence = 2;
            break;
          }
          else
            break;
        case 2:
          if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[3]))
          {
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[8], true);
            this.m_FlashUI.PlayAnimeLoop(this.m_CompoAnm[8], (short) 0, (short) 1);
            this.m_CompoEffectSequence = 0;
            break;
          }
          else
            break;
        case 3:
          if (this.m_FlashUI.IsAnimeEnd(this.m_CompoAnm[7]))
          {
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[8], true);
            this.m_FlashUI.PlayAnimeLoop(this.m_CompoAnm[8], (short) 0, (short) 1);
            this.m_CompoEffectSequence = 0;
            break;
          }
          else
            break;
        case 4:
          Owner2Card owner2Card = ComUser.ComUserGetOwner2Card(this.m_CompoCardNo[0]);
          // The snapshot keeps the old params 3 and 5 until eORDER and ePOTENTIAL copy them, so
          // this test passes during the earlier steps when either rose. If neither rose and no
          // limit break is flagged, case 4 keeps waiting.
          if (this.m_OldOwnerCard.GetParam(3) < owner2Card.GetParam(3) || this.m_OldOwnerCard.GetParam(5) < owner2Card.GetParam(5) || this.m_CompoLimitBreakFlg)
          {
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[8], true);
            this.m_FlashUI.PlayAnimeLoop(this.m_CompoAnm[8], (short) 0, (short) 1);
            this.m_CompoEffectSequence = 0;
            break;
          }
          break;
      }
      // While the skip button is visible, the flag is cleared on each call and hit-state changes
      // are detected against the previous call.
      if (this.m_FlashUI.GetDrawFlag(this.m_CompoAnm[14]))
      {
        this.m_CompoSkipFlag = false;
        this.m_CompoSkipOldHit = this.m_CompoSkipHit;
        this.m_CompoSkipHit = this.m_FlashUI.CheckClickHitPos(this.m_CompoAnm[14], 4380);
        if (this.m_CompoSkipOldHit != this.m_CompoSkipHit)
        {
          // A touch hides the button, which also stops this block from running, so m_CompoSkipFlag
          // stays set for the rest of the direction except for the reset in eFADE.
          if (this.m_CompoSkipHit == enHitState.eHIT_TOUCH)
          {
            this.m_FlashUI.SetDrawFlag(this.m_CompoAnm[14], false);
            this.m_CompoSkipFlag = true;
            this.m_Sound.DeckManagerSoundSetStopSeCompo();
            this.m_Sound.DeckManagerSoundSetSeOtherButton();
          }
          else
            this.m_FlashUI.PlayAnimeOnce2(this.m_CompoAnm[14], (short) 3, (short) 4);
          // Any other change plays sections 3 to 4, and entering eHIT_RANGE then replaces that
          // with 1 to 2.
          if (this.m_CompoSkipHit == enHitState.eHIT_RANGE)
            this.m_FlashUI.PlayAnimeOnce2(this.m_CompoAnm[14], (short) 1, (short) 2);
        }
      }
      // Teardown runs on the call where the back button has been touched or a global-menu scene
      // change is pending.
      if (!this.m_BackButtonTouchFlg && !Common.ChkGMenuNextSceneWait())
        return;
      for (int index = 0; index < this.m_CompoAnm.Length; ++index)
        this.m_FlashUI.ClearData(this.m_CompoAnm[index]);
      this.m_Message[16].SetDrawFlag(false);
      this.m_Message[17].SetDrawFlag(false);
      this.m_Message[18].SetDrawFlag(false);
      this.m_Message[19].SetDrawFlag(false);
      // Resetting to eCOMPO_EFFECT lets the early return at the top catch later calls while the
      // scene change is pending.
      this.m_CompoMainSequence = DeckManagerDisp2dMain.eCompoAnmSequence.eCOMPO_EFFECT;
      this.m_Sound.DeckManagerSoundSetStopSeCompoEndLoop();
      this.m_Sound.DeckManagerSoundSetSeMenuOff();
      this.DeckManagerDisp2dMainSetDirCompoEnd();
      // With a scene change pending, only card 0 is hidden; otherwise the composition menu is
      // shown again.
      if (Common.ChkGMenuNextSceneWait())
        this.m_ComCard.ComDisp2dCardSetDispFlg(0, false);
      else
        this.DeckManagerDisp2dMainSetDispType(DeckManagerDisp2dMain.eDispType.eCARD_COMPO);
    }
  }
}
