// Plain stand-in for the game server and the asset server: it holds no game rules.
// It listens on 127.0.0.1 at the port given, prints each request (method, path, form fields)
// and answers each path with the file of the same path under the data folder given
// (the path as it is, or with ".json" added). A path with no file gets 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: GameServer PORT DATA_FOLDER");
				return 2;
			}
			var server = new Server(int.Parse(args[0]), args[1], Console.Out);
			server.Start();
			Console.Out.WriteLine("listening on " + server.Prefix + " data " + Path.GetFullPath(args[1]));
			Console.Out.Flush();
			server.Wait();
			return 0;
		}
	}

	public class Server
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string dataDir;
		private readonly TextWriter log;
		public string Prefix { get; }

		public Server(int port, string dataDir, TextWriter log)
		{
			this.dataDir = Path.GetFullPath(dataDir);
			this.log = log;
			Prefix = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(Prefix);
		}

		public void Start() { listener.Start(); }

		public void Stop() { listener.Close(); }

		public void Wait()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { break; }
				try { Handle(ctx); }
				catch (Exception) when (!listener.IsListening) { } // cut off by Stop
			}
		}

		private void Handle(HttpListenerContext ctx)
		{
			var req = ctx.Request;
			string path = Uri.UnescapeDataString(req.Url.AbsolutePath);
			var fields = ReadForm(req);
			var line = new StringBuilder(req.HttpMethod + " " + path);
			foreach (var f in fields) line.Append(" " + f.Key + "=" + f.Value);
			lock (log) { log.WriteLine(line.ToString()); log.Flush(); }

			string file = Path.GetFullPath(Path.Combine(dataDir, path.TrimStart('/')));
			if (!File.Exists(file) && File.Exists(file + ".json")) file += ".json";
			var res = ctx.Response;
			if (!file.StartsWith(dataDir) || !File.Exists(file))
			{
				res.StatusCode = 404;
				res.Close();
				return;
			}
			byte[] body = File.ReadAllBytes(file);
			res.ContentType = file.EndsWith(".json") ? "application/json" : "application/octet-stream";
			res.ContentLength64 = body.Length;
			res.OutputStream.Write(body, 0, body.Length);
			res.Close();
		}

		// Form fields of the query string and of a POST (urlencoded, as the engine stand-in sends them).
		private static List<KeyValuePair<string, string>> ReadForm(HttpListenerRequest req)
		{
			var fields = new List<KeyValuePair<string, string>>();
			AddPairs(fields, req.Url.Query.TrimStart('?'));
			if (!req.HasEntityBody) return fields;
			using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) AddPairs(fields, r.ReadToEnd());
			return fields;
		}

		private static void AddPairs(List<KeyValuePair<string, string>> fields, string text)
		{
			foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string k = eq < 0 ? pair : pair.Substring(0, eq);
				string v = eq < 0 ? "" : pair.Substring(eq + 1);
				fields.Add(new KeyValuePair<string, string>(WebUtility.UrlDecode(k), WebUtility.UrlDecode(v)));
			}
		}
	}
}
