/*
 * An empty constructor for the item amount dialog table, so its id and file name stay at their
 * defaults.
 */
using UnityEngine;

namespace nsResource
{
	public partial class ItemAmountDialogResource : UnityResourceBase
	{
		public ItemAmountDialogResource()
		{
		}
	}
}
