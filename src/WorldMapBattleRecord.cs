/*
 * Builds and shows the world chronology screen: a scrolling list of dated event lines, the area
 * counts for each side, and a button to the full ranking. OnAwake creates the FlashUI parts,
 * scores, ranking button, title message and a table of six message builders indexed by event type.
 * When network data arrives, OnNetRecvCompleteWithChangeSeq fills one BattleRecordGui per
 * chronology entry, stacks them by line count, counts the areas and sizes the scroll content.
 * OnUpdate turns the scroll position into a window of at most DISP_LOG_MAX records, and
 * OnGUIUpdate draws that window inside the scroll view. OnEnableUpdate and OnDisableUpdate switch
 * drawing of the messages, scores and animations together.
 */
using UnityEngine;
using nsMsgEnum;
using nsGUI;
using System;
using System.Collections.Generic;
using nsWorldMapNet;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;

/// <summary>
/// 戦歴表示
/// </summary>
public class WorldMapBattleRecord : WorldMapMenuBase
{
	/// <summary>
	/// Shared signature of the six message builders. They fill hRecordGui's content message from
	/// hData at y = hPosY.
	/// </summary>
	delegate void DelegateFunc(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY);

	/// <summary>
	/// アニメ番号
	/// </summary>
	private enum eAnmNo
	{
		/// <summary>
		/// Indexes m_Anm and the parallel SEC_HALF, SEC_CAMP_BG and fileList arrays in OnAwake.
		/// </summary>
		BG	= 0,/// <summary>背景</summary>
		BASE,	/// <summary>ベース</summary>
		RNK,	/// <summary>順位ボタン</summary>

		NUM	/// <summary>数</summary>
	}

	/// <summary>
	/// メッセージ番号
	/// </summary>
	private enum eMsgNo
	{
		/// <summary>
		/// Indexes m_Msg. TITLE is the only message.
		/// </summary>
		TITLE = 0,	/// <summary>スタッツ文字</summary>

		NUM	/// <summary>数</summary>
	}

	/// <summary>
	/// スコア番号
	/// </summary>
	private enum eScoreNo
	{
		/// <summary>
		/// Indexes m_Score and SEC_SCORE in InitializeScore.
		/// </summary>
		WEST_AREA_NUM = 0,	/// <summary>西側エリア数</summary>
		EAST_AREA_NUM,		/// <summary>東側エリア数</summary>

		NUM,	/// <summary>数</summary>
	}

	/// <summary>
	/// 陣営名
	/// </summary>
	private readonly string[] m_Alliance =
	{
		"ウエスト・アライアンス",
		"イースト・アライアンス"
	};

	//
	// ボタン管理
	//

	/// <summary> ランキングボタンの文字位置 </summary>
	private short[] m_RnkBtnLbl	= new short[]{ 6, 7, 8, 9 };

	/// <summary> ログ表示数  </summary>
	private const int DISP_LOG_MAX = 8;


	//
	// 戦歴表示
	//
	
	/// <summary> ログ表示範囲 </summary>
	public Rect m_LogWindowRect;

	/// <summary> 行間余白 </summary>
	public int m_LineSpace;
	
	/// <summary> 表示開始位置 </summary>
	public int m_MsgStartPosyOffset;

	/// <summary> 順位ボタン位置X </summary>
	public int m_RankButtonPosX;

	/// <summary> 日付メッセージ位置X </summary>
	public int m_DayMsgPosX;

	/// <summary> 内容メッセージの相対位置 </summary>
	public int m_ContentMsgRelativeX;

	/// <summary> スクロールバーのボタン位置X </summary>
	public int m_ScrFakeBarX;

	/// <summary> スクロールバーのボタン位置Y </summary>
	public int m_ScrFakeBarY;

	/// <summary> コールバック </summary>
	private DelegateFunc[] m_GuiMsgFuncList;

	/// <summary> 戦歴数 </summary>
	private int m_RecordNum;

	/// <summary> 戦歴の表示する高さ </summary>
	private int m_LogContentsHeight;

	/// <summary> 内容メッセージ位置X </summary>
	private int m_ContentMsgPosX;

	/// <summary> 現在のワールド </summary>
	private short m_World;
	/// <summary> 現在のシーズン </summary>
	private short m_Season;

	/// <summary> スクロールカーソル </summary>
	private int m_ScrCursor;
	/// <summary> スクロールカーソルの最大値 </summary>
	private int m_ScrMax;
	/// <summary> スクロールバー </summary>
	private ScrollGUI m_ScrGUI;

