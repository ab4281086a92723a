/*
 * Keeps facility master tables that are all indexed by the int value of eFacilityType.
 * mParamFacility fills in one type at a time through LoadParamFacility from server data. Size,
 * name and description come from the fixed tables below, which need one row per type in enum
 * order. GetRank turns a level into an appearance rank. LoadLevelData builds a construction plan
 * from the loaded costs.
 */
using nsMsgEnum;

namespace nsStronghold
{
	/// <summary>
	/// 施設のマスター。建設費などはサーバーの施設情報一覧（LoadParamFacility）から、
	/// 土地で占めるマス数・名前・紹介文はこの表から取る。どの配列も eFacilityType で引く。
	/// </summary>
	public static class FacilityData
	{
		/// <summary>
		/// The count comes from the last enum member. A type added after FACILITY_TP needs a row in
		/// every table here.
		/// </summary>
		public const int FACILITY_TYPE_NUM = (int)eFacilityType.FACILITY_TP + 1;

		// 外観のランクが上がるレベル
		private const int RANK_2_LEVEL = 10;
		private const int RANK_3_LEVEL = 20;

		/// <summary>
		/// An entry stays null until LoadParamFacility runs for that type.
		/// </summary>
		public static ParamFacility[] mParamFacility = new ParamFacility[FACILITY_TYPE_NUM];

		// 建設一覧の並び（サーバーの施設情報一覧の順の種別）。使わない所は 0（FACILITY_INVALID）
		public static int[] ConstructionSort = new int[FACILITY_TYPE_NUM];

		// 土地で占めるマス数 {x, y}（向き0）
		private static readonly int[,] mSizeTable = {
			{0, 0},		// FACILITY_INVALID
			{2, 2},		// FACILITY_CONTROL
			{2, 2},		// FACILITY_TERMINAL
			{0, 0},		// FACILITY_TERMINAL_WOOD
			{0, 0},		// FACILITY_TERMINAL_STEEL
			{0, 0},		// FACILITY_TERMINAL_RAGNITE
			{2, 3},		// FACILITY_WAREHOUSE
			{1, 2},		// FACILITY_SHOP
			{1, 2},		// FACILITY_SYNTHESIS
			{2, 2},		// FACILITY_DIVISION
			{1, 2},		// FACILITY_TRAINING_HP
			{1, 2},		// FACILITY_TRAINING_AP
			{1, 2},		// FACILITY_TRAINING_SEARCH
			{1, 2},		// FACILITY_TRAINING_OFFENCE
			{1, 2},		// FACILITY_TRAINING_DEXTERITY
			{1, 2},		// FACILITY_TRAINING_DEFFENCE
			{1, 2},		// FACILITY_TRAINING_AVOID
			{1, 2},		// FACILITY_TRAINING_RECOVERY
			{1, 2},		// FACILITY_SUPPRESSION
			{1, 3},		// FACILITY_CONTAINER
			{1, 2},		// FACILITY_AMMO
			{2, 2},		// FACILITY_BUNKER
			{1, 2},		// FACILITY_POTENTIAL
			{1, 2},		// FACILITY_SIGNAL
			{1, 2},		// FACILITY_TP
		};

		// 施設名
		private static readonly string[] mNameTable = {
			"",
			"司令室",
			"物資集積所",
			"食料搬入所",
			"鉄鋼搬入所",
			"ラグナイト搬入所",
			"倉庫",
			"商店",
			"工作室",
			"分隊舎",
			"体力訓練所",
			"行動力訓練所",
			"索敵訓練所",
			"攻撃訓練所",
			"命中訓練所",
			"防御訓練所",
			"回避訓練所",
			"回復訓練所",
			"制圧室",
			"コンテナ",
			"弾薬庫",
			"地下掩蔽壕",
			"ポテンシャル室",
			"通信室",
			"転送所",
		};

		// 施設紹介文。無いものは COM_ARG（空行）
		private static readonly MsgEnumData.eMsgNum[] mTextTable = {
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.MSG_FACILITY_CONTROL,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.MSG_FACILITY_WAREHOUSE,
			MsgEnumData.eMsgNum.MSG_FACILITY_SHOP,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.COM_ARG,
			MsgEnumData.eMsgNum.MSG_FACILITY_SUPPRESSION,
			MsgEnumData.eMsgNum.MSG_FACILITY_CONTAINER,
			MsgEnumData.eMsgNum.MSG_FACILITY_AMMO,
			MsgEnumData.eMsgNum.MSG_FACILITY_BUNKER,
			MsgEnumData.eMsgNum.MSG_FACILITY_POTENTIAL,
			MsgEnumData.eMsgNum.MSG_FACILITY_SIGNAL,
			MsgEnumData.eMsgNum.MSG_FACILITY_TP,
		};

		/// <summary>
		/// サーバーの施設情報1件からマスターを作る。物資は値でコピーされる
		/// </summary>
		public static void LoadParamFacility(int type, ParamResource resource, int ducat, int duration, int maxLevel, int maxNumber,
		                                     int[] needCategory, int[] needType, int[] needLevel)
		{
			ParamFacility param = new ParamFacility();
			param.mType             = (eFacilityType)type;
			// The size is taken from the fixed table for direction 0, not from the server.
			param.mSize             = new Point(mSizeTable[type, 0], mSizeTable[type, 1]);
			param.mResource         = resource;
			param.mDucat            = ducat;
			param.mConstructionTime = duration;
			param.mLevelMax         = maxLevel;
			param.mConstructionMax  = maxNumber;
			// The three need arrays are array references, so later changes to the caller's arrays
			// show up here.
			param.mNeedCategory     = needCategory;
			param.mNeedType         = needType;
			param.mNeedLevel        = needLevel;
			// A second call for the same type replaces the earlier entry.
			mParamFacility[type] = param;
		}

		/// <summary>
		/// 未受信の種別は null
		/// </summary>
		public static ParamFacility GetParamFacility(eFacilityType type)
		{
			return mParamFacility[(int)type];
		}

		public static string GetFacilityName(eFacilityType type)
		{
			return mNameTable[(int)type];
		}

		public static MsgEnumData.eMsgNum GetFacilityText(eFacilityType type)
		{
			return mTextTable[(int)type];
		}

		/// <summary>
		/// レベルから外観のランク（0〜2）
		/// </summary>
		public static int GetRank(int level)
		{
			// Checked from the highest threshold down. Level 9 gives 0, 19 gives 1, and 20 or more
			// gives 2.
			if (level >= RANK_3_LEVEL)
			{
				return 2;
			}
			if (level >= RANK_2_LEVEL)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// 建設計画を作る。マスターが持つのは新しく建てる（レベル0から）費用だけ
		/// </summary>
		public static ParamFacilityLevelPlan LoadLevelData(eFacilityType type, int level)
		{
			return LoadLevelData(new ParamFacilityLevelPlan(), type, level);
		}

		public static ParamFacilityLevelPlan LoadLevelData(ParamFacilityLevelPlan plan, eFacilityType type, int level)
		{
			ParamFacility param = GetParamFacility(type);
			// level does not change the result. Every plan carries the master's build costs and
			// time, followed by three zeros. The type must already be loaded, because otherwise
			// param is null and reading its fields throws.
			plan.SetParam(param.mResource.mWood, param.mResource.mSteel, param.mResource.mRagnite, param.mDucat, param.mConstructionTime, 0, 0, 0);
			return plan;
		}
	}
}
