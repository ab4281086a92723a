using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using nsStronghold;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The hub as the game runs it: the objects the Initialize scene leaves (common services, 2D camera,
	// asset bundle manager), then the Stronghold scene (StrongholdScene + DbAccess) against the server
	// stand-in. The hub's art bundles are not in the data folder, so it stays at its bundle load, where
	// its Update keeps pumping its StrongholdRecv: every reply goes through the hub's own handler.
	internal sealed class StrongholdHub : IDisposable
	{
		public static readonly Assembly Game = typeof(StrongholdScene).Assembly;
		// What the hub asks for in Awake, answered with empty lists unless a test gives its own reply.
		static readonly string[] AwakeReplies = {
			"gallia_sh/system/getValuePack", "{\"result\":0,\"facilityInfoList\":[]}",
			"gallia_sh/supply/productImageList", "{\"result\":0}",
			"gallia_sh/personalCard/getCardPackList", "{\"result\":0,\"groupList\":[]}",
			"gallia_sh/personalCard/getCardPackGiftInfo", "{\"result\":0}",
			"gallia_sh/storymission/getStorymissionList", "{\"result\":0}",
		};
		readonly GameServer.Server mServer;
		readonly StringWriter mLog = new StringWriter();
		readonly string mDir = Path.Combine(Path.GetTempPath(), "stronghold-test-" + Guid.NewGuid().ToString("N"));
		readonly string mOldUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		public readonly List<string> EngineLog = new List<string>();
		readonly int mCardNum;

		// replies: path, json, path, json ...
		public StrongholdHub(params string[] replies)
		{
			Dictionary<string, string> files = new Dictionary<string, string>();
			for (int i = 0; i < AwakeReplies.Length; i += 2) files[AwakeReplies[i]] = AwakeReplies[i + 1];
			for (int i = 0; i < replies.Length; i += 2) files[replies[i]] = replies[i + 1];
			foreach (KeyValuePair<string, string> f in files)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(mDir, f.Key)));
				File.WriteAllText(Path.Combine(mDir, f.Key + ".json"), f.Value);
			}
			mServer = TestServer.Start(mDir, mLog);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", mServer.Prefix);

			Engine.Reset();
			Engine.SetScreenSize(800, 480);
			Engine.OnLog = line => { lock (EngineLog) EngineLog.Add(line); };
			Engine.MissingResource = Prefab;
			new StrongholdNetMain(null).InitCue();	// requests left by an earlier test must not hold the shared send order
			StrongholdScene.Reset();
			Static("HttpAdrData", "SetWorldUrl", "world.invalid");
			Static("nsCommon.ComUser", "ComUserSetSessionId", "s1");
			Static("nsCommon.ComUser", "ComUserSetUserId", 7);
			Static("nsCommon.ComUser", "ComUserSetStrongholdId", 3);
			Static("nsCommon.ComUser", "ComUserSetSeasonOffFlg", false);
			mCardNum = (int)Static("nsCommon.ComUser", "ComUserGetCardNum");
			// the asset list as StartUp leaves it, naming the two bundles the hub waits for
			nsAssetBundle.AssetBundleDef.m_DataTbl = new int[(int)nsAssetBundle.AssetBundleDef.eDataTbl.IMPORT_DATA + 1];
			nsAssetBundle.AssetBundleDef.m_DataTbl[(int)nsAssetBundle.AssetBundleDef.eDataTbl.GACHA_PNG] = 1;
			nsAssetBundle.AssetBundleDef.m_VerChkTbl1 = new int[nsAssetBundle.AssetBundleDef.VER_CHK_NUM + 1];
			for (int i = 0; i <= nsAssetBundle.AssetBundleDef.VER_CHK_NUM; i++) nsAssetBundle.AssetBundleDef.m_VerChkTbl1[i] = 2;
			nsAssetBundle.AssetBundleDef.m_VerNoTbl1 = new int[nsAssetBundle.AssetBundleDef.VER_CHK_NUM];
			nsAssetBundle.AssetBundleDef.m_CommonTbl = new bool[nsAssetBundle.AssetBundleDef.VER_CHK_NUM];
			nsCommon.ComAssetBundle.m_Import.m_NameTbl = new string[,] { { "cmp", "cmp" }, { "gacha", "gacha" } };

			Engine.RegisterScene("Common", () =>
			{
				GameObject common = Obj("CommonObject", typeof(DbAccess), typeof(TouchInput), typeof(ComGMenu), typeof(UnityResources),
					typeof(FontObject), typeof(MainController), typeof(HGLPluginController), typeof(ComUpdate));
				Obj("SysSoundObject").transform.parent = common.transform;
				FontObject font = common.GetComponent<FontObject>();
				font.m_FontSize00 = font.m_FontSize01 = 20;
				font.m_FontPrefab = Engine.CreatePrefab("FontPrefab");
				font.m_FontPrefab.AddComponent<GUIText>();
				Obj("Camera2D", typeof(Camera), typeof(Camera2D), typeof(GUIFader), typeof(GUIBlackBorder)).tag = "MainCamera";
				Obj("AssetBundleManager", typeof(AssetBundleManager));
				Obj("HspPlugin", typeof(HSPUnityPluginController));
			});
			Engine.RegisterScene("Stronghold", () => Obj("StrongholdScene", typeof(StrongholdScene), typeof(DbAccess)));
			Engine.RegisterScene("Logout", () => Obj("LogoutScene"));
			Engine.LoadScene("Common");
			Engine.RunFrame();
			Engine.LoadScene("Stronghold");
		}

		public string Log { get { lock (mLog) return mLog.ToString(); } }

		// What the screens find once the game has come this far: the message table StartUp fetched (every
		// message blank here), the dialog prefabs the title loaded and the sound the hub's OnAwake makes.
		public void OpenHubParts()
		{
			int count = 0;
			foreach (int id in Enum.GetValues(typeof(nsMsgEnum.MsgEnumData.eMsgNum))) count = Math.Max(count, id + 1);
			byte[] table = new byte[8 + count * 44];
			BitConverter.GetBytes(count).CopyTo(table, 0);
			BitConverter.GetBytes(8).CopyTo(table, 4);
			File.WriteAllBytes(Path.Combine(mDir, "MessageData.bytes"), table);
			WWW www = new WWW(mServer.Prefix + "MessageData.bytes");
			for (int i = 0; i < 400 && !www.isDone; i++) Thread.Sleep(5);
			Game.GetType("nsCommon.ComLoad").GetField("m_WwwMessageData").SetValue(null, www);
			((MessageLoader)Static("nsCommon.Common", "GetMessageLoader")).Load(nsResource.MessageResources.eType.MSG_DATA_TEST);
			MenuDialog_Base.Load();
			MenuDialog_Base.Result = MenuDialog_Base.eResult.CLOSE;	// no dialog open (an earlier test's went with its scene)
			StrongholdSound sound = new StrongholdSound();
			sound.Load();
			ComStronghold.Sound = sound;
			ComStronghold.ItemDialog = new StrongholdItemDialog();
			ComStronghold.Tutorial = new StrongholdTutorial(new StrongholdLand());
		}

		// Runs frames until the condition holds (at most max frames); each frame leaves the local HTTP reply a little time.
		public bool Run(Func<bool> until, int max = 300)
		{
			for (int i = 0; i < max; i++)
			{
				if (until()) return true;
				Engine.RunFrame();
				Thread.Sleep(2);
			}
			return until();
		}

		// Runs until the hub's queue is empty again (all replies handled).
		public bool RunQueue() { Engine.RunFrame(); return Run(() => ComStronghold.NetMain.GetQueCount() == 0); }

		public static int Count(string text, string part)
		{
			int n = 0;
			for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1)) n++;
			return n;
		}

		public static object Static(string type, string method, params object[] args)
		{
			return Game.GetType(type).GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
		}

		// The masters named "type.field" as Initialize loads them: blank records where none is loaded.
		public static void BlankMasters(params string[] tables)
		{
			foreach (string table in tables)
			{
				FieldInfo master = Game.GetType(table.Substring(0, table.LastIndexOf('.'))).GetField(table.Substring(table.LastIndexOf('.') + 1));
				Array records = (Array)master.GetValue(null);
				if (records == null || records.Length < 8) master.SetValue(null, records = Array.CreateInstance(master.FieldType.GetElementType(), 8));
				for (int i = 0; i < 8; i++)
					if (records.GetValue(i) == null) records.SetValue(Activator.CreateInstance(master.FieldType.GetElementType()), i);
			}
		}

		// The art is missing: an image or sound path gives a blank one, a prefab path (ScriptObject/.../preMenuDialogCommon)
		// a prefab carrying the component it is named after.
		static UnityEngine.Object Prefab(string path)
		{
			if (path.StartsWith("2D/GUITexture/")) return new Texture2D(4, 4);
			if (path.StartsWith("Sounds/")) return new AudioClip();
			string name = Path.GetFileName(path);
			Type type = name == "preCharge" ? typeof(StrongholdCharge) : name == "preMenuDialogAreaSelect" ? typeof(StrongholdSelectDialogWindow)
				: Game.GetType(name.StartsWith("pre") ? name.Substring(3) : name);
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
			GameObject prefab = Engine.CreatePrefab(name);
			Blank(prefab.AddComponent(type));
			return prefab;
		}

		// The art fields a scene or prefab sets on a component: blank textures, fonts, styles and skins.
		static void Blank(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(4, 4));
				else if (f.FieldType == typeof(Font)) f.SetValue(c, new Font());
				else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				else if (f.FieldType == typeof(GUISkin))
				{
					GUISkin skin = ScriptableObject.CreateInstance<GUISkin>();
					skin.font = new Font();
					skin.customStyles = new GUIStyle[64];
					for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle();
					f.SetValue(c, skin);
				}
			}
		}

		static GameObject Obj(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (Type t in components) Blank(go.AddComponent(t));
			return go;
		}

		public void Dispose()
		{
			mServer.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", mOldUrl);
			Static("nsCommon.ComUser", "ComUserSetCardNum", mCardNum);	// other parts' tests read the card count
			try { Directory.Delete(mDir, true); } catch (IOException) { }
		}
	}

	public class StrongholdBTests
	{
		// The hub's load: Awake asks for the value pack, item images, card packs and gifts (with the
		// user and session), and the hub's handler stores each reply.
		[Fact]
		public void HubLoadSendsItsStartRequestsAndStoresTheReplies()
		{
			using (StrongholdHub hub = new StrongholdHub(
				"gallia_sh/system/getValuePack", "{\"result\":0,\"systemMaxCard\":300,\"systemMaxItem\":99,\"systemMaxTicket\":999,\"systemMaxQueue\":4,\"systemMaxQuest\":5,\"systemIlustRare\":3,"
					+ "\"facilityInfoList\":[{\"type\":7,\"level\":1,\"wood\":10,\"steel\":20,\"ragnite\":30,\"ducat\":40,\"duration\":50,\"maxLevel\":9,\"maxNumber\":1}]}",
				"gallia_sh/personalCard/getCardPackList", "{\"result\":0,\"groupList\":[{\"id\":1,\"tab\":0,\"cardPackList\":[{\"id\":12,\"name\":\"p\",\"cardNumber\":5}]}]}",
				"gallia_sh/personalCard/getCardPackGiftInfo", "{\"result\":0,\"giftList\":[{\"id\":21}]}"))
			{
				Assert.True(hub.Run(() => ComStronghold.CardPackGiftList != null));
				string log = hub.Log;
				Assert.Contains("POST /gallia_sh/system/getValuePack userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/supply/productImageList userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/personalCard/getCardPackList userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/personalCard/getCardPackGiftInfo userId=7 sessionID=s1", log);
				Assert.Equal(4, ComStronghold.SystemMax.systemMaxQueue);
				Assert.Equal(3, ComStronghold.SystemIlustRare);
				ParamFacility shop = FacilityData.GetParamFacility(eFacilityType.FACILITY_SHOP);
				Assert.Equal(new[] { 10, 20, 30, 40, 50, 9 }, new[] { shop.mResource.mWood, shop.mResource.mSteel, shop.mResource.mRagnite, shop.mDucat, shop.mConstructionTime, shop.mLevelMax });
				Assert.Equal(12, ComStronghold.GetCardPack(12).id);
				Assert.Equal(21, ComStronghold.CardPackGiftList[0].id);
			}
		}

		const string FacilityInfo = "gallia_sh/system/getValuePack";
		const string FacilityInfoReply = "{\"result\":0,\"facilityInfoList\":[{\"type\":1,\"maxLevel\":20,\"maxNumber\":1},{\"type\":6,\"maxLevel\":20,\"maxNumber\":1}]}";

		// The land and the construction queue: the facility list places each facility on the 8x8 land
		// (1-based server cells, rotation swaps the footprint), the under-construction list fills the
		// queue, and once the queued build's end time has passed the hub asks for everything again.
		[Fact]
		public void FacilityListFillsTheLandAndAFinishedBuildRefreshesTheHub()
		{
			using (StrongholdHub hub = new StrongholdHub(FacilityInfo, FacilityInfoReply,
				"gallia_sh/stronghold/facilityList", "{\"result\":0,\"facilityList\":[{\"id\":100,\"type\":1,\"level\":3,\"positionX\":1,\"positionY\":1,\"rotation\":0},"
					+ "{\"id\":101,\"type\":6,\"level\":1,\"positionX\":4,\"positionY\":2,\"rotation\":1}]}",
				"gallia_sh/stronghold/underConstList", "{\"result\":0,\"currentTimeStamp\":1000,\"facilityList\":[{\"id\":101,\"type\":6,\"level\":2,\"startTime\":990,\"endTime\":1002}]}",
				"gallia_sh/stronghold/resourceInfo", "{\"result\":0}",
				"gallia_sh/quest/getQuestList", "{\"result\":0,\"normalQuestList\":[]}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.NetMain.SendNetFacilityList();
				ComStronghold.NetMain.SendNetUnderConstList();
				Assert.True(hub.RunQueue());
				Assert.Contains("POST /gallia_sh/stronghold/facilityList strongholdId=3 userId=7 sessionID=s1", hub.Log);
				Assert.Contains("POST /gallia_sh/stronghold/underConstList strongholdId=3 userId=7 sessionID=s1", hub.Log);
				int[,] land = ComStronghold.Land;
				Assert.Equal(new[] { 1, 257, 257, 0 }, new[] { land[0, 0], land[0, 1], land[1, 1], land[0, 2] });
				// the warehouse (2x3) turned: 3 wide, 2 high from cell (3,1)
				Assert.Equal(new[] { 6, 262, 262, 0, 0 }, new[] { land[1, 3], land[1, 5], land[2, 5], land[1, 6], land[3, 3] });
				Assert.Equal(2, ComStronghold.FacilityCount);
				Assert.Equal(2, ComStronghold.GetFacility(101).ConstructionLevel);
				Assert.Equal(1, ComStronghold.ConstructionQueCount);
				Assert.False(ComStronghold.AbleConstructionLand(new Point(1, 0), new Point(1, 2), 0));
				Assert.True(ComStronghold.AbleConstructionLand(new Point(6, 0), new Point(1, 2), 1));
				Assert.False(ComStronghold.AbleConstructionLand(new Point(7, 0), new Point(1, 2), 1));
				Assert.DoesNotContain("getQuestList", hub.Log);
				Assert.True(hub.Run(() => hub.Log.Contains("POST /gallia_sh/quest/getQuestList userId=7 sessionID=s1"), 200));
			}
		}

		// The card pool: the pool screen's controller asks for the pool count and list, builds its cards
		// from the list, sends a move of the chosen cards (one cardIdList field each) and, once the move
		// is answered, reads the pool again.
		[Fact]
		public void PoolListBuildsTheCardsAndAMoveSendsEachCardThenReloads()
		{
			using (StrongholdHub hub = new StrongholdHub(
				"gallia_sh/personalCard/count", "{\"result\":0,\"param00\":10,\"poolCount\":2,\"poolCapacity\":50}",
				"gallia_sh/personalCard/poolCount", "{\"result\":0,\"count\":2,\"capacity\":50}",
				"gallia_sh/personalCard/poolCardList", "{\"result\":0,\"tCardDtoList\":[{\"tCardId\":901,\"mCardId\":5,\"cardBranchRank\":1,\"cardGardFlg\":1},"
					+ "{\"tCardId\":902,\"mCardId\":6,\"cardBranchRank\":1}]}",
				"gallia_sh/personalCard/moveCard", "{\"result\":0}"))
			{
				Assert.True(hub.RunQueue());
				StrongholdHub.BlankMasters("nsCommon.Param2Common.m_Card", "nsCommon.Param2Common.m_Unit");
				StrongholdPoolCardCtrl pool = new StrongholdPoolCardCtrl();
				pool.Start();
				Assert.True(hub.Run(() => { pool.Update(); return pool.CardList != null; }));
				Assert.Equal(new long[] { 901, 902 }, pool.CardList.ConvertAll(c => c.Owner2Card.GetId()));
				Assert.True(pool.CardList[0].IsLock);
				Assert.Equal(0, pool.CardList[0].Owner2Card.GetParam(11));	// branch rank is kept one lower
				Assert.Equal(50, ComStronghold.PoolNum.capacity);
				Assert.True(pool.SendTakeOutCard(new List<long> { 901, 902 }));
				Assert.True(hub.Run(() => { pool.Update(); return StrongholdHub.Count(hub.Log, "/poolCardList ") == 2; }));
				Assert.Contains("POST /gallia_sh/personalCard/moveCard userId=7 cardIdList=901 cardIdList=902 sessionID=s1", hub.Log);
				Assert.Contains("POST /gallia_sh/personalCard/count userId=7 sessionID=s1", hub.Log);
			}
		}

		// The pool list's base plays frame 28, 38 or 33 as both, one or neither of the promo and UR
		// progress flags are open; the card-limit button, added last on the base, rests on the last of
		// the four labels after that frame.
		[Theory]
		[InlineData(0x30, 32)]
		[InlineData(0, 37)]
		public void PoolListCardLimitButtonKeepsTheBaseLayout(int prog, int rest)
		{
			using (StrongholdHub hub = new StrongholdHub())
			{
				Assert.True(hub.RunQueue());
				FieldInfo open = StrongholdHub.Game.GetType("nsCommon.Common").GetField("m_ProgOpenNo");
				int old = (int)open.GetValue(null);
				open.SetValue(null, prog);
				try
				{
					FlashUI fla = (FlashUI)StrongholdHub.Static("nsCommon.Common", "RefFlashUI");
					int shopBase = fla.SetData(1, nsGATSHA.gatsha_anm_data.AnmList, 162, false);
					new StrongholdPoolList().Start(shopBase, new StrongholdPoolCardCtrl());
					Assert.Equal(rest, fla.GetEndLabel(shopBase));
				}
				finally { open.SetValue(null, old); }
			}
		}

		// The facility screen: opened on a facility over its black overlay, its level-up button asks for
		// the upgrade of that facility and the hub refresh behind it.
		[Fact]
		public void FacilityScreenLevelUpSendsTheUpgradeAndTheRefresh()
		{
			using (StrongholdHub hub = new StrongholdHub(FacilityInfo, FacilityInfoReply,
				"gallia_sh/stronghold/facilityList", "{\"result\":0,\"facilityList\":[{\"id\":100,\"type\":1,\"level\":3,\"positionX\":1,\"positionY\":1}]}",
				"gallia_sh/stronghold/upgradeFacility", "{\"result\":0,\"type\":1,\"level\":4}",
				"gallia_sh/stronghold/resourceInfo", "{\"result\":0}",
				"gallia_sh/stronghold/underConstList", "{\"result\":0,\"currentTimeStamp\":1000,\"facilityList\":[{\"id\":100,\"type\":1,\"level\":4,\"endTime\":5000}]}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.NetMain.SendNetFacilityList();
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				FlashUI fla = (FlashUI)StrongholdHub.Static("nsCommon.Common", "RefFlashUI");
				Func<int> blacks = () => { int n = 0; for (int i = 1; i < fla.GetDispMax(); i++) if (fla.GetPackTexId(i) == 147 && fla.GetDrawFlag(i)) n++; return n; };
				int shown = blacks();
				StrongholdFacilityDefault screen = new StrongholdFacilityDefault();
				screen.OpenUI(ComStronghold.GetFacility(100));
				Assert.Equal(shown + 1, blacks());	// the black overlay (common pack 147) dims the hub behind the screen
				screen.OnLvupButton();
				Assert.Equal(StrongholdFacilityBase.eNextUISequence.UISEQUENCE_MAIN, screen.NextUISequence);
				Assert.True(hub.RunQueue());
				string log = hub.Log;
				Assert.Contains("POST /gallia_sh/stronghold/upgradeFacility facilityId=100 userId=7 sessionID=s1", log);
				Assert.True(log.IndexOf("/upgradeFacility") < log.IndexOf("/resourceInfo") && log.IndexOf("/resourceInfo") < log.IndexOf("/underConstList"));
				Assert.Equal(4, ComStronghold.GetFacility(100).ConstructionLevel);
				Assert.True(ComStronghold.IsUnderConstruction(100));
			}
		}

		// The resource line and the ammo/fuel gauges: the resource reply sets the stock, its growth per
		// hour (capped at the warehouse capacity) and the ammo refill (the time to full plus a 10 s delay,
		// one unit per ammoInc seconds); fuel without a refill time shows the stored value.
		[Fact]
		public void ResourceReplyDrivesTheResourceLineAndTheGauges()
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/stronghold/resourceInfo", "{\"result\":0,\"wood\":100,\"woodInc\":10800,\"maxWood\":102,"
				+ "\"steel\":50,\"maxSteel\":500,\"ragnite\":7,\"maxRagnite\":9,\"ammo\":2,\"maxAmmo\":10,\"ammoInc\":2,\"ammoFullTime\":5,\"chanceAmmo\":4,\"maxChanceAmmo\":6}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.NetMain.SendNetResourceInfo();
				Assert.True(hub.RunQueue());
				Assert.Contains("POST /gallia_sh/stronghold/resourceInfo strongholdId=3 userId=7 sessionID=s1", hub.Log);
				Assert.Equal(100, ComStronghold.GetCurrentResource().mWood);
				Assert.Equal(2, ComStronghold.GetAmmoCurrent());	// 15 s to full: 10 - ceil(15 / 2)
				Assert.Equal(4, ComStronghold.GetFuelCurrent());
				hub.Run(() => false, 60);
				Assert.Equal(new[] { 102, 50, 7 }, new[] { ComStronghold.GetCurrentResource().mWood, ComStronghold.GetCurrentResource().mSteel, ComStronghold.GetCurrentResource().mRagnite });
				Assert.Equal(3, ComStronghold.GetAmmoCurrent());	// 2 s later: 10 - ceil(13 / 2)
				Assert.False(ComStronghold.SubResource(new ParamResource(0, 0, 8)));
				Assert.True(ComStronghold.SubResource(new ParamResource(2, 0, 7)));
				Assert.Equal(new[] { 100, 0 }, new[] { ComStronghold.GetCurrentResource().mWood, ComStronghold.GetCurrentResource().mRagnite });
			}
		}

		// The arena list: ended and counted arenas are not joined ones; an arena the player is in can
		// always be opened, another only while the join limit is not reached.
		[Fact]
		public void ArenaListCountsJoinedArenasAgainstTheLimit()
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/arena/getArenaList", "{\"result\":0,\"maxArenaJoinNum\":2,\"arenaList\":["
				+ "{\"arenaId\":1,\"arenaStatus\":2,\"arenaUserInfo\":{\"joinFlag\":1}},{\"arenaId\":2,\"arenaStatus\":9,\"arenaUserInfo\":{\"joinFlag\":1}},"
				+ "{\"arenaId\":3,\"arenaStatus\":10,\"arenaUserInfo\":{\"joinFlag\":1}},{\"arenaId\":4,\"arenaStatus\":1,\"arenaUserInfo\":{\"joinFlag\":0}}]}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.NetMain.SendNetArenaList();
				Assert.True(hub.RunQueue());
				Assert.Contains("POST /gallia_sh/arena/getArenaList userId=7 sessionID=s1", hub.Log);
				Assert.Equal(2, ComArena.ArenaJoinNum);
				Assert.Equal(1, ComArena.getJoinArenaNum());
				Assert.True(ComArena.isJoinArena(1));
				Assert.True(ComArena.isJoinArena(4));
				ComArena.ArenaJoinNum = 1;
				Assert.True(ComArena.isJoinArena(1));
				Assert.False(ComArena.isJoinArena(4));
			}
		}

		// Events: the current events (a bit set of kinds) ask for the details of each battle, card pack or
		// power event, not of a huge-boss one; the event dialog shows each event with images once.
		[Fact]
		public void CurrentEventsAskForTheirDetailsAndShowTheirDialogOnce()
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/system/getCurrentEvent", "{\"result\":0,\"eventList\":["
				+ "{\"eventType\":4,\"eventId\":11,\"imageList\":[{\"imageURL\":\"a\"}]},{\"eventType\":8,\"eventId\":12,\"imageList\":[{\"imageURL\":\"b\"}]},"
				+ "{\"eventType\":6,\"eventId\":13},{\"eventType\":1,\"eventId\":14,\"imageList\":[{\"imageURL\":\"c\"}]}]}",
				"gallia_bt/battle/eventDetail", "{\"result\":0}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.NetMain.SendNetCurrentEvent();
				Assert.True(hub.RunQueue());
				string log = hub.Log;
				Assert.Contains("POST /gallia_sh/system/getCurrentEvent userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_bt/battle/eventDetail userId=7 eventId=11 sessionID=s1", log);
				Assert.Contains("eventId=13 ", log);
				Assert.Contains("eventId=14 ", log);
				Assert.DoesNotContain("eventId=12 ", log);
				Assert.True(ComStronghold.IsEventCardPack() && ComStronghold.IsEventBattle() && ComStronghold.IsEventHugeBossBattle());
				List<int> shown = new List<int>();
				while (ComStronghold.CheckEventDialog() && shown.Count < 5) shown.Add(ComStronghold.GetEventDialogInfo().eventId);
				Assert.Equal(new[] { 11, 12, 14 }, shown);
			}
		}

		// Result codes: a code the hub reports (327) is kept in RecvResult and drops the requests queued
		// behind it; 198 keeps them; any other code logs out.
		[Theory]
		[InlineData(327, false, false)]
		[InlineData(198, true, false)]
		[InlineData(500, false, true)]
		public void AnErrorResultDropsTheQueueOrLogsOut(int code, bool nextSent, bool logout)
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/mail/getUnreadMailNum", "{\"result\":" + code + "}",
				"gallia_sh/user/getGP", "{\"result\":0,\"gp\":5}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.NetMain.SendNetUnreadMailNum();
				ComStronghold.NetMain.SendNetGetGp();
				hub.Run(() => Application.loadedLevelName == "Logout", 60);
				Assert.Equal(nextSent ? 0 : code, ComStronghold.RecvResult);	// a reply that follows sets it again
				Assert.Equal(nextSent, hub.Log.Contains("/gallia_sh/user/getGP"));
				Assert.Equal(logout, Application.loadedLevelName == "Logout");
			}
		}
	}

	// The hub's land and card pool jobs, run from the start as the player runs them (their taps files).
	[Collection("Engine")]
	public class StrongholdBJobTests
	{
		// example/taps-land.txt: the countdown of the training room under construction runs out and the
		// lists are fetched again; the ammo depot is upgraded and removed, the signal room stored in the
		// container, and a facility built on a free cell.
		[Fact]
		public void LandUpgradesRemovesStoresAndBuilds()
		{
			JobRun run = JobRun.Run("example/taps-land.txt", 2420);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			int upgrade = run.Server.IndexOf("POST /gallia_sh/stronghold/upgradeFacility facilityId=3 ");
			Assert.True(upgrade > 0);
			// the countdown's refresh, before any action: the opening quest list and a second one
			int quest = run.Server.IndexOf("POST /gallia_sh/quest/getQuestList ");
			Assert.InRange(run.Server.IndexOf("POST /gallia_sh/quest/getQuestList ", quest + 1), quest + 1, upgrade);
			Assert.Contains("POST /gallia_sh/stronghold/removeFacility facilityId=3 ", run.Server);
			Assert.Contains("POST /gallia_sh/container/storageFacility containerId=5 facilityId=4 ", run.Server);
			Assert.Contains("POST /gallia_sh/stronghold/buildFacility strongholdId=300001 type=2 positionX=5 positionY=5 rotation=0 ", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-card-pool.txt: the card shop's stock button opens the pool, which fetches its
		// count and cards; one checked card is taken out.
		[Fact]
		public void CardPoolListsTheCardsAndTakesOneOut()
		{
			JobRun run = JobRun.Run("example/taps-card-pool.txt", 1340);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /gallia_sh/personalCard/poolCardList userId=200001 ", run.Server);
			Assert.Contains("POST /gallia_sh/personalCard/moveCard userId=200001 cardIdList=2002 ", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-card-detail.txt: a card's bar opens its page, the card its detail; the detail's
		// lock and sell send the changed lock and then the sale, and the pool is fetched again.
		[Fact]
		public void CardPoolDetailLocksOneCardAndSellsAnother()
		{
			JobRun run = JobRun.Run("example/taps-card-detail.txt", 1420);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			int sell = run.Server.IndexOf("POST /gallia_sh/personalCard/deleteCard userId=200001 cardIdList=2001 ");
			Assert.InRange(run.Server.IndexOf("POST /gallia_sh/personalCard/gardCardList userId=200001 cardIdList=2002 gardFlgList=1 "), 0, sell);
			Assert.True(run.Server.IndexOf("POST /gallia_sh/personalCard/poolCardList ", sell) > sell);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-events.txt: world 4's hub opens the event dialog of each of the two events of
		// getValuePack, one after the other, each with its last image; each is closed.
		[Fact]
		public void EventDialogsOpenWithTheEventsImages()
		{
			JobRun run = JobRun.Run("example/taps-events.txt", 860);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /world4/gallia_sh/system/getValuePack userId=200001 ", run.Server);
			int first = run.Server.IndexOf("GET /world4/event/page2.png");
			Assert.True(first > 0);
			Assert.True(run.Server.IndexOf("GET /world4/event/page1.png") > first);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-report.txt: the report window's button (shown while the queue holds work) opens
		// the build-time item select dialog; its held item is used and the queue fetched again.
		[Fact]
		public void ReportWindowButtonUsesABuildTimeItem()
		{
			JobRun run = JobRun.Run("example/taps-report.txt", 1100);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			int use = run.Server.IndexOf("POST /world4/gallia_sh/item/useItem userId=200001 itemId=14 ");
			Assert.True(use > 0);
			Assert.True(run.Server.IndexOf("POST /world4/gallia_sh/stronghold/underConstList ", use) > use);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-warning.txt, on the phone (its version line holds the progress bit 262144): the
		// hub's huge boss notice has warningFlag 1, so the return from a battle opens the warning, not
		// the world map; once played it opens the quests, whose return button goes back to the hub.
		[Fact]
		public void HugeBossWarningOpensOnTheReturnFromABattle()
		{
			JobRun run = JobRun.RunOnPhone("example/taps-warning.txt", 2330);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Battle2NetMatching", "Battle", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /gallia_sh/hugeBoss/getHugeBossAppearNotice ", run.Server);
			int rise = run.Server.IndexOf("POST /gallia_bt/battle/getChanceBattleRise ");
			Assert.True(run.Server.IndexOf("POST /gallia_bt/battle/getChanceBattleList ", rise) > rise);
			Assert.Equal(-1, run.Server.IndexOf("POST /gallia_bt/area/getAreaList ", rise));
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-options.txt with the sound effects bar dragged past its right end: the volume
		// stops at 100.
		[Fact]
		public void OptionsSoundBarDraggedPastItsEndKeepsTheFullVolume()
		{
			string taps = Path.Combine(Path.GetTempPath(), "taps-options-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(taps, File.ReadAllText(Path.Combine(JobRun.Root(), "example", "taps-options.txt")).Replace("1050 58 10", "1050 drag 58 10 700 10 5"));
			string data = Path.Combine(Path.GetTempPath(), "job-test-" + Guid.NewGuid().ToString("N"));
			JobRun run = JobRun.RunIn(data, taps, 1150);
			Assert.Contains("\"m_SeVol\":\"100\"", File.ReadAllText(Path.Combine(data, "persistent", "playerprefs.json")));
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
