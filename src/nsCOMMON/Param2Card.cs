/*
 * Holds one card master record as a fixed-size int array, and resolves its character id and its
 * unit master from the values in the CHARA_NO and UNIT_NO slots.
 */
namespace nsCommon{
	/// <summary>
	/// カードのマスターデータ（CardParam2Data の1レコード）。
	/// 1:ユニットNo 2:キャラNo 3..11:命令・ポテンシャル・アシスト・フレンド 12:売却値(アイテムは負値)
	/// 13:進化条件 14:公開済み(0は未公開のカード)
	/// </summary>
	public class Param2Card
	{
		public int[] m_Param;

		public const int PARAM_ITEM_NUM	= Owner2Card.PARAM_ITEM_NUM;	// 1レコードの項目数

		public Param2Card() {
			m_Param	= new int[PARAM_ITEM_NUM];
		}

		/// <summary>
		/// Returns the field itself rather than a copy, so writing through the result changes this
		/// record.
		/// </summary>
		public int[] Param2CardGetParamAdr() {
			return m_Param;
		}

		public int GetParam(int type) {
			return m_Param[type];
		}

		public const int UNIT_NO	= 1;
		public const int CHARA_NO	= 2;

		public int GetCharaId() {
			return ComCharaIdList.ComCharaIdListGetCharaId(m_Param[CHARA_NO]);
		}

		public Param2Unit GetMasterUnit() {
			return Param2Common.Param2CommonGetParamUnit(m_Param[UNIT_NO]);
		}
	};
}
