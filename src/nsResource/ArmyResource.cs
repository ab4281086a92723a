/*
 * Assigns a numeric id to every army model (tank, head and body assets) and pairs each id with the
 * asset name it loads. The nested enum hands out the ids in declaration order. The resources array
 * holds one UnityResourceBase per id, built from that id cast to Int16 and a name string, in the
 * same order. Data looks an entry up purely by its position in the array, so the enum order and
 * the array order together make up the lookup table. Enum members declared after TYPE_NUM are
 * aliases that reuse earlier ids and have no entries of their own.
 */
using System;
using UnityEngine;

namespace nsResource { 
	/// <summary>
	/// Keeps the whole army model table in an instance field and answers lookups through the Data
	/// override. The same UnityResourceBase type serves both as the base class and as the type of
	/// every table entry, which is built with its two-argument constructor.
	/// </summary>
	public class ArmyResource : UnityResourceBase { 
		/// <summary>
		/// Ids are implicit and consecutive. TANK_CA01 is 0, and every following member is one more
		/// than the one before, except where a value is given with '='. A member's position is
		/// therefore its id. Inserting or removing a member anywhere shifts every later id by one,
		/// and the same change is needed at the same position in resources. The underlying type is
		/// int, but resources casts each id to Int16 and Data takes an Int16. Counting the members
		/// up to TYPE_NUM gives 760, well inside the Int16 range.
		/// </summary>
		public enum eType : int
		{ 
			/// <summary>
			/// Tank members map to asset names built as tank, the model code and an underscore with
			/// a variant digit, so TANK_CA01 (id 0) loads "tankCa01_0". The X and O marks in the
			/// trailing comments take no part in the lookup.
			/// </summary>
			TANK_CA01,  // X CA01
			TANK_CA02,  // X CA02
			/// <summary>
			/// Models with lettered variants get one id per letter. TANK_CA03A and TANK_CA03B are
			/// ids 2 and 3 and load "tankCa03_0" and "tankCa03_1", so the letter becomes the
			/// trailing digit.
			/// </summary>
			TANK_CA03A, // X CA03
			TANK_CA03B,
			TANK_CA04,  // X CA04
			TANK_CA05,  // X CA05
			TANK_CA06,  // X CA06
			TANK_CA07,  // X CA07
			TANK_CA08,  // X CA08
			TANK_CA09,  // X CA09
			/// <summary>
			/// TANK_CA10A to TANK_CA10C, ids 10 to 12, load "tankCa10_0" to "tankCa10_2". The CA11
			/// trio that follows, ids 13 to 15, repeats the same pattern with "tankCa11_".
			/// </summary>
			TANK_CA10A, // X CA10
			TANK_CA10B,
			TANK_CA10C,
			TANK_CA11A, // X CA11
			TANK_CA11B,
			TANK_CA11C,
			TANK_CA12,  // X CA12
			TANK_CA13A, // X CA13
			TANK_CA13B,
			TANK_CA14,  // X CA14
			TANK_CA15,  // X CA15
			TANK_CA16,  // X CA16
			TANK_CA17,  // X CA17
			TANK_CA18,  // X CA18
			/// <summary>
			/// The letter does not have to match the digit offset. TANK_CA19A (id 24) loads
			/// "tankCa19_0", while TANK_CA19D (id 25) loads "tankCa19_3". There are no B or C
			/// members between them, so the ids stay consecutive while the asset digits jump.
			/// </summary>
			TANK_CA19A, // X CA19
			TANK_CA19D,
			/// <summary>
			/// The MG tanks, ids 26 to 35, follow the same code-and-digit pattern with the "tankMg"
			/// prefix. MG03, MG04 and MG05 each have an A and a B member, mapped to _0 and _1.
			/// </summary>
			TANK_MG01,  // X MG01
			TANK_MG02,  // X MG02
			TANK_MG03A, // X MG03
			TANK_MG03B,	
			TANK_MG04A, // X MG04
			TANK_MG04B,
			TANK_MG05A, // X MG05
			TANK_MG05B,
			TANK_MG06,  // X MG06
			TANK_MG07,  // O MG07
			/// <summary>
			/// TANK_BS04A and TANK_BS04B (ids 36 and 37) load "tankBs04_1" and "tankBs04_2". Here
			/// the variant digits start at 1, so the table has no "tankBs04_0" entry.
			/// </summary>
			TANK_BS04A, // X BS04
			TANK_BS04B,
			TANK_BS05,  // X BS05
			TANK_BS06,  // X BS06
			TANK_BS07,  // X BS07
			/// <summary>
			/// TANK_CB10 to TANK_CB19, ids 41 to 50, have a single variant each and load
			/// "tankCb10_0" through "tankCb19_0".
			/// </summary>
			TANK_CB10,  // X CB10
			TANK_CB11,  // X CB11
			TANK_CB12,  // X CB12
			TANK_CB13,  // X CB13
			TANK_CB14,  // X CB14
			TANK_CB15,  // X CB15
			TANK_CB16,  // X CB16
			TANK_CB17,  // X CB17
			TANK_CB18,  // X CB18
			TANK_CB19,  // X CB19
			/// <summary>
			/// TANK_CA20 and the BS08 to BS10 models, ids 51 to 54, sit after the CB block rather
			/// than next to their own series, because only position matters. Any new tank raises
			/// every head and body id by one, since the heads start at TANK_MAX. Putting a new tank
			/// just before TANK_MAX at least leaves the existing tank ids as they are, and its
			/// entry must go in at the matching spot before the first head entry in resources.
			/// </summary>
			TANK_CA20,  // O CA20
			TANK_BS08,  // O BS08
			TANK_BS09,  // O BS09
			TANK_BS10,  // O BS10
			/// <summary>
			/// TANK_MAX comes out as 55, the number of tank members. The next member is set equal
			/// to it, so the first head, A_GALLIAN_SOL_HEAD, also has id 55, and the head block
			/// continues the numbering with no gap and no duplicate. resources also begins with
			/// exactly 55 tank entries, so index 55 is the first head entry.
			/// </summary>
			TANK_MAX,
			// - Head-----------------------------
			A_GALLIAN_SOL_HEAD = TANK_MAX,
			/// <summary>
			/// The eight generic heads load lk000 assets named by prefix letter plus M or W. For
			/// example, A_WOMAN_HEAD (id 56) loads "A_lk000_W_head" and R_WOMAN_HEAD (id 62) loads
			/// "R_lk000_W_head".
			/// </summary>
			A_WOMAN_HEAD,

			M_MAN_HEAD,
			M_WOMAN_HEAD,

			N_MAN_HEAD,
			N_WOMAN_HEAD,

			R_MAN_HEAD,
			R_WOMAN_HEAD,

			// - Selvaria Variety Pack Head
			T_SELVARIA_VAL_HEAD,
			/// <summary>
			/// These heads pair with the single _body_Val bodies further down by lk number.
			/// T_SELVARIA_VAL_HEAD (id 63) uses lk124 like T_SELVARIA_VAL, and N_RIELA_VAL_HEAD (id
			/// 67) uses lk303 like N_RIELA_VAL.
			/// </summary>
			M_ALICIA_VAL_HEAD,
			T_ALIASSE_VAL_HEAD,
			N_RIELA_MEDIUM_VAL_HEAD,
			N_RIELA_VAL_HEAD,

			// - Imca Pack Head
			N_IMCA_FIRE_HEAD,

			// - Head
			A_KURT_HEAD,
			/// <summary>
			/// A_KURT_HEAD (id 69) and N_KURT_HEAD (id 70) both use lk001, as "A_lk001_M_head" and
			/// "N_lk001_M_head". Only the N_ version has a body set below. The N_ heads after them
			/// run from lk002 to lk026 in the same order as their body sets, skipping lk004 to
			/// lk006.
			/// </summary>
			N_KURT_HEAD,
			/// <summary>
			/// N_RIELA_HEAD and N_IMCA_HEAD use lk002 and lk003, the same numbers as the N_RIELA
			/// and N_IMCA body sets. The lk300 head declared above the Kurt heads matches the
			/// single body "N_lk300_W_body_EX" held by N_IMCA_FIRE.
			/// </summary>
			N_RIELA_HEAD,
			N_IMCA_HEAD,
			N_GIULIO_HEAD,
			N_FELIX_HEAD,
			N_ALFONS_HEAD,
			N_DEIT_HEAD,
			N_SERGE_HEAD,
			N_AMY_HEAD,
			N_LEILA_HEAD,
			N_ANNIKA_HEAD,
			N_GLORIA_HEAD,
			N_VALERIE_HEAD,
			N_ZAHAR_HEAD,
			N_SHIN_HEAD,
			N_CEDRIC_HEAD,
			N_MARGIT_HEAD,
			N_CLARISSA_HEAD,
			N_ELLIOT_HEAD,
			N_IMARI_HEAD,
			N_ADA_HEAD,
			N_GISELE_HEAD,
			N_FREDERIKA_HEAD,

			/// <summary>
			/// The named M_ heads here load lk028 to lk039 in declaration order; for example,
			/// M_WELKIN_HEAD loads "M_lk028_M_head". Only WELKIN, ALICIA, ISARA, LARGO and ROSIE
			/// also have body sets.
			/// </summary>
			M_WELKIN_HEAD,
			M_ALICIA_HEAD,
			M_ISARA_HEAD,
			M_LARGO_HEAD,
			M_ROSIE_HEAD,
			M_EDY_HEAD,
			M_HOMER_HEAD,
			M_SUSIE_HEAD,
			M_JANN_HEAD,
			M_MARINA_HEAD,
			M_LYNN_HEAD,
			M_ELEANOR_HEAD,

			/// <summary>
			/// A_LEON_HEAD loads "M_lk040_M_head", an M_ asset under an A_ member. A_BALDREN_HEAD,
			/// A_AUDREY_HEAD and A_BRIXHAM_HEAD load A_ assets lk041 to lk043. A member's prefix is
			/// therefore not a dependable guide to its asset name, which has to be read from
			/// resources.
			/// </summary>
			A_LEON_HEAD,
			A_BALDREN_HEAD,
			A_AUDREY_HEAD,
			A_BRIXHAM_HEAD,
			
			/// <summary>
			/// R_JULIANA_HEAD loads lk044, the number the nine-member R_JULIANA body set uses. The
			/// R_JULIANA_EX1 and R_JULIANA_EX2 bodies use lk642 and lk643 instead.
			/// </summary>
			R_JULIANA_HEAD,
			
			/// <summary>
			/// Each R_ and V_ pair shares one lk number and differs only in the prefix. R_AVAN_HEAD
			/// and V_AVAN_HEAD load "R_lk045_M_head" and "V_lk045_M_head", and the ZERI and COSETTE
			/// pairs do the same with lk046 and lk047. Only the V_ members have body sets.
			/// </summary>
			R_AVAN_HEAD,
			V_AVAN_HEAD,

			R_ZERI_HEAD,
			V_ZERI_HEAD,

			R_COSETTE_HEAD,
			V_COSETTE_HEAD,
			
			/// <summary>
			/// T_MAXIMILIAN_HEAD and T_JAEGER_HEAD use lk048 and lk050. R_ALIASSE_HEAD and
			/// T_ALIASSE_HEAD share lk053 under the R_ and T_ prefixes, and only T_ALIASSE has a
			/// nine-member body set. K_ZIG_HEAD (lk057) and T_SELVARIA_HEAD (lk059) match the K_ZIG
			/// and T_SELVARIA body sets.
			/// </summary>
			T_MAXIMILIAN_HEAD,
			T_JAEGER_HEAD,
			R_ALIASSE_HEAD,
			T_ALIASSE_HEAD,
			K_ZIG_HEAD,
			T_SELVARIA_HEAD,
			
