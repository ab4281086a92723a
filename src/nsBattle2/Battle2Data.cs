/*
 * Holds fixed frame counts and lookup tables for battle presentation timing and for how many units
 * each team loses by win cost. Most values are public constant durations in frames, and the static
 * tables pair a step number or cost threshold with one of those durations or counts. The step
 * tables point into m_DirTimeTbl: m_AttackStartStep holds 29 and m_DeadStartStep holds 32, the
 * rows mapped to DIR_ATTACK_START and DIR_ATTACK_MAIN. The cost tables list thresholds from high
 * to low (80 down to 20).
 */
using nsBattle2;

namespace nsBattle2
{
	/// <summary>
	/// A static class, so it cannot be instantiated; its public static arrays are shared by every
	/// reader, and a write to one changes it for all.
	/// </summary>
	static public class Battle2Data
	{
//		参照するフレーム
//	Pシーン管理
		public const int		DIR_BATTLE_START1	= 180;		//	戦闘開始演出：幕開け
		public const int		DIR_BATTLE_START2	= 30;		//	戦闘開始演出：幕下
		public const int		DIR_BATTLE_START3	= 210;		//	戦闘開始演出：男と女
		public const int		DIR_ORDER			= 120;		//	PO演出
		public const int		DIR_VALKYRIA		= 270;		//	ヴァルキリー演出
		/// <summary>
		/// Of the two potential durations (174 and 240), only DIR_POTENTIAL5 appears in
		/// m_DirTimeTbl, for steps 20 and 26.
		/// </summary>
		public const int		DIR_POTENTIAL1		= 174;		//	全体演出:[13]〜[20] ※[POTENTIAL]の自動開始
		public const int		DIR_POTENTIAL5		= 240;		//	全体演出:[13]〜[20] ※[POTENTIAL]の自動開始
		public const int		DIR_FRIEND			= 210;		//	フレンド
		public const int		DIR_SUB_UNIT		= 135;		//	副リーダー演出
		/// <summary>
		/// Step 29, the step m_AttackStartStep names, maps to this duration.
		/// </summary>
		public const int		DIR_ATTACK_START	= 90;		//	攻撃開始演出(開幕演出)
		/// <summary>
		/// Step 32, the step m_DeadStartStep names, maps to this duration.
		/// </summary>
		public const int		DIR_ATTACK_MAIN		= 180;		//	攻撃開始演出(差し込み演出) ※攻撃開始から副リーダー演出を差し込み開始する時間まではこの演出時間を使用する
		public const int		DIR_ATTACK_AFTER	= 60;		//	攻撃開始演出(副リーダー演出後の格好つけ時間)
		public const int		DIR_RESULT1			= 75;		//	勝敗結果演出：攻撃終了演出＋α
		public const int		DIR_RESULT2			= 300;		//	勝敗結果演出：スキップボタンの表示タイミングを遅らせるための演出。300秒で表示が出てしまうが、リザルト処理移行で制御する
		public const int		DIR_RESULT3			= 45;		//	勝敗結果演出：前の生死シーケンスからフェードインまでのπンク
		public const int		DIR_BOSS_TITLE_ST	= 105;		//	ボスタイトルコール開始
		public const int		DIR_BOSS_TITLE_ED	= 180;		//	ボスタイトルコール終了
		public const int		DIR_RESULT2_SKIP	= 45;		//	勝敗結果演出：スキップ結果演出の表示
		public const int		DIR_RESULT3_SKIP	= 30;		//	勝敗結果演出：スキップ結果演出のπンク
		public const int		DIR_RESULT3_AUTO	= 300;		//	勝敗結果演出：オート時間終わり
	
//	2D演出管理
	
//		書き換え可能な領域ありません。
//	─────────────────────────
//	□─３Ｄ演出を除く２Ｄ演出関連─□
//	─────────────────────────
	
