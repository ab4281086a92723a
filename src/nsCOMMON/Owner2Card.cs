/*
 * Holds one owned card as a flat int array indexed by the named constants, plus id, experience and
 * flag fields. SetParamUpdate2 looks up the master card through CARD_NO2 and its master unit,
 * copies their values into the identity and stat slots, then scales the eight stats from HP to
 * RECOVER. The scaling applies, in order, level growth, branch rank, an optional single-stat
 * factor, an overall power factor and an event bonus. CARD_NO2, CARD_LEVEL and BRANCH_RANK must be
 * set before that call, because every derived value comes from them. Cost, total, deck value and
 * hash then read the computed slots.
 */
namespace nsCommon{
	public class Owner2Card {
		/// <summary>
		/// Sized PARAM_ITEM_NUM (36). Slots 15 to 22 hold the eight stats and slots 23 to 30 hold
		/// their growth values in the same order, which SetParamUpdate2 relies on when it pairs HP
		/// + i with GROW_HP + i.
		/// </summary>
		public int[]			m_Param;
		public long				m_Id;
		public int				m_Exp;
		public int				m_CardTime;
		public int				m_EventParamPointPer;
		public bool				m_RockFlg;
		public bool				m_EventParamFlg;

		public const int	CARD_NO2			=  0;
		public const int	CARD_LEVEL			=  1;
		public const int	ORDER_ID			=  2;
		public const int	ORDER_LEVEL			=  3;
		public const int	POTENTIAL_ID		=  4;
		public const int	POTENTIAL_LEVEL		=  5;
		public const int	ASSIST_ID			=  6;
		public const int	ASSIST_LEVEL		=  7;
		public const int	FRIEND_A			=  8;
		public const int	FRIEND_B			=  9;
		public const int	FRIEND_C			= 10;
		public const int	BRANCH_RANK			= 11;
		public const int	LIMIT_BREAK			= 12;
		public const int	CONDITION			= 13;
		public const int	PARAM_ITEM_DB_NUM	= 14;

		/// <summary>
		/// UNIT_NO shares slot 14 with PARAM_ITEM_DB_NUM, so the constructor's -1 there is also the
		/// initial UNIT_NO.
		/// </summary>
		public const int	UNIT_NO			= 14;
		public const int	HP				= 15;
		public const int	AP				= 16;
		public const int	SEARCH			= 17;
		public const int	ATTACK			= 18;
		public const int	HIT				= 19;
		public const int	DEFENSE			= 20;
		public const int	AVOID			= 21;
		public const int	RECOVER			= 22;
		public const int	GROW_HP			= 23;
		public const int	GROW_AP			= 24;
		public const int	GROW_SEARCH		= 25;
		public const int	GROW_ATTACK		= 26;
		public const int	GROW_HIT		= 27;
		public const int	GROW_DEFENSE	= 28;
		public const int	GROW_AVOID		= 29;
		public const int	GROW_RECOVER	= 30;
		public const int	WEAPON			= 31;
		public const int	CHARA_NO		= 32;
		public const int	ARM				= 33;
		public const int	RARE			= 34;
		public const int	COST			= 35;
		public const int	PARAM_ITEM_NUM  = 36;

		public Owner2Card() {
			m_Param					= new int[PARAM_ITEM_NUM];
			m_Param[CARD_NO2]		= -1;
			m_Param[PARAM_ITEM_DB_NUM]		= -1;

			m_Id					= -1;
			m_EventParamPointPer	= 0;
			m_RockFlg				= false;
			m_EventParamFlg			= false;
		}

