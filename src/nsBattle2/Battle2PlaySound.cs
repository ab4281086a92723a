/*
 * Chooses and plays battle background music and sound effects for the parent play controller. The
 * constructor picks random music offsets once. The load method returns early until the sound asset
 * bundle (and leader voice data, when voice is on) is ready. Only then does it load the clips and
 * advance the play step. The music method reads the play step, form-change state and battle
 * settings to pick a track, and restarts playback only when that choice changes. Each sound effect
 * uses the same eSeList value to find its clip name in one table and its loop type and volume in
 * another. Unit sounds play on GameObjects registered per team and unit.
 */
using UnityEngine;

namespace nsBattle2 {
public class Battle2PlaySound {

	//	外部からの参照があるため
	public enum eSeList {
		/// <summary>
		/// Each value is a row index into both m_SeList and m_SeTypeList. The explicit values (22,
		/// 25, 31, 35, 37) equal what implicit counting gives, so all 39 entries line up with both
		/// tables. A new entry needs a matching row at the same position in each table.
		/// </summary>
		eORDER1,							//!< アタックオーダー 
		ePOTENTIAL2,						//!< ポテンシャル2 
		eFRIEND2,							//!< フレンドリーファイア2 
		eFOOTSTEPS_GRASS,					//!< 靴音 芝 
		eFOOTSTEPS_IRON,					//!< 靴音 鉄 
		eTANK_MOVE,							//!< 走行音 
		eSHOT_RIFLE,						//!< 射撃 小銃 
		eSHOT_SNIPER_RIFLE,					//!< 射撃 狙撃銃 
		eSHOT_SUB_MACHINEGUN,				//!< 射撃 短機関銃 
		eSHOT_MACHINEGUN,					//!< 射撃 機関銃 
		eSHOT_PANZER,						//!< 射撃 パンサー 
		eSHOT_TANK_MACHINEGUN,				//!< 射撃 戦車機銃 
		eSHOT_ARMOR_PIERCING,				//!< 射撃 徹甲榴弾 
		eSHOT_PISTOL,						//!< 射撃 拳銃 
		eSHOT_RELOAD,						//!< リロード 
		eSHOT_HIT_NORMAL,					//!< 被弾音 通常 
		eSHOT_HIT_TANK,						//!< 被弾音 戦車 
		eSHOT_HIT_TANK_CRI,					//!< 被弾音 戦車 クリティカル 
		eSHOT_HIT_HEAD,						//!< 被弾音 頭部 
		eSWING_SWORD,						//!< 剣振り 
		eSWING_HIT_WRENCH,					//!< 打撃 レンチ 
		eSWING_HIT_SWORD,					//!< 打撃 剣 
		eDAMAGE = 22,						//!< ダメージ汎用 
		eDAMAGE_SMALL,						//!< ダメージ小 
		eDAMAGE_LARGE,						//!< ダメージ大 

		eVALKYRIA_SHOT1 = 25,				//!< ヴァルキリー攻撃 
		eVALKYRIA_SHOT2,					//!< ヴァルキリー攻撃2 
		eMADE_VAL_HIT,						//!< フォーメーション用キャラヴァル化 着弾 
		eVALKYRIA_AURA,						//!< ヴァルキリーオーラ 
		eRESULT_NUMBER,						//!< リザルト数値 
		eVALKYRIA_CUTIN,					//!< ヴァルキリーカットイン 

		eOPEN_FIRE_CUTIN1 = 31,				//!< オープンファイアカットイン1 
		eOPEN_FIRE_CUTIN3 = 32,				//!< オープンファイアカットイン1++使用人数 
		eOPEN_FIRE_ROCKON,					//!< オープンファイアロックオン 
		eOPEN_FIRE_CHARGE,					//!< オープンファイアチャージ 

		eSHOT_OPEN_FIRE = 35,				//!< オープンファイア射撃 
		eDAMAGE_OPEN_FIRE,					//!< オープンファイアダメージ 

		eV2_STANDBY = 37,					//!< V2待機 
		eV2_SHOT,							//!< V2射撃 

		eSE_LIST_NUM,
	};

