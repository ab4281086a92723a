/*
 * Fills, once, the static lookup tables that describe card effect targets and conditions as rows
 * of {side, kind, value} indexed by eEffUnit and eEffCondition, and answers the voice type of a
 * rarity. Loops write rows by adding an offset to a base enum value, so each enum block must stay
 * contiguous and in the order the loops assume; SetPair also needs the own-side row directly
 * followed by the enemy-side row.
 */
namespace nsCommon{
	/// <summary>
	/// カード効果の対象・条件テーブルと、ランク別コスト減少値、ボイスのレア度。
	/// m_EffUnitData[eEffUnit, ]      = { 陣営(0:なし 1:自軍 2:敵軍), 種類(1:自分のみ 2:全体 3:本陣 4:支援部隊 5:武装種 6:性別 7:種族 8:所属 9:IDグループ), 値 }
	/// m_EffConditionData[eEffCondition, ] = { 陣営(0:なし 1:自軍 2:敵軍), 種類(0:条件なし 1:地形 2:武装種 3:性別 4:キャラ 5:フレンド 6:種族 7:所属 8:IDグループ), 値 }
	/// </summary>
	internal static class Param2Data
	{
		public static int[,] m_EffUnitData		= new int[(int)eEffUnit.eNUM, 3];
		public static int[,] m_EffConditionData	= new int[(int)eEffCondition.eNUM, 3];

		// ランク(階級)×レア度のコスト減少値。サーバーの値パックで 3,4 行目が設定される
		public static int[,] m_RankCostTbl		= new int[ComGame.CARD_ARM_RANK_MAX, (int)eCardRare.eCARD_RARE_NUM];

		// レア度ごとのボイス（0:なし 1:全ボイス 2:イベント・対戦のみ）
		static readonly int[] m_VoiceRareTbl	= { 0, 0, 0, 2, 1, 2, 1 };

		// 武装種ブロックの並び（SCOUT〜ANTHEM）
		static readonly int[] m_ArmTbl = {
			(int)eUnitArm.eSCOUT, (int)eUnitArm.eTROOPER, (int)eUnitArm.eLANCER, (int)eUnitArm.eENGINEER, (int)eUnitArm.eARMORTECH,
			(int)eUnitArm.eSNIPER, (int)eUnitArm.eGUNNER, (int)eUnitArm.eFENCER, (int)eUnitArm.eTANK, (int)eUnitArm.eANTHEM,
		};

