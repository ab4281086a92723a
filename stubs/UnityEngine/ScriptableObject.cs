// Part of the plain engine stand-in (UnityEngine): data object that lives outside the scene.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}
}
