/*
 * Texture pack of each region-info window part; the frame and the digits share one pack, the
 * new-map digits another.
 */
namespace nsCAMP_MARCH
{
	/// <summary>
	/// マーチの地域情報ウィンドウのテクスチャパック
	/// </summary>
	public enum camp_march_anm
	{
		CM_PINFO_WIN3 = (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_MRC_PACK,			// 枠
		CM_PINFO_NUM = (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_MRC_PACK,			// 数字
		CM_LN_LOKKNAM_INFO_NUM = (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_MRC2_PACK,	// 数字（新マップ）
	}
}
