/*
 * Shows the detail panel for the world-map area selected last: its name and terrain, a status
 * message and, depending on the area's status, the reward, land effect, end time and expected
 * points, previous MVP results or an isolation notice, with two occupation gauges. OnAwake
 * allocates the animation handles and message slots indexed by eAnmNo and eMsgNo, and builds the
 * reward lookup table. OnEnableUpdate reads ComWorldMap.NetGetAreaInfo and NetGetAreaInfoDetail
 * and runs either the normal message, window and gauge updates or, until the battle tutorial is
 * past its world-map battle step, the tutorial variants. OnDisableUpdate hides everything, and the
 * return button requests the area list before leaving.
 */
using UnityEngine;
using nsNetBase;
using nsMsgEnum;
using nsCommon;
using nsWorldMapNet;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;

/// <summary>
/// Slots in m_Msg and handles in m_Anm are made once in OnAwake and then reused. An enable pass
/// only switches slots on (REWARD is the one slot it can switch off), so anything shown stays
/// visible until OnDisableUpdate clears all draw flags.
/// </summary>
public class WorldMapAreaInfo : WorldMapMenuBase
{
	/// <summary>報酬カード名の表示位置X</summary>
	const int REWARD_NAME_POSX = 504;
	/// <summary>報酬カード名の表示位置Y</summary>
	const int REWARD_NAME_POSY = 150;

	/// <summary>自国占領時メッセージ色R</summary>
	const int ALLY_MSG_COLOR_R = 66;
	/// <summary>自国占領時メッセージ色G</summary>
	const int ALLY_MSG_COLOR_G = 70;
	/// <summary>自国占領時メッセージ色B</summary>
	const int ALLY_MSG_COLOR_B = 88;
	/// <summary>他国占領時メッセージ色R</summary>
	const int ENEMY_MSG_COLOR_R = 121;
	/// <summary>他国占領時メッセージ色G</summary>
	const int ENEMY_MSG_COLOR_G = 56;
	/// <summary>他国占領時メッセージ色B</summary>
	const int ENEMY_MSG_COLOR_B = 34;

	/// <summary>MVP表示位置X</summary>
	const int MVP_POSX = 638;
	/// <summary>MVDの表示位置Y</summary>
	const int MVD_POSY = 265;
	/// <summary>MVPの表示位置Y</summary>
	const int MVP_POSY = 333;
	/// <summary>MVP Divの表示位置Y</summary>
	const int MVP_DIV_POSY = 367;

	/// <summary>地域名表示位置X defaultはセンター</summary>
	const int AREA_NAME_MSG_POSX = 492;
	/// <summary>地域名表示位置Y defaultはセンター</summary>
	const int AREA_NAME_MSG_POSY = 122;

	/// <summary>占領終了デバッグ表示用のビルド判定時間</summary>
	public int m_EndTimeDebug = 0;

	/// <summary>地域勝敗国テロップ表示位置X</summary>
	public int	m_CountryMsgX;
	/// <summary>地域勝敗国インフォ表示位置Y</summary>
	public int m_CountryMvpDivMsgY;
	/// <summary>地域勝敗国インフォ表示位置Y</summary>
	public int m_CountryMvpMsgY;
	/// <summary>戦況表示時の地域名表示位置X</summary>
	public int m_InBattleStageNameMsgX;

	/// <summary>アニメ位置</summary>
	private enum eAnmNo
	{
		/// <summary>
		/// Indexes into m_Anm, and NUM sizes that array. BASE is filled by InitializeWindowAnime
		/// and the other three by the loop in OnAwake, so their order must match the rows of that
		/// loop's data arrays.
		/// </summary>
		BG = 0,
		BASE,
		ENEMY_GAUGE,
		MY_GAUGE,
		NUM
	}

	/// <summary>
	/// Indexes into m_Msg, one Message slot per entry. NUM sizes the array, so a new slot must be
	/// added before NUM.
	/// </summary>
	private enum eMsgNo
	{
		AREA_NAME = 0,
		STAGE_TYPE,
		AGGREGATE_TIME,
		AGGREGATING,
		NO_BTL,
		WAR_ENDING,
		ISOLATE,
		MVD,
		MVP,
		MVP_DIV,
		MVP_DIV_COUNTRY,
		MVP_COUNTRY,
		MY_COUNTRY_LAND_EFF,
		REWARD,
		USER_POINT,
		TUTO,
		NUM
	}

	/// <summary>地形タイプメッセージリスト</summary>
	private readonly eMsgNum[] m_TerrainMsgList = {
		eMsgNum.MSG_MRC_TRNNAME_00,
		eMsgNum.MSG_MRC_TRNNAME_01,
		eMsgNum.MSG_MRC_TRNNAME_02,
		eMsgNum.MSG_MRC_TRNNAME_03,
		eMsgNum.MSG_MRC_TRNNAME_04,
		eMsgNum.MSG_MRC_TRNNAME_05,
		eMsgNum.MSG_MRC_TRNNAME_06,
		eMsgNum.MSG_MRC_TRNNAME_07,
	};
	
	/// <summary>
	/// Signature of the reward-name handlers kept in m_RewardFunc; each handler writes m_RewardName
	/// instead of returning a value.
	/// </summary>
	private delegate void RewardFunc(
		WorldMapNetParamGetAreaInfoDetail hInfo);