		/*!
		 @retval true / false
		 */
		public bool IsItemCard() {
			// Reads the master card's LIMIT_BREAK slot, not this card's own. Any value of -1 or
			// below counts as an item card, and the two methods below tell -1 apart from -2.
			Param2Card	card = GetMasterCard();
			if(card.GetParam(LIMIT_BREAK) <= -1) return true;
			return false;
		}
		public bool IsNumberItemCard() {
			Param2Card	card = GetMasterCard();
			if(card.GetParam(LIMIT_BREAK) == -1) return true;
			return false;
		}
		public bool IsPointItemCard() {
			Param2Card	card = GetMasterCard();
			if(card.GetParam(LIMIT_BREAK) == -2) return true;
			return false;
		}

		public int[] GetParamAdr() {
			return m_Param;
		}

		/// <summary>
		/// For CHARA_NO only, a master card whose CONDITION is above 0 makes the result come from
		/// the evolution lookup with this card's BRANCH_RANK instead of the stored slot. Any other
		/// index returns the raw slot, and an index outside 0 to 35 throws.
		/// </summary>
		public int GetParam(int type) {
			if( type == CHARA_NO ) {
				int condition = this.GetMasterCard().GetParam( CONDITION ) ;
				if( condition > 0 ) {
					return ComCharaIdList.ComCharaTexEvoGetCharaId( condition , m_Param[BRANCH_RANK] ) ;
				}
			}
			return m_Param[type];
		}

		public void SetParam(int type, int param) {
			m_Param[type] = param;
		}

		/// <summary>
		/// With def true the stored COST is returned as is, which may be -1 after SetParamUpdate2.
		/// Otherwise a positive table entry for this rank and rarity is subtracted, with a floor of
		/// 1: cost 10 with entry 3 gives 7, entry 12 gives 1, and entry 0 leaves 10.
		/// </summary>
		public int GetCost(bool def) {
			int	level, rank, rare;

			int	cost  = m_Param[COST];
			if(def) {
				return cost;
			}
			level = this.GetParam(CARD_LEVEL);
			rank = this.GetParam(BRANCH_RANK);
			rare = this.GetParam(RARE);
			if(Param2Data.m_RankCostTbl[rank, rare] > 0) {
				if(cost > Param2Data.m_RankCostTbl[rank, rare]) {
					cost -= Param2Data.m_RankCostTbl[rank, rare];
				}
				else {
					cost = 1;
				}
			}
			return cost;
		}

		public long GetId() {
			return m_Id;
		}

		public int GetExp() {
			return m_Exp;
		}

		public int GetEventParamPointPer() {
			return m_EventParamPointPer;
		}
	
		public void SetEventParamPointPer(int per) {
			m_EventParamPointPer = per;
		}
	
		public bool GetRockFlg() {
			return m_RockFlg;
		}

		public bool GetEventParamFlg() {
			return m_EventParamFlg;
		}

		public void SetClear() {
			int		cnt;
			for(cnt = 0; cnt < PARAM_ITEM_NUM; cnt++) {
				m_Param[cnt]			= 0;
			}
		}

		/// <summary>
		/// Copies through GetParam, so the CHARA_NO slot receives the source's evolution-derived id
		/// rather than its stored value.
		/// </summary>
		public void CopyParam(Owner2Card param) {
			int		cnt;
			for(cnt = 0; cnt < PARAM_ITEM_NUM; cnt++) {
				m_Param[cnt] = param.GetParam(cnt);
			}
		}

		public int GetCharaId() {
			return ComCharaIdList.ComCharaIdListGetCharaId(this.GetParam(CHARA_NO));
		}

		public Param2Card GetMasterCard() {
			return Param2Common.Param2CommonGetParamCard(m_Param[CARD_NO2]);
		}
	
		public Param2Unit GetMasterUnit() {
			return Param2Common.Param2CommonGetParamUnit(m_Param[UNIT_NO]);
		}
	
		/*
		   @retval true / false
	    */
		public bool ChkCharaTexEvo() {
			Param2Card	card = GetMasterCard();
			if( card.GetParam( CONDITION ) > 0 ) return true ;
			return false;
		}