		public const int		DIR2D_LEADER_VOICE1_ST		= 15;		// リーダーボイス１開始
		/// <summary>
		/// Voice windows run from start frame to end frame: voice 1 spans 15 to 165, 150 frames;
		/// voice 2 spans 15 to 255, 240 frames.
		/// </summary>
		public const int		DIR2D_LEADER_VOICE1_ED		= 165;		// リーダーボイス１終了
		public const int		DIR2D_LEADER_VOICE2_ST		= 15;		// リーダーボイス２開始
		public const int		DIR2D_LEADER_VOICE2_ED		= 255;		// リーダーボイス２終了
		public const int		DIR2D_BATTLE_START_TITLE	= 15;		// 戦闘開始タイトルコール開始
		public const int		DIR2D_BATTLE_END_TITLE		= 0 ;		// 戦闘終了タイトルコール開始
		public const int		DIR2D_ORDER_TITLE			= 0;		//	PO演出タイトル
		public const int		DIR2D_ORDER_PLUS			= 60;		//	PO演出プラス値
		public const int		DIR2D_VALKYRIA_TITLE		= 30;		//	ヴァルキリータイトル
		public const int		DIR2D_VALKYRIA_TITLE_CLEAR	= 180;		//	ヴァルキリータイトルクリア(遅延を絶対値で設定)
		public const int		DIR2D_VALKYRIA_PLUS			= 135;		//	ヴァルキリープラス値
		public const int		DIR2D_POTENTIAL_TITLE1	    = 15;		//	徒手、武器、防具での発動時のみ使用
		public const int		DIR2D_POTENTIAL_TITLE2		= 135;		//	スペック、コンボでの発動時のみ使用
		public const int		DIR2D_POTENTIAL_RAG			= 15;		// 徒手、武器、防具でのラグ使用
		public const int		DIR2D_POTENTIAL_PLUS		= 54;		// プラス値
		public const int		DIR2D_FRIEND_TITLE		    = 6;		//	フレンドタイトル
		public const int		DIR2D_FRIEND_PLUS		    = 54;		// プラス値
		public const int		DIR2D_FRIEND_FACE_START		= 30;		//	フレンド
		public const int		DIR2D_FRIEND_FACE_RAG		= 6;		//	フレンド
		public const int		DIR2D_FRIEND_FACE_LENGTH	= 90;		//	フレンド
		public const int		DIR2D_SUB_UNIT_TITLE	    = 30;		//	副リーダータイトル
		public const int		DIR2D_SUB_UNIT_TITLE_CLEAR	= 90;		//	副リーダータイトルクリア(遅延を絶対値で設定)
		public const int		DIR2D_SUB_UNIT_PLUS		    = 90;		//	副リーダープラス値
		/// <summary>
		/// The sub-leader message spans frames 42 to 96, 54 frames, the same length as
		/// DIR2D_POTENTIAL_PLUS and DIR2D_FRIEND_PLUS.
		/// </summary>
		public const int		DIR2D_SUB_LEADER_MESSAGE_ST	= 42;		// サブリーダーメッセージ開始
		public const int		DIR2D_SUB_LEADER_MESSAGE_ED	= 96;		// サブリーダーメッセージ終了
		public const int		DIR2D_AREA_EFF_ST           = 15;		// エリアエフェクト開始
		public const int		DIR2D_EV_LEADER_PLUS		= 30;		//	エナジーボルト時の専用リーダー()
		public const int		DIR2D_OPEN_FIRE_CURSOR_ED	= 120;		//	開幕グランド先行

	
		#region "演出開始時間テーブル"
		/// <summary>
		/// Each row pairs a step number with the duration used for it; the rows are not in step
		/// order (27 follows 20 and 28 follows 26), so a row's position is not its step minus 10.
		/// </summary>
		public static int[,]	m_DirTimeTbl = new int[,]
		{
			{	10	,	DIR_BATTLE_START3		},
			{	11	,	DIR_BATTLE_START1		},
			{	12	,	DIR_BATTLE_START1		},
			{	13	,	DIR_ORDER				},
			{	14	,	DIR_ORDER				},
			{	15	,	DIR_VALKYRIA			},	
			{	16	,	DIR_VALKYRIA			},
			{	17	,	DIR_VALKYRIA			},
			{	18	,	DIR_VALKYRIA			},
			{	19	,	DIR_VALKYRIA			},
			{	20	,	DIR_POTENTIAL5			},
			{	27	,	DIR_FRIEND				},
			{	21	,	DIR_VALKYRIA			},
			{	22	,	DIR_VALKYRIA			},
			{	23	,	DIR_VALKYRIA			},
			{	24	,	DIR_VALKYRIA			},
			{	25	,	DIR_VALKYRIA			},
			{	26	,	DIR_POTENTIAL5			},
			{	28	,	DIR_FRIEND				},
			{	29	,	DIR_ATTACK_START		},	
			{	30	,	DIR_SUB_UNIT			},
			{	31	,	DIR_SUB_UNIT			},	
			{	32	,	DIR_ATTACK_MAIN			},
			{	33	,	DIR_ATTACK_AFTER		},		//	すげ替え開始	
			{	34	,	DIR_RESULT1				}		//	すげ替え終了
		};
		#endregion

