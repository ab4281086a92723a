/*
 * Lists the gacha screen's animation definition files, an enum whose values are their AnmList
 * positions, and a label enum. The id picks the file, and the TAG value picks a label inside it,
 * starting at 0. Both lists must change together, and ANM_ID_TERMINAL (24) stays last as the
 * count.
 */
namespace nsGATSHA
{
	/// <summary>
	/// 	ガシャ項目のアニメーションデータ一覧.
	/// </summary>
	static public class gatsha_anm_data
	{
		/// <summary>
		/// 定義ファイル名一覧.
		/// </summary>
		static public string[] AnmList = new string[] {
			  "cd_box_rankup"
			, "cd_shop"
			, "cd_shop_boxrankup"
			, "cd_shop_hans"
			, "cd_shop_mov00"
			, "cd_shop_mov01"
			, "cd_shop_mov02"
			, "cd_shop_mov0a"
			, "cd_shop_mov0b"
			, "cd_shop_mov1a"
			, "cd_shop_mov1b"
			, "cd_shop_mov2a"
			, "cd_shop_mov2b"
			, "cd_shop_mov3a"
			, "cd_shop_mov3b"
			, "cd_shop_mov4a"
			, "cd_shop_mov4b"
			, "cd_shop_p1"
			, "cd_shop_p10"
			, "cd_shop_p2"
			, "cd_shop_p3"
			, "cd_shop_p5"
			, "cd_shop_st"
			, "cd_shop_yade"
		};
		/// <summary>
		/// 	ガシャ項目のアニメーションデータ一覧 情報列挙型
		/// </summary>
		public enum eGATSHA_ANM_DATA : short
		{
			ANM_ID_CD_BOX_RANKUP,         //!< cd_box_rankup
			ANM_ID_CD_SHOP,               //!< cd_shop
			ANM_ID_CD_SHOP_BOXRANKUP,     //!< cd_shop_boxrankup
			ANM_ID_CD_SHOP_HANS,          //!< cd_shop_hans
			/// <summary>
			/// The movie files run from mov00 at 4 to mov4b at 16. Digits sort before letters, so
			/// mov02 (6) precedes mov0a (7).
			/// </summary>
			ANM_ID_CD_SHOP_MOV00,         //!< cd_shop_mov00
			ANM_ID_CD_SHOP_MOV01,         //!< cd_shop_mov01
			ANM_ID_CD_SHOP_MOV02,         //!< cd_shop_mov02
			ANM_ID_CD_SHOP_MOV0A,         //!< cd_shop_mov0a
			ANM_ID_CD_SHOP_MOV0B,         //!< cd_shop_mov0b
			ANM_ID_CD_SHOP_MOV1A,         //!< cd_shop_mov1a
			ANM_ID_CD_SHOP_MOV1B,         //!< cd_shop_mov1b
			ANM_ID_CD_SHOP_MOV2A,         //!< cd_shop_mov2a
			ANM_ID_CD_SHOP_MOV2B,         //!< cd_shop_mov2b
			ANM_ID_CD_SHOP_MOV3A,         //!< cd_shop_mov3a
			ANM_ID_CD_SHOP_MOV3B,         //!< cd_shop_mov3b
			ANM_ID_CD_SHOP_MOV4A,         //!< cd_shop_mov4a
			ANM_ID_CD_SHOP_MOV4B,         //!< cd_shop_mov4b
			ANM_ID_CD_SHOP_P1,            //!< cd_shop_p1
			/// <summary>
			/// Ordinal string order places p10 at 18, between p1 (17) and p2 (19), rather than
			/// after p5 (21).
			/// </summary>
			ANM_ID_CD_SHOP_P10,           //!< cd_shop_p10
			ANM_ID_CD_SHOP_P2,            //!< cd_shop_p2
			ANM_ID_CD_SHOP_P3,            //!< cd_shop_p3
			ANM_ID_CD_SHOP_P5,            //!< cd_shop_p5
			ANM_ID_CD_SHOP_ST,            //!< cd_shop_st
			ANM_ID_CD_SHOP_YADE,          //!< cd_shop_yade

			/// <summary>
			/// 24, one past cd_shop_yade at 23.
			/// </summary>
			ANM_ID_TERMINAL
		};

		/// <summary>
		/// 	cd_shop のアニメーションラベル.
		/// </summary>
		public enum TAG : short
		{
			IN_LOOP,
		};
	}
}