	//	BGM呼び出し列挙子
	public enum eBgmList {
		/// <summary>
		/// Values 0 to 11 index both m_BgmList and m_BgmNoTbl, which have 12 entries each. The
		/// normal (0-2), final (3-4) and chance (5-6) groups are reached as group start plus a
		/// random offset. eNONE (12) means no track and is never used as an index.
		/// </summary>
		eBATTLE_NORMAL1 = 0,
		eBATTLE_NORMAL2 = 1,
		eBATTLE_NORMAL3 = 2,
		eBATTLE_FINAL1 = 3,
		eBATTLE_FINAL2 = 4,
		eBATTLE_CHANCE1 = 5,
		eBATTLE_CHANCE2 = 6,
		eBATTLE_VALKYRIA = 7,
		eWINNER = 8,
		eLOSER = 9,
		eBATTLE_OPEN_FIRE = 10,
		eBATTLE_V2_JULIANA = 11,
		eNONE,

		eBGM_LIST_NUM
	};

	/// <summary>
	/// Once ContMainBgm sets this to a non-eNONE value, nothing here resets it, so a form change
	/// keeps its track for the rest of the battle.
	/// </summary>
	private enum eBgmFormType {
		eNONE,
		eVALKYRIA,
		eOPEN_FIRE,
		eV2_JULIANA,
	};

	/// <summary>
	/// START1 is an alias of ONLY (0), so WIN is 1 and NUM is 6.
	/// </summary>
	public enum eLeaderVoice {
		ONLY = 0,
		START1 = ONLY,
		WIN,
		LOSE,
		BOSS,
		FIND,
		START2,
		NUM,
	};

	/// <summary>
	/// These counts must equal the number of consecutive eBgmList entries in each group. The iOS
	/// and non-iOS sets hold equal values, so both constructor branches draw from the same ranges.
	/// </summary>
	private const int AREA1_BGM_NUM = 3;
	private const int AREA2_BGM_NUM = 2;
	private const int CHANCE_BGM_NUM = 2;
	private const int AREA1_BGM_IOS_NUM = 3;			//!< エリア１バトルBGM数
	private const int AREA2_BGM_IOS_NUM = 2;			//!< エリア２バトルBGM数
	private const int CHANCE_BGM_IOS_NUM = 2;			//!< チャンス＆ボスバトルBGM数

	/// <summary>
	/// Sizes of m_UnitObjectAdr. team_no must be 0 or 1 and unit_no 0 to 12, or indexing the table
	/// throws.
	/// </summary>
	private const int UNIT_OBJ_TEAM_NUM = 2;			//!< ユニットオブジェクト チーム数
	private const int UNIT_OBJ_UNIT_NUM = 13;			//!< ユニットオブジェクト ユニット数
	/// <summary>
	/// System SE alternates between channel 14 and 15, because SetSeSys flips the low bit after
	/// each call (14 ^ 1 = 15, 15 ^ 1 = 14).
	/// </summary>
	private const int SYS_SE_CHANNEL_TOP = 14;			//!< システムＳＥ 先頭チャンネル
	/// <summary>
	/// Compared with the character id of a VALKYRIA form change to choose the eV2_JULIANA track
	/// instead of the ordinary Valkyria one.
	/// </summary>
	private const int CHARA_ID_V2 = 40;					//!< V2専用BGMのキャラID
	/// <summary>
	/// Mode passed to GetBattleAreaMapData. A result of 0 selects the final group of tracks; any
	/// other result selects the normal group.
	/// </summary>
	private const short MAP_DATA_AREA_SECOND_MODE = 1;	//!< エリアマップデータ 奥ステージ判定

	private Battle2PlayMain m_PlayMain;					//!< プレイ 親 


