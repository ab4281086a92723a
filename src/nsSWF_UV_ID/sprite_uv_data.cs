namespace	nsSWF_UV_ID
{
	/// <summary>
	/// UV table of the sprite images, indexed by image id (0 .. eSWF_SpriteID.ID_NUM-1). List1 holds
	/// the first corner, List2 the opposite corner (U,V in 0..1, counted from the top) and the image
	/// size in pixels. The rows come from the Flash export, which is not part of this tree; they
	/// start at zero and are filled by whoever supplies the export data; the placeholder animations fill
	/// the size of the images that they place.
	/// </summary>
	public static class sprite_uv_data
	{
	public static float[,] SpriteUVList1 = new float[(int)eSWF_SpriteID.ID_NUM, (int)eSpriteUVData1.SpriteUvData1Num];
	public static float[,] SpriteUVList2 = new float[(int)eSWF_SpriteID.ID_NUM, (int)eSpriteUVData2.SpriteUvData2Num];

	// The placeholder animations (example/flash/make_flash.py writes these two lines) place these
	// images, blank, at this size in pixels; every other row stays zero.
	static readonly int[] PlaceholderImageIds = { 0, 1, 2, 3, 4, 5, 113, 114, 118, 119, 120, 121, 130, 131, 132, 136, 837, 876, 924, 925, 953, 979, 980, 981, 982, 983, 1024, 1025, 1026, 1027, 1037, 1092, 1093, 1094, 1095, 1096, 1097, 1098, 1099, 1134, 1148, 1153, 1600, 1951, 1954, 1955, 2090, 2104, 2105, 2280, 2283, 2295, 2296, 2297, 2381, 2410, 2418, 2419, 2421, 2422, 2434, 2495, 2496, 2498, 2500, 2501, 2503, 2509, 2511, 2528, 2537, 2538, 2548, 2549, 2551, 2555, 2594, 2604, 2611, 2616, 2617, 2618, 2625, 2632, 2658, 2662, 2663, 2664, 2713, 2715, 2716, 2717, 2718, 2719, 2767, 3021, 3093, 3094, 3095, 3096, 3097, 3098, 3099, 3100, 3101, 3318, 3509, 3510, 3511, 3542, 3543, 3549, 3694, 3750, 3751, 3752, 3753, 3759, 3955, 3956, 3964, 3965, 3987, 3988, 3989, 4037, 4077, 4228, 4229, 4380, 4416, 4417, 4539, 4549, 4551, 4559, 4560, 4642, 4643, 4644, 4781, 4782, 4783, 4784, 4789, 4793, 4880, 4896, 4898, 4922, 4951, 4952, 5188, 5190 };
	static readonly float[] PlaceholderSize = { 36, 20 };

	static sprite_uv_data()
	{
		foreach (int id in PlaceholderImageIds)
		{
			SpriteUVList2[id, (int)eSpriteUVData2.SpriteUvDataSizeX2] = PlaceholderSize[0];
			SpriteUVList2[id, (int)eSpriteUVData2.SpriteUvDataSizeY2] = PlaceholderSize[1];
		}
	}

	/// <summary>
	/// The image ids that the code names.
	/// </summary>
	public enum eSPRITE_UV_DATA
		{
		UV_ID_MSTX_MAIL_BTN_DOT_00	= 2555,	// メール BUTTON_1 の点( MenuWindow_MailNew と同じ画像 )
		UV_ID_MSTX_MAIL_BTN_DOT_01	= 1,
		UV_ID_MSTX_MAIL_BTN_DOT_02	= 2,
		UV_ID_MSTX_MAIL_BTN_DOT_03	= 3,
		UV_ID_MSTX_MAIL_BTN_DOT_04	= 4,
		UV_ID_MSTX_MAIL_BTN_DOT_05	= 5,
		UV_ID_PRF_BS_DOT_00	= 6,
		UV_ID_QST_DTL_STY_NUM0	= 7,
		UV_ID_QST_DTL_STY_NUM1	= 8,
		UV_ID_QST_DTL_STY_NUM2	= 9,
		UV_ID_QST_DTL_STY_NUM3	= 10,
		UV_ID_QST_DTL_STY_NUM4	= 11,
		UV_ID_QST_DTL_STY_NUM5	= 12,
		UV_ID_QST_DTL_STY_NUM6	= 13,
		UV_ID_QST_DTL_STY_NUM7	= 14,
		UV_ID_QST_DTL_STY_NUM8	= 15,
		UV_ID_QST_DTL_STY_NUM9	= 16,
		UV_ID_RNK_BS_DOT_00	= 17,
		UV_ID_RNK_BS_DOT_01	= 18,
		UV_ID_RNK_BS_DOT_03	= 19,
		UV_ID_RNK_BS_WIN_DOT_00	= 20,
		UV_ID_RNK_BS_WIN_DOT_01	= 21,
		UV_ID_RNK_BS_WIN_DOT_02	= 22,
		UV_ID_RNK_BS_WIN_DOT_03	= 23,
		UV_ID_RNK_BS_WIN_DOT_04	= 24,
		UV_ID_RNK_BS_WIN_DOT_05	= 25,
		UV_ID_RNK_BS_WIN_DOT_06	= 26,
		UV_ID_RNK_BS_WIN_DOT_07	= 27,
		UV_ID_RNK_BS_WIN_DOT_08	= 28,
		UV_ID_RNK_BS_WIN_DOT_09	= 29,
		UV_ID_RNK_BS_WIN_DOT_15	= 30,
		UV_ID_RNK_BS_WIN_DOT_16	= 31,
		UV_ID_RNK_BS_WIN_DOT_17	= 32,
		UV_ID_RNK_BS_WIN_DOT_18	= 33,
		UV_ID_RNK_BS_WIN_DOT_19	= 34,
		};
	}
}
