using System;
using System.IO;
using System.Reflection;
using System.Text;
using nsStory;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The world select's net class and receiver, the world map inside the hub, and the story player,
	// over the common objects of MenuGame (MenuTests.cs).
	public class WorldStoryTests
	{
		static object User(string method, params object[] args) { return MenuGame.Static("nsCommon.ComUser", method, args); }

		// The world login: deciding on a world sends the account and login ids to that world's server;
		// the reply becomes the logged-in user (id, name, stronghold, session) and its status the
		// off-season flag.
		[Fact]
		public void WorldLoginGoesToTheChosenWorldAndTheReplySetsTheUser()
		{
			using (MenuGame game = new MenuGame("gallia_sh/system/worldLogin",
				"{\"result\":0,\"userId\":41,\"userName\":\"Base\",\"country\":2,\"worldStatus\":1,\"strongholdId\":9,\"sessionID\":\"abc\"}"))
			{
				ComWorld.Initialize();
				nsWorld.WorldNetReceive recv = new nsWorld.WorldNetReceive(game.Db);
				ComWorld.NetMain.InitCue();
				User("ComUserSetAccId", "1001");
				User("ComUserSetTicketId", "t");
				User("ComUserSetLoginId", "L5");
				ComWorld.SelectWorldNetUrl = "world2.invalid";
				Assert.True(ComWorld.NetMain.SendReqWorldLogin());
				Assert.True(game.Run(() => ComWorld.NetWorldLoginData != null && ComWorld.NetWorldLoginData.userId == 41, recv.Update));
				Assert.Contains("POST /gallia_sh/system/worldLogin accid=1001 loginID=L5 platform=", game.Log);
				Assert.Equal("http://world2.invalid/", ComWorld.NetMain.LoginNetUrl);
				Assert.Equal(41, User("ComUserGetUserId"));
				Assert.Equal("Base", User("ComUserGetUserName"));
				Assert.Equal(9, User("ComUserGetStrongholdId"));
				Assert.Equal("abc", User("ComUserGetSessionId"));
				Assert.Equal(true, User("ComUserGetSeasonOffFlg"));
			}
		}

		// A world reply saying the game is out of date (result 1) opens the version dialog on the current
		// screen instead of going to the logout scene.
		[Fact]
		public void AnOutOfDateVersionOpensItsDialogWithoutLoggingOut()
		{
			using (MenuGame game = new MenuGame("gallia_sh/system/worldLogin", "{\"result\":1}"))
			{
				game.LoadBlankMessages();
				MenuDialog_Base.Load();
				ComWorld.Initialize();
				nsWorld.WorldNetReceive recv = new nsWorld.WorldNetReceive(game.Db);
				ComWorld.NetMain.InitCue();
				recv.CurrentObj = new GameObject("WorldSelectMain").AddComponent<WorldMenuBase>();
				User("ComUserSetAccId", "1001");
				User("ComUserSetLoginId", "L5");
				ComWorld.SelectWorldNetUrl = "world2.invalid";
				Assert.True(ComWorld.NetMain.SendReqWorldLogin());
				Assert.True(game.Run(() => MenuDialog_Base.IsOpened() || Application.loadedLevelName == "Logout", recv.Update));
				Assert.True(MenuDialog_Base.IsOpened());
				Assert.NotEqual("Logout", Application.loadedLevelName);
			}
		}

		// The user name input: the decide button (its hit area is art data, so its handler is called)
		// checks the typed name: empty, an NG word or a space opens the matching info dialog and sends
		// nothing; a good name asks the server to check it and for the war condition, and their replies
		// keep the name and go on to the country select; a name the server refuses (16) opens a dialog.
		[Theory]
		[InlineData("", 0, false, false)]
		[InlineData("xbadx", 0, false, false)]
		[InlineData("a b", 0, false, false)]
		[InlineData("Alice", 0, true, true)]
		[InlineData("Alice", 16, true, false)]
		public void NameInputChecksTheNameThenAsksTheServer(string name, int checkResult, bool sent, bool country)
		{
			using (MenuGame game = new MenuGame("gallia_sh/system/checkName", "{\"result\":" + checkResult + "}", "gallia_sh/system/warCondition", "{\"result\":0}"))
			{
				// the NG word list as Initialize downloads it: count, excluded count, table offset, (size, offset) per word, the words
				byte[] word = Encoding.UTF8.GetBytes("bad");
				MemoryStream ng = new MemoryStream();
				using (BinaryWriter w = new BinaryWriter(ng)) { w.Write(1); w.Write(0); w.Write(12); w.Write(word.Length); w.Write(20); w.Write(word); }
				game.Reply("assets/NgWordList.bytes", ng.ToArray());
				WWW list = new WWW("http://assets.invalid/assets/NgWordList.bytes");
				Assert.True(game.Run(() => list.isDone));
				MenuGame.Game.GetType("nsCommon.ComLoad").GetField("m_WwwNgWordList").SetValue(null, list);
				ComNGWord.Load();

				game.LoadBlankMessages();
				MenuDialog_Base.Load();	// as the title screen before it
				ComWorld.Initialize();
				ComWorld.TmpSaveRegistUserData.userName = null;
				ComWorld.NextSeq = ComWorld.eSeq.NONE;
				nsWorld.WorldNetReceive recv = new nsWorld.WorldNetReceive(game.Db);
				ComWorld.NetMain.InitCue();
				ComWorld.Sound = new WorldSound();
				User("ComUserSetAccId", "1001");
				WorldInputUserName input = new GameObject("WorldInputUserName").AddComponent<WorldInputUserName>();
				recv.CurrentObj = input;
				Engine.FeedText(name);
				game.Run(() => false, null, 2);
				typeof(WorldInputUserName).GetMethod("OnButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(input, null);
				game.Run(() => ComWorld.NextSeq == ComWorld.eSeq.SEL_COUNTRY || MenuDialog_Base.IsOpened(), recv.Update);
				Assert.Equal(sent, game.Log.Contains("POST /gallia_sh/system/checkName userName=" + name + " accid=1001"));
				Assert.Equal(country, ComWorld.NextSeq == ComWorld.eSeq.SEL_COUNTRY);
				Assert.Equal(country ? name : null, ComWorld.TmpSaveRegistUserData.userName);
				Assert.Equal(!country, MenuDialog_Base.IsOpened());
				if (country) Assert.Contains("POST /gallia_sh/system/warCondition accid=1001", game.Log);
			}
		}

		// The country select (after the name): a country button registers the new player with the kept
		// name and that country (once; a second tap sends nothing), and the reply becomes the logged-in user.
		[Fact]
		public void CountrySelectRegistersThePlayerOnceAndTheReplySetsTheUser()
		{
			using (MenuGame game = new MenuGame("gallia_sh/system/registerUser", "{\"result\":0,\"userId\":55,\"userName\":\"Alice\",\"country\":1,\"strongholdId\":6,\"sessionID\":\"xyz\"}"))
			{
				ComWorld.Initialize();
				ComWorld.UseOldSeasonData = false;
				ComWorld.TmpSaveRegistUserData.userName = "Alice";
				nsWorld.WorldNetReceive recv = new nsWorld.WorldNetReceive(game.Db);
				ComWorld.NetMain.InitCue();
				User("ComUserSetAccId", "1001");
				User("ComUserSetTicketId", "t");
				User("ComUserSetLoginId", "L5");
				WorldSelectCountry select = new GameObject("WorldSelectCountry").AddComponent<WorldSelectCountry>();
				recv.CurrentObj = select;
				game.Run(() => false, null, 2);
				MethodInfo button = typeof(WorldSelectCountry).GetMethod("OnButton", BindingFlags.Instance | BindingFlags.NonPublic);
				button.Invoke(select, new object[] { 1 });
				button.Invoke(select, new object[] { 0 });
				Assert.True(game.Run(() => (int)User("ComUserGetUserId") == 55, recv.Update));
				Assert.Contains("POST /gallia_sh/system/registerUser accid=1001 userName=Alice country=1 loginID=L5 platform=", game.Log);
				Assert.Equal(2, game.Log.Split("registerUser").Length);
				Assert.Equal("xyz", User("ComUserGetSessionId"));
				Assert.Equal(6, User("ComUserGetStrongholdId"));
			}
		}

		// The world map from a battle report mail: it asks for the area's battle result and, once the
		// fade-out and the reply are done, opens the area result screen with the reply; the area number
		// is the server's 1-based id less one.
		[Fact]
		public void AreaResultFromAMailWaitsForTheReplyAndOpensTheResultScreen()
		{
			using (MenuGame game = new MenuGame("gallia_bt/area/getAreaBattleResult", "{\"result\":0,\"westPoints\":120,\"eastPoints\":80,\"mvp\":\"Ace\"}"))
			{
				ComWorldMap.Initialize();
				ComWorldMap.Seq = ComWorldMap.NextSeq = ComWorldMap.eSeq.NONE;
				nsWorldMap.WorldMapNetReceive recv = new nsWorldMap.WorldMapNetReceive(game.Db);
				ComWorldMap.NetMain.InitCue();
				nsMenu.MenuMain menu = new nsMenu.MenuMain();
				menu.Initialize(game.Db);
				WorldMapMain map = new WorldMapMain(game.Db, menu);
				map.Open();
				ComWorldMap.SendReqAreaResult(5);
				Assert.Equal(4, ComWorldMap.LastSelectAreaNo);
				Assert.True(game.Run(() => ComWorldMap.Seq == ComWorldMap.eSeq.AREA_RESULT_FROM_REPORT_MAIL, () => { recv.Update(); map.Update(); }));
				Assert.Contains("POST /gallia_bt/area/getAreaBattleResult areaId=5 userId=7 sessionID=s1", game.Log);
				Assert.Equal(120, ComWorldMap.NetGetAreaBattleResult.westPoints);
				Assert.Equal("Ace", ComWorldMap.NetGetAreaBattleResult.mvp);
				Assert.IsType<WorldMapAreaResult>(ComWorldMap.CurrentObj);
				Assert.Equal(ComWorldMap.eSeq.NONE, ComWorldMap.NextSeq);
			}
		}

		// An area whose battle has ended (status 3) shows the isolated frame only when its info says
		// isolated; otherwise the no-battle frame, as its messages do.
		[Theory]
		[InlineData(1, ComWorldMap.eWindowInfoState.ISOLATE)]
		[InlineData(0, ComWorldMap.eWindowInfoState.NO_BATTLE)]
		public void AnEndedAreasWindowFrameFollowsItsIsolation(short isolation, ComWorldMap.eWindowInfoState frame)
		{
			using (MenuGame game = new MenuGame())
			{
				ComWorldMap.Initialize();
				ComWorldMap.NetGetAreaInfo = new nsWorldMapNet.WorldMapNetParamGetAreaInfo { status = 3, isolation = isolation };
				WorldMapAreaInfo info = new GameObject("WorldMapAreaInfo").AddComponent<WorldMapAreaInfo>();
				typeof(WorldMapAreaInfo).GetMethod("UpdateWindowDisp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(info, null);
				int[] anm = (int[])typeof(WorldMapMenuBase).GetField("m_Anm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(info);
				Assert.Equal((short)frame, ((FlashUI)MenuGame.Static("nsCommon.Common", "RefFlashUI")).GetEndLabel(anm[1]));
			}
		}

		// The battle record (here from the all ranking) reads the step being entered (NextSeq) for its
		// title: the change of screen clears it only after the new screen has read it.
		[Fact]
		public void TheBattleRecordShowsItsTitle()
		{
			using (MenuGame game = new MenuGame("gallia_bt/area/getWorldChronology", "{\"result\":0,\"world\":1,\"season\":2}",
				"gallia_bt/area/getAreaList", "{\"result\":0,\"areaList\":[{\"id\":1,\"country\":1},{\"id\":2,\"country\":2}]}"))
			{
				game.LoadBlankMessages();
				ComWorldMap.Initialize();
				nsWorldMap.WorldMapNetReceive recv = new nsWorldMap.WorldMapNetReceive(game.Db);
				ComWorldMap.NetMain.InitCue();
				nsMenu.MenuMain menu = new nsMenu.MenuMain();
				menu.Initialize(game.Db);
				WorldMapMain map = new WorldMapMain(game.Db, menu);
				map.Open();
				ComWorldMap.SendReqWorldChronology();
				Assert.True(game.Run(() => ComWorldMap.Seq == ComWorldMap.eSeq.BATTLE_RECORD_FROM_ALL_RANK, () => { recv.Update(); map.Update(); }));
				Message[] msg = (Message[])typeof(WorldMapMenuBase).GetField("m_Msg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ComWorldMap.CurrentObj);
				Assert.True(msg[0].GetDrawFlag());
				Assert.Equal(ComWorldMap.eSeq.NONE, ComWorldMap.NextSeq);
			}
		}

		// The story event table (Resources Story/EventTbl): a count, then per entry its id, the title as
		// a length and UTF-8 message name, and its (type, id) events. Its titles name the story missions.
		[Fact]
		public void EventTableIsReadAndNamesTheMissions()
		{
			string dir = Path.Combine(Path.GetTempPath(), "story-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Story"));
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "Story", "EventTbl.bytes"))))
			{
				w.Write(2u);
				foreach (object[] e in new[] { new object[] { 10u, "MSG_AREA_HEADQUATER", new uint[] { 1, 100, 0, 5 } }, new object[] { 11u, "MSG_ARENA_MY_RANK", new uint[0] } })
				{
					byte[] title = Encoding.UTF8.GetBytes((string)e[1]);
					uint[] events = (uint[])e[2];
					w.Write((uint)e[0]);
					w.Write((uint)title.Length);
					w.Write(title);
					w.Write((uint)(events.Length / 2));
					foreach (uint v in events) w.Write(v);
				}
			}
			string old = Environment.GetEnvironmentVariable("UNITY_STANDIN_RESOURCES");
			Environment.SetEnvironmentVariable("UNITY_STANDIN_RESOURCES", dir);
			try
			{
				Engine.Reset();
				ComStory.Initialize();
				for (int i = 0; i < 10 && !ComStory.isReady; i++) ComStory.Update();
				Assert.True(ComStory.isReady);
				Assert.Equal((int)nsMsgEnum.MsgEnumData.eMsgNum.MSG_AREA_HEADQUATER, (int)ComStory.getStoryMissionTitleName(10));
				Assert.Equal((int)nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_MY_RANK, (int)ComStory.getStoryMissionTitleName(11));
				Assert.Equal((int)nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_MY_RANK + 1, (int)ComStory.getStoryMissionDescText(11));
			}
			finally
			{
				Environment.SetEnvironmentVariable("UNITY_STANDIN_RESOURCES", old);
				Directory.Delete(dir, true);
			}
		}

		// Playing a story: the mission list and a mission's info come from the server; the boss shown is
		// the first battle stop at or after the player's progress; playing the unread talk at the progress
		// sends the progress (mission, stop number) and then returns to the hub, while replaying another
		// stop sends nothing.
		[Fact]
		public void PlayingTheNextTalkSendsTheProgressAndReturnsToTheHub()
		{
			const string line = "{\"storylineNo\":NO,\"storylineType\":TY,\"storylineDetailid\":DE,\"storylineBossAreaid\":6}";
			Func<int, int, int, string> stop = (no, type, detail) => line.Replace("NO", no.ToString()).Replace("TY", type.ToString()).Replace("DE", detail.ToString());
			using (MenuGame game = new MenuGame(
				"gallia_sh/storymission/getStorymissionList", "{\"result\":0,\"storymissionList\":[{\"storymissionId\":2},{\"storymissionId\":3,\"storylineProgress\":1}]}",
				"gallia_sh/storymission/getStorymissionInfo", "{\"result\":0,\"storymissionInfo\":{\"storymissionId\":3,\"storylineProgress\":1,\"storylineList\":["
					+ stop(1, 1, 50) + "," + stop(2, 0, 0) + "," + stop(3, 1, 55) + "," + stop(4, 1, 56) + "]}}",
				"gallia_sh/storymission/setProgress", "{\"result\":0}"))
			{
				game.OpenFeature((int)nsProgressManager.eOpenNo.STORY);
				StoryRecv recv = new StoryRecv(game.Db);
				ComStory.NetMain.InitCue();
				ComStory.Initialize();
				ComStory.NetMain.SendNetStoryList();
				ComStory.NetMain.SendNetStoryInfo(3);
				Assert.True(game.Run(() => ComStory.NetMain.GetQueCount() == 0, recv.Update));
				Assert.Contains("POST /gallia_sh/storymission/getStorymissionInfo userId=7 sessionID=s1 storymissionId=3", game.Log);
				Assert.Equal(1, ComStory.getStoryNetMissionIdToIndex(3));

				ComStory.SendNetBattleInfoData(1);
				ComStory.Update();
				StoryNetBattleInfo boss = ComStory.storyNetParamBattleInfo.storyBossInfo[0];
				Assert.Equal(new short[] { 55, 6, 2, 3 }, new[] { boss.cur_boss_id, boss.cur_boss_areaid, boss.cur_boss_number, boss.storytotal_bossnumber });

				ComStory.Play(1);
				Assert.True(ComStory.isNextEvent);
				Assert.True(game.Run(() => Application.loadedLevelName == "Stronghold", () => { recv.Update(); ComStory.ChangeNextEvent_Default(); }));
				Assert.Contains("POST /gallia_sh/storymission/setProgress userId=7 sessionID=s1 storymissionId=3 storylineNo=2 forceFlg=0", game.Log);
				Assert.False(ComStory.isNextEvent);

				ComStory.PlayStory(1, 0);
				ComStory.ChangeNextEvent_Default();
				Assert.False(ComStory.isNextEvent);
				game.Run(() => false, recv.Update, 20);
				Assert.Equal(2, game.Log.Split("setProgress").Length);
			}
		}
	}

	// The world map from the hub (example/taps-worldmap.txt): the area list reply's areas, an area's
	// info (with its detail), the detail and ranking tabs, each followed by the info tab, the close
	// button back to the info and the map, the battle record, and the map's buttons to the quest
	// screen, the hub and the sortie.
	[Collection("Engine")]
	public class WorldMapRunTests
	{
		[Fact]
		public void TheMapOpensItsAreaWindowsAndLeadsToTheHubsScreens()
		{
			JobRun run = JobRun.Run("example/taps-worldmap.txt", 2140);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Battle2NetMatching" }, run.Scenes.GetRange(0, 5));
			string[] sent = { "area/getAreaList", "area/getAreaInfo areaId=1", "area/getAreaInfoDetail areaId=1",
				"area/getAreaInfoDetail areaId=1", "area/getAreaInfo areaId=1", "area/getAreaInfo areaId=1",
				"area/getAreaInfo areaId=1", "area/getAreaList", "area/getWorldChronology",
				"area/getAreaList", "area/getAreaInfo areaId=1", "quest/getQuestList", "area/getAreaList", "area/getAreaList",
				"area/getAreaInfo areaId=1", "battle/getOppList" };
			int at = 0;
			foreach (string request in sent)
			{
				at = run.Server.IndexOf(request, at + 1);
				Assert.True(at >= 0, request);
			}
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// World 6's area asks more ammo than held (example/taps-worldmap-ammo.txt): the sortie opens the
		// ammo warning; after its cancel the ammo gauge's recovery button answers (an item used), and an
		// item used from the warning sends the sortie.
		[Fact]
		public void TheAmmoWarningsCancelFreesTheGaugesAndItsItemSendsTheSortie()
		{
			JobRun run = JobRun.Run("example/taps-worldmap-ammo.txt", 1600);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Battle2NetMatching" }, run.Scenes);
			int at = 0;
			foreach (string request in new[] { "/world6/gallia_bt/area/getAreaInfo areaId=1", "item/useItem userId=200001 itemId=1",
				"item/useItem userId=200001 itemId=1", "/world6/gallia_bt/battle/getOppList" })
			{
				at = run.Server.IndexOf(request, at + 1);
				Assert.True(at >= 0, request);
			}
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// World 4's area info says the battle has ended (example/taps-worldmap-result.txt): the info
		// offers the result tab, whose screen's close sends the info again.
		[Fact]
		public void AnEndedAreasResultTabOpensTheResultAndItsCloseTheInfo()
		{
			JobRun run = JobRun.Run("example/taps-worldmap-result.txt", 1200);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			int at = 0;
			foreach (string request in new[] { "/world4/gallia_bt/area/getAreaList", "area/getAreaInfo areaId=1",
				"area/getAreaBattleResult areaId=1", "area/getAreaInfo areaId=1", "area/getAreaList" })
			{
				at = run.Server.IndexOf(request, at);
				Assert.True(at >= 0, request);
			}
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}

	// A story from the hub (example/taps-story.txt): the quest screen's story tab lists the story list
	// reply's stories; the first (ordered) shows its info; its sortie, a fuel and yes play its next stop,
	// a talk, whose progress is sent, and the hub loads anew (the code holds no page player).
	[Collection("Engine")]
	public class StoryRunTests
	{
		[Fact]
		public void AChosenStoryPlaysItsNextTalkSendsTheProgressAndReturnsToTheHub()
		{
			JobRun run = JobRun.Run("example/taps-story.txt", 1250);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Stronghold" }, run.Scenes);
			int at = 0;
			foreach (string request in new[] { "storymission/getStorymissionList", "storymission/getStorymissionInfo",
				"storymissionId=1", "storymission/setProgress", "storymissionId=1 storylineNo=2 forceFlg=0", "storymission/getStorymissionList" })
			{
				at = run.Server.IndexOf(request, at);
				Assert.True(at >= 0, request);
			}
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// World 4's story info says cleared (example/taps-story-replay.txt): the detail's button opens
		// the story select dialog; a talk chosen there plays, sends no progress and the hub loads anew.
		[Fact]
		public void AClearedStorysSelectDialogReplaysATalkAndReturnsToTheHub()
		{
			JobRun run = JobRun.Run("example/taps-story-replay.txt", 1230);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Stronghold" }, run.Scenes);
			int at = run.Server.IndexOf("/world4/gallia_sh/storymission/getStorymissionInfo");
			Assert.True(at >= 0);
			Assert.Contains("storymissionId=2", run.Server.Substring(at));
			Assert.DoesNotContain("setProgress", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}

	// Ads on the phone (example/taps-hub.txt): the ad handler connects once through the ad stand-in;
	// the title's banner step asks for the banner, which never calls back, so it is never closed, and
	// the game goes on into the hub. The charge screen's offer wall: ChargeOnThePhoneAsksTheBillingStandIn.
	[Collection("Engine")]
	public class AdRunTests
	{
		[Fact]
		public void TheTitleShowsTheBannerAndTheGameGoesOnWithNoAnswer()
		{
			JobRun run = JobRun.RunOnPhone("example/taps-hub.txt", 520);
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Game, @"\[Noah\] Connect"));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Game, @"\[Noah\] ShowBannerView"));
			Assert.DoesNotContain("[Noah] CloseBanner", run.Game);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