	/// <summary> GUIで描画する戦歴のリスト </summary>
	private List<BattleRecordGui> m_BattleRecordGuiList;


	/// <summary>
	/// 開始処理.
	/// </summary>
	protected override void OnAwake()
	{
		// The arrays are sized from the enums, so adding an enum member also requires a matching
		// entry in each parallel table below.
		m_Anm		= new int[(int)eAnmNo.NUM];
		m_Score		= new int[(int)eScoreNo.NUM];

		m_ScrGUI = new ScrollGUI();

		// FlashUIデータ読み込み
		int[] SEC_HALF	    = new int[] { 4, // 基本情報
						                  12, // 部隊総合順位
						                  6}; // 部隊総合順位ボタン
		// HalfUiDataの種類で配列の内容変更
		int[] SEC_CAMP_BG = ComWorldMap.isNewWorldMap ? new int[] {
														143, // 基本情報
														127, // 背景
														122} 
						              : new int[] {
						                143, // 基本情報
						                127, // 背景
														129};
        string[][] fileList = new string[][]{
        	                  nsCOMMON.common_anm_data.AnmList,
        	                  nsCAMP_MARCH.camp_march_anm_data.AnmList,
        	                  nsCAMP_MARCH.camp_march_anm_data.AnmList };
		
		// 作戦会議のFlashUI
		for( int i = 0; i < (int)eAnmNo.NUM; ++i ){
			// Entry i is built from SEC_HALF[i], fileList[i] and SEC_CAMP_BG[i], so the three
			// arrays must stay aligned with eAnmNo.
			m_Anm[i] = m_RefFlaUI.SetData( SEC_HALF[i], fileList[i], SEC_CAMP_BG[i], false );
			m_RefFlaUI.SetPri( m_Anm[i], 97 );
		}

		// 陣地
		short textNo = 0;
		// The base animation label switches from 0 to 5 for an eastern user.
		if( nsCommon.ComUser.ComUserGetNationality() == nsCommon.eNationality.eEAST )
		{
			textNo = 5;
		}
		short baseNo   = 2;
		m_RefFlaUI.PlayAnimeOnce( m_Anm[ (int)eAnmNo.BG ], baseNo );
		m_RefFlaUI.PlayAnimeOnce( m_Anm[ (int)eAnmNo.BASE ], textNo );

		// ランキングボタン初期化
		InitializeRankingButton();

		// スコア初期化
		InitializeScore();

		m_RecordNum = 0;
		m_LogContentsHeight = 0;
		m_World = 0;
		m_Season = 0;
		m_ScrCursor = 0;
		m_ScrMax = 0;

		m_BattleRecordGuiList = new List<BattleRecordGui>();

		
		// Position matters: a chronology eventType t runs entry t - 1. For example, eventType 3
		// calls InitializeEndAreaBattleMessage.
		m_GuiMsgFuncList = new DelegateFunc[]{
			InitializeStartGameMessage,
			InitializeStartAreaBattleMessage,
			InitializeEndAreaBattleMessage,
			InitializeBornMarshalMessage,
			InitializeBornBigDivisionMessage,
			InitializeEndGameMessage
		};

		// メッセージ関係
		m_Msg					= new Message[ (int)eMsgNo.NUM];
		for( int i = 0; i < (int)eMsgNo.NUM; ++i ){
			m_Msg[ i ]			= new Message();
		}
	}

	/// <summary>
	/// スコアの初期化.
	/// </summary>
	void InitializeScore(){
		// 西側、東側エリア数スコア
		int[] SEC_SCORE			= new int[]{ 2084,
											 2083};

		// One score display per side, attached to the base animation, with the same priority,
		// spacing and side setting.
		for( int i = 0; i < (int)eScoreNo.NUM; ++i ){
			m_Score[ i ]		= m_RefFlaUI.SetScoreData( m_Anm[ (int)eAnmNo.BASE ], SEC_SCORE[ i ], 0 );
			m_RefFlaUI.SetScorePri( m_Score[ i ], 97 );
			m_RefFlaUI.SetScoreSpaceSize( m_Score[ i ], 26 );
			m_RefFlaUI.SetScoreSide( m_Score[ i ],1 );
		}
	}