	//	SE
	private GameObject[,] m_UnitObjectAdr;
	/// <summary>
	/// Clip names handed to LoadSE. Their order must match eSeList, because the enum value is later
	/// passed to PlaySE as the clip index.
	/// </summary>
	private readonly string[] m_SeList = {
		"b_battle2_058_Flash",							//!< eORDER1 
		"b_battle2_028",								//!< ePOTENTIAL2 
		"b_battle2_006",								//!< eFRIEND2 
		"b_10510",										//!< 靴音 芝 
		"b_10530",										//!< 靴音 鉄 
		"b_battle2_035",								//!< 走行音 
		"b_battle_001_22k_short",						//!< 射撃 小銃 
		"b_20850a_22k_loud",							//!< 射撃 狙撃銃 
		"b_20900lp_22k_modified",						//!< 射撃 短機関銃 
		"b_20900lp_22k_short",							//!< 射撃 機関銃 
		"b_20970_22k_loud",								//!< 射撃 パンサー 
		"b_battle_039lp_loud",							//!< 射撃 戦車機銃 
		"b_21070_18k_loud_2",							//!< 射撃 徹甲榴弾 
		"b_battle_021_22k",								//!< 射撃 拳銃 
		"b_10880",										//!< リロード 
		"b_21150",										//!< 被弾音 通常 
		"b_battle_056_22k",						//!< 被弾音 戦車 
		"b_battle_062_22k",						//!< 被弾音 戦車 クリティカル 
		"b_battle_058_C_0814_22k",						//!< 被弾音 頭部 
		"b_battle_023_22k_PitchLow",					//!< 剣振り 
		"b_battle_050_2_18k",							//!< 打撃 レンチ 
		"b_battle_051_",								//!< 打撃 剣 
		"b_10590",										//!< ダメージ汎用 
		"b_21270_22k_loud",								//!< ダメージ小 
		"b_21290_22k_loud",								//!< ダメージ大 
		"b_boss008_18k",				//!< ヴァルキリー攻撃1
		"b_boss003_18k",						//!< ヴァルキリー攻撃2
		"b_boss013_22k",						//!< フォーメーション用キャラヴァル化 着弾
		"b_25440lp_cut",						//!< ヴァルキリーオーラ 
		"b_02570_1",							//!< リザルト数値
		"b_battle2_cutin2",					//!< ヴァルキリーカットイン
		"b_battle2_cutin2",					//!< オープンファイアカットイン1
		"b_battle2_cutin3",					//!< オープンファイアカットイン3
		"b_301075",							//!< オープンファイアロックオン
		"b_500012",							//!< オープンファイアチャージ
		"b_500013",							//!< オープンファイア射撃
		"b_500014",							//!< オープンファイアダメージ
		"b_25530",							//!< V2待機
		"b_25510",							//!< V2射撃
	};

	//	SE選択用のテーブル
	private readonly short[,] m_SeTypeList = new short[,] {
		{ (int)Sound.eSeType.NORMAL, 100 },									//!< eORDER1 
		{ (int)Sound.eSeType.NORMAL, 90 },									//!< ePOTENTIAL2 
		{ (int)Sound.eSeType.NORMAL, 90 },									//!< eFRIEND2 
		{ (int)Sound.eSeType.CONTINUE_LONG, 5 },							//!< 靴音 
		{ (int)Sound.eSeType.CONTINUE_LONG, 5 },							//!< 靴音 
		{ (int)Sound.eSeType.CONTINUE_LONG, 100 },							//!< 走行音 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 50 },						//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 50 },						//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_LONG, 50 },							//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_LONG, 50 },							//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 50 },						//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_LONG, 50 },							//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 50 },						//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 50 },						//!< 射撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< リロード 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 被弾 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 被弾 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 被弾 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 被弾 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 剣 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 打撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< 打撃 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< ダメージ 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< ダメージ 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< ダメージ 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< ヴァルキリー 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< ヴァルキリー 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< ヴァルキリー 
		{ (int)Sound.eSeType.CONTINUE_LONG, 75 },							//!< ヴァルキリーオーラ 
		{ (int)Sound.eSeType.NORMAL, 100 },									//!< リザルト数値 
		{ (int)Sound.eSeType.NORMAL, 100 },									//!< ヴァルキリーカットイン 
		{ (int)Sound.eSeType.NORMAL, 75 },									//!< オープンファイア 
		{ (int)Sound.eSeType.NORMAL, 75 },									//!< オープンファイア 
		{ (int)Sound.eSeType.NORMAL, 100 },									//!< オープンファイア 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 75 },						//!< オープンファイア 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< オープンファイア 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< オープンファイア 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< V2 
		{ (int)Sound.eSeType.CONTINUE_SHORTEN, 100 },						//!< V2 
	};

	//	現在BGM
	private eBgmList m_BgmNo;
	/// <summary>
	/// Random offsets chosen once per instance, so a battle keeps the same track within each group.
	/// </summary>
	private int m_Area1BgmNo;
	private int m_Area2BgmNo;
	private int m_ChanceBgmNo;

	//	システムＳＥ チャンネル
	int m_SysSeChannel;

	private eBgmFormType m_BgmFormType;