		/// <summary>
		/// Runs once, before the first access to the class; any row that no call below reaches
		/// stays all zero.
		/// </summary>
		static Param2Data()
		{
			int i;

			// 効果対象
			SetData(m_EffUnitData, (int)eEffUnit.ePOT_UNIT, 1, 1, 0);
			SetData(m_EffUnitData, (int)eEffUnit.eMY_ALL_UNIT, 1, 2, 0);
			SetData(m_EffUnitData, (int)eEffUnit.eMY_MAIN_UNIT, 1, 3, 0);
			SetData(m_EffUnitData, (int)eEffUnit.eMY_SUB_UNIT, 1, 4, 0);
			SetData(m_EffUnitData, (int)eEffUnit.eEN_ALL_UNIT, 2, 2, 0);
			SetData(m_EffUnitData, (int)eEffUnit.eEN_MAIN_UNIT, 2, 3, 0);
			SetData(m_EffUnitData, (int)eEffUnit.eEN_SUB_UNIT, 2, 4, 0);
			// Rows eMY_SCOUT + i and eEN_SCOUT + i take the arm at m_ArmTbl[i]; for example, i = 1
			// writes eMY_SCOUT + 1 as {1, 5, eTROOPER}. Both enum blocks must therefore follow
			// m_ArmTbl's order.
			for (i = 0; i < m_ArmTbl.Length; i++) {
				SetData(m_EffUnitData, (int)eEffUnit.eMY_SCOUT + i, 1, 5, m_ArmTbl[i]);
				SetData(m_EffUnitData, (int)eEffUnit.eEN_SCOUT + i, 2, 5, m_ArmTbl[i]);
			}
			// The bound includes eCALAMITY, and the row step is 2 because SetPair fills two rows:
			// i = 1 writes eMY_NAMELESS + 2 as {1, 8, 1} and eMY_NAMELESS + 3 as {2, 8, 1}.
			for (i = 0; i <= (int)eCharaBelong.eCALAMITY; i++) {
				SetPair(m_EffUnitData, (int)eEffUnit.eMY_NAMELESS + i * 2, 8, i);
			}
			SetPair(m_EffUnitData, (int)eEffUnit.eMY_GALLIAN, 7, (int)eCharaRace.eGALLIA);
			SetPair(m_EffUnitData, (int)eEffUnit.eMY_DARCSE, 7, (int)eCharaRace.eDARCSE);
			SetPair(m_EffUnitData, (int)eEffUnit.eMY_VALKYRIA, 7, (int)eCharaRace.eVALKYRIA);
			SetPair(m_EffUnitData, (int)eEffUnit.eMY_MALE, 6, (int)eCharaSex.eMALE);
			SetPair(m_EffUnitData, (int)eEffUnit.eMY_FEMALE, 6, (int)eCharaSex.eFEMALE);
			// eDUMMY05 itself is excluded; each story gets an own/enemy pair of kind 9 with value
			// eSQUAD_7 + i.
			for (i = 0; i < (int)eCharaStory.eDUMMY05; i++) {
				SetPair(m_EffUnitData, (int)eEffUnit.eMY_SG_SQUAD_7 + i * 2, 9, (int)eCharaStory.eSQUAD_7 + i);
			}

			// 効果条件
			SetData(m_EffConditionData, (int)eEffCondition.eFREE, 1, 0, 0);
			for (i = 0; i < m_ArmTbl.Length; i++) {
				SetData(m_EffConditionData, (int)eEffCondition.eEN_SCOUT + i, 2, 2, m_ArmTbl[i]);
				// The _N_ rows get exactly the same side, kind and value as the plain rows, so
				// only their index tells them apart in this table.
				SetData(m_EffConditionData, (int)eEffCondition.eEN_N_SCOUT + i, 2, 2, m_ArmTbl[i]);
				SetData(m_EffConditionData, (int)eEffCondition.eMY_SCOUT + i, 1, 2, m_ArmTbl[i]);
				SetData(m_EffConditionData, (int)eEffCondition.eMY_N_SCOUT + i, 1, 2, m_ArmTbl[i]);
			}
			// Covers every terrain from eFIELD_FOREST through eFIELD_WILDERNESS inclusive; the
			// value is the offset from eFIELD_FOREST, so both forest rows get 0.
			for (i = 0; i <= (int)eEffCondition.eFIELD_WILDERNESS - (int)eEffCondition.eFIELD_FOREST; i++) {
				SetData(m_EffConditionData, (int)eEffCondition.eFIELD_FOREST + i, 1, 1, i);
				SetData(m_EffConditionData, (int)eEffCondition.eFIELD_N_FOREST + i, 1, 1, i);
			}
			SetPair(m_EffConditionData, (int)eEffCondition.eFIELD_N_MY_COUNTRY, 1, 0);
			SetData(m_EffConditionData, (int)eEffCondition.eMY_MALE, 1, 3, (int)eCharaSex.eMALE);
			SetData(m_EffConditionData, (int)eEffCondition.eMY_FEMALE, 1, 3, (int)eCharaSex.eFEMALE);
			SetData(m_EffConditionData, (int)eEffCondition.eEN_MALE, 2, 3, (int)eCharaSex.eMALE);
			SetData(m_EffConditionData, (int)eEffCondition.eEN_FEMALE, 2, 3, (int)eCharaSex.eFEMALE);
			SetPair(m_EffConditionData, (int)eEffCondition.eMY_CHARA, 4, 0);
			SetPair(m_EffConditionData, (int)eEffCondition.eMY_FRIEND, 5, 0);
			SetPair(m_EffConditionData, (int)eEffCondition.eMY_DARCSE, 6, (int)eCharaRace.eDARCSE);
			SetPair(m_EffConditionData, (int)eEffCondition.eMY_VALKYRIA, 6, (int)eCharaRace.eVALKYRIA);
			// Unlike the effect-target block, these rows step by 1, with the own and enemy rows in
			// separate blocks.
			for (i = 0; i <= (int)eCharaBelong.eCALAMITY; i++) {
				SetData(m_EffConditionData, (int)eEffCondition.eMY_NAMELESS + i, 1, 7, i);
				SetData(m_EffConditionData, (int)eEffCondition.eEN_NAMELESS + i, 2, 7, i);
			}
			for (i = 0; i < (int)eCharaStory.eDUMMY05; i++) {
				SetPair(m_EffConditionData, (int)eEffCondition.eMY_SG_SQUAD_7 + i * 2, 8, (int)eCharaStory.eSQUAD_7 + i);
			}
		}

		static void SetData(int[,] tbl, int no, int side, int kind, int val)
		{
			tbl[no, 0] = side;
			tbl[no, 1] = kind;
			tbl[no, 2] = val;
		}

		// 自軍・敵軍の順に並んだ2行を設定
		static void SetPair(int[,] tbl, int no, int kind, int val)
		{
			SetData(tbl, no, 1, kind, val);
			SetData(tbl, no + 1, 2, kind, val);
		}

		/// <summary>
		/// レア度のボイス種別。プロモはボイス解放仕様がある時のみ
		/// </summary>
		public static int Param2DataGetVoiceRare(int rare)
		{
			// A rarity outside 0..6 (the table's seven entries) yields 0, no voice, instead of an
			// index exception.
			if (rare < 0 || rare >= m_VoiceRareTbl.Length) {
				return 0;
			}
			// Promo rarity yields no voice until the PROG_OPEN_VOICE_RARE_P open flag is set.
			if (rare == (int)eCardRare.ePROMO && !Common.GetProgOpenNo(Common.PROG_OPEN_VOICE_RARE_P)) {
				return 0;
			}
			return m_VoiceRareTbl[rare];
		}
	}
}
