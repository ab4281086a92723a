namespace nsCardParam2
{
	/// <summary>
	/// カード名テーブル : m_CardNameStr[カード番号, 0] がカード名（キャラ名）。
	/// Built on first use from the master card table and the character list, so both must be
	/// loaded by then.
	/// </summary>
	public static class CardData2Import
	{
		public static readonly string[,] m_CardNameStr = Load();

		private static string[,] Load()
		{
			string[,] table = new string[nsCommon.Param2Common.PARAM_CARD_DATA_MAX, 1];
			for (int i = 0; i < table.GetLength(0); i++)
			{
				nsCommon.Param2Card card = nsCommon.Param2Common.Param2CommonGetParamCard(i);
				table[i, 0] = (card == null) ? string.Empty : ComCharaIdList.ComCharaTypeListGetName(card.GetCharaId());
			}
			return table;
		}
	}
}
