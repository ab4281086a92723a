/*
 * Holds static lookup tables that turn unit data into model resource types. Belong and arm indexes
 * give parts of a model name, character enum names pick Valkyria and opening-fire bodies and
 * heads, and weapon IDs pick a soldier weapon, a tank body or a boss part. A tank body or boss
 * part gives a weapon and a shadow, and the weapon gives its fire effect; e.g. eWEAPON_ID_TANK_43
 * leads to BS01_MAIN_CANNON, then TANK_CANNON, then WEAPON_TANK_CANNON, with shadow
 * SHADOW_TANK_BS01. Tank weapon IDs 40 to 43 and 60 to 63 appear only in dictBossWeapon.
 */
using System.Collections.Generic;
using nsResource;
using nsCardParam2;

namespace nsArmy
{
	/// <summary>
	/// 兵・戦車・ボスのモデル定義.
	/// </summary>
	public static class DefArmy
	{
		// 巨大ボスの種類( Battle2SettingMainChkBigBossBattle の値。TYPE_NUM はボス戦でない )
		public enum eBossCharaType
		{
			/// <summary>
			/// ZETAGOTH is 0 and GERBIL is 1 by declaration order, so inserting a member shifts
			/// every later value.
			/// </summary>
			ZETAGOTH,
			GERBIL,
			/// <summary>
			/// TYPE_NUM, 2 here, is both the count of boss types and the value used for a battle
			/// without a big boss.
			/// </summary>
			TYPE_NUM
		}

		// 所属( eCharaBelong の順 ) → モデル名の頭文字
		public static string[] belongNameList = { "N", "R", "A", "H", "M", "T", "V", "K" };

		// 兵科( eUnitArm の順 ) → 体モデル名の末尾
		public static string[] armyBundleNameList = { "", "Ba", "As", "At", "Su", "Gs", "Sp", "Ds", "Hs", "", "Pf", "", "Bj", "V2", "", "Val", "", "EX" };

		// ヴァルキュリア化するキャラ( キャラの列挙名 ) → 体
		public static Dictionary<string, ArmyResource.eType> dictTransValkyriaBody = new Dictionary<string, ArmyResource.eType>()
		{
			{ "SELVARIA", ArmyResource.eType.T_SELVARIA_VAL },
			{ "ALICIA", ArmyResource.eType.M_ALICIA_VAL },
			{ "ALIASSE", ArmyResource.eType.T_ALIASSE_VAL },
			{ "RIELA", ArmyResource.eType.N_RIELA_MEDIUM_VAL },
		};

		// ヴァルキュリア化するキャラ → 頭
		public static Dictionary<string, ArmyResource.eType> dictTransValkyriaHead = new Dictionary<string, ArmyResource.eType>()
		{
			{ "SELVARIA", ArmyResource.eType.T_SELVARIA_VAL_HEAD },
			{ "ALICIA", ArmyResource.eType.M_ALICIA_VAL_HEAD },
			{ "ALIASSE", ArmyResource.eType.T_ALIASSE_VAL_HEAD },
			{ "RIELA", ArmyResource.eType.N_RIELA_MEDIUM_VAL_HEAD },
		};

		// ヴァルキュリアの体 → 槍
		public static Dictionary<ArmyResource.eType, WeaponResource.eType> dictValkyria = new Dictionary<ArmyResource.eType, WeaponResource.eType>()
		{
			{ ArmyResource.eType.T_SELVARIA_VAL, WeaponResource.eType.V_LANCE01 },
			{ ArmyResource.eType.M_ALICIA_VAL, WeaponResource.eType.V_LANCE02 },
			{ ArmyResource.eType.T_ALIASSE_VAL, WeaponResource.eType.V_LANCE03 },
			{ ArmyResource.eType.R_ALIASSE_VAL, WeaponResource.eType.V_LANCE03 },
			{ ArmyResource.eType.N_RIELA_MEDIUM_VAL, WeaponResource.eType.V_LANCE04 },
			{ ArmyResource.eType.N_RIELA_VAL, WeaponResource.eType.V_LANCE04 },
		};

