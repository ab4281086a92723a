using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

		// Title and world select (example/taps-world-select.txt): the login reply's notice opens (its
		// list and its text), its down arrow fetches the next notice, the notice list opens and one of
		// its notices; then the second world's row and decide send the world login to world 2 (root), and
		// the returning user goes on into the hub (the path of example/taps-hub.txt) and its opening requests.
		[Fact]
		public void WorldSelectOpensTheNoticesAndLogsIntoTheSecondWorld()
		{
			JobRun run = JobRun.Run("example/taps-world-select.txt", 1060);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /gallia_login/world/infoList pageNum=1", run.Server);
			Assert.Contains("POST /gallia_login/world/information infoId=1", run.Server);
			Assert.Contains("POST /gallia_login/world/information infoId=2", run.Server);
			Assert.Contains("POST /gallia_sh/system/worldLogin accid=100001 loginID=login100001 platform=1", run.Server);
			Assert.Contains("POST /gallia_sh/user/basicInfo userId=200001 ", run.Server);
			Assert.Contains("POST /gallia_sh/stronghold/facilityList strongholdId=300001 userId=200001 ", run.Server);
			Assert.DoesNotContain("/world1/", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// Country select and user name (example/taps-new-user.txt): world 1 answers that the user is not
		// registered; decide with no name shows the code's dialog and sends nothing; the typed name is
		// checked, the country chosen, the user registered, and the new user's hub opens on world 1.
		[Fact]
		public void ANewUserNamesItselfPicksACountryAndEntersTheHub()
		{
			JobRun run = JobRun.Run("example/taps-new-user.txt", 800);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /world1/gallia_sh/system/worldLogin accid=100001 loginID=login100001 platform=1", run.Server);
			Assert.Single(run.Server.Split('\n'), l => l.Contains("/checkName "));
			Assert.Contains("POST /world1/gallia_sh/system/checkName userName=Ash accid=100001", run.Server);
			Assert.Contains("POST /world1/gallia_sh/system/warCondition accid=100001", run.Server);
			Assert.Contains("POST /world1/gallia_sh/system/registerUser accid=100001 userName=Ash country=0 loginID=login100001 platform=1", run.Server);
			Assert.Contains("POST /world1/gallia_sh/stronghold/facilityList strongholdId=300002 userId=200002 ", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// Logout and error exit (example/taps-logout.txt): the third world's login answers 2, which the
		// code counts as critical: the game goes to Logout, whose OK leads back to the title.
		[Fact]
		public void ACriticalErrorResultGoesToLogoutAndBackToTheTitle()
		{
			JobRun run = JobRun.Run("example/taps-logout.txt", 720);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Logout", "TitleWorldSelect" }, run.Scenes);
			Assert.Contains("POST /world3/gallia_sh/system/worldLogin accid=100001 loginID=login100001 platform=1", run.Server);
			Assert.Equal(2, run.Server.Split('\n').Count(l => l.StartsWith("POST /gallia_login/world/login ")));
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		static string SourceDir([CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }

		static string ServerLog(StringWriter log)
		{
			lock (log) return log.ToString();
		}
	}
}