		/*
		   @retval true / false
	   */
		public bool ChkLimitBreak() {
			// Reads this card's own LIMIT_BREAK slot, unlike the item checks above.
			if( m_Param[LIMIT_BREAK] >= 1 ) return true;
			return false;
		}

		/*!
		 *  @param	pow_per					100 = x1
		 *  @param	sub_param				-1 = none
		 *  @param	sub_per
		 *  @param	event_flg
		 */
		public void SetParamUpdate2(int pow_per, int sub_param, int sub_per, bool event_flg)
		{
			int			i;
			int			inc;
			int			disp_level;
			int			n_disp_level;
			// Working copy of HP through RECOVER, indexed 0 to 7. sub_param uses the same
			// indexing.
			int[]		tmp_param = new int[8];

			Param2Card		card = Param2Common.Param2CommonGetParamCard(m_Param[CARD_NO2]) ;
			Param2Unit		m   = Param2Common.Param2CommonGetParamUnit(card.GetParam(1));
			m_EventParamFlg = false;

			// Overwrites the base stats on every call, so repeated calls do not stack earlier
			// scaling.
			m_Param[UNIT_NO]			= card.GetParam(1);
			m_Param[CHARA_NO] = card.GetParam(2);
			m_Param[ORDER_ID]			= card.GetParam(3);
			m_Param[POTENTIAL_ID]		= card.GetParam(5);
			m_Param[HP]				= m.GetParam(3);
			m_Param[AP]				= m.GetParam(4);
			m_Param[SEARCH]			= m.GetParam(5);
			m_Param[ATTACK]			= m.GetParam(6);
			m_Param[HIT]			= m.GetParam(7);
			m_Param[DEFENSE]		= m.GetParam(8);
			m_Param[AVOID]			= m.GetParam(9);
			m_Param[RECOVER]		= m.GetParam(10);
			m_Param[GROW_HP]		= m.GetParam(11);
			m_Param[GROW_AP]		= m.GetParam(12);
			m_Param[GROW_SEARCH]	= m.GetParam(13);
			m_Param[GROW_ATTACK]	= m.GetParam(14);
			m_Param[GROW_HIT]		= m.GetParam(15);
			m_Param[GROW_DEFENSE]	= m.GetParam(16);
			m_Param[GROW_AVOID]		= m.GetParam(17);
			m_Param[GROW_RECOVER]	= m.GetParam(18);
			m_Param[WEAPON]			= m.GetParam(19);
			m_Param[ARM]			= m.GetParam(0);
			m_Param[RARE]			= m.GetParam(1);
			m_Param[COST]			= m.GetParam(2);

			// A master cost of 255 or more is stored as -1.
			if(m_Param[COST] >= 255) {
				m_Param[COST] = -1;
			}

			for(i = 0; i < 8; i++) {
				tmp_param[i] = m_Param[HP + i];
			}
			disp_level		= GetParam(CARD_LEVEL);
			n_disp_level	= GetParam(BRANCH_RANK);

			if(disp_level > 0) {
				for(i = 0; i < 8; i++) {
					inc = Param2Common.Param2CommonGetLevelParam(m_Param[GROW_HP + i], disp_level);
					// inc is per mille: base 1000 with inc 50 becomes 1000 + 1000 * 50 / 1000 =
					// 1050, and integer division truncates.
					tmp_param[i] += tmp_param[i] * inc / 1000;
				}
			}

			if(n_disp_level >= 1) {
				for(i = 0; i < 8; i++) {
					// Applied on top of the level-scaled values, so the level and rank increases
					// compound rather than add.
					inc = Param2Common.Param2CommonGetClassParam(m_Param[GROW_HP + i], 
					n_disp_level, m_Param[RARE]);
					tmp_param[i] += tmp_param[i] * inc / 1000; 
				}
			}

			if(sub_param >= 0) {
				// sub_per is a percentage of the current value: 120 adds 20 percent and 80 removes
				// 20 percent.
				tmp_param[sub_param] += tmp_param[sub_param] * (sub_per - 100) / 100;
			}
			
			// Only a factor above 100 applies, so values at or below 100 never shrink the stats.
			if(pow_per > 100) {
				for(i = 0; i < 8; i++) {
					tmp_param[i] = tmp_param[i] * pow_per / 100;
				}
			}

			for(i = 0; i < 8; i++) {
				m_Param[HP + i] = tmp_param[i];
			}

			if(event_flg) {
				if(Param2Common.Param2CommonGetEventCardUpDataType() != 0) {
					inc = Param2Common.Param2CommonGetEventCardUpTbl(0, (int)m_Param[CARD_NO2]);
					if(m_EventParamPointPer > 0) {
						if(inc <= 0) {
							inc = 100;
						}
						// A table value of 0 with m_EventParamPointPer 30 becomes 100 + 30 = 130,
						// which multiplies each stat by 1.3 and sets m_EventParamFlg.
						inc += m_EventParamPointPer;
					}
					if(inc > 100) {
						for(i = 0; i < 8; i++) {
							m_Param[HP + i] = m_Param[HP + i] * inc / 100;
						}
						m_EventParamFlg = true;
					}
				}
			}
		}
	
