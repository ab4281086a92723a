/*
 * Drives the battle's matching, simulation and scene-side classes directly, on the game state and
 * test server that DeckBattleEnv sets up for each test, and replays two tap scripts through the
 * whole game. The unit tests reach members through the inherited reflection helpers S and I, write
 * every reply with Serve before anything sends, and wait with Run, which pumps the common network
 * each frame. Settings must run before a matching or simulation object reads the battle settings.
 * Simu fills both teams and returns the simulation of a fresh Battle2PlayMain, on which the tests
 * call Battle2SimuMainContBeforeSimu before reading any result. The run tests check the scene
 * order and the order of requests in the server's log.
 */
using System;
using System.Linq;
using nsBattle2;
using nsCommon;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The battle's jobs: the matching scene over DbAccess/WWW against the server stand-in, the battle's
	// simulation rules (Battle2SimuMain/Battle2SimuTeam) and the model and camera lookups of CharacterManager.
	public class BattleTests : DeckBattleEnv
	{
		/// <summary>
		/// Three opponent lists for getOppList: the matching test expects list 1's 51 and 52 in
		/// slots 0 and 1, list 3's 77 in slot 12, and -1 in every other of the 14 slots.
		/// </summary>
		const string OppList = "{\"result\":0,\"oppList1\":[{\"id\":51,\"name\":\"A\",\"rank\":3},{\"id\":52,\"name\":\"B\"}],\"oppList2\":[],\"oppList3\":[{\"id\":77,\"name\":\"C\"}]}";

		/// <summary>
		/// A 13-entry card list: entries 0 to 4 get ids id to id+4, the rest id 0, and entry i has
		/// level i+1, so Cards(100) holds 100 to 104 and then eight zeros.
		/// </summary>
		static string Cards(int id) { return "[" + string.Join(",", Enumerable.Range(0, 13).Select(i => "{\"id\":" + (i < 5 ? id + i : 0) + ",\"level\":" + (i + 1) + "}")) + "]"; }
		/// <summary>
		/// A JSON array of n copies of v: Ints(3, 0) gives [0,0,0].
		/// </summary>
		static string Ints(int n, int v) { return "[" + string.Join(",", Enumerable.Repeat(v, n)) + "]"; }

		/// <summary>
		/// A getBattleResult reply with the given scores; the matching test reads back its battle
		/// id 8801, the opponent's name, tp 30 and the player's sub effect 15, which it expects as
		/// 115 at slot 3.
		/// </summary>
		static string Result(int myScore, int oppScore)
		{
			return "{\"result\":0,\"battleId\":8801,\"myRank\":2,\"oppName\":\"Opp\",\"oppRank\":4,\"myDivision\":\"D1\",\"oppDivision\":\"D2\","
				+ "\"myCardList\":" + Cards(100) + ",\"oppCardList\":" + Cards(200) + ",\"myLeader\":100,\"oppLeader\":200,"
				+ "\"myPotential\":" + Ints(5, -1) + ",\"oppPotential\":" + Ints(5, 2) + ",\"myFriend\":" + Ints(5, 0) + ",\"oppFriend\":" + Ints(5, 0)
				+ ",\"mySubEffect\":" + Ints(8, 15) + ",\"oppSubEffect\":" + Ints(8, 0) + ",\"myAreaEffect\":" + Ints(3, 0) + ",\"oppAreaEffect\":" + Ints(3, 0)
				+ ",\"myScore\":" + myScore + ",\"oppScore\":" + oppScore + ",\"tp\":30,\"totalTp\":130,\"cp\":4,\"totalCp\":40}";
		}

		/// <summary>
		/// The battle settings every test here needs before the matching or simulation reads them:
		/// team 0 is the player's, area 4 (sent as areaId=4), and no chance, boss or arena battle.
		/// </summary>
		static void Settings()
		{
			Battle2SettingMain.Battle2SettingMainSetMyTeamNo(0);
			Battle2SettingMain.Battle2SettingMainSetAreaId(4);
			Battle2SettingMain.Battle2SettingMainSetChanceBattleFlg(false);
			Battle2SettingMain.Battle2SettingMainSetBossBattleFlg(false);
			Battle2SettingMain.Battle2SettingMainSetArenaBattleFlg(false);
		}

		[Fact]
		public void MatchingListsTheOpponentsFromGetOppListAndAChosenOneGetsTheBattleResult()
		{
			// Both replies are written before the matching starts, so getOppList and the later
			// getBattleResult each find theirs.
			Serve("gallia_bt/battle/getOppList", OppList, "gallia_bt/battle/getBattleResult", Result(500, 700));
			Settings();
			string scene = null;
			// The loader records that the Battle scene was asked for, so the second Run below can
			// wait on it.
			Engine.RegisterScene("Battle", () => scene = "Battle");
			GameObject go = new GameObject("Battle2NetMatchingScene", typeof(DbAccess));
			Battle2NetMatchingScene matching = go.AddComponent<Battle2NetMatchingScene>();
			Battle2NetMatchingMain main = (Battle2NetMatchingMain)I(matching, "m_MatchingMain");
			// Waits until the opponent lists have been read; the step is empty because the frames
			// run the scene's own updates.
			Run(() => main.Battle2NetMatchingMainGetJoinStat() == eJoinStat.eSELECT1_SUCCESS, () => { });
			Assert.Contains("POST /gallia_bt/battle/getOppList userId=7 sessionID=s1 areaId=4", Log);
			Assert.Equal(new[] { 51, 52, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 77, -1 }, Enumerable.Range(0, 14).Select(i => main.Battle2NetMatchingMainGetEnemyData(i).id).ToArray());
			Assert.Equal("A", main.Battle2NetMatchingMainGetEnemyData(0).name);
			// the panels offer each open opponent of a list: the second of the first list (52) too
			object disp = I(matching, "m_Disp2dMain");
			bool second = false;
			// The panels are filled in a shuffled order, so the list is drawn up to 40 times until
			// slot 1, opponent 52, has appeared on it.
			for (int n = 0; n < 40 && !second; n++)
			{
				I(disp, "Battle2NetMatchingDisp2dMainGetEnemyData");
				second = ((int[])I(disp, "m_EnDataList")).Contains(1);
			}
			Assert.True(second);

			Battle2SettingMain.Battle2SettingMainSetEnUserId(52);	// the opponent the screen's dialog confirmed
			// Advancing the join state, as the confirmed dialog would, sends getBattleResult with
			// oppId=52.
			main.Battle2NetMatchingMainAddJoinStat();
			Run(() => scene != null, () => { });
			Assert.Contains("POST /gallia_bt/battle/getBattleResult userId=7 sessionID=s1 areaId=4 oppId=52", Log);
			Assert.Equal("Battle", scene);
			Assert.Equal(8801L, Battle2SettingMain.Battle2SettingMainGetBattleId());
			// Team 1 wins: the reply gives the player 500 and the opponent 700.
			Assert.Equal(1, Battle2SettingMain.Battle2SettingMainGetWinTeamNo());
			Assert.Equal("Opp", Battle2SettingMain.Battle2SettingMainGetTeamData(1).Battle2SettingTeamGetUserName());
			Assert.Equal(115, Battle2SettingMain.Battle2SettingMainGetSubEffect(0, 3));
			Assert.Equal(30, Battle2SettingMain.Battle2SettingMainGetGetTp());
		}

		[Theory]
		[InlineData(2, "ERR_MAINTE", eJoinStat.eSELECT1_ACCESS)]	// maintenance
		[InlineData(-1, "ERR_OTHER", eJoinStat.eSELECT1_ACCESS)]
		[InlineData(6, "ERR_AREA", eJoinStat.eEXIT)]				// moved to another area
		public void AFailedOpponentListIsReportedByItsCode(int result, string step, eJoinStat stat)
		{
			Serve("gallia_bt/battle/getOppList", "{\"result\":" + result + "}");
			Settings();
			// Built directly with the old send parameters and no scene, so the test pumps it
			// itself through ContMain.
			Battle2NetMatchingMain main = new Battle2NetMatchingMain(m_Db, Battle2NetMatchingMain.m_SendParamListOld);
			main.Battle2NetMatchingMainInitStart();
			// Runs until the access step leaves NONE, that is until the reply and its code have
			// been read.
			Run(() => main.Battle2NetMatchingMainGetRetAccessStep() != Battle2NetMatchingMain.eAcStep.NONE, () => main.Battle2NetMatchingMainContMain());
			Assert.Equal(step, main.Battle2NetMatchingMainGetRetAccessStep().ToString());
			Assert.Equal(result, main.Battle2NetMatchingMainGetErrorCode());
			// One more ContMain turns the failed step into the case's join state: back to the list
			// access for 2 and -1, exit for 6.
			Assert.Equal(stat, main.Battle2NetMatchingMainContMain());
			// A failed list leaves the first slot empty.
			Assert.Equal(-1, main.Battle2NetMatchingMainGetEnemyData(0).id);
		}

		// Both teams: five main cards (unit 1, the stat in the eight stats, the arms given), no support cards.
		static Battle2SimuMain Simu(int myScore, int oppScore, int[] myArms, int[] enArms)
		{
			// Master card 1 is replaced by a blank one next, since every card built here has card
			// and unit number 1.
			Settings();
			((Param2Card[])S("nsCommon.Param2Common", "m_Card"))[1] = new Param2Card();
			for (int team = 0; team < 2; team++)
			{
				for (int i = 0; i < 13; i++)
				{
					Owner2Card card = null;
					if (i < 5)
					{
						card = new Owner2Card();
						card.m_Param[0] = 1;
						card.m_Param[Owner2Card.UNIT_NO] = 1;
						// Each of the eight stats HP..RECOVER of main card i is 10*(i+1), so each
						// stat adds up to 10+20+30+40+50 = 150 per team and all eight to 1200.
						for (int k = Owner2Card.HP; k <= Owner2Card.RECOVER; k++) card.m_Param[k] = 10 * (i + 1);
						card.m_Param[Owner2Card.ARM] = (team == 0 ? myArms : enArms)[i];
						Battle2SettingMain.Battle2SettingMainGetTeamData(team).Battle2SettingTeamSetPotentialFlg(i, 0);
						Battle2SettingMain.Battle2SettingMainGetTeamData(team).Battle2SettingTeamSetFriendFlg(i, 0);
					}
					// Slots 5 to 12 get null, so each team has only its five main cards.
					Battle2SettingMain.Battle2SettingMainSetOwnerCard(team, i, card);
				}
				for (int k = 0; k < 3; k++) Battle2SettingMain.Battle2SettingMainSetAreaEffect(team, k, 0);
			}
			// The totals the server reported; the theory below shows they decide the battle for
			// user 7 and are ignored for user -1.
			Battle2SettingMain.Battle2SettingMainGetTeamData(0).Battle2SettingTeamSetTotalPow(myScore);
			Battle2SettingMain.Battle2SettingMainGetTeamData(1).Battle2SettingTeamSetTotalPow(oppScore);
			return (Battle2SimuMain)I(new Battle2PlayMain(), "m_PlaySimu");
		}

		/// <summary>
		/// Five cards of arm 2, used for both teams where the arms don't matter.
		/// </summary>
		static readonly int[] Troopers = { 2, 2, 2, 2, 2 };

		[Theory]
		[InlineData(7, 500, 700, 0, 1, 200)]		// the server's scores decide
		[InlineData(7, 600, 600, 50, 0, 1)]			// a tie goes to the player; online the cards' stats don't count
		[InlineData(-1, 9000, 0, 10, 1, 50)]		// offline the cards' stats decide: 1200 against 1250
		public void TheBattleIsWonByTheHigherTotalAndTheWinnerKeepsTheDifference(int userId, int myScore, int oppScore, int enBonus, int win, int lastHp)
		{
			S("nsCommon.ComUser", "ComUserSetUserId", userId);
			Battle2SimuMain simu = Simu(myScore, oppScore, Troopers, Troopers);
			// Adds enBonus to the HP of each of the opponent's five cards: in the offline case 10
			// makes its total 1200 + 5 × 10 = 1250 against the player's 1200.
			for (int i = 0; i < 5; i++) Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, i).m_Param[Owner2Card.HP] += enBonus;
			simu.Battle2SimuMainContBeforeSimu();
			Assert.Equal(win, simu.Battle2SimuMainGetWinTeamNo());
			Assert.Equal(1 - win, simu.Battle2SimuMainGetLoseTeamNo());
			Assert.True(simu.Battle2SimuMainGetSimuTeam(1 - win).m_LoseTeamFlg);
			// The winner keeps the difference: 700 − 500 = 200 online, 1250 − 1200 = 50 offline;
			// the 600 to 600 tie goes to team 0 with 1.
			Assert.Equal((long)lastHp, (long)simu.Battle2SimuMainGetSimuTeam(win).m_LastHpTeam);
			Assert.Equal(0L, (long)simu.Battle2SimuMainGetSimuTeam(1 - win).m_LastHpTeam);
			// The winner written back to the battle settings is checked only offline.
			if (userId < 0) Assert.Equal(win, Battle2SettingMain.Battle2SettingMainGetWinTeamNo());
		}

		// A boss team's units other than the boss tank (arm 9) count as loaded, so the boss's load goes on.
		[Fact]
		public void TheBossLoadGoesOnPastTheBossTeamsOtherUnits()
		{
			Simu(500, 700, Troopers, Troopers);
			// One character entry, id 1, for the boss manager's lookups.
			S("ComCharaIdList", "m_IdData", (object)new[] { new ComCharaIdData { m_CharaId = 1 } });
			CharacterBossManager boss = new GameObject("BattleScene").AddComponent<CharacterBossManager>();
			I(boss, "playMain", new Battle2PlayMain());
			I(boss, "LoadStep_Init");
			// The step is set to DOWNLOAD by hand so LoadStep_Chara runs from there; it must end
			// at CHARA.
			I(boss, "loadStep", "DOWNLOAD");
			I(boss, "LoadStep_Chara");
			Assert.Equal("CHARA", I(boss, "loadStep").ToString());
		}

		/// <summary>
		/// Parses a member name of a game enum, found by its full name in the game's assembly, for
		/// the theories' string arguments.
		/// </summary>
		static int Enum(string type, string name) { return (int)System.Enum.Parse(G.GetType(type), name); }

		[Theory]
		[InlineData("eFREE", 0, -1)]		// no count needed
		[InlineData("eMY_TANK", 0, 1)]		// present: counts once
		[InlineData("eMY_TANK", 2, 2)]		// at least two: the count
		[InlineData("eMY_TANK", 3, 0)]		// fewer than asked: none
		[InlineData("eEN_SCOUT", 3, 3)]		// the other team's cards
		public void AnEffectConditionCountsTheMatchingCardsOfItsSide(string cond, int atLeast, int count)
		{
			// Player arms {9, 9, 2, 1, 2}, opponent arms {1, 1, 1, 9, 2}: eMY_TANK finds the
			// player's two cards of arm 9, eEN_SCOUT the opponent's three of arm 1; asking for at
			// least 3 tanks finds only 2, so the count is 0.
			Battle2SimuMain simu = Simu(500, 700, new[] { 9, 9, 2, 1, 2 }, new[] { 1, 1, 1, 9, 2 });
			simu.Battle2SimuMainContBeforeSimu();
			Battle2SimuTeam team = simu.Battle2SimuMainGetSimuTeam(0);
			Assert.Equal(count, team.Battle2SimuTeamGetOrderPotentialCondNum(Enum("nsCommon.eEffCondition", cond), atLeast, 0, 0, 0, team.Battle2SimuTeamGetOwnerCard(0)));
		}

		[Theory]
		[InlineData(1, "eMY_MAIN_UNIT", 15, 0, -1, 1, 180, 2, 36)]		// all stats +15% of each main card's row (80, 160 .. 400)
		[InlineData(1, "eMY_MAIN_UNIT", -15, 0, -1, 1, -192, 0, -16)]	// a loss rounds each stat down: -1.5 gives -2
		[InlineData(5, "ePOT_UNIT", 50, 2, 3, 2, 90, 2, 90)]			// attack +50% of the owner alone, times 3 matches, times 2
		[InlineData(5, "ePOT_UNIT", 50, 2, 0, 2, 0, 2, 0)]				// no match: nothing
		public void APotentialRaisesTheStatsOfItsTargets(int effType, string unit, int per, int owner, int matches, int magni, int total, int row, int rowUp)
		{
			Battle2SimuMain simu = Simu(500, 700, Troopers, Troopers);
			simu.Battle2SimuMainContBeforeSimu();
			Battle2SimuTeam team = simu.Battle2SimuMainGetSimuTeam(0);
			// Copies the base stats into m_Param2, the table the potential adds to.
			team.Battle2SimuTeamCopyParam1ToParam2();
			// With +15% the total is 15% of 1200 = 180 and row 2 (stats of 30) gains 36. With −15%
			// card i loses −1.5, −3, −4.5, −6, −7.5 per stat, rounded down to −2, −3, −5, −6, −8;
			// times eight stats that is −192, and row 0 shows 8 × −2 = −16 in column 8. ePOT_UNIT
			// takes 50% of owner card 2's 30 = 15, times 3 matches and magnification 2: 90.
			Assert.Equal(total, team.Battle2SimuTeamAddParamOrderPotential(effType, 0, 0, Enum("nsCommon.eEffUnit", unit), per, 0, 0, owner, matches, magni));
			Assert.Equal(rowUp, team.m_Param2[row][8]);
		}

		[Fact]
		public void CharacterModelsAndCameraCuesResolveThroughDefArmyAndCameraManager()
		{
			CharacterManager chara = new GameObject("BattleScene").AddComponent<CharacterManager>();
			// The weapon follows from arm, army type and weapon id: a lance, an IMCA machine gun
			// and the Gallian weapon of id 2.
			Assert.Equal(nsResource.WeaponResource.eType.V_LANCE01, chara.GetUnitArmyTypeToWeaponType(eUnitArm.eUNIT_ARM_NUM, nsResource.ArmyResource.eType.T_SELVARIA_VAL, 0));
			Assert.Equal(nsResource.WeaponResource.eType.IMCA_MACHINE_GUN, chara.GetUnitArmyTypeToWeaponType(eUnitArm.eTROOPER, nsResource.ArmyResource.eType.N_IMCA_AS, 0));
			Assert.Equal(nsResource.WeaponResource.eType.GALLIAN_2, chara.GetUnitArmyTypeToWeaponType(eUnitArm.eTROOPER, nsResource.ArmyResource.eType.A_GALLIAN_SOL_BA, (int)nsCardParam2.WeaponDataImport.eWeaponId.eWEAPON_ID_GALLIAN_02));
			// TANK_MAX − 1 is still counted as a tank.
			Assert.True(nsArmy.DefArmy.IsTank(nsResource.ArmyResource.eType.TANK_MAX - 1) && !nsArmy.DefArmy.IsTank(nsResource.ArmyResource.eType.A_GALLIAN_SOL_HEAD));
			Assert.True(nsArmy.DefArmy.IsBossCharacter(nsResource.ArmyResource.eType.N_IMCA_DS) && !nsArmy.DefArmy.IsBossCharacter(nsResource.ArmyResource.eType.T_SELVARIA_VAL));
			// unit 40's EX body is downloaded under the name that GetArmyBodyType loads: model 642, body_EX
			S("ComCharaIdList", "m_IdData", (object)new[] { new ComCharaIdData(), new ComCharaIdData { m_CharaId = 40, m_ComModel = 1 } });
			S("ComCharaIdList", "m_CharaTypeDataNum", 0);
			object[] body = { 0, 0, 1, (int)eUnitArm.eEX, null };
			// Invoked directly rather than through I, whose converted copy of the arguments would
			// lose the out value written to body[4].
			typeof(CharacterManager).GetMethod("GetArmyBodyBundleName", All).Invoke(chara, body);
			Assert.Matches("^N_lk642_[MW]_body_EX$", (string)body[4]);

			GameObject root = new GameObject("root_cam", typeof(Camera));
			CameraManager cam = root.AddComponent<CameraManager>();
			// 24 preset cameras; preset 0 gets a known position so the main camera's placement can
			// be checked.
			cam.cameraList = Enumerable.Range(0, 24).Select(i => new GameObject("preset" + i, typeof(Camera)).GetComponent<Camera>()).ToArray();
			cam.cameraList[0].transform.position = new Vector3(1, 2, 3);
			I(chara, "cameraMgr", cam);
			// For a play step, MoveCamera must make the given preset the camera's type and target
			// and use the given blend mode.
			Action<eBattle2PlayStep, int, CameraManager.eMode> cue = (step, preset, mode) =>
			{
				I(chara, "MoveCamera", step, 0);
				Assert.Equal(preset, (int)cam.Type);
				Assert.Same(cam.cameraList[preset].transform, cam.Target);
				Assert.Equal(mode, cam.Mode);
			};
			cue(eBattle2PlayStep.eINIT_START, 0, CameraManager.eMode.LINER_INTER);
			// The start step puts the main camera at preset 0's position.
			Assert.Equal(new Vector3(1, 2, 3), Camera.main.transform.position);
			cue(eBattle2PlayStep.eDIR_BATTLE_START1, (int)CameraManager.eType.START, CameraManager.eMode.LINER_INTER);
			cue(eBattle2PlayStep.eDIR_ORDER1, (int)CameraManager.eType.SIDE, CameraManager.eMode.LINER_INTER);
		}
	}

	// Battle matching from the hub (example/taps-matching.txt): the world map's sortie sends getOppList, the reply's
	// opponents stand on the panels (in an order the code shuffles), the first one's YES sends getBattleResult with its
	// id, and the Battle scene opens.
	[Collection("Engine")]
	public class MatchingRunTests
	{
		[Fact]
		public void TheSortieListsTheRepliesOpponentsAndTheChosenOneLeadsToBattle()
		{
			JobRun run = JobRun.Run("example/taps-matching.txt", 1210);
			// From index 3 on the scenes are the hub, the matching and the battle.
			Assert.Equal(new[] { "Stronghold", "Battle2NetMatching", "Battle" }, run.Scenes.GetRange(3, 3));
			int at = run.Server.IndexOf("battle/getOppList userId=200001");
			Assert.True(at >= 0);
			Assert.Contains("areaId=1", run.Server.Substring(at));
			// The search starts at the getOppList hit, so getBattleResult must come after it in
			// the log.
			at = run.Server.IndexOf("battle/getBattleResult userId=200001", at);
			Assert.True(at >= 0);
			// the code shuffles the panels: the first holds one of the reply's six opponents
			Assert.Matches(@"areaId=1 oppId=30010[1-6]\b", run.Server.Substring(at));
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}

	// The battle from the hub (example/taps-battle.txt): it loads both sides' models, the weapons, effects,
	// sounds and background from their bundles, plays its turns, sends its result request (getChanceBattleRise
	// with the battle's id) and, once its result screens are touched, returns to the hub.
	[Collection("Engine")]
	public class BattleRunTests
	{
		[Fact]
		public void TheBattleLoadsItsModelsPlaysToItsResultAndReturnsToTheHub()
		{
			JobRun run = JobRun.Run("example/taps-battle.txt", 2200);
			Assert.Equal(new[] { "Stronghold", "Battle2NetMatching", "Battle", "Stronghold" }, run.Scenes.GetRange(3, 4));
			int at = run.Server.IndexOf("battle/getBattleResult userId=200001");
			Assert.True(at >= 0);
			// Searched only after getBattleResult, so each bundle must be fetched for this battle.
			foreach (string bundle in new[] { "weapon", "effect", "unit0", "unit1", "r_lk000_m_head", "r_lk000_m_body_as", "r_lk000_m_body_ba", "bg_000", "sound" })
				Assert.Contains("GET /assets/unity4/web/web_" + bundle + ".assetbundle", run.Server.Substring(at));
			Assert.Contains("POST /gallia_bt/battle/getChanceBattleRise userId=200001 battleId=500001 ", run.Server.Substring(at));
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
