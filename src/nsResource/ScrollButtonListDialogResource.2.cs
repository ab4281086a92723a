using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// Data always returns null, so this container exposes no entries.
	/// </summary>
	public class ScrollButtonListDialogResource : UnityResourceBase
	{
		public ScrollButtonListDialogResource()
		{
		}
		public override UnityResourceBase Data(short id){ return null;}
	}
}