	//	Bgmリストセット
	private string[] m_BgmList = {	"M_ST_03", "M_ST_11", "M_ST_12", "M_ST_09", "M_ST_10", 
									"M_ST_15", "M_ST_69",  "M_ST_30", "M_ST_19", "M_ST_20",
									"M_ST_44", "M_STR_07" };        
	/// <summary>
	/// Parallel to m_BgmList. Both are indexed by an eBgmList value, and the name list is what
	/// LoadBGM receives.
	/// </summary>
	private nsCommon.ComSound.eBgmNo[] m_BgmNoTbl = new nsCommon.ComSound.eBgmNo[]{
									nsCommon.ComSound.eBgmNo.M_ST_03, nsCommon.ComSound.eBgmNo.M_ST_11, nsCommon.ComSound.eBgmNo.M_ST_12, nsCommon.ComSound.eBgmNo.M_ST_09, nsCommon.ComSound.eBgmNo.M_ST_10,
									nsCommon.ComSound.eBgmNo.M_ST_15, nsCommon.ComSound.eBgmNo.M_ST_69, nsCommon.ComSound.eBgmNo.M_ST_30, nsCommon.ComSound.eBgmNo.M_ST_19, nsCommon.ComSound.eBgmNo.M_ST_20,
									nsCommon.ComSound.eBgmNo.M_ST_44, nsCommon.ComSound.eBgmNo.M_STR_07 };
	//--------------------------------------------------------------
	/*!
	@brief	コンストラクタ
	@param[in]	Battle2PlayMain	play_main	プレイ 親
	@return なし
	*/
	//--------------------------------------------------------------
	public Battle2PlaySound(Battle2PlayMain play_main)
	{
		m_PlayMain = play_main;
		// Every slot starts null. Unit SE calls do nothing for a unit until
		// Battle2PlaySoundSetObjAdr fills its slot.
		m_UnitObjectAdr = new GameObject[UNIT_OBJ_TEAM_NUM, UNIT_OBJ_UNIT_NUM];
		
		// Starting at eNONE makes the first real selection in ContMainBgm differ from the current
		// track, so it always starts playback.
		m_BgmNo = eBgmList.eNONE;
        m_SysSeChannel = SYS_SE_CHANNEL_TOP;
		m_BgmFormType = eBgmFormType.eNONE;

		if( nsCommon.Common.CheckIos() ){
			// The upper bound passed is the group count minus one, e.g. 0 and 2 for the three
			// normal tracks.
			m_Area1BgmNo = Battle2Sub.GetRand(0, AREA1_BGM_IOS_NUM - 1);
			m_Area2BgmNo = Battle2Sub.GetRand(0, AREA2_BGM_IOS_NUM - 1);
			m_ChanceBgmNo = Battle2Sub.GetRand(0, CHANCE_BGM_IOS_NUM - 1);
		}else
		{
			m_Area1BgmNo = Battle2Sub.GetRand(0, AREA1_BGM_NUM - 1);
			m_Area2BgmNo = Battle2Sub.GetRand(0, AREA2_BGM_NUM - 1);
			m_ChanceBgmNo = Battle2Sub.GetRand(0, CHANCE_BGM_NUM - 1);
		}
	}

	public void Battle2PlaySoundContDataLoad()
{
		// Returns until the read request reports 1. This method must be called again on later
		// updates, and the play step only advances once everything has loaded.
		if( nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.SOUND)) != 1 ) return;

