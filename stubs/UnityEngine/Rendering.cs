// Part of the plain engine stand-in (UnityEngine): cameras, renderers, GL and particles; inert, they keep their fields.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public float orthographicSize = 5f;
		public bool orthographic;
		public float depth;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		public int cullingMask = -1;
		float m_Aspect;

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (Screen.width * rect.width) / (Screen.height * rect.height); }
			set { m_Aspect = value; }
		}

		// view space looks down -z, as the engine's
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 flip = Matrix4x4.identity;
				flip.m22 = -1f;
				return flip * transform.worldToLocalMatrix;
			}
		}

		public Matrix4x4 projectionMatrix
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				float n = nearClipPlane, f = farClipPlane;
				if (orthographic)
				{
					float h = orthographicSize, w = h * aspect;
					m.m00 = 1f / w; m.m11 = 1f / h; m.m22 = -2f / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1f;
				}
				else
				{
					float c = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
					m.m00 = c / aspect; m.m11 = c; m.m22 = -(f + n) / (f - n); m.m23 = -2f * f * n / (f - n); m.m32 = -1f;
				}
				return m;
			}
		}

		// screen pixels (y up); z is the distance in front of the camera
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
			Vector3 ndc = projectionMatrix.MultiplyPoint(view);
			float px = rect.x * Screen.width, py = rect.y * Screen.height;
			return new Vector3(px + (ndc.x + 1f) * 0.5f * rect.width * Screen.width,
				py + (ndc.y + 1f) * 0.5f * rect.height * Screen.height, -view.z);
		}
	}

	/// <summary>
	/// Only Skybox is defined here; Unity's enum also has SolidColor, Depth and Nothing.
	/// </summary>
	public enum CameraClearFlags { Skybox = 1 }

	public class GUIText : Behaviour
	{
		public Material material = new Material(Shader.Find("GUI/Text Shader"));
		public string text = "";
		public float lineSpacing = 1f;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class Graphics
	{
		/// <summary>
		/// Empty body: unlike Unity, no mesh is drawn.
		/// </summary>
		public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
	}

	/// <summary>
	/// Every GL call here has an empty body, so nothing is drawn and no matrix stack is kept,
	/// unlike Unity's immediate-mode GL.
	/// </summary>
	public static class GL
	{
		public const int TRIANGLE_STRIP = 5;
		public const int QUADS = 7;

		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadIdentity() { }
		public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
		public static void MultMatrix(Matrix4x4 mat) { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void TexCoord(Vector3 v) { }
		public static void Vertex3(float x, float y, float z) { }
	}
}
