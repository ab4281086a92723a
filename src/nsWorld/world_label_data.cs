using UnityEngine;

namespace nsWORLD{
	public static class world_label_data{
		public enum eWORLD_LABEL_DATA : short{
			/// <summary>
			/// Each group of five runs ST, PUT_IN_S, PUT_IN_E, PUT_OUT_S and PUT_OUT_E, so set n
			/// begins at index 5n.
			/// </summary>
			LABEL_WLD_INF_ARR_ST_00				= 0,	//INDEX = 0
			LABEL_WLD_INF_ARR_PUT_IN_00_S,				//INDEX = 1
			LABEL_WLD_INF_ARR_PUT_IN_00_E,				//INDEX = 2
			LABEL_WLD_INF_ARR_PUT_OUT_00_S,				//INDEX = 3
			LABEL_WLD_INF_ARR_PUT_OUT_00_E,				//INDEX = 4
			LABEL_WLD_INF_ARR_ST_01,					//INDEX = 5
			LABEL_WLD_INF_ARR_PUT_IN_01_S,				//INDEX = 6
			LABEL_WLD_INF_ARR_PUT_IN_01_E,				//INDEX = 7
			LABEL_WLD_INF_ARR_PUT_OUT_01_S,				//INDEX = 8
			LABEL_WLD_INF_ARR_PUT_OUT_01_E,				//INDEX = 9
			/// <summary>
			/// The background and base groups each restart at 0, so they hold the same value as
			/// LABEL_WLD_INF_ARR_ST_00.
			/// </summary>
			LABEL_WLD_INF_BG_ST_00				= 0,	//INDEX = 0
			LABEL_WLD_INF_BS_ST_00				= 0,	//INDEX = 0
			LABEL_WLD_RGST_CMP_ST_00			= 0,	//INDEX = 0
			LABEL_WLD_RGST_CMP_PUT_IN_00_S,				//INDEX = 1
			LABEL_WLD_RGST_CMP_PUT_IN_00_E,				//INDEX = 2
			LABEL_WLD_RGST_CMP_PUT_OUT_00_S,			//INDEX = 3
			LABEL_WLD_RGST_CMP_PUT_OUT_00_E,			//INDEX = 4
			/// <summary>
			/// Set 03 is declared second and so takes indices 5 to 9, before sets 01 and 02; the
			/// index follows the order, not the suffix.
			/// </summary>
			LABEL_WLD_RGST_CMP_ST_03,					//INDEX = 5
			LABEL_WLD_RGST_CMP_PUT_IN_03_S,				//INDEX = 6
			LABEL_WLD_RGST_CMP_PUT_IN_03_E,				//INDEX = 7
			LABEL_WLD_RGST_CMP_PUT_OUT_03_S,			//INDEX = 8
			LABEL_WLD_RGST_CMP_PUT_OUT_03_E,			//INDEX = 9
			LABEL_WLD_RGST_CMP_ST_01,					//INDEX = 10
			LABEL_WLD_RGST_CMP_PUT_IN_01_S,				//INDEX = 11
			LABEL_WLD_RGST_CMP_PUT_IN_01_E,				//INDEX = 12
			LABEL_WLD_RGST_CMP_PUT_OUT_01_S,			//INDEX = 13
			LABEL_WLD_RGST_CMP_PUT_OUT_01_E,			//INDEX = 14
			LABEL_WLD_RGST_CMP_ST_02,					//INDEX = 15
			LABEL_WLD_RGST_CMP_PUT_IN_02_S,				//INDEX = 16
			LABEL_WLD_RGST_CMP_PUT_IN_02_E,				//INDEX = 17
			LABEL_WLD_RGST_CMP_PUT_OUT_02_S,			//INDEX = 18
			LABEL_WLD_RGST_CMP_PUT_OUT_02_E,			//INDEX = 19
			/// <summary>
			/// The friend-register group restarts at 0 and has a single set.
			/// </summary>
			LABEL_WLD_RGST_FRD_ST_01			= 0,	//INDEX = 0
			LABEL_WLD_RGST_FRD_PUT_IN_01_S,				//INDEX = 1
			LABEL_WLD_RGST_FRD_PUT_IN_01_E,				//INDEX = 2
			LABEL_WLD_RGST_FRD_PUT_OUT_01_S,			//INDEX = 3
			LABEL_WLD_RGST_FRD_PUT_OUT_01_E,			//INDEX = 4
			/// <summary>
			/// Item labels, the base select set and the MNT and NEW labels each restart at 0.
			/// </summary>
			LABEL_WLD_SL_BS_ITM_ST_00			= 0,	//INDEX = 0
			LABEL_WLD_SL_BS_ITM_ST_01,					//INDEX = 1
			LABEL_WLD_SL_BS_ST_00				= 0,	//INDEX = 0
			LABEL_WLD_SL_BS_PUT_IN_00_S,				//INDEX = 1
			LABEL_WLD_SL_BS_PUT_IN_00_E,				//INDEX = 2
			LABEL_WLD_SL_BS_PUT_OUT_00_S,				//INDEX = 3
			LABEL_WLD_SL_BS_PUT_OUT_00_E,				//INDEX = 4
			LABEL_WLD_SL_BS_ST_01,						//INDEX = 5
			LABEL_WLD_SL_BS_PUT_IN_01_S,				//INDEX = 6
			LABEL_WLD_SL_BS_PUT_IN_01_E,				//INDEX = 7
			LABEL_WLD_SL_BS_PUT_OUT_01_S,				//INDEX = 8
			LABEL_WLD_SL_BS_PUT_OUT_01_E,				//INDEX = 9
			LABEL_WLD_SL_BS_ST_02,						//INDEX = 10
			LABEL_WLD_SL_BS_PUT_IN_02_S,				//INDEX = 11
			LABEL_WLD_SL_BS_PUT_IN_02_E,				//INDEX = 12
			LABEL_WLD_SL_BS_PUT_OUT_02_S,				//INDEX = 13
			LABEL_WLD_SL_BS_PUT_OUT_02_E,				//INDEX = 14
			LABEL_WLD_SL_BS_MNT_ST_00			= 0,	//INDEX = 0
			LABEL_WLD_SL_BS_NEW_ST_00			= 0,	//INDEX = 0
		};
	};
}
