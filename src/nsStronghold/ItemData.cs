/*
 * Defines an item id set and a separate display id set for stronghold items, and turns a display
 * id into a small or big icon number. Callers pass display ids as plain ints, and both icon
 * lookups compare them against enItemViewID values, never against eItemId. The small lookup falls
 * back to a fixed icon for unknown ids. The big lookup logs a warning and returns -1 instead, so
 * only the big result can be negative. isItemId tells whether an int names a declared eItemId
 * member.
 */
namespace nsStronghold {
	/// <summary>
	/// Static and stateless, so every member can be called at any time without setup.
	/// </summary>
	public static class ItemData
	{
		/// <summary>
		/// アイテムID
		/// </summary>
		public enum eItemId {
			/// <summary>
			/// Zero is INVALID but is still a declared member, so isItemId(0) returns true.
			/// </summary>
			INVALID = 0, // 無効ID	

			/// <summary>
			/// Ids 1 to 20 form one contiguous block, 101 to 112 a second, and 201 stands alone.
			/// The gaps are not declared, so isItemId rejects values such as 21 or 113.
			/// </summary>
			AMMO_RECOVERY_S				= 1,				// 弾丸回復量増加(小)	
			AMMO_RECOVERY				= 2,				// 弾丸回復量増加		
			FUEL_RECOVERY_S				= 3,				// 燃料回復量増加(小)	
			FUEL_RECOVERY				= 4,				// 燃料回復量増加		
			AMMO_MAX_UP_3				= 5,				// 弾丸最大保持数増加(3日)
			AMMO_MAX_UP_7				= 6,				// 弾丸最大保持数増加(7日)
			AMMO_MAX_UP_30				= 7,				// 弾丸最大保持数増加(30日)
			FUEL_MAX_UP_3				= 8,				// 燃料最大保持数増加(3日)	
			/// <summary>
			/// BOSSTICKET_EVENT is 19 here but 20 in enItemViewID, and MOVE_STOCK is 20 here but 19
			/// there. An item id passed unchanged as a view id therefore lands on the other item
			/// for these two.
			/// </summary>
			FUEL_MAX_UP_7				= 9,				// 燃料最大保持数増加(7日)
			FUEL_MAX_UP_30				= 10,				// 燃料最大保持数増加(30日)
			BUILD_MAX_UP				= 11,				// 建造数増加	
			BUILD_COMPLETE				= 12,				// 建造完了
			BUILD_15_MIN				= 13,				// 建造短縮15分	
			BUILD_30_MIN				= 14,				// 建造短縮30分	
			BUILD_3_HOUR				= 15,				// 建造短縮3時間
			BUILD_6_HOUR				= 16,				// 建造短縮6時間
			BUILD_12_HOUR 				= 17,				// 建造短縮12時間
			BOSSTICKET					= 18,				// ボスチケット
			BOSSTICKET_EVENT			= 19,				// ボスチケットイベント
			MOVE_STOCK					= 20,				// 資源一時保管拡張

			/// <summary>
			/// Each stored resource has three entries that differ only in day count, and both icon
			/// lookups give all three the same icon.
			/// </summary>
			FOOD_UP_3					= 101,				// 食料保管量拡張(3日)
			FOOD_UP_7					= 102,				// 食料保管量拡張(7日)
			FOOD_UP_30					= 103,				// 食料保管量拡張(30日)
			STEEL_UP_3					= 104,				// 鋼材保管量拡張(3日)
			STEEL_UP_7					= 105,				// 鋼材保管量拡張(7日)
			STEEL_UP_30					= 106,				// 鋼材保管量拡張(30日)
			RAGNITE_UP_3				= 107,				// ラグナイト保管量拡張(3日)
			RAGNITE_UP_7				= 108,				// ラグナイト保管量拡張(7日)
			RAGNITE_UP_30				= 109,				// ラグナイト保管量拡張(30日)
			MOVE_STOCK_3				= 110,				// 資源一時保管拡張(3日)
			MOVE_STOCK_7				= 111,				// 資源一時保管拡張(7日)
			MOVE_STOCK_30				= 112,				// 資源一時保管拡張(30日)
			CARD_MAX_UP					= 201,				// カード枠拡張
		}

