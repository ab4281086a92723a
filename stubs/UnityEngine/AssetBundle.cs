// Part of the plain engine stand-in (UnityEngine): an asset bundle is a zip whose entries are its assets by name
// (a .prefab entry's bytes list the model's nodes: Resources.AddNode).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, KeyValuePair<string, byte[]>> m_Entries = new Dictionary<string, KeyValuePair<string, byte[]>>(StringComparer.OrdinalIgnoreCase);

		// null when the bytes are no zip, as the engine gives no bundle for bad data
		internal static AssetBundle FromBytes(byte[] data)
		{
			try
			{
				AssetBundle b = new AssetBundle();
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/")) continue;
						MemoryStream ms = new MemoryStream();
						using (Stream s = e.Open()) s.CopyTo(ms);
						KeyValuePair<string, byte[]> asset = new KeyValuePair<string, byte[]>(Path.GetExtension(e.FullName), ms.ToArray());
						string path = e.FullName.Substring(0, e.FullName.Length - Path.GetExtension(e.FullName).Length);
						b.m_Entries[path] = asset;
						b.m_Entries[Path.GetFileName(path)] = asset;
					}
				return b;
			}
			catch (InvalidDataException)
			{
				Debug.LogError("The asset bundle can't be loaded: the data is no zip");
				return null;
			}
		}

		// by entry path or file name, with or without the extension
		public Object Load(string name)
		{
			KeyValuePair<string, byte[]> e;
			string stem = name.Substring(0, name.Length - Path.GetExtension(name).Length);
			if (!m_Entries.TryGetValue(name, out e) && !m_Entries.TryGetValue(stem, out e) && !m_Entries.TryGetValue(Path.GetFileName(stem), out e))
				return null;
			return Resources.AssetFromBytes(Path.GetFileName(stem), e.Key, e.Value, typeof(Object));
		}

		public void Unload(bool unloadAllLoadedObjects) { m_Entries.Clear(); }
	}
}
