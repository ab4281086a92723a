using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;

// The engine stand-in keeps its objects, time and settings in static state: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	static class TestServer
	{
		// Starts the server stand-in on a free loopback port, answering from dir and logging to log.
		public static GameServer.Server Start(string dir, System.IO.TextWriter log)
		{
			var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			var server = new GameServer.Server(port, dir, log);
			server.Start();
			new System.Threading.Thread(server.Wait) { IsBackground = true }.Start();
			return server;
		}
	}

	// Loads the game, the stand-ins and the player anew, with statics of their own.
	sealed class FreshGame : AssemblyLoadContext
	{
		static readonly string[] s_Names = { "Game", "UnityEngine", "Plugins", "Player", "LitJSON" };

		protected override Assembly Load(AssemblyName name)
		{
			return Array.IndexOf(s_Names, name.Name) < 0 ? null : LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}

		public Type Type(string name)
		{
			return LoadFromAssemblyName(new AssemblyName(name.StartsWith("Player.") ? "Player" : "UnityEngine")).GetType(name, true);
		}

		public object Call(string type, string method, params object[] args)
		{
			return Type(type).GetMethod(method).Invoke(null, args.Length == 0 ? null : args);
		}
	}

	// A job run from the program's start as the player runs it (example/Player, FRAMES TAPS_FILE),
	// against the server stand-in with example/data: the scenes, the game's log and the server's log.
	sealed class JobRun
	{
		public readonly List<string> Scenes = new List<string>();
		public string Game, Server;

		public static string Root([CallerFilePath] string file = "")
		{
			string dir = Path.GetDirectoryName(file);
			while (!Directory.Exists(Path.Combine(dir, "example", "data"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}

		// taps: a taps file under example/ (its path from the repository root); more: the player's further arguments
		public static JobRun Run(string taps, int frames, params string[] more)
		{
			return Run(taps, frames, "WindowsWebPlayer", more);
		}

		// The same on the phone, signed in (the sign-in stand-in's GAME_MEMBER_NO)
		public static JobRun RunOnPhone(string taps, int frames)
		{
			return Run(taps, frames, "Android", new string[0]);
		}

		// The same in the data folder given (a later run on it finds what an earlier one kept)
		public static JobRun RunIn(string data, string taps, int frames)
		{
			return Run(taps, frames, "WindowsWebPlayer", new string[0], data);
		}

		static JobRun Run(string taps, int frames, string platform, string[] more, string data = null)
		{
			JobRun run = new JobRun();
			StringWriter serverLog = new StringWriter(), gameLog = new StringWriter();
			GameServer.Server server = TestServer.Start(Path.Combine(Root(), "example", "data"), serverLog);
			string[] settings = { "GAME_SERVER_URL", server.Prefix, "UNITY_STANDIN_PLATFORM", platform, "GAME_MEMBER_NO", platform == "Android" ? "5550001" : null, "GAME_ACCID", "100001",
				"GAME_TICKET", "ticket", "UNITY_STANDIN_DATA", data ?? Path.Combine(Path.GetTempPath(), "job-test-" + Guid.NewGuid().ToString("N")) };
			for (int i = 0; i < settings.Length; i += 2) Environment.SetEnvironmentVariable(settings[i], settings[i + 1]);
			TextWriter console = Console.Out;
			try
			{
				Console.SetOut(gameLog);
				List<string> args = new List<string> { frames.ToString(), Path.Combine(Root(), taps) };
				args.AddRange(more);
				new FreshGame().Call("Player.Program", "Main", (object)args.ToArray());
			}
			finally
			{
				Console.SetOut(console);
				server.Stop();
				for (int i = 0; i < settings.Length; i += 2) Environment.SetEnvironmentVariable(settings[i], null);
			}
			lock (serverLog) run.Server = serverLog.ToString();
			run.Game = gameLog.ToString();
			foreach (string line in run.Game.Split('\n'))
				if (line.Contains(" [Engine] scene: ")) run.Scenes.Add(line.Substring(line.IndexOf(" [Engine] scene: ") + 17).Trim());
			return run;
		}
	}
}