		// ウィンコストごとでチームの死亡数
		public static int[,]	m_WinTeamUnitDeadTbl = new int[,]
		{
			{	80	,	1	,	0	},		// コスト80以上ならふたりゲットかち
			{	60	,	2	,	0	},		// コスト60以上60未満なら３人ゲットかち
			{	45	,	3	,	0	},		// コスト45以上60未満なら３人ゲットかち
			{	30	,	4	,	2	},		// コスト45未満でよってたら３人死亡
			{	20	,	4	,	3	}		// コスト30未満でよってたら４人死亡
		};
		
		// ウィンコストところでチームの死亡タイミング
		public static int[,,]	m_DeadTimeTbl = new int[,,]
		{
			{
				{	80	,	100	},		// コスト80以上ならふたりゲットして死亡カウント開始時間
				{	60	,	90	},		// コスト60以上60未満なら３人ゲットタイミング
				{	40	,	85	},		// コスト45以上60未満なら３人ゲットタイミング
				{	25	,	60	},		// コスト45未満でよってたら３人死亡
			},
			{
				{	80	,	100	},		// コスト80以上ならふたりゲットして死亡カウント開始時間
				{	60	,	90	},		// コスト60以上60未満なら３人ゲットタイミング
				{	60	,	85	},		// コスト45以上60未満なら３人ゲットタイミング
				{	50	,	75	},		// コスト45未満でよってたら３人死亡
			}
		};
		
		//	死亡開始シーケンス移行ステップ
		public static int[] m_DeadStartStep = new int[]
		{
			32
		};
		
		//	攻撃開始アニメーション
		public static int[] m_AttackStartStep = new int[]
		{
			29
		};
	
		//	攻撃開始演出時間(チームごと)
		public static int[,]	m_AttackTimeTbl = new int[,]
		{
			{	30	,	75	},		//	開幕演出
			{	75	,	90	}		//	差し込み演出
		};
		
		//	ヴァルキリー攻撃開始演出時間(チームごと)
		public static int[] m_AttackValTimeTbl = new int[]
		{
			15,
			30
		};
		
		// 攻撃開始演出時間(グランドインストールが必要な時)
		public static int[] m_AttackOpenFireTimeTbl = new int[]	
		{
			45,60
		};
		
		// PO発動タイプ(Ｂタイプのアニメーションを使用)
		public const int POT_OPEN_FIRE_TYPE_B	=	130;
		// PO発動タイプ(Ｃタイプのアニメーションを使用)
		public const int POT_OPEN_FIRE_TYPE_C	=	131;
		
		// ヴァルキリー化で読む所持カード( Owner2Card )とポテンシャル( Param2Pot )のパラメータ番号
		public const int ePotentialId				= nsCommon.Owner2Card.POTENTIAL_ID;
		/// <summary>
		/// These aliases are const and take their values from nsCommon constants at compile time,
		/// so those sources must stay const; eValType is the card's potential level index and
		/// eValOption1 its assist id index.
		/// </summary>
		public const int eValType					= nsCommon.Owner2Card.POTENTIAL_LEVEL;
		public const int eValOption1				= nsCommon.Owner2Card.ASSIST_ID;
		/// <summary>
		/// The potential indexes come from Param2Pot, while the three above come from Owner2Card.
		/// </summary>
		public const int pPotentialEffCondition1	= nsCommon.Param2Pot.EFF_CONDITION1;
		public const int pPotentialEffTypeStart		= nsCommon.Param2Pot.EFF_TYPE1;
		public const int pPotentialEffSpecialType	= nsCommon.Param2Pot.EFF_CONDITION2;
		public const int pPotentialEffPlusType		= nsCommon.Param2Pot.EFF_UNIT;
		public const int pPotentialEffMaxPer		= nsCommon.Param2Pot.PER_LV10;
		public const int pPotentialEffDataStart		= nsCommon.Param2Pot.DATA1_LV1;
	}
}