	/// <summary>
	/// ランキングボタン初期化.
	/// </summary>
	void InitializeRankingButton(){
		// ランキングボタン初期化
		int SEC_RNKBTN_LBL		= 2280;
		int SEC_RNKBTN_LBL_SUB	= 2283;
	    int SEC_RNKBTN_TEX		= 2134;
	    int SEC_RNKBTN_BTN		= 2105;

		// 位置調整
		m_RefFlaUI.SetPos( m_Anm[ (int)eAnmNo.RNK ], m_RankButtonPosX, 418.0f );

		// テクスチャ差し替え
		m_RefFlaUI.ReplaceImageTex( m_Anm[ (int)eAnmNo.RNK ], SEC_RNKBTN_LBL, SEC_RNKBTN_TEX );
		// Called only from OnAwake after m_Anm is set, and placed at the current m_RankButtonPosX.
		m_RefFlaUI.ReplaceImageTex( m_Anm[ (int)eAnmNo.RNK ], SEC_RNKBTN_LBL_SUB, -1 );

		m_RefFlaUI.PlayAnimeOnce( m_Anm[ (int)eAnmNo.RNK ], m_RnkBtnLbl[ 0 ] );
		// The four m_RnkBtnLbl labels are handed to the button, and label 0 is also played first
		// as its initial pose.
		m_ButtonUI.AddButton( m_Anm[ (int)eAnmNo.RNK ], SEC_RNKBTN_BTN, OnRankingButton, m_RnkBtnLbl[ 0 ], m_RnkBtnLbl[ 1 ], m_RnkBtnLbl[ 2 ], m_RnkBtnLbl[ 3 ] );
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	public override void OnReturnButton()
	{
		// Requests a fresh area list before returning to the main map sequence.
		ComWorldMap.NetMain.SendReqGetAreaList();
		SetNextSequence( ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE );
	}

	/// <summary>
	/// ランキングボタン押下時
	/// </summary>
	private void OnRankingButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		// The menu scene fields are set before the sequence change, with PrevScene naming this
		// stats screen.
		nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.RANKING_ALL;
		nsMenu.MenuData.RootScene =	 nsMenu.MenuData.eScene.RANKING_ALL;
		nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.WORLD_MAP_STATS;
		
		SetNextSequence( ComWorldMap.eSeq.TO_ALL_RANKING, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT );
	}

	/// <summary>
	/// int16型に変換が成功したかチェック
	/// </summary>
	private bool IsSuccessConverToInt16( string hStr, out short hOutVal)
	{
		// On failure the out value is forced to 1, so callers that ignore the return still index
		// m_Alliance in range. For example, "x" gives index 1, the second alliance.
		bool success = Int16.TryParse( hStr , out hOutVal);
		if( !success )
		{
			nsCommon.Common.DebugLogWarning( hStr + " can't convert to number");
			hOutVal = 1; // 例外回避
		}
		return success;
	}

	/// <summary>
	/// 戦役開始のメッセージを作る
	/// </summary>
	private void InitializeStartGameMessage(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY)
	{
		eMsgNum msgNum = eMsgNum.MSG_BTLREC_WAR_START;     // xx区間の北方ゲート攻防戦を開始しました
        // The start message shows the world and season from the last chronology response.
        hRecordGui.m_ContentMsg.SetMessage(msgNum, m_ContentMsgPosX, hPosY, new object[] { m_World , m_Season  });
	}

	/// <summary>
	/// 戦役終了のメッセージを作る
	/// </summary>
	private void InitializeEndGameMessage(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY)
	{
		eMsgNum msgNum = eMsgNum.MSG_BTLREC_WAR_END; // xx中央エリアを占領しました
		// 攻撃側の陣営
		short attackAlly;
		IsSuccessConverToInt16( hData.eventParam01 , out attackAlly );
		// eventParam01 selects the alliance name. Parsed values other than 0 or 1 fall outside
		// m_Alliance's two entries.
		string str_atk_ally = m_Alliance[attackAlly];

		hRecordGui.m_ContentMsg.SetMessage(msgNum , m_ContentMsgPosX, hPosY , new object[]{str_atk_ally, m_Season });
		// Replaced word 0 is the alliance, the first message argument.
		SetReplaceWordColor(hRecordGui, 0, attackAlly );
	}
	
