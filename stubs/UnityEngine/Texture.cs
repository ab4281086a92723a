// Part of the plain engine stand-in (UnityEngine): textures; keep size and pixels, draw nothing.
using System;

namespace UnityEngine
{
	public enum FilterMode { Point = 0, Bilinear = 1 }
	public enum TextureWrapMode { Repeat = 0 }
	public enum TextureFormat { Alpha8 = 1, RGBA32 = 4 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
		public int anisoLevel = 1;
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		/// <summary>
		/// The format, mipmap and linear arguments are ignored here; Unity uses them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			Resize(width, height);
		}

		// a blank stand-in for art that is not there
		internal static Texture2D Placeholder(string name)
		{
			Texture2D t = new Texture2D(4, 4);
			t.name = name;
			return t;
		}

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_Pixels = new Color[width * height];
			return true;
		}

		// a PNG gives its size
		internal bool LoadImage(byte[] data)
		{
			// Only a PNG header's width and height are read and the pixels stay blank; Unity
			// decodes PNG or JPG pixels.
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
			return true;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = color;
		}
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != m_Pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, m_Pixels, colors.Length);
		}
		public void Apply() { }
	}
}
