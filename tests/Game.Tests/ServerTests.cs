using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace Game.Tests
{
	public class ServerTests
	{
		[Fact]
		public void ServerAnswersAPathFromItsDataFolderAndLogsTheFormFields()
		{
			string dir = Path.Combine(Path.GetTempPath(), "gs-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "a"));
			File.WriteAllText(Path.Combine(dir, "a", "b.json"), "{\"x\":1}");
			var log = new StringWriter();
			var server = new GameServer.Server(18391, dir, log);
			server.Start();
			new Thread(server.Wait) { IsBackground = true }.Start();
			try
			{
				using var http = new HttpClient();
				var form = new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("uid", "7") });
				var ok = http.PostAsync(server.Prefix + "a/b", form).Result;
				Assert.Equal("{\"x\":1}", ok.Content.ReadAsStringAsync().Result);
				Assert.Equal(404, (int)http.GetAsync(server.Prefix + "none").Result.StatusCode);
				Assert.Contains("POST /a/b uid=7", log.ToString());
			}
			finally { server.Stop(); }
		}
	}
}