	/// <summary>戦歴に使用パラメータから色を設定する処理</summary>
	private void SetReplaceWordColor(BattleRecordGui hRecordGui,int hIndex,short hCountry)
	{
		// The own side is drawn blue (0,0,255) and the other side red (255,0,0). hCountry is
		// compared with the user's nationality as a byte value.
		bool isOwnCountry = ( hCountry == (byte)nsCommon.ComUser.ComUserGetNationality()) ? true : false;
		
		int r = isOwnCountry ? 0 : 255;
		int g = isOwnCountry ? 0 : 0;
		int b = isOwnCountry ? 255 : 0;
		hRecordGui.m_ContentMsg.SetReplaceWordColor( hIndex , r , g, b );
	}
	
	/// <summary>
	/// 戦役開始の内容を作る.
	/// </summary>
	void InitializeStartAreaBattleMessage(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY){
		eMsgNum msgNum = eMsgNum.MSG_BTLREC_ATK_START_NO_NL;     // ウェスト・アライアンスがXXXに侵攻を開始しました
		
		short attackAlly;
		IsSuccessConverToInt16( hData.eventParam01 , out attackAlly );
		string str_ally = m_Alliance[ attackAlly ];
		
		short areaNo;  // エリア名番号
		IsSuccessConverToInt16( hData.eventParam02 , out areaNo);
		// The name lookup uses areaNo as parsed, while the land type lookup below uses areaNo - 1.
		string str_area = ComWorldMap.GetAreaName( areaNo );
		
		nsWorldMapNet.eWorldMapAreaLandType areaType = ComWorldMap.GetAreaLandType( areaNo - 1);
		// Fort areas switch to the message without the _NO_NL suffix.
		if( areaType == nsWorldMapNet.eWorldMapAreaLandType.FORT ){
			msgNum = eMsgNum.MSG_BTLREC_ATK_START;     // XX共和国がXXXに侵攻を開始しました
		}
		
		hRecordGui.m_ContentMsg.SetMessage(msgNum, m_ContentMsgPosX, hPosY, new object[]{str_ally,str_area} );
		SetReplaceWordColor(hRecordGui, 0, attackAlly );
	}
	
	/// <summary>
	/// 戦役終了の内容を作る.
	/// </summary>
	void InitializeEndAreaBattleMessage(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY){
		eMsgNum msgNum;
		
		// 終了理由
		short endReason;
		IsSuccessConverToInt16( hData.eventParam01, out endReason);

		// 戦闘終了者
		string winName = hData.eventParam02;

		// 占領したアライアンス
		short winAlliance;
		IsSuccessConverToInt16( hData.eventParam03, out winAlliance);

		// 占領されたエリア名
		short areaNo;
		IsSuccessConverToInt16( hData.eventParam04, out areaNo);
		string areaName = ComWorldMap.GetAreaName( areaNo );

		// 占領時の戦闘
		short winFrom;
		IsSuccessConverToInt16( hData.eventParam05, out winFrom);
						
		string alliance = m_Alliance[ winAlliance ];
		
		
		
		// 攻めて終わった場合
		if (endReason == 0){
			if (winFrom == 0){
				// 攻撃側が占領したら
				msgNum = eMsgNum.MSG_BTLREC_BTLEND_ATK_UNIT; // 総司令官Nが所属するXX共和国がXXXを奪取しました。			
			}else{
				// 部隊主催
				// 守備側が退却した
				msgNum = eMsgNum.MSG_BTLREC_BTLEND_DEF_UNIT;
			}
		}else{
			// 大隊
			if (winFrom == 0){
				msgNum = eMsgNum.MSG_BTLREC_BTLEND_ATK_DIV;	// 攻め終了者君が率いるXX共和国軍がXXXを奪取しました。
				
			}else{
				msgNum = eMsgNum.MSG_BTLREC_BTLEND_DEF_DIV; // 守り終了者君が率いるXX共和国軍がXXXから退却しました。
			}
		}
		// The alliance is the second argument here, so replaced word 1 is colored instead of 0.
		hRecordGui.m_ContentMsg.SetMessage(msgNum, m_ContentMsgPosX, hPosY, new object[]{winName,alliance,areaName});
		SetReplaceWordColor(hRecordGui, 1, winAlliance );
	}
	
