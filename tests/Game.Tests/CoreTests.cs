/*
 * Drives the game's networking, login, scene, asset-bundle, table-loading and option code against
 * a local HTTP server that answers from files written under a temporary data folder and keeps a
 * log that the assertions read as lines like "POST path field=value". GameRig builds that setup
 * for each test, points the engine's environment variables at it, and reaches the game's internal
 * static members by reflection through S. Each test writes the replies it needs, drives the code
 * through bounded frame loops (RunUntil, Pump), then checks the logged request lines and the
 * values the game stored. GameRig.Dispose writes back the statics and environment variables, so
 * one test's settings do not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using nsNet;
using UnityEngine;
using Xunit;
using Step = nsNet.ComNetMain.eAccessStep;

namespace Game.Tests
{
	// What the core and ui-res tests share: the server stand-in on a free loopback port with a temp
	// data folder, the engine reset with its settings pointing there (restored on Dispose), bounded
	// frame loops, the shared objects of the Initialize scene, and the game's internal statics
	// (Common, ComUser, ComOption, ComLoad, HttpAdrData) reached by name.
	internal sealed class GameRig : IDisposable
	{
		/// <summary>
		/// Data is the folder given to the server for its reply files, and Res is passed to the
		/// engine as UNITY_STANDIN_RESOURCES. Both sit under one root named with a new GUID, so two
		/// rigs do not share files.
		/// </summary>
		public readonly string Data, Res;
		/// <summary>
		/// The server writes its request log here; Log reads it under a lock on this writer.
		/// </summary>
		readonly StringWriter m_Log = new StringWriter();
		readonly GameServer.Server m_Server;
		/// <summary>
		/// The value each environment variable had before Env changed it, keyed by name. An unset
		/// variable is stored as null, and because SetEnvironmentVariable with null deletes a
		/// variable, Dispose leaves it unset again.
		/// </summary>
		readonly Dictionary<string, string> m_Env = new Dictionary<string, string>();
		/// <summary>
		/// These are read once the engine has been reset, so Dispose can write the same values back
		/// even if a test changed them.
		/// </summary>
		readonly int m_SeVol, m_BgmVol, m_ProgOpenNo;
		/// <summary>
		/// m_DataTbl keeps the bundle table that was in place before CommonObject first replaced
		/// it. m_CommonBuilt records that this happened, so Dispose restores the table only in that
		/// case.
		/// </summary>
		int[] m_DataTbl;
		bool m_CommonBuilt;

		public GameRig(string platform = "Android")
		{
			string root = Path.Combine(Path.GetTempPath(), "core-test-" + Guid.NewGuid().ToString("N"));
			Data = Path.Combine(root, "data");
			Res = Path.Combine(root, "res");
			Directory.CreateDirectory(Data);
			Directory.CreateDirectory(Res);
			// The server starts first because its Prefix is the URL handed to GAME_SERVER_URL. All
			// of the variables are set before Engine.Reset runs.
			m_Server = TestServer.Start(Data, m_Log);
			Env("GAME_SERVER_URL", m_Server.Prefix);
			Env("UNITY_STANDIN_PLATFORM", platform);
			Env("UNITY_STANDIN_DATA", Path.Combine(root, "app"));
			Env("UNITY_STANDIN_RESOURCES", Res);
			Engine.Reset();
			// Engine log lines are dropped while the test runs; Dispose sends them to the console
			// again.
			Engine.OnLog = line => { };
			Engine.SetScreenSize(800, 480);
			S("HttpAdrData.SetWorldUrl", "world.example");
			// These values are read after the reset and are the ones Dispose puts back.
			m_SeVol = (int)S("nsCommon.ComOption.GetSeVol");
			m_BgmVol = (int)S("nsCommon.ComOption.GetBgmVol");
			m_ProgOpenNo = (int)S("nsCommon.Common.m_ProgOpenNo");	// StartUp sets it from the version file's line of the platform
		}

		/// <summary>
		/// Saves the variable's current value under its name, then overwrites it. Dispose replays
		/// the saved values.
		/// </summary>
		void Env(string key, string value)
		{
			m_Env[key] = Environment.GetEnvironmentVariable(key);
			Environment.SetEnvironmentVariable(key, value);
		}

		// Leaves the static settings the way a fresh install has them for the tests that follow.
		public void Dispose()
		{
			// The volumes and the open number go back to their saved values. Asset versions and
			// the session ID are cleared rather than restored, so each test starts with no saved
			// versions and no session.
			m_Server.Stop();
			S("nsCommon.ComOption.SetSeVol", m_SeVol);
			S("nsCommon.ComOption.SetBgmVol", m_BgmVol);
			S("nsCommon.Common.m_ProgOpenNo", m_ProgOpenNo);
			S("nsCommon.ComOption.SetAssetVersionClear");
			S("nsCommon.ComUser.ComUserSetSessionId", "");
			// m_DataTbl holds the original table only if CommonObject ran, so the table is written
			// back only then.
			if (m_CommonBuilt) nsAssetBundle.AssetBundleDef.m_DataTbl = m_DataTbl;
			foreach (KeyValuePair<string, string> e in m_Env) Environment.SetEnvironmentVariable(e.Key, e.Value);
			Engine.OnLog = line => Console.Out.WriteLine(line);
		}

		/// <summary>
		/// Writes bytes to root/path and creates any missing folders first, so a path such as
		/// "com/x.bytes" works in an empty root.
		/// </summary>
		public void File(string root, string path, byte[] bytes)
		{
			string file = Path.Combine(root, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			System.IO.File.WriteAllBytes(file, bytes);
		}
		/// <summary>
		/// A reply for a URL path is stored as that path plus ".json" under Data; for example,
		/// Reply("a", json) writes Data/a.json.
		/// </summary>
		public void Reply(string path, string json) { File(Data, path + ".json", Encoding.UTF8.GetBytes(json)); }
		/// <summary>
		/// Returns a snapshot of everything logged so far, taken under the writer's lock.
		/// </summary>
		public string Log { get { lock (m_Log) return m_Log.ToString(); } }

		// Frames until done holds, at most max; each frame leaves the local HTTP replies a little real time.
		public static bool RunUntil(Func<bool> done, int max = 600)
		{
			// done is checked before every frame, so a condition that already holds runs no frame
			// at all. With max 600 and a 2 ms sleep per frame, the loop sleeps about 1.2 s in
			// total before it gives up.
			for (int i = 0; i < max; i++)
			{
				if (done()) return true;
				Engine.RunFrame();
				Thread.Sleep(2);
			}
			// One last check after the final frame, so a condition that frame max met still counts
			// as reached.
			return done();
		}

		public static GameObject Obj(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}
		/// <summary>
		/// Each call makes a new object named Net holding a new DbAccess, so no request state is
		/// shared between accessors.
		/// </summary>
		public static DbAccess Db() { return Obj("Net", typeof(DbAccess)).GetComponent<DbAccess>(); }

		// The objects that Initialize leaves for every later scene (network, input, menu, font,
		// sound, fader, the services ComUpdate registers, the 2D camera that owns the FlashUI),
		// after its first frame. What StartUp leaves: an install list with no bundles (art and
		// animations come from Resources) and the card table download.
		public GameObject CommonObject()
		{
			// Only the first call saves the table; later calls must not replace the saved original
			// with the -2 table set below.
			if (!m_CommonBuilt) m_DataTbl = nsAssetBundle.AssetBundleDef.m_DataTbl;
			m_CommonBuilt = true;
			// The array has IMPORT_DATA + 1 entries, one for each index from 0 through
			// IMPORT_DATA, and every entry is -2.
			nsAssetBundle.AssetBundleDef.m_DataTbl = Enumerable.Repeat(-2, (int)nsAssetBundle.AssetBundleDef.eDataTbl.IMPORT_DATA + 1).ToArray();
			// The card table download is put where ComLoad keeps it before any component that
			// could read it exists.
			S("nsCommon.ComLoad.m_WwwCardData2", Download("com/CardParam2Data2.bytes", new byte[8]));
			GameObject common = Obj("CommonObject", typeof(DbAccess), typeof(TouchInput), typeof(ComGMenu), typeof(UnityResources), typeof(FontObject));
			common.GetComponent<FontObject>().m_FontSize00 = 20;
			common.AddComponent(typeof(ComUpdate));
			// The sound object is parented under CommonObject.
			Obj("SysSoundObject").transform.parent = common.transform;
			Obj("Camera2D", typeof(Camera), typeof(Camera2D), typeof(GUIFader));
			// One frame runs so the start-up code of the new components has run before the caller
			// uses the object.
			Engine.RunFrame();
			return common;
		}

		// A download the way ComLoad keeps them (a finished WWW), here from the server stand-in.
		public WWW Download(string path, byte[] bytes)
		{
			File(Data, path, bytes);
			WWW www = new WWW("http://assets-server.example/" + path);
			for (int i = 0; i < 500 && !www.isDone; i++) Thread.Sleep(2);
			return www;
		}

		// The message table (MessageData): count, header table offset, 44-byte headers, then each
		// text (UTF-8) followed by its 12-byte commands (id, param, byte offset) at a 4-byte boundary.
		public static byte[] MessageTable(int count, Dictionary<int, (string text, int[][] cmds, int words)> msgs)
		{
			MemoryStream data = new MemoryStream();
			BinaryWriter w = new BinaryWriter(data);
			// The header table starts at byte 8, right after the count and the table offset. The
			// body starts after count headers of 44 bytes each; for example, count 2 gives a body
			// starting at byte 96.
			int headers = 8, body = headers + count * 44;
			w.Write(count);
			w.Write(headers);
			// Extending the stream reserves the zero-filled header table, so each text can be
			// appended at data.Length.
			data.SetLength(body);
			for (int i = 0; i < count; i++)
			{
				(string text, int[][] cmds, int words) m;
				// An index missing from msgs gets an empty text, no commands and a words value of
				// 1.
				if (!msgs.TryGetValue(i, out m)) m = ("", new int[0][], 1);
				byte[] t = Encoding.UTF8.GetBytes(m.text);
				// Each text goes at the current end of the stream; with count 2, the first text
				// lands at byte 96.
				int ofs = (int)data.Length;
				data.Position = headers + i * 44;
				// Eleven ints, 44 bytes in all, fill the header. The text length and offset come
				// first, and the command count and words value come last; the values in between
				// are always written as these fixed numbers.
				foreach (int v in new[] { t.Length, ofs, 0, 1, 0, 4, 20, 0x102030, 2, m.cmds.Length, m.words }) w.Write(v);
				data.Position = ofs;
				w.Write(t);
				// (length + 3) & ~3 rounds up to a 4-byte boundary. A 3-byte text puts its
				// commands at ofs + 4, a 5-byte text at ofs + 8, and an empty text at ofs itself.
				data.Position = ofs + ((t.Length + 3) & ~3);
				foreach (int[] c in m.cmds) foreach (int v in c) w.Write(v);
				// Padding alone moves Position without writing anything. For example, a 3-byte
				// text with no commands leaves Length at ofs + 3 while Position is at ofs + 4, so
				// the stream is extended here and the next text starts aligned.
				data.SetLength(Math.Max(data.Length, data.Position));
			}
			return data.ToArray();
		}

		// Loads a message table into the MessageLoader that ComUpdate registered, as ComLoad does.
		public void LoadMessages(byte[] table)
		{
			// The download is finished and stored in ComLoad's field before the loader reads it
			// with the test message type.
			S("nsCommon.ComLoad.m_WwwMessageData", Download("com/MessageData.bytes", table));
			((MessageLoader)S("nsCommon.Common.GetMessageLoader")).Load(nsResource.MessageResources.eType.MSG_DATA_TEST);
		}

		// A static field (set when a value is given) or a static method of the game, by "Namespace.Type.Member".
		public static object S(string path, params object[] args)
		{
			// The path is split at its last dot. "nsCommon.ComOption.GetSeVol" gives the type
			// nsCommon.ComOption and the member GetSeVol, and "HttpAdrData.SetWorldUrl" names a
			// type in the global namespace.
			int dot = path.LastIndexOf('.');
			// Types are looked up in the assembly that holds DbAccess; with throwOnError set to
			// true, a missing type throws instead of returning null.
			Type type = typeof(DbAccess).Assembly.GetType(path.Substring(0, dot), true);
			string name = path.Substring(dot + 1);
			const BindingFlags F = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			// A field wins over a method of the same name. When an argument is given, the field is
			// set and then read back, so S(field, v) returns v as stored. SetValue needs the
			// field's exact type, which is why callers cast values to short or uint.
			FieldInfo f = type.GetField(name, F);
			if (f != null)
			{
				if (args.Length > 0) f.SetValue(null, args[0]);
				return f.GetValue(null);
			}
			// A method matches when its name, parameter count and argument types all fit. A null
			// argument fits any parameter, and for a ref or out parameter the element type is
			// checked. The first match found is invoked; a void method returns null.
			foreach (MethodInfo m in type.GetMethods(F))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name == name && ps.Length == args.Length && ps.Select((p, i) => args[i] == null ||
					(p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).IsInstanceOfType(args[i])).All(b => b))
					return m.Invoke(null, args);
			}
			// Neither a field nor a method with that name, argument count and argument types was
			// found.
			throw new MissingMemberException(path);
		}
	}

	public class CoreTests
	{
		/// <summary>
		/// A short alias for GameRig.S inside the test bodies.
		/// </summary>
		static object S(string path, params object[] args) { return GameRig.S(path, args); }
		/// <summary>
		/// CallerFilePath fills in this source file's path at compile time. From tests/Game.Tests,
		/// going up two levels and then into example/data finds the example tree whatever the
		/// working directory is.
		/// </summary>
		static string ExampleData([System.Runtime.CompilerServices.CallerFilePath] string self = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(self), "..", "..", "example", "data"));
		}

		// ComUpdate's order: the network step, then the caller asks again each frame.
		static Step Pump(ComNetMain net, Func<Step> request)
		{
			// If RunUntil gives up after its 600 frames, Pump returns eWAIT.
			Step step = Step.eWAIT;
			GameRig.RunUntil(() => { net.ComNetMainContMain(); step = request(); return step != Step.eWAIT; });
			return step;
		}

		[Fact]
		public void UserDataRequestSendsUserAndSessionAndAppliesTheReply()
		{
			using GameRig rig = new GameRig();
			rig.Reply("gallia_sh/user/basicInfo", "{\"result\":0,\"rankCategory\":3,\"honorPoint\":120,\"ducat\":5000,\"tp\":40,\"st\":12,\"cardNumber\":55,\"maxCardNumber\":200}");
			S("nsCommon.ComUser.ComUserSetUserId", 7);
			S("nsCommon.ComUser.ComUserSetSessionId", "s1");
			ComNetMain net = new ComNetMain(GameRig.Db());
			// The first call queues the request. Pump keeps running the network step and calling
			// again until the answer is no longer eWAIT.
			Assert.Equal(Step.eCOMP, Pump(net, () => net.ComNetSetUserDataDbAccessReq(true)));
			Assert.Contains("POST /gallia_sh/user/basicInfo userId=7 sessionID=s1", rig.Log);
			// Reply fields land in ComUser under their own names: ducat as DCT, honorPoint as
			// FamePoint and maxCardNumber as CardMaxNum.
			Assert.Equal(5000, S("nsCommon.ComUser.ComUserGetDCT"));
			Assert.Equal(40, S("nsCommon.ComUser.ComUserGetTP"));
			Assert.Equal(12, S("nsCommon.ComUser.ComUserGetST"));
			Assert.Equal(120, S("nsCommon.ComUser.ComUserGetFamePoint"));
			Assert.Equal(200, S("nsCommon.ComUser.ComUserGetCardMaxNum"));
		}

		[Theory]
		[InlineData("{\"result\":0,\"maintenance\":0}", Step.eCOMP)]
		[InlineData("{\"result\":0,\"maintenance\":1}", Step.eMAINTE)]
		[InlineData("{\"result\":2,\"maintenance\":0}", Step.eMAINTE)]
		[InlineData("{\"result\":-2,\"maintenance\":0}", Step.eFAILED)]
		[InlineData("{\"result\":31,\"maintenance\":0}", Step.eERROR)]
		[InlineData(null, Step.eFAILED)]
		public void ResultCodeOfTheReplyChoosesTheEndStep(string reply, Step expected)
		{
			using GameRig rig = new GameRig();
			// With no reply file written, the request gets no reply, and the table expects
			// eFAILED.
			if (reply != null) rig.Reply("gallia_login/world/maintenanceInfo", reply);
			ComNetMain net = new ComNetMain(GameRig.Db());
			// Maintenance 1 and result 2 both end in eMAINTE, -2 ends in eFAILED, 31 in eERROR,
			// and result 0 with no maintenance in eCOMP.
			Assert.Equal(expected, Pump(net, () => net.ComNetChkMente()));
			Assert.Contains("POST /gallia_login/world/maintenanceInfo platform=2", rig.Log);
		}

		[Fact]
		public void SessionIdGoesEncryptedWithACounterThatAnUnsentCancelledRequestWindsBack()
		{
			using GameRig rig = new GameRig();
			rig.Reply("gallia_sh/user/basicInfo", "{\"result\":0}");
			using RSA rsa = RSA.Create(1024);
			RSAParameters key = rsa.ExportParameters(false);
			// The session ID carries the public exponent and modulus in Base64 after its first two
			// parts; the game encrypts the ID it sends with this key.
			S("nsCommon.ComUser.ComUserSetSessionId", "12_ab_" + Convert.ToBase64String(key.Exponent) + "_" + Convert.ToBase64String(key.Modulus));
			ComNetMain net = new ComNetMain(GameRig.Db());
			// This request is queued and cancelled before any frame runs, so it is never sent.
			net.ComNetSetUserDataDbAccessReq(true);
			net.SetCancelAll();
			Pump(net, () => net.ComNetSetUserDataDbAccessReq(true));
			Pump(net, () => net.ComNetSetUserDataDbAccessReq(true));
			// Every sessionID value in the log is decrypted with the private key using PKCS#1 v1.5
			// padding.
			string[] sent = Regex.Matches(rig.Log, "sessionID=(\\S+)").Select(m =>
				Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(m.Groups[1].Value), RSAEncryptionPadding.Pkcs1))).ToArray();
			// The two IDs that were sent end in 1 and 2, so the cancelled request did not use up
			// counter 1.
			Assert.Equal(new[] { "12_ab_1", "12_ab_2" }, sent);
		}

		[Fact]
		public void ComNetBaseSendsQueuedRequestsInTurnAndHandsEachReplyOnce()
		{
			using GameRig rig = new GameRig();
			rig.Reply("gallia_sh/system/checkName", "{\"result\":0}");
			rig.Reply("gallia_sh/system/warCondition", "{\"result\":0,\"country\":2,\"dct\":10,\"tp\":3}");
			S("nsCommon.ComUser.ComUserSetAccId", "acc9");
			nsWorldNet.WorldNetMain world = new nsWorldNet.WorldNetMain(GameRig.Db());
			world.InitCue();	// as the world scene does before it starts: nothing left from earlier scenes
			Assert.True(world.SendReqCheckName("Bob"));
			Assert.True(world.SendReqWarCondition());
			nsNetBase.ComNetBaseParam name = null, war = null;
			bool ok;
			// The CHECK_NAME reply can be read once it has arrived. At that point warCondition
			// must not be in the log yet, because queued requests are posted one at a time.
			Assert.True(GameRig.RunUntil(() => { world.Update(); return world.RecvDbAccessReq(out ok, ref name, nsWorldNet.eWorldNetParamType.CHECK_NAME); }));
			Assert.DoesNotContain("warCondition", rig.Log);
			// A second read of the same type fails, because each reply is handed out only once.
			Assert.False(world.RecvDbAccessReq(out ok, ref name, nsWorldNet.eWorldNetParamType.CHECK_NAME));
			Assert.True(GameRig.RunUntil(() => { world.Update(); return world.RecvDbAccessReq(out ok, ref war, nsWorldNet.eWorldNetParamType.WAR_CONDITION); }));
			// The reply's country field is parsed into WorldNetWarCondition.
			Assert.Equal(2, ((nsWorldNet.WorldNetWarCondition)war).country);
			Assert.Contains("POST /gallia_sh/system/checkName userName=Bob accid=acc9", rig.Log);
			Assert.Contains("POST /gallia_sh/system/warCondition accid=acc9", rig.Log);
		}

		[Fact]
		public void ComNetBaseKeepsAnUnreadReplyAndSendsTheValuesOfASlotReusedAfterTheQueueIsCleared()
		{
			using GameRig rig = new GameRig();
			rig.Reply("gallia_sh/system/checkName", "{\"result\":0}");
			rig.Reply("gallia_sh/system/warCondition", "{\"result\":0,\"country\":2,\"dct\":10,\"tp\":3}");
			S("nsCommon.ComUser.ComUserSetAccId", "acc7");
			var check = nsWorldNet.eWorldNetParamType.CHECK_NAME;
			nsWorldNet.WorldNetMain world = new nsWorldNet.WorldNetMain(GameRig.Db());
			world.InitCue();
			List<string>[] lists = { new List<string> { "Ann" }, new List<string> { "acc9" } };
			// The lists supply the values for the check-name fields: first the user name, then the
			// account ID.
			Assert.True(world.SendDbAccessReqList(check, lists));
			world.InitCue();	// an error drops the queue; the caller fills its lists again
			// The request sent after the queue is filled again must carry Cid, the value the lists
			// hold now.
			lists[0][0] = "Cid";
			Assert.True(world.SendDbAccessReqList(check, lists));
			Assert.True(world.SendReqWarCondition());
			nsNetBase.ComNetBaseParam name = null, war = null;
			bool ok;
			// Both replies arrive before either is read; reading and freeing the later one keeps the first.
			Assert.True(GameRig.RunUntil(() => { world.Update(); return world.RecvDbAccessReq(out ok, ref war, nsWorldNet.eWorldNetParamType.WAR_CONDITION); }));
			// The WAR_CONDITION reply has already been handed out; the CHECK_NAME reply that
			// arrived earlier is still waiting to be read.
			Assert.False(world.RecvDbAccessReq(out ok, ref war, nsWorldNet.eWorldNetParamType.WAR_CONDITION));
			Assert.True(world.RecvDbAccessReq(out ok, ref name, check));
			Assert.IsType<nsWorldNet.WorldNetCheckName>(name);
			// The account ID comes from the lists (acc9), not from ComUser's acc7.
			Assert.Contains("POST /gallia_sh/system/checkName userName=Cid accid=acc9", rig.Log);
			// A slot that held lists, then a plain request.
			world.InitCue();
			Assert.True(world.SendDbAccessReqList(check, lists));
			world.InitCue();
			Assert.True(world.SendReqCheckName("Bob"));
			Assert.True(GameRig.RunUntil(() => { world.Update(); return world.RecvDbAccessReq(out ok, ref name, check); }));
			Assert.Contains("POST /gallia_sh/system/checkName userName=Bob accid=acc7", rig.Log);
		}

		[Fact]
		public void ARequestStartedAfterACancelIsFollowedOnlyByItsOwnRun()
		{
			using GameRig rig = new GameRig();
			// The two replies carry different result codes, so the result that is read shows which
			// request it came from.
			rig.Reply("a", "{\"result\":1}");
			rig.Reply("b", "{\"result\":2}");
			List<string> log = new List<string>();
			// Log lines are collected here so exceptions can be checked for; Dispose sets the
			// console logger back.
			Engine.OnLog = line => log.Add(line);
			DbAccess db = GameRig.Db();
			Assert.True(db.DbAccessSetStart("http://game-server.example/a"));
			// Request a runs for two frames before every access is cancelled and b is started.
			Engine.RunFrame();
			Engine.RunFrame();
			db.DbAccessSetCancelAll();
			Assert.True(db.DbAccessSetStart("http://game-server.example/b"));
			Thread.Sleep(300);	// b's reply is in before the next poll
			nsNet.ComNetResult res = null;
			// The result is read within 30 frames, and then 10 more frames run so that anything a
			// late completion of a causes shows up in the result or the log.
			Assert.True(GameRig.RunUntil(() => db.DbAccessGetResData(ref res), 30));
			GameRig.RunUntil(() => false, 10);
			// A result of 2 means the data came from b, not from the cancelled a.
			Assert.Equal(2, res.result);
			Assert.DoesNotContain(log, line => line.Contains("[Exception]"));
		}

		[Fact]
		public void ComNet2MainSendsInTurnAndAnErrorResultLeavesTheReplyUnapplied()
		{
			using GameRig rig = new GameRig();
			// getCost answers with error result 31 and a cost of 99; getSynthesizePrice answers
			// with result 0 and its magnifications.
			rig.Reply("gallia_sh/deck/getCost", "{\"result\":31,\"cost\":99}");
			rig.Reply("gallia_sh/personalCard/getSynthesizePrice", "{\"result\":0,\"exp_up_magnification\":150,\"potential_up_magnification\":100,\"order_up_magnification\":100,\"rank_up_magnification\":100}");
			S("nsCommon.ComUser.ComUserSetUserId", 7);
			S("nsCommon.ComUser.ComUserSetSessionId", "s1");
			// The deck cost maximum starts at 40, so the later check shows the error reply changed
			// nothing.
			S("nsCommon.ComUser.ComUserSetDeckCostMax", 40);
			nsCommon.DeckManagerNet net = new nsCommon.DeckManagerNet(GameRig.Db());
			var wait = nsCommon.DeckManagerNet.eAcStep.WAIT;
			var cost = wait;
			var param = wait;
			// Both accesses are asked for before the loop, which queues them in this order.
			net.DeckManagerNetSetDeckCostAccess();
			net.DeckManagerNetSetCardServerDataAccess();
			Assert.True(GameRig.RunUntil(() =>
			{
				net.DeckManagerNetContMain();
				// Each access is asked again only while its answer is WAIT, so a finished access
				// is not requested a second time.
				if (cost == wait) cost = net.DeckManagerNetSetDeckCostAccess();
				if (param == wait) param = net.DeckManagerNetSetCardServerDataAccess();
				return cost != wait && param != wait;
			}));
			Assert.Equal(nsCommon.DeckManagerNet.eAcStep.ERR_OTHER, cost);
			Assert.Equal(nsCommon.DeckManagerNet.eAcStep.COMPLETE, param);
			Assert.Equal(40, S("nsCommon.ComUser.ComUserGetDeckCostMax"));
			int exp = 0, pot = 0, order = 0, rank = 0;
			// Only the successful reply is applied: its exp_up_magnification of 150 comes back
			// through DeckManagerNetChkCompoPer.
			Assert.True(net.DeckManagerNetChkCompoPer(ref exp, ref pot, ref order, ref rank));
			Assert.Equal(150, exp);
			string log = rig.Log;
			// getCost is posted before getSynthesizePrice, in the order they were queued.
			Assert.True(log.IndexOf("POST /gallia_sh/deck/getCost userId=7 sessionID=s1") < log.IndexOf("POST /gallia_sh/personalCard/getSynthesizePrice userId=7 sessionID=s1"));
		}

		[Theory]
		[InlineData("{\"result\":0,\"userId\":7,\"worldNo\":3,\"userName\":\"Ann\",\"country\":1,\"strongholdId\":5,\"sessionID\":\"s9\"}", nsSystem.UserLoginMain.eLoginStat.eCOMPLETE_CONTINUE)]
		[InlineData("{\"result\":11,\"worldNo\":3,\"sessionID\":\"s9\"}", nsSystem.UserLoginMain.eLoginStat.eCOMPLETE_NEW_GAME)]
		[InlineData("{\"result\":12}", nsSystem.UserLoginMain.eLoginStat.eFAILED_PRIVILIX_ID)]
		[InlineData("{\"result\":13}", nsSystem.UserLoginMain.eLoginStat.eFAILED_PRIVILIX_TICKET)]
		[InlineData("{\"result\":14}", nsSystem.UserLoginMain.eLoginStat.eFAILED_WORLD)]
		[InlineData(null, nsSystem.UserLoginMain.eLoginStat.eFAILED_OTHER)]
		public void LoginSendsIdAndWorldAndMapsTheReply(string reply, nsSystem.UserLoginMain.eLoginStat expected)
		{
			using GameRig rig = new GameRig();
			if (reply != null) rig.Reply("gallia_sh/system/login", reply);
			// The user ID starts at 0 and stays 0 after any reply other than a continued login.
			S("nsCommon.ComUser.ComUserSetUserId", 0);
			nsSystem.UserLoginMain login = new nsSystem.UserLoginMain(GameRig.Db());
			// The first call only queues the login and answers eWAIT; the loop then calls again
			// until the status changes.
			nsSystem.UserLoginMain.eLoginStat stat = login.UserLoginMainSetLoginReq("pid5", 3);
			Assert.Equal(nsSystem.UserLoginMain.eLoginStat.eWAIT, stat);
			GameRig.RunUntil(() => (stat = login.UserLoginMainSetLoginReq("pid5", 3)) != nsSystem.UserLoginMain.eLoginStat.eWAIT);
			Assert.Equal(expected, stat);
			Assert.Contains("POST /gallia_sh/system/login accid=pid5 worldNo=3", rig.Log);
			bool cont = expected == nsSystem.UserLoginMain.eLoginStat.eCOMPLETE_CONTINUE;
			// Only eCOMPLETE_CONTINUE applies the reply's user ID 7, name, session and stronghold
			// to ComUser.
			Assert.Equal(cont ? 7 : 0, S("nsCommon.ComUser.ComUserGetUserId"));
			if (cont)
			{
				Assert.Equal("Ann", S("nsCommon.ComUser.ComUserGetUserName"));
				Assert.Equal("s9", S("nsCommon.ComUser.ComUserGetSessionId"));
				Assert.Equal(5, S("nsCommon.ComUser.ComUserGetStrongholdId"));
			}
		}

		// A refused registration (20: no user name) sets no user and leaves the scene.
		[Theory]
		[InlineData(0, true)]
		[InlineData(20, false)]
		public void RegistSceneOkRegistersTheUserThenSavesTheSkippedTutorial(int result, bool registered)
		{
			using GameRig rig = new GameRig();
			// The result code is the only thing that changes between the two cases; the rest of
			// the reply is the user and session the scene applies when registration succeeds.
			rig.Reply("gallia_sh/system/registerUser", "{\"result\":" + result + ",\"userId\":12,\"worldNo\":1,\"userName\":\"YourName\",\"country\":1,\"strongholdId\":4,\"sessionID\":\"s5\"}");
			rig.Reply("gallia_sh/tutorial/setProgress", "{\"result\":0}");
			S("nsCommon.ComUser.ComUserSetAccId", "acc3");
			S("nsCommon.ComUser.ComUserSetStrongholdId", 0);
			// The scene relies on the shared objects CommonObject builds.
			rig.CommonObject();
			Engine.RegisterScene("UserRegist", () => GameRig.Obj("UserRegistScene", typeof(UserRegistScene), typeof(DbAccess)));
			Engine.RegisterScene("DebugStartMenu", () => { });
			Engine.LoadScene("UserRegist");
			Engine.RunFrame();
			Engine.FeedTap(350, 480 - 405);	// OK (GUI 300,380 100x50)
			// With result 20, DebugStartMenu never loads, so RunUntil gives up after 600 frames
			// and returns false.
			Assert.Equal(registered, GameRig.RunUntil(() => Application.loadedLevelName == "DebugStartMenu"));
			Assert.Contains("POST /gallia_sh/system/registerUser accid=acc3 userName=YourName country=" + (int)nsCommon.eNationality.RANDOM + " loginID=0 platform=2", rig.Log);
			// The tutorial save is sent with the new user's ID 12 and session s5, and only after a
			// successful registration.
			Assert.Equal(registered, rig.Log.Contains("POST /gallia_sh/tutorial/setProgress userId=12 tutorialId=-1 sessionID=s5"));
			Assert.Equal(registered, (int)S("nsCommon.ComUser.ComUserGetStrongholdId") == 4);
		}

		[Theory]
		[InlineData(317, "Stronghold")]
		[InlineData(2, "TitleWorldSelect")]
		public void LogoutOkButtonReturnsToTheSceneTheErrorCodeNames(int code, string scene)
		{
			using GameRig rig = new GameRig();
			rig.CommonObject();
			// The count is the highest eMsgNum value plus one, so every message number has an
			// entry, each one empty.
			rig.LoadMessages(GameRig.MessageTable(Enum.GetValues(typeof(nsMsgEnum.MsgEnumData.eMsgNum)).Cast<int>().Max() + 1,
				new Dictionary<int, (string, int[][], int)>()));
			// The skin, with two custom styles, and a small background texture are set inside the
			// scene factory, so the scene has them from its first frame.
			GUISkin skin = ScriptableObject.CreateInstance<GUISkin>();
			skin.customStyles = new[] { new GUIStyle(), new GUIStyle() };
			Engine.RegisterScene("Logout", () =>
			{
				LogoutScene logout = GameRig.Obj("LogoutScene", typeof(LogoutScene), typeof(DbAccess)).GetComponent<LogoutScene>();
				logout.m_GuiSkin = skin;
				logout.TexBg = new Texture2D(4, 4);
			});
			Engine.RegisterScene(scene, () => { });
			// Logout type 0 with this code decides the next scene: 317 leads to Stronghold and 2
			// to TitleWorldSelect.
			LogoutScene.SetLogoutType(0, code);
			Engine.LoadScene("Logout");
			// Twenty frames run so the logout screen is up before the tap.
			GameRig.RunUntil(() => false, 20);
			Engine.FeedTap(400, 480 - 300);	// OK (GUI 346,274 108x60)
			Assert.True(GameRig.RunUntil(() => Application.loadedLevelName == scene, 120));
		}

		[Fact]
		public void GpPaymentIsNotGrantedWhileBillingAnswersUnpaid()
		{
			using GameRig rig = new GameRig();
			GameRig.Obj("HspPlugin", typeof(HSPUnityPluginController));
			MainController main = GameRig.Obj("CommonObject", typeof(MainController)).GetComponent<MainController>();
			Engine.RunFrame();
			// Starts a payment, which sets the continue flag checked next.
			S("nsCommon.Common.SetGpPayment", 0);
			Assert.True(main.GpPaymentContFlg);
			// While the purchase does not succeed, ChkGpPayment answers CANCEL and clears the
			// continue flag.
			Assert.Equal(MainController.ePaymentResult.CANCEL, main.ChkGpPayment());
			Assert.False(main.GpPaymentContFlg);
			// A static switch makes purchases succeed. The finally block turns it off again so
			// later tests see unpaid billing.
			HSPPayment.PurchaseSucceeds = true;
			try
			{
				S("nsCommon.Common.SetGpPayment", 0);
				Assert.Equal(MainController.ePaymentResult.SUCCESS, main.ChkGpPayment());
			}
			finally { HSPPayment.PurchaseSucceeds = false; }
		}

		[Fact]
		public void StartUpInstallsTheBundlesOnceAndSkipsThemWhenTheSavedVersionMatches()
		{
			using GameRig rig = new GameRig();
			string example = ExampleData();
			// Copies the whole example data tree into Data, keeping the relative paths.
			foreach (string f in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
				rig.File(rig.Data, Path.GetRelativePath(example, f), System.IO.File.ReadAllBytes(f));
			S("nsCommon.ComOption.SetAssetVersionClear");	// a fresh install
			for (int run = 0; run < 2; run++)
			{
				// Each run resets the engine, registers the scenes again and loads StartUp.
				Engine.Reset();
				Engine.SetScreenSize(800, 480);
				Engine.RegisterScene("StartUp", () => GameRig.Obj("StartUp", typeof(StartUp), typeof(DbAccess)));
				Engine.RegisterScene("Initialize", () => { });
				Engine.LoadScene("StartUp");
				// StartUp gets up to 2000 frames to hand over to Initialize.
				Assert.True(GameRig.RunUntil(() => Application.loadedLevelName == "Initialize", 2000));
			}
			// Both runs check for maintenance, but the title bundle is fetched only once: the
			// second run finds the saved version and skips it.
			Assert.Equal(2, Regex.Matches(rig.Log, "/gallia_login/world/maintenanceInfo").Count);
			Assert.Single(Regex.Matches(rig.Log, "/assets/unity4/and/and_title.assetbundle"));
			// Asset version slot 0 is saved as 1 after the install.
			Assert.Equal(1, S("nsCommon.ComOption.GetAssetVersion", 0));
		}

		[Fact]
		public void StartUpReadsTheAssetListFromTheThreeDigitFolderOfFileNumberTen()
		{
			using GameRig rig = new GameRig();
			string example = ExampleData();
			foreach (string f in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
				rig.File(rig.Data, Path.GetRelativePath(example, f), System.IO.File.ReadAllBytes(f));
			// The reply names asset file number 10.
			rig.Reply("gallia_login/world/getAssetFileNoTitleScreen", "{\"result\":0,\"webVersion\":0,\"andVersion\":0,\"iosVersion\":0,\"assetVersion\":1,\"assetFileNo\":10}");
			string com = Path.Combine(example, "assets", "unity4", "com");
			// The master and version files are also written under names ending in _10, for file
			// number 10.
			rig.File(rig.Data, "assets/unity4/com/apri_master_ver_10.bytes", System.IO.File.ReadAllBytes(Path.Combine(com, "apri_master_ver.bytes")));
			string[] ver = System.IO.File.ReadAllLines(Path.Combine(com, "apri_ver.bytes"));
			ver[9] = (int.Parse(ver[9]) | 0x80000).ToString();	// the phone's line of program flags: asset files in folders
			rig.File(rig.Data, "assets/unity4/com/apri_ver_10.bytes", Encoding.UTF8.GetBytes(string.Join("\n", ver) + "\n"));
			Engine.RegisterScene("StartUp", () => GameRig.Obj("StartUp", typeof(StartUp), typeof(DbAccess)));
			Engine.LoadScene("StartUp");
			// Waits, for at most 2000 frames, until any assets_list request is logged.
			GameRig.RunUntil(() => rig.Log.Contains("assets_list"), 2000);
			// The file number is reset so later tests do not start with 10.
			S("nsCommon.Common.m_AssetFileNo", 0);
			// Number 10 becomes the three-digit folder 010.
			Assert.Contains("POST /assets/unity4/com/010/assets_list.bytes", rig.Log);
		}

		// ComAssetBundle from its first state, with three general packs a, b and c (0, 1, 2), the
		// manager that takes their requests, and a finished download of a bundle holding "a" to hand
		// to its callbacks; every state and table is put back afterwards.
		static void WithAssetPacks(Action<AssetBundleResult> body)
		{
			using GameRig rig = new GameRig();
			// These tables are saved before the body changes them and restored in the finally
			// block.
			object[] tables = { nsAssetBundle.AssetBundleDef.m_VerChkTbl1, nsAssetBundle.AssetBundleDef.m_VerNoTbl1, nsAssetBundle.AssetBundleDef.m_CommonTbl };
			string[,] names = nsCommon.ComAssetBundle.m_Import.m_NameTbl;
			// The zip holds one entry, a.txt, containing "a". leaveOpen is true, so the
			// MemoryStream stays usable after the archive is disposed and ToArray returns the
			// finished bytes.
			MemoryStream zip = new MemoryStream();
			using (System.IO.Compression.ZipArchive z = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
				using (StreamWriter w = new StreamWriter(z.CreateEntry("a.txt").Open())) w.Write("a");
			AssetBundleResult result = new AssetBundleResult(rig.Download("a.zip", zip.ToArray()));
			try
			{
				ResetAssetBundle();
				// VER_CHK_NUM + 1 entries, each 100.
				nsAssetBundle.AssetBundleDef.m_VerChkTbl1 = Enumerable.Repeat(100, nsAssetBundle.AssetBundleDef.VER_CHK_NUM + 1).ToArray();
				nsAssetBundle.AssetBundleDef.m_VerNoTbl1 = new int[nsAssetBundle.AssetBundleDef.VER_CHK_NUM];
				nsAssetBundle.AssetBundleDef.m_CommonTbl = new bool[nsAssetBundle.AssetBundleDef.VER_CHK_NUM];
				// Pack indexes 0, 1 and 2 map to the rows a, b and c.
				nsCommon.ComAssetBundle.m_Import.m_NameTbl = new string[,] { { "a", "a" }, { "b", "b" }, { "c", "c" } };
				GameRig.Obj("AssetBundleManager", typeof(AssetBundleManager));
				body(result);
			}
			finally
			{
				// The reset runs again in finally, so even a failing body leaves no request or
				// counter behind.
				ResetAssetBundle();
				nsAssetBundle.AssetBundleDef.m_VerChkTbl1 = (int[])tables[0];
				nsAssetBundle.AssetBundleDef.m_VerNoTbl1 = (int[])tables[1];
				nsAssetBundle.AssetBundleDef.m_CommonTbl = (bool[])tables[2];
				nsCommon.ComAssetBundle.m_Import.m_NameTbl = names;
			}
		}
		static void ResetAssetBundle()
		{
			// Sets every ComAssetBundle static back to its first state: slots and buffer and data
			// indexes to -1, the ring cursor to 0, no current or cancelled request, and the
			// download step and counters to zero.
			foreach (nsCommon.AssetData slot in (nsCommon.AssetData[])S("nsCommon.ComAssetBundle.m_AssetData")) slot.m_ReadDataNo = -1;
			Array.Fill((int[])S("nsCommon.ComAssetBundle.m_ReadAssetBufferNo"), -1);
			Array.Fill((int[])S("nsCommon.ComAssetBundle.m_ReadAssetDataNo"), -1);
			S("nsCommon.ComAssetBundle.m_ReadAssetLastNo", 0);
			S("nsCommon.ComAssetBundle.m_ReadAssetNowDataNo", -1);
			S("nsCommon.ComAssetBundle.m_ReadAssetNowCancelNo", -1);
			S("nsCommon.ComAssetBundle.m_DownloadStep", (short)0);
			S("nsCommon.ComAssetBundle.m_DownloadCnt", 0u);
			S("nsCommon.ComAssetBundle.m_DownloadFaileNum", 0);
		}
		/// <summary>
		/// As the tests use its result, 0 means still pending, 1 loaded and 2 given up.
		/// </summary>
		static int Read(int pack) { return nsCommon.ComAssetBundle.ComAssetBundleContReadReq(pack); }

		// A download that times out (450 calls without progress) is retried; the callbacks of the
		// requests that timed out come late, one while the retry runs and one after it has finished.
		[Fact]
		public void AssetBundleLateCallbacksOfTimedOutRequestsLeaveTheRetryAndItsBundle()
		{
			WithAssetPacks(result =>
			{
				// The first read issues the request, in ring record 0.
				Assert.Equal(0, Read(0));
				for (int retry = 1; retry <= 2; retry++)
				{
					// Read keeps being called while ChkRequest is true, at most 1000 times. The
					// timeout of 450 calls without progress falls well inside that.
					for (int i = 0; i < 1000 && nsCommon.ComAssetBundle.ComAssetBundleChkRequest(); i++) Read(0);
					Assert.Equal(0, Read(0));	// the failure is counted
					Assert.Equal(0, Read(0));	// and the request issued again, in ring record 1, then 2
				}
				// The late success for record 0 arrives while record 2's retry runs, and it must
				// not end that retry: ChkRequest is still true.
				nsCommon.ComAssetBundle.ComAssetBundleChkReadSuccess(result, 0);
				Assert.True(nsCommon.ComAssetBundle.ComAssetBundleChkRequest());
				// Record 2's success loads the bundle. Record 1's late success afterwards leaves
				// it in place, so pack 0 reads 1 and "a" can be opened.
				nsCommon.ComAssetBundle.ComAssetBundleChkReadSuccess(result, 2);
				nsCommon.ComAssetBundle.ComAssetBundleChkReadSuccess(result, 1);
				Assert.Equal(1, Read(0));
				Assert.NotNull(nsCommon.ComAssetBundle.ComAssetBundleInitData("a"));
			});
		}

		// Failed downloads: a pack's third failure in a row gives up (2), and the count starts again.
		// A pack that asks while another's download has just failed takes it over with a count of
		// its own. A pack whose cancelled download failed is requested afresh when asked again.
		[Fact]
		public void AssetBundleFailuresCountForTheFailedPackAndAreRequestedAfresh()
		{
			WithAssetPacks(result =>
			{
				// Two failures in a row for pack a, each followed by a retry.
				for (int n = 0; n < 2; n++)
				{
					Assert.Equal(0, Read(0));
					nsCommon.ComAssetBundle.ComAssetBundleChkReadFailed(null);
					Assert.Equal(0, Read(0));
				}
				Assert.Equal(0, Read(0));	// ring record 2
				nsCommon.ComAssetBundle.ComAssetBundleChkReadFailed(null);
				Assert.Equal(0, Read(1));	// b takes a's failed download over
				Assert.Equal(0, Read(1));	// and issues its own request, record 3
				Assert.True(nsCommon.ComAssetBundle.ComAssetBundleChkRequest());
				nsCommon.ComAssetBundle.ComAssetBundleChkReadSuccess(result, 3);
				// b's own download, in record 3, succeeds, so b reads as loaded.
				Assert.Equal(1, Read(1));

				// The count starts over for a: the first and second failures (n 0 and 1) are
				// retried, and the third (n 2) gives 2.
				for (int n = 0; n < 3; n++)
				{
					Assert.Equal(0, Read(0));
					nsCommon.ComAssetBundle.ComAssetBundleChkReadFailed(null);
					Assert.Equal(n < 2 ? 0 : 2, Read(0));
				}
				Assert.Equal(0, Read(2));
				nsCommon.ComAssetBundle.ComAssetBundleChkReadFailed(null);
				Assert.Equal(0, Read(2));	// c's first failure is retried

				Assert.Equal(0, Read(0));
				// The cancel comes before the failure of a's download arrives.
				nsCommon.ComAssetBundle.ComAssetBundleSetReadCancel();
				nsCommon.ComAssetBundle.ComAssetBundleChkReadFailed(null);
				Assert.Equal(0, Read(0));	// asked again, a is requested afresh, not taken as loaded
				Assert.True(nsCommon.ComAssetBundle.ComAssetBundleChkRequest());
			});
		}

		[Fact]
		public void ParamTablesReadLittleEndianRecordsUpToTheEndMarker()
		{
			using GameRig rig = new GameRig();
			S("nsCommon.ComLoad.m_DataTblNo", (short)0);	// the shared record cursor, as at the start of a table
			// Three records of 20 ints each. BitConverter writes in the machine's byte order,
			// which is little-endian on the usual test hosts. The third record is left zero.
			byte[] units = new byte[3 * 20 * 4];
			BitConverter.GetBytes(1).CopyTo(units, 0);
			BitConverter.GetBytes(-5).CopyTo(units, 19 * 4);
			BitConverter.GetBytes(2).CopyTo(units, 80);
			BitConverter.GetBytes(70000).CopyTo(units, 80 + 2 * 4);
			S("nsCommon.ComLoad.m_WwwUnitData", rig.Download("com/UnitParam2Data.bytes", units));
			List<int> results = new List<int>();
			List<nsCommon.Param2Unit> read = new List<nsCommon.Param2Unit>();
			// Loads until a call returns something other than 0, at most five calls, each into a
			// new Param2Unit.
			for (int i = 0; i < 5 && (results.Count == 0 || results[^1] == 0); i++)
			{
				read.Add(new nsCommon.Param2Unit());
				results.Add((int)S("nsCommon.ComLoad.Param2UnitDataLoad", read[^1]));
			}
			Assert.Equal(new[] { 0, 0, 2 }, results);
			// Record 0 has param 0 at byte 0 equal to 1, and param 19 at bytes 76 to 79 equal to
			// -5.
			Assert.Equal(new[] { 1, -5 }, new[] { read[0].GetParam(0), read[0].GetParam(19) });
			// Record 1 starts at byte 80: param 0 is 2, and param 2, at byte 88, is 70000, a value
			// too large for a short.
			Assert.Equal(new[] { 2, 70000 }, new[] { read[1].GetParam(0), read[1].GetParam(2) });

			// Two records of 40 shorts each; the first has 3 at index 6 and 1234 at index 39.
			byte[] orders = new byte[2 * 40 * 2];
			BitConverter.GetBytes((short)3).CopyTo(orders, 6 * 2);
			BitConverter.GetBytes((short)1234).CopyTo(orders, 39 * 2);
			S("nsCommon.ComLoad.m_WwwOrderData", rig.Download("com/OrderParam2Data.bytes", orders));
			nsCommon.Param2Order order = new nsCommon.Param2Order();
			Assert.Equal(0, S("nsCommon.ComLoad.Param2OrderDataLoad", order));
			Assert.Equal(new[] { 3, 1234 }, new[] { order.Param2OrderGetParamAdr()[6], order.Param2OrderGetParamAdr()[39] });
			// The call after the two records returns 2.
			Assert.Equal(2, S("nsCommon.ComLoad.Param2OrderDataLoad", new nsCommon.Param2Order()));
		}

		[Fact]
		public void CardPackTable2ReadsItsThirtyShorts()
		{
			using GameRig rig = new GameRig();
			S("nsCommon.ComLoad.m_DataTblNo", (short)0);
			// One record of 30 shorts. The load returns 2 at once and still fills adr with 5 first
			// and 7 last.
			byte[] packs = new byte[30 * 2];
			BitConverter.GetBytes((short)5).CopyTo(packs, 0);
			BitConverter.GetBytes((short)7).CopyTo(packs, 29 * 2);
			S("nsCommon.ComLoad.m_WwwCardPackData2", rig.Download("com/CardPackData2.bytes", packs));
			int[] adr = new int[30];
			Assert.Equal(2, S("nsCommon.ComLoad.CardPackDataLoad2", adr));
			Assert.Equal(new[] { 5, 7 }, new[] { adr[0], adr[29] });
		}

		[Fact]
		public void EventLeaderTableLongerThanOneBatchKeepsEveryEntry()
		{
			using GameRig rig = new GameRig();	// a phone: 90 records a call
			const int n = 91;
			// For n = 91, that is 92 records of 10 bytes, 920 bytes in all. Record i, at byte i ×
			// 10, holds i in its first short.
			byte[] table = new byte[(n + 1) * 5 * 2];	// record 0 holds the count, then n records of five shorts
			BitConverter.GetBytes((short)n).CopyTo(table, 0);
			for (int i = 1; i <= n; i++) BitConverter.GetBytes((short)i).CopyTo(table, i * 10);
			S("nsCommon.ComLoad.m_WwwEventLeaderData", rig.Download("com/BattleEventUpLeader.bytes", table));
			string[] fields = { "m_LoadTextNum", "m_LoadCardNum", "m_LoadCard2Num", "m_LoadUnitNum", "m_LoadOrderNum", "m_LoadAssistNum",
				"m_LoadPotentialNum", "m_LoadCardPackNum", "m_LoadCardPack2Num", "m_LoadEvCardNum", "m_LoadEvLeaderNum", "m_LoadEvLeaderMax", "m_ParamLoad1Flg", "m_ParamLoad2Flg" };
			// Saves every stage counter and both flags. They are written back before the
			// assertion, so a failure still leaves them as they were found.
			object[] saved = fields.Select(f => S("nsCommon.Param2Common." + f)).ToArray();
			foreach (string f in fields.Take(10)) S("nsCommon.Param2Common." + f, -1);	// only the event leader stage is left
			S("nsCommon.Param2Common.m_LoadEvLeaderNum", 0);
			S("nsCommon.Param2Common.m_LoadEvLeaderMax", 0);
			S("nsCommon.Param2Common.m_ParamLoad1Flg", true);
			S("nsCommon.Param2Common.m_ParamLoad2Flg", false);
			// Up to five calls, until the load reports that it is done. At 90 records a call, the
			// 91 records need a second call.
			for (int i = 0; i < 5 && !(bool)S("nsCommon.Param2Common.Param2CommonContCommonParamLoad", 0, 0); i++) { }
			int[][] data = (int[][])S("nsCommon.Param2Common.m_EvLeaderData");
			for (int i = 0; i < fields.Length; i++) S("nsCommon.Param2Common." + fields[i], saved[i]);
			// Entry i must hold i + 1; a missing entry reads as 0 and breaks the match.
			Assert.Equal(Enumerable.Range(1, n), data.Select(d => d == null ? 0 : d[0]));
		}

		[Fact]
		public void OptionsComeBackFromPlayerPrefsWithTheOnFlagsTakenFromTheVolumes()
		{
			using GameRig rig = new GameRig();
			S("nsCommon.ComOption.SetSeVol", 0);
			S("nsCommon.ComOption.SetBgmVol", 70);
			S("nsCommon.ComOption.SetCardSortType", 2, 5, 1);
			S("nsCommon.ComOption.SetAssetVersion", 3, 9);
			S("nsCommon.ComOption.SetStrongholdMenu", 4, 2);
			S("nsCommon.ComOption.SetPrivilixId", "pid7");
			// The options are saved and written to the local file, then changed in memory so the
			// load below has to bring the saved values back.
			S("nsCommon.ComOption.ComOptionContSave");
			S("nsCommon.Common.LocalDataWrite");
			S("nsCommon.ComOption.SetSeVol", 30);
			S("nsCommon.ComOption.SetCardSortType", 2, 0, 0);
			S("nsCommon.ComOption.SetPrivilixId", "other");
			Engine.Reset();	// the prefs in memory are dropped; the next read comes from the saved file
			S("nsCommon.ComOption.ComOptionContLoad");
			// A saved SE volume of 0 comes back as SE off, and a BGM volume of 70 as BGM on.
			Assert.Equal(0, S("nsCommon.ComOption.GetSeVol"));
			Assert.Equal(false, S("nsCommon.ComOption.GetSeOn"));
			Assert.Equal(true, S("nsCommon.ComOption.GetBgmOn"));
			Assert.Equal(70, S("nsCommon.ComOption.GetBgmVol"));
			// Sort-type row 2 gets back the 5 and 1 that were saved, not the 0 and 0 set
			// afterwards.
			Assert.Equal(new object[] { 5, 1 }, new[] { S("nsCommon.ComOption.GetCardSortType1", 2), S("nsCommon.ComOption.GetCardSortType2", 2) });
			Assert.Equal(9, S("nsCommon.ComOption.GetAssetVersion", 3));
			Assert.Equal(2, S("nsCommon.ComOption.GetStrongholdMenu", 4));
			Assert.Equal("pid7", S("nsCommon.ComOption.GetPrivilixId"));
		}
	}
}
