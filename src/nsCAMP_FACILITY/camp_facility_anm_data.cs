/*
 * Maps CAMP_FACILITY animation IDs to their names: each enum value, cast from short to int,
 * indexes AnmList. The list holds one background entry, then three consecutive variants for each
 * of 23 facility codes, then four menu entries, 74 names in all. Because the link is purely
 * positional, the enum and the array must always be edited together and in the same order.
 */
namespace nsCAMP_FACILITY
{
	/// <summary>
	/// CAMP_FACILITY Ui ANM 定義.
	/// </summary>
	public static class camp_facility_anm_data
	{
		/// <summary>
		/// CAMP_FACILITY ANM IDデータ.
		/// </summary>
		public enum eCAMP_FACILITY_ANM_DATA : short
		{
			/// <summary>
			/// ID 0 stands alone before the facility block, which is why every facility ID below is
			/// offset by one.
			/// </summary>
			ANM_ID_CMP_FC_BG				=	0	,		///< 	
			/// <summary>
			/// Each facility takes three consecutive values: plain, 2 and 3. So the plain entry of
			/// facility k, counting from 0, is 1 + 3k, and its 2 and 3 variants follow at 2 + 3k
			/// and 3 + 3k.
			/// </summary>
			ANM_ID_CMP_FC_FCT_AP			=	1	,		///< 	
			ANM_ID_CMP_FC_FCT_AP2			=	2	,		///< 	
			ANM_ID_CMP_FC_FCT_AP3			=	3	,		///< 	
			/// <summary>
			/// This is an example of that rule: ATK is facility 1, giving 4, 5 and 6.
			/// </summary>
			ANM_ID_CMP_FC_FCT_ATK			=	4	,		///< 	
			ANM_ID_CMP_FC_FCT_ATK2			=	5	,		///< 	
			ANM_ID_CMP_FC_FCT_ATK3			=	6	,		///< 	
			ANM_ID_CMP_FC_FCT_AVO			=	7	,		///< 	
			ANM_ID_CMP_FC_FCT_AVO2			=	8	,		///< 	
			ANM_ID_CMP_FC_FCT_AVO3			=	9	,		///< 	
			ANM_ID_CMP_FC_FCT_BLT			=	10	,		///< 	
			ANM_ID_CMP_FC_FCT_BLT2			=	11	,		///< 	
			ANM_ID_CMP_FC_FCT_BLT3			=	12	,		///< 	
			ANM_ID_CMP_FC_FCT_CNTN			=	13	,		///< 	
			ANM_ID_CMP_FC_FCT_CNTN2			=	14	,		///< 	
			ANM_ID_CMP_FC_FCT_CNTN3			=	15	,		///< 	
			ANM_ID_CMP_FC_FCT_CNTR			=	16	,		///< 	
			ANM_ID_CMP_FC_FCT_CNTR2			=	17	,		///< 	
			ANM_ID_CMP_FC_FCT_CNTR3			=	18	,		///< 	
			ANM_ID_CMP_FC_FCT_COM			=	19	,		///< 	
			ANM_ID_CMP_FC_FCT_COM2			=	20	,		///< 	
			ANM_ID_CMP_FC_FCT_COM3			=	21	,		///< 	
			ANM_ID_CMP_FC_FCT_DEF			=	22	,		///< 	
			ANM_ID_CMP_FC_FCT_DEF2			=	23	,		///< 	
			ANM_ID_CMP_FC_FCT_DEF3			=	24	,		///< 	
			/// <summary>
			/// FUEL is facility 8, so 1 + 3 × 8 = 25, which makes FUEL3 equal to 27.
			/// </summary>
			ANM_ID_CMP_FC_FCT_FUEL			=	25	,		///< 	
			ANM_ID_CMP_FC_FCT_FUEL2			=	26	,		///< 	
			ANM_ID_CMP_FC_FCT_FUEL3			=	27	,		///< 	
			ANM_ID_CMP_FC_FCT_HIT			=	28	,		///< 	
			ANM_ID_CMP_FC_FCT_HIT2			=	29	,		///< 	
			ANM_ID_CMP_FC_FCT_HIT3			=	30	,		///< 	
			ANM_ID_CMP_FC_FCT_HOME			=	31	,		///< 	
			ANM_ID_CMP_FC_FCT_HOME2			=	32	,		///< 	
			ANM_ID_CMP_FC_FCT_HOME3			=	33	,		///< 	
			/// <summary>
			/// HP, HP2 and HP3 at 34 to 36 follow the same spacing; the length of a code has no
			/// effect on the numbering.
			/// </summary>
			ANM_ID_CMP_FC_FCT_HP			=	34	,		///< 	
			ANM_ID_CMP_FC_FCT_HP2			=	35	,		///< 	
			ANM_ID_CMP_FC_FCT_HP3			=	36	,		///< 	
			ANM_ID_CMP_FC_FCT_LEAD			=	37	,		///< 	
			ANM_ID_CMP_FC_FCT_LEAD2			=	38	,		///< 	
			ANM_ID_CMP_FC_FCT_LEAD3			=	39	,		///< 	
			/// <summary>
			/// The codes are sorted alphabetically, from AP and ATK through WRHS. Adding a facility
			/// in the middle shifts every later value by three, and the change must be mirrored in
			/// AnmList.
			/// </summary>
			ANM_ID_CMP_FC_FCT_PTN			=	40	,		///< 	
			ANM_ID_CMP_FC_FCT_PTN2			=	41	,		///< 	
			ANM_ID_CMP_FC_FCT_PTN3			=	42	,		///< 	
			ANM_ID_CMP_FC_FCT_QUE			=	43	,		///< 	
			ANM_ID_CMP_FC_FCT_QUE2			=	44	,		///< 	
			ANM_ID_CMP_FC_FCT_QUE3			=	45	,		///< 	
			/// <summary>
			/// SHOP at 46 comes before SHOT at 49 only because the strings sort P before T.
			/// </summary>
			ANM_ID_CMP_FC_FCT_SHOP			=	46	,		///< 	
			ANM_ID_CMP_FC_FCT_SHOP2			=	47	,		///< 	
			ANM_ID_CMP_FC_FCT_SHOP3			=	48	,		///< 	
			ANM_ID_CMP_FC_FCT_SHOT			=	49	,		///< 	
			ANM_ID_CMP_FC_FCT_SHOT2			=	50	,		///< 	
			ANM_ID_CMP_FC_FCT_SHOT3			=	51	,		///< 	
			ANM_ID_CMP_FC_FCT_SRCH			=	52	,		///< 	
			ANM_ID_CMP_FC_FCT_SRCH2			=	53	,		///< 	
			ANM_ID_CMP_FC_FCT_SRCH3			=	54	,		///< 	
			/// <summary>
			/// The strings cmp_fc_fct_arn and cmp_fc_fct_arn2 are not in this block. They are in
			/// the nsARENA list at its IDs 4 and 5, so look for them there.
			/// </summary>
			ANM_ID_CMP_FC_FCT_SYN			=	55	,		///< 	
			ANM_ID_CMP_FC_FCT_SYN2			=	56	,		///< 	
			ANM_ID_CMP_FC_FCT_SYN3			=	57	,		///< 	
			ANM_ID_CMP_FC_FCT_TMN			=	58	,		///< 	
			ANM_ID_CMP_FC_FCT_TMN2			=	59	,		///< 	
			ANM_ID_CMP_FC_FCT_TMN3			=	60	,		///< 	
			ANM_ID_CMP_FC_FCT_TP			=	61	,		///< 	
			ANM_ID_CMP_FC_FCT_TP2			=	62	,		///< 	
			ANM_ID_CMP_FC_FCT_TP3			=	63	,		///< 	
			ANM_ID_CMP_FC_FCT_WPN			=	64	,		///< 	
			ANM_ID_CMP_FC_FCT_WPN2			=	65	,		///< 	
			ANM_ID_CMP_FC_FCT_WPN3			=	66	,		///< 	
			/// <summary>
			/// WRHS is the last of the 23 facilities: 1 + 3 × 22 = 67, and WRHS3 at 69 closes the
			/// block.
			/// </summary>
			ANM_ID_CMP_FC_FCT_WRHS			=	67	,		///< 	
			ANM_ID_CMP_FC_FCT_WRHS2			=	68	,		///< 	
			ANM_ID_CMP_FC_FCT_WRHS3			=	69	,		///< 	
			/// <summary>
			/// The menu entries continue the plain sequence at 70, right after the last facility
			/// variant.
			/// </summary>
			ANM_ID_CMP_FC_MENU				=	70	,		///< 	
			/// <summary>
			/// Its string is cmp_fc_menuBtn, with a capital B, so the name cannot be produced by
			/// lowercasing the identifier; take it from AnmList.
			/// </summary>
			ANM_ID_CMP_FC_MENUBTN			=	71	,		///< 	
			ANM_ID_CMP_FC_NAME				=	72	,		///< 	
			ANM_ID_CMP_FC_SELECT			=	73	,		///< 	
			/// <summary>
			/// Implicitly 74: one background entry, 69 facility entries and 4 menu entries. This
			/// matches AnmList.Length and works as the exclusive upper bound for IDs.
			/// </summary>
			ANM_ID_TERMINAL
		};
		
