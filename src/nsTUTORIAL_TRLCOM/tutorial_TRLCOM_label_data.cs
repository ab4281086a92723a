using UnityEngine;

namespace nsTUTORIAL_TRLCOM{
	public static class tutorial_trlCom_label_data{
		public enum eTUTORIAL_TRLCOM_LABEL_DATA : short{
			/// <summary>
			/// Logo and LOEN labels alternate, so the LOGO for step n is at 2n and the LOEN at
			/// 2n+1.
			/// </summary>
			LABEL_TRL_COM_ARROW_LOGO_00			= 0,	//INDEX = 0
			LABEL_TRL_COM_ARROW_LOEN_00,				//INDEX = 1
			LABEL_TRL_COM_ARROW_LOGO_01,				//INDEX = 2
			LABEL_TRL_COM_ARROW_LOEN_01,				//INDEX = 3
			LABEL_TRL_COM_ARROW_LOGO_02,				//INDEX = 4
			LABEL_TRL_COM_ARROW_LOEN_02,				//INDEX = 5
			LABEL_TRL_COM_ARROW_LOGO_03,				//INDEX = 6
			LABEL_TRL_COM_ARROW_LOEN_03,				//INDEX = 7
			/// <summary>
			/// Balloon labels go in threes, ST, LOGO and LOEN, so step n begins at index 3n.
			/// </summary>
			LABEL_TRL_COM_BLN_ST_00				= 0,	//INDEX = 0
			LABEL_TRL_COM_BLN_LOGO_00,					//INDEX = 1
			LABEL_TRL_COM_BLN_LOEN_00,					//INDEX = 2
			LABEL_TRL_COM_BLN_ST_01,					//INDEX = 3
			LABEL_TRL_COM_BLN_LOGO_01,					//INDEX = 4
			LABEL_TRL_COM_BLN_LOEN_01,					//INDEX = 5
			LABEL_TRL_COM_BLN_ST_02,					//INDEX = 6
			LABEL_TRL_COM_BLN_LOGO_02,					//INDEX = 7
			LABEL_TRL_COM_BLN_LOEN_02,					//INDEX = 8
			LABEL_TRL_COM_BLN_ST_03,					//INDEX = 9
			LABEL_TRL_COM_BLN_LOGO_03,					//INDEX = 10
			LABEL_TRL_COM_BLN_LOEN_03,					//INDEX = 11
			LABEL_TRL_COM_BLN_ST_04,					//INDEX = 12
			LABEL_TRL_COM_BLN_LOGO_04,					//INDEX = 13
			LABEL_TRL_COM_BLN_LOEN_04,					//INDEX = 14
			/// <summary>
			/// Button labels follow the five-step ST, PUT_IN and PUT_OUT pattern, with set n at
			/// index 5n.
			/// </summary>
			LABEL_TRL_COM_BTN_ST_00				= 0,	//INDEX = 0
			LABEL_TRL_COM_BTN_PUT_IN_00_S,				//INDEX = 1
			LABEL_TRL_COM_BTN_PUT_IN_00_E,				//INDEX = 2
			LABEL_TRL_COM_BTN_PUT_OUT_00_S,				//INDEX = 3
			LABEL_TRL_COM_BTN_PUT_OUT_00_E,				//INDEX = 4
			LABEL_TRL_COM_BTN_ST_01,					//INDEX = 5
			LABEL_TRL_COM_BTN_PUT_IN_01_S,				//INDEX = 6
			LABEL_TRL_COM_BTN_PUT_IN_01_E,				//INDEX = 7
			LABEL_TRL_COM_BTN_PUT_OUT_01_S,				//INDEX = 8
			LABEL_TRL_COM_BTN_PUT_OUT_01_E,				//INDEX = 9
			LABEL_TRL_COM_CHECK_ST_00			= 0,	//INDEX = 0
			LABEL_TRL_COM_CHECK_ST_01,					//INDEX = 1
			/// <summary>
			/// CHECK_ST_10 and CHECK_ST_11 take indices 2 and 3, right after ST_01.
			/// </summary>
			LABEL_TRL_COM_CHECK_ST_10,					//INDEX = 2
			LABEL_TRL_COM_CHECK_ST_11,					//INDEX = 3
			/// <summary>
			/// Each group below restarts at 0, so a value is only meaningful together with its
			/// group.
			/// </summary>
			LABEL_TRL_COM_NV_EFF_LOGO_00_S		= 0,	//INDEX = 0
			LABEL_TRL_COM_NV_EFF_LOEN_00_E,				//INDEX = 1
			LABEL_TRL_COM_NV_ST_00				= 0,	//INDEX = 0
			LABEL_TRL_COM_NV_ST_01,						//INDEX = 1
			LABEL_TRL_COM_NV_EN_CHARA01_S,				//INDEX = 2
			LABEL_TRL_COM_NV_EN_CHARA01_E,				//INDEX = 3
			LABEL_TRL_COM_NV_LOGO_01_S,					//INDEX = 4
			LABEL_TRL_COM_NV_LOEN_01_E,					//INDEX = 5
			LABEL_TRL_COM_SCRL_LOGO_00			= 0,	//INDEX = 0
			LABEL_TRL_COM_SCRL_LOEN_00,					//INDEX = 1
			LABEL_TRL_COM_SCRL_LOGO_01,					//INDEX = 2
			LABEL_TRL_COM_SCRL_LOEN_01,					//INDEX = 3
		};
	};
}
