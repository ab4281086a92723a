using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using nsDivision;
using nsMenu;
using nsStronghold;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The division (guild) screens and the arena, as the hub runs them: DivisionMain with its
	// DivisionNetReceive (UpdateNet and Update each frame), the arena's requests over the hub's net
	// class and receiver. The common objects come from MenuGame (MenuTests.cs).
	public class DivisionArenaTests
	{
		static DivisionMain Division(MenuGame game)
		{
			DivisionMain division = new DivisionMain(game.Db);
			ComDivision.NetMain.InitCue();
			ComDivision.NextSeq = ComDivision.eDivSeq.NONE;
			ComDivision.OpenSeq = ComDivision.eDivSeq.NONE;
			// the player's division as an earlier reply left it: none
			ComDivision.NetGetUserDivision = new DivisionNetParamGetUserDivision { divisionId = -1 };
			ComDivision.NetGetApplyJoin = null;
			return division;
		}

		// Opening the division asks for the player's division and join requests; the replies decide the
		// screen: no division -> the preview menu, a member -> the main menu, a pending request (or the
		// own division applying to merge) -> the applied-to division is fetched and the applying screen opens.
		[Theory]
		[InlineData(-1, -1, 0, ComDivision.eDivSeq.PREV_MENU)]
		[InlineData(12, -1, 0, ComDivision.eDivSeq.MAIN_MENU)]
		[InlineData(-1, 30, 0, ComDivision.eDivSeq.JOIN_APPLYING)]
		[InlineData(12, 30, 1, ComDivision.eDivSeq.JOIN_APPLYING)]
		public void OpenAsksForTheUsersDivisionAndItsStatePicksTheScreen(int myDivision, int applied, int merge, ComDivision.eDivSeq screen)
		{
			using (MenuGame game = new MenuGame(
				"gallia_sh/division/getUserDivision", "{\"result\":0,\"divisionId\":" + myDivision + ",\"divisionName\":\"D\"}",
				"gallia_sh/division/getApplyJoin", "{\"result\":0,\"divisionId\":" + applied + ",\"divisionMergerApplyFlg\":" + merge + "}",
				"gallia_sh/division/getDivision", "{\"result\":0,\"divisionId\":" + applied + ",\"divisionName\":\"Other\"}"))
			{
				DivisionMain division = Division(game);
				division.Open();
				Assert.True(game.Run(() => ComDivision.Seq == screen, () => { division.UpdateNet(); division.Update(); }));
				string log = game.Log;
				Assert.Contains("POST /gallia_sh/division/getUserDivision targetId=7 userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/division/getApplyJoin userId=7 sessionID=s1", log);
				Assert.Equal(myDivision, ComDivision.GetMyDivisionId());
				if (screen == ComDivision.eDivSeq.JOIN_APPLYING)
				{
					Assert.Contains("POST /gallia_sh/division/getDivision divisionId=" + applied + " userId=7 sessionID=s1", log);
					Assert.Equal(applied, ComDivision.GetDivisionId());
				}
				else Assert.DoesNotContain("getDivision ", log);
			}
		}

		// Join, apply, permit, scout and banish go out as the mail the new mail screen sends: the screen it
		// was opened from picks the request (the division shown, the player's own division, the request
		// or player the mail answers). The send button's hit area is art data, so its handler is called.
		[Theory]
		[InlineData(MenuData.eScene.DIVISION_TOP, "applyJoin userId=7 divisionId=30 subject= body= sessionID=s1")]
		[InlineData(MenuData.eScene.DIVISION_PENDING, "applyJoinCancel userId=7 divisionId=30 subject= body= sessionID=s1")]
		[InlineData(MenuData.eScene.DIVISION_AUTH_PERMIT, "applyJoinApprove userId=7 divisionId=30 id=77 subject= body= approveFlg=1 sessionID=s1")]
		[InlineData(MenuData.eScene.DIVISION_AUTH_REJECT, "applyJoinApprove userId=7 divisionId=30 id=77 subject= body= approveFlg=0 sessionID=s1")]
		[InlineData(MenuData.eScene.PROFILE_INVITATION, "invite userId=7 divisionId=12 invitedUserId=8 subject= body= sessionID=s1")]
		[InlineData(MenuData.eScene.PROFILE_BANISH, "banishDivision userId=7 divisionId=12 banishUserId=9 subject= body= sessionID=s1")]
		public void NewMailFromADivisionScreenSendsItsRequest(MenuData.eScene from, string request)
		{
			string path = "gallia_sh/division/" + request.Substring(0, request.IndexOf(' '));
			using (MenuGame game = new MenuGame(path, "{\"result\":0}"))
			{
				game.LoadBlankMessages();
				Division(game);
				ComDivision.NetGetUserDivision = new DivisionNetParamGetUserDivision { divisionId = 12, divisionName = "Mine" };
				ComDivision.NetGetDivision = new DivisionNetParamGetDivision { divisionId = 30, divisionName = "Shown" };
				MenuMain menu = new MenuMain();
				menu.Initialize(game.Db);
				menu.Load();
				MenuData.PrevScene = from;
				MenuData.lastProfileUserId = 8;
				Assert.True(menu.OpenMailNewWindow(new MenuData.MailInfo { mailId = -1, sendUserId = 9, divisionApplyJoinId = 77 }));
				MenuWindow_MailNew mail = (MenuWindow_MailNew)UnityEngine.Object.FindObjectOfType(typeof(MenuWindow_MailNew));
				typeof(MenuWindow_MailNew).GetMethod("SendMail", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mail, null);
				Assert.True(game.Run(() => menu.GetMenuNetQueCount() == 0, menu.Update));
				Assert.Contains("POST /gallia_sh/division/" + request + Environment.NewLine, game.Log);
			}
		}

		// The board and the members: the thread list counts the unread threads for the hub's badge, a new
		// thread, a comment and a cheer send their texts, a post goes to the chosen member, the member list
		// asks in the chosen order, and a ranking reply without a rank keeps the ranking on screen.
		[Fact]
		public void BoardMembersAndRankingSendTheirFieldsAndStoreTheReplies()
		{
			using (MenuGame game = new MenuGame(
				"gallia_sh/division/getThreadList", "{\"result\":0,\"maxThreadNum\":20,\"threadList\":[{\"threadId\":1,\"unreadFlag\":1},{\"threadId\":2,\"unreadFlag\":0},{\"threadId\":3,\"unreadFlag\":1}]}",
				"gallia_sh/division/createThread", "{\"result\":0}",
				"gallia_sh/division/writeComment", "{\"result\":0}",
				"gallia_sh/division/cheerMember", "{\"result\":0,\"tp\":4}",
				"gallia_sh/division/appointPost", "{\"result\":0}",
				"gallia_sh/division/getMemberList", "{\"result\":0,\"memberNum\":2,\"maxMemberNum\":30,\"divisionMemberList\":[{\"userId\":7},{\"userId\":8}]}",
				"gallia_bt/ranking/getDivisionRanking", "{\"result\":0,\"rank\":4,\"pageNum\":1,\"rankingList\":[{\"rank\":4,\"divisionId\":12}]}"))
			{
				DivisionMain division = Division(game);
				ComDivision.NetGetUserDivision = new DivisionNetParamGetUserDivision { divisionId = 12 };
				DivisionNetMain net = ComDivision.NetMain;
				net.SendReqGetThreadList();
				net.SendReqCreateThread(12, "title", "detail");
				net.SendReqWriteComment(1, "hello");
				net.SendReqCheerMember(8, "go");
				net.SendReqAppointPost(1, 8, 2);
				net.SendReqMemberListSortJoin();
				net.SendReqGetDivisionRankingRankFormat(4);
				Assert.True(game.Run(() => net.GetQueCount() == 0, division.UpdateNet));
				string log = game.Log;
				Assert.Contains("POST /gallia_sh/division/getThreadList userId=7 divisionId=12 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/division/createThread userId=7 divisionId=12 threadTitle=title threadDetail=detail sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/division/writeComment userId=7 threadId=1 comment=hello sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/division/cheerMember userId=7 memberUserId=8 comment=go sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/division/appointPost userId=7 divisionId=12 appointFlg=1 appointUserId=8 divisionPostType=2 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/division/getMemberList userId=7 divisionId=12 sortType=2 sessionID=s1", log);
				Assert.Contains("POST /gallia_bt/ranking/getDivisionRanking paramType=1 paramValue=4 userId=7 sessionID=s1", log);
				Assert.Equal(2, ComStronghold.UnreadThreadNum);
				Assert.Equal(4, ComDivision.NetCheerMember.tp);
				Assert.Equal(2, ComDivision.NetGetMemberList.divisionMemberList.Length);
				Assert.Equal(0, net.RecvResult);

				DivisionNetParamGetDivisionRanking shown = ComDivision.NetGetDivisionRanking;
				game.Reply("gallia_bt/ranking/getDivisionRanking", "{\"result\":0,\"rank\":-1,\"pageNum\":2}");
				net.SendReqGetDivisionRankingPageFormat(2);
				Assert.True(game.Run(() => net.GetQueCount() == 0, division.UpdateNet));
				Assert.Same(shown, ComDivision.NetGetDivisionRanking);
				Assert.Equal(-1, ComDivision.DivLastInfo.m_RecvDivisionRank);
			}
		}

		// A division reply with an error code: the codes the division screens handle themselves keep the
		// player there (the code is kept for the screen and the failed request recorded); any other code
		// fades out and logs the player out.
		[Theory]
		[InlineData(169, false)]
		[InlineData(405, false)]
		[InlineData(160, true)]
		[InlineData(1, true)]
		public void ErrorReplyStaysOnTheScreenOrLogsOut(int code, bool logout)
		{
			using (MenuGame game = new MenuGame("gallia_sh/division/getCheerList", "{\"result\":" + code + "}"))
			{
				DivisionMain division = Division(game);
				ComDivision.NetMain.SendReqCheerList();
				Assert.True(game.Run(() => ComDivision.NetMain.RecvResult == code && ComDivision.NetMain.GetQueCount() == 0, division.UpdateNet));
				game.Run(() => Application.loadedLevelName == "Logout", division.UpdateNet, 60);
				Assert.Equal(logout ? "Logout" : "Common", Application.loadedLevelName);
				if (!logout) Assert.Equal(eDivisonNetParamType.CHEER_LIST, ComDivision.NetRecv.ErrorCueType);
			}
		}

		// The arena: before the hub opens it (and when a detail is left) it asks for the arena list and the
		// record, and its receiver keeps them and the join limit. An arena can be entered when the player
		// already joined it, or while the joined running arenas (ended and counting ones left out) are
		// fewer than the limit.
		[Fact]
		public void ListAndRecordRepliesAreKeptAndSetTheJoinLimit()
		{
			const string arena = "{\"arenaId\":ID,\"arenaStatus\":ST,\"arenaUserInfo\":{\"joinFlag\":JF}}";
			Func<int, int, int, string> row = (id, status, joined) => arena.Replace("ID", id.ToString()).Replace("ST", status.ToString()).Replace("JF", joined.ToString());
			using (MenuGame game = new MenuGame(
				"gallia_sh/arena/getArenaList", "{\"result\":0,\"maxArenaJoinNum\":2,\"arenaList\":[" + row(1, 2, 1) + "," + row(2, 9, 1) + "," + row(3, 10, 1) + "," + row(4, 2, 1) + "," + row(5, 2, 0) + "]}",
				"gallia_sh/arena/getPastArenaList", "{\"result\":0,\"arenaList\":[" + row(2, 9, 1) + "]}"))
			{
				StrongholdRecv recv = new StrongholdRecv(game.Db);
				ComStronghold.NetMain.InitCue();
				ComStronghold.NetMain.SendNetArenaList();
				ComStronghold.NetMain.SendNetArenaRecord();
				Assert.True(game.Run(() => ComStronghold.NetMain.GetQueCount() == 0, recv.Update));
				Assert.Contains("POST /gallia_sh/arena/getArenaList userId=7 sessionID=s1", game.Log);
				Assert.Contains("POST /gallia_sh/arena/getPastArenaList userId=7 sessionID=s1", game.Log);
				Assert.Equal(5, ComArena.getArenaListNum(0));
				Assert.Equal(1, ComArena.getArenaRecordNum(0));
				Assert.Equal(2, ComArena.ArenaJoinNum);
				Assert.Equal(2, ComArena.getJoinArenaNum());
				Assert.True(ComArena.isJoinArena(4));
				Assert.False(ComArena.isJoinArena(5));
				game.Reply("gallia_sh/arena/getArenaList", "{\"result\":0,\"maxArenaJoinNum\":3,\"arenaList\":[" + row(1, 2, 1) + "," + row(4, 2, 1) + "," + row(5, 2, 0) + "]}");
				ComStronghold.NetMain.SendNetArenaList();
				Assert.True(game.Run(() => ComStronghold.NetMain.GetQueCount() == 0, recv.Update));
				Assert.True(ComArena.isJoinArena(5));
			}
		}

		// The arena's screens on the example replies: the list and the past list grow by a refresh after the
		// top and record screens were made, and the detail of an arena in its registration period whose pre-registration reward list is
		// empty. Both screens run their frame without an exception.
		[Fact]
		public void TopTakesAGrownListAndDetailAnEmptyRegistrationReward()
		{
			string dir = Path.Combine(JobRun.Root(), "example", "data", "gallia_sh", "arena");
			string list = File.ReadAllText(Path.Combine(dir, "getArenaList.json"));
			string info = File.ReadAllText(Path.Combine(dir, "getArenaInfo.json"));
			string past = File.ReadAllText(Path.Combine(dir, "getPastArenaList.json"));
			using (MenuGame game = new MenuGame(
				"gallia_sh/arena/getArenaList", list.Substring(0, list.IndexOf(",{\"arenaId\":2")) + "]}",
				"gallia_sh/arena/getPastArenaList", past.Substring(0, past.IndexOf(",{\"arenaId\":12")) + "]}",
				"gallia_sh/arena/getArenaInfo", Regex.Replace(info.Replace("\"arenaStatus\":2", "\"arenaStatus\":1"), "\"arenaPreregRewardList\":\\[[^\\]]*\\]", "\"arenaPreregRewardList\":[]")))
			{
				game.LoadBlankMessages();
				game.OpenFeature(1024);
				FontObject font = GameObject.Find("CommonObject").GetComponent<FontObject>();
				font.m_FontPrefab = Engine.CreatePrefab("FontPrefab");
				font.m_FontPrefab.AddComponent<GUIText>();
				ComStronghold.Button = new StrongholdButton();
				StrongholdRecv recv = new StrongholdRecv(game.Db);
				ComStronghold.NetMain.InitCue();
				ComStronghold.NetMain.SendNetArenaList();
				ComStronghold.NetMain.SendNetArenaInfo(1);
				ComStronghold.NetMain.SendNetArenaRecord();
				Assert.True(game.Run(() => ComStronghold.NetMain.GetQueCount() == 0, recv.Update));
				ArenaTop top = new ArenaTop();
				ArenaRecord record = new ArenaRecord();
				game.Reply("gallia_sh/arena/getArenaList", list);
				game.Reply("gallia_sh/arena/getPastArenaList", past);
				ComStronghold.NetMain.SendNetArenaList();
				ComStronghold.NetMain.SendNetArenaRecord();
				Assert.True(game.Run(() => ComStronghold.NetMain.GetQueCount() == 0, recv.Update));
				Assert.Equal(2, ComArena.getArenaListNum(0));
				Assert.Equal(2, ComArena.getArenaRecordNum(0));
				top.setParamString();
				record.setParamString();
				new ArenaDetial().Update();
			}
		}
	}
	// The division run from the start as the player runs it (example/taps-division.txt), in the hub of world 2.
	[Collection("Engine")]
	public class DivisionJobTests
	{
		// The player's division from the global menu: members and a cheer, history, the board (a thread
		// read and a comment written).
		[Fact]
		public void MembersCheerHistoryAndTheBoard()
		{
			JobRun run = JobRun.Run("example/taps-division.txt", 1690);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/division/getMemberList userId=200001 divisionId=12 sortType=1", run.Server);
			Assert.Contains("POST /gallia_sh/division/cheerMember userId=200001 memberUserId=201 comment=", run.Server);
			Assert.Contains("POST /gallia_sh/division/getDivisionHistory divisionId=12", run.Server);
			Assert.Contains("POST /gallia_sh/division/getThreadList userId=200001 divisionId=12", run.Server);
			Assert.Contains("POST /gallia_sh/division/getThread userId=200001 threadId=1", run.Server);
			Assert.Contains("POST /gallia_sh/division/writeComment userId=200001 threadId=1 comment=Ready.", run.Server);
		}

		// The hub's cheer line opens the cheer list; a cheer back to Bob is sent.
		[Fact]
		public void CheerListFromTheHubAndACheerBack()
		{
			JobRun run = JobRun.Run("example/taps-cheer.txt", 1110);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/division/getCheerList userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/division/cheerMember userId=200001 memberUserId=201 comment=", run.Server);
		}

		// Management as the division's leader: a join request permitted (the permit mail, its subject
		// typed), and a member nominated deputy from his profile.
		[Fact]
		public void PermitAJoinRequestAndNominateADeputy()
		{
			JobRun run = JobRun.Run("example/taps-division-manage.txt", 1880);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/division/getApplyJoinList userId=200001 divisionId=12", run.Server);
			Assert.Contains("POST /gallia_sh/division/applyJoinApprove userId=200001 divisionId=12 id=77 subject=Welcome body= approveFlg=1", run.Server);
			Assert.Contains("POST /gallia_sh/division/appointPost userId=200001 divisionId=12 appointFlg=1 appointUserId=201 divisionPostType=2", run.Server);
		}

		// World 4's user, in no division, creates one: OK with no name gets the code's own dialog and
		// sends nothing; with a name typed, createDivision, then the user's division again.
		[Fact]
		public void CreateADivisionOnceWithNoName()
		{
			JobRun run = JobRun.Run("example/taps-division-create.txt", 1290);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			int create = run.Server.IndexOf("POST /world4/gallia_sh/division/createDivision ");
			Assert.True(create > 0);
			Assert.Equal(create, run.Server.IndexOf("POST /world4/gallia_sh/division/createDivision userId=200001 divisionName=Hawks "));
			Assert.Equal(create, run.Server.LastIndexOf("POST /world4/gallia_sh/division/createDivision "));
			Assert.True(run.Server.IndexOf("POST /world4/gallia_sh/division/getUserDivision", create) > create);
		}

		// The division ranking of a user in no division: its first division's name opens that division.
		[Fact]
		public void RankingOpensADivision()
		{
			JobRun run = JobRun.Run("example/taps-division-ranking.txt", 1180);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /world4/gallia_bt/ranking/getDivisionRanking paramType=2 paramValue=1 userId=200001", run.Server);
			Assert.Contains("POST /world4/gallia_sh/division/getDivision divisionId=3 userId=200001", run.Server);
		}

		// A ranked division's join button: the join request mail, its subject typed, sent.
		[Fact]
		public void ApplyToJoinADivision()
		{
			JobRun run = JobRun.Run("example/taps-division-join.txt", 1480);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /world4/gallia_sh/division/applyJoin userId=200001 divisionId=3 subject=Hello body=", run.Server);
		}

		// A new thread: the title typed into the first field, the letter into the area tapped, created.
		[Fact]
		public void NewThreadWithATitleAndALetter()
		{
			JobRun run = JobRun.Run("example/taps-division-thread.txt", 1330);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			int create = run.Server.IndexOf("POST /gallia_sh/division/createThread userId=200001 divisionId=12 threadTitle=Orders threadDetail=Dawn. ");
			Assert.True(create > 0);
			Assert.True(run.Server.IndexOf("POST /gallia_sh/division/getThreadList", create) > create);
		}
	}
	// The arena run from the start as the player runs it (example/taps-arena.txt), in the hub of world 2.
	[Collection("Engine")]
	public class ArenaJobTests
	{
		// The arena from the global menu: the list and the past arenas, one arena's detail, its record,
		// reward and ranking, and the battle entry, which goes on to the matching scene.
		[Fact]
		public void ListDetailRecordRewardRankingAndBattleEntry()
		{
			JobRun run = JobRun.Run("example/taps-arena.txt", 1780);
			Assert.Equal(new[] { "Stronghold", "Battle2NetMatching" }, run.Scenes.GetRange(run.Scenes.Count - 2, 2).ToArray());
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/arena/getArenaList userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/arena/getPastArenaList userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/arena/getArenaInfo userId=200001", run.Server);
			Assert.Contains("POST /gallia_bt/arena/getArenaRanking arenaId=1 rankingType=1 paramType=3 paramValue=200001", run.Server);
			Assert.Contains("POST /gallia_bt/arena/getOppList userId=200001", run.Server);
		}
	}
}