	/// <summary>
	/// 総司令官生誕の内容を作る.
	/// </summary>
	void InitializeBornMarshalMessage(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY){
		eMsgNum msgNum;
		
		// 総司令官か？
		short is_marshal;
		IsSuccessConverToInt16(hData.eventParam01, out is_marshal);

		// 陣営
		short ally;
		IsSuccessConverToInt16( hData.eventParam02, out ally);
		string alliance = m_Alliance[ ally ]; // ユーザーの陣営指定の陣営(リールタイムにユーザーがアライアンスを選択できるように変更。ゲート襲撃と同じ変更)
		
		// 司令官名
		string str_name = hData.eventParam03;
        
        // 総司令官or総司令官代行で分ける
		if( is_marshal == 0 )
		{
			msgNum = eMsgNum.MSG_BTL_REC_MARSHAL;  // Xアライアンスの総司令官名のXXXが就任しました
		}
		else
		{
			msgNum = eMsgNum.MSG_BTL_REC_GENERAL;	// Xアライアンスの総司令官代行のXXXが就任しました。
		}
		
		hRecordGui.m_ContentMsg.SetMessage(msgNum, m_ContentMsgPosX, hPosY, new object[]{alliance, str_name});
        SetReplaceWordColor(hRecordGui, 0, ally );
	}
	
	/// <summary>
	/// 兵団生誕の内容を作る.
	/// </summary>
	void InitializeBornBigDivisionMessage(BattleRecordGui hRecordGui,WorldMapNetParamGetWorldChronologyData hData,int hPosY){
		eMsgNum msgNum;
		
		// 陣営
		short ally;
		IsSuccessConverToInt16( hData.eventParam01, out ally);
		string attackAlliance = m_Alliance[ ally ]; // ユーザーの陣営指定の陣営(リールタイムにユーザーがアライアンスを選択できるように変更。ゲート襲撃と同じ変更)
		
		msgNum = eMsgNum.MSG_BTL_REC_BIG_DIV;	  // Xアライアンスに所属するXXXの部隊が結成されました。
		string divName = hData.eventParam02;	//部隊名
		
		// Alliance name first and unit name second, so replaced word 0 is the alliance.
		hRecordGui.m_ContentMsg.SetMessage(msgNum, m_ContentMsgPosX, hPosY, new object[]{attackAlliance, divName});
        SetReplaceWordColor(hRecordGui, 0, ally );
	}

	/// <summary>
	/// 開始時の処理.
	/// </summary>
	protected override void Start()
	{
	}
	
	/// <summary>
	/// 戦歴リストの初期化
	/// </summary>
	private void AddBattleRecordGuiList( int hIndex )
	{
		// Adds at most one element per call. UpdateLogListDisp calls it with consecutive indexes
		// from the current count, so the list grows to the record count and never shrinks.
		if( m_BattleRecordGuiList.Count <= hIndex )
		{
			m_BattleRecordGuiList.Add( new BattleRecordGui() );
		}
	}

