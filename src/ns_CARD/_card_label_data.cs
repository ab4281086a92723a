using UnityEngine;

namespace ns_CARD{
	/// <summary>
	/// Each label group starts again at 0, so members of different groups share values and a value
	/// alone does not name one group.
	/// </summary>
	public static class _card_label_data{
		public enum e_CARD_LABEL_DATA : short{
			/// <summary>
			/// Index follows declaration order, not the number in the name: ST_08 sits at 6, before
			/// ST_06 and ST_07.
			/// </summary>
			LABEL_CARD_BASE_ST_00			= 0,	//INDEX = 0
			LABEL_CARD_BASE_ST_01,					//INDEX = 1
			LABEL_CARD_BASE_ST_02,					//INDEX = 2
			LABEL_CARD_BASE_ST_03,					//INDEX = 3
			LABEL_CARD_BASE_ST_04,					//INDEX = 4
			LABEL_CARD_BASE_ST_05,					//INDEX = 5
			LABEL_CARD_BASE_ST_08,					//INDEX = 6
			LABEL_CARD_BASE_ST_06,					//INDEX = 7
			LABEL_CARD_BASE_ST_07,					//INDEX = 8
			LABEL_CARD_BASE_ST_10,					//INDEX = 9
			LABEL_CARD_BASE_ST_11,					//INDEX = 10
			LABEL_CARD_BASE_ST_12,					//INDEX = 11
			LABEL_CARD_BASE_ST_13,					//INDEX = 12
			LABEL_CARD_BASE_ST_14,					//INDEX = 13
			LABEL_CARD_BASE_ST_15,					//INDEX = 14
			LABEL_CARD_BASE_ST_18,					//INDEX = 15
			LABEL_CARD_BASE_ST_16,					//INDEX = 16
			LABEL_CARD_BASE_ST_17,					//INDEX = 17
			LABEL_CARD_BASE_ST_20,					//INDEX = 18
			LABEL_CARD_BASE_ST_21,					//INDEX = 19
			LABEL_CARD_BASE_ST_22,					//INDEX = 20
			LABEL_CARD_BASE_ST_23,					//INDEX = 21
			LABEL_CARD_BASE_ST_24,					//INDEX = 22
			LABEL_CARD_BASE_ST_25,					//INDEX = 23
			LABEL_CARD_BASE_ST_28,					//INDEX = 24
			LABEL_CARD_BASE_ST_30,					//INDEX = 25
			LABEL_CARD_BASE_ST_31,					//INDEX = 26
			LABEL_CARD_BASE_ST_32,					//INDEX = 27
			LABEL_CARD_BASE_ST_33,					//INDEX = 28
			LABEL_CARD_BASE_ST_34,					//INDEX = 29
			LABEL_CARD_BASE_ST_35,					//INDEX = 30
			LABEL_CARD_BASE_ST_38,					//INDEX = 31
			LABEL_CARD_BASE_ST_36,					//INDEX = 32
			LABEL_CARD_BASE_ST_37,					//INDEX = 33
			LABEL_CARD_BASE_ST_40,					//INDEX = 34
			LABEL_CARD_BASE_ST_41,					//INDEX = 35
			LABEL_CARD_BASE_ST_42,					//INDEX = 36
			LABEL_CARD_BASE_ST_43,					//INDEX = 37
			LABEL_CARD_BASE_ST_44,					//INDEX = 38
			LABEL_CARD_BASE_ST_45,					//INDEX = 39
			LABEL_CARD_BASE_ST_48,					//INDEX = 40
			LABEL_CARD_BASE_ST_46,					//INDEX = 41
			LABEL_CARD_BASE_ST_47,					//INDEX = 42
			LABEL_CARD_BASE_ST_50,					//INDEX = 43
			LABEL_CARD_BASE_ST_51,					//INDEX = 44
			LABEL_CARD_BASE_ST_52,					//INDEX = 45
			LABEL_CARD_BASE_ST_53,					//INDEX = 46
			LABEL_CARD_BASE_ST_54,					//INDEX = 47
			LABEL_CARD_BASE_ST_55,					//INDEX = 48
			LABEL_CARD_BASE_ST_58,					//INDEX = 49
			LABEL_CARD_BASE_ST_60,					//INDEX = 50
			LABEL_CARD_BASE_ST_61,					//INDEX = 51
			LABEL_CARD_BASE_ST_62,					//INDEX = 52
			LABEL_CARD_BASE_ST_63,					//INDEX = 53
			LABEL_CARD_BASE_ST_64,					//INDEX = 54
			LABEL_CARD_BASE_ST_65,					//INDEX = 55
			LABEL_CARD_BASE_ST_68,					//INDEX = 56
			LABEL_CARD_BASE_ST_66,					//INDEX = 57
			LABEL_CARD_BASE_ST_67,					//INDEX = 58
			/// <summary>
			/// Bust-up labels restart at 0, so LABEL_CARD_BUSTUP_ST_00 equals LABEL_CARD_BASE_ST_00
			/// as a value.
			/// </summary>
			LABEL_CARD_BUSTUP_ST_00			= 0,	//INDEX = 0
			LABEL_CARD_BUSTUP_ST_01,				//INDEX = 1
			/// <summary>
			/// Effect labels also restart at 0; the indices run per group.
			/// </summary>
			LABEL_CARD_EFFECT_LOGO_00		= 0,	//INDEX = 0
			LABEL_CARD_EFFECT_LOEN_00		,		//INDEX = 1
		};
	};
}