		/// <summary>
		/// CAMP_FACILITY ANMデータリスト.
		/// </summary>
		public static string[] AnmList = 
		{
			"cmp_fc_bg"						,			///< 	CMP_FC_BG
			"cmp_fc_fct_ap"					,			///< 	CMP_FC_FCT_AP
			"cmp_fc_fct_ap2"				,			///< 	CMP_FC_FCT_AP2
			"cmp_fc_fct_ap3"				,			///< 	CMP_FC_FCT_AP3
			"cmp_fc_fct_atk"				,			///< 	CMP_FC_FCT_ATK
			"cmp_fc_fct_atk2"				,			///< 	CMP_FC_FCT_ATK2
			"cmp_fc_fct_atk3"				,			///< 	CMP_FC_FCT_ATK3
			"cmp_fc_fct_avo"				,			///< 	CMP_FC_FCT_AVO
			"cmp_fc_fct_avo2"				,			///< 	CMP_FC_FCT_AVO2
			"cmp_fc_fct_avo3"				,			///< 	CMP_FC_FCT_AVO3
			"cmp_fc_fct_blt"				,			///< 	CMP_FC_FCT_BLT
			"cmp_fc_fct_blt2"				,			///< 	CMP_FC_FCT_BLT2
			"cmp_fc_fct_blt3"				,			///< 	CMP_FC_FCT_BLT3
			"cmp_fc_fct_cntn"				,			///< 	CMP_FC_FCT_CNTN
			"cmp_fc_fct_cntn2"				,			///< 	CMP_FC_FCT_CNTN2
			"cmp_fc_fct_cntn3"				,			///< 	CMP_FC_FCT_CNTN3
			"cmp_fc_fct_cntr"				,			///< 	CMP_FC_FCT_CNTR
			"cmp_fc_fct_cntr2"				,			///< 	CMP_FC_FCT_CNTR2
			"cmp_fc_fct_cntr3"				,			///< 	CMP_FC_FCT_CNTR3
			"cmp_fc_fct_com" 				,			///< 	CMP_FC_FCT_COM 
			"cmp_fc_fct_com2"				,			///< 	CMP_FC_FCT_COM2
			"cmp_fc_fct_com3"				,			///< 	CMP_FC_FCT_COM3
			"cmp_fc_fct_def" 				,			///< 	CMP_FC_FCT_DEF 
			"cmp_fc_fct_def2"				,			///< 	CMP_FC_FCT_DEF2
			"cmp_fc_fct_def3"				,			///< 	CMP_FC_FCT_DEF3
			"cmp_fc_fct_fuel"				,			///< 	CMP_FC_FCT_FUEL
			"cmp_fc_fct_fuel2"				,			///< 	CMP_FC_FCT_FUEL2
			"cmp_fc_fct_fuel3"				,			///< 	CMP_FC_FCT_FUEL3
			"cmp_fc_fct_hit" 				,			///< 	CMP_FC_FCT_HIT 
			"cmp_fc_fct_hit2"				,			///< 	CMP_FC_FCT_HIT2
			"cmp_fc_fct_hit3"				,			///< 	CMP_FC_FCT_HIT3
			"cmp_fc_fct_home"				,			///< 	CMP_FC_FCT_HOME
			"cmp_fc_fct_home2"				,			///< 	CMP_FC_FCT_HOME2
			"cmp_fc_fct_home3"				,			///< 	CMP_FC_FCT_HOME3
			"cmp_fc_fct_hp"  				,			///< 	CMP_FC_FCT_HP  
			"cmp_fc_fct_hp2" 				,			///< 	CMP_FC_FCT_HP2 
			"cmp_fc_fct_hp3" 				,			///< 	CMP_FC_FCT_HP3 
			"cmp_fc_fct_lead"				,			///< 	CMP_FC_FCT_LEAD
			"cmp_fc_fct_lead2"				,			///< 	CMP_FC_FCT_LEAD2
			"cmp_fc_fct_lead3"				,			///< 	CMP_FC_FCT_LEAD3
			"cmp_fc_fct_ptn" 				,			///< 	CMP_FC_FCT_PTN 
			"cmp_fc_fct_ptn2"				,			///< 	CMP_FC_FCT_PTN2
			"cmp_fc_fct_ptn3"				,			///< 	CMP_FC_FCT_PTN3
			"cmp_fc_fct_que" 				,			///< 	CMP_FC_FCT_QUE 
			"cmp_fc_fct_que2"				,			///< 	CMP_FC_FCT_QUE2
			"cmp_fc_fct_que3"				,			///< 	CMP_FC_FCT_QUE3
			"cmp_fc_fct_shop"				,			///< 	CMP_FC_FCT_SHOP
			"cmp_fc_fct_shop2"				,			///< 	CMP_FC_FCT_SHOP2
			"cmp_fc_fct_shop3"				,			///< 	CMP_FC_FCT_SHOP3
			"cmp_fc_fct_shot"				,			///< 	CMP_FC_FCT_SHOT
			"cmp_fc_fct_shot2"				,			///< 	CMP_FC_FCT_SHOT2
			"cmp_fc_fct_shot3"				,			///< 	CMP_FC_FCT_SHOT3
			"cmp_fc_fct_srch"				,			///< 	CMP_FC_FCT_SRCH
			"cmp_fc_fct_srch2"				,			///< 	CMP_FC_FCT_SRCH2
			"cmp_fc_fct_srch3"				,			///< 	CMP_FC_FCT_SRCH3
			"cmp_fc_fct_syn"				,			///< 	CMP_FC_FCT_SYN
			"cmp_fc_fct_syn2"				,			///< 	CMP_FC_FCT_SYN2
			"cmp_fc_fct_syn3"				,			///< 	CMP_FC_FCT_SYN3
			"cmp_fc_fct_tmn"				,			///< 	CMP_FC_FCT_TMN
			"cmp_fc_fct_tmn2"				,			///< 	CMP_FC_FCT_TMN2
			"cmp_fc_fct_tmn3"				,			///< 	CMP_FC_FCT_TMN3
			"cmp_fc_fct_tp"  				,			///< 	CMP_FC_FCT_TP  
			"cmp_fc_fct_tp2" 				,			///< 	CMP_FC_FCT_TP2 
			"cmp_fc_fct_tp3" 				,			///< 	CMP_FC_FCT_TP3 
			"cmp_fc_fct_wpn" 				,			///< 	CMP_FC_FCT_WPN 
			"cmp_fc_fct_wpn2"				,			///< 	CMP_FC_FCT_WPN2
			"cmp_fc_fct_wpn3"				,			///< 	CMP_FC_FCT_WPN3
			"cmp_fc_fct_wrhs"				,			///< 	CMP_FC_FCT_WRHS
			"cmp_fc_fct_wrhs2"				,			///< 	CMP_FC_FCT_WRHS2
			"cmp_fc_fct_wrhs3"				,			///< 	CMP_FC_FCT_WRHS3
			"cmp_fc_menu" 					,			///< 	CMP_FC_MENU 
			"cmp_fc_menuBtn"				,			///< 	CMP_FC_MENUBTN
			"cmp_fc_name" 					,			///< 	CMP_FC_NAME 
			"cmp_fc_select"					,			///< 	CMP_FC_SELECT
		};
	}
}
