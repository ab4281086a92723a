// Part of the plain engine stand-in (UnityEngine): plain asset kinds (text, font, audio clip, material, shader, mesh).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }

		public byte[] bytes { get { return m_Bytes; } }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// This is always 0 here, whereas Unity gives the clip's length in seconds.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;

		public Material(Shader shader) { this.shader = shader; }

		/// <summary>
		/// These setters ignore their arguments, whereas Unity stores the property on the material.
		/// </summary>
		public void SetColor(string propertyName, Color color) { }
		public void SetFloat(string propertyName, float value) { }
		public void SetTexture(string propertyName, Texture texture) { }
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
		public bool SetPass(int pass) { return true; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];

		public void Clear()
		{
			vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0];
		}
	}
}
