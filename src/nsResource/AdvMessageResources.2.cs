using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// Has no Data override, so Data returns null from the base class.
	/// </summary>
	public class AdvMessageResources : UnityResourceBase
	{
		public AdvMessageResources()
		{
		}
	}
}