		public void SetParamUpdate2() {
			SetParamUpdate2(100, -1, 0, false);
		}

		/*!
		    @param event_flg
		 */
		public void SetParamUpdate2(bool event_flg) {
			SetParamUpdate2(100, -1, 0, event_flg);
		}

		public int GetTotalPower() {
			int		ret;
			int		cnt;
			ret  = 0;
			for(cnt = HP; cnt <= RECOVER; cnt++) {
				ret += m_Param[cnt];
			}
			return ret;
		}

		public int GetDeckParam(int deck_pos) {
			int		i;
			int		ret;

			// Positions 5 to 12 select one stat in HP to RECOVER order. Any other position returns
			// the same sum as GetTotalPower.
			switch(deck_pos) {
			case 5:
				return m_Param[HP];
			case 6:
				return m_Param[AP];
			case 7:
				return m_Param[SEARCH];
			case 8:
				return m_Param[ATTACK];
			case 9:
				return m_Param[HIT];
			case 10:
				return m_Param[DEFENSE];
			case 11:
				return m_Param[AVOID];
			case 12:
				return m_Param[RECOVER];
			default:
				ret  = 0;
				for(i = HP; i <= RECOVER; i++) {
					ret += m_Param[i];
				}
				return ret;
			}
		}

		public string GetDataHash() {
			uint		key, wk, i;
			uint[]      	wkary = new uint[6];
			char[]      	c = new char[6];
			// The first term indexes the master card's own array with CARD_NO2, and the sum wraps
			// in uint arithmetic.
			key = (uint)((uint)GetMasterCard().Param2CardGetParamAdr()[CARD_NO2] * 3 + (uint)GetParam(CHARA_NO) * 10303 + 3813499);
			for (i = 0; i < 6; i++) {
				wkary[i] = key % 36;
				// Each digit is taken mod 36 but the key is divided by 7, so successive digits
				// overlap.
				key = key / 7;
			}
			c[0] = (char)(97 + wkary[0] % 26);
			c[5] = (char)(97 + wkary[5] % 26);
			// The first and last characters are always lowercase letters. The middle four map
			// values 0 to 9 to digits and 10 to 35 to the letters a to z.
			for (i = 1; i < 5; i++) {
				if (wkary[i] < 10) {
					wk = wkary[i] + 48;
				}
				else {
					wk = (wkary[i]-10)+97;
				}
				c[i] = (char)wk;
			}
			return new string(c);
		}

		/// <summary>
		/// パラメータ番号の別名: CARD_ID is the character slot that the card display reads.
		/// </summary>
		public enum eOWN2_CARD_PARAM {
			CARD_ID = CHARA_NO,
		}
	};
};
