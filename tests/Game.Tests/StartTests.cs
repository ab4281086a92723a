using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using Xunit;

namespace Game.Tests
{
	// The engine stand-in is one static loop: tests that run it go in this collection, one at a time.
	[Collection("Engine")]
	public class StartTests
	{
		// The start as the player joins it, against the server stand-in with example/data:
		// StartUp, Initialize, the title, and a tap on the title that sends the login.
		[Fact]
		public void StartReachesTheTitleAndATapSendsTheLogin()
		{
			string data = SourceDir();
			while (!Directory.Exists(Path.Combine(data, "example", "data"))) data = Path.GetDirectoryName(data);
			StringWriter serverLog = new StringWriter();
			GameServer.Server server = TestServer.Start(Path.Combine(data, "example", "data"), serverLog);
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Prefix);
			Environment.SetEnvironmentVariable("UNITY_STANDIN_PLATFORM", "WindowsWebPlayer");
			Environment.SetEnvironmentVariable("GAME_ACCID", "100001");
			Environment.SetEnvironmentVariable("GAME_TICKET", "ticket");
			Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N")));
			List<string> scenes = new List<string>();
			try
			{
				// The game keeps its state in statics that other tests have set: the start runs on
				// fresh copies of the game, the engine and the player.
				FreshGame game = new FreshGame();
				game.Call("UnityEngine.Engine", "Reset");
				game.Type("UnityEngine.Engine").GetField("OnLog").SetValue(null,
					(Action<string>)(line => { if (line.StartsWith("[Engine] scene: ")) scenes.Add(line.Substring(16)); }));
				game.Call("Player.Program", "Start");
				int titleFrames = 0;
				for (int frame = 0; frame < 2000 && !ServerLog(serverLog).Contains("/gallia_login/world/login "); frame++)
				{
					// the title takes taps once its fade-in is over
					if (scenes[scenes.Count - 1] == "TitleWorldSelect" && ++titleFrames == 60) game.Call("Player.Program", "Tap", 400f, 240f);
					game.Call("Player.Program", "Frame");
				}
			}
			finally
			{
				server.Stop();
				Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
				Environment.SetEnvironmentVariable("UNITY_STANDIN_PLATFORM", null);
				Environment.SetEnvironmentVariable("GAME_ACCID", null);
				Environment.SetEnvironmentVariable("GAME_TICKET", null);
				Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", null);
			}
			string log = ServerLog(serverLog);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect" }, scenes);
			Assert.Contains("POST /gallia_login/world/maintenanceInfo platform=1", log);
			Assert.Contains("/assets/unity4/com/assets_list.bytes", log);
			Assert.Contains("/assets/unity4/web/web_title.assetbundle", log);
			Assert.Contains("POST /gallia_login/world/login accid=100001 ticket=ticket platform=1", log);
		}

		// The path into the hub (example/taps-hub.txt): the second world's row and decide send the world
		// login to world 2, and a returning user goes on into the Stronghold scene and its opening requests.
		[Fact]
		public void TheSecondWorldTakesAReturningUserIntoTheHub()
		{
			JobRun run = JobRun.Run("example/taps-hub.txt", 700);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /gallia_sh/system/worldLogin accid=100001 loginID=login100001 platform=1", run.Server);
			Assert.Contains("POST /gallia_sh/user/basicInfo userId=200001 ", run.Server);
			Assert.Contains("POST /gallia_sh/stronghold/facilityList strongholdId=300001 userId=200001 ", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		static string SourceDir([CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }

		static string ServerLog(StringWriter log)
		{
			lock (log) return log.ToString();
		}
	}
}
