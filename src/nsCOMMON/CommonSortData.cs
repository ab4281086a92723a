/*
 * Turns rarity and arm values into sort keys: each Get method returns the value's position in its
 * table, so m_Rare puts rare 6 before 4 and 5 (6 gives 4, 4 gives 5). An unlisted value gets a key
 * past every listed one, 7 for rarity and 15 for arm.
 */
namespace nsCommon
{
    internal static class CommonSortData
    {
        public static int[] m_Rare = new int[]
		{
			0,
			1,
			2,
			3,
			6,
			4,
			5
		};

        public static int[] m_Arm = new int[]
		{
			1,
			2,
			3,
			4,
			5,
			6,
			8,
			9,
			11,
			12,
			13,
			14
		};

        public static int GetRareToSort(int rare)
        {
            for (int i = 0; i < 7; i++)
            {
                if (CommonSortData.m_Rare[i] == rare)
                {
                    return i;
                }
            }
            return 7;
        }

        public static int GetArmToSort(int arm)
        {
            for (int i = 0; i < CommonSortData.m_Arm.Length; i++)
            {
                if (arm == CommonSortData.m_Arm[i])
                {
                    return i;
                }
            }
            return 15;
        }
    }
}
