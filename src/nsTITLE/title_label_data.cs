/*
 * Gives short-typed indexes to title labels as two runs of six in one order: fade-in start and
 * end, logo, loen, fade-out start and end.
 */
using UnityEngine;

namespace nsTITLE{
	public static class title_label_data{
		public enum eTITLE_LABEL_DATA : short{
			LABEL_TITLE_BASE_FADE_IN_00_S			= 0,	//INDEX = 0
			LABEL_TITLE_BASE_FADE_IN_00_E,					//INDEX = 1
			LABEL_TITLE_BASE_LOGO_00,						//INDEX = 2
			LABEL_TITLE_BASE_LOEN_00,						//INDEX = 3
			LABEL_TITLE_BASE_FADE_OUT_00_S,					//INDEX = 4
			LABEL_TITLE_BASE_FADE_OUT_00_E,					//INDEX = 5
			/// <summary>
			/// Values count on from 0 with no explicit numbers, so this second run starts at 6, and
			/// inserting a member shifts every later index.
			/// </summary>
			LABEL_TITLE_BASE_FADE_IN_01_S,					//INDEX = 6
			LABEL_TITLE_BASE_FADE_IN_01_E,					//INDEX = 7
			LABEL_TITLE_BASE_LOGO_01,						//INDEX = 8
			LABEL_TITLE_BASE_LOEN_01,						//INDEX = 9
			LABEL_TITLE_BASE_FADE_OUT_01_S,					//INDEX = 10
			LABEL_TITLE_BASE_FADE_OUT_01_E,					//INDEX = 11
		};
	};
}