			/// <summary>
			/// M_VYSE_HEAD, M_AIKA_HEAD and M_FINA_HEAD load lk307 to lk309. R_LICORICE_HEAD loads
			/// lk310, and K_DAHAU_HEAD loads lk313, which is also the lk number of the K_DAHAU body
			/// set.
			/// </summary>
			M_VYSE_HEAD,
			M_AIKA_HEAD,
			M_FINA_HEAD,
			
			R_LICORICE_HEAD, // Event
			K_DAHAU_HEAD,

			// #C2
			M_ZAKA_HEAD,
			/// <summary>
			/// M_ZAKA_HEAD, just above, is id 127, and the heads from there on load lk501 upwards.
			/// The lk numbers skip some values (lk503, lk547 and lk548 have no entry) while the ids
			/// stay consecutive. An id therefore cannot be computed from an lk number; the table
			/// position is the only link between them.
			/// </summary>
			M_KREIS_HEAD,
			M_MUSAAD_HEAD,
			M_HILMES_HEAD,
			M_MELVILLE_HEAD,
			M_TED_HEAD,
			M_WAVY_HEAD,
			M_MONTRY_HEAD,
			M_NOCE_HEAD,
			M_NANCY_HEAD,
			M_RAMONA_HEAD,
			M_FROHSINN_HEAD,
			M_EUNOW_HEAD,
			M_CHERRY_HEAD,
			M_ALLES_HEAD,
			M_KEVIN_HEAD,
			M_COVEY_HEAD,
			M_SALINAS_HEAD,
			M_HANNES_HEAD,
			M_MICCOLI_HEAD,
			M_WENDY_HEAD,
			M_AISHA_HEAD,
			M_JANE_HEAD,
			M_DOROTHY_HEAD,
			M_NINA_HEAD,
			M_NILS_HEAD,
			M_THEOLD_HEAD,
			M_HECTOR_HEAD,
			M_WALTER_HEAD,
			M_AUDREY_H_HEAD,
			M_ROSINA_HEAD,
			M_YOHKO_HEAD,
			M_ERISIS_HEAD,
			M_GNUTTI_HEAD,
			M_HERBERT_HEAD,
			M_KARL_HEAD,
			M_DALLAS_HEAD,
			M_RAMMI_HEAD,
			M_NEHDILES_HEAD,
			M_CLAUDIA_HEAD,
			M_OSCAR_HEAD,
			M_EMILE_HEAD,
			M_CEZARY_HEAD,
			M_KATHLEEN_HEAD,
			M_FALDIO_HEAD,
			M_LION_HEAD,
			M_JULIUS_HEAD,
			M_ミンツ_HEAD,
			/// <summary>
			/// The R_ heads from R_LAVINIA_HEAD load lk601 onward, with gaps of their own, and end
			/// at R_VICKY_HEAD with lk641. Members whose names use non-ASCII characters are
			/// ordinary C# identifiers and are numbered like any other.
			/// </summary>
			R_LAVINIA_HEAD,
			R_NICHOL_HEAD,
			R_HELMUTH_HEAD,
			R_SIGRID_HEAD,
			R_LOTTE_HEAD,
			R_MELISSA_HEAD,
			R_CHLOE_HEAD,
			R_ERIK_HEAD,
			R_PETE_HEAD,
			R_NAHUM_HEAD,
			R_FRANCA_HEAD,
			R_MARION_HEAD,
			R_RAINER_HEAD,
			R_VARIO_HEAD,
			R_YUJIMU_HEAD,
			R_NOEL_HEAD,
			R_COLLEEN_HEAD,
			R_RUNE_HEAD,
			R_寝起きコゼット_HEAD,
			R_RAYMOND_HEAD,
			R_RANDY_HEAD,
			R_HEINZ_HEAD,
			R_SOPHIA_HEAD,
			R_MAGARI_HEAD,
			R_エリちゃん_HEAD,
			R_JOACHIM_HEAD,
			R_MAURICE_HEAD,
			R_JAMILL_HEAD,
			R_ALEXIS_HEAD,
			R_MISHULITE_HEAD,
			R_INGHILD_HEAD,
			R_裸眼ゼリ_HEAD,
			R_VICKY_HEAD,
			/// <summary>
			/// N_GUSURG_HEAD, N_CARISA_HEAD and A_CARISA_HEAD load lk701 and lk702, with the CARISA
			/// pair sharing lk702 under N_ and A_. Each of the three has a nine-member body set
			/// with the same lk number, and K_LYDIA_HEAD (lk703) likewise matches the K_LYDIA set.
			/// </summary>
			N_GUSURG_HEAD,
			N_CARISA_HEAD,
			A_CARISA_HEAD,
			K_LYDIA_HEAD,
			/// <summary>
			/// M_RYUNA_HEAD, M_LORETTA_HEAD and M_MAYA_HEAD load lk552 to lk554 even though they
			/// come after the lk70x heads. The table is ordered by id, not by lk number, so these
			/// entries also sit after the lk70x ones in resources.
			/// </summary>
			M_RYUNA_HEAD,
			M_LORETTA_HEAD,
			M_MAYA_HEAD,
			/// <summary>
			/// H_BALDREN_HEAD is the last head and loads "H_lk636_M_head", matching the H_BALDREN
			/// body set. The 161 heads take ids 55 to 215, so this one is 215 and the body block
			/// starts at 216.
			/// </summary>
			H_BALDREN_HEAD,

			// - B A S E : Body-----------------------------
			// Allin
			A_GALLIAN_SOL_BA,

			/// <summary>
			/// Body sets use one asset name per member with a two-letter suffix. A_GALLIAN_SOL_BA
			/// (id 216) loads "A_lk000_M_body_Ba", and this member (id 217) loads
			/// "A_lk000_M_body_As". A full set has nine members in the order BA, AS, AT, SU, GS,
			/// SP, DS, HS, PF, which puts PF at BA plus 8.
			/// </summary>
			A_GALLIAN_SOL_AS,
			A_GALLIAN_SOL_AT,
			
			A_GALLIAN_SOL_SU,
			A_GALLIAN_SOL_GS,
			A_GALLIAN_SOL_SP,
			A_GALLIAN_SOL_DS,
			A_GALLIAN_SOL_HS,
			A_GALLIAN_SOL_PF,

			/// <summary>
			/// A_WOMAN_BA is 225. This set is the W counterpart of the one above, with W in place
			/// of M in every asset name.
			/// </summary>
			A_WOMAN_BA,
			A_WOMAN_AS,
			A_WOMAN_AT,
			A_WOMAN_SU,
			A_WOMAN_GS,
			A_WOMAN_SP,
			A_WOMAN_DS,
			A_WOMAN_HS,
			A_WOMAN_PF,

			// Maldren
			M_MAN_BA,
			/// <summary>
			/// The generic M_ body sets start at 234 for M_MAN and 243 for M_WOMAN. Both follow the
			/// nine-member layout with M_lk000 asset names.
			/// </summary>
			M_MAN_AS,
			M_MAN_AT,
			M_MAN_SU,
			M_MAN_GS,
			M_MAN_SP,
			M_MAN_DS,
			M_MAN_HS,
			M_MAN_PF,

			M_WOMAN_BA,
			M_WOMAN_AS,
			M_WOMAN_AT,
			M_WOMAN_SU,
			M_WOMAN_GS,
			M_WOMAN_SP,
			M_WOMAN_DS,
			M_WOMAN_HS,
			M_WOMAN_PF,

			// Heavy armored
			H_MAN_BA,
			/// <summary>
			/// The H_MAN set, ids 252 to 257, has only six members, with no GS, DS or PF, and loads
			/// "H_lk000_a_body_" names. Inside it HS is BA plus 5 rather than BA plus 7, so offsets
			/// taken from a full nine-member set do not apply here.
			/// </summary>
			H_MAN_AS,
			H_MAN_AT,
			H_MAN_SU,
			H_MAN_SP,
			H_MAN_HS,
			
			// Nordic
			N_MAN_BA,
			/// <summary>
			/// N_MAN and N_WOMAN go back to nine members each. N_MAN_BA is 258, directly after the
			/// six H_MAN ids.
			/// </summary>
			N_MAN_AS,
			N_MAN_AT,
			N_MAN_SU,
			N_MAN_GS,
			N_MAN_SP,
			N_MAN_DS,
			N_MAN_HS,
			N_MAN_PF,

			N_WOMAN_BA,
			N_WOMAN_AS,
			N_WOMAN_AT,
			N_WOMAN_SU,
			N_WOMAN_GS,
			N_WOMAN_SP,
			N_WOMAN_DS,
			N_WOMAN_HS,
			N_WOMAN_PF,

			// RENAULT
			R_MAN_BA,
			/// <summary>
			/// R_MAN_BA is 276 and R_WOMAN_BA is 285. They load R_lk000 M and W names in the same
			/// nine-member layout.
			/// </summary>
			R_MAN_AS,
			R_MAN_AT,
			R_MAN_SU,
			R_MAN_GS,
			R_MAN_SP,
			R_MAN_DS,
			R_MAN_HS,
			R_MAN_PF,

			R_WOMAN_BA,
			R_WOMAN_AS,
			R_WOMAN_AT,
			R_WOMAN_SU,
			R_WOMAN_GS,
			R_WOMAN_SP,
			R_WOMAN_DS,
			R_WOMAN_HS,
			R_WOMAN_PF,
			
			// TYPHLOSION
			T_EMPIRE_COM_BA,
			/// <summary>
			/// The T_EMPIRE sets have eight members each, with no PF. They load T_lk000 names with
			/// a, b or c in place of M or W: COM uses "_a_", LEADER "_b_" and ACE "_c_".
			/// T_EMPIRE_COM_BA is 294, LEADER starts at 302 and ACE at 310.
			/// </summary>
			T_EMPIRE_COM_AS,
			T_EMPIRE_COM_AT,

			T_EMPIRE_COM_SU,
			T_EMPIRE_COM_GS,
			T_EMPIRE_COM_SP,
			T_EMPIRE_COM_DS,
			T_EMPIRE_COM_HS,
			
			T_EMPIRE_LEADER_BA,
			T_EMPIRE_LEADER_AS,
			T_EMPIRE_LEADER_AT,
			T_EMPIRE_LEADER_SU,
			T_EMPIRE_LEADER_GS,
			T_EMPIRE_LEADER_SP,
			T_EMPIRE_LEADER_DS,
			T_EMPIRE_LEADER_HS,

			T_EMPIRE_ACE_BA,
			T_EMPIRE_ACE_AS,
			T_EMPIRE_ACE_AT,
			T_EMPIRE_ACE_SU,
			T_EMPIRE_ACE_GS,
			T_EMPIRE_ACE_SP,
			T_EMPIRE_ACE_DS,
			T_EMPIRE_ACE_HS,

			// Kingdom
			K_MAN_BA,
			/// <summary>
			/// The K_MAN set, ids 318 to 326, is a full nine-member set, but its asset names use
			/// "K_lk000_a_body_" rather than M or W.
			/// </summary>
			K_MAN_AS,
			K_MAN_AT,
			K_MAN_SU,
			K_MAN_GS,
			K_MAN_SP,
			K_MAN_DS,
			K_MAN_HS,
			K_MAN_PF,