	/// <summary>
	/// メッセージの表示.
	/// </summary>
	void UpdateLogListDisp(){
		int dispCnt = 0;					// 表示数
		// 表示位置はの計算はリストの上から
		int msgDispPosY = (int)m_LogWindowRect.y + m_MsgStartPosyOffset;     	// 表示位置Y
		int offsetMsgDispPosY = 0;			// 行ごとに増やすY分

		// 番号
		short chronologyEventType 	= 0; 	// 種類
		short chronologyElapsedDays = 0; 	// 経過
		// Counts and world/season reset first, so a null chronology list leaves zero records and a
		// title showing 0 and 0.
		m_RecordNum = 0;
		m_LogContentsHeight = 0;
		m_World = 0;
		m_Season = 0;

		BattleRecordGui battleRecordGui;
		WorldMapNetParamGetWorldChronologyData chronology;
		
		int size = m_BattleRecordGuiList.Count;
		// 戦歴が存在していたら
		if( ComWorldMap.NetGetWorldChronology.chronologyList != null ){
			m_RecordNum = ComWorldMap.NetGetWorldChronology.chronologyList.Length;
			
			// Reused GUI objects cover the first size records, and only the extra ones are
			// created.
			for( int i = size; i < m_RecordNum; ++i )
			{
				AddBattleRecordGuiList( i );
			}
			m_World = ComWorldMap.NetGetWorldChronology.world;
			m_Season = ComWorldMap.NetGetWorldChronology.season;
		}
		
		m_Msg[ (int)eMsgNo.TITLE ].SetMessage(eMsgNum.MSG_MRC_BTLREC_TITLE, 482,126, new object[]{m_World , m_Season  } );
		
		// The title is drawn only for the two battle record sequences.
		if (ComWorldMap.NextSeq != ComWorldMap.eSeq.BATTLE_RECORD && ComWorldMap.NextSeq != ComWorldMap.eSeq.BATTLE_RECORD_FROM_ALL_RANK)
        {
            m_Msg[ (int)eMsgNo.TITLE ].SetDrawFlag(false);
        }
		
		// 内容メッセージのX位置をここで計算しておく
		m_ContentMsgPosX = m_DayMsgPosX + m_ContentMsgRelativeX;
		
		for( int i = 0; i < m_RecordNum; ++i )
		{
			chronology = ComWorldMap.NetGetWorldChronology.chronologyList[ i ];
			
			battleRecordGui = m_BattleRecordGuiList[ i ];
			
			chronologyElapsedDays 	= chronology.elapsedDays;
			chronologyEventType 	= chronology.eventType;
			
			// イベントの種別が正しくなかったら何もしない
			if( chronologyEventType < 1 || chronologyEventType > m_GuiMsgFuncList.Length ) continue;
			
			// 日付メッセージ
			battleRecordGui.m_DayMsg.SetMessage( eMsgNum.MSG_BTLREC_DAYS , m_DayMsgPosX , msgDispPosY , new object[]{chronologyElapsedDays} );
			
			// 内容メッセージ
			m_GuiMsgFuncList[chronologyEventType-1].Invoke( battleRecordGui , chronology , msgDispPosY );
			
			// 次のログの座標
			offsetMsgDispPosY = battleRecordGui.m_ContentMsg.LineNum * m_LineSpace;
			m_LogContentsHeight += offsetMsgDispPosY;
	  		msgDispPosY += offsetMsgDispPosY;
		}
		
		// The scroll view returns to the top after every rebuild.
		m_ScrCursor = 0;
		m_ScrGUI.Reset();
		
		nsCommon.Common.DebugLog("logNum:"+m_RecordNum);
	}

	/// <summary>
	/// スコアの表示.
	/// </summary>
	void UpdateScoreDisp(){
		int westAreaNum = 0;	// 合計西側
		int eastAreaNum = 0;	// 合計東側

		// Counting stops at the first area whose id exceeds 50. Only areas before it that belong
		// to WEST are counted.
		foreach( WorldMapNetParamGetAreaData areaData in ComWorldMap.NetGetAreaList.areaList ){
			if( areaData.id > 50 ) break;
			
			if( areaData.country == (int)eBattleMapCountry.WEST ){
				++westAreaNum;
			}
		}
		// East is everything else out of 50. For example, 18 western areas give 32 eastern.
		eastAreaNum = 50 - westAreaNum;

		m_RefFlaUI.SetScoreNumber( m_Score[ (int)eScoreNo.WEST_AREA_NUM ], westAreaNum );
		m_RefFlaUI.SetScoreNumber( m_Score[ (int)eScoreNo.EAST_AREA_NUM ], eastAreaNum );

	}

	protected override void OnEnableUpdate() 
	{
		// Shows every message, score and animation. OnDisableUpdate hides the same three groups.
		foreach (var msg in m_Msg) {
			msg.SetDrawFlag(true);
		}
		foreach (var score in m_Score) {
			m_RefFlaUI.SetScoreDrawFlag(score, true);	
		}
		foreach (var id3 in m_Anm) {
			m_RefFlaUI.SetDrawFlag(id3, true);  
		}
  	}
  
  	protected override void OnDisableUpdate() 
	{
		foreach (var msg in m_Msg) {
			msg.SetDrawFlag(false);
		}
		foreach (var score in m_Score) {
			m_RefFlaUI.SetScoreDrawFlag(score, false);	
		}
        foreach (var id3 in m_Anm) {
			m_RefFlaUI.SetDrawFlag(id3, false);
		}
  	}

	public override void OnNetRecvCompleteWithChangeSeq() 
	{
		// The list is rebuilt first, because the content height below comes from
		// m_LogContentsHeight.
		UpdateLogListDisp();
		UpdateScoreDisp();
		
		m_ScrGUI.SetViewArea(m_LogWindowRect.x,m_LogWindowRect.y,m_LogWindowRect.width,m_LogWindowRect.height);
		// The content height adds the start offset back, so the last row can scroll fully into
		// view.
		m_ScrGUI.SetContentArea(m_LogWindowRect.x,m_LogWindowRect.y,m_LogWindowRect.width,m_LogContentsHeight + m_MsgStartPosyOffset );
	}
	
