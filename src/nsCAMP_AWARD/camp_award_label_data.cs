/*
 * Two short constants nested in a static class: ST_00 is 0 and ST_01 is 1.
 */
using UnityEngine;

namespace nsCAMP_AWARD
{
	public static class camp_award_label_data
	{
		public enum eCAMP_AWARD_LABEL_DATA : short
		{
			LABEL_CMP_AWD_BASE_ST_00 = 0,
			LABEL_CMP_AWD_BASE_ST_01,
		};
	}
}
