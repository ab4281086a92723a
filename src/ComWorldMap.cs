using System;
using UnityEngine;
using nsGUI;
using nsEffect;
using nsMAP_PARAM;
using nsCommon;
using nsMenu;
using nsWorldMapNet;

public static class ComWorldMap
{
	/// <summary>
	/// Bounds the clamp in every position getter and matches the 50 areas' worth of shorts that
	/// LoadAreaPositionData copies.
	/// </summary>
	public const int AREA_NUM = 50;
	public const int FORT_NUM = 2;
	public const int BATTLE_AREA_MAX = 12;
	public const int SURVEY_MAX = 25;
	public const int NON_BATTLE_AREA_ICON_MAX = 25;
	public const int HOME_AREA_NUM = 2;


	/// <summary>
	/// Each area holds four 16-bit values: X, Y, aggregate-relative X and aggregate-relative Y.
	/// Four values of 2 bytes each give this 8-byte stride, but the getters index by hAreaNo * 4
	/// shorts instead of using this constant.
	/// </summary>
	public const int AREA_POS_DATA_OFS = 8;		//各エリアのバイナリデータの間隔


	//拠点メインで使用する色
	public const int MY_ALLIANCE_MSG_COLOR_R	= 0;
	public const int MY_ALLIANCE_MSG_COLOR_G	= 0;
	public const int MY_ALLIANCE_MSG_COLOR_B	= 255;

	public const int ENEMY_ALLIANCE_MSG_COLOR_R	= 255;
	public const int ENEMY_ALLIANCE_MSG_COLOR_G	= 0;
	public const int ENEMY_ALLIANCE_MSG_COLOR_B	= 0;

	public const int AREA_NAME_COLOR_R = 58;
	public const int AREA_NAME_COLOR_G = 36;
	public const int AREA_NAME_COLOR_B = 12;


	//メインメニュー戻るボタン用定数
	public const int RETURN_BUTTON_POSX = 736;
	public const int RETURN_BUTTON_POSY = 416;

	//非戦闘地帯情報
	public const int NONBTL_AREA_NAME_POSX = 628;
	public const int NONBTL_AREA_NAME_POSY = 120;

	//下ウィンドウボタン
	public const int WINDOW_BTN_POSY = 418;

	//報酬に登場するカードのレアリティ名
	private static readonly string[] CARD_RARE_NAME = {"C","UC","R","SR","L","P","UR"};

	public enum eSeq
	{
		NONE = 0,
		MAIN,
		MAIN_FROM_AREA_SURVEY_MAIL,
		AREA_INFO,
		AREA_DETAIL,
		AREA_DETAIL_FOR_SURVEY,
		AREA_RESULT,
		AREA_RESULT_FROM_REPORT_MAIL,
		AREA_RANKING,
		AREA_RANK_FROM_PROFILE,
		AREA_RANK_FROM_DIVISION,
		ALL_RANK_FROM_DIVISION,
		BATTLE_RECORD,
		BATTLE_RECORD_FROM_ALL_RANK,
		NEWBATTLE_DIALOG,
		TO_ALL_RANKING,
		TO_PROFILE,
		TO_BATTLE,
		TO_STRONGHOLD,
		TO_SURVEY_MAIL,
		TO_MAIL_REPORT,
		TO_DECK_EDIT,
		TO_MISSION,
		TO_GLOBAL_MENU,
		eNUM,
	}
	
	public enum eTutoBattle1State
	{
		NOW_BATTLE1_NOT_CLEAR = 0,	//チュートリアル戦闘中、まだ倒していない
		NOW_BATTLE1_CLEAR,			//チュートリアル戦闘中、倒している
		ALREADY_CLEAR,				//チュートリアル戦闘終了後
		NUM,
		/// <summary>
		/// WAIT shares its value with NOW_BATTLE1_CLEAR, so a comparison cannot tell the two apart.
		/// </summary>
		WAIT = NOW_BATTLE1_CLEAR,	//戦闘1クリア後 (ワールドマップのチュートリアル表示は終わり)
	}

	public enum eChangeSeqFadeType
	{
		NOT_USE_FADE = 0,
		USE_FADE_OUT,
		USE_FADE_IN,
		USE_FADE_OUT_IN,
		/// <summary>
		/// FADE is an alias of USE_FADE_OUT_IN, so SetNextSequence also starts a fade-out for it.
		/// </summary>
		FADE = USE_FADE_OUT_IN,
	}

