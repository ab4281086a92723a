using UnityEngine;

namespace nsResource
{
	/// <summary>
	/// Data always returns null.
	/// </summary>
	public class ItemAmountDialogResource : UnityResourceBase
	{
		public ItemAmountDialogResource()
		{
		}
		public override UnityResourceBase Data(short id){ return null;}
	}
}
