/*
 * Works out the result of a two-team card battle before it is shown, then recomputes each team's
 * running totals for the step being played. Battle2SimuMain owns two Battle2SimuTeam objects,
 * indexed 0 and 1, and drives them. Battle2SettingMain supplies the team data, which team is the
 * enemy and the HP values for chance and boss battles. Battle2SimuMainContBeforeSimu must run
 * first: it loads potentials, friend links and card parameters, then picks the winner and loser
 * and sets each team's HP. Battle2SimuMainContDirSimu then works on the current play step read
 * from Battle2PlayMain, and its init step calls Battle2SimuMainChkDeadUnit, which indexes the
 * teams by the stored winner and loser numbers.
 */
namespace nsBattle2 {
    public class Battle2SimuMain {
        private Battle2PlayMain m_PlayMain;
        private Battle2SimuTeam[] m_SimuTeam;
        /// <summary>
        /// Winner and loser team numbers stay -1 until Battle2SimuMainContBeforeSimu sets them, so
        /// methods that index m_SimuTeam with them must not run before it.
        /// </summary>
        private int m_WinTeamNo;
        private int m_LoseTeamNo;

        public Battle2SimuMain(Battle2PlayMain play_main) {
            this.m_PlayMain = play_main;
            this.m_SimuTeam = new Battle2SimuTeam[2];
            // Each team object receives its own index 0 or 1 along with this simulator and the
            // play controller.
            for (int no = 0; no < 2; ++no) {
                this.m_SimuTeam[no] = new Battle2SimuTeam(this, this.m_PlayMain, no);
            }
            this.m_WinTeamNo = -1;
            this.m_LoseTeamNo = -1;
        }

        /// <summary>
        /// Must run before any per-step simulation. Order matters: friend and potential lists are
        /// filled before card parameters are read, Param1 is copied to Param2 before totals are
        /// added, and totals are final before HP and the winner are derived from them.
        /// </summary>
        public void Battle2SimuMainContBeforeSimu() {
            int i;
            for (i = 0; i < 2; ++i) {
                // The friend list is reset each run, so links from an earlier battle do not carry
                // over.
                m_SimuTeam[i].Battle2SimuTeamSetFriendListReset();
                var team_data = Battle2SettingMain.Battle2SettingMainGetTeamData(i);
                for (var j = 0; j < 5; ++j) {
                    // Card slots 0 to 4 are set up in turn; Battle2SimuMainSetPotentialNo may also
                    // switch a card's change form on the play controller.
                    Battle2SimuMainSetPotentialNo(i, j, team_data.Battle2SettingTeamGetPotentialFlg(j));
                    for (var k = 0; k < 5; ++k) {
                        if (j == k) {
                            continue;
                        }

                        // Bit k of card j's friend flag links card j to card k. For example, a
                        // flag of 6 (binary 110) links card j to cards 1 and 2, and a card's own
                        // bit is skipped by the check above.
                        if ((team_data.Battle2SettingTeamGetFriendFlg(j) & (1 << k)) != 0) {
                            m_SimuTeam[i].Battle2SimuTeamSetFriendList1(j, k);
                        }
                    }
                }
            }

            for (i = 0; i < 2; ++i) {
                m_SimuTeam[i].Battle2SimuTeamGetCardParam();
            }

            // Every effect flag is turned on here, so the totals used to decide the result include
            // all bonuses. Battle2SimuMainContDirSimu later turns them on again step by step.
            for (i = 0; i < 2; ++i) {
                m_SimuTeam[i].Battle2SimuTeamCopyParam1ToParam2();
                m_SimuTeam[i].m_AreaEffFlg = true;
                m_SimuTeam[i].m_EvLeaderFlg = true;
                m_SimuTeam[i].m_OrderFlg = true;
                m_SimuTeam[i].m_PotentialFlg = true;
                m_SimuTeam[i].m_FriendFlg = true;
                m_SimuTeam[i].m_SubUnitFlg = true;
                for (var j = 0; j < 5; ++j) {
                    m_SimuTeam[i].m_ValkyriaFlg[j] = true;
                }
            }

            for (i = 0; i < 2; ++i) {
                m_SimuTeam[i].Battle2SimuTeamAddTotalParam2(true);
            }

            // With the new result flag, the total is zeroed before Battle2SimuTeamSetTotalParam2
            // rebuilds it. The call after this block runs for both teams either way.
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                for (i = 0; i < 2; ++i) {
                    m_SimuTeam[i].m_TotalParam2 = 0;
                }
            }
            else {
                for (i = 0; i < 2; ++i) {
                    m_SimuTeam[i].Battle2SimuTeamSetTotalParam2(true);
                }
            }