			// Selvaria Variety Pack
			T_SELVARIA_VAL,
			/// <summary>
			/// The five _Val bodies, ids 327 to 331, are single entries, one per lk number, rather
			/// than nine-member sets. Each reuses the lk number of the matching VAL head declared
			/// among the heads.
			/// </summary>
			M_ALICIA_VAL,
			T_ALIASSE_VAL,
			N_RIELA_MEDIUM_VAL,
			N_RIELA_VAL,

			// - Skin-----------------------------
			// Nordic
			N_KURT_BA,
			/// <summary>
			/// Named body sets load the lk number of the head with the same name. N_KURT_BA (id
			/// 332) loads "N_lk001_M_body_Ba", and N_KURT_PF (id 340) loads "N_lk001_M_body_Pf".
			/// Each named set takes nine consecutive ids.
			/// </summary>
			N_KURT_AS,
			N_KURT_AT,
			N_KURT_SU,
			N_KURT_GS,
			N_KURT_SP,
			N_KURT_DS,
			N_KURT_HS,
			N_KURT_PF,

			/// <summary>
			/// N_RIELA, ids 341 to 349, loads lk002 names. The N_RIELA_MEDIUM_VAL and N_RIELA_VAL
			/// bodies are separate single entries on lk127 and lk303.
			/// </summary>
			N_RIELA_BA,
			N_RIELA_AS,
			N_RIELA_AT,
			N_RIELA_SU,
			N_RIELA_GS,
			N_RIELA_SP,
			N_RIELA_DS,
			N_RIELA_HS,
			N_RIELA_PF,

			/// <summary>
			/// The N_IMCA set spans ids 350 to 358. The aliases after TYPE_NUM point at its first
			/// and last members, N_IMCA_BA and N_IMCA_PF, so changing the size or position of this
			/// set changes what those aliases resolve to.
			/// </summary>
			N_IMCA_BA,
			N_IMCA_AS,
			N_IMCA_AT,
			N_IMCA_SU,
			N_IMCA_GS,
			N_IMCA_SP,
			N_IMCA_DS,
			N_IMCA_HS,
			N_IMCA_PF,

			N_GIULIO_BA,
			N_GIULIO_AS,
			N_GIULIO_AT,
			N_GIULIO_SU,
			N_GIULIO_GS,
			N_GIULIO_SP,
			N_GIULIO_DS,
			N_GIULIO_HS,
			N_GIULIO_PF,

			N_FELIX_BA,
			N_FELIX_AS,
			N_FELIX_AT,
			N_FELIX_SU,
			N_FELIX_GS,
			N_FELIX_SP,
			N_FELIX_DS,
			N_FELIX_HS,
			N_FELIX_PF,

			N_ALFONS_BA,
			N_ALFONS_AS,
			N_ALFONS_AT,
			N_ALFONS_SU,
			N_ALFONS_GS,
			N_ALFONS_SP,
			N_ALFONS_DS,
			N_ALFONS_HS,
			N_ALFONS_PF,

			N_DEIT_BA,
			N_DEIT_AS,
			N_DEIT_AT,
			N_DEIT_SU,
			N_DEIT_GS,
			N_DEIT_SP,
			N_DEIT_DS,
			N_DEIT_HS,
			N_DEIT_PF,

			N_SERGE_BA,
			N_SERGE_AS,
			N_SERGE_AT,
			N_SERGE_SU,
			N_SERGE_GS,
			N_SERGE_SP,
			N_SERGE_DS,
			N_SERGE_HS,
			N_SERGE_PF,

			N_AMY_BA,
			N_AMY_AS,
			N_AMY_AT,
			N_AMY_SU,
			N_AMY_GS,
			N_AMY_SP,
			N_AMY_DS,
			N_AMY_HS,
			N_AMY_PF,

			N_LEILA_BA,
			N_LEILA_AS,
			N_LEILA_AT,
			N_LEILA_SU,
			N_LEILA_GS,
			N_LEILA_SP,
			N_LEILA_DS,
			N_LEILA_HS,
			N_LEILA_PF,

			N_ANNIKA_BA,
			N_ANNIKA_AS,
			N_ANNIKA_AT,
			N_ANNIKA_SU,
			N_ANNIKA_GS,
			N_ANNIKA_SP,
			N_ANNIKA_DS,
			N_ANNIKA_HS,
			N_ANNIKA_PF,

			N_GLORIA_BA,
			N_GLORIA_AS,
			N_GLORIA_AT,
			N_GLORIA_SU,
			N_GLORIA_GS,
			N_GLORIA_SP,
			N_GLORIA_DS,
			N_GLORIA_HS,
			N_GLORIA_PF,

			N_VALERIE_BA,
			N_VALERIE_AS,
			N_VALERIE_AT,
			N_VALERIE_SU,
			N_VALERIE_GS,
			N_VALERIE_SP,
			N_VALERIE_DS,
			N_VALERIE_HS,
			N_VALERIE_PF,

			N_ZAHAR_BA,
			N_ZAHAR_AS,
			N_ZAHAR_AT,
			N_ZAHAR_SU,
			N_ZAHAR_GS,
			N_ZAHAR_SP,
			N_ZAHAR_DS,
			N_ZAHAR_HS,
			N_ZAHAR_PF,

			N_SHIN_BA,
			N_SHIN_AS,
			N_SHIN_AT,
			N_SHIN_SU,
			N_SHIN_GS,
			N_SHIN_SP,
			N_SHIN_DS,
			N_SHIN_HS,
			N_SHIN_PF,

			N_CEDRIC_BA,
			N_CEDRIC_AS,
			N_CEDRIC_AT,
			N_CEDRIC_SU,
			N_CEDRIC_GS,
			N_CEDRIC_SP,
			N_CEDRIC_DS,
			N_CEDRIC_HS,
			N_CEDRIC_PF,

			N_MARGIT_BA,
			N_MARGIT_AS,
			N_MARGIT_AT,
			N_MARGIT_SU,
			N_MARGIT_GS,
			N_MARGIT_SP,
			N_MARGIT_DS,
			N_MARGIT_HS,
			N_MARGIT_PF,

			N_CLARISSA_BA,
			N_CLARISSA_AS,
			N_CLARISSA_AT,
			N_CLARISSA_SU,
			N_CLARISSA_GS,
			N_CLARISSA_SP,
			N_CLARISSA_DS,
			N_CLARISSA_HS,
			N_CLARISSA_PF,

			N_ELLIOT_BA,
			N_ELLIOT_AS,
			N_ELLIOT_AT,
			N_ELLIOT_SU,
			N_ELLIOT_GS,
			N_ELLIOT_SP,
			N_ELLIOT_DS,
			N_ELLIOT_HS,
			N_ELLIOT_PF,

			N_IMARI_BA,
			N_IMARI_AS,
			N_IMARI_AT,
			N_IMARI_SU,
			N_IMARI_GS,
			N_IMARI_SP,
			N_IMARI_DS,
			N_IMARI_HS,
			N_IMARI_PF,

			N_ADA_BA,
			N_ADA_AS,
			N_ADA_AT,
			N_ADA_SU,
			N_ADA_GS,
			N_ADA_SP,
			N_ADA_DS,
			N_ADA_HS,
			N_ADA_PF,

			N_GISELE_BA,
			N_GISELE_AS,
			N_GISELE_AT,
			N_GISELE_SU,
			N_GISELE_GS,
			N_GISELE_SP,
			N_GISELE_DS,
			N_GISELE_HS,
			N_GISELE_PF,

			N_FREDERIKA_BA,
			N_FREDERIKA_AS,
			N_FREDERIKA_AT,
			N_FREDERIKA_SU,
			N_FREDERIKA_GS,
			N_FREDERIKA_SP,
			N_FREDERIKA_DS,
			N_FREDERIKA_HS,
			N_FREDERIKA_PF,

			/// <summary>
			/// N_GUSURG and N_CARISA, ids 539 to 556, come after the Nordic sets on lk001 to lk026
			/// and load lk701 and lk702 names.
			/// </summary>
			N_GUSURG_BA,
			N_GUSURG_AS,
			N_GUSURG_AT,
			N_GUSURG_SU,
			N_GUSURG_GS,
			N_GUSURG_SP,
			N_GUSURG_DS,
			N_GUSURG_HS,
			N_GUSURG_PF,

			N_CARISA_BA,
			N_CARISA_AS,
			N_CARISA_AT,
			N_CARISA_SU,
			N_CARISA_GS,
			N_CARISA_SP,
			N_CARISA_DS,
			N_CARISA_HS,
			N_CARISA_PF,

			/// <summary>
			/// A_CARISA, ids 557 to 565, loads "A_lk702_W_body_" names. It uses the same lk number
			/// as N_CARISA under the A_ prefix, so there are two separate sets that differ only in
			/// that letter.
			/// </summary>
			A_CARISA_BA,
			A_CARISA_AS,
			A_CARISA_AT,
			A_CARISA_SU,
			A_CARISA_GS,
			A_CARISA_SP,
			A_CARISA_DS,
			A_CARISA_HS,
			A_CARISA_PF,

			// Maldren
			M_WELKIN_BA,
			/// <summary>
			/// M_WELKIN_BA is 566. The five named M_ sets that start there run to M_ROSIE_PF at 610
			/// and use lk028 to lk032.
			/// </summary>
			M_WELKIN_AS,
			M_WELKIN_AT,
			M_WELKIN_SU,
			M_WELKIN_GS,
			M_WELKIN_SP,
			M_WELKIN_DS,
			M_WELKIN_HS,
			M_WELKIN_PF,

			// Maldren
			M_ALICIA_BA,
			M_ALICIA_AS,
			M_ALICIA_AT,
			M_ALICIA_SU,
			M_ALICIA_GS,
			M_ALICIA_SP,
			M_ALICIA_DS,
			M_ALICIA_HS,
			M_ALICIA_PF,

			M_ISARA_BA,
			M_ISARA_AS,
			M_ISARA_AT,
			M_ISARA_SU,
			M_ISARA_GS,
			M_ISARA_SP,
			M_ISARA_DS,
			M_ISARA_HS,
			M_ISARA_PF,

			M_LARGO_BA,
			M_LARGO_AS,
			M_LARGO_AT,
			M_LARGO_SU,
			M_LARGO_GS,
			M_LARGO_SP,
			M_LARGO_DS,
			M_LARGO_HS,
			M_LARGO_PF,

			M_ROSIE_BA,
			M_ROSIE_AS,
			M_ROSIE_AT,
			M_ROSIE_SU,
			M_ROSIE_GS,
			M_ROSIE_SP,
			M_ROSIE_DS,
			M_ROSIE_HS,
			M_ROSIE_PF,

			// RENAULT
			R_JULIANA_BA,
			/// <summary>
			/// R_JULIANA, ids 611 to 619, loads lk044 body names. It is the only named R_ set with
			/// nine members.
			/// </summary>
			R_JULIANA_AS,
			R_JULIANA_AT,
			R_JULIANA_SU,
			R_JULIANA_GS,
			R_JULIANA_SP,
			R_JULIANA_DS,
			R_JULIANA_HS,
			R_JULIANA_PF,

