// Part of the plain engine stand-in (UnityEngine): rectangle (x, y, width, height).
namespace UnityEngine
{
	public struct Rect
	{
		float m_x, m_y, m_w, m_h;

		public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_w = width; m_h = height; }

		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_w; } set { m_w = value; } }
		public float height { get { return m_h; } set { m_h = value; } }

		/// <summary>
		/// Read-only here; Unity's xMin, yMin, xMax and yMax also have setters that move one edge.
		/// </summary>
		public float xMin { get { return m_x; } }
		public float yMin { get { return m_y; } }
		public float xMax { get { return m_x + m_w; } }
		public float yMax { get { return m_y + m_h; } }

		public Vector2 center { get { return new Vector2(m_x + m_w / 2f, m_y + m_h / 2f); } }

		public bool Contains(Vector2 p)
		{
			return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
		}
		public bool Contains(Vector3 p) { return Contains(new Vector2(p.x, p.y)); }
	}
}
