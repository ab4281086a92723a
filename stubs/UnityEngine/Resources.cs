// Part of the plain engine stand-in (UnityEngine): Resources.Load reads files from the folder UNITY_STANDIN_RESOURCES (default ./Resources).
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
	public static class Resources
	{
		static string Folder
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("UNITY_STANDIN_RESOURCES");
				return string.IsNullOrEmpty(env) ? "Resources" : env;
			}
		}

		// path without extension; the file may have any extension. A texture that is asked for by type and
		// is not there comes back as a blank placeholder; anything else that is not there is what
		// Engine.MissingResource gives for the path (by default null).
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = FindFile(path);
			string name = Path.GetFileName(path);
			if (file == null)
			{
				if (typeof(Texture).IsAssignableFrom(systemTypeInstance)) return Texture2D.Placeholder(name);
				Object fallback = Engine.MissingResource == null ? null : Engine.MissingResource(path);
				return systemTypeInstance.IsInstanceOfType(fallback) ? fallback : null;
			}
			Object asset = AssetFromBytes(name, Path.GetExtension(file), File.ReadAllBytes(file), systemTypeInstance);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Folder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string stem = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(f) == stem || Path.GetFileName(f) == stem) return f;
			return null;
		}

		// an asset from a file's bytes, by the type asked for or else by the extension
		internal static Object AssetFromBytes(string name, string ext, byte[] bytes, Type type)
		{
			ext = ext.ToLowerInvariant();
			bool image = ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".tga" || ext == ".psd";
			bool audio = ext == ".wav" || ext == ".mp3" || ext == ".ogg";
			if (typeof(Texture).IsAssignableFrom(type) || (type == typeof(Object) && image))
			{
				Texture2D t = Texture2D.Placeholder(name);
				t.LoadImage(bytes);
				return t;
			}
			if (typeof(AudioClip).IsAssignableFrom(type) || (type == typeof(Object) && audio))
			{
				AudioClip c = new AudioClip();
				c.name = name;
				return c;
			}
			if (type == typeof(GameObject) || (type == typeof(Object) && ext == ".prefab"))
			{
				GameObject go = new GameObject(name, true);
				if (ext == ".prefab")
					foreach (string line in System.Text.Encoding.UTF8.GetString(bytes).Split('\n')) AddNode(go, line.Trim());
				return go;
			}
			return new TextAsset(name, bytes);
		}

		// A line of a prefab's bytes: a child's path ("Waist1/Spine1/Neck1"), then, after a ':', a component of that
		// node by its type's name (":AnimationControl" for the prefab itself). As the engine's serialization gives
		// it, the component's public array fields hold empty arrays.
		static void AddNode(GameObject go, string line)
		{
			string[] f = line.Split(':');
			Transform t = go.transform;
			foreach (string part in f[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Transform child = t.Find(part);
				if (child == null) (child = new GameObject(part, true).transform).SetParent(t, false);
				t = child;
			}
			if (f.Length < 2) return;
			Type type = null;
			foreach (Assembly a in AssemblyLoadContext.GetLoadContext(typeof(Resources).Assembly).Assemblies) if ((type = a.GetType(f[1])) != null) break;
			Component c = t.gameObject.AddComponent(type);
			foreach (FieldInfo fi in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (fi.FieldType.IsArray && fi.GetValue(c) == null) fi.SetValue(c, Array.CreateInstance(fi.FieldType.GetElementType(), 0));
		}

		public static void UnloadUnusedAssets() { }
	}
}