		// 開幕ラッシュするキャラ → 体
		public static Dictionary<string, ArmyResource.eType> dictTransOpenFireBody = new Dictionary<string, ArmyResource.eType>()
		{
			{ "IMCA", ArmyResource.eType.N_IMCA_FIRE },
		};

		// 開幕ラッシュするキャラ → 頭
		public static Dictionary<string, ArmyResource.eType> dictTransOpenFireHead = new Dictionary<string, ArmyResource.eType>()
		{
			{ "IMCA", ArmyResource.eType.N_IMCA_FIRE_HEAD },
		};

		// 開幕ラッシュの体 → 武器
		public static Dictionary<ArmyResource.eType, WeaponResource.eType> dictOpenFire = new Dictionary<ArmyResource.eType, WeaponResource.eType>()
		{
			{ ArmyResource.eType.N_IMCA_FIRE, WeaponResource.eType.IMCA_OPEN_FIRE },
		};

		// イムカの体( 兵科 ) → 武器
		public static Dictionary<ArmyResource.eType, WeaponResource.eType> dictImca = new Dictionary<ArmyResource.eType, WeaponResource.eType>()
		{
			{ ArmyResource.eType.N_IMCA_BA, WeaponResource.eType.IMCA_RIFLE },
			{ ArmyResource.eType.N_IMCA_AS, WeaponResource.eType.IMCA_MACHINE_GUN },
			{ ArmyResource.eType.N_IMCA_AT, WeaponResource.eType.IMCA_LANCE },
			{ ArmyResource.eType.N_IMCA_SU, WeaponResource.eType.IMCA_RIFLE },
			{ ArmyResource.eType.N_IMCA_GS, WeaponResource.eType.IMCA_SWORD },
			{ ArmyResource.eType.N_IMCA_SP, WeaponResource.eType.IMCA_SP_RIFLE },
			{ ArmyResource.eType.N_IMCA_DS, WeaponResource.eType.IMCA_MACHINE_GUN },
			{ ArmyResource.eType.N_IMCA_HS, WeaponResource.eType.IMCA_SWORD },
			{ ArmyResource.eType.N_IMCA_PF, WeaponResource.eType.IMCA_RIFLE },
		};

