/// <summary>
/// ワールドマップのアニメ (nsCAMP_MARCH.camp_march_anm_data の番号)
/// </summary>
public enum eAnime
{
	WINDOW				= (int)nsCAMP_MARCH.camp_march_anm_data.eCAMP_MARCH_ANM_DATA.ANM_ID_CMP_MRC_ERIA,	// エリア情報ウインドウ
	AREA_INFO_SELECTED	= (int)nsCAMP_MARCH.camp_march_anm_data.eCAMP_MARCH_ANM_DATA.ANM_ID_CMP_MRC_ERIA,	// 選択エリアの画像
}
