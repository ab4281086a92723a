using UnityEngine;
using nsCommon;

static class CommonPaymentData {

	/// <summary>
	/// Each row is ID, price code, numeric price and label; code reading by column must keep this
	/// order.
	/// </summary>
	public static string[,] m_PayGoogleData = new string[,]{
			{
				"a_10104_100gp",				// ID
				"100gp",						// PRICE
				"100",							// PRICE NUM
				"100GP",						// DISPLAY
			},
			{
				"a_10104_300gp",				// ID
				"300gp",						// PRICE
				"300",							// PRICE NUM
				"300GP",						// DISPLAY
			},
			{
				"a_10104_500gp",				// ID
				"500gp",						// PRICE
				"500",							// PRICE NUM
				"500GP",						// DISPLAY
			},
			{
				"a_10104_1000gp",				// ID
				"1000gp",						// PRICE
				"1000",							// PRICE NUM
				"1000GP",						// DISPLAY
			},
			{
				"a_10104_2000gp",				// ID
				"2000gp",						// PRICE
				"2000",							// PRICE NUM
				"2000GP",						// DISPLAY
			},
			{
				"a_10104_3000gp",				// ID
				"3000gp",						// PRICE
				"3000",							// PRICE NUM
				"3000GP",						// DISPLAY
			},
			{
				"a_10104_5000gp",				// ID
				"5000gp",						// PRICE
				"5000",							// PRICE NUM
				"5000GP",						// DISPLAY
			},
			{
				"a_10104_10000gp",				// ID
				"10000gp",						// PRICE
				"10000",						// PRICE NUM
				"10000GP",						// DISPLAY
			},
	};

	/// <summary>
	/// These IDs do not map one to one onto the Android rows, so the two tables cannot share an
	/// index.
	/// </summary>
	public static string[] m_PayIosProductIdData = new string[]{
			"i_10104_350gp",		// ID
			"i_10104_500gp",		// ID
			"i_10104_1000gp",		// ID
			"i_10104_2000gp",		// ID
			"i_10104_3000gp",		// ID
			"i_10104_6500gp",		// ID
			"i_10104_SUB1gp",		// ID
			"i_10104_SUB2gp",		// ID
	};
}