		// With voice enabled, the leader voice loader must also report completion before music and
		// SE load. Otherwise this call ends without advancing.
		if (nsCommon.ComOption.GetVoiceOn() &&
		    !m_PlayMain.Battle2PlayMainGetLeaderVoice().Battle2LeaderVoiceContSeDataLoad())
		{
			return;
		}
		if (nsCommon.ComOption.GetBgmOn())
		{
			Sound.GetInstance().LoadBGM(m_BgmList);
		}
		if (nsCommon.ComOption.GetSeOn())
		{
			Sound.GetInstance().LoadSE(m_SeList, nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.SOUND));
		}

		// Reached only after every enabled sound category has loaded. This is what lets the play
		// step move past loading.
		m_PlayMain.Battle2PlayMainAddPlayStepReq();
	}

	public void  Battle2PlaySoundEndAll()
	{
		// Stops music and effects before Release. It is skipped entirely if no Sound instance
		// exists.
		if (Sound.GetInstance() == null) return;

		Sound.GetInstance().StopBGM();
		Sound.GetInstance().StopAllSE();
		Sound.GetInstance().Release();
	}

	public void Battle2PlaySoundContMainBgm()
	{
		// Steps outside both case groups leave no at eNONE, which stops any playing track further
		// down.
		eBgmList no = eBgmList.eNONE;
		bool loop_f = false;
		bool save_f = false;

		if (Sound.GetInstance() == null) return;
		if (!nsCommon.ComOption.GetBgmOn()) return;


		//	プレイステップがはじまったときにBGM変更の指令
		//	背景と連動して曲の決定
		//	戦闘デモからプレイの準備段階でBGMが変わる
		//	リザルトでも決定したBGMは流れる
		//	BGMの終了はないが、背景切り変え連動で、BGMが変わるかにしている
		//	プレイ初期からBGMを固定BGMはバトル専用でキャラなどからの変更はありえないので。

		//	プレイステップによる判別
		switch (m_PlayMain.Battle2PlayMainGetPlayStep())
		{
		case eBattle2PlayStep.eDIR_BATTLE_START_B://	ゲーム開始B
		case eBattle2PlayStep.eDIR_BATTLE_START1://	ゲーム開始1
		case eBattle2PlayStep.eDIR_BATTLE_START2://	ゲーム開始2
		case eBattle2PlayStep.eDIR_ORDER1:			//	アタックオーダー1 

		case eBattle2PlayStep.eDIR_ORDER2:			//	アタックオーダー2 
		case eBattle2PlayStep.eDIR_VALKYRIA1_1:		//	ヴァルキリー1 1
		case eBattle2PlayStep.eDIR_VALKYRIA1_2:		//	ヴァルキリー1 
		case eBattle2PlayStep.eDIR_VALKYRIA1_3:		//	ヴァルキリー1 
		case eBattle2PlayStep.eDIR_VALKYRIA1_4:		//	ヴァルキリー1 
		case eBattle2PlayStep.eDIR_VALKYRIA1_5:		//	ヴァルキリー1 

		case eBattle2PlayStep.eDIR_POTENTIAL1:		//	ポテンシャル1 
		case eBattle2PlayStep.eDIR_VALKYRIA2_1:		//	ヴァルキリー2 1
		case eBattle2PlayStep.eDIR_VALKYRIA2_2:		//	ヴァルキリー2 
		case eBattle2PlayStep.eDIR_VALKYRIA2_3:		//	ヴァルキリー2 
		case eBattle2PlayStep.eDIR_VALKYRIA2_4:		//	ヴァルキリー2 
		case eBattle2PlayStep.eDIR_VALKYRIA2_5:		//	ヴァルキリー2 

		case eBattle2PlayStep.eDIR_POTENTIAL2:		//	ポテンシャル2
		case eBattle2PlayStep.eDIR_FRIEND1:			//	フレンドリーファイア１
		case eBattle2PlayStep.eDIR_FRIEND2:			//	フレンドリーファイア2

		case eBattle2PlayStep.eDIR_ATTACK_START:		//	アタック
		case eBattle2PlayStep.eDIR_SUB_UNIT1:			//	サポートユニット1
		case eBattle2PlayStep.eDIR_SUB_UNIT2:			//	サポートユニット2
		case eBattle2PlayStep.eDIR_ATTACK_MAIN:		//	アタック本体
		case eBattle2PlayStep.eDIR_ATTACK_AFTER:		//	アタック後
			int team_no = -1;
			int step_wk = 0;
			if (m_PlayMain.Battle2PlayMainGetPlayStep() >= eBattle2PlayStep.eDIR_VALKYRIA1_1 &&
			    m_PlayMain.Battle2PlayMainGetPlayStep() <= eBattle2PlayStep.eDIR_VALKYRIA1_5)
			{
				//	ヴァルキリー1 演出中
				team_no = 0;
				// This relies on the five Valkyria steps being consecutive in the enum. For
				// example, eDIR_VALKYRIA1_3 gives step_wk 2.
				step_wk = (int)m_PlayMain.Battle2PlayMainGetPlayStep() - (int)eBattle2PlayStep.eDIR_VALKYRIA1_1;
			}
			else if (m_PlayMain.Battle2PlayMainGetPlayStep() >= eBattle2PlayStep.eDIR_VALKYRIA2_1 &&
			         m_PlayMain.Battle2PlayMainGetPlayStep() <= eBattle2PlayStep.eDIR_VALKYRIA2_5)
			{
				//	ヴァルキリー2 演出中
				team_no = 1;
				step_wk = (int)m_PlayMain.Battle2PlayMainGetPlayStep() - (int)eBattle2PlayStep.eDIR_VALKYRIA2_1;
			}

			// Form changes are checked only after the step counter reaches 30, so the music switch
			// lags the start of the effect. team_no stays -1 outside Valkyria steps, which leaves
			// m_BgmFormType as it was.
			if (team_no >= 0 && m_PlayMain.Battle2PlayMainGetCntPlayStep() >= 30) {
				switch(m_PlayMain.Battle2PlayMainGetChangeFormType(team_no, step_wk)) {
				case nsCommon.eChangeForm.OPEN_FIRE:
					m_BgmFormType = eBgmFormType.eOPEN_FIRE;
					break;
				case nsCommon.eChangeForm.VALKYRIA:
					int char_id = m_PlayMain.Battle2PlayMainGetChangeFormCharaId(team_no, step_wk);
					if (char_id == CHARA_ID_V2) {
						m_BgmFormType = eBgmFormType.eV2_JULIANA;
					} else {
						m_BgmFormType = eBgmFormType.eVALKYRIA;
					}
					break;
				}
			}
			
			// Priority is form override first, then chance or boss battle, then area map data. For
			// example, a rear-area battle with m_Area2BgmNo 1 gives eBATTLE_FINAL1 + 1 =
			// eBATTLE_FINAL2 (4).
			if (m_BgmFormType == eBgmFormType.eVALKYRIA) {
				no = eBgmList.eBATTLE_VALKYRIA;
			} else if (m_BgmFormType == eBgmFormType.eOPEN_FIRE) {
				no = eBgmList.eBATTLE_OPEN_FIRE;
			} else if (m_BgmFormType == eBgmFormType.eV2_JULIANA) {
				no = eBgmList.eBATTLE_V2_JULIANA;
			} else if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() || Battle2SettingMain.Battle2SettingMainGetBossBattleFlg()) {
				//	チャンスバトル or ボスバトル
				no = (eBgmList)((int)eBgmList.eBATTLE_CHANCE1 + m_ChanceBgmNo);
			} else if(nsCommon.ComGame.GetBattleAreaMapData(
				(short)Battle2SettingMain.Battle2SettingMainGetAreaId(),
				MAP_DATA_AREA_SECOND_MODE) == 0) {
				//	エリア２(奥ステージ)
				no = (eBgmList)((int)eBgmList.eBATTLE_FINAL1 + m_Area2BgmNo);
			} else {
				//	エリア１（手前ステージ）
				no = (eBgmList)((int)eBgmList.eBATTLE_NORMAL1 + m_Area1BgmNo);
			}
			// Battle tracks loop. Result tracks keep loop_f false.
			loop_f = true;
			break;

		case eBattle2PlayStep.eDIR_RESULT1:				//	リザルト1
		case eBattle2PlayStep.eDIR_RESULT2:				//	リザルト2
		case eBattle2PlayStep.eDIR_RESULT3:				//	リザルト3

			//	初回のみBGM変更
			if ( (m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eDIR_RESULT1) &&
			    (m_PlayMain.Battle2PlayMainGetCntPlayStep() == 1))
			{
				//	リザルト
				if( Battle2SettingMain.Battle2SettingMainGetWinTeamNo() == Battle2SettingMain.Battle2SettingMainGetMyTeamNo() ) {
					no = eBgmList.eWINNER;
				} else {
					no = eBgmList.eLOSER;
				}
			}
			save_f = true;
			break;
		}

		//	指定していないなら
		if( no == eBgmList.eNONE ) {
			// Music stops only when something is playing and the step is not a result step.
			if (m_BgmNo != eBgmList.eNONE && (save_f == false) ) {				//	記憶するならストップしない
				Sound.GetInstance().StopBGM();
				m_BgmNo = eBgmList.eNONE;
			}

		} else if (m_BgmNo != no) {
			// Playback restarts only when the choice differs from m_BgmNo, so calling again with
			// the same selection does not restart the track. SetBGMLoop is applied after the new
			// track starts.
			nsCommon.Common.GetComSound().PlayBGM((int)no, m_BgmNoTbl[(int)no]);
			Sound.GetInstance().SetBGMLoop(loop_f);
			m_BgmNo = no;
		}

	}
	//--------------------------------------------------------------
	/*!
	@brief	システムＳＥ呼び出し
	@param[in]	eSeList	no		Ｓｅ番号
	*/
	//--------------------------------------------------------------
	public void Battle2PlaySoundSetSeSys(eSeList no1)
	{
		// The loop flag and volume come from this value's row in m_SeTypeList. CONTINUE_LONG rows
		// loop, and column 1 is a percentage, e.g. 90 becomes 0.9.
		bool loop_f = false;

		//	ループ設定はここで設定
		if (m_SeTypeList[(int)no1, 0] == (short)Sound.eSeType.CONTINUE_LONG) {
			loop_f = true;
		}

		//	ＳＥ音量
		float se_vol = m_SeTypeList[(int)no1, 1] / 100.0f;

		Sound.GetInstance().PlaySE(m_SysSeChannel, (int)no1, se_vol, 0.0f, loop_f);

		// Flips between the two system channels, so a new system SE does not cut off the one just
		// before it.
		m_SysSeChannel ^= 1;
	}

	//--------------------------------------------------------------
	/*!
	@brief	システムＳＥ連続止める
	@param なし
	*/
	//--------------------------------------------------------------
	public void Battle2PlaySoundSetStopSeSys()
	{
		// Goes straight to Sound.StopAllSE, with no instance check.
		Sound.GetInstance().StopAllSE();
	}

	//--------------------------------------------------------------
	/*!
	@brief	ユニットＳＥ呼び出し
	@param[in]	GameObject	obj		オブジェクト
	@param[in]	eSeList		no1		Ｓｅ番号
	@param[in]	Short		team_no		チーム番号
	@param[in]	Short		unit_no		ユニット番号
	*/
	//--------------------------------------------------------------
	public void Battle2PlaySoundSetSeUnit(GameObject obj, eSeList no1, short team_no, short unit_no)
	{
		bool loop_f = false;

		if (Sound.GetInstance() == null) return;
		if (!nsCommon.ComOption.GetSeOn()) return;

		if (m_UnitObjectAdr[team_no, unit_no] != null) {
			//	チャンネル指定無しでは、優先度が高いことなど配慮が必要
			//	1秒以上の連続音のみループは、中断に処理はいっている
			//	ループ設定はここで設定
			if (m_SeTypeList[(int)no1, 0] == (short)Sound.eSeType.CONTINUE_LONG) {
				loop_f = true;
			}

			//	ＳＥ音量
			float se_vol = m_SeTypeList[(int)no1, 1] / 100.0f;

			// Channel argument 0 is used for every unit sound, with loop and volume taken from the
			// same table row as for system SE.
			Sound.GetInstance().PlaySE(m_UnitObjectAdr[team_no, unit_no], 0, (int)no1, se_vol, loop_f);
		}
	}

	/// <summary>
	/// Plays on the given object directly, without the registration table. A null object makes the
	/// call do nothing.
	/// </summary>
	public void Battle2PlaySoundSetSeUnit(GameObject obj, eSeList no1)
	{
		bool loop_f = false;
		float se_vol;

		if (Sound.GetInstance() == null) return;
		if (!nsCommon.ComOption.GetSeOn()) return;

		if (obj != null) {
			//	ループ設定はここで設定
			if (m_SeTypeList[(int)no1, 0] == (short)Sound.eSeType.CONTINUE_LONG) {
				loop_f = true;
			}

			//	ＳＥ音量
			se_vol = m_SeTypeList[(int)no1, 1] / 100.0f;

			Sound.GetInstance().PlaySE(obj, 0, (int)no1, se_vol, loop_f);
		}
	}

	public void Battle2PlaySoundSetLoopSeClear(short team_no, short unit_no)
	{
		int se_play_cnt;

		if (Sound.GetInstance() == null) return;
		if (m_UnitObjectAdr[team_no, unit_no] == null) return;

		//	ユニットが持つサウンドチャンネル数
		se_play_cnt = m_UnitObjectAdr[team_no, unit_no].GetComponents<AudioSource>().Length;

		//	再生中止
		for (int i = 0; i < se_play_cnt; i++) {
			Sound.GetInstance().StopSE(m_UnitObjectAdr[team_no, unit_no], i);
		}
	}

	/// <summary>
	/// Overwrites the slot, and storing null turns off unit SE for that slot. Indexes outside 2 by
	/// 13 throw.
	/// </summary>
	public void Battle2PlaySoundSetObjAdr(GameObject obj, short team_no, short unit_no)
	{
		m_UnitObjectAdr[team_no, unit_no] = obj;
	}
}
}