		/// <summary>
		/// アイテムID(View表示用) ※１アイテムIDあたり、３種類(下位、中位、上位)アイコン表示を扱うため
		/// </summary>
		public enum enItemViewID {
            /// <summary>
            /// Values 1 to 18 and 101 to 201 match eItemId numerically. Each BEST variant sits at
            /// its base value plus 1000, so AMMO_RECOVERY_S 1 becomes AMMO_RECOVERY_S_BEST 1001 and
            /// BOSSTICKET 18 becomes BOSSTICKET_BEST 1018.
            /// </summary>
            INVALID						= 0,
            AMMO_RECOVERY_S				= 1,				// 弾丸回復量増加(小)	↓
            AMMO_RECOVERY				= 2,				// 弾丸回復量増加		↓
            FUEL_RECOVERY_S				= 3,				// 燃料回復量増加(小)	↓
            FUEL_RECOVERY				= 4,				// 燃料回復量増加		↓
            AMMO_MAX_UP_3				= 5,				// 弾丸最大保持数増加(3日)↓
            AMMO_MAX_UP_7				= 6,				// 弾丸最大保持数増加(7日)↓
            AMMO_MAX_UP_30				= 7,				// 弾丸最大保持数増加(30日)↓
            FUEL_MAX_UP_3				= 8,				// 燃料最大保持数増加(3日)	↓
            FUEL_MAX_UP_7				= 9,				// 燃料最大保持数増加(7日)	↓
            FUEL_MAX_UP_30				= 10,				// 燃料最大保持数増加(30日)	↓
            BUILD_MAX_UP				= 11,				// 建造数増加	↓
            BUILD_COMPLETE				= 12,				// 建造完了	↓
            BUILD_15_MIN				= 13,				// 建造短縮15分	↓
            BUILD_30_MIN				= 14,				// 建造短縮30分	↓
            BUILD_3_HOUR				= 15,				// 建造短縮3時間↓
            BUILD_6_HOUR				= 16,				// 建造短縮6時間↓
            BUILD_12_HOUR 				= 17,				// 建造短縮12時間↓
            BOSSTICKET					= 18,				// ボスチケット↓
            /// <summary>
            /// Here MOVE_STOCK takes 19 and BOSSTICKET_EVENT takes 20, the reverse of eItemId, so
            /// the two enums agree only up to 18 in the low block.
            /// </summary>
            MOVE_STOCK					= 19,				// 資源一時保管拡張

			BOSSTICKET_EVENT			= 20,				// エンドレスチケット(位置を少し離して定義する)

			FOOD_UP_3					= 101,				// 食料保管量拡張(3日)	↓
            FOOD_UP_7					= 102,				// 食料保管量拡張(7日)	↓
            FOOD_UP_30					= 103,				// 食料保管量拡張(30日)	↓
            STEEL_UP_3					= 104,				// 鋼材保管量拡張(3日)	↓
            STEEL_UP_7					= 105,				// 鋼材保管量拡張(7日)	↓
            STEEL_UP_30					= 106,				// 鋼材保管量拡張(30日)	↓
            RAGNITE_UP_3				= 107,				// ラグナイト保管量拡張(3日)	↓
            RAGNITE_UP_7				= 108,				// ラグナイト保管量拡張(7日)	↓
            RAGNITE_UP_30				= 109,				// ラグナイト保管量拡張(30日)	↓
			MOVE_STOCK_3				= 110,				// 資源一時保管拡張(3日)
			MOVE_STOCK_7				= 111,				// 資源一時保管拡張(7日)
			MOVE_STOCK_30				= 112,				// 資源一時保管拡張(30日)

			CARD_MAX_UP					= 201,				// カード枠拡張↓
																