	/// <summary>
	/// These are server ids, not list indices, and both exceed AREA_NUM; IsDispArea uses them to
	/// hide the two areas from the main area list.
	/// </summary>
	public static readonly int TutorialAreaId = 51;
	public static readonly int EventBattleAreaId = 52;

	private static ComWorldMap.eChangeSeqFadeType			m_ChangeSeqFadeType		= eChangeSeqFadeType.USE_FADE_OUT_IN;
	/// <summary>
	/// Holds AREA_NUM * 4 shorts once LoadAreaPositionData has run, and is null before that or
	/// after ReleaseAreaPositionData. The getters index it without a null check, so loading must
	/// come first.
	/// </summary>
	private static short[]						m_AreaPositionBuf = null;

	private static ComWorldMap.eSeq				m_PrevSeq				= eSeq.NONE;
	private static ComWorldMap.eSeq				m_Seq					= eSeq.NONE;
	private static ComWorldMap.eSeq				m_NextSeq				= eSeq.NONE;

	private static WorldMapNetMain				m_RefNetMain			= null;
	private static ReturnButtonUI				m_RefReturnButton		= null;
	private static CloseButtonUI				m_RefCloseButton		= null;
	private static ButtonUI						m_ButtonUI				= null;
	private static WorldMapMenuBase				m_CurrentObj			= null;
	private static WorldMapMenuBase				m_MainUIObj				= null;

	private static GUISkin						m_GuiSkin				= null;

	/// <summary>
	/// -1 means no area is selected, and GetLastSelectNetAreaId then returns 0. Any other value is
	/// a 0-based index into areaList, not a server id.
	/// </summary>
	private static int							m_LastSelectAreaNo		= -1;
	private static int							m_SurveyId				= 0;

	private static MenuMain						m_RefSubMenuMain		= null;
	private static WorldMapTutorial				m_RefTutorial			= null;
	private static bool							m_DeckCheckFlag			= false;

	//サーバとの通信中に取得したデータをコピーして利用するが、
	//保持するのも辛いので、参照のみを持つ
	private static WorldMapNetParamGetAreaList			m_NetGetAreaList			= null;
	private static WorldMapNetParamGetAreaInfo			m_NetGetAreaInfo			= null;
	private static WorldMapNetParamGetAreaInfoDetail		m_NetGetAreaInfoDetail		= null;
	private static WorldMapNetParamGetAreaBattleResult	m_NetGetAreaBattleResult	= null;
	private static WorldMapNetParamGetWorldChronology	m_NetGetWorldChronology		= null;
	private static WorldMapNetParamGetNextBattleArea		m_NetGetNextBattleArea		= null;
	private static WorldMapNetParamSelectNextBattleArea	m_NetSelectNextBattleArea	= null;

	//報酬種別
	public enum eAreaInfoRewareName
	{
		TICKET = 0,
		DCT,
		TP,
		GP,
		CP,
		FOOD,
		STEEL,
		RAGNITE,
		CARD,
		ITEM,
		NUM,
	}

	/// <summary>
	/// Runs once on the first access to the class; it resets the fields through Initialize but does
	/// not load the position table.
	/// </summary>
	static ComWorldMap()
	{
		//エリアの座標バイナリデータ読み込み処理は起動直後にやってしまうとメモリがもったいないので
		//必要になった時に直接呼び出してやってもらう
		Initialize();
	}

	public static short GetAreaPosX( int hAreaNo )
	{
		// Out-of-range numbers are pinned to the nearest valid area, e.g. -3 becomes 0 and 72
		// becomes 49. Area 3 then reads element 12, and its Y, relative X and relative Y sit at
		// elements 13, 14 and 15.
		hAreaNo = Common.Clamp( hAreaNo, 0, AREA_NUM - 1 );
		return m_AreaPositionBuf[hAreaNo * 4 + 0];
	}
	
	public static short GetAreaPosY( int hAreaNo )
	{
		hAreaNo = Common.Clamp( hAreaNo, 0, AREA_NUM - 1 );
		return m_AreaPositionBuf[hAreaNo * 4 + 1];
	}

	public static short GetAreaAggregateRelativePosX( int hAreaNo )
	{
		hAreaNo = Common.Clamp( hAreaNo, 0, AREA_NUM - 1 );
		return m_AreaPositionBuf[hAreaNo * 4 + 2];
	}

