/*
 * Holds a single static integer table for lookup by index, with no methods or logic.
 */
using UnityEngine;

namespace nsCardParam2
{
	public static class LevelExpDataImport
	{
		/// <summary>
		/// Index as [row, column], five rows of seven; each row is the one above plus five, so
		/// column 0 runs 20 to 40.
		/// </summary>
		public static int[,] m_CardLevelMaxTbl = new int[,]
		{
			{
				20,
				25,
				30,
				35,
				45,
				30,
				40
			},
			{
				25,
				30,
				35,
				40,
				50,
				35,
				45
			},
			{
				30,
				35,
				40,
				45,
				55,
				40,
				50
			},
			{
				35,
				40,
				45,
				50,
				60,
				45,
				55
			},
			{
				40,
				45,
				50,
				55,
				65,
				50,
				60
			}
		};
	}
}
