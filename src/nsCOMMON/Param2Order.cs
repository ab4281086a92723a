/*
 * Defines four master-data records, each a fixed int array with named slot constants and a getter.
 * GetParam returns one slot, and each ...GetParamAdr method returns the array itself, so writes
 * through it change the record. Param2Order and Param2Assist share one 40-slot layout: ten header
 * slots followed by three data blocks of ten per-level values. Param2Pot inserts a ten-slot PER
 * block after the header, which moves the data blocks up by ten to 50 slots. Param2Friend holds
 * only an effect percentage and three data values.
 */
namespace nsCommon{
	public class Param2Order
	{
		/// <summary>
		/// Zero-filled by the constructor. No slot gets any other default.
		/// </summary>
		public int[] m_Param;

		public const int SORT_NO		=  0;
		public const int EFF_CONDITION1	=  1;
		public const int EFF_CONDITION2	=  2;
		public const int EFF_CHARA1		=  3;
		public const int EFF_CHARA2		=  4;
		public const int EFF_CHARA3		=  5;
		public const int EFF_TYPE1		=  6;
		public const int EFF_TYPE2		=  7;
		public const int EFF_TYPE3		=  8;
		public const int EFF_UNIT		=  9;

		/// <summary>
		/// Level n of data block k is at DATA1_LV1 + (k - 1) * 10 + (n - 1). For example, block 2
		/// at level 3 is 10 + 10 + 2 = 22, which is DATA2_LV3.
		/// </summary>
		public const int DATA1_LV1		= 10;
		public const int DATA1_LV2		= 11;
		public const int DATA1_LV3		= 12;
		public const int DATA1_LV4		= 13;
		public const int DATA1_LV5		= 14;
		public const int DATA1_LV6		= 15;
		public const int DATA1_LV7		= 16;
		public const int DATA1_LV8		= 17;
		public const int DATA1_LV9		= 18;
		public const int DATA1_LV10		= 19;

		public const int DATA2_LV1		= 20;
		public const int DATA2_LV2		= 21;
		public const int DATA2_LV3		= 22;
		public const int DATA2_LV4		= 23;
		public const int DATA2_LV5		= 24;
		public const int DATA2_LV6		= 25;
		public const int DATA2_LV7		= 26;
		public const int DATA2_LV8		= 27;
		public const int DATA2_LV9		= 28;
		public const int DATA2_LV10		= 29;

		public const int DATA3_LV1		= 30;
		public const int DATA3_LV2		= 31;
		public const int DATA3_LV3		= 32;
		public const int DATA3_LV4		= 33;
		public const int DATA3_LV5		= 34;
		public const int DATA3_LV6		= 35;
		public const int DATA3_LV7		= 36;
		public const int DATA3_LV8		= 37;
		public const int DATA3_LV9		= 38;
		public const int DATA3_LV10		= 39;

		public const int PARAM_ITEM_NUM	= 40;

		public Param2Order() {
			m_Param	= new int[PARAM_ITEM_NUM];
		}

		/// <summary>
		/// Returns the live array rather than a copy, so a caller that writes into it changes this
		/// record.
		/// </summary>
		public int[] Param2OrderGetParamAdr() {
			return m_Param;
		}

		/// <summary>
		/// Has no range check of its own: an index outside 0 to 39 throws IndexOutOfRangeException.
		/// </summary>
		public int GetParam(int type) {
			return m_Param[type];
		}

	};

	/// <summary>
	/// Has the same slot layout, constant values and members as Param2Order, but is a separate
	/// type.
	/// </summary>
	public class Param2Assist
	{
		public int[] m_Param;

		public const int SORT_NO		=  0;
		public const int EFF_CONDITION1	=  1;
		public const int EFF_CONDITION2	=  2;
		public const int EFF_CHARA1		=  3;
		public const int EFF_CHARA2		=  4;
		public const int EFF_CHARA3		=  5;
		public const int EFF_TYPE1		=  6;
		public const int EFF_TYPE2		=  7;
		public const int EFF_TYPE3		=  8;
		public const int EFF_UNIT		=  9;

		public const int DATA1_LV1		= 10;
		public const int DATA1_LV2		= 11;
		public const int DATA1_LV3		= 12;
		public const int DATA1_LV4		= 13;
		public const int DATA1_LV5		= 14;
		public const int DATA1_LV6		= 15;
		public const int DATA1_LV7		= 16;
		public const int DATA1_LV8		= 17;
		public const int DATA1_LV9		= 18;
		public const int DATA1_LV10		= 19;

		public const int DATA2_LV1		= 20;
		public const int DATA2_LV2		= 21;
		public const int DATA2_LV3		= 22;
		public const int DATA2_LV4		= 23;
		public const int DATA2_LV5		= 24;
		public const int DATA2_LV6		= 25;
		public const int DATA2_LV7		= 26;
		public const int DATA2_LV8		= 27;
		public const int DATA2_LV9		= 28;
		public const int DATA2_LV10		= 29;

