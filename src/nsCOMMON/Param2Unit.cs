namespace nsCommon{
	/// <summary>
	/// ユニットのマスターデータ（UnitParam2Data の1レコード）。
	/// 0:武装種 1:レア 2:コスト 3..10:HP,AP,索敵,攻撃,命中,防御,回避,回復 19:特殊種別
	/// </summary>
	public class Param2Unit
	{
		public int[] m_Param;

		public const int PARAM_ITEM_NUM	= 20;

		public Param2Unit() {
			m_Param	= new int[PARAM_ITEM_NUM];
		}

		public int[] Param2UnitGetParamAdr() {
			return m_Param;
		}

		public int GetParam(int type) {
			return m_Param[type];
		}
	};
}
