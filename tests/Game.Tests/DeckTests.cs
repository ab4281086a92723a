/*
 * Sets up, for each deck and battle test, the static game state that the start would leave and a
 * test server that answers from JSON files, then drives the deck manager's screen and network
 * classes against it; three further classes replay tap scripts through the whole game.
 * DeckBattleEnv's constructor builds the state, Serve writes the replies and points
 * GAME_SERVER_URL at the server so WWW sends there, Run pumps ComNetMain, a step and one engine
 * frame until a condition holds, and Dispose stops the server and restores the environment
 * variables, the log hook and the BGM option. Tests reach internal and private members through S
 * and I, and those that change shared static tables put them back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using nsCommon;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// What the game's start leaves behind for the deck and battle screens (user and session, world address, 2D UI,
	// parameter tables sized for 32 cards, dialogs and messages, the common services of ComUpdate's Awake), and the
	// server stand-in on a free loopback port with a temp data folder. Shared by DeckTests and BattleTests.
	public abstract class DeckBattleEnv : IDisposable
	{
		/// <summary>
		/// The game's assembly, in which S and the constructor's resource hook look up types by
		/// name.
		/// </summary>
		protected static readonly Assembly G = typeof(DeckManagerScene).Assembly;
		/// <summary>
		/// Every member of any access, static or instance.
		/// </summary>
		protected const BindingFlags All = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		protected GameServer.Server m_Server;
		readonly StringWriter m_Log = new StringWriter();
		/// <summary>
		/// A new folder per test, holding the reply files and the engine data; Dispose deletes it.
		/// </summary>
		readonly string m_Dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Saved so Dispose can put back both variables the tests overwrite.
		/// </summary>
		readonly string m_OldUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL"), m_OldData = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
		protected DbAccess m_Db;
		readonly Action<string> m_OldLog = Engine.OnLog;
		/// <summary>
		/// Read in the field initialiser, which runs before the constructor switches the BGM off,
		/// so Dispose restores the value from before the test.
		/// </summary>
		readonly bool m_OldBgm = (bool)S("nsCommon.ComOption", "GetBgmOn");

		// A member of a game class or object (internal and private ones too): a method by name and argument count,
		// else a field (get, or set with one argument); a string given for an enum is parsed.
		internal static object S(string type, string name, params object[] args) { return Call(G.GetType(type, true), null, name, args); }
		internal static object I(object obj, string name, params object[] args) { return Call(obj.GetType(), obj, name, args); }
		/// <summary>
		/// Takes the first method whose name and parameter count match, so overloads with the same
		/// count can't be told apart; a string passed where that parameter is an enum is parsed by
		/// member name. The arguments go in as a new array, so out and ref values the method writes
		/// are lost. With no such method the name is taken as a field: no arguments reads it, one
		/// argument writes it, with the same enum parsing.
		/// </summary>
		static object Call(Type t, object obj, string name, object[] args)
		{
			foreach (MethodInfo m in t.GetMethods(All))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(obj, args.Select((a, i) => m.GetParameters()[i].ParameterType.IsEnum && a is string ? Enum.Parse(m.GetParameters()[i].ParameterType, (string)a) : a).ToArray());
			FieldInfo f = t.GetField(name, All);
			if (args.Length == 0) return f.GetValue(obj);
			f.SetValue(obj, f.FieldType.IsEnum && args[0] is string ? Enum.Parse(f.FieldType, (string)args[0]) : args[0]);
			return null;
		}

		protected DeckBattleEnv()
		{
			// The engine's data folder lies under this test's folder, so tests don't share data.
			Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", Path.Combine(m_Dir, "data"));
			Engine.Reset();
			// Game log lines are dropped; Dispose puts back the earlier handler.
			Engine.OnLog = line => { };
			// A world address under .invalid, a name that never resolves; requests reach the test
			// server only because Serve sets GAME_SERVER_URL, which replaces scheme, host and
			// port.
			S("HttpAdrData", "SetWorldUrl", "game.invalid");
			// User 7 and session s1 show up in every expected request as userId=7 and
			// sessionID=s1.
			S("nsCommon.ComUser", "ComUserSetUserId", 7);
			S("nsCommon.ComUser", "ComUserSetSessionId", "s1");
			S("nsCommon.ComUser", "ComUserSetBattleEventNo", -1);
			S("nsCommon.ComTutorial", "SetTutoNo", "eTUTO_END");
			nsAssetBundle.AssetBundleDef.m_DataTbl = Enumerable.Repeat(-100, 64).ToArray();
			// The texture count and the card and unit tables are sized for 32 cards; DeckTests'
			// Card fills rows 1 to 6.
			S("nsCommon.Common", "m_CardTextureNum", 32);
			S("nsCommon.ComUser", "ComUserInitialize");
			S("nsCommon.ComUser", "ComUserSetCardNum", 0);
			S("nsCommon.Param2Common", "m_Card", (object)new Param2Card[32]);
			S("nsCommon.Param2Common", "m_Unit", (object)new Param2Unit[32]);
			S("nsCommon.Param2Common", "m_CardParamDataNum", 32);
			S("nsCommon.Param2Common", "m_Order", (object)Enumerable.Range(0, 8).Select(i => new Param2Order()).ToArray());
			MessageLoader msg = new MessageLoader();
			// One message per message number, sized to the enum's highest value + 1, so any
			// message lookup finds an entry.
			I(msg, "m_MsgParam", (object)Enumerable.Range(0, Enum.GetValues(typeof(nsMsgEnum.MsgEnumData.eMsgNum)).Cast<int>().Max() + 1).Select(i => new MessageLoader.MessageParam()).ToArray());
			// GameObject's non-public (string, bool) constructor, used for the font prefab and for
			// the objects made for missing resources.
			ConstructorInfo asset = typeof(GameObject).GetConstructor(All, null, new[] { typeof(string), typeof(bool) }, null);
			// For a resource path whose file name is "pre" followed by a game type name, builds an
			// object with that component instead of a failed load: a file name preFoo gives a new
			// object carrying component Foo. Its public GUIStyle fields get an empty style and its
			// GUISkin fields a skin with 64 empty custom styles; any other path gives null.
			Engine.MissingResource = path =>
			{
				Type type = G.GetType(Path.GetFileName(path).Substring(3));
				if (!Path.GetFileName(path).StartsWith("pre") || type == null) return null;
				GameObject go = (GameObject)asset.Invoke(new object[] { path, true });
				Component c = go.AddComponent(type);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
					else if (f.FieldType == typeof(GUISkin))
					{
						GUISkin skin = ScriptableObject.CreateInstance<GUISkin>();
						skin.customStyles = Enumerable.Range(0, 64).Select(i => new GUIStyle()).ToArray();
						f.SetValue(c, skin);
					}
				return go;
			};
			GameObject common = new GameObject("CommonObject");
			m_Db = common.AddComponent<DbAccess>();
			FontObject font = common.AddComponent<FontObject>();
			font.m_Font00 = new Font();
			font.m_FontPrefab = (GameObject)asset.Invoke(new object[] { "FontPrefab", true });
			font.m_FontPrefab.AddComponent<GUIText>();
			S("nsCommon.Common", "SetResources", common.AddComponent<UnityResources>());
			common.AddComponent<ComUpdate>().enabled = false;	// its Awake sets up the common services; the tests pump the network as its Update does
			S("nsCommon.Common", "m_RefFlashUI", new FlashUI());
			S("nsCommon.Common", "SetTouchInput", common.AddComponent<TouchInput>());
			// Tagged MainCamera so Camera.main finds it.
			new GameObject("Camera2D", typeof(Camera)).tag = "MainCamera";
			S("nsCommon.Common", "SetMessageLoader", msg);
			S("nsCommon.ComOption", "SetBgmOn", false);	// there are no sound files
			// The dialog result starts at NO_CHANGE; tests set PRESS_YES themselves when a dialog
			// must be confirmed.
			MenuDialog_Base.Load();
			MenuDialog_Base.Result = MenuDialog_Base.eResult.NO_CHANGE;
		}

		public void Dispose()
		{
			// A server exists only if the test called Serve.
			if (m_Server != null) m_Server.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", m_OldUrl);
			Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", m_OldData);
			// Removes the reply files and engine data written under this test's folder.
			if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
			Engine.OnLog = m_OldLog;
			S("nsCommon.ComOption", "SetBgmOn", m_OldBgm);
		}

		// Starts the server stand-in on a free loopback port with the replies given (path, JSON pairs).
		protected void Serve(params string[] replies)
		{
			// Arguments come in pairs (path, JSON); all are written before the server starts, and
			// the server gets this test's folder and the writer its request lines go to.
			for (int i = 0; i < replies.Length; i += 2) Reply(replies[i], replies[i + 1]);
			m_Server = TestServer.Start(m_Dir, m_Log);
			// From here on each http or https URL the game's WWW opens goes to this server with
			// the same path and query.
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", m_Server.Prefix);
		}

		protected void Reply(string path, string json)
		{
			// A reply for gallia_sh/deck/getCost lands in <test
			// folder>/gallia_sh/deck/getCost.json. Tests also call this after Serve to change the
			// reply for later requests, as the lock test does with 305 and then 0.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_Dir, path)));
			File.WriteAllText(Path.Combine(m_Dir, path + ".json"), json);
		}

		/// <summary>
		/// Read under a lock on the writer the server writes its request lines to.
		/// </summary>
		protected string Log { get { lock (m_Log) return m_Log.ToString(); } }

		// Frames, with the common network pumped as ComUpdate does, until done (bounded).
		protected static void Run(Func<bool> done, Action step)
		{
			// Stops after 300 frames even if done never holds, without failing; the assertions
			// that follow then report what is missing. Each frame pumps the common network as the
			// disabled ComUpdate would, runs the test's step, then one engine frame.
			for (int i = 0; i < 300 && !done(); i++)
			{
				((nsNet.ComNetMain)S("nsCommon.Common", "GetComNet")).ComNetMainContMain();
				step();
				Engine.RunFrame();
				// Gives the background HTTP task time to finish between frames.
				Thread.Sleep(2);
			}
		}
	}

	// The deck manager's jobs, driven through its screen controller (DeckManagerDisp2dMain) and its network
	// classes (DeckManagerNet, and ComNetMain as ComUpdate pumps it) over DbAccess/WWW against the server stand-in.
	public class DeckTests : DeckBattleEnv
	{
		// Owned card number no (id 9000+no): master card and unit no+1 with the arm, cost and the stat in all eight stats.
		static Owner2Card Card(int no, int arm, int cost, int stat, int order = 0)
		{
			Param2Card master = new Param2Card();
			master.m_Param[0] = no + 1;
			master.m_Param[Param2Card.UNIT_NO] = no + 1;
			// Master card row no+1: m_Param[3] holds the order (Cards gives card 1 order 5, the
			// one the auto deck makes leader), and m_Param[12] = 100*(no+1) is what the sell test
			// prices: cards 1 and 3 give 200 and 400.
			master.m_Param[3] = order;
			master.m_Param[12] = 100 * (no + 1);
			((Param2Card[])S("nsCommon.Param2Common", "m_Card"))[no + 1] = master;
			Param2Unit unit = new Param2Unit();
			// Unit row no+1: m_Param[0] is the arm, [1] the rarity the sort test changes, [2] the
			// cost and [3] to [10] the eight stats.
			unit.m_Param[0] = arm;
			unit.m_Param[1] = 1;
			unit.m_Param[2] = cost;
			for (int k = 3; k <= 10; k++) unit.m_Param[k] = stat;
			((Param2Unit[])S("nsCommon.Param2Common", "m_Unit"))[no + 1] = unit;
			// The id 9000+no is set in the user's id table, in the ComOwner2Card and in the
			// Owner2Card itself.
			S("nsCommon.ComUser", "ComUserSetCardIdNo", no, 9000L + no);
			((ComOwner2Card)S("nsCommon.ComUser", "ComUserGetComOwner2Card", no)).ComOwner2CardSetCardId(9000 + no);
			Owner2Card card = (Owner2Card)S("nsCommon.ComUser", "ComUserGetOwner2Card", no);
			card.m_Param[Owner2Card.CARD_NO2] = no + 1;
			card.m_Id = 9000 + no;
			// Rebuilds the card's stats from the master and unit rows just written.
			card.SetParamUpdate2();
			// Keeps the largest count, so cards can be made in any order; after Cards() it is 6.
			S("nsCommon.ComUser", "ComUserSetCardNum", Math.Max(no + 1, (int)S("nsCommon.ComUser", "ComUserGetCardNum")));
			return card;
		}

		static void Cards()
		{
			// Card 0 trooper cost 3 stat 10, 1 tank cost 4 stat 40 with order 5, 2 tank cost 4
			// stat 30, 3 supporter cost 2 stat 50, 4 scout cost 5 stat 20, 5 lancer cost 9 stat
			// 60: the figures the deck, sell and sort tests trace.
			Card(0, (int)eUnitArm.eTROOPER, 3, 10);
			Card(1, (int)eUnitArm.eTANK, 4, 40, 5);
			Card(2, (int)eUnitArm.eTANK, 4, 30);
			Card(3, (int)eUnitArm.eSUPPORTER, 2, 50);
			Card(4, (int)eUnitArm.eSCOUT, 5, 20);
			Card(5, (int)eUnitArm.eLANCER, 9, 60);
		}

		static DeckManagerDisp2dMain Screen(DeckManagerNet net, DeckManagerScene.eSceneType type = DeckManagerScene.eSceneType.eDECK_MANAGER)
		{
			DeckManagerDisp2dMain d = new DeckManagerDisp2dMain(net, type, -1, null, null);
			d.DeckManagerDisp2dMainInitAll();
			return d;
		}

		/// <summary>
		/// Card numbers in the 13 deck slots, -1 for an empty one.
		/// </summary>
		static int[] Deck(DeckManagerDisp2dMain d) { return Enumerable.Range(0, 13).Select(d.DeckManagerDisp2dMainGetDeckCardNo).ToArray(); }

		/// <summary>
		/// Leader 9002 and slots 9002, 9000, three empty, 9001, which the screen shows as card
		/// numbers 2, 0, -1, -1, -1, 1.
		/// </summary>
		const string DeckInfo = "{\"result\":0,\"deckNo\":1,\"deckName\":\"deck1\",\"leader\":9002,\"tCardDtoList\":[{\"tCardId\":9002},{\"tCardId\":9000},{\"tCardId\":-1},{\"tCardId\":-1},{\"tCardId\":-1},{\"tCardId\":9001}]}";

		// Loads the selected deck as the screen does on opening (getDeckInfo), then runs the screen's load/save step.
		DeckManagerDisp2dMain Open(string deckInfo)
		{
			// setDeck is answered too, so a later save succeeds.
			Serve("gallia_sh/deck/getDeckInfo", deckInfo, "gallia_sh/deck/setDeck", "{\"result\":0}");
			Cards();
			S("nsCommon.ComUser", "ComUserSetSelectDeckNo", 1);
			DeckManagerDisp2dMain d = Screen(new DeckManagerNet(m_Db));
			// Loads until the load-complete flag is set, pumping the screen's load/save step each
			// frame.
			Run(() => d.DeckManagerDisp2dMainSetDeckLoadCompFlg(), () => I(d, "DeckManagerDisp2dMainContDeckLoadWriteMain"));
			return d;
		}

		// The deck manager's opening loads as DeckManagerScene runs them (DeckManagerMain's steps after the asset
		// read, with DeckManagerNet pumped after each step): rates, cost, owned cards, then the main deck and the others.
		[Theory]
		[InlineData(DeckManagerScene.eSceneType.eDECK_MANAGER, "getSynthesizePrice,getCost,count,cardIdList,cardInfoList cardIdList=9000 cardIdList=9001,getDeckInfo deckNo=-1,getDeckInfo deckNo=0,getDeckInfo deckNo=2,getArenaDeckLockCardIdList")]
		[InlineData(DeckManagerScene.eSceneType.eCARD_COLLECTION, "getCardCollection")]
		public void TheScreenOpensWithTheLoadsOfItsType(DeckManagerScene.eSceneType type, string loads)
		{
			// Every reply either type might request is written, so only the expected request list
			// decides what was sent.
			Serve("gallia_sh/personalCard/getSynthesizePrice", "{\"result\":0,\"dct_up_magnification\":100}", "gallia_sh/deck/getCost", "{\"result\":0,\"cost\":20}",
				"gallia_sh/personalCard/count", "{\"result\":0,\"param00\":2,\"poolCount\":3,\"poolCapacity\":50}",
				"gallia_sh/personalCard/cardIdList", "{\"result\":0,\"cardIdList\":[{\"id\":9000},{\"id\":9001}]}",
				"gallia_sh/personalCard/cardInfoList", "{\"result\":0,\"tCardDtoList\":[{\"tCardId\":9000,\"mCardId\":1,\"cardGardFlg\":1},{\"tCardId\":9001,\"mCardId\":2}]}",
				"gallia_sh/deck/getDeckInfo", DeckInfo, "gallia_sh/personalCard/getCardCollection", "{\"result\":0,\"cardIdList\":[{\"id\":3}]}",
				"gallia_sh/arena/getArenaDeckLockCardIdList", "{\"result\":0,\"arenaDeckLockCardIdList\":[9001]}");
			Cards();
			nsStronghold.ComArena.LoadArenaUseData = true;
			DeckManagerNet net = new DeckManagerNet(m_Db);
			DeckManagerDisp2dMain d = new DeckManagerDisp2dMain(net, type, -1, null, null);
			DeckManagerMain main = new DeckManagerMain(d, type, net);
			main.DeckManagerMainInitAll();
			d.DeckManagerDisp2dMainInitAll();
			// Starts the main steps at the server-data step, past the asset read.
			I(main, "m_MainStepReq", "eGET_SERVER_DATA");
			// Pumps DeckManagerMain then DeckManagerNet each frame until the main step asks for
			// the card textures.
			Run(() => I(main, "m_MainStepReq").ToString() == "eLOAD_CARD_TEX", () => { main.DeckManagerMainContMain(); net.DeckManagerNetContMain(); });
			// Keeps only POST lines, cut to the last path segment and its parameters without
			// userId and sessionID, such as "getDeckInfo deckNo=0".
			string[] requests = Log.Split('\n').Where(l => l.StartsWith("POST")).Select(l => l.Substring(l.LastIndexOf('/') + 1).Replace(" userId=7", "").Replace(" sessionID=s1", "").Trim()).ToArray();
			Assert.Equal(loads.Split(','), requests);
			if (type == DeckManagerScene.eSceneType.eCARD_COLLECTION)
			{
				Assert.True((bool)S("nsCommon.ComUser", "ComUserGetCardCollection", 3));
				return;
			}
			Assert.Equal(20, (int)S("nsCommon.ComUser", "ComUserGetDeckCostMax"));
			// Two owned cards, from cardIdList's two ids.
			Assert.Equal(2, (int)S("nsCommon.ComUser", "ComUserGetCardNum"));
			// The reply's deckNo 1 becomes the selected deck.
			Assert.Equal(1, (int)S("nsCommon.ComUser", "ComUserGetSelectDeckNo"));
			Assert.Equal("eROCK", ((Array)I(d, "m_CardListChkStat")).GetValue(0).ToString());	// the locked card
			// The arena lock reply's 9001 is the first entry of the arena card list.
			Assert.Equal(9001L, (long)nsStronghold.ComArena.ArenaAllCardList[0]);
		}

		[Fact]
		public void DeckLoadAppliesGetDeckInfoAndAnEditIsSavedWithSetDeck()
		{
			DeckManagerDisp2dMain d = Open(DeckInfo);
			Assert.Contains("POST /gallia_sh/deck/getDeckInfo userId=7 deckNo=1 sessionID=s1", Log);
			Assert.Equal(new[] { 2, 0, -1, -1, -1, 1, -1, -1, -1, -1, -1, -1, -1 }, Deck(d));
			// The reply's leader 9002 is kept as deck 1's leader.
			Assert.Equal(9002L, (long)S("nsCommon.ComUser", "ComUserGetLeaderCardId", 1));

			// Card 3 goes into slot 1 in place of card 0, so the save sends 9003 second and keeps
			// 9002 and 9001.
			I(d, "DeckManagerDisp2dMainSetDeckCard", 3, 1, true);
			Run(() => (bool)I(d, "m_DeckSaveCompFlg"), () => I(d, "DeckManagerDisp2dMainContDeckLoadWriteMain"));
			// Thirteen card ids in all: the six written out and seven more empty slots.
			Assert.Contains("POST /gallia_sh/deck/setDeck userId=7 deckNo=1 deckName=deck1 leaderCardId=9002 cardIdList=9002 cardIdList=9003 cardIdList=-1 cardIdList=-1 cardIdList=-1 cardIdList=9001"
				+ string.Concat(Enumerable.Repeat(" cardIdList=-1", 7)) + " sessionID=s1", Log);
			Assert.Equal(1, (int)S("nsCommon.ComUser", "ComUserGetSelectDeckNo"));
		}

		[Fact]
		public void ADeckWithNoSavedCardsIsFilledFromTheLastDeckAndSaved()
		{
			DeckManagerDisp2dMain d = Open(DeckInfo);
			// The next getDeckInfo answers with an empty deck 2 with no name and no leader.
			Reply("gallia_sh/deck/getDeckInfo", "{\"result\":0,\"deckNo\":2,\"deckName\":\"\",\"leader\":-1,\"tCardDtoList\":[]}");
			// Asks the screen to load deck 2, as a deck switch would.
			I(d, "m_DeckNoLoadReq", 2);
			I(d, "m_DeckLoadReq", true);
			// getDeckInfo for deck 2 logs "deckNo=2 sessionID", so this waits for the setDeck that
			// follows it.
			Run(() => Log.Contains("deckNo=2 deckName"), () => I(d, "DeckManagerDisp2dMainContDeckLoadWriteMain"));
			Assert.Contains("POST /gallia_sh/deck/getDeckInfo userId=7 deckNo=2 sessionID=s1", Log);
			// The empty deck is saved under the name deck2 with the leader and cards of deck 1
			// loaded before.
			Assert.Contains("POST /gallia_sh/deck/setDeck userId=7 deckNo=2 deckName=deck2 leaderCardId=9002 cardIdList=9002 cardIdList=9000", Log);
			Assert.Equal(new[] { 2, 0, -1, -1, -1, 1 }, Deck(d).Take(6).ToArray());
			Assert.Equal(9001L, (long)S("nsCommon.ComUser", "ComUserGetDeckCardId", 2, 5));
		}

		static void Check(DeckManagerDisp2dMain d, params int[] cards)
		{
			// Marks the given card numbers as checked, the state the sell and stock steps read;
			// the enum type is taken from the array itself.
			Array stat = (Array)I(d, "m_CardListChkStat");
			foreach (int c in cards) stat.SetValue(Enum.Parse(stat.GetType().GetElementType(), "eCHECK"), c);
		}
		static DeckManagerDisp2dCardList List(DeckManagerDisp2dMain d) { return (DeckManagerDisp2dCardList)I(d, "m_CardList"); }

		[Fact]
		public void SellSendsDeleteCardWithTheCheckedCardsAndPricesThemAtTheServerRate()
		{
			// dct_up_magnification 150 is the rate the sell price is multiplied by.
			Serve("gallia_sh/personalCard/getSynthesizePrice", "{\"result\":0,\"synthesizePriceA\":10,\"synthesizePriceB\":20,\"exp_up_magnification\":150,"
				+ "\"potential_up_magnification\":100,\"order_up_magnification\":100,\"rank_up_magnification\":100,\"dct_up_magnification\":150}",
				"gallia_sh/personalCard/deleteCard", "{\"result\":0}");
			Cards();
			DeckManagerNet net = new DeckManagerNet(m_Db);
			// Called as the condition each frame, the access starts the price request and returns
			// its step.
			Run(() => net.DeckManagerNetSetCardServerDataAccess() == DeckManagerNet.eAcStep.COMPLETE, net.DeckManagerNetContMain);
			Assert.Contains("POST /gallia_sh/personalCard/getSynthesizePrice userId=7 sessionID=s1", Log);
			Assert.True((bool)S("nsCommon.ComUser", "ComUserGetCompoCampFlg"));

			DeckManagerDisp2dMain d = Screen(net);
			// Cards 1 and 3, ids 9001 and 9003, are checked for sale.
			Check(d, 1, 3);
			I(d, "DeckManagerDisp2dMainSetCardSellStep", "eDIALOG");
			// The result is set to YES each frame, so the sell dialog is confirmed whenever it
			// asks.
			Run(() => (bool)I(d, "m_CardSellCompFlg"), () => { MenuDialog_Base.Result = MenuDialog_Base.eResult.PRESS_YES; I(d, "DeckManagerDisp2dMainContCardSell"); });
			Assert.Contains("POST /gallia_sh/personalCard/deleteCard userId=7 cardIdList=9001 cardIdList=9003 sessionID=s1", Log);
			// m_Param[12] of cards 1 and 3 is 200 and 400; at the rate 150 the price is (200 +
			// 400) × 150 / 100 = 900.
			Assert.Equal((200 + 400) * 150 / 100, (int)I(d, "m_CardSellDct"));
			Assert.True(List(d).DeckManagerDisp2dCardListGetCardSell(1) && List(d).DeckManagerDisp2dCardListGetCardSell(3) && !List(d).DeckManagerDisp2dCardListGetCardSell(2));
		}

		[Fact]
		public void StockMoveSendsPoolCardWithTheCheckedCardsAndCountsThemIn()
		{
			Serve("gallia_sh/personalCard/poolCard", "{\"result\":0,\"poolCount\":12}");
			Cards();
			// Stock data before the move is 100 and 10; poolCard's reply poolCount 12 replaces the
			// second value.
			S("nsCommon.ComUser", "ComUserSetCardStockData", 100, 10);
			DeckManagerDisp2dMain d = Screen(new DeckManagerNet(m_Db));
			// Cards 0 and 4, ids 9000 and 9004, go to the stock.
			Check(d, 0, 4);
			I(d, "DeckManagerDisp2dMainSetCardStockStep", "DIALOG");
			Run(() => (bool)I(d, "m_CardSellCompFlg"), () => { MenuDialog_Base.Result = MenuDialog_Base.eResult.PRESS_YES; I(d, "DeckManagerDisp2dMainContCardStock"); });
			Assert.Contains("POST /gallia_sh/personalCard/poolCard userId=7 cardIdList=9000 cardIdList=9004 sessionID=s1", Log);
			object[] stock = { 0, 0 };
			// Invoked directly, not through S, so the two out values land in this array.
			G.GetType("nsCommon.ComUser").GetMethod("ComUserGetCardStockData", All).Invoke(null, stock);
			Assert.Equal(new object[] { 100, 12 }, stock);
			Assert.True(List(d).DeckManagerDisp2dCardListGetCardSell(4));
		}

		[Fact]
		public void FusionSendsSynthesizeCardWithTheMaterialsAndReloadsTheBaseCard()
		{
			// synthesizeCard's reply sets the result flags; cardInfoList then reloads the base
			// card as master card 6, level 12, branch rank 2, locked.
			Serve("gallia_sh/personalCard/synthesizeCard", "{\"result\":0,\"expIncreaseRate\":150,\"branchRankUpFlg\":1,\"orderLevelUpFlg\":0,\"potentialLevelUpFlg\":0,\"greatSuccessFlg\":1}",
				"gallia_sh/personalCard/cardInfoList", "{\"result\":0,\"tCardDtoList\":[{\"tCardId\":9000,\"mCardId\":6,\"cardLevel\":12,\"cardBranchRank\":2,\"cardGardFlg\":1}]}");
			Cards();
			DeckManagerNet net = new DeckManagerNet(m_Db);
			DeckManagerDisp2dMain d = Screen(net, DeckManagerScene.eSceneType.eCARD_COMPO);
			// Slot 0 holds base card 0, slots 1 and 4 take materials 1 and 3, sent as
			// consumeCardIdList 9001 and 9003.
			d.DeckManagerDisp2dMainSetCompoCardNo(0, 0);
			d.DeckManagerDisp2dMainSetCompoCardNo(1, 1);
			d.DeckManagerDisp2dMainSetCompoCardNo(4, 3);
			// The compose access starts at its wait step; pumping the net and ContNetCompoPut then
			// sends synthesizeCard and cardInfoList.
			I(d, "m_CompoAccessStep", "eCOMPO_WAIT");
			Run(() => I(d, "m_CompoAccessStep").ToString() == "eFINISH", () => { net.DeckManagerNetContMain(); I(d, "DeckManagerDisp2dMainContNetCompoPut"); });
			Assert.Contains("POST /gallia_sh/personalCard/synthesizeCard userId=7 sessionID=s1 baseCardId=9000 consumeCardIdList=9001 consumeCardIdList=9003 tutorialSubId=0", Log);
			Assert.Contains("POST /gallia_sh/personalCard/cardInfoList userId=7 cardIdList=9000 sessionID=s1", Log);
			Assert.Equal("eFINISH", I(d, "m_CompoAccessStep").ToString());
			// expIncreaseRate 150 from the reply.
			Assert.Equal(150, (int)I(d, "m_CompoBaseCardExpPer"));
			Assert.True((bool)I(d, "m_CompoBaseCardRankUpFlag") && (bool)I(d, "m_CompoBaseCardGreatFlag") && !(bool)I(d, "m_CompoBaseCardOrderUpFlag"));
			// Master card 6 is the one Card(5) built, whose unit has 60 in each of the eight
			// stats: 8 × 60 = 480.
			Owner2Card card = (Owner2Card)S("nsCommon.ComUser", "ComUserGetOwner2Card", 0);
			Assert.Equal(12, card.GetParam(Owner2Card.CARD_LEVEL));
			// The reply's branch rank 2 reads back as 1.
			Assert.Equal(1, card.GetParam(Owner2Card.BRANCH_RANK));
			Assert.True(card.GetRockFlg());
			Assert.Equal(480, card.GetTotalPower());	// rebuilt from the new master card
		}

		// A base card with an assist and no order: the compose screen names the assist with its level.
		[Fact]
		public void TheComposeBaseCardsAssistIsNamedWithItsLevel()
		{
			Cards();
			Owner2Card card = (Owner2Card)S("nsCommon.ComUser", "ComUserGetOwner2Card", 0);
			// Card 0 gets assist 2 at level 3 and keeps order 0 from Cards().
			card.m_Param[Owner2Card.ASSIST_ID] = 2;
			card.m_Param[Owner2Card.ASSIST_LEVEL] = 3;
			// The open-progress bits and the assist table are static, so both are saved here and
			// put back in finally; bit 1 is set for the test.
			int prog = (int)S("nsCommon.Common", "m_ProgOpenNo");
			object assist = S("nsCommon.Param2Common", "m_Assist");
			S("nsCommon.Common", "m_ProgOpenNo", prog | 1);
			S("nsCommon.Param2Common", "m_Assist", (object)Enumerable.Range(0, 4).Select(i => new Param2Assist()).ToArray());
			I(S("nsCommon.Common", "GetMessageLoader"), "m_MsgParam", (object)Enumerable.Range(0, 8000).Select(i => new MessageLoader.MessageParam()).ToArray());	// the assist's detail text
			try
			{
				DeckManagerDisp2dMain d = Screen(new DeckManagerNet(m_Db), DeckManagerScene.eSceneType.eCARD_COMPO);
				d.DeckManagerDisp2dMainSetCompoCardNo(0, 0);
				I(d, "DeckManagerDisp2dMainSetDispCompoOrderStatusDisp");
				// The first message's text must end with the level, 3.
				Assert.EndsWith("3", (string)I(((Array)I(d, "m_Message")).GetValue(0), "m_Message"));
			}
			finally
			{
				S("nsCommon.Common", "m_ProgOpenNo", prog);
				S("nsCommon.Param2Common", "m_Assist", assist);
			}
		}

		[Fact]
		public void LockSendsGardCardAndAFailedReplyKeepsItsCodeAndIsSentAgain()
		{
			// Result 305 is a failure code that the net keeps as its error code.
			Serve("gallia_sh/personalCard/gardCard", "{\"result\":305}");
			DeckManagerNet net = new DeckManagerNet(m_Db);
			DeckManagerNet.eAcStep step = DeckManagerNet.eAcStep.NONE;
			// Called each frame, the access starts the request and returns its step, until that
			// step is ERR_OTHER.
			Run(() => step == DeckManagerNet.eAcStep.ERR_OTHER, () => { step = net.DeckManagerNetSetOwnerCardRockAccess(9003, true); net.DeckManagerNetContMain(); });
			Assert.Equal(305, net.DeckManagerNetGetErrorCode());
			Assert.Contains("POST /gallia_sh/personalCard/gardCard userId=7 sessionID=s1 id=9003 gard=1", Log);

			// With a success reply, the next call after the failure sends gardCard again, now with
			// gard=0.
			Reply("gallia_sh/personalCard/gardCard", "{\"result\":0}");
			Run(() => step == DeckManagerNet.eAcStep.COMPLETE, () => { step = net.DeckManagerNetSetOwnerCardRockAccess(9003, false); net.DeckManagerNetContMain(); });
			Assert.Contains("POST /gallia_sh/personalCard/gardCard userId=7 sessionID=s1 id=9003 gard=0", Log);
			Assert.Equal(0, net.DeckManagerNetGetErrorCode());
		}

		[Fact]
		public void TheCostFromGetCostBoundsTheAutoDeck()
		{
			Serve("gallia_sh/deck/getCost", "{\"result\":0,\"cost\":20}");
			Cards();
			DeckManagerNet net = new DeckManagerNet(m_Db);
			Run(() => net.DeckManagerNetSetDeckCostAccess() == DeckManagerNet.eAcStep.COMPLETE, net.DeckManagerNetContMain);
			Assert.Contains("POST /gallia_sh/deck/getCost userId=7 sessionID=s1", Log);
			Assert.Equal(20, (int)S("nsCommon.ComUser", "ComUserGetDeckCostMax"));

			// Main: the strongest cards that fit the cost, one tank, no supporter; the leader slot takes the card
			// with an order; the cost left goes to the sub slot of the best gauge.
			DeckManagerDisp2dMain d = Screen(net);
			// At cost 20: lancer 5 (cost 9, stat 60), tank 1 (4, 40) and scout 4 (5, 20) take the
			// main slots for 18; tank 2 would be a second tank and trooper 0 (cost 3) no longer
			// fits; supporter 3 (cost 2) goes to sub slot 5 for 20 in all. Card 1, with order 5,
			// leads.
			I(d, "DeckManagerDisp2dMainSetDeckAuto");
			Assert.Equal(new[] { 1, 5, 4, -1, -1, 3, -1, -1, -1, -1, -1, -1, -1 }, Deck(d));
			Assert.Equal(20, (int)I(d, "m_DeckListTotalCost"));
			Assert.Equal(9001L, (long)I(d, "m_LeaderCardId"));
			// An automatic deck asks to be saved.
			Assert.True((bool)I(d, "m_DeckSaveReq"));
		}

		[Fact]
		public void FormationRulesBoundCostTanksSupportersAndTheLeaderSlot()
		{
			DeckManagerDisp2dMain d = Open(DeckInfo);	// leader tank 2, main 0, sub tank 1
			// A cost maximum of 14 against the deck's 4 + 3 + 4 = 11 leaves 3.
			S("nsCommon.ComUser", "ComUserSetDeckCostMax", 14);
			// Sort type row 0, high first: the card list ordered by total power.
			S("nsCommon.ComOption", "SetCardSortType", 0, 0, 1);
			List(d).DeckManagerDisp2dCardListContSort();
			I(d, "DeckManagerDisp2dMainChkDeckCard");
			Assert.Equal(11, (int)I(d, "m_DeckListTotalCost"));
			Assert.True((bool)I(d, "m_DeckListMainTankFlg") && (bool)I(d, "m_DeckListSubTankFlg") && !(bool)I(d, "m_DeckListOutFlg"));
			// at gives a card's position in the sorted list, the index the ChkDispCard checks
			// take; rule calls DeckManagerDisp2dMainChkDispCard<name> for a card.
			Func<int, int> at = card => Enumerable.Range(0, 7).First(n => List(d).DeckManagerDisp2dCardListGetSortCardNo(n) == card);
			Func<string, int, bool> rule = (name, card) => (bool)I(d, "DeckManagerDisp2dMainChkDispCard" + name, at(card));

			I(d, "m_DeckListSelectNo", 2);	// an empty main slot: 3 cost left
			// Scout 4 (cost 5) and lancer 5 (cost 9) exceed the 3 left; supporter 3 (cost 2) fits.
			Assert.True(rule("LackCost", 4) && rule("LackCost", 5) && !rule("LackCost", 3) && !rule("LackCost", 1));
			// Card 1 is a tank while main slot 0 holds tank 2; supporter 3 is refused in a main
			// slot.
			Assert.True(rule("BuiltTank", 1) && rule("BuiltSupporter", 3));
			Assert.False(rule("Leader", 2));
			I(d, "m_DeckListSelectNo", 6);	// a sub slot takes supporters
			Assert.False(rule("BuiltSupporter", 3));

			I(d, "DeckManagerDisp2dMainSetDeckCard", -1, 0, false);	// the leader leaves: the first main card takes its place
			I(d, "DeckManagerDisp2dMainChkDeckCard");
			// Card 0 moves from slot 1 to slot 0, leaving slot 1 empty; card 1 stays in slot 5.
			Assert.Equal(new[] { 0, -1, -1, -1, -1, 1 }, Deck(d).Take(6).ToArray());
			Assert.Equal(9000L, (long)I(d, "m_LeaderCardId"));
			Assert.True((bool)I(d, "m_DeckSaveReq"));
			Assert.True(rule("Leader", 0));
		}

		// An arena that forbids a character twice: the leader (slot 0) may move to another slot, a second card of
		// its character may not come in.
		[Fact]
		public void TheArenaCharaRuleLetsTheLeaderMoveAndRefusesASecondOfItsCharacter()
		{
			Cards();
			// Progress bit 1024, the character table and the arena info are static, so each is
			// saved and put back in finally.
			int prog = (int)S("nsCommon.Common", "m_ProgOpenNo");
			S("nsCommon.Common", "m_ProgOpenNo", prog | 1024);
			object ids = S("ComCharaIdList", "m_IdData"), arena = nsStronghold.ComArena.ArenaInfo;
			S("ComCharaIdList", "m_IdData", Array.CreateInstance(G.GetType("ComCharaIdData"), 1));	// one character for all cards
			nsStronghold.ComArena.ArenaInfo = new nsStronghold.StrongholdNetParamArenaInfo { arenaInfo = new nsStronghold.ArenaFormatData {
				arenaJoinDeckConList = new[] { new nsStronghold.LimitData { joinDeckConType = 6, joinDeckConParamList = new int[0] } } } };
			try
			{
				DeckManagerDisp2dMain d = Screen(new DeckManagerNet(m_Db), DeckManagerScene.eSceneType.eDECK_ARENA);
				// Card 0 becomes the leader in slot 0.
				I(d, "DeckManagerDisp2dMainSetDeckCard", 0, 0, false);
				S("nsCommon.ComOption", "SetCardSortType", 0, 0, 1);
				List(d).DeckManagerDisp2dCardListContSort();
				Func<int, int> at = card => Enumerable.Range(0, 7).First(n => List(d).DeckManagerDisp2dCardListGetSortCardNo(n) == card);
				// Slot 2 is selected. The check returns true for a card it refuses: leader card 0
				// may move there, card 1 of the same character may not.
				I(d, "m_DeckListSelectNo", 2);
				Assert.False((bool)I(d, "DeckManagerDisp2dMainChkDispCardArena", at(0)));
				Assert.True((bool)I(d, "DeckManagerDisp2dMainChkDispCardArena", at(1)));
			}
			finally
			{
				S("nsCommon.Common", "m_ProgOpenNo", prog);
				S("ComCharaIdList", "m_IdData", ids);
				nsStronghold.ComArena.ArenaInfo = (nsStronghold.StrongholdNetParamArenaInfo)arena;
			}
		}

		[Fact]
		public void TheSortDialogsChoiceOrdersAndFiltersTheCardList()
		{
			Cards();
			// Card 0's rarity becomes 4 and card 1's 6, the others keep 1; calling Card again also
			// clears card 1's order.
			Card(0, (int)eUnitArm.eTROOPER, 3, 10).GetMasterUnit().m_Param[1] = 4;
			Card(1, (int)eUnitArm.eTANK, 4, 40).GetMasterUnit().m_Param[1] = 6;
			// Stats are rebuilt after the unit rows change.
			for (int c = 0; c < 2; c++) ((Owner2Card)S("nsCommon.ComUser", "ComUserGetOwner2Card", c)).SetParamUpdate2();
			DeckManagerDisp2dMain d = Screen(new DeckManagerNet(m_Db));
			// Applies a sort type (row, direction) and returns the card numbers left in the list
			// in sorted order.
			Func<int, int, int[]> sorted = (row, dir) =>
			{
				S("nsCommon.ComOption", "SetCardSortType", 0, row, dir);	// what the sort dialog saves for the card list
				List(d).DeckManagerDisp2dCardListContSort();
				return Enumerable.Range(0, List(d).DeckManagerDisp2dCardListGetSortRestNum()).Select(List(d).DeckManagerDisp2dCardListGetSortCardNo).ToArray();
			};
			// Total power is 8 × stat: 480, 400, 320, 240, 160, 80 for cards 5, 3, 1, 2, 4, 0.
			Assert.Equal(new[] { 5, 3, 1, 2, 4, 0 }, sorted(0, 1));		// total power, high first
			// Costs are 2, 3, 4, 4, 5, 9 for cards 3, 0, 1, 2, 4, 5.
			Assert.Equal(new[] { 3, 0, 1, 2, 4, 5 }, sorted(8, 0));		// cost, low first; ties by card number
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, sorted(1, 1));		// rarity: 4 above 6 above 1
			Assert.Equal(new[] { 4 }, sorted(11, 0));					// scouts only
			// Card 5 is marked sold.
			List(d).DeckManagerDisp2dCardListSetCardSell(5);
			Assert.Equal(new[] { 3, 1, 2, 4, 0 }, sorted(0, 1));		// a sold card is gone
		}

		[Fact]
		public void CardParametersGrowWithLevelRankAndBoostsAndCostsFollowTheRankTable()
		{
			int[][] level = (int[][])S("nsCommon.Param2Common", "m_LevelParamTbl");
			int[][][] cls = (int[][][])S("nsCommon.Param2Common", "m_ClassParamTbl");
			int[,] rankCost = (int[,])S("nsCommon.Param2Data", "m_RankCostTbl");
			// The three tables are static, so the changed cells are saved and put back in finally.
			int oldLevel = level[2][10], oldClass = cls[2][1][1], oldCost = rankCost[1, 1];
			try
			{
				level[2][10] = 150;
				cls[2][1][1] = 100;
				rankCost[1, 1] = 3;
				Owner2Card card = Card(0, (int)eUnitArm.eTROOPER, 12, 1000);
				for (int k = 11; k <= 18; k++) card.GetMasterUnit().m_Param[k] = 2;
				card.m_Param[Owner2Card.CARD_LEVEL] = 10;
				card.m_Param[Owner2Card.BRANCH_RANK] = 1;
				card.SetParamUpdate2(120, 3, 150, false);
				// HP: (1000 + 150 + 115) × 120 / 100 = 1518, with 150 from the level table's cell;
				// attack adds half again: (1265 + 632) × 120 / 100 = 2276.
				Assert.Equal((1000 + 150 + 115) * 120 / 100, card.GetParam(Owner2Card.HP));
				Assert.Equal((1265 + 1265 * 50 / 100) * 120 / 100, card.GetParam(Owner2Card.ATTACK));
				Assert.Equal(card.GetParam(Owner2Card.HP), card.GetDeckParam(5));
				Assert.Equal(card.GetTotalPower(), card.GetDeckParam(0));
				// Cost with true is the unit's 12; with false the rank cost 3 comes off for 9, and
				// with rank cost 20, where 12 − 20 is negative, it gives 1.
				Assert.Equal(12, card.GetCost(true));
				Assert.Equal(9, card.GetCost(false));
				rankCost[1, 1] = 20;
				Assert.Equal(1, card.GetCost(false));
				// A unit cost of 255 makes GetCost(true) give -1.
				card.GetMasterUnit().m_Param[2] = 255;
				card.SetParamUpdate2();
				Assert.Equal(-1, card.GetCost(true));
			}
			finally
			{
				level[2][10] = oldLevel;
				cls[2][1][1] = oldClass;
				rankCost[1, 1] = oldCost;
			}
		}

		[Fact]
		public void CardTablesHaveARowForEveryId()
		{
			// The weapon attack rows must cover every weapon id up to the enum's highest value,
			// and the unit name rows must match UnitParam2DataNum.
			Assert.Equal(Enum.GetValues(typeof(nsCardParam2.WeaponDataImport.eWeaponId)).Cast<int>().Max() + 1, nsCardParam2.WeaponDataImport.m_WeaponAttackData.GetLength(0));
			Assert.Equal(nsCardParam2.UnitParam2Import.UnitParam2DataNum, nsCardParam2.UnitParam2Import.m_UnitNameStr.GetLength(0));
		}
	}

	// The deck manager from the hub (example/taps-deck.txt): the replies' cards and deck; a card that would take the deck
	// over its cost is refused with nothing sent, another put in, one taken out; the auto and assist dialogs; the card
	// list's sort, sell, lock and compose; back to the hub.
	[Collection("Engine")]
	public class DeckRunTests
	{
		[Fact]
		public void TheDeckIsEditedSavedAndItsCardsSoldLockedAndComposed()
		{
			JobRun run = JobRun.Run("example/taps-deck.txt", 2680);
			// From index 3 on the scenes are the hub, the deck manager and the hub again.
			Assert.Equal(new[] { "Stronghold", "DeckManager", "Stronghold" }, run.Scenes.GetRange(3, 3));
			// Substrings the log must hold in this order, each searched from the previous hit; the
			// three leaderCardId entries are successive saves.
			string[] sent = { "personalCard/getSynthesizePrice", "deck/getCost", "personalCard/count", "personalCard/cardIdList",
				"personalCard/cardInfoList userId=200001 cardIdList=1001 cardIdList=1002 cardIdList=1003 cardIdList=1004 cardIdList=1005",
				"deck/getDeckInfo userId=200001 deckNo=-1",
				"leaderCardId=1001 cardIdList=1001 cardIdList=1002 cardIdList=1005 cardIdList=-1",
				"leaderCardId=1001 cardIdList=1001 cardIdList=-1 cardIdList=1005 cardIdList=-1",
				"leaderCardId=1002 cardIdList=1002 cardIdList=1004 cardIdList=-1",
				"personalCard/deleteCard userId=200001 cardIdList=1005 ", "personalCard/gardCard userId=200001 ",
				"id=1003 gard=0", "personalCard/synthesizeCard userId=200001 ", "baseCardId=1001 consumeCardIdList=1003 ",
				"personalCard/cardInfoList userId=200001 cardIdList=1001 sessionID", "deck/setDeck" };
			int at = 0;
			foreach (string request in sent)
			{
				at = run.Server.IndexOf(request, at);
				Assert.True(at >= 0, request);
			}
			// the card over the cost (1004) is refused: the first save holds the one put in after it
			string firstSave = run.Server.Substring(run.Server.IndexOf("deck/setDeck"));
			// Only the first setDeck line is searched, up to its newline.
			Assert.DoesNotContain("cardIdList=1004", firstSave.Substring(0, firstSave.IndexOf('\n')));
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