		// 兵の武器番号 → 武器
		public static Dictionary<WeaponDataImport.eWeaponId, WeaponResource.eType> dictWeapon = new Dictionary<WeaponDataImport.eWeaponId, WeaponResource.eType>()
		{
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GALLIAN_01, WeaponResource.eType.GALLIAN_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GALLIAN_02, WeaponResource.eType.GALLIAN_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GALLIAN_03, WeaponResource.eType.GALLIAN_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GALLIAN_04, WeaponResource.eType.GALLIAN_4 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_MAGS_01, WeaponResource.eType.MAGS_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_MAGS_02, WeaponResource.eType.MAGS_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_MAGS_03, WeaponResource.eType.MAGS_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_MAGS_04, WeaponResource.eType.MAGS_4 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_MAGS_05, WeaponResource.eType.MAGS_5 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_LANCAAR_01, WeaponResource.eType.LANCAAR_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_LANCAAR_02, WeaponResource.eType.LANCAAR_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_LANCAAR_03, WeaponResource.eType.LANCAAR_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_LANCAAR_04, WeaponResource.eType.LANCAAR_4 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_VIPER_01, WeaponResource.eType.VIPER_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_VIPER_02, WeaponResource.eType.VIPER_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_VIPER_03, WeaponResource.eType.VIPER_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_WARPICK_01, WeaponResource.eType.WARPICK_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_WARPICK_02, WeaponResource.eType.WARPICK_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_WARPICK_03, WeaponResource.eType.WARPICK_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GSR_01, WeaponResource.eType.GSR_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GSR_02, WeaponResource.eType.GSR_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GSR_03, WeaponResource.eType.GSR_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_GSR_04, WeaponResource.eType.GSR_4 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_SQUALL_01, WeaponResource.eType.SQUALL_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_SQUALL_02, WeaponResource.eType.SQUALL_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_SQUALL_03, WeaponResource.eType.SQUALL_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_SQUALL_04, WeaponResource.eType.SQUALL_4 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_SQUALL_05, WeaponResource.eType.SQUALL_5 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_SQUALL_06, WeaponResource.eType.SQUALL_6 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_01, WeaponResource.eType.CIVAL_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_02, WeaponResource.eType.CIVAL_2 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_03, WeaponResource.eType.CIVAL_3 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_04, WeaponResource.eType.CIVAL_4 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_05, WeaponResource.eType.CIVAL_5 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_06, WeaponResource.eType.CIVAL_6 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_CIVAL_07, WeaponResource.eType.CIVAL_7 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_MUS_01, WeaponResource.eType.MUS_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_ENMG_01, WeaponResource.eType.HEAVY_MAGS },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_ENCA_01, WeaponResource.eType.V2_1 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_ENCA_02, WeaponResource.eType.V2_2 },
		};

		// 武器 → 発射エフェクト
		public static Dictionary<WeaponResource.eType, LocalizeEffectResource.eType> dictWeaponEffect = new Dictionary<WeaponResource.eType, LocalizeEffectResource.eType>()
		{
			{ WeaponResource.eType.GALLIAN_1, LocalizeEffectResource.eType.WEAPON_RIFLE },
			{ WeaponResource.eType.GALLIAN_2, LocalizeEffectResource.eType.WEAPON_RIFLE },
			{ WeaponResource.eType.GALLIAN_3, LocalizeEffectResource.eType.WEAPON_RIFLE },
			{ WeaponResource.eType.GALLIAN_4, LocalizeEffectResource.eType.WEAPON_RIFLE },
			{ WeaponResource.eType.GSR_1, LocalizeEffectResource.eType.WEAPON_SP_RIFLE },
			{ WeaponResource.eType.GSR_2, LocalizeEffectResource.eType.WEAPON_SP_RIFLE },
			{ WeaponResource.eType.GSR_3, LocalizeEffectResource.eType.WEAPON_SP_RIFLE },
			{ WeaponResource.eType.GSR_4, LocalizeEffectResource.eType.WEAPON_SP_RIFLE },
			{ WeaponResource.eType.VIPER_1, LocalizeEffectResource.eType.WEAPON_PISTOL },
			{ WeaponResource.eType.VIPER_2, LocalizeEffectResource.eType.WEAPON_PISTOL },
			{ WeaponResource.eType.VIPER_3, LocalizeEffectResource.eType.WEAPON_PISTOL },
			{ WeaponResource.eType.MAGS_1, LocalizeEffectResource.eType.WEAPON_SMG },
			{ WeaponResource.eType.MAGS_2, LocalizeEffectResource.eType.WEAPON_SMG },
			{ WeaponResource.eType.MAGS_3, LocalizeEffectResource.eType.WEAPON_SMG },
			{ WeaponResource.eType.MAGS_4, LocalizeEffectResource.eType.WEAPON_SMG },
			{ WeaponResource.eType.MAGS_5, LocalizeEffectResource.eType.WEAPON_SMG },
			{ WeaponResource.eType.SQUALL_1, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.SQUALL_2, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.SQUALL_3, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.SQUALL_4, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.SQUALL_5, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.SQUALL_6, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.CIVAL_1, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.CIVAL_2, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.CIVAL_3, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.CIVAL_4, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.CIVAL_5, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.CIVAL_6, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.CIVAL_7, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.WARPICK_1, LocalizeEffectResource.eType.WEAPON_WRENCH },
			{ WeaponResource.eType.WARPICK_2, LocalizeEffectResource.eType.WEAPON_WRENCH },
			{ WeaponResource.eType.WARPICK_3, LocalizeEffectResource.eType.WEAPON_WRENCH },
			{ WeaponResource.eType.LANCAAR_1, LocalizeEffectResource.eType.WEAPON_LANCE },
			{ WeaponResource.eType.LANCAAR_2, LocalizeEffectResource.eType.WEAPON_LANCE },
			{ WeaponResource.eType.LANCAAR_3, LocalizeEffectResource.eType.WEAPON_LANCE },
			{ WeaponResource.eType.LANCAAR_4, LocalizeEffectResource.eType.WEAPON_LANCE },
			{ WeaponResource.eType.MUS_1, LocalizeEffectResource.eType.WEAPON_MUS },
			{ WeaponResource.eType.IMCA_RIFLE, LocalizeEffectResource.eType.WEAPON_RIFLE },
			{ WeaponResource.eType.IMCA_MACHINE_GUN, LocalizeEffectResource.eType.WEAPON_MACHINE_GUN },
			{ WeaponResource.eType.IMCA_LANCE, LocalizeEffectResource.eType.WEAPON_LANCE },
			{ WeaponResource.eType.IMCA_SP_RIFLE, LocalizeEffectResource.eType.WEAPON_SP_RIFLE },
			{ WeaponResource.eType.IMCA_SWORD, LocalizeEffectResource.eType.WEAPON_SWORD },
			{ WeaponResource.eType.V_LANCE01, LocalizeEffectResource.eType.WEAPON_V_LANCE },
			{ WeaponResource.eType.V_LANCE02, LocalizeEffectResource.eType.WEAPON_V_LANCE },
			{ WeaponResource.eType.V_LANCE03, LocalizeEffectResource.eType.WEAPON_V_LANCE },
			{ WeaponResource.eType.V_LANCE04, LocalizeEffectResource.eType.WEAPON_V_LANCE },
			{ WeaponResource.eType.TANK_CANNON, LocalizeEffectResource.eType.WEAPON_TANK_CANNON },
			{ WeaponResource.eType.TANK_GUN, LocalizeEffectResource.eType.WEAPON_TANK_GUN },
			{ WeaponResource.eType.HEAVY_MAGS, LocalizeEffectResource.eType.WEAPON_HEAVY_MACHINE_GUN },
			{ WeaponResource.eType.V2_1, LocalizeEffectResource.eType.WEAPON_V2_H639 },
			{ WeaponResource.eType.V2_2, LocalizeEffectResource.eType.WEAPON_V2_H640 },
			{ WeaponResource.eType.IMCA_OPEN_FIRE, LocalizeEffectResource.eType.WEAPON_OPEN_FIRE },
			{ WeaponResource.eType.V2_3, LocalizeEffectResource.eType.WEAPON_V2_R642 },
		};

		// 巨大ボスの武器番号 → 部位
		public static Dictionary<WeaponDataImport.eWeaponId, BossResource.eType> dictBossWeapon = new Dictionary<WeaponDataImport.eWeaponId, BossResource.eType>()
		{
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_40, BossResource.eType.BS01_GUN_F },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_41, BossResource.eType.BS01_GUN_L },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_42, BossResource.eType.BS01_GUN_R },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_43, BossResource.eType.BS01_MAIN_CANNON },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_60, BossResource.eType.BS02_GUN_F },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_61, BossResource.eType.BS02_GUN_L },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_62, BossResource.eType.BS02_GUN_R },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_63, BossResource.eType.BS02_MAIN_CANNON },
		};

		// 巨大ボスの部位 → 武器
		public static Dictionary<BossResource.eType, WeaponResource.eType> dictBossModel = new Dictionary<BossResource.eType, WeaponResource.eType>()
		{
			{ BossResource.eType.BS01_GUN_F, WeaponResource.eType.TANK_GUN },
			{ BossResource.eType.BS01_GUN_L, WeaponResource.eType.TANK_GUN },
			{ BossResource.eType.BS01_GUN_R, WeaponResource.eType.TANK_GUN },
			{ BossResource.eType.BS01_MAIN_CANNON, WeaponResource.eType.TANK_CANNON },
			{ BossResource.eType.BS02_GUN_F, WeaponResource.eType.TANK_GUN },
			{ BossResource.eType.BS02_GUN_L, WeaponResource.eType.TANK_GUN },
			{ BossResource.eType.BS02_GUN_R, WeaponResource.eType.TANK_GUN },
			{ BossResource.eType.BS02_MAIN_CANNON, WeaponResource.eType.TANK_CANNON },
		};

		// 巨大ボスの本体 → 影
		public static Dictionary<BossResource.eType, ShadowResource.eType> dictBossShadow = new Dictionary<BossResource.eType, ShadowResource.eType>()
		{
			{ BossResource.eType.BS01_MAIN_CANNON, ShadowResource.eType.SHADOW_TANK_BS01 },
			{ BossResource.eType.BS02_MAIN_CANNON, ShadowResource.eType.SHADOW_TANK_BS02 },
		};

		// 戦車の武器 → 車体( 武器番号の順と車体の順で対応。40〜43, 60〜63 は巨大ボス )
		public static Dictionary<WeaponDataImport.eWeaponId, ArmyResource.eType> dictTankWeapon = new Dictionary<WeaponDataImport.eWeaponId, ArmyResource.eType>()
		{
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_01, ArmyResource.eType.TANK_CA01 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_02, ArmyResource.eType.TANK_CA02 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_03, ArmyResource.eType.TANK_CA03A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_04, ArmyResource.eType.TANK_CA03B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_05, ArmyResource.eType.TANK_CA04 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_06, ArmyResource.eType.TANK_CA05 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_07, ArmyResource.eType.TANK_CA06 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_08, ArmyResource.eType.TANK_CA07 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_09, ArmyResource.eType.TANK_CA08 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_10, ArmyResource.eType.TANK_CA09 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_11, ArmyResource.eType.TANK_CA10A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_12, ArmyResource.eType.TANK_CA10B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_13, ArmyResource.eType.TANK_CA10C },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_14, ArmyResource.eType.TANK_CA11A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_15, ArmyResource.eType.TANK_CA11B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_16, ArmyResource.eType.TANK_CA11C },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_17, ArmyResource.eType.TANK_CA12 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_18, ArmyResource.eType.TANK_CA13A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_19, ArmyResource.eType.TANK_CA13B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_20, ArmyResource.eType.TANK_CA14 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_21, ArmyResource.eType.TANK_CA15 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_22, ArmyResource.eType.TANK_CA16 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_23, ArmyResource.eType.TANK_CA17 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_24, ArmyResource.eType.TANK_CA18 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_25, ArmyResource.eType.TANK_CA19A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_26, ArmyResource.eType.TANK_CA19D },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_27, ArmyResource.eType.TANK_MG01 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_28, ArmyResource.eType.TANK_MG02 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_29, ArmyResource.eType.TANK_MG03A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_30, ArmyResource.eType.TANK_MG03B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_31, ArmyResource.eType.TANK_MG04A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_32, ArmyResource.eType.TANK_MG04B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_33, ArmyResource.eType.TANK_MG05A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_34, ArmyResource.eType.TANK_MG05B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_35, ArmyResource.eType.TANK_MG06 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_36, ArmyResource.eType.TANK_MG07 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_37, ArmyResource.eType.TANK_BS04A },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_38, ArmyResource.eType.TANK_BS04B },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_39, ArmyResource.eType.TANK_BS05 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_44, ArmyResource.eType.TANK_BS06 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_45, ArmyResource.eType.TANK_BS07 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_46, ArmyResource.eType.TANK_CB10 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_47, ArmyResource.eType.TANK_CB11 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_48, ArmyResource.eType.TANK_CB12 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_49, ArmyResource.eType.TANK_CB13 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_50, ArmyResource.eType.TANK_CB14 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_51, ArmyResource.eType.TANK_CB15 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_52, ArmyResource.eType.TANK_CB16 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_53, ArmyResource.eType.TANK_CB17 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_54, ArmyResource.eType.TANK_CB18 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_55, ArmyResource.eType.TANK_CB19 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_56, ArmyResource.eType.TANK_CA20 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_57, ArmyResource.eType.TANK_BS08 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_58, ArmyResource.eType.TANK_BS09 },
			{ WeaponDataImport.eWeaponId.eWEAPON_ID_TANK_59, ArmyResource.eType.TANK_BS10 },
		};

		// 戦車の車体 → 武器( MG は機関砲、ほかは戦車砲 )
		public static Dictionary<ArmyResource.eType, WeaponResource.eType> dictTankModel = new Dictionary<ArmyResource.eType, WeaponResource.eType>()
		{
			{ ArmyResource.eType.TANK_CA01, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA02, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA03A, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA03B, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA04, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA05, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA06, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA07, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA08, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA09, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA10A, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA10B, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA10C, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA11A, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA11B, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA11C, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA12, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA13A, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA13B, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA14, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA15, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA16, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA17, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA18, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA19A, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA19D, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_MG01, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG02, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG03A, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG03B, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG04A, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG04B, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG05A, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG05B, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG06, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_MG07, WeaponResource.eType.TANK_GUN },
			{ ArmyResource.eType.TANK_BS04A, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS04B, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS05, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS06, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS07, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB10, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB11, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB12, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB13, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB14, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB15, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB16, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB17, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB18, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CB19, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_CA20, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS08, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS09, WeaponResource.eType.TANK_CANNON },
			{ ArmyResource.eType.TANK_BS10, WeaponResource.eType.TANK_CANNON },
		};

		// 戦車の車体 → 影( 同じ番号の影 )
		public static Dictionary<ArmyResource.eType, ShadowResource.eType> dictTankShadow = new Dictionary<ArmyResource.eType, ShadowResource.eType>()
		{
			{ ArmyResource.eType.TANK_CA01, ShadowResource.eType.SHADOW_TANK_CA01 },
			{ ArmyResource.eType.TANK_CA02, ShadowResource.eType.SHADOW_TANK_CA02 },
			{ ArmyResource.eType.TANK_CA03A, ShadowResource.eType.SHADOW_TANK_CA03 },
			{ ArmyResource.eType.TANK_CA03B, ShadowResource.eType.SHADOW_TANK_CA03 },
			{ ArmyResource.eType.TANK_CA04, ShadowResource.eType.SHADOW_TANK_CA04 },
			{ ArmyResource.eType.TANK_CA05, ShadowResource.eType.SHADOW_TANK_CA05 },
			{ ArmyResource.eType.TANK_CA06, ShadowResource.eType.SHADOW_TANK_CA06 },
			{ ArmyResource.eType.TANK_CA07, ShadowResource.eType.SHADOW_TANK_CA07 },
			{ ArmyResource.eType.TANK_CA08, ShadowResource.eType.SHADOW_TANK_CA08 },
			{ ArmyResource.eType.TANK_CA09, ShadowResource.eType.SHADOW_TANK_CA09 },
			{ ArmyResource.eType.TANK_CA10A, ShadowResource.eType.SHADOW_TANK_CA10 },
			{ ArmyResource.eType.TANK_CA10B, ShadowResource.eType.SHADOW_TANK_CA10 },
			{ ArmyResource.eType.TANK_CA10C, ShadowResource.eType.SHADOW_TANK_CA10 },
			{ ArmyResource.eType.TANK_CA11A, ShadowResource.eType.SHADOW_TANK_CA11 },
			{ ArmyResource.eType.TANK_CA11B, ShadowResource.eType.SHADOW_TANK_CA11 },
			{ ArmyResource.eType.TANK_CA11C, ShadowResource.eType.SHADOW_TANK_CA11 },
			{ ArmyResource.eType.TANK_CA12, ShadowResource.eType.SHADOW_TANK_CA12 },
			{ ArmyResource.eType.TANK_CA13A, ShadowResource.eType.SHADOW_TANK_CA13 },
			{ ArmyResource.eType.TANK_CA13B, ShadowResource.eType.SHADOW_TANK_CA13 },
			{ ArmyResource.eType.TANK_CA14, ShadowResource.eType.SHADOW_TANK_CA14 },
			{ ArmyResource.eType.TANK_CA15, ShadowResource.eType.SHADOW_TANK_CA15 },
			{ ArmyResource.eType.TANK_CA16, ShadowResource.eType.SHADOW_TANK_CA16 },
			{ ArmyResource.eType.TANK_CA17, ShadowResource.eType.SHADOW_TANK_CA17 },
			{ ArmyResource.eType.TANK_CA18, ShadowResource.eType.SHADOW_TANK_CA18 },
			{ ArmyResource.eType.TANK_CA19A, ShadowResource.eType.SHADOW_TANK_CA19 },
			{ ArmyResource.eType.TANK_CA19D, ShadowResource.eType.SHADOW_TANK_CA19 },
			{ ArmyResource.eType.TANK_MG01, ShadowResource.eType.SHADOW_TANK_MG01 },
			{ ArmyResource.eType.TANK_MG02, ShadowResource.eType.SHADOW_TANK_MG02 },
			{ ArmyResource.eType.TANK_MG03A, ShadowResource.eType.SHADOW_TANK_MG03 },
			{ ArmyResource.eType.TANK_MG03B, ShadowResource.eType.SHADOW_TANK_MG03 },
			{ ArmyResource.eType.TANK_MG04A, ShadowResource.eType.SHADOW_TANK_MG04 },
			{ ArmyResource.eType.TANK_MG04B, ShadowResource.eType.SHADOW_TANK_MG04 },
			{ ArmyResource.eType.TANK_MG05A, ShadowResource.eType.SHADOW_TANK_MG05 },
			{ ArmyResource.eType.TANK_MG05B, ShadowResource.eType.SHADOW_TANK_MG05 },
			{ ArmyResource.eType.TANK_MG06, ShadowResource.eType.SHADOW_TANK_MG06 },
			{ ArmyResource.eType.TANK_MG07, ShadowResource.eType.SHADOW_TANK_MG07 },
			{ ArmyResource.eType.TANK_BS04A, ShadowResource.eType.SHADOW_TANK_BS04 },
			{ ArmyResource.eType.TANK_BS04B, ShadowResource.eType.SHADOW_TANK_BS04 },
			{ ArmyResource.eType.TANK_BS05, ShadowResource.eType.SHADOW_TANK_BS05 },
			{ ArmyResource.eType.TANK_BS06, ShadowResource.eType.SHADOW_TANK_BS06 },
			{ ArmyResource.eType.TANK_BS07, ShadowResource.eType.SHADOW_TANK_BS07 },
			{ ArmyResource.eType.TANK_CB10, ShadowResource.eType.SHADOW_TANK_CB10 },
			{ ArmyResource.eType.TANK_CB11, ShadowResource.eType.SHADOW_TANK_CB11 },
			{ ArmyResource.eType.TANK_CB12, ShadowResource.eType.SHADOW_TANK_CB12 },
			{ ArmyResource.eType.TANK_CB13, ShadowResource.eType.SHADOW_TANK_CB13 },
			{ ArmyResource.eType.TANK_CB14, ShadowResource.eType.SHADOW_TANK_CB14 },
			{ ArmyResource.eType.TANK_CB15, ShadowResource.eType.SHADOW_TANK_CB15 },
			{ ArmyResource.eType.TANK_CB16, ShadowResource.eType.SHADOW_TANK_CB16 },
			{ ArmyResource.eType.TANK_CB17, ShadowResource.eType.SHADOW_TANK_CB17 },
			{ ArmyResource.eType.TANK_CB18, ShadowResource.eType.SHADOW_TANK_CB18 },
			{ ArmyResource.eType.TANK_CB19, ShadowResource.eType.SHADOW_TANK_CB19 },
			{ ArmyResource.eType.TANK_CA20, ShadowResource.eType.SHADOW_TANK_CA20 },
			{ ArmyResource.eType.TANK_BS08, ShadowResource.eType.SHADOW_TANK_BS08 },
			{ ArmyResource.eType.TANK_BS09, ShadowResource.eType.SHADOW_TANK_BS09 },
			{ ArmyResource.eType.TANK_BS10, ShadowResource.eType.SHADOW_TANK_BS10 },
		};

		// 戦車のモデルか
		public static bool IsTank(ArmyResource.eType type)
		{
			// Returns true for every value below TANK_MAX, so all tank entries must stay before
			// TANK_MAX in ArmyResource.eType and no other type may be placed ahead of it.
			return type < ArmyResource.eType.TANK_MAX;
		}

		// ボスキャラのモデルか
		public static bool IsBossCharacter(ArmyResource.eType type)
		{
			// Inclusive range check, so any type declared between PLAYER_M_BOSS_CAT_IMCA and
			// PLAYER_W_BOSS_DOG_IMCA counts as a boss character, and any type added outside them
			// does not.
			return ArmyResource.eType.PLAYER_M_BOSS_CAT_IMCA <= type && type <= ArmyResource.eType.PLAYER_W_BOSS_DOG_IMCA;
		}
	}
}