			// Avan 
			V_AVAN_BA,
			/// <summary>
			/// The V_ sets (AVAN from 620, ZERI from 629 and COSETTE from 638) load V_lk045 to
			/// V_lk047 names. There are no R_ body sets for these lk numbers.
			/// </summary>
			V_AVAN_AS,
			V_AVAN_AT,
			V_AVAN_SU,
			V_AVAN_GS,
			V_AVAN_SP,
			V_AVAN_DS,
			V_AVAN_HS,
			V_AVAN_PF,

			// Zeri
			V_ZERI_BA,
			V_ZERI_AS,
			V_ZERI_AT,
			V_ZERI_SU,
			V_ZERI_GS,
			V_ZERI_SP,
			V_ZERI_DS,
			V_ZERI_HS,
			V_ZERI_PF,

			// Cosette
			V_COSETTE_BA,
			V_COSETTE_AS,
			V_COSETTE_AT,
			V_COSETTE_SU,
			V_COSETTE_GS,
			V_COSETTE_SP,
			V_COSETTE_DS,
			V_COSETTE_HS,
			V_COSETTE_PF,
			
			// Typhlosion
			T_MAXIMILIAN_BA,
			/// <summary>
			/// T_MAXIMILIAN (from 647), T_JAEGER (from 656) and T_ALIASSE (from 665) load lk048,
			/// lk050 and lk053 body names.
			/// </summary>
			T_MAXIMILIAN_AS,
			T_MAXIMILIAN_AT,
			T_MAXIMILIAN_SU,
			T_MAXIMILIAN_GS,
			T_MAXIMILIAN_SP,
			T_MAXIMILIAN_DS,
			T_MAXIMILIAN_HS,
			T_MAXIMILIAN_PF,

			T_JAEGER_BA,
			T_JAEGER_AS,
			T_JAEGER_AT,
			T_JAEGER_SU,
			T_JAEGER_GS,
			T_JAEGER_SP,
			T_JAEGER_DS,
			T_JAEGER_HS,
			T_JAEGER_PF,

			T_ALIASSE_BA,
			T_ALIASSE_AS,
			T_ALIASSE_AT,
			T_ALIASSE_SU,
			T_ALIASSE_GS,
			T_ALIASSE_SP,
			T_ALIASSE_DS,
			T_ALIASSE_HS,
			T_ALIASSE_PF,

			// Kingdom
			K_ZIG_BA,
			/// <summary>
			/// K_ZIG starts at 674 and loads "K_lk057_M_body_" names. T_SELVARIA (from 683) sits
			/// between it and K_DAHAU (from 692) and loads T_lk059 names, so the prefix letters
			/// within this run are mixed.
			/// </summary>
			K_ZIG_AS,
			K_ZIG_AT,
			K_ZIG_SU,
			K_ZIG_GS,
			K_ZIG_SP,
			K_ZIG_DS,
			K_ZIG_HS,
			K_ZIG_PF,

			T_SELVARIA_BA,
			T_SELVARIA_AS,
			T_SELVARIA_AT,
			T_SELVARIA_SU,
			T_SELVARIA_GS,
			T_SELVARIA_SP,
			T_SELVARIA_DS,
			T_SELVARIA_HS,
			T_SELVARIA_PF,

			K_DAHAU_BA,
			K_DAHAU_AS,
			K_DAHAU_AT,
			K_DAHAU_SU,
			K_DAHAU_GS,
			K_DAHAU_SP,
			K_DAHAU_DS,
			K_DAHAU_HS,
			K_DAHAU_PF,

			/// <summary>
			/// K_LYDIA, ids 701 to 709, loads lk703 names and is the last nine-member set before
			/// the single-entry bodies.
			/// </summary>
			K_LYDIA_BA,
			K_LYDIA_AS,
			K_LYDIA_AT,
			K_LYDIA_SU,
			K_LYDIA_GS,
			K_LYDIA_SP,
			K_LYDIA_DS,
			K_LYDIA_HS,
			K_LYDIA_PF,
			
			// - Skin : Etc-----------------------------
			// T_HEAVYARMOR
			T_HEAVYARMOR_BJ,
			
			// Dirk & V2
			H_DIRK_V2,
			/// <summary>
			/// T_HEAVYARMOR_BJ is 710 and loads "T_lk069_M_body_Bj". H_DIRK_V2 (711) and H_V2_V2
			/// (712) load lk639 and lk640 with a "_V2" suffix. None of the three has a head with
			/// the same lk number.
			/// </summary>
			H_V2_V2,

			// N_IMCA
			N_IMCA_FIRE,

			// MALDREN
			M_RYUNA_BA,
			/// <summary>
			/// N_IMCA_FIRE (713) loads "N_lk300_W_body_EX" and pairs by lk number with
			/// N_IMCA_FIRE_HEAD. The M_RYUNA set starts at 714, then M_LORETTA at 723 and M_MAYA at
			/// 732, loading lk552 to lk554.
			/// </summary>
			M_RYUNA_AS,
			M_RYUNA_AT,
			M_RYUNA_SU,
			M_RYUNA_GS,
			M_RYUNA_SP,
			M_RYUNA_DS,
			M_RYUNA_HS,
			M_RYUNA_PF,

			M_LORETTA_BA,
			M_LORETTA_AS,
			M_LORETTA_AT,
			M_LORETTA_SU,
			M_LORETTA_GS,
			M_LORETTA_SP,
			M_LORETTA_DS,
			M_LORETTA_HS,
			M_LORETTA_PF,

			M_MAYA_BA,
			M_MAYA_AS,
			M_MAYA_AT,
			M_MAYA_SU,
			M_MAYA_GS,
			M_MAYA_SP,
			M_MAYA_DS,
			M_MAYA_HS,
			M_MAYA_PF,

			// - Holiday
			H_BALDREN_BA,
			/// <summary>
			/// H_BALDREN, ids 741 to 749, loads "H_lk636_M_body_" names, the lk number of
			/// H_BALDREN_HEAD. A_BALDREN_HEAD uses lk041 and has no body set.
			/// </summary>
			H_BALDREN_AS,
			H_BALDREN_AT,
			H_BALDREN_SU,
			H_BALDREN_GS,
			H_BALDREN_SP,
			H_BALDREN_DS,
			H_BALDREN_HS,
			H_BALDREN_PF,

			// - Event
			R_JULIANA_EX1,
			/// <summary>
			/// R_JULIANA_EX1 (750) and R_JULIANA_EX2 (751) are single bodies with an "_EX" suffix
			/// on lk642 and lk643, separate from the lk044 R_JULIANA set.
			/// </summary>
			R_JULIANA_EX2,

			/// <summary>
			/// H_LEON_V2 (752) loads "H_lk644_M_body_V2", a single entry in the same style as the
			/// DIRK and V2 bodies.
			/// </summary>
			H_LEON_V2,

			/// <summary>
			/// R_ALIASSE_VAL (753) loads "R_lk645_W_body_Val". Unlike the other _Val bodies, it has
			/// no VAL head with the same lk number.
			/// </summary>
			R_ALIASSE_VAL,
			
			// - Heavy Armored(C2)-----------------------------
			H_MAN_C2_BA,
			/// <summary>
			/// The H_MAN_C2 set, ids 754 to 759, has the same six members as H_MAN but loads
			/// "H_lk000_b_body_" names instead of "_a_". A new model added here, before TYPE_NUM,
			/// with its entry appended at the end of resources, leaves every existing id where it
			/// is.
			/// </summary>
			H_MAN_C2_AS,
			H_MAN_C2_AT,
			H_MAN_C2_SU,
			H_MAN_C2_SP,
			H_MAN_C2_HS,
	
			/// <summary>
			/// TYPE_NUM is one past the last model id, 760, and equals the number of entries in
			/// resources, so valid ids run from 0 to 759. It is a count rather than a model, so
			/// TYPE_NUM itself is outside the range Data can index.
			/// </summary>
			TYPE_NUM,

			// 別の版の名前( 値は上の同じモデル。TYPE_NUM の後なので番号はずれない )
			// 汎用モデル( lk000 の体、兵科順 )
			LK302_M_NORMAL_ATT = A_GALLIAN_SOL_BA,
			BATTLE_ARMY_KUZUKAGO_M_BODY_0 = A_GALLIAN_SOL_BA,
			// イムカの体( 範囲 )
			PLAYER_M_BOSS_CAT_IMCA = N_IMCA_BA,
			/// <summary>
			/// PLAYER_M_BOSS_CAT_IMCA and PLAYER_W_BOSS_DOG_IMCA are N_IMCA_BA (350) and N_IMCA_PF
			/// (358), the two ends of the nine-member N_IMCA set. Together they bound ids 350 to
			/// 358.
			/// </summary>
			PLAYER_W_BOSS_DOG_IMCA = N_IMCA_PF,
			/// <summary>
			/// The BATTLE_ARMY_XBATTLEARMY pair repeats the same two ends of the N_IMCA set, 350
			/// and 358.
			/// </summary>
			BATTLE_ARMY_XBATTLEARMY_A_M_BODY = N_IMCA_BA,
			/// <summary>
			/// A member added after this one without '=' would take the next value after 358, which
			/// is 359, the id of N_GIULIO_BA. It would become another alias rather than a new
			/// model, so new models belong before TYPE_NUM.
			/// </summary>
			BATTLE_ARMY_XBATTLEARMY_H_W_BODY = N_IMCA_PF,
		};

