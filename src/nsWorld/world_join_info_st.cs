namespace nsWORLD
{
	/// <summary>
	/// 	矢印ボタンの状態ラベル (wld_inf_arr): the _00 set for the up arrow, the _01 set for the
	/// 	down arrow, each as put-in start/end and put-out start/end.
	/// </summary>
	public enum world_join_info_st : short
	{
		HIGH	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_IN_00_S,
		UP		= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_IN_00_E,
		DOWN	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_OUT_00_S,
		GRAY	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_OUT_00_E,
		HIGH_2	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_IN_01_S,
		UP_2	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_IN_01_E,
		DOWN_2	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_OUT_01_S,
		GRAY_2	= (short)world_label_data.eWORLD_LABEL_DATA.LABEL_WLD_INF_ARR_PUT_OUT_01_E,
	};
}
