/*
 * Maps a facility type and rank to its appearance animation, its texture pack, its label numbers
 * and its name plate images, and hands these to the Flash UI. Animation ids for ranks 0–2 are
 * consecutive from the type's base id. Pack ids are the rank 0 pack plus an offset per rank. Label
 * and dummy image numbers are shared by every facility, so the type and rank arguments do not
 * change them. A type whose table entry is 0 has no appearance.
 */
using nsCAMP_FACILITY;
using nsSWF_SPRITE_ID;

namespace nsStronghold
{
	/// <summary>
	/// 施設の外観アニメ（camp_facility_anm_data）。施設ごとに基本・2・3の3アニメがあり、ランク 0〜2 で選ぶ。
	/// テクスチャパックは sprite_data の "cmp_fc_xxx_pack"（ランク0）、"xxx2"（ランク1）、"xxx3"（ランク2）。
	/// </summary>
	public static class FacilityAnm
	{
		// アニメのラベル（どの施設アニメも同じ並び）
		private const short LABEL_WAIT_L = 0;
		private const short LABEL_WAIT_R = 1;
		private const short LABEL_ST_L = 2;
		private const short LABEL_ED_L = 3;
		private const short LABEL_ST_R = 4;
		private const short LABEL_ED_R = 5;

		// 名前札を付けるダミー画像
		private const int NAME_DUMMY_L = 1646;
		private const int NAME_DUMMY_R = 1647;

		// 名前札の画像（施設アニメの並び順）
		private const int NAME_UV_TOP = 1618;

		// ランクごとのパック（ランク0のパックからの差。xxx2, xxx3, xxx の順に並んでいる）
		private static readonly int[] mPackRankAdd = { 0, -2, -1 };

		// 施設種別ごとのアニメ（ランク0）。0 は土地に出ない施設
		private static readonly camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA[] mAnmTable = {
			0,																			// FACILITY_INVALID
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_HOME,	// FACILITY_CONTROL
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_TMN,		// FACILITY_TERMINAL
			0,																			// FACILITY_TERMINAL_WOOD
			0,																			// FACILITY_TERMINAL_STEEL
			0,																			// FACILITY_TERMINAL_RAGNITE
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_WRHS,	// FACILITY_WAREHOUSE
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_SHOP,	// FACILITY_SHOP
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_SYN,		// FACILITY_SYNTHESIS
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_LEAD,	// FACILITY_DIVISION
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_HP,		// FACILITY_TRAINING_HP
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_AP,		// FACILITY_TRAINING_AP
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_SRCH,	// FACILITY_TRAINING_SEARCH
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_ATK,		// FACILITY_TRAINING_OFFENCE
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_HIT,		// FACILITY_TRAINING_DEXTERITY
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_DEF,		// FACILITY_TRAINING_DEFFENCE
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_AVO,		// FACILITY_TRAINING_AVOID
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_FUEL,	// FACILITY_TRAINING_RECOVERY
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_CNTR,	// FACILITY_SUPPRESSION
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_CNTN,	// FACILITY_CONTAINER
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_BLT,		// FACILITY_AMMO
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_SHOT,	// FACILITY_BUNKER
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_PTN,		// FACILITY_POTENTIAL
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_COM,		// FACILITY_SIGNAL
			camp_facility_anm_data.eCAMP_FACILITY_ANM_DATA.ANM_ID_CMP_FC_FCT_TP,		// FACILITY_TP
		};

		// 施設種別ごとのテクスチャパック（ランク0）
		private static readonly sprite_data.eSPRITE_DATA[] mPackTable = {
			0,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_HOME_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_TMN_PACK,
			0,
			0,
			0,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_WRHS_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_SHOP_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_SYN_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_LEAD_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_HP_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_AP_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_SRCH_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_ATK_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_HIT_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_DEF_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_AVO_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_FUEL_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_CNTR_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_CNTN_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_BLT_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_SHOT_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_PTN_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_COM_PACK,
			sprite_data.eSPRITE_DATA.IMAGE_ID_CMP_FC_TP_PACK,
		};

		/// <summary>
		/// ランク0のアニメ番号。0 なら外観を持たない
		/// </summary>
		public static int GetAnmId(eFacilityType type)
		{
			// The type value indexes the table directly, so a type beyond the table's last row
			// throws.
			return (int)mAnmTable[(int)type];
		}

		/// <summary>
		/// テクスチャパック番号（sprite_data.SpriteList の添字）。0 なら外観を持たない
		/// </summary>
		public static int GetPackId(eFacilityType type, int rank)
		{
			// Checked first so that a type without a pack returns 0 rather than a negative offset
			// such as -2.
			if (mPackTable[(int)type] == 0)
			{
				return 0;
			}
			// Example: a rank 0 pack id of P gives P for rank 0, P-2 for rank 1 (xxx2) and P-1 for
			// rank 2 (xxx3). A rank outside 0..2 throws.
			return (int)mPackTable[(int)type] + mPackRankAdd[rank];
		}

		public static int SetData(eFacilityType type)
		{
			return SetData(type, 0);
		}

		public static int SetData(eFacilityType type, int rank)
		{
			// Adding rank to the base id selects the rank's animation. The base, 2 and 3
			// animations sit next to each other in camp_facility_anm_data.
			return nsCommon.Common.RefFlashUI().SetData(GetAnmId(type) + rank, camp_facility_anm_data.AnmList, GetPackId(type, rank));
		}

		public static void PlayAnimeL(int anmId, eFacilityType type)
		{
			PlayAnimeL(anmId, type, 0);
		}

		public static void PlayAnimeL(int anmId, eFacilityType type, int rank)
		{
			// Loops between the left start and end labels.
			nsCommon.Common.RefFlashUI().PlayAnimeLoop2(anmId, GetAnmStL(type, rank), GetAnmEdL(type, rank));
		}

		public static short GetAnmStL(eFacilityType type, int rank)
		{
			// Every type and rank return the same label, because all facility animations share one
			// label order.
			return LABEL_ST_L;
		}

		public static short GetAnmEdL(eFacilityType type, int rank)
		{
			return LABEL_ED_L;
		}

		public static short GetAnmStR(eFacilityType type, int rank)
		{
			return LABEL_ST_R;
		}

		public static short GetAnmEdR(eFacilityType type, int rank)
		{
			return LABEL_ED_R;
		}

		public static short GetAnmWaitL(eFacilityType type, int rank)
		{
			return LABEL_WAIT_L;
		}

		public static short GetAnmWaitR(eFacilityType type, int rank)
		{
			return LABEL_WAIT_R;
		}

		public static int GetNameDummyL(eFacilityType type)
		{
			return GetNameDummyL(type, 0);
		}

		public static int GetNameDummyL(eFacilityType type, int rank)
		{
			return NAME_DUMMY_L;
		}

		public static int GetNameDummyR(eFacilityType type, int rank)
		{
			return NAME_DUMMY_R;
		}

		/// <summary>
		/// 名前札の画像。施設アニメの並び（3本で1施設）の順に並んでいる。ランクでは変わらない
		/// </summary>
		public static int GetNameUv(eFacilityType type, int rank)
		{
			// Three animation ids make up one facility, so ids 1–3 give 1618 and ids 4–6 give
			// 1619. For a type whose id is 0, C# truncation gives (0-1)/3 = 0, which is the same
			// image as ids 1–3.
			return NAME_UV_TOP + (GetAnmId(type) - 1) / 3;
		}
	}
}
