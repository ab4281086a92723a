using UnityEngine;

namespace nsBattle2
{
	// Token: 0x0200011B RID: 283
	public class Battle2PlayMain
	{
		// Token: 0x06001A37 RID: 6711 RVA: 0x000D954C File Offset: 0x000D794C
		public Battle2PlayMain()
		{
			this.m_PlaySimu = new Battle2SimuMain(this);
			this.m_Sound = new Battle2PlaySound(this);
			this.m_LeaderVoice = new Battle2LeaderVoice();
			// Per-card scene state is sized for 2 teams × 5 cards. Accessors index these arrays
			// without checking, so card_no must be 0–4 for them.
			this.m_ChangeFormType = new nsCommon.eChangeForm[2, 5];
			this.m_ChangeFormCharaId = new int[2, 5];
			this.m_PoteDirFlg = new bool[2, 5];
			// Both current and requested steps start as eINIT_ALL, so the first frame runs InitAll
			// without a step change.
			this.Battle2PlayMainSetPlayStep(eBattle2PlayStep.eINIT_ALL);
			this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eINIT_ALL);
			this.Battle2PlayMainSetAttackStep(eBattle2AttackStep.eDIR_START);
			this.Battle2PlayMainSetAttackStepReq(eBattle2AttackStep.eDIR_POTENTIAL);
			// -1 marks these scene sub-steps as not started.
			this.m_PoteDirStep1 = -1;
			this.m_SubUnitDirStep = -1;
			this.m_AttackDirStepNo = 0;
			this.m_LoadingDispFlg = false;
			this.m_DirSkipReq1 = false;
			this.m_DirSkipReq2 = false;
			this.m_DirSkipNextFlg = false;
			this.m_DirSkipNextReq = false;
			this.m_OpenFireFlg = false;
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					this.m_ChangeFormType[i, j] = nsCommon.eChangeForm.NONE;
					this.m_ChangeFormCharaId[i, j] = -1;
					this.m_PoteDirFlg[i, j] = false;
				}
			}
		}

		// Token: 0x06001A38 RID: 6712 RVA: 0x000D9644 File Offset: 0x000D7A44
		public bool Battle2PlayMainContMain()
		{
			bool result = false;
			// The step counter is bumped before any step change. The change then resets it to 0,
			// so every handler sees m_CntPlayStep == 0 on the first frame of its step and can run
			// one-time setup there.
			nsCommon.Common.AddCount(ref this.m_CntPlayStep, 1);
			// The overall counter only runs once the battle-start scene or a later step is
			// reached.
			if (this.m_PlayStep >= eBattle2PlayStep.eDIR_BATTLE_START1)
			{
				nsCommon.Common.AddCount(ref this.m_CntAttackDir, 1);
			}
			// A "next scene" request raised in an earlier frame is resolved first, so the new step
			// request is applied in the same frame below.
			if (this.m_AttackDirNextReq)
			{
				this.Battle2PlayMainChkPlayStepReqBattleDir();
				this.m_AttackDirNextReq = false;
			}
			// Step changes happen only here, at the start of a frame. A request made inside a
			// handler therefore takes effect next frame, and the current handler finishes with its
			// old step.
			if (this.m_PlayStepReq != this.m_PlayStep)
			{
				this.Battle2PlayMainSetPlayStep(this.m_PlayStepReq);
			}
			this.Battle2PlayMainContBeforePlayStep();
			switch (this.m_PlayStep)
			{
			case eBattle2PlayStep.eINIT_ALL:
				this.Battle2PlayMainInitAll();
				break;
			case eBattle2PlayStep.eWAIT_LOAD_PARAM:
				this.Battle2PlayMainContLoadParam();
				break;
			case eBattle2PlayStep.eWAIT_INIT_LOADING:
				break;
			case eBattle2PlayStep.eWAIT_LOAD_DATA0:
				GUIFader.StartFadeIn();
				this.Battle2PlayMainAddPlayStepReq();
				break;
			case eBattle2PlayStep.eWAIT_LOAD_DATA1:
				this.Battle2PlayMainContLoadData1();
				break;
			case eBattle2PlayStep.eWAIT_LOAD_DATA2:
				this.Battle2PlayMainContLoadData2();
				break;
			case eBattle2PlayStep.eWAIT_LOAD_DATA3:
				this.Battle2PlayMainContLoadData3();
				break;
			case eBattle2PlayStep.eWAIT_LOAD_DATA4:
				this.Battle2PlayMainContLoadData4();
				break;
			case eBattle2PlayStep.eWAIT_LOAD_END:
				this.Battle2PlayMainContLoadEnd();
				break;
			case eBattle2PlayStep.eINIT_START:
				this.Battle2PlayMainInitStart();
				break;
			case eBattle2PlayStep.eDIR_BATTLE_START_B:
				this.Battle2PlayMainContDirBattleStartBoss();
				break;
			case eBattle2PlayStep.eDIR_BATTLE_START1:
			case eBattle2PlayStep.eDIR_BATTLE_START2:
				this.Battle2PlayMainContDirBattleStart();
				break;
			case eBattle2PlayStep.eDIR_ORDER1:
			case eBattle2PlayStep.eDIR_ORDER2:
				this.Battle2PlayMainContDirOrder();
				break;
			case eBattle2PlayStep.eDIR_VALKYRIA1_1:
			case eBattle2PlayStep.eDIR_VALKYRIA1_2:
			case eBattle2PlayStep.eDIR_VALKYRIA1_3:
			case eBattle2PlayStep.eDIR_VALKYRIA1_4:
			case eBattle2PlayStep.eDIR_VALKYRIA1_5:
			case eBattle2PlayStep.eDIR_VALKYRIA2_1:
			case eBattle2PlayStep.eDIR_VALKYRIA2_2:
			case eBattle2PlayStep.eDIR_VALKYRIA2_3:
			case eBattle2PlayStep.eDIR_VALKYRIA2_4:
			case eBattle2PlayStep.eDIR_VALKYRIA2_5:
				this.Battle2PlayMainContDirValkyria();
				break;
			case eBattle2PlayStep.eDIR_POTENTIAL1:
			case eBattle2PlayStep.eDIR_POTENTIAL2:
				this.Battle2PlayMainContDirPotential();
				break;
			case eBattle2PlayStep.eDIR_FRIEND1:
			case eBattle2PlayStep.eDIR_FRIEND2:
				this.Battle2PlayMainContDirFriend();
				break;
			case eBattle2PlayStep.eDIR_SUB_UNIT1:
			case eBattle2PlayStep.eDIR_SUB_UNIT2:
				this.Battle2PlayMainContDirSubUnit();
				break;
			case eBattle2PlayStep.eDIR_ATTACK_START:
				this.Battle2PlayMainContDirAttackStart();
				break;
			case eBattle2PlayStep.eDIR_ATTACK_MAIN:
				this.Battle2PlayMainContDirAttackMain();
				break;
			case eBattle2PlayStep.eDIR_ATTACK_AFTER:
				this.Battle2PlayMainContDirAttackAfter();
				break;
			case eBattle2PlayStep.eDIR_RESULT1:
				this.Battle2PlayMainContDirResult1();
				break;
			case eBattle2PlayStep.eDIR_RESULT2:
				this.Battle2PlayMainContDirResult2();
				break;
			case eBattle2PlayStep.eDIR_RESULT3:
				this.Battle2PlayMainContDirResult3();
				break;
			case eBattle2PlayStep.eDIR_BATTLE_FINISH:
				this.Battle2PlayMainContDirBattleFinish();
				break;
			case eBattle2PlayStep.eEND_ALL:
				result = this.Battle2PlayMainEndAll();
				break;
			}
			// The simulation and BGM update every frame, whatever the step, including the final
			// frame that returns true.
			this.m_PlaySimu.Battle2SimuMainContDirSimu();
			this.m_Sound.Battle2PlaySoundContMainBgm();
			return result;
		}

		// Token: 0x06001A39 RID: 6713 RVA: 0x000D9880 File Offset: 0x000D7C80
		public Battle2SimuMain Battle2PlayMainGetSimuMain()
		{
			return this.m_PlaySimu;
		}

		// Token: 0x06001A3A RID: 6714 RVA: 0x000D9898 File Offset: 0x000D7C98
		public Battle2PlaySound Battle2PlayMainGetSound()
		{
			return this.m_Sound;
		}

		// Token: 0x06001A3B RID: 6715 RVA: 0x000D98B0 File Offset: 0x000D7CB0
		public Battle2LeaderVoice Battle2PlayMainGetLeaderVoice()
		{
			return this.m_LeaderVoice;
		}

		// Token: 0x06001A3C RID: 6716 RVA: 0x000D98C8 File Offset: 0x000D7CC8
		public eBattle2PlayStep Battle2PlayMainGetPlayStep()
		{
			return this.m_PlayStep;
		}

		// Token: 0x06001A3D RID: 6717 RVA: 0x000D98E0 File Offset: 0x000D7CE0
		private void Battle2PlayMainSetPlayStep(eBattle2PlayStep step)
		{
			// Entering any step resets both counters. It also turns a pending "skip next" request
			// into the live flag for exactly this one step, then clears the request.
			this.m_PlayStep = step;
			this.m_CntPlayStep = 0;
			this.m_LocalStep = 0;
			this.Battle2PlayMainSetDirSkipNext(this.m_DirSkipNextReq);
			this.Battle2PlayMainSetDirSkipNextReq(false);
		}

		// Token: 0x06001A3E RID: 6718 RVA: 0x000D9910 File Offset: 0x000D7D10
		public eBattle2PlayStep Battle2PlayMainGetPlayStepReq()
		{
			return this.m_PlayStepReq;
		}

		// Token: 0x06001A3F RID: 6719 RVA: 0x000D9928 File Offset: 0x000D7D28
		private void Battle2PlayMainSetPlayStepReq(eBattle2PlayStep step)
		{
			this.m_PlayStepReq = step;
		}

		// Token: 0x06001A40 RID: 6720 RVA: 0x000D9934 File Offset: 0x000D7D34
		public void Battle2PlayMainAddPlayStepReq()
		{
			// Relies on the enum order: the next step is always the next enum value.
			this.Battle2PlayMainSetPlayStepReq(this.m_PlayStepReq + 1);
		}

		// Token: 0x06001A41 RID: 6721 RVA: 0x000D9944 File Offset: 0x000D7D44
		public eBattle2AttackStep Battle2PlayMainGetAttackStep()
		{
			return this.m_AttackStep;
		}

		// Token: 0x06001A42 RID: 6722 RVA: 0x000D995C File Offset: 0x000D7D5C
		private void Battle2PlayMainSetAttackStep(eBattle2AttackStep step)
		{
			this.m_AttackStep = step;
			this.m_CntAttackStep = 0;
		}

		// Token: 0x06001A43 RID: 6723 RVA: 0x000D996C File Offset: 0x000D7D6C
		private void Battle2PlayMainSetAttackStepReq(eBattle2AttackStep step)
		{
			this.m_AttackStepReq = step;
		}

		// Token: 0x06001A44 RID: 6724 RVA: 0x000D9978 File Offset: 0x000D7D78
		private void Battle2PlayMainAddAttackStepReq()
		{
			// Same enum-order rule as the play step.
			this.m_AttackStepReq++;
		}

		// Token: 0x06001A45 RID: 6725 RVA: 0x000D9988 File Offset: 0x000D7D88
		public int Battle2PlayMainGetCntPlayStep()
		{
			return this.m_CntPlayStep;
		}

		// Token: 0x06001A46 RID: 6726 RVA: 0x000D99A0 File Offset: 0x000D7DA0
		public int Battle2PlayMainGetCntAttackStep()
		{
			return this.m_CntAttackStep;
		}

		// Token: 0x06001A47 RID: 6727 RVA: 0x000D99B8 File Offset: 0x000D7DB8
		public int Battle2PlayMainGetCntAttackDir()
		{
			return this.m_CntAttackDir;
		}

		// Token: 0x06001A48 RID: 6728 RVA: 0x000D99D0 File Offset: 0x000D7DD0
		public int Battle2PlayMainGetPoteDirStep()
		{
			return this.m_PoteDirStep1;
		}

		// Token: 0x06001A49 RID: 6729 RVA: 0x000D99E8 File Offset: 0x000D7DE8
		public int Battle2PlayMainGetSubUnitDirStep()
		{
			return this.m_SubUnitDirStep;
		}

		// Token: 0x06001A4A RID: 6730 RVA: 0x000D9A00 File Offset: 0x000D7E00
		public int Battle2PlayMainGetPotePowAddFrm()
		{
			return this.m_PotePowAddFrm;
		}

		// Token: 0x06001A4B RID: 6731 RVA: 0x000D9A18 File Offset: 0x000D7E18
		public int Battle2PlayMainGetFriendMaxFrm()
		{
			return this.m_FriendMaxFrm;
		}

		// Token: 0x06001A4C RID: 6732 RVA: 0x000D9A30 File Offset: 0x000D7E30
		public int Battle2PlayMainGetFriendAddFrm()
		{
			return this.m_FriendAddFrm;
		}

		// Token: 0x06001A4D RID: 6733 RVA: 0x000D9A48 File Offset: 0x000D7E48
		private void Battle2PlayMainSetLoadingDispFlg(bool fg1)
		{
			this.m_LoadingDispFlg = fg1;
		}

		// Token: 0x06001A4E RID: 6734 RVA: 0x000D9A54 File Offset: 0x000D7E54
		private void Battle2PlayMainSetAttackDirNextReq()
		{
			this.m_AttackDirNextReq = true;
		}

		// Token: 0x06001A4F RID: 6735 RVA: 0x000D9A60 File Offset: 0x000D7E60
		public bool Battle2PlayMainGetMyTeamDirFlg()
		{
			return this.m_MyTeamDirFlg;
		}

		// Token: 0x06001A50 RID: 6736 RVA: 0x000D9A78 File Offset: 0x000D7E78
		public bool Battle2PlayMainGetDirSkipReq1()
		{
			return this.m_DirSkipReq1;
		}

		// Token: 0x06001A51 RID: 6737 RVA: 0x000D9A90 File Offset: 0x000D7E90
		public void Battle2PlayMainSetDirSkipReq1(bool fg1)
		{
			this.m_DirSkipReq1 = fg1;
		}

		// Token: 0x06001A52 RID: 6738 RVA: 0x000D9A9C File Offset: 0x000D7E9C
		public bool Battle2PlayMainGetDirSkipReq2()
		{
			return this.m_DirSkipReq2;
		}

		// Token: 0x06001A53 RID: 6739 RVA: 0x000D9AB4 File Offset: 0x000D7EB4
		public void Battle2PlayMainSetDirSkipReq2(bool fg1)
		{
			this.m_DirSkipReq2 = fg1;
		}

		// Token: 0x06001A54 RID: 6740 RVA: 0x000D9AC0 File Offset: 0x000D7EC0
		public bool Battle2PlayMainGetDirSkipNext()
		{
			return this.m_DirSkipNextFlg;
		}

		// Token: 0x06001A55 RID: 6741 RVA: 0x000D9AD8 File Offset: 0x000D7ED8
		public void Battle2PlayMainSetDirSkipNext(bool fg1)
		{
			this.m_DirSkipNextFlg = fg1;
		}

		// Token: 0x06001A56 RID: 6742 RVA: 0x000D9AE4 File Offset: 0x000D7EE4
		public void Battle2PlayMainSetDirSkipNextReq(bool fg1)
		{
			this.m_DirSkipNextReq = fg1;
		}

		// Token: 0x06001A57 RID: 6743 RVA: 0x000D9AF0 File Offset: 0x000D7EF0
		public bool Battle2PlayMainGetOpenFireFlg()
		{
			return this.m_OpenFireFlg;
		}

		// Token: 0x06001A58 RID: 6744 RVA: 0x000D9B08 File Offset: 0x000D7F08
		public void Battle2PlayMainSetOpenFireFlg(bool fg1)
		{
			this.m_OpenFireFlg = fg1;
		}

		// Token: 0x06001A59 RID: 6745 RVA: 0x000D9B14 File Offset: 0x000D7F14
		public bool Battle2PlayMainChkBigBossBattle()
		{
			return Battle2SettingMain.Battle2SettingMainGetBossBattleFlg();
		}

		// Token: 0x06001A5A RID: 6746 RVA: 0x000D9B28 File Offset: 0x000D7F28
		public int Battle2PlayMainGetBigBossPartsNo()
		{
			return Battle2SettingMain.Battle2SettingMainSetBossPartsNo();
		}

		// Token: 0x06001A5B RID: 6747 RVA: 0x000D9B3C File Offset: 0x000D7F3C
		private void Battle2PlayMainContBeforePlayStep()
		{
		}

		// Token: 0x06001A5C RID: 6748 RVA: 0x000D9B40 File Offset: 0x000D7F40
		private void Battle2PlayMainInitAll()
		{
			GUIFader.StartFadeOut(0f);
			// Decides whether the result screen may advance later (see ContDirResult3). Once that
			// progression flag is set, only boss battles enable it. Otherwise a debug start or a
			// chance battle enables it.
			if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS))
			{
				if (Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
				{
					Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(true);
				}
				else if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg())
				{
					Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(false);
				}
				else
				{
					Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(false);
				}
			}
			else if (Battle2SettingMain.Battle2SettingMainGetDebugStartFlg())
			{
				Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(true);
			}
			else if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg())
			{
				Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(true);
			}
			else
			{
				Battle2SettingMain.Battle2SettingMainSetChanceBattleChkFlg(false);
			}
			// Clears the chance-battle "new" state for this run, -1 meaning none.
			Battle2SettingMain.Battle2SettingMainSetChanceBattleNew(false, -1L);
			this.Battle2PlayMainAddPlayStepReq();
		}

		// Token: 0x06001A5D RID: 6749 RVA: 0x000D9BD8 File Offset: 0x000D7FD8
		private bool Battle2PlayMainEndAll()
		{
			this.m_LeaderVoice.Battle2LeaderVoiceEndAll();
			this.m_Sound.Battle2PlaySoundEndAll();
			return true;
		}

		// Token: 0x06001A5E RID: 6750 RVA: 0x000D9BF8 File Offset: 0x000D7FF8
		private void Battle2PlayMainContLoadParam()
		{
			switch (this.m_LocalStep)
			{
			// The first frame does nothing, so the parameter setup below runs one frame after this
			// step begins.
			case 0:
				this.m_LocalStep++;
				break;
			case 1:
				for (int i = 0; i < 2; i++)
				{
					int costSum = 0;
					bool f_MyTeam = false;
					// Only team 0 is treated as the player's own team, and never in arena battles.
					if (!Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() && i == 0)
					{
						f_MyTeam = true;
					}
					int cardNo = 0;
					while (cardNo < 13)
					{
						int paramCardNo = Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetCardNo(cardNo);
						// Each of the 13 card slots is refilled from the parameter card, then its
						// event point bonus is zeroed. This keeps a previous battle's bonus from
						// carrying into this cost total.
						nsCommon.Param2Common.Param2CommonCopyParamCardToOwnerCard(Battle2SettingMain.Battle2SettingMainGetOwnerCard(i, cardNo), paramCardNo);
						nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(i, cardNo);
						ownerCard.SetEventParamPointPer(0);
						paramCardNo = Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetCardNo(cardNo);
						// Only the cost of cards listed in event table 1 counts toward the bonus.
						// A negative card number (unset slot) is skipped before the table lookup.
						if (paramCardNo >= 0 && nsCommon.Param2Common.Param2CommonGetEventCardUpTbl(1, paramCardNo) > 0)
						{
							costSum += ownerCard.GetCost(true);
						}
						cardNo++;
					}
					if (costSum > 0)
					{
						// The summed cost is turned into a percentage, and per - 100 is stored as
						// the bonus. For example, per 125 gives +25 on every slot of the team,
						// including slots that added no cost. If per is 0 or less, every card
						// keeps the 0 set above.
						int per = nsCommon.Param2Common.Param2CommonConvEventCardUpPointToPer(costSum);
						if (per > 0)
						{
							int upCardNo = 0;
							while (upCardNo < 13)
							{
								nsCommon.Owner2Card ownerCard2 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(i, upCardNo);
								ownerCard2.SetEventParamPointPer(per - 100);
								upCardNo++;
							}
						}
					}
					cardNo = 0;
					while (cardNo < 13)
					{
						nsCommon.Owner2Card ownerCard3 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(i, cardNo);
						// Stats are set before SetParamUpdate2 so that the update uses this
						// battle's levels, potential and branch rank.
						ownerCard3.SetParam(1, Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetCardLevel(cardNo));
						ownerCard3.SetParam(3, Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetOrderLevel());
						ownerCard3.SetParam(5, Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetCardPotLevel(cardNo));
						ownerCard3.SetParam(11, Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetCardBranchRank(cardNo));
						int powPer;
						// Outside chance and boss battles, power is the plain 100 percent. In
						// those battles the player and enemy teams get their own percentages, and
						// only the player team adds the per-card event bonus.
						if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
						{
							if (i == Battle2SettingMain.Battle2SettingMainGetMyTeamNo())
							{
								powPer = Battle2SettingMain.Battle2SettingMainGetChanceBattlePowPer();
							}
							else
							{
								powPer = Battle2SettingMain.Battle2SettingMainGetChanceBattleEnPowPer();
							}
							if (Battle2SettingMain.Battle2SettingMainGetEventBattleFlg() && i == Battle2SettingMain.Battle2SettingMainGetMyTeamNo())
							{
								powPer += Battle2SettingMain.Battle2SettingMainGetEventBattlePer(cardNo);
							}
						}
						else
						{
							powPer = 100;
						}
						int subNo = -1;
						int subPer = 100;
						// Slots 5–12 take the sub effect for index 0–7. The enemy team of a chance
						// battle gets none and keeps subNo -1 at 100 percent.
						if (!Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || i != Battle2SettingMain.Battle2SettingMainGetEnTeamNo())
						{
							if (cardNo >= 5)
							{
								subNo = cardNo - 5;
								subPer = Battle2SettingMain.Battle2SettingMainGetSubEffect(i, cardNo - 5);
							}
						}
						ownerCard3.SetParamUpdate2(powPer, subNo, subPer, f_MyTeam);
						// In chance and boss battles, the leader slot of team 1 takes the order
						// type from team settings. This happens after the update, so the update
						// does not overwrite it.
						if (i == 1)
						{
							if (cardNo == 0)
							{
								if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
								{
									ownerCard3.SetParam(2, Battle2SettingMain.Battle2SettingMainGetTeamData(i).Battle2SettingTeamGetOrderType());
								}
							}
						}
						cardNo++;
					}
				}
				// The leader event check always compares the two slot-0 cards. It runs after both
				// teams are fully set up, and the leader voice data is built after its results are
				// stored.
				nsCommon.Owner2Card ownerCard4 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(0, 0);
				nsCommon.Owner2Card ownerCard5 = Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, 0);
				int leaderPer = 0;
				int leaderTextNo;
				leaderPer = nsCommon.Param2Common.Param2CommonChkEvLeaderData(out leaderTextNo, ownerCard4, ownerCard5);
				Battle2SettingMain.Battle2SettingMainSetEventLeaderPer(leaderPer);
				Battle2SettingMain.Battle2SettingMainSetEventLeaderTextNo(leaderTextNo);
				this.m_LeaderVoice.Battle2LeaderVoiceSetData();
				this.m_LocalStep++;
				break;
			default:
				this.Battle2PlayMainAddPlayStepReq();
				break;
			}
		}

		// Token: 0x06001A5F RID: 6751 RVA: 0x000D9F3C File Offset: 0x000D833C
		private void Battle2PlayMainContLoadData1()
		{
			int localStep = this.m_LocalStep;
			// Loads the weapon bundle, then the effect bundle. Each read request is repeated every
			// frame until it returns 1, and the step then advances one frame later.
			if (localStep != 0)
			{
				if (localStep != 1)
				{
					this.Battle2PlayMainAddPlayStepReq();
				}
				else if (nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.EFFECT)) == 1)
				{
					this.m_LocalStep++;
				}
			}
			else if (nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.WEAPON)) == 1)
			{
				this.m_LocalStep++;
			}
		}

		// Token: 0x06001A60 RID: 6752 RVA: 0x000D9FD4 File Offset: 0x000D83D4
		private void Battle2PlayMainContLoadData2()
		{
		}

		// Token: 0x06001A61 RID: 6753 RVA: 0x000D9FD8 File Offset: 0x000D83D8
		private void Battle2PlayMainContLoadData3()
		{
		}

		// Token: 0x06001A62 RID: 6754 RVA: 0x000D9FDC File Offset: 0x000D83DC
		private void Battle2PlayMainContLoadData4()
		{
			this.m_Sound.Battle2PlaySoundContDataLoad();
		}

		// Token: 0x06001A63 RID: 6755 RVA: 0x000D9FF0 File Offset: 0x000D83F0
		private void Battle2PlayMainContLoadEnd()
		{
			switch (this.m_LocalStep)
			{
			// Fades out and waits for the fade to finish before InitStart. The first scene then
			// fades back in from black.
			case 0:
				GUIFader.StartFadeOut();
				this.m_LocalStep++;
				break;
			case 1:
				if (GUIFader.IsEndFadeOut())
				{
					this.m_LocalStep++;
				}
				break;
			default:
				this.Battle2PlayMainAddPlayStepReq();
				break;
			}
		}

		// Token: 0x06001A64 RID: 6756 RVA: 0x000DA058 File Offset: 0x000D8458
		private void Battle2PlayMainInitStart()
		{
			// The pre-simulation must run before any scene is chosen, because the "is this scene
			// needed" checks read its results.
			this.m_PlaySimu.Battle2SimuMainContBeforeSimu();
			if (Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
			{
				// Boss battles play the boss intro first, and the table walk happens when that
				// intro asks for the next scene.
				this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_BATTLE_START_B);
				return;
			}
			// The request to START1 is overwritten at once by the table walk. With
			// m_AttackDirStepNo at 0, the walk starts from row 1.
			this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_BATTLE_START1);
			this.Battle2PlayMainChkPlayStepReqBattleDir();
		}

		// Token: 0x06001A65 RID: 6757 RVA: 0x000DA098 File Offset: 0x000D8498
		private void Battle2PlayMainContDirBattleStart()
		{
			// One-time setup: reset the overall counter and fade in from the loading fade-out.
			if (this.m_CntPlayStep == 0)
			{
				this.m_CntAttackDir = 0;
				GUIFader.StartFadeIn();
			}
			// Skipping is refused for the first 30 frames of the opening scene.
			if (this.m_CntPlayStep >= 30)
			{
				if (this.Battle2PlayMainChkBattleSkip())
				{
					return;
				}
			}
			// Moves on at frame 179, which takes effect next frame, so the scene lasts 180 frames.
			// The other fixed thresholds (119, 134, 89, 59, 269) follow the same rule.
			if (this.m_CntPlayStep >= 179)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A66 RID: 6758 RVA: 0x000DA0E4 File Offset: 0x000D84E4
		private void Battle2PlayMainContDirBattleStartBoss()
		{
			if (this.m_CntPlayStep == 0)
			{
				// A boss battle that is not the first one skips its intro on the first frame, with
				// no fade-in. This intro cannot be skipped by the player.
				if (!Battle2SettingMain.Battle2SettingMainGetBossBattleFirst())
				{
					this.Battle2PlayMainSetAttackDirNextReq();
					return;
				}
				this.m_CntAttackDir = 0;
				GUIFader.StartFadeIn();
			}
			if (this.m_CntPlayStep >= 209)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A67 RID: 6759 RVA: 0x000DA130 File Offset: 0x000D8530
		private void Battle2PlayMainContDirOrder()
		{
			if (this.m_CntPlayStep == 0)
			{
				// Marks whether the team acting in this scene is the player's team. Step …1
				// belongs to team 0 and step …2 to team 1.
				this.m_MyTeamDirFlg = false;
				if (this.m_PlayStep == eBattle2PlayStep.eDIR_ORDER1)
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 0)
					{
						this.m_MyTeamDirFlg = true;
					}
				}
				else if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 1)
				{
					this.m_MyTeamDirFlg = true;
				}
			}
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			if (this.m_CntPlayStep >= 119)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A68 RID: 6760 RVA: 0x000DA1A0 File Offset: 0x000D85A0
		private void Battle2PlayMainContDirValkyria()
		{
			if (this.m_CntPlayStep == 0)
			{
				this.m_MyTeamDirFlg = false;
				// VALKYRIA1_x steps up to VALKYRIA1_5 belong to team 0, and the rest to team 1.
				// This relies on enum order.
				if (this.m_PlayStep <= eBattle2PlayStep.eDIR_VALKYRIA1_5)
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 0)
					{
						this.m_MyTeamDirFlg = true;
					}
				}
				else if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 1)
				{
					this.m_MyTeamDirFlg = true;
				}
				// Fades back in only if the screen was left black, for example after a skip faded
				// it out.
				if (GUIFader.IsEndFadeOut())
				{
					GUIFader.StartFadeIn();
				}
			}
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			if (this.m_CntPlayStep >= 269)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A69 RID: 6761 RVA: 0x000DA248 File Offset: 0x000D8648
		private void Battle2PlayMainContDirPotential()
		{
			if (this.m_CntPlayStep == 0)
			{
				this.m_MyTeamDirFlg = false;
				int teamNo;
				if (this.m_PlayStep == eBattle2PlayStep.eDIR_POTENTIAL1)
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 0)
					{
						this.m_MyTeamDirFlg = true;
					}
					teamNo = 0;
				}
				else
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 1)
					{
						this.m_MyTeamDirFlg = true;
					}
					teamNo = 1;
				}
				int potentialNum = this.m_PlaySimu.Battle2SimuMainGetSimuTeam(teamNo).Battle2SimuTeamGetPotentialNum();
				// The scene grows by 15 frames per potential. With 3 potentials, the power-add
				// phase is 3 × 15 + 135 = 180 frames and the whole scene is 180 + 54 = 234 frames.
				this.m_PotePowAddFrm = potentialNum * 15 + 135;
				this.m_PoteDirMaxFrm = this.m_PotePowAddFrm + 54;
			}
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			// Requests the next scene one frame early, so the step lasts exactly m_PoteDirMaxFrm
			// frames.
			if (this.m_CntPlayStep >= this.m_PoteDirMaxFrm - 1)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A6A RID: 6762 RVA: 0x000DA2F8 File Offset: 0x000D86F8
		private void Battle2PlayMainContDirFriend()
		{
			if (this.m_CntPlayStep == 0)
			{
				this.m_MyTeamDirFlg = false;
				int teamNo;
				if (this.m_PlayStep == eBattle2PlayStep.eDIR_FRIEND1)
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 0)
					{
						this.m_MyTeamDirFlg = true;
					}
					teamNo = 0;
				}
				else
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 1)
					{
						this.m_MyTeamDirFlg = true;
					}
					teamNo = 1;
				}
				int friendNum = 0;
				for (int i = 0; i < 5; i++)
				{
					if (Battle2SettingMain.Battle2SettingMainGetTeamData(teamNo).Battle2SettingTeamGetFriendFlg(i) > 0)
					{
						friendNum++;
					}
				}
				// The scene grows by 6 frames per friend flag among the first 5 slots. With 2
				// friends, the add phase is 2 × 6 + 90 = 102 frames and the scene is 156 frames.
				this.m_FriendAddFrm = friendNum * 6 + 90;
				this.m_FriendMaxFrm = this.m_FriendAddFrm + 54;
			}
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			if (this.m_CntPlayStep >= this.m_FriendMaxFrm - 1)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A6B RID: 6763 RVA: 0x000DA3B0 File Offset: 0x000D87B0
		private void Battle2PlayMainContDirSubUnit()
		{
			if (this.m_CntPlayStep == 0)
			{
				this.m_MyTeamDirFlg = false;
				if (this.m_PlayStep == eBattle2PlayStep.eDIR_SUB_UNIT1)
				{
					if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 0)
					{
						this.m_MyTeamDirFlg = true;
					}
				}
				else if (Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == 1)
				{
					this.m_MyTeamDirFlg = true;
				}
			}
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			if (this.m_CntPlayStep >= 134)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A6C RID: 6764 RVA: 0x000DA424 File Offset: 0x000D8824
		private void Battle2PlayMainContDirAttackStart()
		{
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			if (this.m_CntPlayStep >= 89)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A6D RID: 6765 RVA: 0x000DA454 File Offset: 0x000D8854
		private void Battle2PlayMainContDirAttackMain()
		{
			if (this.Battle2PlayMainChkBattleSkip())
			{
				return;
			}
			if (this.m_CntPlayStep >= 179)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A6E RID: 6766 RVA: 0x000DA484 File Offset: 0x000D8884
		private void Battle2PlayMainContDirAttackAfter()
		{
			// The scene after the attack cannot be skipped.
			if (this.m_CntPlayStep >= 59)
			{
				this.Battle2PlayMainSetAttackDirNextReq();
			}
		}

		// Token: 0x06001A6F RID: 6767 RVA: 0x000DA4B8 File Offset: 0x000D88B8
		private void Battle2PlayMainContDirResult1()
		{
			if (this.m_CntPlayStep >= 75)
			{
				this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_RESULT2);
			}
		}

		// Token: 0x06001A70 RID: 6768 RVA: 0x000DA4D4 File Offset: 0x000D88D4
		private void Battle2PlayMainContDirResult2()
		{
			// Advances automatically after 300 frames, or on a touch after frame 45.
			if (this.m_CntPlayStep >= 300 || (this.Battle2PlayMainChkScreenTouch() && this.m_CntPlayStep > 45))
			{
				this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_RESULT3);
			}
		}

		// Token: 0x06001A71 RID: 6769 RVA: 0x000DA518 File Offset: 0x000D8918
		private void Battle2PlayMainContDirResult3()
		{
			bool flag = false;
			if (this.m_CntPlayStep >= 45)
			{
				if (this.Battle2PlayMainChkScreenTouch() && this.m_CntPlayStep > 30)
				{
					flag = true;
				}
				else
				{
					if (this.m_CntPlayStep > 300)
					{
						flag = true;
					}
				}
			}
			// If the chance-battle check flag is off, this step never advances. Something outside
			// this class must then move the flow on.
			if (!Battle2SettingMain.Battle2SettingMainGetChanceBattleChkFlg())
			{
				flag = false;
			}
			if (flag)
			{
				this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_BATTLE_FINISH);
			}
		}

		// Token: 0x06001A72 RID: 6770 RVA: 0x000DA598 File Offset: 0x000D8998
		private void Battle2PlayMainContDirBattleFinish()
		{
			// Ends the run only after the fade-out completes.
			if (this.m_CntPlayStep == 0)
			{
				GUIFader.StartFadeOut();
			}
			if (GUIFader.IsEndFadeOut())
			{
				this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eEND_ALL);
			}
		}

		// Token: 0x06001A73 RID: 6771 RVA: 0x000DA5D8 File Offset: 0x000D89D8
		private bool Battle2PlayMainChkBattleSkip()
		{
			// Skipping is always off during the first battle tutorial.
			if (nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eBATTLE1)
			{
				return false;
			}
			// A skip waits for the fast fade-out to finish. Until then this returns false, so the
			// calling scene keeps counting and may still request its own next scene.
			if (this.m_DirSkipReq1)
			{
				GUIFader.StartFadeOutFast();
				if (GUIFader.IsEndFadeOut())
				{
					this.Battle2PlayMainSetDirSkipReq1(false);
					// From the after-attack scene onward, or from the sub-unit scenes once that
					// progression flag is set, a skip goes straight to the results. Otherwise it
					// jumps to the next needed scene and marks that scene as entered by a skip.
					if (this.m_PlayStep >= eBattle2PlayStep.eDIR_ATTACK_AFTER)
					{
						this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_RESULT1);
					}
					else if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_SUB_BATTLE) && this.m_PlayStep >= eBattle2PlayStep.eDIR_SUB_UNIT1)
					{
						this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_RESULT1);
					}
					else
					{
						this.Battle2PlayMainSetAttackDirNextReq();
						this.Battle2PlayMainSetDirSkipNextReq(true);
					}
					this.m_Sound.Battle2PlaySoundSetStopSeSys();
					return true;
				}
			}
			// The second skip request always jumps straight to the results.
			if (this.m_DirSkipReq2)
			{
				GUIFader.StartFadeOutFast();
				if (GUIFader.IsEndFadeOut())
				{
					this.Battle2PlayMainSetDirSkipReq2(false);
					this.Battle2PlayMainSetPlayStepReq(eBattle2PlayStep.eDIR_RESULT1);
					this.m_Sound.Battle2PlaySoundSetStopSeSys();
					return true;
				}
			}
			return false;
		}

		// Token: 0x06001A74 RID: 6772 RVA: 0x000DA69C File Offset: 0x000D8A9C
		private bool Battle2PlayMainChkNeedDirAttackOrder(int type)
		{
			// Type 0 or 1 checks that team, and any other value checks both teams. The three
			// helpers below follow the same rule.
			if (type == 0)
			{
				return this.m_PlaySimu.Battle2SimuMainChkTeamOrderActivation(0);
			}
			if (type == 1)
			{
				return this.m_PlaySimu.Battle2SimuMainChkTeamOrderActivation(1);
			}
			return this.m_PlaySimu.Battle2SimuMainChkTeamOrderActivation(0) || this.m_PlaySimu.Battle2SimuMainChkTeamOrderActivation(1);
		}

		// Token: 0x06001A75 RID: 6773 RVA: 0x000DA6E4 File Offset: 0x000D8AE4
		public int Battle2PlayMainChkNeedDirAttackValkyria(int team_no, int card_no)
		{
			return this.m_PlaySimu.Battle2SimuMainChkTeamValkyriaActivation(team_no, card_no);
		}

		// Token: 0x06001A76 RID: 6774 RVA: 0x000DA710 File Offset: 0x000D8B10
		private bool Battle2PlayMainChkNeedDirAttackPotential(int type)
		{
			if (type == 0)
			{
				return this.m_PlaySimu.Battle2SimuMainChkTeamPotentialActivation(0);
			}
			if (type == 1)
			{
				return this.m_PlaySimu.Battle2SimuMainChkTeamPotentialActivation(1);
			}
			return this.m_PlaySimu.Battle2SimuMainChkTeamPotentialActivation(0) || this.m_PlaySimu.Battle2SimuMainChkTeamPotentialActivation(1);
		}

		// Token: 0x06001A77 RID: 6775 RVA: 0x000DA758 File Offset: 0x000D8B58
		private bool Battle2PlayMainChkNeedDirAttackFriend(int type)
		{
			if (type == 0)
			{
				return this.m_PlaySimu.Battle2SimuMainChkFriendActivation(0);
			}
			if (type == 1)
			{
				return this.m_PlaySimu.Battle2SimuMainChkFriendActivation(1);
			}
			return this.m_PlaySimu.Battle2SimuMainChkFriendActivation(0) || this.m_PlaySimu.Battle2SimuMainChkFriendActivation(1);
		}

		// Token: 0x06001A78 RID: 6776 RVA: 0x000DA7A0 File Offset: 0x000D8BA0
		public bool Battle2PlayMainChkNeedDirAttackSubUnit(int type)
		{
			// Type 0 or 1 checks that team's sub-unit count, and any other value is true if either
			// team has sub units.
			return (type == 0 && this.m_PlaySimu.Battle2SimuMainGetSubUnitNum(0) > 0) || (type == 1 && this.m_PlaySimu.Battle2SimuMainGetSubUnitNum(1) > 0) || (type != 0 && type != 1 && (this.m_PlaySimu.Battle2SimuMainGetSubUnitNum(0) > 0 || this.m_PlaySimu.Battle2SimuMainGetSubUnitNum(1) > 0));
		}

		// Token: 0x06001A79 RID: 6777 RVA: 0x000DA818 File Offset: 0x000D8C18
		private void Battle2PlayMainChkPlayStepReqBattleDir()
		{
			// Advances m_AttackDirStepNo through Battle2Data.m_DirTimeTbl until it reaches a row
			// whose scene should play. Rows for order, special-skill, potential, friend or
			// sub-unit scenes are skipped when the simulation reports nothing to show for that
			// team. Types 10–12 and 29 always stop the loop, and so does any type not listed here.
			// The loop has no bounds check, so the table must contain a stopping row after every
			// row it can start from.
			for (;;)
			{
				this.m_AttackDirStepNo++;
				// Column 0 of the table holds the scene type and column 1 holds its length in
				// frames. The index is pre-incremented, so row 0 is never chosen as a target.
				int dirType = Battle2Data.m_DirTimeTbl[this.m_AttackDirStepNo, 0];
				if (dirType == 10 || dirType == 11 || dirType == 12)
				{
					break;
				}
				if (dirType == 13)
				{
					if (this.Battle2PlayMainChkNeedDirAttackOrder(0))
					{
						break;
					}
				}
				else if (dirType == 14)
				{
					if (this.Battle2PlayMainChkNeedDirAttackOrder(1))
					{
						break;
					}
				}
				else if (dirType >= 15 && dirType <= 19)
				{
					// Types 15–19 map to team 0 cards 0–4 (15 → card 0). Types 21–25 map to team 1
					// cards 0–4.
					if (this.Battle2PlayMainChkNeedDirAttackValkyria(0, dirType - 15) != 0)
					{
						break;
					}
				}
				else if (dirType >= 21 && dirType <= 25)
				{
					if (this.Battle2PlayMainChkNeedDirAttackValkyria(1, dirType - 21) != 0)
					{
						break;
					}
				}
				else if (dirType == 20)
				{
					if (this.Battle2PlayMainChkNeedDirAttackPotential(0))
					{
						break;
					}
				}
				else if (dirType == 26)
				{
					if (this.Battle2PlayMainChkNeedDirAttackPotential(1))
					{
						break;
					}
				}
				else if (dirType == 29)
				{
					break;
				}
				else if (dirType == 27)
				{
					if (this.Battle2PlayMainChkNeedDirAttackFriend(0))
					{
						break;
					}
				}
				else if (dirType == 28)
				{
					if (this.Battle2PlayMainChkNeedDirAttackFriend(1))
					{
						break;
					}
				}
				else if (dirType == 30)
				{
					if (this.Battle2PlayMainChkNeedDirAttackSubUnit(0))
					{
						break;
					}
				}
				else if (dirType == 31)
				{
					if (this.Battle2PlayMainChkNeedDirAttackSubUnit(1))
					{
						break;
					}
				}
				else
				{
					break;
				}
			}
			// The scene type is cast straight to eBattle2PlayStep, so the values in column 0 must
			// equal the matching enum values.
			eBattle2PlayStep step = (eBattle2PlayStep)Battle2Data.m_DirTimeTbl[this.m_AttackDirStepNo, 0];
			this.Battle2PlayMainSetPlayStepReq(step);
			// Rebuilds the overall elapsed-frame counter as the sum of the lengths of all earlier
			// rows. For example, earlier lengths of 180 and 120 give 300. Rows skipped for order,
			// skills, potential or friends still count. Only sub-unit rows (30/31) are left out,
			// and only when that team has no sub units.
			this.m_CntAttackDir = 0;
			for (int i = 0; i < this.m_AttackDirStepNo; i++)
			{
				// The two checks are separate ifs, and each continue drops only that row's length
				// from the sum.
				if (Battle2Data.m_DirTimeTbl[i, 0] == 30)
				{
					if (!this.Battle2PlayMainChkNeedDirAttackSubUnit(0))
					{
						continue;
					}
				}
				if (Battle2Data.m_DirTimeTbl[i, 0] == 31)
				{
					if (!this.Battle2PlayMainChkNeedDirAttackSubUnit(1))
					{
						continue;
					}
				}
				this.m_CntAttackDir += Battle2Data.m_DirTimeTbl[i, 1];
			}
		}

		// Token: 0x06001A7A RID: 6778 RVA: 0x000DABB4 File Offset: 0x000D8FB4
		public bool Battle2PlayMainChkScreenTouch()
		{
			return nsCommon.Common.ChkTouch(true);
		}

		// Token: 0x06001A7B RID: 6779 RVA: 0x000DABE0 File Offset: 0x000D8FE0
		public int Battle2PlayMainGetStageId()
		{
			return Battle2SettingMain.Battle2SettingMainGetStageId();
		}

		// Token: 0x06001A7C RID: 6780 RVA: 0x000DAC00 File Offset: 0x000D9000
		public int Battle2PlayMainGetCharaId(int team_no, int card_no)
		{
			// Once that progression flag is set, slots 5 and above report no character.
			if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_SUB_BATTLE) && card_no >= 5)
			{
				return 0;
			}
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			// A card whose param 14 is 0 or less is treated as absent. The getters return 0, or -1
			// for frame values.
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return ownerCard.GetCharaId();
		}

		// Token: 0x06001A7D RID: 6781 RVA: 0x000DAC4C File Offset: 0x000D904C
		public int Battle2PlayMainGetCharaNo(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return ownerCard.GetParam(32);
		}

		// Token: 0x06001A7E RID: 6782 RVA: 0x000DAC88 File Offset: 0x000D9088
		public int Battle2PlayMainGetArm(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return ownerCard.GetParam(33);
		}

		// Token: 0x06001A7F RID: 6783 RVA: 0x000DACC4 File Offset: 0x000D90C4
		public int Battle2PlayMainGetCharaBelong(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return ComCharaIdList.ComCharaIdListGetBelong(ownerCard.GetParam(32));
		}

		// Token: 0x06001A80 RID: 6784 RVA: 0x000DAD04 File Offset: 0x000D9104
		public int Battle2PlayMainGetWeapon(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return ownerCard.GetParam(31);
		}

		// Token: 0x06001A81 RID: 6785 RVA: 0x000DAD40 File Offset: 0x000D9140
		public int Battle2PlayMainGetUnitAttackFrm(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return -1;
			}
			return this.m_PlaySimu.Battle2SimuMainGetSimuTeam(team_no).Battle2SimuTeamGetAttackStartFrm(card_no);
		}

		// Token: 0x06001A82 RID: 6786 RVA: 0x000DAD84 File Offset: 0x000D9184
		public bool Battle2PlayMainGetUnitHitFrm(int team_no, int card_no, int frm)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			return ownerCard.GetParam(14) > 0 && this.m_PlaySimu.Battle2SimuMainGetSimuTeam(team_no).Battle2SimuTeamChkAttackHitFrm(card_no, frm);
		}

		// Token: 0x06001A83 RID: 6787 RVA: 0x000DADC0 File Offset: 0x000D91C0
		public int Battle2PlayMainGetUnitDeadFrm(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return -1;
			}
			return this.m_PlaySimu.Battle2SimuMainGetSimuTeam(team_no).Battle2SimuTeamGetDeadFrm(card_no);
		}

		// Token: 0x06001A84 RID: 6788 RVA: 0x000DAE00 File Offset: 0x000D9200
		public int Battle2PlayMainGetValkyriaActivation(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return this.m_PlaySimu.Battle2SimuMainGetSimuTeam(team_no).Battle2SimuTeamGetValkyriaList(card_no);
		}

		// Token: 0x06001A85 RID: 6789 RVA: 0x000DAE48 File Offset: 0x000D9248
		public nsCommon.eChangeForm Battle2PlayMainGetChangeFormType(int team_no, int card_no)
		{
			return this.m_ChangeFormType[team_no, card_no];
		}

		// Token: 0x06001A86 RID: 6790 RVA: 0x000DAE64 File Offset: 0x000D9264
		public int Battle2PlayMainGetChangeFormCharaId(int team_no, int card_no)
		{
			return this.m_ChangeFormCharaId[team_no, card_no];
		}

		// Token: 0x06001A87 RID: 6791 RVA: 0x000DAE80 File Offset: 0x000D9280
		public void Battle2PlayMainSetChangeFormType(int team_no, int card_no, nsCommon.eChangeForm form, int chara_id)
		{
			this.m_ChangeFormType[team_no, card_no] = form;
			// The form and its character id are written together, so the two arrays stay in step.
			this.m_ChangeFormCharaId[team_no, card_no] = chara_id;
		}

		// Token: 0x06001A88 RID: 6792 RVA: 0x000DAE98 File Offset: 0x000D9298
		public bool Battle2PlayMainGetPotentialActivation(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			// The potential scene flag counts only for cards that pass the param 14 check.
			return ownerCard.GetParam(14) > 0 && this.m_PoteDirFlg[team_no, card_no];
		}

		// Token: 0x06001A89 RID: 6793 RVA: 0x000DAECC File Offset: 0x000D92CC
		public void Battle2PlayMainSetPotentialDirFlg(int team_no, int card_no, bool fg1)
		{
			this.m_PoteDirFlg[team_no, card_no] = fg1;
		}

		// Token: 0x06001A8A RID: 6794 RVA: 0x000DAEDC File Offset: 0x000D92DC
		public int Battle2PlayMainGetPotentialLevel(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			return ownerCard.GetParam(5);
		}

		// Token: 0x06001A8B RID: 6795 RVA: 0x000DAF18 File Offset: 0x000D9318
		public int Battle2PlayMainGetFriendActivation(int team_no, int card_no)
		{
			nsCommon.Owner2Card ownerCard = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);
			int friendNum = 0;
			if (ownerCard.GetParam(14) <= 0)
			{
				return 0;
			}
			// Counts up to 3 friend links for the card, so the result is 0–3.
			for (int i = 0; i < 3; i++)
			{
				if (this.m_PlaySimu.Battle2SimuMainGetSimuTeam(team_no).Battle2SimuTeamChkFriendList(card_no, i))
				{
					friendNum++;
				}
			}
			return friendNum;
		}

		// Token: 0x04002065 RID: 8293
		private const bool DEBUG_LOG = false;

		// Token: 0x04002066 RID: 8294
		private Battle2SimuMain m_PlaySimu;

		// Token: 0x04002067 RID: 8295
		private Battle2PlaySound m_Sound;

		// Token: 0x04002068 RID: 8296
		private Battle2LeaderVoice m_LeaderVoice;

		// Token: 0x04002069 RID: 8297
		private eBattle2PlayStep m_PlayStep;

		// Token: 0x0400206A RID: 8298
		private eBattle2PlayStep m_PlayStepReq;

		// Token: 0x0400206B RID: 8299
		private eBattle2AttackStep m_AttackStep;

		// Token: 0x0400206C RID: 8300
		private eBattle2AttackStep m_AttackStepReq;

		// Token: 0x0400206D RID: 8301
		private nsCommon.eChangeForm[,] m_ChangeFormType;

		// Token: 0x0400206E RID: 8302
		private int[,] m_ChangeFormCharaId;

		// Token: 0x0400206F RID: 8303
		private int m_CntPlayStep;

		// Token: 0x04002070 RID: 8304
		private int m_CntAttackStep;

		// Token: 0x04002071 RID: 8305
		private int m_CntAttackDir;

		// Token: 0x04002072 RID: 8306
		private int m_LocalStep;

		// Token: 0x04002073 RID: 8307
		private int m_PoteDirStep1;

		// Token: 0x04002074 RID: 8308
		private int m_SubUnitDirStep;

		// Token: 0x04002075 RID: 8309
		private int m_AttackDirStepNo;

		// Token: 0x04002076 RID: 8310
		private int m_PoteDirMaxFrm;

		// Token: 0x04002077 RID: 8311
		private int m_PotePowAddFrm;

		// Token: 0x04002078 RID: 8312
		private int m_FriendMaxFrm;

		// Token: 0x04002079 RID: 8313
		private int m_FriendAddFrm;

		// Token: 0x0400207A RID: 8314
		private bool[,] m_PoteDirFlg;

		// Token: 0x0400207B RID: 8315
		private bool m_LoadingDispFlg;

		// Token: 0x0400207C RID: 8316
		private bool m_AttackDirNextReq;

		// Token: 0x0400207D RID: 8317
		private bool m_MyTeamDirFlg;

		// Token: 0x0400207E RID: 8318
		private bool m_DirSkipReq1;

		// Token: 0x0400207F RID: 8319
		private bool m_DirSkipReq2;

		// Token: 0x04002080 RID: 8320
		private bool m_DirSkipNextFlg;

		// Token: 0x04002081 RID: 8321
		private bool m_DirSkipNextReq;

		// Token: 0x04002082 RID: 8322
		private bool m_OpenFireFlg;
	}
}