	/// <summary>
	/// The position in this array is the reward type. UpdateRewardMessageDisp calls the entry at
	/// the first reward's rewardType, so reordering the list in OnAwake changes which name is
	/// shown, and a type outside 0–9 has no entry.
	/// </summary>
	private RewardFunc[] m_RewardFunc;

	/// <summary>報酬カード名</summary>
	private string m_RewardName;

	/// <summary>
	/// 新WorldMapAreaInfo初期化
	/// </summary>
	public WorldMapAreaInfo()
	{
	}

	/// <summary>
	/// Order matters here: m_Anm must be allocated before the loop and InitializeWindowAnime store
	/// handles in it, and the BG handle from the loop must exist before it is played.
	/// </summary>
	protected override void OnAwake()
	{
		// アニメデータセット
		m_Anm = new int[(int)eAnmNo.NUM];
		// Every slot gets a Message object up front, so later code can index any eMsgNo entry
		// without a null check.
		m_Msg = new Message[(int)eMsgNo.NUM];
		for (int i = 0; i < m_Msg.Length; ++i) {
			m_Msg[i] = new Message();
		}

		// These three arrays are read in step through idx, one row per created animation: row 0
		// for BG, rows 1 and 2 for ENEMY_GAUGE and MY_GAUGE.
		int[] animeDataNo = new int[]{
			4,
			9,
			9,
		};
		string[][] fileList = new string[][]{
			nsCOMMON.common_anm_data.AnmList,
			nsCAMP_MARCH.camp_march_anm_data.AnmList,
			nsCAMP_MARCH.camp_march_anm_data.AnmList,
		};
		int[] posY;
		// On the new world map the gauges sit at the area-name Y (122) instead of 129; BG stays at
		// 143 in both cases.
		if(ComWorldMap.isNewWorldMap) {
			posY = new int[]{
				143,
				AREA_NAME_MSG_POSY,
				AREA_NAME_MSG_POSY,
			};
		} else {
			posY = new int[]{
				143,
				129,
				129,
			};
		}
		int idx = 0;
		// n walks eAnmNo from BG to MY_GAUGE. n == 1 is BASE, which InitializeWindowAnime creates
		// separately, so idx advances only for created animations (n 0→idx 0, n 2→idx 1, n 3→idx
		// 2).
		for(int n = 0;n < 4;n++)
		{
			if(n == 1)
			{
				continue;
			}
			m_Anm[n] = m_RefFlaUI.SetData(
							animeDataNo[idx],
							fileList[idx],
							posY[idx],
							false);
			// Each animation is created stopped and at the balloon priority; whether it is drawn
			// is decided later in OnEnableUpdate and UpdateBattleConditionGageDisp.
			m_RefFlaUI.StopAnime(m_Anm[n]);
			m_RefFlaUI.SetPri(m_Anm[n],WORLDMAP_FLASH.PRI_BALLOON_TPOUCH_COMMAND);
			++idx;
		}

		short animeNo = (short)ComWorldMap.eWindowInfoAnimeNo.OTHER;

		// Only the background starts playing here, once, using the OTHER window animation.
		m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BG],animeNo);


		InitializeWindowAnime();
		
		//メッセージセット
		InitializeMessage();

		// 報酬報酬カードリストメソッド初期化
		m_RewardFunc = new RewardFunc[]{
			UpdateRewardTicketSDispFunc,
			UpdateRewardDctDispFunc,
			UpdateRewardTpDispFunc,
			UpdateRewardGpDispFunc,
			UpdateRewardCpDispFunc,
			UpdateRewardFoodDispFunc,
			UpdateRewardSteelDispFunc,
			UpdateRewardRagniteDispFunc,
			UpdateRewardCardDispFunc,
			UpdateRewardItemDispFunc
		};

		// Stays empty until a reward handler runs in UpdateRewardMessageDisp.
		m_RewardName = string.Empty;
	}

	/// <summary>
	/// Only the slots whose text never changes are filled here; every other slot gets its text and
	/// position during an enable pass.
	/// </summary>
	private void InitializeMessage()
	{

		// Centre position shared by the no-battle and war-ending texts; UpdateMessageDisp puts the
		// aggregating text at the same 366, 231.
		int msgX = 366; // センター
		int msgY = 231;

		m_Msg[(int)eMsgNo.NO_BTL].SetMessage(eMsgNum.MSG_MRC_NOBTL, msgX, msgY);
		m_Msg[(int)eMsgNo.WAR_ENDING].SetMessage(eMsgNum.MSG_MRC_WAR_ENDING, msgX, msgY);

		// チュートリアルメッセージ
		m_Msg[(int)eMsgNo.TUTO].SetMessage(eMsgNum.MSG_MRC_TUTOQST_BTL, 507, msgY);
	}

	protected override void OnUpdate()
	{

	}

	/// <summary>
	/// Creates the BASE window animation with a single scale entry (X 0, Y 124). UpdateWindowDisp
	/// later picks its frame and swaps in the stage picture.
	/// </summary>
	private void InitializeWindowAnime()
	{
		int animeNo = (int)eAnime.WINDOW;
		string[] fileList = nsCAMP_MARCH.camp_march_anm_data.AnmList;
		int posY;
		// Same Y rule as the gauges in OnAwake: 122 on the new world map, otherwise 129.
		if(ComWorldMap.isNewWorldMap) {
			posY = AREA_NAME_MSG_POSY;
		} else {
			posY = 129;
		}
		int[] scaleX = new int[]{ 0 };
		int[] scaleY = new int[]{ 124 };
		m_Anm[(int)eAnmNo.BASE] = m_RefFlaUI.SetData2(
			animeNo,
			fileList,
			posY,
			scaleX,
			scaleY,
			false);
		m_RefFlaUI.SetPri(m_Anm[(int)eAnmNo.BASE],WORLDMAP_FLASH.PRI_BALLOON_TPOUCH_COMMAND);
	}

	/// <summary>
	/// The normal path runs only once the battle tutorial is past WORLDMAP_BATTLE and the area info
	/// reply exists. While the tutorial is at or before that step, the tutorial variants run, and
	/// they read no area info.
	/// </summary>
	protected override void OnEnableUpdate()
	{

		if((int)ComWorldMap.GetTutoBattle1State() > (int)WorldMapDataTutorial.eTutorialState.WORLDMAP_BATTLE)
		{
			if(ComWorldMap.NetGetAreaInfo != null)
			{

				UpdateMessageDisp();
				UpdateWindowDisp();
				UpdateBattleConditionGageDisp();
			}
		}
		else
		{
			UpdateTutorialMessageDisp();
			UpdateTutorialWindowDisp();
		}


		// Background and window frame are shown on every path, even when area info is missing and
		// no text was set. The gauges are switched on only in UpdateBattleConditionGageDisp.
		m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.BG],true);
		m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.BASE],true);
	}

	protected override void OnDisableUpdate()
	{
		// Hides every slot and every animation handle, gauges included, so the next enable starts
		// from a blank panel.
		foreach (Message Msg in m_Msg) {
			Msg.SetDrawFlag(false);
		}
		foreach(int n in m_Anm){ m_RefFlaUI.SetDrawFlag(n,false); }
	}

	protected override void OnDestroy()
	{
		// With the table gone, UpdateRewardMessageDisp skips setting the reward text if it is
		// reached afterwards.
		if(m_RewardFunc != null)
		{
			m_RewardFunc = null;
		}
		base.OnDestroy();
	}

	protected override void OnGUIUpdate()
	{

	}

	/// <summary>
	/// ReturnButton用コールバック
	/// </summary>
	public override void OnReturnButton()
	{
		Common.DebugLog("AreaInfo OnReturnButton");
		// The area list is requested whatever the current sequence is. The next sequence depends
		// on where this panel was opened from, and from any other sequence no change is requested.
		ComWorldMap.NetMain.SendReqGetAreaList();

		if(ComWorldMap.Seq == ComWorldMap.eSeq.AREA_INFO) {
			SetNextSequence(ComWorldMap.eSeq.MAIN, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
		} else if(ComWorldMap.Seq == ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY) {
			SetNextSequence(ComWorldMap.eSeq.MAIN_FROM_AREA_SURVEY_MAIL, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
		}
	}

	private bool IsIsolated()
	{
		// Only the value 1 counts as isolated. This reads NetGetAreaInfo without a check, so
		// callers must already have ruled out null.
		if(ComWorldMap.NetGetAreaInfo.isolation == 1) // で隔離
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Decides which side the area went to: the side with more points wins, and on equal points
	/// info.preCountry is kept. Example: east 120 and west 80 give eEAST, which selects the
	/// MSG_MRC_WEST_PLAYER text; east 50 and west 50 keep preCountry. Both country slots get the
	/// same text and colour.
	/// </summary>
	private void UpdatePrevMvpCountryDisp()
	{
		WorldMapNetParamGetAreaInfo info = ComWorldMap.NetGetAreaInfo;
		
		eNationality preCountry = (eNationality)info.preCountry;
		// ポイント多い国勝敗
		if(info.eastPoints > info.westPoints) {
			preCountry = eNationality.eEAST;
		} else if(info.eastPoints < info.westPoints) {
			preCountry = eNationality.eWEST;
		}
		eMsgNum country = (eMsgNum)((preCountry == eNationality.eEAST) ? eMsgNum.MSG_MRC_WEST_PLAYER : eMsgNum.MSG_MRC_EAST_PLAYER); // 逆にひっくり返し

		m_Msg[(int)eMsgNo.MVP_COUNTRY].SetMessage(country, m_CountryMsgX, m_CountryMvpDivMsgY);
		m_Msg[(int)eMsgNo.MVP_DIV_COUNTRY].SetMessage(country, m_CountryMsgX, m_CountryMvpMsgY);
		m_Msg[(int)eMsgNo.MVP_COUNTRY].SetMsgAnchor(TextAnchor.UpperCenter);
		m_Msg[(int)eMsgNo.MVP_DIV_COUNTRY].SetMsgAnchor(TextAnchor.UpperCenter);

		m_Msg[(int)eMsgNo.MVP_COUNTRY].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.MVP_DIV_COUNTRY].SetDrawFlag(true);

		// 地域所属国が自国の場合はメッセージ色青、他国の場合は赤に
		if(ComWorldMap.IsMyCountryArea(preCountry))
		{
			// The colour follows the resolved side: (66, 70, 88) when IsMyCountryArea accepts it,
			// otherwise (121, 56, 34).
			m_Msg[(int)eMsgNo.MVP_COUNTRY].SetMsgColor(ALLY_MSG_COLOR_R, ALLY_MSG_COLOR_G, ALLY_MSG_COLOR_B);
			m_Msg[(int)eMsgNo.MVP_DIV_COUNTRY].SetMsgColor(ALLY_MSG_COLOR_R, ALLY_MSG_COLOR_G, ALLY_MSG_COLOR_B);
		}
		else
		{
			m_Msg[(int)eMsgNo.MVP_COUNTRY].SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B );
			m_Msg[(int)eMsgNo.MVP_DIV_COUNTRY].SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B );
		}
	}

	private void UpdatePrevMvpDisp()
	{
		// Without area info nothing is shown. Otherwise the three previous-battle values are
		// placed at X 638, stacked at Y 265, 333 and 367.
		if(ComWorldMap.NetGetAreaInfo == null) {
			return;
		}
		WorldMapNetParamGetAreaInfo info = ComWorldMap.NetGetAreaInfo;

		Common.DebugLog("mvd:" + info.mvd + "\nmvp:" + info.mvp + "\nmvpDiv:" + info.mvpDivision);
		m_Msg[(int)eMsgNo.MVD].SetMessage(eMsgNum.MSG_MRC_MVP_DIV, MVP_POSX, MVD_POSY, info.mvd);
		m_Msg[(int)eMsgNo.MVD].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.MVP].SetMessage(eMsgNum.MSG_MRC_MVP, MVP_POSX, MVP_POSY, info.mvp);
		m_Msg[(int)eMsgNo.MVP].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.MVP_DIV].SetMessage(eMsgNum.MSG_MRC_MVP_DIV, MVP_POSX, MVP_DIV_POSY, info.mvpDivision);
		m_Msg[(int)eMsgNo.MVP_DIV].SetDrawFlag(true);
	}

	/// <summary>
	/// 地域名、ステージ名表示
	/// </summary>
	private void UpdateAreaStageTypeDisp(int hAreaNameX, int hAreaNameY, int hStageNameX, int hStageNameY)
	{
		// Area ID and stage type come from the last selected area, not from the area info reply.
		// The stage type indexes m_TerrainMsgList, so it must be 0–7. The name is right-aligned at
		// the first coordinate pair and the terrain text goes at the second.
		short areaId = (short)ComWorldMap.GetLastSelectNetAreaId();
		short stageType = (short)ComGame.GetBattleAreaMapData(areaId, (int)eWorldMapMapData.STAGE_TYPE);
		string areaName = ComWorldMap.GetAreaName(areaId);
		m_Msg[(int)eMsgNo.AREA_NAME].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.STAGE_TYPE].SetDrawFlag(true);

		m_Msg[(int)eMsgNo.AREA_NAME].SetMessage(areaName, hAreaNameX, hAreaNameY);
		m_Msg[(int)eMsgNo.AREA_NAME].SetMsgAnchor(TextAnchor.UpperRight);
		m_Msg[(int)eMsgNo.AREA_NAME].SetMsgColor(58, 36, 12);
		m_Msg[(int)eMsgNo.STAGE_TYPE].SetMessage( m_TerrainMsgList[stageType], hStageNameX, hStageNameY);
	}

	/// <summary>
	/// 戦況表示時のメッセージ表示更新
	/// 例：[占領終了時刻][獲得見込みポイント]
	/// </summary>
	private void UpdateInBattleMessageDisp()
	{
		eMsgNum aggreMessage = eMsgNum.MSG_MRC_AGGREGATE_TIME;
		WorldMapNetParamGetAreaInfo info = ComWorldMap.NetGetAreaInfo;
		int endTime = info.endTime;
		int	userPoint = ComWorldMap.NetGetAreaInfo.myPoints;

		// 終了時刻
		int aggreMessageX = 658;
		int aggreMessageY = 335;

		// 獲得予想ポイント表示
		int userPointX = aggreMessageX;
		// The expected-points line sits 33 pixels under the end time, at (658, 368).
		int userPointY = aggreMessageY + 33;

		// A negative end time is clamped to 0 before it is formatted as a date.
		if(endTime < 0)
		{
			endTime = 0;
		}

		string endTimeStr = Common.GetDateString(endTime);
		m_Msg[(int)eMsgNo.AGGREGATE_TIME].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.AGGREGATE_TIME].SetMessage(aggreMessage, aggreMessageX, aggreMessageY, endTimeStr);
		m_Msg[(int)eMsgNo.USER_POINT].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.USER_POINT].SetMessage(eMsgNum.MSG_MRC_USER_GET_POINT, userPointX, userPointY, userPoint);

	}

	/// <summary>
	/// 地形効果メッセージ取得
	/// </summary>
	private eMsgNum GetLandEffectMessage(short hType)
	{
		eMsgNum[] landEffMsgs = new eMsgNum[]{
				eMsgNum.MSG_MRC_LAND_EFF_00,// 兵士数
				eMsgNum.MSG_MRC_LAND_EFF_01,
				eMsgNum.MSG_MRC_LAND_EFF_02,
				eMsgNum.MSG_MRC_LAND_EFF_03,
				eMsgNum.MSG_MRC_LAND_EFF_04,
				eMsgNum.MSG_MRC_LAND_EFF_05,
				eMsgNum.MSG_MRC_LAND_EFF_06,
				eMsgNum.MSG_MRC_LAND_EFF_07,
				eMsgNum.MSG_MRC_LAND_EFF_08,
				eMsgNum.MSG_MRC_LAND_EFF_09,
				eMsgNum.MSG_MRC_LAND_EFF_10,
				eMsgNum.MSG_MRC_LAND_EFF_11,
				eMsgNum.MSG_MRC_LAND_EFF_12,
				eMsgNum.MSG_MRC_LAND_EFF_13,
				eMsgNum.MSG_MRC_LAND_EFF_14
		};
		
		// Types past the 15 messages are shifted down by 13 (Length − 2), so 15 maps to 2 and 27
		// maps to 14. Inputs 0–27 therefore find an entry; a negative type does not.
		if(hType >= landEffMsgs.Length)
		{
			hType = (short)(hType - (landEffMsgs.Length-2));
		}
		Common.DebugLog("landEffType:" + hType);
		return landEffMsgs[hType];
	}

	/// <summary>
	/// 自国地域効果表示
	/// </summary>
	private	void UpdateMyCountryLandEffectDisp()
	{
		// 占領国に寄って分かれる
		WorldMapNetParamGetAreaInfoDetail info = ComWorldMap.NetGetAreaInfoDetail;
		// Any nationality other than eWEST reads the east effect array.
		eNationality myCountry = ComUser.ComUserGetNationality();
		short[] landEffect;
		if(myCountry == eNationality.eWEST)
		{
			landEffect = info.westEffect;
		}
		else
		{
			landEffect = info.eastEffect;
		}

		int	posX = 234;
		int posY = 372;

		// Index 0 picks the message. When it is above 0, index 2 adds a signed amount with a
		// full-width sign: −3 becomes " － 3" and 5 becomes " ＋ 5". A type of 0 gets no amount, and
		// index 1 is not read here.
		eMsgNum eLandEffMsg = GetLandEffectMessage(landEffect[0]);
		string landEffAdd = string.Empty;
		if(landEffect[0] > 0)
		{
			if(landEffect[2] >= 0)
			{
				landEffAdd = " ＋ " + landEffect[2];
			}
			else
			{
				landEffAdd = " － " + -landEffect[2];
			}
		}
		m_Msg[(int)eMsgNo.MY_COUNTRY_LAND_EFF].SetMessage(eLandEffMsg, posX, posY, landEffAdd);
		m_Msg[(int)eMsgNo.MY_COUNTRY_LAND_EFF].SetMsgColor(0, 0, 255);
		m_Msg[(int)eMsgNo.MY_COUNTRY_LAND_EFF].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.MY_COUNTRY_LAND_EFF].SetMsgAnchor(TextAnchor.UpperCenter);
	}

	/// <summary>
	/// 報酬情報取得(チケ製:10)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardTicketSDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		// Shows the detail name carried in the first reward entry as it is, the same way the item
		// handler does.
		m_RewardName = hInfo.rewardList[0].rewardDetailName;
	}

	/// <summary>
	/// 報酬情報取得(ダークチップ欠片:1)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardDctDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		// For this and the following fixed categories, the name depends only on the category
		// passed to GetAreaInfoRewardName.
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.DCT); // ダークチップの欠片
	}

	/// <summary>
	/// 報酬情報取得(ティストーン:9)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardTpDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.TP);	// ティストーン
	}

	/// <summary>
	/// 報酬情報取得(ゴールド:2)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardGpDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.GP); // ゴールド
	}

	/// <summary>
	/// 報酬情報取得(コア:3)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardCpDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.CP); // コア
	}

	/// <summary>
	/// 報酬情報取得(食料:4)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardFoodDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.FOOD); // 食料
	}

	/// <summary>
	/// 報酬情報取得(鉄鉱石:5)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardSteelDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.STEEL);	// 鉄鉱石
	}

	/// <summary>
	/// 報酬情報取得(ラグナイト:6)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardRagniteDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.RAGNITE); // ラグナイト
	}

	/// <summary>
	/// 報酬情報取得(カード:7)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardCardDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		// The card name is resolved from the numeric rewardDetail ID rather than from a name
		// string.
		int cardId = hInfo.rewardList[0].rewardDetail;
		m_RewardName = ComWorldMap.GetRewardCardName(cardId); // (9, 9)系
		Common.DebugLog("CardName:"+m_RewardName);
	}

	/// <summary>
	/// 報酬情報取得(アイテム:8)
	/// </summary>
	/// <param name="hInfo"></param>
	private void UpdateRewardItemDispFunc(WorldMapNetParamGetAreaInfoDetail hInfo)
	{
		m_RewardName = hInfo.rewardList[0].rewardDetailName; // 0~4系
		Common.DebugLog("ItemName:"+m_RewardName);
	}

	/// <summary>
	/// 報酬表示更新
	/// </summary>
	private void UpdateRewardMessageDisp()
	{
		// Only the first reward entry is used, so rewardList must hold at least one. Its
		// rewardType picks the handler, and the m_RewardName that handler sets is combined with
		// rewardNum into one message at (504, 150).
		WorldMapNetParamGetAreaInfoDetail info = ComWorldMap.NetGetAreaInfoDetail;
		int rewardNum = info.rewardList[0].rewardNumber; // 報酬の数

		eMsgNum rewardMessage = eMsgNum.MSG_MRC_REWARD_NAME_AND_NUM;
		short rewardType = info.rewardList[0].rewardType;

		Common.DebugLog("RewardType:"+rewardType);
		if(m_RewardFunc != null)
		{
			m_RewardFunc[(short)(info.rewardList[0].rewardType)].Invoke(info);
			m_Msg[(int)eMsgNo.REWARD].SetMessage(rewardMessage, REWARD_NAME_POSX, REWARD_NAME_POSY, m_RewardName, rewardNum);
		}

		// Hidden while the tutorial is before WORLDMAP_BATTLE. When reached from OnEnableUpdate
		// the state is already past that step, so there the reward is always shown.
		if(ComWorldMap.GetTutoBattle1State() < WorldMapDataTutorial.eTutorialState.WORLDMAP_BATTLE) {
			m_Msg[(int)eMsgNo.REWARD].SetDrawFlag(false);
		} else {
			m_Msg[(int)eMsgNo.REWARD].SetDrawFlag(true);
		}
		
	}

	/// <summary>
	/// メッセージ表示
	/// </summary>
	private void UpdateMessageDisp()
	{
		// ステージ名表示位置
		int	stageNameX = 366;
		int	stageNameY = 231;

		// 隔離メッセージ表示位置
		int	isolateMsgX = 354;
		int	isolateMsgY = stageNameY;

		// 地域名、地形効果表示
		int	terrainAreaNameX = 628;	// 地域名表示位置X
		int	terrainAreaNameY = 120;	// 地域名表示位置Y
		int	landEffectX = terrainAreaNameX;	// 地形表示位置X
		int	landEffectY = terrainAreaNameY + 28;	// 地形表示位置Y	地域名表示位置から下に28pixel

		eWorldMapAreaStatus areaStatus = (eWorldMapAreaStatus) ComWorldMap.NetGetAreaInfo.status; // ここで戦況取得
		// LastSelectAreaNo indexes the area list, and that entry is used only for the own/enemy
		// check on isolated areas; name and terrain use the net area ID.
		WorldMapNetParamGetAreaData area = ComWorldMap.NetGetAreaList.areaList[ComWorldMap.LastSelectAreaNo];
		WorldMapNetParamGetAreaInfo areaInfo = ComWorldMap.NetGetAreaInfo;
		
		eMsgNum allyEnemyMsg;

		// 隔絶になるまでの残り時間表示用
		int limitTime = 0;
		
		// limitTime is read only for isolated areas and stays 0 otherwise.
		if(IsIsolated())
		{
			limitTime = areaInfo.limitTime;
		}
		Common.DebugLog("areaStatus:"+areaStatus);
		// Name and terrain are always drawn in the off-battle layout first. The in-battle branch
		// calls this again with its own positions, which overwrite these.
		UpdateAreaStageTypeDisp(terrainAreaNameX, terrainAreaNameY, landEffectX, landEffectY);

		// Branch order matters: IN_BTL is checked before IsAggregating, so an aggregating area
		// with any other status shows the aggregating text instead of its status text. A status
		// matched by no branch shows only name and terrain.
		if(areaStatus == eWorldMapAreaStatus.IN_BTL)
		{

			// In battle the reward, the player's land effect, the end time and the expected points
			// are shown; these need NetGetAreaInfoDetail as well as the area info.
			UpdateRewardMessageDisp();
			UpdateMyCountryLandEffectDisp();
			UpdateInBattleMessageDisp();

			// In battle the name moves to (492, 122) and the terrain to m_InBattleStageNameMsgX on
			// the same row.
			UpdateAreaStageTypeDisp(AREA_NAME_MSG_POSX, AREA_NAME_MSG_POSY, m_InBattleStageNameMsgX, AREA_NAME_MSG_POSY);

		}
		else if(ComWorldMap.IsAggregating())
		{
			m_Msg[(int)eMsgNo.AGGREGATING].SetDrawFlag(true);
			m_Msg[(int)eMsgNo.AGGREGATING].SetMessage(eMsgNum.MSG_MRC_AGGRE, stageNameX, stageNameY);
		}
		else if(areaStatus == eWorldMapAreaStatus.NO_BTL) // 戦況未定
		{

			// An isolated area shows the own-side or enemy-side lonely text, with limitTime
			// formatted as MMddHHmm; END_BTL repeats the same handling below.
			if(IsIsolated())	// 終了したXX chから隔離
			{
				if(ComWorldMap.IsMyCountryArea(area))
				{
					allyEnemyMsg = eMsgNum.MSG_MRC_ALLY_AREA_LONELY;
				}
				else
				{
					allyEnemyMsg = eMsgNum.MSG_MRC_ENEMY_AREA_LONELY;
				}
				m_Msg[(int)eMsgNo.ISOLATE].SetMessage(allyEnemyMsg, isolateMsgX, isolateMsgY, Common.GetDateStringMMddHHmm(limitTime));
				m_Msg[(int)eMsgNo.ISOLATE].SetDrawFlag(true);
			}
			else
			{
				// NO_BTL already has its text from InitializeMessage, so only its draw flag is
				// set.
				m_Msg[(int)eMsgNo.NO_BTL].SetDrawFlag(true);
			}
		}
		else if(areaStatus == eWorldMapAreaStatus.END_BTL) // 終了時
		{
			if(IsIsolated()) // で隔離
			{
				if(ComWorldMap.IsMyCountryArea(area))
				{
					allyEnemyMsg = eMsgNum.MSG_MRC_ALLY_AREA_LONELY;
				}
				else
				{
					allyEnemyMsg = eMsgNum.MSG_MRC_ENEMY_AREA_LONELY;
				}
				m_Msg[(int)eMsgNo.ISOLATE].SetMessage(allyEnemyMsg, isolateMsgX, isolateMsgY, Common.GetDateStringMMddHHmm(limitTime));
				m_Msg[(int)eMsgNo.ISOLATE].SetDrawFlag(true);
			}
			else
			{
				// A finished area that is not isolated shows the previous MVP values and the
				// winning side.
				UpdatePrevMvpDisp();
				UpdatePrevMvpCountryDisp();
			}
		}
		else if(areaStatus == eWorldMapAreaStatus.FALL_HOME_READY)
		{
			// WAR_ENDING also got its text in InitializeMessage.
			m_Msg[(int)eMsgNo.WAR_ENDING].SetDrawFlag(true);
		}
	}

	/// <summary>
	/// Tutorial version, which reads no area info. The tutorial battle area shows TUTO and any
	/// other area shows NO_BTL; name and terrain use the fixed off-battle positions (628, 120) and
	/// (628, 148).
	/// </summary>
	private void UpdateTutorialMessageDisp()
	{
		short areaId = (short)ComWorldMap.GetLastSelectNetAreaId();
		short stageType = (short)ComGame.GetBattleAreaMapData(areaId, (int)eWorldMapMapData.STAGE_TYPE);

		m_Msg[(int)eMsgNo.AREA_NAME].SetDrawFlag(true);
		m_Msg[(int)eMsgNo.STAGE_TYPE].SetDrawFlag(true);

		if(ComWorldMap.Tutorial.IsTutorialBattleArea(ComWorldMap.LastSelectAreaNo))
		{
			m_Msg[(int)eMsgNo.TUTO].SetDrawFlag(true);
		}
		else
		{
			m_Msg[(int)eMsgNo.NO_BTL].SetDrawFlag(true);
		}

		int	terrainAreaNameX = 628;	// 地域名表示位置X
		string areaName = ComWorldMap.GetAreaName(areaId);
		m_Msg[(int)eMsgNo.AREA_NAME].SetMessage(areaName, terrainAreaNameX, 120);
		m_Msg[(int)eMsgNo.AREA_NAME].SetMsgAnchor(TextAnchor.UpperRight);
		m_Msg[(int)eMsgNo.AREA_NAME].SetMsgColor(58, 36, 12);
		m_Msg[(int)eMsgNo.STAGE_TYPE].SetMessage( m_TerrainMsgList[stageType],terrainAreaNameX , 148);
	}
	

	/// <summary>
	/// 戦況に寄ってウインドウ表示変更
	/// </summary>
	private void UpdateWindowDisp()
	{
		// Picks the BASE frame state from the area status, then swaps in the picture for the
		// area's stage.
		eWorldMapAreaStatus areaStatus = (eWorldMapAreaStatus) ComWorldMap.NetGetAreaInfo.status; // ここで戦況取得
		short areaId = (short)ComWorldMap.GetLastSelectNetAreaId();
		short stageType = (short)ComGame.GetBattleAreaMapData(areaId, (int)eWorldMapMapData.STAGE_TYPE);
		int animeNo = (int)eAnime.AREA_INFO_SELECTED;
		// Indexed by the same stageType as m_TerrainMsgList, so stage types 0–7 are accepted.
		int[] animeFrame = new int[]{
			(int)eAreaInfoFrame.STAGE_ORCS_MOUNTAIN,
			(int)eAreaInfoFrame.STAGE_DARK_FOREST,
			(int)eAreaInfoFrame.STAGE_SNOW_COUNTRY,
			(int)eAreaInfoFrame.STAGE_EAST_DESERT,
			(int)eAreaInfoFrame.STAGE_VOLCANIC_MOUNTAIN,
			(int)eAreaInfoFrame.STAGE_ISLAND,
			(int)eAreaInfoFrame.STAGE_ORCS_CASTLE,
			(int)eAreaInfoFrame.STAGE_PLATEAU
		};
		// Stays 0 for an in-battle area when the player is not eEAST, and for any status matched
		// by no branch.
		short windowFrameState = 0;

		if(areaStatus == eWorldMapAreaStatus.IN_BTL) // 戦況中
		{

			if(ComUser.ComUserGetNationality() == eNationality.eEAST)
			{
				windowFrameState = (short)ComWorldMap.eWindowInfoState.IN_BATTLE_WEST_ALLY;
			}
		}
		else if(areaStatus == eWorldMapAreaStatus.NO_BTL
			|| ComWorldMap.IsAggregating()
			|| areaStatus == eWorldMapAreaStatus.FALL_HOME_READY) // 戦況予定か集計中
		{

			windowFrameState = (short)ComWorldMap.eWindowInfoState.NO_BATTLE;
		}
		else if(areaStatus == eWorldMapAreaStatus.END_BTL) // 戦況終了
		{
			if(IsIsolated()) // で隔離
			{
				windowFrameState = (short)ComWorldMap.eWindowInfoState.ISOLATE;
			}
			else
			{
				windowFrameState = (short)ComWorldMap.eWindowInfoState.NO_BATTLE;
			}
		}

		m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE],windowFrameState);
		m_RefFlaUI.ReplaceImageOtherTex(m_Anm[(int)eAnmNo.BASE],animeNo, animeFrame[(int)stageType], 0);
	}

	private void UpdateTutorialWindowDisp()
	{
		short areaId = (short)ComWorldMap.GetLastSelectNetAreaId();
		short stageType = (short)ComGame.GetBattleAreaMapData(areaId, (int)eWorldMapMapData.STAGE_TYPE);
		int animeNo = (int)eAnime.AREA_INFO_SELECTED;
		int[] animeFrame = new int[]{
			(int)eAreaInfoFrame.STAGE_ORCS_MOUNTAIN,
			(int)eAreaInfoFrame.STAGE_DARK_FOREST,
			(int)eAreaInfoFrame.STAGE_SNOW_COUNTRY,
			(int)eAreaInfoFrame.STAGE_EAST_DESERT,
			(int)eAreaInfoFrame.STAGE_VOLCANIC_MOUNTAIN,
			(int)eAreaInfoFrame.STAGE_ISLAND,
			(int)eAreaInfoFrame.STAGE_ORCS_CASTLE,
			(int)eAreaInfoFrame.STAGE_PLATEAU
		};
		// The tutorial window always uses the no-battle frame.
		short windowFrameState = (short)ComWorldMap.eWindowInfoState.NO_BATTLE;

		m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE],windowFrameState);
		m_RefFlaUI.ReplaceImageOtherTex(m_Anm[(int)eAnmNo.BASE],animeNo, animeFrame[(int)stageType], 0);
	}

	/// <summary>
	/// 占領状況の占領割合ゲージ表示変更
	/// </summary>
	private void UpdateBattleConditionGageDisp()
	{
		eWorldMapAreaStatus areaStatus = ((eWorldMapAreaStatus)ComWorldMap.NetGetAreaInfo.status);

		// animeEnemyGauge holds the MY_GAUGE handle and animeMyGauge holds the ENEMY_GAUGE handle.
		// With the calls at the end, the player's label range and share go to MY_GAUGE and the
		// other side's to ENEMY_GAUGE.
		int animeEnemyGauge = m_Anm[(int)eAnmNo.MY_GAUGE];
		int animeMyGauge = m_Anm[(int)eAnmNo.ENEMY_GAUGE];

		short myFrom = 0;
		short myTo = 0;
		short enemyFrom = 0;
		short enemyTo = 0;
		float myGaugePer = 0;
		float enemyGaugePer = 0;

		// 総合ポイント
		int sumPoint = ComWorldMap.NetGetAreaInfo.areaPoints;
		int westPoint = ComWorldMap.NetGetAreaInfo.westPoints;
		int eastPoint = ComWorldMap.NetGetAreaInfo.eastPoints;

		// Any nationality other than eWEST uses the east labels, with east as the player's share.
		if(ComUser.ComUserGetNationality() == eNationality.eWEST)
		{
			myFrom = (int)eWorldMapAreaInfoState.FROM_WEST_MY;
			myTo = (int)eWorldMapAreaInfoState.TO_WEST_MY;
			enemyFrom = (int)eWorldMapAreaInfoState.FROM_WEST_ENEMY;
			enemyTo = (int)eWorldMapAreaInfoState.TO_WEST_ENEMY;
			myGaugePer = (sumPoint != 0) ? (float)westPoint/sumPoint : 0;
			enemyGaugePer = (sumPoint != 0) ? (float)eastPoint/sumPoint : 0;
		}
		else
		{
			myFrom = (int)eWorldMapAreaInfoState.FROM_EAST_MY;
			myTo = (int)eWorldMapAreaInfoState.TO_EAST_MY;
			enemyFrom = (int)eWorldMapAreaInfoState.FROM_EAST_ENEMY;
			enemyTo = (int)eWorldMapAreaInfoState.TO_EAST_ENEMY;

			myGaugePer = (sumPoint != 0) ? (float)eastPoint/sumPoint : 0;
			enemyGaugePer = (sumPoint != 0) ? (float)westPoint/sumPoint : 0;
			
		}

		// The gauges are made visible only in battle, but their frames are set for every status.
		if(areaStatus == eWorldMapAreaStatus.IN_BTL)
		{
			m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.ENEMY_GAUGE],true);
			m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.MY_GAUGE],true);
		}

		// ゲージのアニメパーを設定
		m_RefFlaUI.PlayPerFrameFromLabel(animeEnemyGauge,myFrom, myTo, myGaugePer);
		m_RefFlaUI.PlayPerFrameFromLabel(animeMyGauge, enemyFrom, enemyTo, enemyGaugePer);
	
	}

	/// <summary>
	/// ネットワークリプライ受信完了コールバック
	/// </summary>
	public override void OnNetRecvComplete()
	{

	}

	/// <summary>
	/// ネットワークエラーコールバック
	/// </summary>
	public override void OnNetError(ComNetBaseParam hParamBase)
	{

	}
}