            /// <summary>
            /// BEST entries are declared only for 1001 to 1010 and 1018. The build, storage,
            /// move-stock and card items have no BEST value, so neither lookup has a BEST icon for
            /// them.
            /// </summary>
            AMMO_RECOVERY_S_BEST		= 1001,				// 弾丸回復量増加(小)	ベスト	↓
            AMMO_RECOVERY_BEST			= 1002,				// 弾丸回復量増加		ベスト	↓
			FUEL_RECOVERY_S_BEST		= 1003,				// 燃料回復量増加(小)	ベスト	↓
            FUEL_RECOVERY_BEST			= 1004,				// 燃料回復量増加		ベスト	↓
            AMMO_MAX_UP_3_BEST			= 1005,				// 弾丸最大保持数増加(3日)ベスト↓
            AMMO_MAX_UP_7_BEST			= 1006,				// 弾丸最大保持数増加(7日)ベスト↓
            AMMO_MAX_UP_30_BEST			= 1007,				// 弾丸最大保持数増加(30日)ベスト↓
            FUEL_MAX_UP_3_BEST			= 1008,				// 燃料最大保持数増加(3日)	ベスト	↓
            FUEL_MAX_UP_7_BEST			= 1009,				// 燃料最大保持数増加(7日)	ベスト	↓
            FUEL_MAX_UP_30_BEST			= 1010,				// 燃料最大保持数増加(30日)	ベスト	↓

			BOSSTICKET_BEST				= 1018,				// ボスチケット	ベスト	↓
		}

		/// <summary>
		/// アイテムView用:スモールアイコン取得
		/// </summary>
		/// <param name="_viewId">アイテムView</param>
		public static int GetItemIconSmallFromViewId(int _viewId)
		{
			// Every case assigns iconId, and so does the default, which is why the local needs no
			// initial value.
			int iconId;

			// Cases are grouped by item family, and items that differ only in size or duration
			// share an icon. For example, AMMO_MAX_UP_3, _7 and _30 (view ids 5, 6, 7) all return
			// 4121.
			switch (_viewId)
			{
				case (int)enItemViewID.AMMO_RECOVERY:			//=============回復量増加系アイテム弾丸=============
					iconId = 4122;
					break;
				case (int)enItemViewID.AMMO_RECOVERY_S:
					iconId = 4122;
					break;
				case (int)enItemViewID.FUEL_RECOVERY:			//=============回復量増加系アイテム燃料=============
					iconId = 4116;
					break;
				case (int)enItemViewID.FUEL_RECOVERY_S:
					iconId = 4116;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_3:			//=============最大保持数増加系アイテム弾丸=============
					iconId = 4121;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_7:
					iconId = 4121;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_30:
					iconId = 4121;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_3:			//=============最大保持数増加系アイテム燃料=============
					iconId = 4117;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_7:
					iconId = 4117;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_30:
					iconId = 4117;
					break;
				case (int)enItemViewID.BUILD_MAX_UP:			//=============建造可能数増加=============
					iconId = 4118;
					break;
				case (int)enItemViewID.BUILD_COMPLETE:			//=============建造時間短縮=============		
					iconId = 4119;
					break;
				case (int)enItemViewID.BUILD_15_MIN:
					iconId = 4119;
					break;
				case (int)enItemViewID.BUILD_30_MIN:
					iconId = 4119;
					break;
				case (int)enItemViewID.BUILD_3_HOUR:
					iconId = 4119;
					break;
				case (int)enItemViewID.BUILD_6_HOUR:
					iconId = 4119;
					break;
				case (int)enItemViewID.BUILD_12_HOUR:
					iconId = 4119;
					break;
				case (int)enItemViewID.BOSSTICKET:				//=============ボスチケット=============
					iconId = 4133;
					break;
				// Matched against view value 20. An eItemId BOSSTICKET_EVENT passed unchanged is
				// 19, so it reaches the MOVE_STOCK case and returns 4140 rather than 4133.
				case (int)enItemViewID.BOSSTICKET_EVENT:		//=============エンドレスチケット=============
					iconId = 4133;
					break;
				case (int)enItemViewID.MOVE_STOCK:				//=============資源一時保管拡張=============
					iconId = 4140;
					break;

				// The timed move-stock variants return the same icon as plain MOVE_STOCK.
				case (int)enItemViewID.MOVE_STOCK_3:			//=============資源一時保管拡張(3,7,30日)=============
				case (int)enItemViewID.MOVE_STOCK_7:
				case (int)enItemViewID.MOVE_STOCK_30:
					iconId = 4140;
					break;

				case (int)enItemViewID.FOOD_UP_3:				//=============資源保管量拡張食料=============
				case (int)enItemViewID.FOOD_UP_7:
				case (int)enItemViewID.FOOD_UP_30:
					iconId = 4124;
					break;
				case (int)enItemViewID.STEEL_UP_3:				//=============資源保管量拡張鋼材=============
				case (int)enItemViewID.STEEL_UP_7:
				case (int)enItemViewID.STEEL_UP_30:
					iconId = 4125;
					break;
				case (int)enItemViewID.RAGNITE_UP_3:			//=============資源保管量拡張ラグナイト=============
				case (int)enItemViewID.RAGNITE_UP_7:
				case (int)enItemViewID.RAGNITE_UP_30:
					iconId = 4123;
					break;
				case (int)enItemViewID.CARD_MAX_UP:				//=============編成カード枠拡張（３種類同じ）=============
					iconId = 4126;
					break;

				//=============ベスト=============
				case (int)enItemViewID.AMMO_RECOVERY_BEST:		//=============回復量増加系アイテム弾丸=============
					// BEST ids get their own icons rather than reusing the base ones:
					// AMMO_RECOVERY 2 gives 4122, while AMMO_RECOVERY_BEST 1002 gives 4134.
					iconId = 4134;
					break;
				case (int)enItemViewID.AMMO_RECOVERY_S_BEST:
					iconId = 4134;
					break;
				case (int)enItemViewID.FUEL_RECOVERY_BEST:		//=============回復量増加系アイテム燃料=============
					iconId = 4138;
					break;
				case (int)enItemViewID.FUEL_RECOVERY_S_BEST:
					iconId = 4138;
					break;
				case (int)enItemViewID.BOSSTICKET_BEST:			//=============ボスチケット=============
					iconId = 4135;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_3_BEST:		//=============最大保持数増加系アイテム弾丸=============
					iconId = 4137;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_7_BEST:
					iconId = 4137;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_30_BEST:
					iconId = 4137;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_3_BEST:		//=============最大保持数増加系アイテム燃料=============
					iconId = 4136;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_7_BEST:
					iconId = 4136;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_30_BEST:
					iconId = 4136;
					break;

				// Any id not listed, including INVALID 0 or an undeclared value such as 500,
				// returns 4116, the same number FUEL_RECOVERY gets. An unmatched id therefore
				// still yields a usable icon here instead of an error value.
				default:
					iconId = 4116;
					break;
			}

			return iconId;
		}