	public static short GetAreaAggregateRelativePosY( int hAreaNo )
	{
		hAreaNo = Common.Clamp( hAreaNo, 0, AREA_NUM - 1 );
		return m_AreaPositionBuf[hAreaNo * 4 + 3];
	}

	public static short GetAreaAggregateIconPosX( int hAreaNo )
	{
		// Adds the base and relative values and casts back, because short + short yields int. For
		// example, X 300 with relative -20 gives 280.
		return (short)(GetAreaPosX(hAreaNo) + GetAreaAggregateRelativePosX(hAreaNo));
	}
	
	public static short GetAreaAggregateIconPosY( int hAreaNo )
	{
		return (short)(GetAreaPosY(hAreaNo) + GetAreaAggregateRelativePosY(hAreaNo));
	}


	/// <summary>
	/// Clearing the reference lets a later LoadAreaPositionData read the file again instead of
	/// returning false.
	/// </summary>
	public static void ReleaseAreaPositionData()
	{
		if(m_AreaPositionBuf != null)
		{
			Common.DebugLog("ReleaseAreaPositionData");
			m_AreaPositionBuf = null;
		}
	}

	/// <summary>
	/// Returns false only when a buffer already exists, and leaves that buffer unchanged; in every
	/// other case it returns true. The first 400 bytes (50 * 4 * 2) of the file are block-copied as
	/// raw shorts, so they are read in the machine's byte order.
	/// </summary>
	public static bool LoadAreaPositionData()
	{
		if(m_AreaPositionBuf != null)
		{
			Common.DebugLogWarning("AreaPositionData is already loaded.");
			return false;
		}

		const string filename = "WorldMapAreaPositionData";
		byte[] readBuf = null;
		if( ComLoad.BinaryLoad("Data/WorldMap/" + filename, ref readBuf ) )
		{
			m_AreaPositionBuf = new short[50*4];
			Buffer.BlockCopy( readBuf, 0, m_AreaPositionBuf, 0, 50*4*2 );

			readBuf = null;
		}
		Common.DebugLog("----- LoadAreaPositionData -----");

		return true;
	}
	
	public static void OnDestroy()
	{
	}

	public static void InitializeButtonUI()
	{
		// Creates the instance lazily; repeated calls keep the same instance until
		// FinalizeButtonUI or Initialize sets it to null.
		if(m_ButtonUI == null)
		{
			m_ButtonUI = new ButtonUI();
		}
	}
	
	public static void FinalizeButtonUI()
	{
		if(m_ButtonUI != null)
		{
			m_ButtonUI = null;
		}
	}

	public static void Initialize()
	{
		// Resets the UI object references, the selection, the survey id and the fade type, then
		// clears the net response references. The sequence fields, NetMain, the return and close
		// buttons, the tutorial, the sub menu, the deck flag and the position buffer keep their
		// values.
		m_ButtonUI				= null;
		m_CurrentObj			= null;
		m_MainUIObj				= null;

		m_LastSelectAreaNo		= -1;
		m_SurveyId				= 0;

		m_ChangeSeqFadeType		= eChangeSeqFadeType.USE_FADE_OUT_IN;

		InitializeNetParamRefer();
	}
	
	private static void InitializeNetParamRefer()
	{
		m_NetGetAreaList			= null;
		m_NetGetAreaInfo			= null;
		m_NetGetAreaInfoDetail		= null;
		m_NetGetAreaBattleResult	= null;
		m_NetGetWorldChronology		= null;
		m_NetGetNextBattleArea		= null;
		m_NetSelectNextBattleArea	= null;
	}

	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// Getter/Setter
	
