using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using nsMenu;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The common objects the game's scenes leave behind (CommonObject with DbAccess, resources, global
	// menu and ComUpdate; the 2D camera that registers the FlashUI), a logged-in user and the world URL,
	// against the server stand-in answering from a temp data folder. Used by the menu, division/arena
	// and world/story tests: each screen's controller is then built and run as its owner runs it.
	internal sealed class MenuGame : IDisposable
	{
		public static readonly Assembly Game = typeof(DbAccess).Assembly;
		readonly GameServer.Server mServer;
		readonly StringWriter mLog = new StringWriter();
		readonly string mDir = Path.Combine(Path.GetTempPath(), "menu-test-" + Guid.NewGuid().ToString("N"));
		readonly string mOldUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		public readonly List<string> EngineLog = new List<string>();
		public readonly DbAccess Db;

		// replies: path, json, path, json ... (each path is answered from path.json)
		public MenuGame(params string[] replies)
		{
			for (int i = 0; i < replies.Length; i += 2) Reply(replies[i], replies[i + 1]);
			mServer = TestServer.Start(mDir, mLog);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", mServer.Prefix);

			Engine.Reset();
			Engine.SetScreenSize(800, 480);
			Engine.OnLog = line => { lock (EngineLog) EngineLog.Add(line); };
			// a prefab from Resources carries the component it is named after (ScriptObject/Menu/preMenuWindow_Mail:
			// MenuWindow_Mail), its art fields blank
			Engine.MissingResource = path =>
			{
				string name = Path.GetFileName(path);
				Type type = Game.GetType(name.StartsWith("pre") ? name.Substring(3) : name);
				if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
				GameObject prefab = Engine.CreatePrefab(name);
				Component c = prefab.AddComponent(type);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue(c) == null && f.FieldType == typeof(GUISkin)) f.SetValue(c, ScriptableObject.CreateInstance<GUISkin>());
					else if (f.GetValue(c) == null && f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				return prefab;
			};
			// the asset list as StartUp leaves it (the FlashUI looks its pack textures up in it)
			nsAssetBundle.AssetBundleDef.m_DataTbl = new int[(int)nsAssetBundle.AssetBundleDef.eDataTbl.IMPORT_DATA + 1];
			nsAssetBundle.AssetBundleDef.m_VerChkTbl1 = new int[nsAssetBundle.AssetBundleDef.VER_CHK_NUM + 1];
			nsAssetBundle.AssetBundleDef.m_VerNoTbl1 = new int[nsAssetBundle.AssetBundleDef.VER_CHK_NUM];
			nsAssetBundle.AssetBundleDef.m_CommonTbl = new bool[nsAssetBundle.AssetBundleDef.VER_CHK_NUM];
			nsCommon.ComAssetBundle.m_Import.m_NameTbl = new string[,] { { "cmp", "cmp" } };
			new MenuNetMain(null).InitCue();	// requests left by an earlier test must not hold the shared send order

			Engine.RegisterScene("Common", () =>
			{
				new GameObject("CommonObject", typeof(DbAccess), typeof(TouchInput), typeof(ComGMenu), typeof(UnityResources), typeof(FontObject), typeof(ComUpdate));
				new GameObject("Camera2D", typeof(Camera), typeof(Camera2D), typeof(GUIFader));
			});
			// the scenes that the code goes on to, empty: a test sees the one loaded in Application.loadedLevelName
			foreach (string scene in new[] { "Logout", "Stronghold", "TitleWorldSelect", "DebugPrivilixIdMake", "DebugCardCheck", "DebugBundleModelViewer" })
				Engine.RegisterScene(scene, () => { });
			Engine.LoadScene("Common");
			Engine.RunFrame();
			Db = GameObject.Find("CommonObject").GetComponent<DbAccess>();
			// ComUpdate.Start stops at the card tables (not downloaded here) before it makes the info dialog
			Static("nsCommon.Common", "set_InfoDialog", new ComInfoDialog());
			Static("HttpAdrData", "SetWorldUrl", "world.invalid");
			ComWorld.SetComUserData(7, "me", 1, 3, "s1");
		}

		public void Reply(string path, string json) { Reply(path + ".json", System.Text.Encoding.UTF8.GetBytes(json)); }
		public void Reply(string file, byte[] data)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(mDir, file)));
			File.WriteAllBytes(Path.Combine(mDir, file), data);
		}

		public string Log { get { lock (mLog) return mLog.ToString(); } }

		// The message table as Initialize loads it (every message blank): a count, the header table's
		// offset, then one 44-byte header per message.
		public void LoadBlankMessages()
		{
			int count = 0;
			foreach (int id in Enum.GetValues(typeof(nsMsgEnum.MsgEnumData.eMsgNum))) count = Math.Max(count, id + 1);
			byte[] table = new byte[8 + count * 44];
			BitConverter.GetBytes(count).CopyTo(table, 0);
			BitConverter.GetBytes(8).CopyTo(table, 4);
			Reply("assets/MessageData.bytes", table);
			WWW www = new WWW("http://assets.invalid/assets/MessageData.bytes");
			Run(() => www.isDone);
			Game.GetType("nsCommon.ComLoad").GetField("m_WwwMessageData").SetValue(null, www);
			object loader = Static("nsCommon.Common", "GetMessageLoader");
			loader.GetType().GetMethod("Load").Invoke(loader, new object[] { nsResource.MessageResources.eType.MSG_DATA_TEST });
		}

		// Runs frames (each followed by the owner's per-frame call) until the condition holds, at most max frames.
		public bool Run(Func<bool> until, Action perFrame = null, int max = 300)
		{
			for (int i = 0; i < max && !until(); i++)
			{
				Engine.RunFrame();
				if (perFrame != null) perFrame();
				Thread.Sleep(2);
			}
			return until();
		}

		// Opens a feature to the player (a bit of the progress flags that login sets) until the test ends.
		public void OpenFeature(int bit)
		{
			if (mOpened < 0) mOpened = (int)ProgOpen.GetValue(null);
			ProgOpen.SetValue(null, (int)ProgOpen.GetValue(null) | bit);
		}
		static readonly FieldInfo ProgOpen = Game.GetType("nsCommon.Common").GetField("m_ProgOpenNo");
		int mOpened = -1;

		public static object Static(string type, string method, params object[] args)
		{
			return Game.GetType(type).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
		}

		public void Dispose()
		{
			new MenuNetMain(null).InitCue();	// nor may the requests this test left
			if (mOpened >= 0) ProgOpen.SetValue(null, mOpened);
			mServer.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", mOldUrl);
			try { Directory.Delete(mDir, true); } catch (IOException) { }
		}
	}

	public class MenuTests
	{
		// The hub's menu: it builds MenuMain, loads it and asks for the player's profile; the reply fills
		// the profile (a missing division name becomes empty).
		[Fact]
		public void ProfileRequestSendsTheUserAndTheReplyFillsTheProfile()
		{
			using (MenuGame game = new MenuGame("gallia_sh/user/profile",
				"{\"result\":0,\"userName\":\"Alice\",\"honorPoint\":321,\"rankCategory\":4,\"divisionId\":0,\"divisionName\":null,\"profile\":\"hi\",\"deckOpenStatus\":1}"))
			{
				MenuMain menu = new MenuMain();
				menu.Initialize(game.Db);
				menu.Load();
				menu.ReqestProfileData();
				Assert.True(game.Run(() => menu.ProfileData.userName != null, menu.Update));
				Assert.Contains("POST /gallia_sh/user/profile targetId=7 userId=7 sessionID=s1", game.Log);
				Assert.Equal("Alice", menu.ProfileData.userName);
				Assert.Equal(321, menu.ProfileData.honorPoint);
				Assert.Equal(4, menu.ProfileData.rankCategory);
				Assert.Equal("", menu.ProfileData.divisionName);
				Assert.Equal("hi", menu.ProfileData.profile);
			}
		}

		static MenuMain Open(MenuGame game)
		{
			new DivisionMain(game.Db);	// the hub's division screen, whose net class the mail box asks too
			MenuMain menu = new MenuMain();
			menu.Initialize(game.Db);
			menu.Load();
			return menu;
		}

		// The mail box: opening it asks for the unread counts, the blacklist, the first page of received
		// mail and the protected count (and whether a join request is pending); the replies fill the
		// lists, with one check box and protect flag per mail.
		[Fact]
		public void MailBoxOpenAsksForItsListsAndTheRepliesFillThem()
		{
			const string mail = "{\"mailId\":501,\"sendUserId\":8,\"sendUserName\":\"Bob\",\"subject\":\"s\",\"readFlg\":0,\"protectFlg\":1}";
			using (MenuGame game = new MenuGame(
				"gallia_sh/mail/getUnreadMailDetailNum", "{\"result\":0,\"unreadMailNum\":2,\"unreadReportNum\":1}",
				"gallia_sh/mail/getBlackList", "{\"result\":0,\"blackList\":[{\"rejectUserId\":9,\"rejectUserName\":\"Eve\"}]}",
				"gallia_sh/mail/getMailList", "{\"result\":0,\"mailListType\":1,\"notReceivedExistFlag\":1,\"mailList\":[" + mail + "," + mail.Replace("501", "502").Replace("\"protectFlg\":1", "\"protectFlg\":0") + "]}",
				"gallia_sh/mail/getProtectNum", "{\"result\":0,\"protectNum\":1}",
				"gallia_sh/division/getApplyJoin", "{\"result\":0}"))
			{
				MenuMain menu = Open(game);
				Assert.True(menu.OpenMailWindow());
				Assert.True(game.Run(() => menu.ProtectMailNum == 1, menu.Update));
				string log = game.Log;
				Assert.Contains("POST /gallia_sh/mail/getUnreadMailDetailNum userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/mail/getBlackList userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/mail/getMailList userId=7 mailListType=0 pageNum=1 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/mail/getProtectNum userId=7 mailListType=1 sessionID=s1", log);
				Assert.Equal(new[] { 2, 1 }, new[] { menu.UnreadMailNum, menu.UnreadReportNum });
				Assert.Equal(9, menu.BlackList[0].rejectUserId);
				Assert.Equal(new[] { "501", "502" }, menu.MailRecvList.ConvertAll(m => m.mailId.ToString()));
				Assert.Equal(new short[] { 1, 0 }, menu.RecvMailProtectList);
				Assert.Equal(new[] { false, false }, menu.MailCheckBoxList);
				Assert.True(menu.NotReceivedRewardFlag);
				Assert.Equal(1, menu.MailListPageNum);
			}
		}

		// The ranking window opens on the player's own page (search type 3 with the user id); a page is
		// padded to ten rows with blank (-1) rows and the page count rounds up at five a page; a reply
		// without a current rank keeps the page on screen; a reply without a list means "not counted yet"
		// and takes the server's page count.
		[Fact]
		public void RankingPagesArePaddedAndARankLessOrListLessReplyIsHandledAsTheRulesSay()
		{
			const string path = "gallia_bt/ranking/getRanking";
			using (MenuGame game = new MenuGame(path, "{\"result\":0,\"pageNum\":3,\"rank\":25,\"totalNum\":96,\"aggregateTime\":1000,\"eventName\":\"E\","
				+ "\"rankingList\":[{\"rank\":21,\"id\":70,\"name\":\"A\",\"point\":900},{\"rank\":22,\"id\":71,\"name\":\"B\",\"point\":800}]}"))
			{
				MenuMain menu = Open(game);
				Assert.True(menu.OpenRankingPartWindow());
				Assert.True(game.Run(() => menu.GetMenuNetQueCount() == 0, menu.Update));
				Assert.Contains("POST /" + path + " rankingType=1 paramType=3 paramValue=7 userId=7 sessionID=s1", game.Log);
				Assert.Equal(10, menu.RankAllList.Count);
				Assert.Equal(new[] { 21, 22, -1, -1 }, menu.RankAllList.GetRange(0, 4).ConvertAll(r => r.rank));
				Assert.Equal(new[] { "A", "B", "" }, menu.RankAllList.GetRange(0, 3).ConvertAll(r => r.name));
				Assert.Equal(new[] { 25, 3, 96, 20 }, new[] { menu.RankingRank, menu.RankingPageNum, menu.RankingTotalNum, menu.RankingTotalPageNum });
				Assert.False(menu.RankingNotAggrigateFlag);

				game.Reply(path, "{\"result\":0,\"pageNum\":1,\"rank\":-1,\"totalNum\":5,\"rankingList\":[{\"rank\":1,\"id\":60,\"name\":\"Z\"}]}");
				menu.BridgeParamRankingPartWindow(MenuData.eRankingType.FAME);
				Assert.True(game.Run(() => menu.GetMenuNetQueCount() == 0, menu.Update));
				Assert.Equal(-1, menu.RankingRank);
				Assert.Equal(21, menu.RankAllList[0].rank);
				Assert.Equal(20, menu.RankingTotalPageNum);

				game.Reply(path, "{\"result\":0,\"pageNum\":1,\"rank\":0,\"totalPageNum\":4,\"totalNum\":17}");
				menu.BridgeParamRankingPartWindow(MenuData.eRankingType.FAME);
				Assert.True(game.Run(() => menu.GetMenuNetQueCount() == 0, menu.Update));
				Assert.True(menu.RankingNotAggrigateFlag);
				Assert.Empty(menu.RankAllList);
				Assert.Equal(4, menu.RankingTotalPageNum);
			}
		}

		// A reply with an error code: codes the menu can carry on from (3, 20, 162 ...) go to the waiting
		// callback and mark the failed request; any other code fades out and logs the player out with it.
		[Theory]
		[InlineData(3, false)]
		[InlineData(20, false)]
		[InlineData(162, false)]
		[InlineData(5, true)]
		[InlineData(100, true)]
		public void ErrorReplyGoesToTheCallbackOrLogsOut(int code, bool logout)
		{
			using (MenuGame game = new MenuGame("gallia_sh/user/profile", "{\"result\":" + code + ",\"userName\":\"X\"}"))
			{
				MenuMain menu = Open(game);
				int got = 0;
				menu.SetCbNetRecvEvent(result => got = result);
				menu.ReqestProfileData();
				Assert.True(game.Run(() => got != 0 || Application.loadedLevelName == "Logout", menu.Update));
				Assert.Null(menu.ProfileData.userName);
				Assert.Equal(logout ? 0 : code, got);
				Assert.Equal(logout ? "Logout" : "Common", Application.loadedLevelName);
				if (!logout) Assert.Equal(eMenuNetParamType.PROFILE_GET, menu.ErrorCueueType);
			}
		}

		// The requests that carry lists (mark/delete/protect mail, send a new mail to several players,
		// release blocked players) send one field per value under the name of its slot, in the order of
		// the request's names.
		[Fact]
		public void ListRequestsSendEachValueUnderItsNameInOrder()
		{
			using (MenuGame game = new MenuGame("gallia_sh/mail/deleteProtect", "{\"result\":0}", "gallia_sh/mail/send", "{\"result\":0}",
				"gallia_sh/mail/releaseBlackList", "{\"result\":0}"))
			{
				MenuNetMain net = new MenuNetMain(game.Db);
				Assert.True(net.SendReq_SetMailStateList(1, new long[] { 501, 502 }, new short[] { 1, 0 }, new short[] { 1, 1 }, new short[] { 0, 1 }));
				Assert.True(net.SendReq_SendNewMailList(0, new[] { "Bob", "Carl" }, "subj", "body", 0));
				Assert.True(net.SendReq_ResetBlacklist(new[] { 9, 10 }));
				Assert.True(game.Run(() => net.GetQueCount() == 0, () => Pump(net)));
				string log = game.Log;
				Assert.Contains("POST /gallia_sh/mail/deleteProtect mailListType=1 userId=7 mailIdList=501 mailIdList=502 deleteFlgList=1 deleteFlgList=0 "
					+ "readFlgList=1 readFlgList=1 protectFlgList=0 protectFlgList=1 sessionID=s1" + Environment.NewLine, log);
				Assert.Contains("POST /gallia_sh/mail/send sendUserId=7 mailType=0 receiveUserNameList=Bob receiveUserNameList=Carl subject=subj body=body "
					+ "reportFlg=0 reportType=0 reportResult=0 allSendFlg=0 userId=7 sessionID=s1" + Environment.NewLine, log);
				Assert.Contains("POST /gallia_sh/mail/releaseBlackList userId=7 rejectUserIdList=9 rejectUserIdList=10 sessionID=s1" + Environment.NewLine, log);
			}
		}

		static void Pump(MenuNetMain net)
		{
			nsNetBase.ComNetBaseParam reply = null;
			bool done;
			net.Update();
			net.RecvDbAccessReq(ref reply, (eMenuNetParamType)net.GetCurrentCueType(), out done);
		}

		// The global menu: once the scene allows it, a tap on its tab slides it open and it asks for the
		// banners; a tap on a scene button (two columns of five, in scene order) fades out and waits for
		// the owner to change to that scene; the button of the scene shown just closes the menu.
		[Theory]
		[InlineData(450, 300, ComGMenu.eScene.DIVISION)]
		[InlineData(655, 148, ComGMenu.eScene.CARD_COMP)]
		[InlineData(450, 72, ComGMenu.eScene.BASE_CAMP)]
		public void GlobalMenuOpensByItsTabAndAButtonPicksTheScene(int x, int y, ComGMenu.eScene scene)
		{
			using (MenuGame game = new MenuGame("gallia_sh/system/getGlobalMenuList",
				"{\"result\":0,\"bannerList\":[{\"type1\":0,\"type1str\":\"News\",\"type2\":0,\"webAdr\":\"http://news.invalid\"}]}"))
			{
				game.OpenFeature(128);
				ComGMenu menu = GameObject.Find("CommonObject").GetComponent<ComGMenu>();
				menu.m_GuiSkin = ScriptableObject.CreateInstance<GUISkin>();
				menu.m_GuiSkin.customStyles = new GUIStyle[64];
				for (int i = 0; i < 64; i++) menu.m_GuiSkin.customStyles[i] = new GUIStyle();
				menu.SetUseSceneFlg(true, ComGMenu.eScene.BASE_CAMP);
				game.Run(() => false, null, 10);
				Engine.FeedTap(10, 480 - 240);
				Assert.True(game.Run(menu.GetMenuUseFlg));
				Assert.True(game.Run(() => game.Log.Contains("POST /gallia_sh/system/getGlobalMenuList userId=7 sessionID=s1")));
				game.Run(() => false, null, 20);
				Engine.FeedTap(x, 480 - y);
				Assert.True(game.Run(() => menu.ChkNextSceneWait() || !menu.GetMenuUseFlg()));
				Assert.Equal(scene, menu.GetNextScene());
				Assert.Equal(scene != ComGMenu.eScene.BASE_CAMP, menu.ChkNextSceneWait());
			}
		}

		// A second scene button pressed while the fade-out for the first runs leaves the chosen scene.
		[Fact]
		public void GlobalMenuKeepsTheSceneChosenFirst()
		{
			using (MenuGame game = new MenuGame("gallia_sh/system/getGlobalMenuList",
				"{\"result\":0,\"bannerList\":[{\"type1\":0,\"type1str\":\"News\",\"type2\":0,\"webAdr\":\"http://news.invalid\"}]}"))
			{
				game.OpenFeature(128);
				ComGMenu menu = GameObject.Find("CommonObject").GetComponent<ComGMenu>();
				menu.m_GuiSkin = ScriptableObject.CreateInstance<GUISkin>();
				menu.m_GuiSkin.customStyles = new GUIStyle[64];
				for (int i = 0; i < 64; i++) menu.m_GuiSkin.customStyles[i] = new GUIStyle();
				menu.SetUseSceneFlg(true, ComGMenu.eScene.BASE_CAMP);
				game.Run(() => false, null, 10);
				Engine.FeedTap(10, 480 - 240);
				Assert.True(game.Run(() => game.Log.Contains("POST /gallia_sh/system/getGlobalMenuList")));
				game.Run(() => false, null, 20);
				Engine.FeedTap(450, 480 - 300);
				game.Run(() => false, null, 2);
				Engine.FeedTap(655, 480 - 148);
				Assert.True(game.Run(menu.ChkNextSceneWait));
				Assert.Equal(ComGMenu.eScene.DIVISION, menu.GetNextScene());
			}
		}
	}
	// The menus run from the start as the player runs them (example/taps-*.txt), in the hub of world 2.
	[Collection("Engine")]
	public class MenuJobTests
	{
		// The global menu's tab opens it (it asks for its banners) and its division button opens the division.
		[Fact]
		public void GlobalMenuOpensFromTheHubAndOpensTheDivision()
		{
			JobRun run = JobRun.Run("example/taps-gmenu.txt", 950);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/system/getGlobalMenuList userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/division/getApplyJoin userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/division/getDivision divisionId=12 userId=200001", run.Server);
		}

		// Mail: the received list, one mail read (marked read), one protected, one deleted, a report's
		// attachment received, a reply written and sent.
		[Fact]
		public void MailListReadProtectDeleteAndAttachment()
		{
			JobRun run = JobRun.Run("example/taps-mail.txt", 1870);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/mail/getMailList userId=200001 mailListType=0 pageNum=1", run.Server);
			Assert.Contains("POST /gallia_sh/mail/getMailBody mailId=501 userId=200001", run.Server);
			Assert.Contains("mailIdList=501 deleteFlgList=0 readFlgList=1 protectFlgList=0", run.Server);
			Assert.Contains("mailIdList=502 deleteFlgList=0 readFlgList=1 protectFlgList=1", run.Server);
			Assert.Contains("mailIdList=501 deleteFlgList=1", run.Server);
			Assert.Contains("POST /gallia_sh/mail/getMailList userId=200001 mailListType=2 pageNum=1", run.Server);
			Assert.Contains("POST /gallia_sh/mail/getLoginReward userId=200001 battleId=77 forceFlg=0", run.Server);
			Assert.Contains("POST /gallia_sh/mail/send sendUserId=200001 mailType=1 receiveUserNameList=Bob subject=Re:Hello", run.Server);
		}

		// Mail re-edit: a sent mail's re-edit opens the editor with its address, subject and body, and
		// sends it again.
		[Fact]
		public void ASentMailIsReEditedAndSent()
		{
			JobRun run = JobRun.Run("example/taps-mail-reedit.txt", 1400);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/mail/getSendMailList userId=200001 pageNum=1", run.Server);
			Assert.Contains("POST /gallia_sh/mail/getMailBody mailId=601 userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/mail/send sendUserId=200001 mailType=1 receiveUserNameList=Bob subject=Orders body=See you at the front.", run.Server);
		}

		// A sent mail whose recipient list is null (the third of the sent list): the list and the mail open.
		[Fact]
		public void ASentMailWithNoRecipientListOpens()
		{
			JobRun run = JobRun.Run("example/taps-mail-sent.txt", 1150);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/mail/getMailBody mailId=603 userId=200001", run.Server);
		}

		// Profile: the player's profile and titles; the deck's openness set to all is saved with the
		// battle record button, which opens the old titles.
		[Fact]
		public void ProfileSavesTheDeckOpennessAndOpensTheOldTitles()
		{
			JobRun run = JobRun.Run("example/taps-profile.txt", 1150);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_sh/user/titles targetId=200001 userId=200001", run.Server);
			Assert.Contains("POST /gallia_sh/user/editProfile userId=200001 profile= deckOpenStatus=2", run.Server);
			Assert.Contains("POST /gallia_sh/user/oldTitles targetId=200001 userId=200001", run.Server);
		}

		// Ranking: the player's page; the sort dialog's second row asks for the division ranking; top 10.
		[Fact]
		public void RankingSortDialogAndTopTen()
		{
			JobRun run = JobRun.Run("example/taps-ranking.txt", 1150);
			Assert.DoesNotContain("[Exception]", run.Game);
			Assert.Contains("POST /gallia_bt/ranking/getRanking rankingType=1 paramType=3 paramValue=200001", run.Server);
			Assert.Contains("POST /gallia_bt/ranking/getDivisionRanking paramType=3 paramValue=200001", run.Server);
			Assert.Contains("POST /gallia_bt/ranking/getDivisionRanking paramType=1 paramValue=1", run.Server);
		}

		// Options: the facility names and the sound bar change the options (no request is sent), which
		// reach the data folder's file at the end of the run; the return goes back to the hub. A second
		// run on that folder opens the options with the names off, so the same button turns them on.
		[Fact]
		public void OptionsAreKeptForTheNextRun()
		{
			string data = Path.Combine(Path.GetTempPath(), "job-test-" + Guid.NewGuid().ToString("N"));
			string prefs = Path.Combine(data, "persistent", "playerprefs.json");
			JobRun run = JobRun.RunIn(data, "example/taps-options.txt", 1150);
			Assert.Equal("Stronghold", run.Scenes[run.Scenes.Count - 1]);
			Assert.Contains("\"m_SeVol\":\"0\"", File.ReadAllText(prefs));
			Assert.Contains("\"m_FaciNameOn\":\"0\"", File.ReadAllText(prefs));
			run = JobRun.RunIn(data, "example/taps-options.txt", 1150);
			Assert.Contains("\"m_FaciNameOn\":\"1\"", File.ReadAllText(prefs));
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