		public const int DATA3_LV1		= 30;
		public const int DATA3_LV2		= 31;
		public const int DATA3_LV3		= 32;
		public const int DATA3_LV4		= 33;
		public const int DATA3_LV5		= 34;
		public const int DATA3_LV6		= 35;
		public const int DATA3_LV7		= 36;
		public const int DATA3_LV8		= 37;
		public const int DATA3_LV9		= 38;
		public const int DATA3_LV10		= 39;

		public const int PARAM_ITEM_NUM	= 40;

		public Param2Assist() {
			m_Param	= new int[PARAM_ITEM_NUM];
		}

		public int[] Param2AssistGetParamAdr() {
			return m_Param;
		}

		/// <summary>
		/// An index outside 0 to 39 throws, as in Param2Order.
		/// </summary>
		public int GetParam(int type) {
			return m_Param[type];
		}

	};

	public class Param2Pot
	{
		public int[] m_Param;

		public const int SORT_NO		=  0;
		public const int EFF_CONDITION1	=  1;
		public const int EFF_CONDITION2	=  2;
		public const int EFF_CHARA1		=  3;
		public const int EFF_CHARA2		=  4;
		public const int EFF_CHARA3		=  5;
		public const int EFF_TYPE1		=  6;
		public const int EFF_TYPE2		=  7;
		public const int EFF_TYPE3		=  8;
		public const int EFF_UNIT		=  9;

		/// <summary>
		/// Per-level percentages fill slots 10 to 19, so level n reads PER_LV1 + n - 1; level 4,
		/// for example, is slot 13.
		/// </summary>
		public const int PER_LV1		= 10;
		public const int PER_LV2		= 11;
		public const int PER_LV3		= 12;
		public const int PER_LV4		= 13;
		public const int PER_LV5		= 14;
		public const int PER_LV6		= 15;
		public const int PER_LV7		= 16;
		public const int PER_LV8		= 17;
		public const int PER_LV9		= 18;
		public const int PER_LV10		= 19;

		/// <summary>
		/// Each data block starts ten slots later than in Param2Order and Param2Assist, so the same
		/// constant name has a different value here: DATA1_LV1 is 20, not 10.
		/// </summary>
		public const int DATA1_LV1		= 20;
		public const int DATA1_LV2		= 21;
		public const int DATA1_LV3		= 22;
		public const int DATA1_LV4		= 23;
		public const int DATA1_LV5		= 24;
		public const int DATA1_LV6		= 25;
		public const int DATA1_LV7		= 26;
		public const int DATA1_LV8		= 27;
		public const int DATA1_LV9		= 28;
		public const int DATA1_LV10		= 29;

		public const int DATA2_LV1		= 30;
		public const int DATA2_LV2		= 31;
		public const int DATA2_LV3		= 32;
		public const int DATA2_LV4		= 33;
		public const int DATA2_LV5		= 34;
		public const int DATA2_LV6		= 35;
		public const int DATA2_LV7		= 36;
		public const int DATA2_LV8		= 37;
		public const int DATA2_LV9		= 38;
		public const int DATA2_LV10		= 39;

		public const int DATA3_LV1		= 40;
		public const int DATA3_LV2		= 41;
		public const int DATA3_LV3		= 42;
		public const int DATA3_LV4		= 43;
		public const int DATA3_LV5		= 44;
		public const int DATA3_LV6		= 45;
		public const int DATA3_LV7		= 46;
		public const int DATA3_LV8		= 47;
		public const int DATA3_LV9		= 48;
		public const int DATA3_LV10		= 49;

		public const int PARAM_ITEM_NUM	= 50;

		public Param2Pot() {
			m_Param	= new int[PARAM_ITEM_NUM];
		}

		/// <summary>
		/// Returns the live 50-slot array, so writes through it change this record.
		/// </summary>
		public int[] Param2PotGetParamAdr() {
			return m_Param;
		}

		public int GetParam(int type) {
			return m_Param[type];
		}

	};

	/// <summary>
	/// Has no per-level blocks, only four fixed slots.
	/// </summary>
	public class Param2Friend
	{
		public int[]	m_Param;

		public const int EFF_PER			= 0;
		public const int DATA1				= 1;
		public const int DATA2				= 2;
		public const int DATA3				= 3;
		public const int PARAM_ITEM_NUM	= 4;

		public Param2Friend() {
			m_Param			= new int[PARAM_ITEM_NUM];
		}

		public int[] Param2FriendGetParamAdr() {
			return m_Param;
		}

		/// <summary>
		/// An index outside 0 to 3 throws.
		/// </summary>
		public int GetParam(int type) {
			return m_Param[type];
		}

	};
}