	/// ワールドマップ用のネットワーク
	public static WorldMapNetMain NetMain
	{
		get{ return m_RefNetMain;}
		set{ m_RefNetMain = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamGetAreaList	NetGetAreaList
	{
		get{ return m_NetGetAreaList;}
		set{ m_NetGetAreaList = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamGetAreaInfo NetGetAreaInfo
	{
		get{ return m_NetGetAreaInfo;}
		set{ m_NetGetAreaInfo = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamGetAreaInfoDetail NetGetAreaInfoDetail
	{
		get{ return m_NetGetAreaInfoDetail;}
		set{ m_NetGetAreaInfoDetail = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamGetAreaBattleResult NetGetAreaBattleResult
	{
		get{ return m_NetGetAreaBattleResult;}
		set{ m_NetGetAreaBattleResult = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamGetWorldChronology NetGetWorldChronology
	{
		get{ return m_NetGetWorldChronology;}
		set{ m_NetGetWorldChronology = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamGetNextBattleArea NetGetNextBattleArea
	{
		get{ return m_NetGetNextBattleArea;}
		set{ m_NetGetNextBattleArea = value;}
	}
	public static nsWorldMapNet.WorldMapNetParamSelectNextBattleArea NetSelectNextBattleArea
	{
		get{ return m_NetSelectNextBattleArea;}
		set{ m_NetSelectNextBattleArea = value;}
	}
	
	/// 前回のシーケンスを参照
	public static ComWorldMap.eSeq PrevSeq
	{
		get{ return m_PrevSeq;}
		set{ m_PrevSeq = value;}
	}
	
	/// シーケンスを取得
	public static ComWorldMap.eSeq Seq
	{
		get{ return m_Seq;}
		set{ m_Seq = value;}
	}
	
	/// 次のシーケンス
	public static ComWorldMap.eSeq NextSeq
	{
		get{ return m_NextSeq;}
		set{ m_NextSeq = value;}
	}
	
	/// 次のゲームシーケンスは何か
	public static void SetNextSequence( ComWorldMap.eSeq hNextSeq, ComWorldMap.eChangeSeqFadeType hType )
	{
		// Only USE_FADE_OUT and USE_FADE_OUT_IN start GUIFader's fade-out here. NOT_USE_FADE and
		// USE_FADE_IN only record the type, which can be read back through ChangeSeqFadeType.
		m_NextSeq = hNextSeq;
		m_ChangeSeqFadeType = hType;
		if( m_ChangeSeqFadeType == eChangeSeqFadeType.USE_FADE_OUT
		 || m_ChangeSeqFadeType == eChangeSeqFadeType.USE_FADE_OUT_IN )
		{
			GUIFader.StartFadeOut();
		}
	}

	/// 現在のUIオブジェクトを参照
	public static WorldMapMenuBase CurrentObj
	{
		get{ return m_CurrentObj;}
		set{ m_CurrentObj = value;}
	}
	/// メインメニューのUIオブジェクトを参照
	public static WorldMapMenuBase MainUIObj
	{
		get{ return m_MainUIObj;}
		set{ m_MainUIObj = value;}
	}

	////最後に選択した領地
	public static int LastSelectAreaNo
	{
		get{ return m_LastSelectAreaNo;}
		set{ m_LastSelectAreaNo = value;}
	}

	public static bool DeckCheckFlag
	{
		get { return m_DeckCheckFlag; }
		set { m_DeckCheckFlag = value; }
	}

	public static int GetLastSelectNetAreaId()	//サーバに登録しているIdのほうを返す
	{
		// Turns the stored list index into the server id. For example, LastSelectAreaNo 6 returns
		// areaList[6].id, which requires NetGetAreaList to be set.
		if( m_LastSelectAreaNo < 0 )
		{
			return 0;
		}
		return m_NetGetAreaList.areaList[m_LastSelectAreaNo].id;
	}

	// 領地が自国の領地か
	public static bool IsMyCountryArea( eNationality hCountry )
	{
		// 自国の領地であるか
		eNationality nation = ComUser.ComUserGetNationality();
		if( nation != hCountry ) return false;
		return true;
	}
	public static bool IsMyCountryArea( WorldMapNetParamGetAreaData hArea )
	{
		// 自国の領地であるか
		eNationality nation = ComUser.ComUserGetNationality();
		// The area's country field is cast to eNationality and compared with the user's own
		// nationality.
		eNationality areaOwner = (eNationality)hArea.country;
		if( nation != areaOwner ) return false;
		return true;
	}
	// 領地の元来の国を返す
	public static eNationality GetOriginalCountryArea( WorldMapNetParamGetAreaData hArea )
	{
		// The result depends only on the id, not on the current owner. For example, id 10 gives
		// eEAST, 25 gives eWEST and 26 gives eEAST.
		if( hArea.id <= 24 || hArea.id == 26 ) return eNationality.eEAST;
		return eNationality.eWEST;
	}
	

	// 下部の移動場所選択メニュー
	public static MenuMain SubMenuMain
	{
		get{ return m_RefSubMenuMain;}
		set{ m_RefSubMenuMain = value;}
	}

	//メインのエリア一覧表示に使う
	public static bool	IsDispArea( int hAreaId )
	{
		// Filters by server id, unlike the IsBattleArea(int) overload below, which takes a list
		// index.
		if( TutorialAreaId == hAreaId ) return false;
		if( EventBattleAreaId == hAreaId ) return false;

		return true;
	}
	public static bool IsBattleArea( int hAreaNo )
	{
		// hAreaNo is a 0-based index into areaList and is not range-checked.
		WorldMapNetParamGetAreaData	areaData = m_NetGetAreaList.areaList[hAreaNo];
		if( areaData.status == (int)eWorldMapAreaStatus.BTL_AREA)
		{	
			return true;
		}
		return false;
	}
	// 戦闘可能領地リストからIDで検索してイベント領土かを取得する
	public static bool IsEventBattleArea( int hAreaId )
	{
		// A null battle list counts as no event area. Otherwise an entry must match both the id
		// and eventFlg == 1.
		if(m_NetGetAreaList.battleAreaList == null)
		{
			return false;
		}
		int num = m_NetGetAreaList.battleAreaList.Length;
		if( num < 1 ) return false;
		for( int i = 0; i < num; ++i )
		{
			WorldMapNetParamBattleAreaData areaData = m_NetGetAreaList.battleAreaList[i];
			if( areaData.id == hAreaId && areaData.eventFlg == 1 )
			{
				return true;
			}
		}
		return false;
	}
	
	public static bool IsBattleArea( WorldMapNetParamGetAreaData hData )
	{
		if( hData.status == (int)eWorldMapAreaStatus.BTL_AREA)
		{	//戦闘可能
			return true;
		}
		return false;
	}

	public static void SendReqWorldChronology()
	{
		// Requests the area list and the chronology first, then queues BATTLE_RECORD_FROM_ALL_RANK
		// behind a fade-out.
		m_RefNetMain.SendReqGetAreaList();			//エリア取得
		m_RefNetMain.SendReqGetWorldChronology();	//エリア戦闘状況取得
		SetNextSequence(
							ComWorldMap.eSeq.BATTLE_RECORD_FROM_ALL_RANK,
							eChangeSeqFadeType.USE_FADE_OUT_IN );	// フェードアウトしてから、次のシーケンスの処理へ。
	}
	
	public static void SendReqAreaResult( int hAreaId )
	{
		m_RefNetMain.SendReqGetAreaBattleResult( hAreaId );	//エリア戦闘状況取得
		SetNextSequence(
							ComWorldMap.eSeq.AREA_RESULT_FROM_REPORT_MAIL,
							eChangeSeqFadeType.USE_FADE_OUT_IN );	// フェードアウトしてから、次のシーケンスの処理へ。
		// Converts the 1-based area id into the 0-based areaList index. For example, id 7 becomes
		// 6, so GetLastSelectNetAreaId later reads areaList[6].id.
		m_LastSelectAreaNo	= (hAreaId - 1);	//領土番号って最初から1オリジンだった・・・
	}
	
	public static void SendReqAreaSurvey( int hSurveyId )
	{
		// Stores the id before sending, so SurveyId reflects the request in flight.
		m_SurveyId = hSurveyId;
		m_RefNetMain.SendReqGetAreaList();						// エリア一覧（一緒に戦いに行く領土取得などで使う
		m_RefNetMain.SendReqGetNextBattleArea( hSurveyId );
		SetNextSequence(
							ComWorldMap.eSeq.MAIN_FROM_AREA_SURVEY_MAIL,
							eChangeSeqFadeType.USE_FADE_OUT_IN );	// フェードアウトしてから、次のシーケンスの処理へ。
	}
	
	public static bool IsAggregating()
	{
		// Reads the single-area info response; the overload below reads an entry of the area list
		// instead. Both treat IN_AGGREGATE and WAIT_END_BTL as aggregating.
		eWorldMapAreaStatus areaStatus = (eWorldMapAreaStatus)m_NetGetAreaInfo.status;
		if( areaStatus == eWorldMapAreaStatus.IN_AGGREGATE
		 || areaStatus == eWorldMapAreaStatus.WAIT_END_BTL )
		{	//集約中
			return true;
		}
		return false;
	}
	
	public static bool IsAggregating( int hAreaNo )
	{
		eWorldMapAreaStatus areaStatus = (eWorldMapAreaStatus)m_NetGetAreaList.areaList[hAreaNo].status;
		if( areaStatus == eWorldMapAreaStatus.IN_AGGREGATE
		 || areaStatus == eWorldMapAreaStatus.WAIT_END_BTL )
		{	//集約中
			return true;
		}
		return false;
	}
	
	public static int SurveyId
	{
		get{ return m_SurveyId;}
	}

	public static WorldMapTutorial Tutorial
	{
		get{ return m_RefTutorial; }
		set{ m_RefTutorial = value; }
	}

	public static ButtonUI Button
	{
		get{ return m_ButtonUI;}
	}
	
	public static ReturnButtonUI RtnBtnUI
	{
		get{ return m_RefReturnButton; }
		set{ m_RefReturnButton = value; }
	}
	
	public static CloseButtonUI CloseBtnUI
	{
		get{ return m_RefCloseButton; }
		set{ m_RefCloseButton = value; }
	}

	// チュートリアルバトルクリアのチェック
	public static eTutoBattle1State GetTutoBattle1State()
	{
		// Tutorial is treated as in progress when it has not ended (ChkTutoEnd: eNONE, a user with
		// no tutorial, counts as ended) and its number is at or below ePVE4.
		if(	!ComTutorial.ChkTutoEnd()
		 && (int)ComTutorial.GetTutoNo() <= (int)ComTutorial.eTutoNo.ePVE4 )
		{	//チュートリアルプレイ中
			// While the tutorial is running, the result depends only on the clear flag of
			// eBATTLE1.
			if(ComTutorial.ChkTutoClearFlg( ComTutorial.eTutoNo.eBATTLE1 ) )
			{
				return eTutoBattle1State.NOW_BATTLE1_CLEAR;
			}else{
				return eTutoBattle1State.NOW_BATTLE1_NOT_CLEAR;
			}
		}else{
			//もう終わっている
			return eTutoBattle1State.ALREADY_CLEAR;
		}
	}
	
	// 報酬カードIdを与え、報酬カードの名前を返す。
	private static string GetRewardCardCharaName(int hCardId)
	{
		int charaId = Param2Common.Param2CommonGetParamCard(hCardId).GetCharaId();
		return ComGame.GetCharaName(charaId);
	}
	
	// 報酬カードIdを与え、報酬カードのレアリティ名を返す。
	private static string GetRewardCardRareName(int hCardId)
	{
		// The rarity value indexes CARD_RARE_NAME, so values 0 to 6 map to the seven names and any
		// other value throws.
		int rare = Param2Common.Param2CommonGetParamCard(hCardId).GetMasterUnit().GetParam((int)MASTER_PARAM_UNIT.e_RARITY);
		return CARD_RARE_NAME[rare];
	}
	
	public static string GetRewardCardName(int hCardId)
	{
		// The rarity name is placed directly before the character name with no separator, e.g.
		// "SR" followed by the name.
		return GetRewardCardRareName(hCardId) + GetRewardCardCharaName(hCardId);
	}
	
	// チュートリアルの戦闘1を含めた、戦闘可能領地リストの中での、指定領地のインデックスを返す。
	public static int GetBattleAreaIndex( WorldMapNetParamGetAreaData hArea )
	{
		int i;
		int max = 0;
		if(m_NetGetAreaList.battleAreaList != null)
		{
			max = m_NetGetAreaList.battleAreaList.Length;
		}
		
		// Only ALREADY_CLEAR is greater than NOW_BATTLE1_CLEAR, so the search runs only after the
		// tutorial and gives 0 during it. A null list leaves max at 0, which gives -1.
		if( (int)ComWorldMap.GetTutoBattle1State() > (int)eTutoBattle1State.NOW_BATTLE1_CLEAR )
		{	//チュートリアルが終了している
			for( i = 0; i < max; ++i )
			{
				var battleArea = m_NetGetAreaList.battleAreaList[i];
				if(battleArea.id == hArea.id)
				{
					return i;
				}
			}
		}else{
			return 0;	//チュートリアルならインデックス0しかない
		}
		return -1;
	}
	
	// 指定領地がイベント領地であれば、その領地のIDを返す。
	public static int GetEventBattleAreaIndex( WorldMapNetParamGetAreaData hArea )
	{
		// Returns the matching area's own id rather than a list position, and only for entries
		// with a nonzero eventFlg. It gives -1 during the tutorial or when no event entry matches.
		if( (int)ComWorldMap.GetTutoBattle1State() > (int)eTutoBattle1State.NOW_BATTLE1_CLEAR )
		{	//チュートリアルが終了している
			// As in GetBattleAreaIndex, a null battle list yields -1.
			if( NetGetAreaList.battleAreaList == null ) return -1;
			foreach( var battleArea in NetGetAreaList.battleAreaList )
			{
				if (  battleArea.eventFlg == 0 ) continue;
				if ( battleArea.id == hArea.id )
				{
					return battleArea.id;
				}
			}
		}else{
			return -1;	//チュートリアルなら戦闘できない
		}
		return -1;
	}
	
	// チュートリアルの戦闘1と拠点を除いた、戦闘可能領地リストの中での、指定領地のインデックスを返す。
	public static int GetBattleAreaIndexWithoutHome( WorldMapNetParamGetAreaData hArea )
	{
		int i;
		int count = 0;
		int max = 0;
		if(m_NetGetAreaList.battleAreaList != null)
		{
			max = m_NetGetAreaList.battleAreaList.Length;
		}
		
		if( (int)ComWorldMap.GetTutoBattle1State() > (int)eTutoBattle1State.NOW_BATTLE1_CLEAR )
		{	//チュートリアルが終了している
			for( i = 0; i < max; ++i )
			{
				var battleArea = m_NetGetAreaList.battleAreaList[i];
				// IsHomeArea takes a list index, hence id-1. Skipped home and event entries do not
				// advance count. For example, with [home, event, C, D], area D gives 1.
				if( IsHomeArea(battleArea.id-1) ) continue;
				if( battleArea.eventFlg == 1 ) continue;
				if(battleArea.id == hArea.id)
				{
					return count;
				}
				++count;
			}
		}else{
			return 0;	//チュートリアルならインデックス0しかない
		}
		return -1;
	}
	
	// 周辺のエリアの情報の中での、指定領地のインデックスを返す。
	public static int GetSurveyAreaIndex( WorldMapNetParamGetAreaData hArea )
	{
		// Dereferences the next-battle response before checking the tutorial state, so that
		// response must be set even during the tutorial. This overload returns -1 during the
		// tutorial, while the int overload returns 0.
		WorldMapNetParamGetNextBattleAreaData[] array = m_NetGetNextBattleArea.areaIdList;

		if( (int)ComWorldMap.GetTutoBattle1State() > (int)eTutoBattle1State.NOW_BATTLE1_CLEAR )
		{	//チュートリアルが終了している
			for( int i = 0; i < array.Length; ++i )
			{
				if( hArea.id == array[i].areaId )
				{
					return i;
				}
			}
		}
		return -1;	//チュートリアルではNextBattleAreaIsNewは存在しない
	}

	public static int GetSurveyAreaIndex( int hAreaNo )
	{
		// hAreaNo is a list index that is translated to the area record before the lookup by
		// areaId.
		WorldMapNetParamGetAreaData hArea = m_NetGetAreaList.areaList[hAreaNo];
		WorldMapNetParamGetNextBattleAreaData[] array = m_NetGetNextBattleArea.areaIdList;

		if( (int)ComWorldMap.GetTutoBattle1State() > (int)eTutoBattle1State.NOW_BATTLE1_CLEAR )
		{	//チュートリアルが終了している
			for( int i = 0; i < array.Length; ++i )
			{
				if( hArea.id == array[i].areaId )
				{
					return i;
				}
			}
		}else{
			return 0;	//チュートリアルではNextBattleAreaIsNewは存在しない
		}
		return -1;
	}
	
	public static bool IsHomeArea( int hAreaNo )
	{
		WorldMapNetParamGetAreaData areaData = m_NetGetAreaList.areaList[hAreaNo];
		// Only the LIVING land type counts as a home area.
		if( ComWorldMap.GetAreaLandType( areaData ) == eWorldMapAreaLandType.LIVING )
		{	//住居
			return true;
		}
		return false;
	}

	public static bool IsHomeArea( WorldMapNetParamGetAreaData hData )
	{
		if( ComWorldMap.GetAreaLandType( hData ) == eWorldMapAreaLandType.LIVING )
		{	//住居
			return true;
		}
		return false;
	}

	public static bool IsSurveyArea( int hAreaId )
	{
		if( m_NetGetNextBattleArea == null ) return false;	//存在しないネットの値への参照は持たない
		WorldMapNetParamGetNextBattleAreaData[] array = m_NetGetNextBattleArea.areaIdList;
		// A linear scan by server id; duplicate ids in the list still return true on the first
		// match.
		for( int i = 0; i < array.Length; i++ )
		{
			if( hAreaId == array[i].areaId )
			{
				return true;
			}
		}
		return false;
	}
	
	// エリア名を取得する
	public static string GetAreaName( int hAreaId )
	{
		// The id is used directly as the first index of the name table, and column 0 holds the
		// name returned here.
		return AreaNameImport.m_AreaNameStr[hAreaId, 0];
	}

	public static eWorldMapAreaLandType GetAreaLandType( WorldMapNetParamGetAreaData hArea )
	{
		return (eWorldMapAreaLandType)hArea.landType;
	}

	public static eWorldMapAreaLandType GetAreaLandType( int hAreaNo )
	{
		return (eWorldMapAreaLandType)m_NetGetAreaList.areaList[hAreaNo].landType;
	}

	// シーケンス切り替え時のフェードタイプ
	public static eChangeSeqFadeType ChangeSeqFadeType 
	{
		get {
			return m_ChangeSeqFadeType;
		}
		set {
			m_ChangeSeqFadeType = value;
		}
	}

	//画面の表示状態によりGメニューを使用できるか
	//一応、関数に分けておく
	public static bool isGMenuUseTiming()
	{
		ComWorldMap.eSeq seq = Seq;
		// The global menu is allowed only while the current sequence is MAIN; every other sequence
		// returns false.
		if( seq == ComWorldMap.eSeq.MAIN ) return true;
		return false;
	}
	
	public static bool isNewWorldMap
	{
		get
		{
			// Seasons 4 and above return true, e.g. season 3 gives false and season 4 gives true.
			return( ComUser.ComUserGetSeason() >= 4  );
		}
	}

	public static void scrollBegin( ref ScrollGUI _gui )
	{
		// Delegates unchanged to ComDivision, so both screens share one scroll setup.
		ComDivision.scrollBegin(ref _gui);
	}
	// 報酬名を取得
	public static string GetAreaInfoRewardName( eAreaInfoRewareName hType )
	{
		string[] nameTable =
		{
			"TICKET Dummy",
			"DCT",
			"TP",
			"GP",
			"CP",
			"FOOD",
			"STEEL",
			"RAGNITE",
			"CARD Dummy",
			"ITEM Dummy",
		};
		// The table order follows eAreaInfoRewareName, from TICKET at 0 to ITEM at 9. NUM (10) has
		// no entry, so passing it throws IndexOutOfRangeException.
		return nameTable[(int)hType];
	}

	//画面の表示優先度 (各ウインドウは 97)
	public const short DISP_STAGE_PRI = 96;
	//補給・後方支援部隊がいる
	public const short VALID_OTHER_SUPPORT = 1;

	//エリア情報ウインドウのアニメ番号
	public enum eWindowInfoAnimeNo
	{
		OTHER = 0,
	}
	//エリア情報ウインドウの枠 (0 は戦闘中の東側)
	public enum eWindowInfoState
	{
		/// <summary>
		/// Starts at 1, which leaves 0 for the east-side in-battle frame; NO_BATTLE is 2 and
		/// ISOLATE is 3.
		/// </summary>
		IN_BATTLE_WEST_ALLY = 1,
		NO_BATTLE,
		ISOLATE,
	}

	//チュートリアル戦闘1の段階 : GetTutoBattle1State() と比べる値
	public static class eTUTO_BATTLE_STATE
	{
		/// <summary>
		/// These constants alias eTutoBattle1State values, so callers compare them directly with
		/// GetTutoBattle1State(). S1 also equals WAIT.
		/// </summary>
		public const eTutoBattle1State S1 = eTutoBattle1State.NOW_BATTLE1_CLEAR;	//報酬表示
		public const eTutoBattle1State S2 = eTutoBattle1State.ALREADY_CLEAR;		//拠点情報表示
	}
	public static class eWorldMapTutorialState
	{
		public const eTutoBattle1State CONFIRM_DONE = eTutoBattle1State.ALREADY_CLEAR;
	}
	public static class eWorldMapTutorialStep
	{
		public const eTutoBattle1State OP_PHASE_BTL1 = eTutoBattle1State.NOW_BATTLE1_NOT_CLEAR;
		/// <summary>
		/// OP_PHASE_BTL3, CONFIRM_DONE and S2 all share ALREADY_CLEAR, so they match the same
		/// state.
		/// </summary>
		public const eTutoBattle1State OP_PHASE_BTL3 = eTutoBattle1State.ALREADY_CLEAR;
	}
}