            for (i = 0; i < 2; ++i) {
                m_SimuTeam[i].Battle2SimuTeamSetTotalParam2(true);
            }

            // On a tie the enemy team loses one point, so the strict comparison further down
            // always has a unique winner.
            if (m_SimuTeam[0].m_TotalParam2 == m_SimuTeam[1].m_TotalParam2) {
                var teamNo = Battle2SettingMain.Battle2SettingMainGetEnTeamNo();
                m_SimuTeam[teamNo].m_TotalParam2 -= 1;
            }
            // TotalParam2 is copied into Param3 and into both HP fields, so in a normal battle
            // each team's HP equals its power.
            for (i = 0; i < 2; ++i) {
                m_SimuTeam[i].m_TotalParam3 = m_SimuTeam[i].m_TotalParam2;
                m_SimuTeam[i].m_RestHpTeam = m_SimuTeam[i].m_TotalParam2;
                m_SimuTeam[i].m_StartHpTeam = m_SimuTeam[i].m_TotalParam2;
                m_SimuTeam[i].m_TotalSubParam3 = m_SimuTeam[i].m_TotalSubParam2;
            }

            // Chance and boss battles replace the enemy's HP with the start HP from settings
            // instead of its power.
            if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || Battle2SettingMain.Battle2SettingMainGetBossBattleFlg()) {
                var teamNo = Battle2SettingMain.Battle2SettingMainGetEnTeamNo();
                m_SimuTeam[teamNo].m_RestHpTeam = Battle2SettingMain.Battle2SettingMainGetChanceBattleStartHp();
                m_SimuTeam[teamNo].m_StartHpTeam = Battle2SettingMain.Battle2SettingMainGetChanceBattleStartHp();
            }

