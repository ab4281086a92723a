// Part of the plain engine stand-in (UnityEngine): colliders, layers and ray casts; inert (a ray hits nothing).
namespace UnityEngine
{
	public class BoxCollider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public struct LayerMask
	{
		static readonly System.Collections.Generic.List<string> s_Names = new System.Collections.Generic.List<string>();

		// layers by name, numbered from 8 (the first user layer) in the order first asked for
		public static int NameToLayer(string layerName)
		{
			int i = s_Names.IndexOf(layerName);
			if (i < 0) { s_Names.Add(layerName); i = s_Names.Count - 1; }
			return 8 + i;
		}
	}
}
