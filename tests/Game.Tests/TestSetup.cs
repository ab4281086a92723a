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
}
