/*
 * An empty constructor for the scroll button list dialog table, so its id and file name stay at
 * their defaults.
 */
using UnityEngine;

namespace nsResource
{
	public partial class ScrollButtonListDialogResource : UnityResourceBase
	{
		public ScrollButtonListDialogResource()
		{
		}
	}
}
