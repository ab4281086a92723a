// Part of the plain engine stand-in (UnityEngine): WWW and WWWForm over real HTTP (HttpClient), on a background task.
// GAME_SERVER_URL (e.g. http://127.0.0.1:18080), when set, takes the place of scheme://host:port of every http/https URL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		// urlencoded, as the engine sends a form without binary data
		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in m_Fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value ?? ""));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		readonly string m_Url;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		volatile bool m_Done;
		AssetBundle m_Bundle;
		Texture2D m_Texture;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			m_Url = url;
			string target = Redirect(url);
			HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, target);
			if (postData != null)
			{
				req.Content = new ByteArrayContent(postData);
				req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
				foreach (DictionaryEntry h in headers)
				{
					string key = h.Key.ToString(), value = Convert.ToString(h.Value);
					if (key.Equals("Host", StringComparison.OrdinalIgnoreCase) && target != url) continue;
					if (!req.Headers.TryAddWithoutValidation(key, value) && req.Content != null)
						req.Content.Headers.TryAddWithoutValidation(key, value);
				}
			Task.Run(() => Send(req));
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage res = await s_Client.SendAsync(req, m_Cancel.Token))
				{
					m_Bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e is OperationCanceledException ? "Aborted" : e.Message;
			}
			m_Done = true;
		}

		static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			Uri uri;
			if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return url;
			return server.TrimEnd('/') + uri.PathAndQuery;
		}

		/// <summary>
		/// The version is ignored and nothing is cached in this stub, unlike Unity, which keeps the
		/// download in its cache under that version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public string url { get { return m_Url; } }
		public int size { get { return bytes.Length; } }
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress jumps from 0 to 1 in this stub, unlike Unity, which reports the fraction
		/// downloaded.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					m_Texture = Texture2D.Placeholder(Path.GetFileNameWithoutExtension(m_Url));
					m_Texture.LoadImage(bytes);
				}
				return m_Texture;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && m_Done && m_Error == null) m_Bundle = AssetBundle.FromBytes(m_Bytes);
				return m_Bundle;
			}
		}

		public void Dispose() { if (!m_Done) m_Cancel.Cancel(); }
	}

	public static class Caching
	{
		/// <summary>
		/// Deletes nothing and always returns true in this stub, unlike Unity, which clears its
		/// cached files.
		/// </summary>
		public static bool CleanCache() { return true; }
	}
}
