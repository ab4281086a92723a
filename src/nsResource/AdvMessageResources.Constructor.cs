/*
 * An empty parameterless constructor for the message table, so the table's own id and file name
 * stay at their defaults.
 */
using UnityEngine;

namespace nsResource
{
	public partial class AdvMessageResources : UnityResourceBase
	{
		public AdvMessageResources()
		{
		}
	}
}
