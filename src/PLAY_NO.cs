/// <summary>
/// 部隊ランキングのウィンドウ( rnk_bs_win )のラベル番号
/// </summary>
public enum PLAY_NO
{
	OPEN_IN = (int)nsCAMP_RANKING.camp_ranking_anm_data.ANM_INDEX_RNK_BS_WIN.INDEX_DEFAULT,
}