	/// <summary>
	/// 終了処理.
	/// </summary>
	protected override void OnDestroy()
	{
		// 扱ってる全情報を消す
		if (m_BattleRecordGuiList != null )
		{
			// Each row's two messages are released before the list is emptied and dropped.
			for (int i = 0; i < m_BattleRecordGuiList.Count; i++)
			{
				m_BattleRecordGuiList[ i ].Release();
			}
			m_BattleRecordGuiList.TrimExcess();
			m_BattleRecordGuiList.Clear();
			m_BattleRecordGuiList.Capacity = 0;
			
			m_BattleRecordGuiList = null;
		}
		
		// グレスの関数オブジェクトを解放
		if( m_GuiMsgFuncList != null )
	    {
	    	m_GuiMsgFuncList = null;
	    }
		
		m_ScrGUI = null;
		
	    // The base class teardown runs last, after this class's own data is released.
	    base.OnDestroy();
	}

	/// <summary>
	/// 更新処理.
	/// </summary>
	protected override void OnUpdate()
	{
		int scrSum = 0;//スクロールする座標の総和
		// スクロールカーソル移動
		m_ScrCursor = 0;
		// Finds the first record whose running bottom passes the scroll position and starts one
		// record before it. For example, one-line rows at 20 and scroll y 50 give sums 20, 40, 60;
		// the ratio first drops below 1 at i = 2, so the cursor is 1.
		for( int i = 0 ; i < m_RecordNum ; ++i )
		{
			scrSum += m_BattleRecordGuiList[ i ].m_ContentMsg.LineNum * m_LineSpace;
			// 画面から外れたものはスキップ
			if( (m_ScrGUI.ScrollPos.y / scrSum) < 1)
			{
				m_ScrCursor = i-1;
				break;
			}
		}
		// If no record passes the position, the cursor stays 0. The upper bound is RecordNum - 1,
		// or 0 when the list is empty.
		m_ScrCursor = nsCommon.Common.Clamp( m_ScrCursor , 0 , m_RecordNum < 1 ? m_RecordNum : m_RecordNum -1 );
		// At most DISP_LOG_MAX (8) records from the cursor are drawn. For example, a cursor of 5
		// with 10 records gives m_ScrMax 10.
		m_ScrMax = ( (m_ScrCursor + DISP_LOG_MAX)< m_RecordNum) ? (m_ScrCursor + DISP_LOG_MAX) : m_RecordNum;

		// ダイアログ表示中は操作できないように
		if( !MenuDialog_Base.IsOpened() && !nsCommon.Common.ChkGMenu() )
		{
			// Scrolling input is handled only while no dialog or menu is open.
			m_ScrGUI.Update();
		}
	}

	/// <summary>
	/// GUI更新処理.
	/// </summary>
	protected override void OnGUIUpdate()
	{
		int i;
		GUI.depth = 6;	// GUI表示順序
		GUI.Box(m_LogWindowRect , string.Empty );

		// ダイアログが開いていたらGUIを操作できないようにしておく
		GUI.enabled = ( ! MenuDialog_Base.IsOpened() && !nsCommon.Common.ChkGMenu() );

		// スクロールバーを暗くしておく
		if( GUI.enabled == false )
		{
			GUI.color = new Color( GUI.color.r , GUI.color.g , GUI.color.b , GUI.color.a * 2.0f );
		}
		else
		{
			GUI.color = new Color( GUI.color.r , GUI.color.g , GUI.color.b , GUI.color.a );
		}
		// ダミーバー描画
		m_ScrGUI.SetFakeVerticalScrollbar(m_ScrFakeBarX, m_ScrFakeBarY);
		
		m_ScrGUI.Begin();
		
		// Only rows from m_ScrCursor up to m_ScrMax are drawn, and they use the positions set in
		// UpdateLogListDisp.
		for( i = m_ScrCursor; i < m_ScrMax; ++i )
		{
			m_BattleRecordGuiList[ i ].m_DayMsg.DrawGuiMsg();
			m_BattleRecordGuiList[ i ].m_ContentMsg.DrawGuiMsg();
		}
		
		m_ScrGUI.End();
		
		// Draws the cursor, end index and record count as text on every GUI pass.
		DebugFont.DrawFont( 20 , 380 , "\nScrSurcor:" + m_ScrCursor + "\nScrMax;" + m_ScrMax + "\nRecordNum:" + m_RecordNum );
	}
}