            if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || Battle2SettingMain.Battle2SettingMainGetBossBattleFlg()) {
                var myTeamNo = Battle2SettingMain.Battle2SettingMainGetMyTeamNo();
                var enTeamNo = Battle2SettingMain.Battle2SettingMainGetEnTeamNo();
                // A negative user id makes the enemy's remaining HP come from this local
                // subtraction, floored at 0, and the winner is written back to settings below.
                // Otherwise the remaining HP comes from settings.
                if (nsCommon.ComUser.ComUserGetUserId() < 0) {
                    m_SimuTeam[enTeamNo].m_LastHpTeam = m_SimuTeam[enTeamNo].m_StartHpTeam - m_SimuTeam[myTeamNo].m_TotalParam2;
                    if (m_SimuTeam[enTeamNo].m_LastHpTeam < 0) {
                        m_SimuTeam[enTeamNo].m_LastHpTeam = 0;
                    }
                }
                else {
                    m_SimuTeam[enTeamNo].m_LastHpTeam = Battle2SettingMain.Battle2SettingMainGetChanceBattleRestHp();
                }

                // If the enemy still has HP left it wins. The winner's Param3 is set to the
                // loser's power, and the loser's last HP is set to 0.
                if (m_SimuTeam[enTeamNo].m_LastHpTeam > 0) {
                    m_WinTeamNo = enTeamNo;
                    m_LoseTeamNo = myTeamNo;
                    m_SimuTeam[m_LoseTeamNo].m_LastHpTeam = 0;
                    m_SimuTeam[m_WinTeamNo].m_TotalParam3 = m_SimuTeam[m_LoseTeamNo].m_TotalParam2;
                }
                else {
                    m_WinTeamNo = myTeamNo;
                    m_LoseTeamNo = enTeamNo;
                    m_SimuTeam[m_LoseTeamNo].m_LastHpTeam = 0;

                    // The rate scales the winner's power down to the loser's start HP. Example:
                    // enemy start HP 3000 and my Param3 6000 give a rate of 0.5, so my Param3
                    // becomes 3000. With an enemy Param3 of 4000, 2000 is taken from my start HP
                    // of 6000, leaving 4000.
                    var rate = m_SimuTeam[m_LoseTeamNo].m_StartHpTeam / (float)m_SimuTeam[m_WinTeamNo].m_TotalParam3;
                    m_SimuTeam[m_WinTeamNo].m_TotalParam3 = (int)(m_SimuTeam[m_WinTeamNo].m_TotalParam3 * rate);
                    m_SimuTeam[m_WinTeamNo].m_LastHpTeam = m_SimuTeam[m_WinTeamNo].m_StartHpTeam - (int)(m_SimuTeam[m_LoseTeamNo].m_TotalParam3 * rate);
                    // The winner always keeps at least 1 HP, even if the scaled damage reaches its
                    // start HP.
                    if (m_SimuTeam[m_WinTeamNo].m_LastHpTeam <= 0) {
                        m_SimuTeam[m_WinTeamNo].m_LastHpTeam = 1;
                    }
                }

                if (nsCommon.ComUser.ComUserGetUserId() < 0) {
                    Battle2SettingMain.Battle2SettingMainSetWinTeamNo(m_WinTeamNo);
                }
            }
            else {
                // The higher TotalParam2 wins. Team 1 wins only when the totals are equal, a case
                // the tie-break above has already removed.
                if (m_SimuTeam[0].m_TotalParam2 > m_SimuTeam[1].m_TotalParam2) {
                    m_WinTeamNo = 0;
                    m_LoseTeamNo = 1;
                }
                else {
                    m_WinTeamNo = 1;
                    m_LoseTeamNo = 0;
                }

                // The winner's remaining HP is the difference between the two HP values. For
                // example, 5000 against 3000 leaves the winner 2000 and the loser 0.
                m_SimuTeam[m_WinTeamNo].m_LastHpTeam = m_SimuTeam[m_WinTeamNo].m_RestHpTeam - m_SimuTeam[m_LoseTeamNo].m_RestHpTeam;
                m_SimuTeam[m_LoseTeamNo].m_LastHpTeam = 0;

                if (nsCommon.ComUser.ComUserGetUserId() < 0) {
                    Battle2SettingMain.Battle2SettingMainSetWinTeamNo(m_WinTeamNo);
                }
            }

            // Both flags are set after either branch, so exactly one team is marked as the loser.
            m_SimuTeam[m_WinTeamNo].m_LoseTeamFlg = false;
            m_SimuTeam[m_LoseTeamNo].m_LoseTeamFlg = true;
        }

        public Battle2SimuTeam Battle2SimuMainGetSimuTeam(int team_no) {
            return this.m_SimuTeam[team_no];
        }

        public int Battle2SimuMainGetParam1(int team_no, int card_no, int prm_no) {
            return this.m_SimuTeam[team_no].m_Param1[card_no][prm_no];
        }

        public LongInt Battle2SimuMainGetTotalParam2(int team_no) {
            return this.m_SimuTeam[team_no].m_TotalParam2;
        }

        public LongInt Battle2SimuMainGetTotalParam3(int team_no) {
            return this.m_SimuTeam[team_no].m_TotalParam3;
        }

        /// <summary>
        /// With the new result flag, an order counts when either the own-order or opponent-order
        /// flag in the team data is positive. Otherwise it counts when m_OrderNo is 0 or higher.
        /// </summary>
        public bool Battle2SimuMainChkTeamOrderActivation(int team_no) {
            if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                if (Battle2SettingMain.Battle2SettingMainGetTeamData(team_no).MyOrderFlag > 0) {
                    return true;
                }

                if (Battle2SettingMain.Battle2SettingMainGetTeamData(team_no).OpOrderFlag > 0) {
                    return true;
                }
            }
            else {
                // Order number 90 is not active when the area's owning team differs from the
                // user's nationality.
                if (this.m_SimuTeam[team_no].m_OrderNo == 90 && Battle2SettingMain.Battle2SettingMainGetAreaOwnTeam() != (byte)nsCommon.ComUser.ComUserGetNationality()) {
                    return false;
                }

                if (this.m_SimuTeam[team_no].m_OrderNo >= 0) {
                    return true;
                }
            }

            return false;
        }

        public int Battle2SimuMainGetPotentialNo(int team_no, int card_no) {
            return this.m_SimuTeam[team_no].Battle2SimuTeamGetPotentialList(card_no);
        }

        /// <summary>
        /// Resets the card's potential entry to -1 and its valkyria entry to 0 first, so a card
        /// with num 0 or no potential id ends with nothing active.
        /// </summary>
        public void Battle2SimuMainSetPotentialNo(int team_no, int card_no, int num) {
            var o2c = Battle2SettingMain.Battle2SettingMainGetOwnerCard(team_no, card_no);

            this.m_SimuTeam[team_no].Battle2SimuTeamSetPotentialList(card_no, -1, 0);
            this.m_SimuTeam[team_no].Battle2SimuTeamSetValkyriaList(card_no, 0, 0);
            if (num > 0 && o2c.GetParam(4) > 0) {
                var param2Pot = nsCommon.Param2Common.Param2CommonGetParamPot(o2c.GetParam(4));
                // The potential's parameters 6 to 8 are checked for the value 11 first and then
                // for 15. Either match makes the card a change-form card instead of a plain
                // potential.
                if (param2Pot.GetParam(6) == 11 || param2Pot.GetParam(7) == 11 || param2Pot.GetParam(8) == 11) {
                    m_PlayMain.Battle2PlayMainSetChangeFormType(team_no, card_no, nsCommon.eChangeForm.VALKYRIA, o2c.GetCharaId());
                    m_SimuTeam[team_no].Battle2SimuTeamSetValkyriaList(card_no, 1, num);
                }
                else if (param2Pot.GetParam(6) == 15 || param2Pot.GetParam(7) == 15 || param2Pot.GetParam(8) == 15) {
                    m_PlayMain.Battle2PlayMainSetChangeFormType(team_no, card_no, nsCommon.eChangeForm.OPEN_FIRE, o2c.GetCharaId());
                    m_SimuTeam[team_no].Battle2SimuTeamSetValkyriaList(card_no, 2, num);
                    // The play controller's open-fire flag is set only for team 0.
                    if (team_no == 0) {
                        m_PlayMain.Battle2PlayMainSetOpenFireFlg(true);
                    }
                }
                else {
                    // Only a plain potential stores its id and increments m_PotentialNum.
                    // Change-form cards keep -1 in the potential list.
                    m_SimuTeam[team_no].Battle2SimuTeamSetPotentialList(card_no, o2c.GetParam(4), num);
                    m_SimuTeam[team_no].m_PotentialNum += 1;
                }
            }
        }

        public int Battle2SimuMainChkTeamValkyriaActivation(int team_no, int no1) {
            return this.m_SimuTeam[team_no].Battle2SimuTeamGetValkyriaList(no1);
        }

        /// <summary>
        /// Returns true as soon as any of the five cards has a potential id of 0 or higher. The -1
        /// set in Battle2SimuMainSetPotentialNo means none.
        /// </summary>
        public bool Battle2SimuMainChkTeamPotentialActivation(int team_no) {
            for (int i = 0; i < 5; ++i) {
                if (this.m_SimuTeam[team_no].Battle2SimuTeamGetPotentialList(i) >= 0) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks slots 0 to 2 of each card's friend list and returns true at the first link found.
        /// </summary>
        public bool Battle2SimuMainChkFriendActivation(int team_no) {
            for (int i = 0; i < 5; ++i) {
                for (int j = 0; j < 3; ++j) {
                    if (this.m_SimuTeam[team_no].Battle2SimuTeamChkFriendList(i, j)) {
                        return true;
                    }
                }
            }
            return false;
        }

        public int Battle2SimuMainGetSubUnitNum(int team_no) {
            return this.m_SimuTeam[team_no].m_SubUnitNum;
        }

        public int Battle2SimuMainGetWinTeamNo() {
            return this.m_WinTeamNo;
        }

        public int Battle2SimuMainGetLoseTeamNo() {
            return this.m_LoseTeamNo;
        }

        /// <summary>
        /// Recomputes both teams' totals for the current play step. Steps not listed in the switch
        /// leave every value unchanged.
        /// </summary>
        public void Battle2SimuMainContDirSimu() {
            int i;

            switch (m_PlayMain.Battle2PlayMainGetPlayStep()) {
                case eBattle2PlayStep.eINIT_START: {
                        // Dead units are chosen before the dead and attack timelines are built.
                        // This relies on the winner and loser set by
                        // Battle2SimuMainContBeforeSimu.
                        Battle2SimuMainChkDeadUnit();
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamContDirDeadTimeLine();
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamContDirAttackTimeLine();
                        }
                        // At the start only the area effect stays on and every other bonus is off,
                        // so the shown totals begin from base values. AddPow is cleared as well.
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].m_AreaEffFlg = true;
                            m_SimuTeam[i].m_EvLeaderFlg = false;
                            m_SimuTeam[i].m_OrderFlg = false;
                            m_SimuTeam[i].m_PotentialFlg = false;
                            m_SimuTeam[i].m_FriendFlg = false;
                            m_SimuTeam[i].m_SubUnitFlg = false;
                            m_SimuTeam[i].m_AddPow = 0;
                            for (var j = 0; j < 5; ++j) {
                                m_SimuTeam[i].m_ValkyriaFlg[j] = false;
                            }
                            m_SimuTeam[i].Battle2SimuTeamCopyParam1ToParam2();
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamAddTotalParam2(false);
                        }
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                            for (i = 0; i < 2; ++i) {
                                m_SimuTeam[i].m_TotalParam2 = 0;
                            }
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamSetTotalParam2(false);
                        }
                    }
                    break;

                case eBattle2PlayStep.eDIR_BATTLE_START1:
                case eBattle2PlayStep.eDIR_BATTLE_START2:
                case eBattle2PlayStep.eDIR_ORDER1:
                case eBattle2PlayStep.eDIR_ORDER2:
                case eBattle2PlayStep.eDIR_VALKYRIA1_1:
                case eBattle2PlayStep.eDIR_VALKYRIA1_2:
                case eBattle2PlayStep.eDIR_VALKYRIA1_3:
                case eBattle2PlayStep.eDIR_VALKYRIA1_4:
                case eBattle2PlayStep.eDIR_VALKYRIA1_5:
                case eBattle2PlayStep.eDIR_POTENTIAL1:
                case eBattle2PlayStep.eDIR_VALKYRIA2_1:
                case eBattle2PlayStep.eDIR_VALKYRIA2_2:
                case eBattle2PlayStep.eDIR_VALKYRIA2_3:
                case eBattle2PlayStep.eDIR_VALKYRIA2_4:
                case eBattle2PlayStep.eDIR_VALKYRIA2_5:
                case eBattle2PlayStep.eDIR_POTENTIAL2:
                case eBattle2PlayStep.eDIR_FRIEND1:
                case eBattle2PlayStep.eDIR_FRIEND2:
                case eBattle2PlayStep.eDIR_ATTACK_START:
                case eBattle2PlayStep.eDIR_SUB_UNIT1:
                case eBattle2PlayStep.eDIR_SUB_UNIT2:
                // Every presentation step recomputes from Param1, so bonuses do not pile up across
                // calls. Battle2SimuTeamContDirAttackMain applies whatever the step has enabled.
                case eBattle2PlayStep.eDIR_ATTACK_MAIN: {
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamCopyParam1ToParam2();
                        }
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                            for (i = 0; i < 2; ++i) {
                                m_SimuTeam[i].m_AddOrderAll = 0;
                            }
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamContDirAttackMain();
                        }
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                            for (i = 0; i < 2; ++i) {
                                m_SimuTeam[i].m_TotalParam2 = 0;
                            }
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamSetTotalParam2(false);
                        }
                        // AddPow is the gain since the previous step. For example, totals of 1200
                        // and then 1500 give an AddPow of 300, and 1500 becomes the new old total.
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].m_AddPow = (m_SimuTeam[i].m_TotalParam2 - m_SimuTeam[i].m_TotalParam2Old);
                            m_SimuTeam[i].m_TotalParam2Old = m_SimuTeam[i].m_TotalParam2;
                        }
                    }
                    break;

                // The result step turns every bonus back on, like Battle2SimuMainContBeforeSimu,
                // so the shown totals match the ones used to decide the battle. AddPow is cleared
                // as well.
                case eBattle2PlayStep.eDIR_RESULT1: {
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].m_EvLeaderFlg = true;
                            m_SimuTeam[i].m_OrderFlg = true;
                            m_SimuTeam[i].m_PotentialFlg = true;
                            m_SimuTeam[i].m_FriendFlg = true;
                            m_SimuTeam[i].m_SubUnitFlg = true;
                            m_SimuTeam[i].m_AddPow = 0;
                            for (var j = 0; j < 5; ++j) {
                                m_SimuTeam[i].m_ValkyriaFlg[j] = true;
                            }
                            m_SimuTeam[i].Battle2SimuTeamCopyParam1ToParam2();
                        }
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                            for (i = 0; i < 2; ++i) {
                                m_SimuTeam[i].m_AddOrderAll = 0;
                            }
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamAddTotalParam2(false);
                        }
                        if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_NEW_BATTLE_RESULT)) {
                            for (i = 0; i < 2; ++i) {
                                m_SimuTeam[i].m_TotalParam2 = 0;
                            }
                        }
                        for (i = 0; i < 2; ++i) {
                            m_SimuTeam[i].Battle2SimuTeamSetTotalParam2(false);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Gives every card slot of the losing team a dead frame of 0. It then picks how many of
        /// the winner's units fall, based on how close the fight was.
        /// </summary>
        public void Battle2SimuMainChkDeadUnit() {
            var losTeam = m_SimuTeam[m_LoseTeamNo];
            for (int i = 0; i < 5; ++i) {
                losTeam.Battle2SimuTeamSetDeadFrm(i, 0);
            }

            var winTeam = m_SimuTeam[m_WinTeamNo];
            // At most one fewer than the winner's main unit count can fall. A winner with a single
            // unit loses none.
            var deadMax = winTeam.m_MainUnitNum - 1;
            if (deadMax == 0) {
                return;
            }

            // The margin is the power difference as a whole percentage of the winner's Param3. For
            // example, 6000 against 4500 gives 1500 * 100 / 6000 = 25.
            var powerDiff = winTeam.m_TotalParam3 - losTeam.m_TotalParam3;
            var marginPer = (int)(powerDiff * 100L / winTeam.m_TotalParam3);
            var deadNum = 0;
            // The table rows are scanned from 4 down to 0. The first row whose column 0 is at
            // least the margin supplies the random range in columns 1 and 2.
            for (int i = 4; i >= 0; --i) {
                if (Battle2Data.m_WinTeamUnitDeadTbl[i, 0] >= marginPer) {
                    deadNum = Battle2Sub.GetRand(Battle2Data.m_WinTeamUnitDeadTbl[i, 1], Battle2Data.m_WinTeamUnitDeadTbl[i, 2]);
                    break;
                }
            }

            // No matching row, or a random count of 0, leaves every winner unit alive.
            if (deadNum == 0) {
                return;
            }

            if (deadNum > deadMax) {
                deadNum = deadMax;
            }

            // Slots are visited in the order returned by GetRandTbl. Only units in use that are
            // not the leader can fall, and the loop stops once the count is used up.
            var randTbl = Battle2Sub.GetRandTbl(0, 4);
            for (int i = 0; i < 5; ++i) {
                if (winTeam.m_MainUnitUse[randTbl[i]] && winTeam.m_LeaderCardNo != randTbl[i]) {
                    winTeam.Battle2SimuTeamSetDeadFrm(randTbl[i], 0);
                    if (--deadNum <= 0) {
                        break;
                    }
                }
            }
        }
    }
}
