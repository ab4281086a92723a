using UnityEngine;

namespace nsWorldMapNet {
	public enum eWorldMapAreaLandType { HOME,				//本国
										FORT,				//要塞
										CANNON,				//砲台
										SUPPLY,				//補給地
										NORMAL,				//通常地
										LIVING = HOME,		//住居
	};

	/// <summary>
	/// NUM counts the statuses, six here, and can size arrays indexed by status.
	/// </summary>
	public enum eWorldMapAreaStatus { NON_BTL,				// 未戦闘
										IN_BTL,				// 戦闘中
										WAIT_END_BTL,		// 戦闘終了待ち
										END_BTL,			// 戦闘終了
										IN_AGGREGATE,		// 集計中
										FALL_HOME_READY,	// 本国陥落準備
		NUM,
										NO_BTL = NON_BTL,	// 戦況未定
										BTL_AREA = IN_BTL,	// 戦闘可能
	};

	/// <summary>
	/// The order gives reward codes 0 to 9, and NUM is 10.
	/// </summary>
	public enum eWorldMapRewardType { S_TICKET,				//戦争チケット
										DCT,				//原資
										TP,					//名声
										GP,					//チャージエネルギー
										CP,					//カードポイント
										FOOD,				//食料
										STEEL,				//鋼材
										RAGNITE,			//ラグナイト
										CARD,				//カード
										ITEM,				//アイテム
		NUM	};

	/// <summary>
	/// Numbering starts at 1, so TERMINAL is 7 while NUM is pinned at 6; NUM is not the member
	/// count here.
	/// </summary>
	public enum eWorldMapBattleRecordType { START_WAR = 1,				//戦争開始
											START_AREA_BTL,				//エリア戦闘開始
											END_AREA_BTL,				//エリア戦闘終了
											NEW_DIV_LEADER,				//部隊長就任
											NEW_BIG_SCALE,				//戦力上昇
											END_WAR,					//戦争終了
											TERMINAL,					//終戦
		NUM = 6	};

	public struct WorldMapNetParamGetNextBattleAreaData
	{
		public short		areaId;
	};
}