		/// <summary>
		/// Entries appear in the same order as eType, each built from its member's id cast to Int16
		/// and an asset name. The entry at index n is therefore the one built with id n: index 0 is
		/// TANK_CA01 with "tankCa01_0", and index 216 is A_GALLIAN_SOL_BA. The id passed to a
		/// constructor does not decide where the entry sits. A missing, extra or swapped line
		/// shifts every later lookup even though the ids inside the entries stay correct. readonly
		/// fixes the array reference but not its elements, and each ArmyResource instance builds
		/// its own array.
		/// </summary>
		public readonly UnityResourceBase[] resources = new UnityResourceBase[]
		{
			new UnityResourceBase((Int16)eType.TANK_CA01, "tankCa01_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA02, "tankCa02_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA03A, "tankCa03_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA03B, "tankCa03_1"), 
			new UnityResourceBase((Int16)eType.TANK_CA04, "tankCa04_0"), 

			new UnityResourceBase((Int16)eType.TANK_CA05, "tankCa05_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA06, "tankCa06_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA07, "tankCa07_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA08, "tankCa08_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA09, "tankCa09_0"), 

			new UnityResourceBase((Int16)eType.TANK_CA10A, "tankCa10_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA10B, "tankCa10_1"), 
			new UnityResourceBase((Int16)eType.TANK_CA10C, "tankCa10_2"), 
			new UnityResourceBase((Int16)eType.TANK_CA11A, "tankCa11_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA11B, "tankCa11_1"), 

			new UnityResourceBase((Int16)eType.TANK_CA11C, "tankCa11_2"), 
			new UnityResourceBase((Int16)eType.TANK_CA12, "tankCa12_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA13A, "tankCa13_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA13B, "tankCa13_1"), 
			new UnityResourceBase((Int16)eType.TANK_CA14, "tankCa14_0"), 

			new UnityResourceBase((Int16)eType.TANK_CA15, "tankCa15_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA16, "tankCa16_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA17, "tankCa17_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA18, "tankCa18_0"), 
			new UnityResourceBase((Int16)eType.TANK_CA19A, "tankCa19_0"), 

			new UnityResourceBase((Int16)eType.TANK_CA19D, "tankCa19_3"), 
			new UnityResourceBase((Int16)eType.TANK_MG01, "tankMg01_0"), 
			new UnityResourceBase((Int16)eType.TANK_MG02, "tankMg02_0"), 
			new UnityResourceBase((Int16)eType.TANK_MG03A, "tankMg03_0"), 
			new UnityResourceBase((Int16)eType.TANK_MG03B, "tankMg03_1"), 	
		
			new UnityResourceBase((Int16)eType.TANK_MG04A, "tankMg04_0"), 
			new UnityResourceBase((Int16)eType.TANK_MG04B, "tankMg04_1"), 
			new UnityResourceBase((Int16)eType.TANK_MG05A, "tankMg05_0"), 
			new UnityResourceBase((Int16)eType.TANK_MG05B, "tankMg05_1"), 
			new UnityResourceBase((Int16)eType.TANK_MG06, "tankMg06_0"), 

			new UnityResourceBase((Int16)eType.TANK_MG07, "tankMg07_0"), 
			new UnityResourceBase((Int16)eType.TANK_BS04A, "tankBs04_1"), 
			new UnityResourceBase((Int16)eType.TANK_BS04B, "tankBs04_2"), 
			new UnityResourceBase((Int16)eType.TANK_BS05, "tankBs05_0"), 
			new UnityResourceBase((Int16)eType.TANK_BS06, "tankBs06_0"), 

			new UnityResourceBase((Int16)eType.TANK_BS07, "tankBs07_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB10, "tankCb10_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB11, "tankCb11_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB12, "tankCb12_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB13, "tankCb13_0"), 
		
			new UnityResourceBase((Int16)eType.TANK_CB14, "tankCb14_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB15, "tankCb15_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB16, "tankCb16_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB17, "tankCb17_0"), 
			new UnityResourceBase((Int16)eType.TANK_CB18, "tankCb18_0"), 

			new UnityResourceBase((Int16)eType.TANK_CB19, "tankCb19_0"),

			new UnityResourceBase((Int16)eType.TANK_CA20, "tankCa20_0"),
			new UnityResourceBase((Int16)eType.TANK_BS08, "tankBs08_0"),
			new UnityResourceBase((Int16)eType.TANK_BS09, "tankBs09_0"),
			new UnityResourceBase((Int16)eType.TANK_BS10, "tankBs10_0"),
			

			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_HEAD, "A_lk000_M_head"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_HEAD, "A_lk000_W_head"), 
			new UnityResourceBase((Int16)eType.M_MAN_HEAD, "M_lk000_M_head"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_HEAD, "M_lk000_W_head"), 
			new UnityResourceBase((Int16)eType.N_MAN_HEAD, "N_lk000_M_head"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_HEAD, "N_lk000_W_head"), 
			new UnityResourceBase((Int16)eType.R_MAN_HEAD, "R_lk000_M_head"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_HEAD, "R_lk000_W_head"), 
			
			new UnityResourceBase((Int16)eType.T_SELVARIA_VAL_HEAD, "T_lk124_W_head"), 

			new UnityResourceBase((Int16)eType.M_ALICIA_VAL_HEAD, "M_lk125_W_head"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_VAL_HEAD, "T_lk126_W_head"), 
			new UnityResourceBase((Int16)eType.N_RIELA_MEDIUM_VAL_HEAD, "N_lk127_W_head"), 
			new UnityResourceBase((Int16)eType.N_RIELA_VAL_HEAD, "N_lk303_W_head"), 

			new UnityResourceBase((Int16)eType.N_IMCA_FIRE_HEAD, "N_lk300_W_head"), 

			new UnityResourceBase((Int16)eType.A_KURT_HEAD, "A_lk001_M_head"), 
			new UnityResourceBase((Int16)eType.N_KURT_HEAD, "N_lk001_M_head"), 
			new UnityResourceBase((Int16)eType.N_RIELA_HEAD, "N_lk002_W_head"), 
			new UnityResourceBase((Int16)eType.N_IMCA_HEAD, "N_lk003_W_head"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_HEAD, "N_lk007_M_head"), 

			new UnityResourceBase((Int16)eType.N_FELIX_HEAD, "N_lk008_M_head"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_HEAD, "N_lk009_M_head"), 
			new UnityResourceBase((Int16)eType.N_DEIT_HEAD, "N_lk010_M_head"), 
			new UnityResourceBase((Int16)eType.N_SERGE_HEAD, "N_lk011_M_head"), 
			new UnityResourceBase((Int16)eType.N_AMY_HEAD, "N_lk012_W_head"), 	

			new UnityResourceBase((Int16)eType.N_LEILA_HEAD, "N_lk013_W_head"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_HEAD, "N_lk014_W_head"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_HEAD, "N_lk015_W_head"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_HEAD, "N_lk016_W_head"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_HEAD, "N_lk017_M_head"), 

			new UnityResourceBase((Int16)eType.N_SHIN_HEAD, "N_lk018_M_head"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_HEAD, "N_lk019_M_head"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_HEAD, "N_lk020_W_head"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_HEAD, "N_lk021_W_head"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_HEAD, "N_lk022_M_head"), 

			new UnityResourceBase((Int16)eType.N_IMARI_HEAD, "N_lk023_M_head"), 
			new UnityResourceBase((Int16)eType.N_ADA_HEAD, "N_lk024_W_head"), 
			new UnityResourceBase((Int16)eType.N_GISELE_HEAD, "N_lk025_W_head"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_HEAD, "N_lk026_W_head"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_HEAD, "M_lk028_M_head"), 

			new UnityResourceBase((Int16)eType.M_ALICIA_HEAD, "M_lk029_W_head"), 
			new UnityResourceBase((Int16)eType.M_ISARA_HEAD, "M_lk030_W_head"), 
			new UnityResourceBase((Int16)eType.M_LARGO_HEAD, "M_lk031_M_head"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_HEAD, "M_lk032_W_head"), 
			new UnityResourceBase((Int16)eType.M_EDY_HEAD, "M_lk033_W_head"), 

			new UnityResourceBase((Int16)eType.M_HOMER_HEAD, "M_lk034_M_head"), 
			new UnityResourceBase((Int16)eType.M_SUSIE_HEAD, "M_lk035_W_head"), 
			new UnityResourceBase((Int16)eType.M_JANN_HEAD, "M_lk036_M_head"), 
			new UnityResourceBase((Int16)eType.M_MARINA_HEAD, "M_lk037_W_head"), 
			new UnityResourceBase((Int16)eType.M_LYNN_HEAD, "M_lk038_W_head"), 

			new UnityResourceBase((Int16)eType.M_ELEANOR_HEAD, "M_lk039_W_head"), 
			new UnityResourceBase((Int16)eType.A_LEON_HEAD, "M_lk040_M_head"), 
			new UnityResourceBase((Int16)eType.A_BALDREN_HEAD, "A_lk041_M_head"), 
			new UnityResourceBase((Int16)eType.A_AUDREY_HEAD, "A_lk042_W_head"), 
			new UnityResourceBase((Int16)eType.A_BRIXHAM_HEAD, "A_lk043_M_head"), 

			new UnityResourceBase((Int16)eType.R_JULIANA_HEAD, "R_lk044_W_head"), 
			new UnityResourceBase((Int16)eType.R_AVAN_HEAD, "R_lk045_M_head"), 
			new UnityResourceBase((Int16)eType.V_AVAN_HEAD, "V_lk045_M_head"), 
			new UnityResourceBase((Int16)eType.R_ZERI_HEAD, "R_lk046_M_head"), 
			new UnityResourceBase((Int16)eType.V_ZERI_HEAD, "V_lk046_M_head"), 

			new UnityResourceBase((Int16)eType.R_COSETTE_HEAD, "R_lk047_W_head"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_HEAD, "V_lk047_W_head"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_HEAD, "T_lk048_M_head"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_HEAD, "T_lk050_M_head"), 
			new UnityResourceBase((Int16)eType.R_ALIASSE_HEAD, "R_lk053_W_head"), 

			new UnityResourceBase((Int16)eType.T_ALIASSE_HEAD, "T_lk053_W_head"), 
			new UnityResourceBase((Int16)eType.K_ZIG_HEAD, "K_lk057_M_head"), 		// 새 얼굴...
			new UnityResourceBase((Int16)eType.T_SELVARIA_HEAD, "T_lk059_W_head"), 
			new UnityResourceBase((Int16)eType.M_VYSE_HEAD, "M_lk307_M_head"), 
			new UnityResourceBase((Int16)eType.M_AIKA_HEAD, "M_lk308_W_head"), 

			new UnityResourceBase((Int16)eType.M_FINA_HEAD, "M_lk309_W_head"), 
			new UnityResourceBase((Int16)eType.R_LICORICE_HEAD, "R_lk310_W_head"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_HEAD, "K_lk313_M_head"), 

			new UnityResourceBase((Int16)eType.M_ZAKA_HEAD, "M_lk501_M_head"), 
			new UnityResourceBase((Int16)eType.M_KREIS_HEAD, "M_lk502_M_head"), 
			new UnityResourceBase((Int16)eType.M_MUSAAD_HEAD, "M_lk504_M_head"), 
			new UnityResourceBase((Int16)eType.M_HILMES_HEAD, "M_lk505_M_head"), 
			new UnityResourceBase((Int16)eType.M_MELVILLE_HEAD, "M_lk506_M_head"), 
			
			new UnityResourceBase((Int16)eType.M_TED_HEAD, "M_lk507_M_head"), 
			new UnityResourceBase((Int16)eType.M_WAVY_HEAD, "M_lk508_M_head"), 
			new UnityResourceBase((Int16)eType.M_MONTRY_HEAD, "M_lk509_M_head"), 
			new UnityResourceBase((Int16)eType.M_NOCE_HEAD, "M_lk510_M_head"), 
			new UnityResourceBase((Int16)eType.M_NANCY_HEAD, "M_lk511_M_head"), 

			new UnityResourceBase((Int16)eType.M_RAMONA_HEAD, "M_lk512_W_head"), 
			new UnityResourceBase((Int16)eType.M_FROHSINN_HEAD, "M_lk513_W_head"), 
			new UnityResourceBase((Int16)eType.M_EUNOW_HEAD, "M_lk514_W_head"), 
			new UnityResourceBase((Int16)eType.M_CHERRY_HEAD, "M_lk515_W_head"), 
			new UnityResourceBase((Int16)eType.M_ALLES_HEAD, "M_lk516_M_head"), 
			
			new UnityResourceBase((Int16)eType.M_KEVIN_HEAD, "M_lk517_M_head"), 
			new UnityResourceBase((Int16)eType.M_COVEY_HEAD, "M_lk518_M_head"), 
			new UnityResourceBase((Int16)eType.M_SALINAS_HEAD, "M_lk519_M_head"), 
			new UnityResourceBase((Int16)eType.M_HANNES_HEAD, "M_lk520_M_head"), 
			new UnityResourceBase((Int16)eType.M_MICCOLI_HEAD, "M_lk521_M_head"), 

			new UnityResourceBase((Int16)eType.M_WENDY_HEAD, "M_lk522_W_head"), 
			new UnityResourceBase((Int16)eType.M_AISHA_HEAD, "M_lk523_W_head"), 
			new UnityResourceBase((Int16)eType.M_JANE_HEAD, "M_lk524_M_head"), 
			new UnityResourceBase((Int16)eType.M_DOROTHY_HEAD, "M_lk525_W_head"), 
			new UnityResourceBase((Int16)eType.M_NINA_HEAD, "M_lk526_W_head"), 

			new UnityResourceBase((Int16)eType.M_NILS_HEAD, "M_lk527_M_head"), 
			new UnityResourceBase((Int16)eType.M_THEOLD_HEAD, "M_lk528_M_head"), 
			new UnityResourceBase((Int16)eType.M_HECTOR_HEAD, "M_lk529_M_head"), 
			new UnityResourceBase((Int16)eType.M_WALTER_HEAD, "M_lk530_M_head"), 
			new UnityResourceBase((Int16)eType.M_AUDREY_H_HEAD, "M_lk531_W_head"), 

			new UnityResourceBase((Int16)eType.M_ROSINA_HEAD, "M_lk532_W_head"), 
			new UnityResourceBase((Int16)eType.M_YOHKO_HEAD, "M_lk533_W_head"), 
			new UnityResourceBase((Int16)eType.M_ERISIS_HEAD, "M_lk534_W_head"), 
			new UnityResourceBase((Int16)eType.M_GNUTTI_HEAD, "M_lk535_M_head"), 
			new UnityResourceBase((Int16)eType.M_HERBERT_HEAD, "M_lk536_M_head"), 

			new UnityResourceBase((Int16)eType.M_KARL_HEAD, "M_lk537_M_head"), 
			new UnityResourceBase((Int16)eType.M_DALLAS_HEAD, "M_lk538_W_head"), 
			new UnityResourceBase((Int16)eType.M_RAMMI_HEAD, "M_lk539_W_head"), 
			new UnityResourceBase((Int16)eType.M_NEHDILES_HEAD, "M_lk540_W_head"), 
			new UnityResourceBase((Int16)eType.M_CLAUDIA_HEAD, "M_lk541_W_head"), 

			new UnityResourceBase((Int16)eType.M_OSCAR_HEAD, "M_lk542_M_head"), 
			new UnityResourceBase((Int16)eType.M_EMILE_HEAD, "M_lk543_M_head"), 
			new UnityResourceBase((Int16)eType.M_CEZARY_HEAD, "M_lk544_M_head"), 
			new UnityResourceBase((Int16)eType.M_KATHLEEN_HEAD, "M_lk545_W_head"), 
			new UnityResourceBase((Int16)eType.M_FALDIO_HEAD, "M_lk546_M_head"), 

			new UnityResourceBase((Int16)eType.M_LION_HEAD, "M_lk549_M_head"), 
			new UnityResourceBase((Int16)eType.M_JULIUS_HEAD, "M_lk550_M_head"), 
			new UnityResourceBase((Int16)eType.M_ミンツ_HEAD, "M_lk551_M_head"), 
			new UnityResourceBase((Int16)eType.R_LAVINIA_HEAD, "R_lk601_W_head"), 
			new UnityResourceBase((Int16)eType.R_NICHOL_HEAD, "R_lk602_M_head"), 

			new UnityResourceBase((Int16)eType.R_HELMUTH_HEAD, "R_lk603_M_head"), 
			new UnityResourceBase((Int16)eType.R_SIGRID_HEAD, "R_lk604_M_head"), 
			new UnityResourceBase((Int16)eType.R_LOTTE_HEAD, "R_lk605_W_head"), 
			new UnityResourceBase((Int16)eType.R_MELISSA_HEAD, "R_lk606_W_head"), 
			new UnityResourceBase((Int16)eType.R_CHLOE_HEAD, "R_lk607_W_head"), 

			new UnityResourceBase((Int16)eType.R_ERIK_HEAD, "R_lk610_M_head"), 
			new UnityResourceBase((Int16)eType.R_PETE_HEAD, "R_lk611_M_head"), 
			new UnityResourceBase((Int16)eType.R_NAHUM_HEAD, "R_lk612_M_head"), 
			new UnityResourceBase((Int16)eType.R_FRANCA_HEAD, "R_lk613_W_head"), 
			new UnityResourceBase((Int16)eType.R_MARION_HEAD, "R_lk615_W_head"), 

			new UnityResourceBase((Int16)eType.R_RAINER_HEAD, "R_lk616_M_head"), 
			new UnityResourceBase((Int16)eType.R_VARIO_HEAD, "R_lk617_M_head"), 
			new UnityResourceBase((Int16)eType.R_YUJIMU_HEAD, "R_lk618_M_head"), 
			new UnityResourceBase((Int16)eType.R_NOEL_HEAD, "R_lk619_W_head"), 
			new UnityResourceBase((Int16)eType.R_COLLEEN_HEAD, "R_lk620_W_head"),
			
			new UnityResourceBase((Int16)eType.R_RUNE_HEAD, "R_lk621_W_head"), 
			new UnityResourceBase((Int16)eType.R_寝起きコゼット_HEAD, "R_lk622_W_head"), 
			new UnityResourceBase((Int16)eType.R_RAYMOND_HEAD, "R_lk623_M_head"), 
			new UnityResourceBase((Int16)eType.R_RANDY_HEAD, "R_lk624_M_head"), 
			new UnityResourceBase((Int16)eType.R_HEINZ_HEAD, "R_lk625_M_head"), 
			
			new UnityResourceBase((Int16)eType.R_SOPHIA_HEAD, "R_lk626_W_head"), 
			new UnityResourceBase((Int16)eType.R_MAGARI_HEAD, "R_lk627_W_head"), 
			new UnityResourceBase((Int16)eType.R_エリちゃん_HEAD, "R_lk628_W_head"), 
			new UnityResourceBase((Int16)eType.R_JOACHIM_HEAD, "R_lk629_M_head"), 
			new UnityResourceBase((Int16)eType.R_MAURICE_HEAD, "R_lk630_M_head"), 

			new UnityResourceBase((Int16)eType.R_JAMILL_HEAD, "R_lk631_M_head"), 
			new UnityResourceBase((Int16)eType.R_ALEXIS_HEAD, "R_lk632_M_head"), 
			new UnityResourceBase((Int16)eType.R_MISHULITE_HEAD, "R_lk633_W_head"), 
			new UnityResourceBase((Int16)eType.R_INGHILD_HEAD, "R_lk634_W_head"), 
			new UnityResourceBase((Int16)eType.R_裸眼ゼリ_HEAD, "R_lk635_M_head"), 
			
			new UnityResourceBase((Int16)eType.R_VICKY_HEAD, "R_lk641_W_head"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_HEAD, "N_lk701_M_head"), 
			new UnityResourceBase((Int16)eType.N_CARISA_HEAD, "N_lk702_W_head"), 
			new UnityResourceBase((Int16)eType.A_CARISA_HEAD, "A_lk702_W_head"), 
			
			

			new UnityResourceBase((Int16)eType.K_LYDIA_HEAD, "K_lk703_W_head"), 
			
			new UnityResourceBase((Int16)eType.M_RYUNA_HEAD, "M_lk552_W_head"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_HEAD, "M_lk553_W_head"), 
			new UnityResourceBase((Int16)eType.M_MAYA_HEAD, "M_lk554_W_head"),


			new UnityResourceBase((Int16)eType.H_BALDREN_HEAD, "H_lk636_M_head"), 

			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_BA, "A_lk000_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_AS, "A_lk000_M_body_As"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_AT, "A_lk000_M_body_At"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_SU, "A_lk000_M_body_Su"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_GS, "A_lk000_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_SP, "A_lk000_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_DS, "A_lk000_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_HS, "A_lk000_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.A_GALLIAN_SOL_PF, "A_lk000_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.A_WOMAN_BA, "A_lk000_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_AS, "A_lk000_W_body_As"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_AT, "A_lk000_W_body_At"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_SU, "A_lk000_W_body_Su"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_GS, "A_lk000_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_SP, "A_lk000_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_DS, "A_lk000_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_HS, "A_lk000_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.A_WOMAN_PF, "A_lk000_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_MAN_BA, "M_lk000_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_MAN_AS, "M_lk000_M_body_As"), 
			new UnityResourceBase((Int16)eType.M_MAN_AT, "M_lk000_M_body_At"), 
			new UnityResourceBase((Int16)eType.M_MAN_SU, "M_lk000_M_body_Su"), 
			new UnityResourceBase((Int16)eType.M_MAN_GS, "M_lk000_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_MAN_SP, "M_lk000_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_MAN_DS, "M_lk000_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_MAN_HS, "M_lk000_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_MAN_PF, "M_lk000_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_WOMAN_BA, "M_lk000_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_AS, "M_lk000_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_AT, "M_lk000_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_SU, "M_lk000_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_GS, "M_lk000_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_SP, "M_lk000_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_DS, "M_lk000_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_HS, "M_lk000_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_WOMAN_PF, "M_lk000_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.H_MAN_BA, "H_lk000_a_body_Ba"), 
			new UnityResourceBase((Int16)eType.H_MAN_AS, "H_lk000_a_body_As"), 
			new UnityResourceBase((Int16)eType.H_MAN_AT, "H_lk000_a_body_At"), 
			new UnityResourceBase((Int16)eType.H_MAN_SU, "H_lk000_a_body_Su"), 
			new UnityResourceBase((Int16)eType.H_MAN_SP, "H_lk000_a_body_Sp"),
			new UnityResourceBase((Int16)eType.H_MAN_HS, "H_lk000_a_body_Hs"),
			
			new UnityResourceBase((Int16)eType.N_MAN_BA, "N_lk000_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_MAN_AS, "N_lk000_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_MAN_AT, "N_lk000_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_MAN_SU, "N_lk000_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_MAN_GS, "N_lk000_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_MAN_SP, "N_lk000_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_MAN_DS, "N_lk000_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_MAN_HS, "N_lk000_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_MAN_PF, "N_lk000_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_WOMAN_BA, "N_lk000_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_AS, "N_lk000_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_AT, "N_lk000_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_SU, "N_lk000_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_GS, "N_lk000_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_SP, "N_lk000_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_DS, "N_lk000_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_HS, "N_lk000_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_WOMAN_PF, "N_lk000_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.R_MAN_BA, "R_lk000_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.R_MAN_AS, "R_lk000_M_body_As"), 
			new UnityResourceBase((Int16)eType.R_MAN_AT, "R_lk000_M_body_At"), 
			new UnityResourceBase((Int16)eType.R_MAN_SU, "R_lk000_M_body_Su"), 
			new UnityResourceBase((Int16)eType.R_MAN_GS, "R_lk000_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.R_MAN_SP, "R_lk000_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.R_MAN_DS, "R_lk000_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.R_MAN_HS, "R_lk000_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.R_MAN_PF, "R_lk000_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.R_WOMAN_BA, "R_lk000_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_AS, "R_lk000_W_body_As"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_AT, "R_lk000_W_body_At"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_SU, "R_lk000_W_body_Su"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_GS, "R_lk000_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_SP, "R_lk000_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_DS, "R_lk000_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_HS, "R_lk000_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.R_WOMAN_PF, "R_lk000_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_BA, "T_lk000_a_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_AS, "T_lk000_a_body_As"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_AT, "T_lk000_a_body_At"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_SU, "T_lk000_a_body_Su"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_GS, "T_lk000_a_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_SP, "T_lk000_a_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_DS, "T_lk000_a_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_COM_HS, "T_lk000_a_body_Hs"), 
			
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_BA, "T_lk000_b_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_AS, "T_lk000_b_body_As"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_AT, "T_lk000_b_body_At"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_SU, "T_lk000_b_body_Su"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_GS, "T_lk000_b_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_SP, "T_lk000_b_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_DS, "T_lk000_b_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_LEADER_HS, "T_lk000_b_body_Hs"), 

			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_BA, "T_lk000_c_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_AS, "T_lk000_c_body_As"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_AT, "T_lk000_c_body_At"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_SU, "T_lk000_c_body_Su"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_GS, "T_lk000_c_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_SP, "T_lk000_c_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_DS, "T_lk000_c_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_EMPIRE_ACE_HS, "T_lk000_c_body_Hs"),

			new UnityResourceBase((Int16)eType.K_MAN_BA, "K_lk000_a_body_Ba"), 
			new UnityResourceBase((Int16)eType.K_MAN_AS, "K_lk000_a_body_As"), 
			new UnityResourceBase((Int16)eType.K_MAN_AT, "K_lk000_a_body_At"), 
			new UnityResourceBase((Int16)eType.K_MAN_SU, "K_lk000_a_body_Su"), 
			new UnityResourceBase((Int16)eType.K_MAN_GS, "K_lk000_a_body_Gs"), 
			new UnityResourceBase((Int16)eType.K_MAN_SP, "K_lk000_a_body_Sp"), 
			new UnityResourceBase((Int16)eType.K_MAN_DS, "K_lk000_a_body_Ds"), 
			new UnityResourceBase((Int16)eType.K_MAN_HS, "K_lk000_a_body_Hs"), 
			new UnityResourceBase((Int16)eType.K_MAN_PF, "K_lk000_a_body_Pf"), 

			new UnityResourceBase((Int16)eType.T_SELVARIA_VAL, "T_lk124_W_body_Val"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_VAL, "M_lk125_W_body_Val"), 		
			new UnityResourceBase((Int16)eType.T_ALIASSE_VAL, "T_lk126_W_body_Val"), 
			new UnityResourceBase((Int16)eType.N_RIELA_MEDIUM_VAL, "N_lk127_W_body_Val"), 
			new UnityResourceBase((Int16)eType.N_RIELA_VAL, "N_lk303_W_body_Val"), 

			new UnityResourceBase((Int16)eType.N_KURT_BA, "N_lk001_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_KURT_AS, "N_lk001_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_KURT_AT, "N_lk001_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_KURT_SU, "N_lk001_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_KURT_GS, "N_lk001_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_KURT_SP, "N_lk001_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_KURT_DS, "N_lk001_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_KURT_HS, "N_lk001_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_KURT_PF, "N_lk001_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_RIELA_BA, "N_lk002_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_RIELA_AS, "N_lk002_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_RIELA_AT, "N_lk002_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_RIELA_SU, "N_lk002_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_RIELA_GS, "N_lk002_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_RIELA_SP, "N_lk002_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_RIELA_DS, "N_lk002_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_RIELA_HS, "N_lk002_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_RIELA_PF, "N_lk002_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_IMCA_BA, "N_lk003_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_IMCA_AS, "N_lk003_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_IMCA_AT, "N_lk003_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_IMCA_SU, "N_lk003_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_IMCA_GS, "N_lk003_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_IMCA_SP, "N_lk003_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_IMCA_DS, "N_lk003_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_IMCA_HS, "N_lk003_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_IMCA_PF, "N_lk003_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_GIULIO_BA, "N_lk007_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_AS, "N_lk007_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_AT, "N_lk007_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_SU, "N_lk007_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_GS, "N_lk007_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_SP, "N_lk007_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_DS, "N_lk007_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_HS, "N_lk007_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_GIULIO_PF, "N_lk007_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_FELIX_BA, "N_lk008_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_FELIX_AS, "N_lk008_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_FELIX_AT, "N_lk008_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_FELIX_SU, "N_lk008_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_FELIX_GS, "N_lk008_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_FELIX_SP, "N_lk008_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_FELIX_DS, "N_lk008_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_FELIX_HS, "N_lk008_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_FELIX_PF, "N_lk008_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_ALFONS_BA, "N_lk009_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_AS, "N_lk009_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_AT, "N_lk009_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_SU, "N_lk009_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_GS, "N_lk009_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_SP, "N_lk009_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_DS, "N_lk009_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_HS, "N_lk009_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_ALFONS_PF, "N_lk009_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_DEIT_BA, "N_lk010_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_DEIT_AS, "N_lk010_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_DEIT_AT, "N_lk010_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_DEIT_SU, "N_lk010_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_DEIT_GS, "N_lk010_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_DEIT_SP, "N_lk010_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_DEIT_DS, "N_lk010_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_DEIT_HS, "N_lk010_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_DEIT_PF, "N_lk010_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_SERGE_BA, "N_lk011_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_SERGE_AS, "N_lk011_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_SERGE_AT, "N_lk011_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_SERGE_SU, "N_lk011_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_SERGE_GS, "N_lk011_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_SERGE_SP, "N_lk011_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_SERGE_DS, "N_lk011_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_SERGE_HS, "N_lk011_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_SERGE_PF, "N_lk011_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_AMY_BA, "N_lk012_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_AMY_AS, "N_lk012_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_AMY_AT, "N_lk012_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_AMY_SU, "N_lk012_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_AMY_GS, "N_lk012_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_AMY_SP, "N_lk012_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_AMY_DS, "N_lk012_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_AMY_HS, "N_lk012_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_AMY_PF, "N_lk012_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_LEILA_BA, "N_lk013_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_LEILA_AS, "N_lk013_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_LEILA_AT, "N_lk013_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_LEILA_SU, "N_lk013_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_LEILA_GS, "N_lk013_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_LEILA_SP, "N_lk013_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_LEILA_DS, "N_lk013_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_LEILA_HS, "N_lk013_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_LEILA_PF, "N_lk013_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_ANNIKA_BA, "N_lk014_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_AS, "N_lk014_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_AT, "N_lk014_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_SU, "N_lk014_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_GS, "N_lk014_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_SP, "N_lk014_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_DS, "N_lk014_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_HS, "N_lk014_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_ANNIKA_PF, "N_lk014_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_GLORIA_BA, "N_lk015_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_AS, "N_lk015_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_AT, "N_lk015_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_SU, "N_lk015_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_GS, "N_lk015_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_SP, "N_lk015_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_DS, "N_lk015_W_body_Ds"),
			new UnityResourceBase((Int16)eType.N_GLORIA_HS, "N_lk015_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_GLORIA_PF, "N_lk015_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_VALERIE_BA, "N_lk016_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_AS, "N_lk016_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_AT, "N_lk016_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_SU, "N_lk016_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_GS, "N_lk016_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_SP, "N_lk016_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_DS, "N_lk016_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_HS, "N_lk016_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_VALERIE_PF, "N_lk016_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_ZAHAR_BA, "N_lk017_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_AS, "N_lk017_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_AT, "N_lk017_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_SU, "N_lk017_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_GS, "N_lk017_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_SP, "N_lk017_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_DS, "N_lk017_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_HS, "N_lk017_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_ZAHAR_PF, "N_lk017_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_SHIN_BA, "N_lk018_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_SHIN_AS, "N_lk018_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_SHIN_AT, "N_lk018_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_SHIN_SU, "N_lk018_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_SHIN_GS, "N_lk018_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_SHIN_SP, "N_lk018_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_SHIN_DS, "N_lk018_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_SHIN_HS, "N_lk018_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_SHIN_PF, "N_lk018_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_CEDRIC_BA, "N_lk019_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_AS, "N_lk019_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_AT, "N_lk019_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_SU, "N_lk019_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_GS, "N_lk019_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_SP, "N_lk019_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_DS, "N_lk019_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_HS, "N_lk019_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_CEDRIC_PF, "N_lk019_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_MARGIT_BA, "N_lk020_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_AS, "N_lk020_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_AT, "N_lk020_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_SU, "N_lk020_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_GS, "N_lk020_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_SP, "N_lk020_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_DS, "N_lk020_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_HS, "N_lk020_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_MARGIT_PF, "N_lk020_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_CLARISSA_BA, "N_lk021_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_AS, "N_lk021_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_AT, "N_lk021_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_SU, "N_lk021_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_GS, "N_lk021_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_SP, "N_lk021_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_DS, "N_lk021_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_HS, "N_lk021_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_CLARISSA_PF, "N_lk021_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_ELLIOT_BA, "N_lk022_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_AS, "N_lk022_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_AT, "N_lk022_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_SU, "N_lk022_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_GS, "N_lk022_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_SP, "N_lk022_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_DS, "N_lk022_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_HS, "N_lk022_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_ELLIOT_PF, "N_lk022_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_IMARI_BA, "N_lk023_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_IMARI_AS, "N_lk023_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_IMARI_AT, "N_lk023_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_IMARI_SU, "N_lk023_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_IMARI_GS, "N_lk023_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_IMARI_SP, "N_lk023_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_IMARI_DS, "N_lk023_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_IMARI_HS, "N_lk023_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_IMARI_PF, "N_lk023_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_ADA_BA, "N_lk024_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_ADA_AS, "N_lk024_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_ADA_AT, "N_lk024_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_ADA_SU, "N_lk024_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_ADA_GS, "N_lk024_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_ADA_SP, "N_lk024_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_ADA_DS, "N_lk024_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_ADA_HS, "N_lk024_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_ADA_PF, "N_lk024_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_GISELE_BA, "N_lk025_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_GISELE_AS, "N_lk025_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_GISELE_AT, "N_lk025_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_GISELE_SU, "N_lk025_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_GISELE_GS, "N_lk025_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_GISELE_SP, "N_lk025_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_GISELE_DS, "N_lk025_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_GISELE_HS, "N_lk025_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_GISELE_PF, "N_lk025_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_FREDERIKA_BA, "N_lk026_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_AS, "N_lk026_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_AT, "N_lk026_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_SU, "N_lk026_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_GS, "N_lk026_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_SP, "N_lk026_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_DS, "N_lk026_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_HS, "N_lk026_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_FREDERIKA_PF, "N_lk026_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_GUSURG_BA, "N_lk701_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_AS, "N_lk701_M_body_As"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_AT, "N_lk701_M_body_At"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_SU, "N_lk701_M_body_Su"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_GS, "N_lk701_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_SP, "N_lk701_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_DS, "N_lk701_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_HS, "N_lk701_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_GUSURG_PF, "N_lk701_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.N_CARISA_BA, "N_lk702_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.N_CARISA_AS, "N_lk702_W_body_As"), 
			new UnityResourceBase((Int16)eType.N_CARISA_AT, "N_lk702_W_body_At"), 
			new UnityResourceBase((Int16)eType.N_CARISA_SU, "N_lk702_W_body_Su"), 
			new UnityResourceBase((Int16)eType.N_CARISA_GS, "N_lk702_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.N_CARISA_SP, "N_lk702_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.N_CARISA_DS, "N_lk702_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.N_CARISA_HS, "N_lk702_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.N_CARISA_PF, "N_lk702_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.A_CARISA_BA, "A_lk702_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.A_CARISA_AS, "A_lk702_W_body_As"), 
			new UnityResourceBase((Int16)eType.A_CARISA_AT, "A_lk702_W_body_At"), 
			new UnityResourceBase((Int16)eType.A_CARISA_SU, "A_lk702_W_body_Su"), 
			new UnityResourceBase((Int16)eType.A_CARISA_GS, "A_lk702_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.A_CARISA_SP, "A_lk702_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.A_CARISA_DS, "A_lk702_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.A_CARISA_HS, "A_lk702_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.A_CARISA_PF, "A_lk702_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_WELKIN_BA, "M_lk028_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_AS, "M_lk028_M_body_As"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_AT, "M_lk028_M_body_At"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_SU, "M_lk028_M_body_Su"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_GS, "M_lk028_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_SP, "M_lk028_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_DS, "M_lk028_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_HS, "M_lk028_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_WELKIN_PF, "M_lk028_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_ALICIA_BA, "M_lk029_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_AS, "M_lk029_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_AT, "M_lk029_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_SU, "M_lk029_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_GS, "M_lk029_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_SP, "M_lk029_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_DS, "M_lk029_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_HS, "M_lk029_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_ALICIA_PF, "M_lk029_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_ISARA_BA, "M_lk030_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_ISARA_AS, "M_lk030_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_ISARA_AT, "M_lk030_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_ISARA_SU, "M_lk030_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_ISARA_GS, "M_lk030_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_ISARA_SP, "M_lk030_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_ISARA_DS, "M_lk030_W_body_Ds"),
			new UnityResourceBase((Int16)eType.M_ISARA_HS, "M_lk030_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_ISARA_PF, "M_lk030_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_LARGO_BA, "M_lk031_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_LARGO_AS, "M_lk031_M_body_As"), 
			new UnityResourceBase((Int16)eType.M_LARGO_AT, "M_lk031_M_body_At"), 
			new UnityResourceBase((Int16)eType.M_LARGO_SU, "M_lk031_M_body_Su"), 
			new UnityResourceBase((Int16)eType.M_LARGO_GS, "M_lk031_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_LARGO_SP, "M_lk031_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_LARGO_DS, "M_lk031_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_LARGO_HS, "M_lk031_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_LARGO_PF, "M_lk031_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_ROSIE_BA, "M_lk032_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_AS, "M_lk032_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_AT, "M_lk032_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_SU, "M_lk032_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_GS, "M_lk032_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_SP, "M_lk032_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_DS, "M_lk032_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_HS, "M_lk032_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_ROSIE_PF, "M_lk032_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.R_JULIANA_BA, "R_lk044_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_AS, "R_lk044_W_body_As"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_AT, "R_lk044_W_body_At"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_SU, "R_lk044_W_body_Su"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_GS, "R_lk044_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_SP, "R_lk044_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_DS, "R_lk044_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_HS, "R_lk044_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_PF, "R_lk044_W_body_Pf"),

			new UnityResourceBase((Int16)eType.V_AVAN_BA, "V_lk045_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.V_AVAN_AS, "V_lk045_M_body_As"), 
			new UnityResourceBase((Int16)eType.V_AVAN_AT, "V_lk045_M_body_At"), 
			new UnityResourceBase((Int16)eType.V_AVAN_SU, "V_lk045_M_body_Su"), 
			new UnityResourceBase((Int16)eType.V_AVAN_GS, "V_lk045_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.V_AVAN_SP, "V_lk045_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.V_AVAN_DS, "V_lk045_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.V_AVAN_HS, "V_lk045_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.V_AVAN_PF, "V_lk045_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.V_ZERI_BA, "V_lk046_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.V_ZERI_AS, "V_lk046_M_body_As"), 
			new UnityResourceBase((Int16)eType.V_ZERI_AT, "V_lk046_M_body_At"), 
			new UnityResourceBase((Int16)eType.V_ZERI_SU, "V_lk046_M_body_Su"), 
			new UnityResourceBase((Int16)eType.V_ZERI_GS, "V_lk046_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.V_ZERI_SP, "V_lk046_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.V_ZERI_DS, "V_lk046_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.V_ZERI_HS, "V_lk046_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.V_ZERI_PF, "V_lk046_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.V_COSETTE_BA, "V_lk047_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_AS, "V_lk047_W_body_As"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_AT, "V_lk047_W_body_At"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_SU, "V_lk047_W_body_Su"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_GS, "V_lk047_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_SP, "V_lk047_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_DS, "V_lk047_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_HS, "V_lk047_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.V_COSETTE_PF, "V_lk047_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_BA, "T_lk048_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_AS, "T_lk048_M_body_As"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_AT, "T_lk048_M_body_At"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_SU, "T_lk048_M_body_Su"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_GS, "T_lk048_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_SP, "T_lk048_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_DS, "T_lk048_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_HS, "T_lk048_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.T_MAXIMILIAN_PF, "T_lk048_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.T_JAEGER_BA, "T_lk050_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_AS, "T_lk050_M_body_As"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_AT, "T_lk050_M_body_At"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_SU, "T_lk050_M_body_Su"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_GS, "T_lk050_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_SP, "T_lk050_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_DS, "T_lk050_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_HS, "T_lk050_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.T_JAEGER_PF, "T_lk050_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.T_ALIASSE_BA, "T_lk053_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_AS, "T_lk053_W_body_As"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_AT, "T_lk053_W_body_At"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_SU, "T_lk053_W_body_Su"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_GS, "T_lk053_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_SP, "T_lk053_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_DS, "T_lk053_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_HS, "T_lk053_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.T_ALIASSE_PF, "T_lk053_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.K_ZIG_BA, "K_lk057_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.K_ZIG_AS, "K_lk057_M_body_As"), 
			new UnityResourceBase((Int16)eType.K_ZIG_AT, "K_lk057_M_body_At"), 
			new UnityResourceBase((Int16)eType.K_ZIG_SU, "K_lk057_M_body_Su"), 
			new UnityResourceBase((Int16)eType.K_ZIG_GS, "K_lk057_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.K_ZIG_SP, "K_lk057_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.K_ZIG_DS, "K_lk057_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.K_ZIG_HS, "K_lk057_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.K_ZIG_PF, "K_lk057_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.T_SELVARIA_BA, "T_lk059_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_AS, "T_lk059_W_body_As"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_AT, "T_lk059_W_body_At"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_SU, "T_lk059_W_body_Su"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_GS, "T_lk059_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_SP, "T_lk059_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_DS, "T_lk059_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_HS, "T_lk059_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.T_SELVARIA_PF, "T_lk059_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.K_DAHAU_BA, "K_lk313_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_AS, "K_lk313_M_body_As"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_AT, "K_lk313_M_body_At"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_SU, "K_lk313_M_body_Su"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_GS, "K_lk313_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_SP, "K_lk313_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_DS, "K_lk313_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_HS, "K_lk313_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.K_DAHAU_PF, "K_lk313_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.K_LYDIA_BA, "K_lk703_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_AS, "K_lk703_W_body_As"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_AT, "K_lk703_W_body_At"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_SU, "K_lk703_W_body_Su"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_GS, "K_lk703_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_SP, "K_lk703_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_DS, "K_lk703_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_HS, "K_lk703_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.K_LYDIA_PF, "K_lk703_W_body_Pf"), 
			
			new UnityResourceBase((Int16)eType.T_HEAVYARMOR_BJ, "T_lk069_M_body_Bj"), 
			new UnityResourceBase((Int16)eType.H_DIRK_V2, "H_lk639_M_body_V2"), 
			new UnityResourceBase((Int16)eType.H_V2_V2, "H_lk640_M_body_V2"), 
			new UnityResourceBase((Int16)eType.N_IMCA_FIRE, "N_lk300_W_body_EX"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_BA, "M_lk552_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_AS, "M_lk552_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_AT, "M_lk552_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_SU, "M_lk552_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_GS, "M_lk552_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_SP, "M_lk552_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_DS, "M_lk552_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_HS, "M_lk552_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_RYUNA_PF, "M_lk552_W_body_Pf"),

			new UnityResourceBase((Int16)eType.M_LORETTA_BA, "M_lk553_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_AS, "M_lk553_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_AT, "M_lk553_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_SU, "M_lk553_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_GS, "M_lk553_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_SP, "M_lk553_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_DS, "M_lk553_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_HS, "M_lk553_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_LORETTA_PF, "M_lk553_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.M_MAYA_BA, "M_lk554_W_body_Ba"), 
			new UnityResourceBase((Int16)eType.M_MAYA_AS, "M_lk554_W_body_As"), 
			new UnityResourceBase((Int16)eType.M_MAYA_AT, "M_lk554_W_body_At"), 
			new UnityResourceBase((Int16)eType.M_MAYA_SU, "M_lk554_W_body_Su"), 
			new UnityResourceBase((Int16)eType.M_MAYA_GS, "M_lk554_W_body_Gs"), 
			new UnityResourceBase((Int16)eType.M_MAYA_SP, "M_lk554_W_body_Sp"), 
			new UnityResourceBase((Int16)eType.M_MAYA_DS, "M_lk554_W_body_Ds"), 
			new UnityResourceBase((Int16)eType.M_MAYA_HS, "M_lk554_W_body_Hs"), 
			new UnityResourceBase((Int16)eType.M_MAYA_PF, "M_lk554_W_body_Pf"), 

			new UnityResourceBase((Int16)eType.H_BALDREN_BA, "H_lk636_M_body_Ba"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_AS, "H_lk636_M_body_As"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_AT, "H_lk636_M_body_At"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_SU, "H_lk636_M_body_Su"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_GS, "H_lk636_M_body_Gs"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_SP, "H_lk636_M_body_Sp"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_DS, "H_lk636_M_body_Ds"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_HS, "H_lk636_M_body_Hs"), 
			new UnityResourceBase((Int16)eType.H_BALDREN_PF, "H_lk636_M_body_Pf"), 

			new UnityResourceBase((Int16)eType.R_JULIANA_EX1, "R_lk642_W_body_EX"), 
			new UnityResourceBase((Int16)eType.R_JULIANA_EX2, "R_lk643_W_body_EX"), 

			new UnityResourceBase((Int16)eType.H_LEON_V2, "H_lk644_M_body_V2"), 

			new UnityResourceBase((Int16)eType.R_ALIASSE_VAL, "R_lk645_W_body_Val"), 

			new UnityResourceBase((Int16)eType.H_MAN_C2_BA, "H_lk000_b_body_Ba"),
			new UnityResourceBase((Int16)eType.H_MAN_C2_AS, "H_lk000_b_body_As"),
			new UnityResourceBase((Int16)eType.H_MAN_C2_AT, "H_lk000_b_body_At"),
			new UnityResourceBase((Int16)eType.H_MAN_C2_SU, "H_lk000_b_body_Su"),
			new UnityResourceBase((Int16)eType.H_MAN_C2_SP, "H_lk000_b_body_Sp"),
			new UnityResourceBase((Int16)eType.H_MAN_C2_HS, "H_lk000_b_body_Hs")
		};
		/// <summary>
		/// Returns the table entry for a model id by its position in resources. Callers pass an
		/// eType value cast to Int16, so an alias such as LK302_M_NORMAL_ATT returns the same entry
		/// as A_GALLIAN_SOL_BA, index 216.
		/// </summary>
		public override UnityResourceBase Data(Int16 id)
		{
			// This is plain array indexing with no range check of its own. An id below 0, or at or
			// above TYPE_NUM (760), throws IndexOutOfRangeException. The returned object is the
			// element held in the array, not a new one, so every call with the same id on one
			// instance returns the same object.
			return resources[id];
		}
	};
}
