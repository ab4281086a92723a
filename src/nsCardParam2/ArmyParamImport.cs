namespace nsCardParam2
{
	/// <summary>
	/// 兵種名テーブル : m_ArmyNameData[兵種ランク, 兵種, 言語]。
	/// Built on first use from the arm name messages of the loaded language; this version's
	/// messages hold one name per arm, so every rank and language column carries that name.
	/// </summary>
	public static class ArmyParamImport
	{
		private const int LANG_NUM = 3;		// ComOption.eLang

		public static readonly string[,,] m_ArmyNameData = Load();

		private static string[,,] Load()
		{
			string[,,] table = new string[nsCommon.ComGame.CARD_ARM_RANK_MAX, (int)nsCommon.eUnitArm.eUNIT_ARM_NUM, LANG_NUM];
			for (int arm = 0; arm < table.GetLength(1); arm++)
			{
				string name = nsCommon.ComGame.GetArmName(arm);
				for (int rank = 0; rank < table.GetLength(0); rank++)
				{
					for (int lang = 0; lang < LANG_NUM; lang++)
					{
						table[rank, arm, lang] = name;
					}
				}
			}
			return table;
		}
	}
}