		/// <summary>
		/// アイテムView用:ビッグアイコン取得
		/// </summary>
		/// <param name="_viewId">アイテムView</param>
		public static int GetItemIconBigFromViewId(int _viewId)
		{
			// The -1 starting value is what is returned when no case matches, so a negative result
			// marks an id this lookup does not know.
			int iconId = -1;

			// Uses the same families as the small lookup but a different icon set, and it folds
			// each family into one case list through fall-through labels. For example, all six
			// build-time items from 12 to 17 return 4149.
			switch (_viewId)
			{
				case (int)enItemViewID.AMMO_RECOVERY:			//=============回復量増加系アイテム弾丸=============
				case (int)enItemViewID.AMMO_RECOVERY_S:
					iconId = 4142;
					break;
				case (int)enItemViewID.FUEL_RECOVERY:			//=============回復量増加系アイテム燃料=============
				case (int)enItemViewID.FUEL_RECOVERY_S:
					iconId = 4141;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_3:			//=============最大保持数増加系アイテム弾丸=============
				case (int)enItemViewID.AMMO_MAX_UP_7:
				case (int)enItemViewID.AMMO_MAX_UP_30:
					iconId = 4147;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_3:			//=============最大保持数増加系アイテム燃料=============
				case (int)enItemViewID.FUEL_MAX_UP_7:
				case (int)enItemViewID.FUEL_MAX_UP_30:
					iconId = 4146;
					break;
				case (int)enItemViewID.BUILD_MAX_UP:			//=============建造可能数増加=============
					iconId = 4148;
					break;
				case (int)enItemViewID.BUILD_COMPLETE:			//=============建造時間短縮=============		
				case (int)enItemViewID.BUILD_15_MIN:
				case (int)enItemViewID.BUILD_30_MIN:
				case (int)enItemViewID.BUILD_3_HOUR:
				case (int)enItemViewID.BUILD_6_HOUR:
				case (int)enItemViewID.BUILD_12_HOUR:
					iconId = 4149;
					break;
				case (int)enItemViewID.BOSSTICKET:				//=============ボスチケット=============
					iconId = 4154;
					break;
				// The event ticket shares the boss ticket's big icon, just as it shares its small
				// one.
				case (int)enItemViewID.BOSSTICKET_EVENT:		//=============エンドレスチケット=============
					iconId = 4154;
					break;
				// MOVE_STOCK and its three timed variants (view ids 19 and 110 to 112) all fall
				// through to 4160.
				case (int)enItemViewID.MOVE_STOCK:				//=============資源一時保管拡張=============
				case (int)enItemViewID.MOVE_STOCK_3:			//=============資源一時保管拡張(3,7,30日)=============
				case (int)enItemViewID.MOVE_STOCK_7:
				case (int)enItemViewID.MOVE_STOCK_30:
					iconId = 4160;
					break;

				case (int)enItemViewID.FOOD_UP_3:				//=============資源保管量拡張食料=============
				case (int)enItemViewID.FOOD_UP_7:
				case (int)enItemViewID.FOOD_UP_30:
					iconId = 4150;
					break;
				case (int)enItemViewID.STEEL_UP_3:				//=============資源保管量拡張鋼材=============
				case (int)enItemViewID.STEEL_UP_7:
				case (int)enItemViewID.STEEL_UP_30:
					iconId = 4151;
					break;
				case (int)enItemViewID.RAGNITE_UP_3:			//=============資源保管量拡張ラグナイト=============
				case (int)enItemViewID.RAGNITE_UP_7:
				case (int)enItemViewID.RAGNITE_UP_30:
					iconId = 4152;
					break;
				case (int)enItemViewID.CARD_MAX_UP:				//=============編成カード枠拡張（３種類同じ）=============
					iconId = 4153;
					break;

				//=========ベスト==========
				case (int)enItemViewID.AMMO_RECOVERY_BEST:		//=============回復量増加系アイテム弾丸=============
				// Both recovery sizes share one BEST icon per resource: ids 1001 and 1002 return
				// 4158, and 1003 and 1004 return 4157.
				case (int)enItemViewID.AMMO_RECOVERY_S_BEST:
					iconId = 4158;
					break;
				case (int)enItemViewID.FUEL_RECOVERY_BEST:		//=============回復量増加系アイテム燃料=============
				case (int)enItemViewID.FUEL_RECOVERY_S_BEST:
					iconId = 4157;
					break;
				case (int)enItemViewID.BOSSTICKET_BEST:			//=============ボスチケット=============
					iconId = 4159;
					break;
				case (int)enItemViewID.AMMO_MAX_UP_3_BEST:		//=============最大保持数増加系アイテム弾丸=============
				case (int)enItemViewID.AMMO_MAX_UP_7_BEST:
				case (int)enItemViewID.AMMO_MAX_UP_30_BEST:
					iconId = 4156;
					break;
				case (int)enItemViewID.FUEL_MAX_UP_3_BEST:		//=============最大保持数増加系アイテム燃料=============
				case (int)enItemViewID.FUEL_MAX_UP_7_BEST:
				case (int)enItemViewID.FUEL_MAX_UP_30_BEST:
					iconId = 4155;
					break;

				default:
					// Unknown ids, including INVALID 0, log a warning containing the id and leave
					// iconId at -1. Nothing is thrown.
					nsCommon.ComDebugLog.LogWarning("empty . viewId:" + _viewId);
					break;
			}

			return iconId;
		}

		/// <summary>
		/// Enum.IsDefined accepts the int because eItemId's underlying type is int, and it matches
		/// only declared members. It checks item ids, not view ids, so a BEST value such as 1001
		/// returns false, while 20 returns true as MOVE_STOCK.
		/// </summary>
		public static bool isItemId(int _id) {
			return System.Enum.IsDefined(typeof(eItemId),_id);
		}

	}
}
