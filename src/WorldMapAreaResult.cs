/*
 * Builds and fills a world-map area battle result screen from ComWorldMap.NetGetAreaBattleResult.
 * OnAwake allocates the two Flash animations and sixteen Message slots and places the labels whose
 * text never changes. Each time the screen is enabled, OnEnableUpdate makes everything drawable,
 * and UpdateResultDisp then refills the period, the two nation rows, the scores, the end type and
 * the MVP lines from the network result. UpdateResultCountryDisp must run before
 * UpdateResultScoreDisp, because it stores the attacking and defending nations in m_AtkCountry and
 * m_DefCountry, which the score rows read. OnReturnButton picks the exit sequence from how the
 * screen was entered.
 */
using UnityEngine;
using nsCommon;
using nsNetBase;

public class WorldMapAreaResult : WorldMapMenuBase
{
	/*=========================================================================*/
	/* Const                                                                   */
	/*=========================================================================*/
	enum eAnmNo {
		/// <summary>
		/// Indexes into m_Anm and into the per-animation resource tables in OnAwake. NUM sizes both
		/// the array and the setup loop, so a new entry needs matching resource ID, anime list and
		/// base image entries.
		/// </summary>
		BG,
		BASE,
		NUM
	};

	/// <summary>
	/// Indexes into m_Msg. NUM sizes the array, and OnAwake gives every slot a Message object, so
	/// any index below NUM refers to an existing object.
	/// </summary>
	enum eMsgNo {
		DATE,					/*< 日付			*/
		BTL_PERIOD,				/*< 戦闘期間		*/
		WEST_COUNTRY,			/*< 西国			*/
		EAST_COUNTRY,			/*< 東国			*/
		ATK_POINT,				/*< 獲得点数		*/
		ATK_NORMAL_WIN,			/*< 通常勝利		*/
		ATK_CHANCE_WIN,			/*< 覚醒勝利		*/
		DEF_POINT,				/*< 獲得点数		*/
		DEF_NORMAL_WIN,			/*< 通常勝利		*/
		DEF_CHANCE_WIN,			/*< 覚醒勝利		*/
		MVD,					/*< MVD			*/
		MVP,					/*< MVP			*/
		MVPDIV_COUNTRY,			/*< 西国 or 東国	*/
		MVP_COUNTRY,			/*< 西国 or 東国	*/
		RSL_TIMEUP,				/*< 規定時間		*/
		RSL_POINT,				/*< 規定ポイント	*/
		NUM
	};

	/*=========================================================================*/
	/* Member                                                                  */
	/*=========================================================================*/
	/*-------------------------------------------------------------------------*/
	private const int ALLY_MSG_COLOR_R			= 66;
	private const int ALLY_MSG_COLOR_G			= 70;
	private const int ALLY_MSG_COLOR_B			= 88;
	/// <summary>
	/// RGB triples passed to SetMsgColor. The ALLY set (66, 70, 88) colors text for the user's own
	/// nation and the ENEMY set (121, 56, 34) the other nation. ENEMY_MSG_COLOR_B also serves as
	/// the 34-pixel row offset in UpdateResultScoreDisp, so changing it moves the win-count rows.
	/// </summary>
	private const int ENEMY_MSG_COLOR_R			= 121;
	private const int ENEMY_MSG_COLOR_G			= 56;
	private const int ENEMY_MSG_COLOR_B			= 34;
	/// <summary>
	/// Anchor point of the MVD line. MVP_MSG_POSX is used for the MVP line, whose Y is the literal
	/// 383 in UpdateResultMvpDisp.
	/// </summary>
	private const int MVD_MSG_POSX				= 644;
	private const int MVD_MSG_POSY				= 352;
	private const int MVP_MSG_POSX				= 644;
	private const int MVP_MSG_POSY				= 378;
	/// <summary>
	/// A single text color for both point totals in UpdateResultScoreDisp, whichever side the user
	/// belongs to.
	/// </summary>
	private const int MSG_COLOR_R				= 58;
	private const int MSG_COLOR_G				= 36;
	private const int MSG_COLOR_B				= 12;
	/*=========================================================================*/
	/* Member                                                                  */
	/*=========================================================================*/
	/*-------------------------------------------------------------------------*/
	public int					m_MvpDivCountryMsgX;
	/// <summary>
	/// m_MvpDivCountryMsgX with this Y positions the first nation label under the MVP block, and
	/// m_MvpCountryMsgRelativeY is the distance down to the second label. Nothing in this class
	/// assigns these public fields, so they keep the int default 0 unless they are set from
	/// outside.
	/// </summary>
	public int					m_MvpDivCountryMsgY;
	public int					m_MvpCountryMsgRelativeY;
	/// <summary>
	/// The nation that attacked the area (the opposite of the previous occupant) and the occupant
	/// itself. UpdateResultCountryDisp writes both, and UpdateResultScoreDisp reads them to choose
	/// which side's numbers go in the upper and lower rows.
	/// </summary>
	private nsCommon.eNationality m_AtkCountry;
	private nsCommon.eNationality m_DefCountry;

	/*-------------------------------------------------------------------------*/
	public WorldMapAreaResult() {
		;
	}

	/*-------------------------------------------------------------------------*/
	protected override void OnAwake() {
		m_Anm			= new int[(int)eAnmNo.NUM];
		m_Msg			= new Message[(int)eMsgNo.NUM];
		
		//メッセージ確保
		for(int i=0; i<m_Msg.Length; i++)
			m_Msg[i] = new Message();

		// Parallel to ReferData and baseImg: entry i loads animation eAnmNo i. BG therefore comes
		// from resource 4 with the common list, and BASE from resource 5 with the camp march list.
		int [] hResID = {						//リソースリスト
			4,
			5,
		};
		string [][] ReferData	= {	//各リソースリスト
			nsCOMMON.common_anm_data.AnmList,			//共通
			nsCAMP_MARCH.camp_march_anm_data.AnmList,	//拠点
		};
		// Only the BASE base image depends on the map kind: 122 for the old world map and 129 for
		// the new one. BG uses 143 in both cases.
		int [] baseImg;
		if(ComWorldMap.isNewWorldMap == false)
			baseImg = new int[] { 143, 122 };
		else
			baseImg = new int[] { 143, 129 };
		
		//アニメ確保
		for(int i=0; i<(int)eAnmNo.NUM; i++) {
			// SetData returns the handle that every later FlashUI call takes. Each animation is
			// stopped right away, and PlayAnimeOnce below then starts it from its chosen frame.
			m_Anm[i]	= m_RefFlaUI.SetData(hResID[i], ReferData[i],	baseImg[i], false);
			//アニメを停止しておく
			m_RefFlaUI.StopAnime(m_Anm[i]);
			//pri設定
			m_RefFlaUI.SetPri(m_Anm[i], 97);
		}
		short hFrame;
		//背景
		hFrame	= 2;
		// BG is started at frame 2 and BASE at frame 6, each played a single time.
		m_RefFlaUI.PlayAnimeOnce(m_Anm[0], hFrame);
		
		//背景
		hFrame	= 6;
		m_RefFlaUI.PlayAnimeOnce(m_Anm[1], hFrame);

		// Both initializers write into m_Msg, so they need the loop above to have created every
		// Message first.
		InitializeMessage();
		InitializeResultTypeMessage();
	}

	/*-------------------------------------------------------------------------*/
	private void InitializeResultTypeMessage() {
		// The time-up and point-goal captions share one spot (658, 320).
		// UpdateResultBattleEndTypeDisp hides one of them, so only one appears at a time.
		int hPosX = 658;
		int hPosY = 320;
		m_Msg[(int)eMsgNo.RSL_TIMEUP]	.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_TIMEUP, hPosX, hPosY);
		m_Msg[(int)eMsgNo.RSL_POINT]	.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_SUP, hPosX, hPosY);
	}

	/*-------------------------------------------------------------------------*/
	public override void OnReturnButton() {
		// Leaving a normal area result asks the server for that area's info and switches to
		// AREA_INFO without a fade. Leaving a result opened from a report mail sets the menu's
		// next and previous scenes and fades out to the mail report. In any other sequence the
		// button does nothing.
		if(ComWorldMap.Seq == ComWorldMap.eSeq.AREA_RESULT) {
			ComWorldMap.NetMain.SendReqGetAreaInfo(ComWorldMap.GetLastSelectNetAreaId());
			SetNextSequence(ComWorldMap.eSeq.AREA_INFO, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
		}
		else if(ComWorldMap.Seq == ComWorldMap.eSeq.AREA_RESULT_FROM_REPORT_MAIL) {
			nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_REPORT;
			nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.WORLD_MAP_AREA_RESULT;
			SetNextSequence(ComWorldMap.eSeq.TO_MAIL_REPORT, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
		}
	}

	/*-------------------------------------------------------------------------*/
	void InitializeMessage() {
		// Only the text is set here, at (0, 0). UpdateResultCountryDisp moves and recolors both
		// labels on each refresh.
		m_Msg[(int)eMsgNo.EAST_COUNTRY]		.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_EAST	, 0, 0);
		m_Msg[(int)eMsgNo.WEST_COUNTRY]		.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_WEST	, 0, 0);
	}

	/*-------------------------------------------------------------------------*/
	private bool IsMyCountryArea(nsCommon.eNationality hCountry) {
		// True only when the given nation is WEST or EAST and equals the user's nationality. Any
		// other value gives false.
		if((hCountry == nsCommon.eNationality.eWEST) && (nsCommon.ComUser.ComUserGetNationality() == nsCommon.eNationality.eWEST))
			return true;
		else if((hCountry == nsCommon.eNationality.eEAST) && (nsCommon.ComUser.ComUserGetNationality() == nsCommon.eNationality.eEAST))
			return true;

		return false;
	}


	/*-------------------------------------------------------------------------*/
	private void UpdateResultBattlePeriodDisp() {
		// Formats the battle start and end times with GetDateStringYYYYMMDD and fills both into
		// the period message at (483, 143).
		nsWorldMapNet.WorldMapNetParamGetAreaBattleResult hNetParam = ComWorldMap.NetGetAreaBattleResult;

		string hStartTimeStr	= nsCommon.Common.GetDateStringYYYYMMDD(hNetParam.battleStartTime);
		string hEndTimeStr		= nsCommon.Common.GetDateStringYYYYMMDD(hNetParam.battleEndTime);
		m_Msg[(int)eMsgNo.BTL_PERIOD].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_BTL_PERIOD, 483, 143, hStartTimeStr, hEndTimeStr);
	}

	/*-------------------------------------------------------------------------*/
	private void UpdateResultCountryDisp() {
		// Lays out the two nation rows with the attacker above the defender and colors them by the
		// user's side. It then exchanges or keeps two images in the BASE animation depending on
		// the outcome.
		nsWorldMapNet.WorldMapNetParamGetAreaBattleResult	hNetParam = ComWorldMap.NetGetAreaBattleResult;

		// preCountry is the nation that held the area before the battle, and it becomes the
		// defender.
		nsCommon.eNationality	hPreCountry		= (nsCommon.eNationality)hNetParam.preCountry;	//占領地
		int						hPosX			= 321;
		// hFrame and hFrameCountry are image IDs in BASE, and by default each is replaced with the
		// other. Only when the attacker scored more is each mapped to itself, e.g. pre WEST with
		// east 120 against west 80. A tie is handled like a defender win.
		int						hFrame			= 2131;
		int						hFrameCountry	= 2130;
		int						hWinFrame		= hFrameCountry;
		int						hWinFrameCountry= hFrame;
		if(hNetParam.eastPoints > hNetParam.westPoints) {
			if(hPreCountry == nsCommon.eNationality.eWEST) {
				hWinFrame		= hFrame;
				hWinFrameCountry= hFrameCountry;
			}
		}
		else if(hNetParam.eastPoints < hNetParam.westPoints) {
			if(hPreCountry == nsCommon.eNationality.eEAST) {
				hWinFrame		= hFrame;
				hWinFrameCountry= hFrameCountry;
			}
		}

		// Any preCountry other than WEST, including EAST, makes WEST the attacker.
		m_AtkCountry		= (hPreCountry == nsCommon.eNationality.eWEST) ? nsCommon.eNationality.eEAST : nsCommon.eNationality.eWEST;
		m_DefCountry		= hPreCountry;

		// The attacker row sits at y 183 and the defender row 68 pixels lower at 251, both at x
		// 321.
		const int Y_POS1	= 183;
		const int INTERVAL	= 68;
		int hPosY			= Y_POS1;
		int hPosY2			= hPosY + INTERVAL;

		if(m_AtkCountry == nsCommon.eNationality.eEAST) {
			m_Msg[(int)eMsgNo.EAST_COUNTRY].SetMsgPos(hPosX, hPosY);
			m_Msg[(int)eMsgNo.WEST_COUNTRY].SetMsgPos(hPosX, hPosY2);

			// The attacker's label gets the ally color when the user belongs to the attacking
			// nation and the enemy color otherwise. The defender's label gets the other color.
			if(IsMyCountryArea(m_AtkCountry)) {
				m_Msg[(int)eMsgNo.EAST_COUNTRY].SetMsgColor(ALLY_MSG_COLOR_R,  ALLY_MSG_COLOR_G,  ALLY_MSG_COLOR_B);
				m_Msg[(int)eMsgNo.WEST_COUNTRY].SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B);
			}
			else {
				m_Msg[(int)eMsgNo.EAST_COUNTRY].SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B);
				m_Msg[(int)eMsgNo.WEST_COUNTRY].SetMsgColor(ALLY_MSG_COLOR_R , ALLY_MSG_COLOR_G , ALLY_MSG_COLOR_B);
			}
		}
		else {
			m_Msg[(int)eMsgNo.EAST_COUNTRY].SetMsgPos(hPosX, hPosY2);
			m_Msg[(int)eMsgNo.WEST_COUNTRY].SetMsgPos(hPosX, hPosY);

			if(IsMyCountryArea(m_AtkCountry)) {
				m_Msg[(int)eMsgNo.EAST_COUNTRY].SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B);
				m_Msg[(int)eMsgNo.WEST_COUNTRY].SetMsgColor(ALLY_MSG_COLOR_R , ALLY_MSG_COLOR_G , ALLY_MSG_COLOR_B);
			}
			else {
				m_Msg[(int)eMsgNo.EAST_COUNTRY].SetMsgColor(ALLY_MSG_COLOR_R , ALLY_MSG_COLOR_G , ALLY_MSG_COLOR_B);
				m_Msg[(int)eMsgNo.WEST_COUNTRY].SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B);
			}
		}

		m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BASE],	hFrame,			hWinFrame);
		m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BASE],	hFrameCountry,	hWinFrameCountry);
	}

	/*-------------------------------------------------------------------------*/
	private void UpdateResultScoreDisp() {
		// Fills the point, NORMAL_WIN and CHANCE_WIN rows for the attacker and the defender. It
		// needs m_AtkCountry and m_DefCountry from UpdateResultCountryDisp, which UpdateResultDisp
		// calls first.
		nsWorldMapNet.WorldMapNetParamGetAreaBattleResult hNetParam = ComWorldMap.NetGetAreaBattleResult;

		int	A_POS_X		= 654;
		int A_POS1_Y	= 183;
		// The win-count rows sit 34 pixels below the point rows, using ENEMY_MSG_COLOR_B as the
		// offset. That gives 183 + 34 = 217 for the attacker and 285 for the defender.
		int A_POS2_Y	= A_POS1_Y + ENEMY_MSG_COLOR_B;	//183+34
		int R_POS_X		= 394;
		// R_POS_Y is the X position (654) of the CHANCE_WIN column, while R_POS_X (394) is the X
		// position of the NORMAL_WIN column.
		int R_POS_Y		= 654;
					//討伐ポイント
		int hAtkScore	=	(m_AtkCountry == nsCommon.eNationality.eWEST)	? hNetParam.westPoints : hNetParam.eastPoints;
		// Each value comes from the side named by m_AtkCountry or m_DefCountry. For example, with
		// WEST attacking, westPoints goes in the upper row and eastPoints in the lower row.
		int hDefScore	=	(m_DefCountry == nsCommon.eNationality.eEAST)	? hNetParam.eastPoints : hNetParam.westPoints;

		// Points are plain numbers at x 654, with the defender row 68 pixels lower at 251, in line
		// with the nation rows.
		m_Msg[(int)eMsgNo.ATK_POINT].SetMessage(hAtkScore.ToString(), A_POS_X, A_POS1_Y);
		m_Msg[(int)eMsgNo.DEF_POINT].SetMessage(hDefScore.ToString(), A_POS_X, A_POS1_Y+68);

		m_Msg[(int)eMsgNo.ATK_POINT].SetMsgColor(MSG_COLOR_R, MSG_COLOR_G, MSG_COLOR_B);
		m_Msg[(int)eMsgNo.DEF_POINT].SetMsgColor(MSG_COLOR_R, MSG_COLOR_G, MSG_COLOR_B);

		m_Msg[(int)eMsgNo.ATK_POINT].SetMsgAnchor(TextAnchor.UpperRight);
		m_Msg[(int)eMsgNo.DEF_POINT].SetMsgAnchor(TextAnchor.UpperRight);

		
					//通常勝利
		int hWinCommon	=	(m_AtkCountry == nsCommon.eNationality.eWEST)	? hNetParam.westWinCommon	: hNetParam.eastWinCommon;
		int hDefWinCommon	=	(m_DefCountry == nsCommon.eNationality.eEAST)	? hNetParam.eastWinCommon	: hNetParam.westWinCommon;
		
		// Both win counts use the same MSG_MRC_AREAWIN_NUM message, with the count as its
		// argument.
		m_Msg[(int)eMsgNo.ATK_NORMAL_WIN].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREAWIN_NUM, R_POS_X, A_POS2_Y, hWinCommon);
		m_Msg[(int)eMsgNo.DEF_NORMAL_WIN].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREAWIN_NUM, R_POS_X, A_POS2_Y+68, hDefWinCommon);

					//覚醒勝利
		int hWinChance	=	(m_AtkCountry == nsCommon.eNationality.eWEST)	? hNetParam.westWinChance	: hNetParam.eastWinChance;
		int hDefWinChance	=	(m_DefCountry == nsCommon.eNationality.eEAST)	? hNetParam.eastWinChance	: hNetParam.westWinChance;
		m_Msg[(int)eMsgNo.ATK_CHANCE_WIN].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREAWIN_NUM, R_POS_Y, A_POS2_Y, hWinChance);
		m_Msg[(int)eMsgNo.DEF_CHANCE_WIN].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_AREAWIN_NUM, R_POS_Y, A_POS2_Y+68, hDefWinChance);
	}

	/*-------------------------------------------------------------------------*/
	private void UpdateResultBattleEndTypeDisp() {
		nsWorldMapNet.WorldMapNetParamGetAreaBattleResult	hNetParam = ComWorldMap.NetGetAreaBattleResult;

		//勝利条件
		int hWinType = hNetParam.areaEndType;
		// areaEndType 0 keeps the time-up caption and hides the point-goal one, and any other
		// value hides the time-up caption. This relies on OnEnableUpdate turning every message on
		// just before; otherwise a caption hidden on an earlier visit would stay hidden.
		if(hWinType == 0)
			m_Msg[(int)eMsgNo.RSL_POINT].SetDrawFlag(false);
		else
			m_Msg[(int)eMsgNo.RSL_TIMEUP].SetDrawFlag(false);
	}

	/*-------------------------------------------------------------------------*/
	private void UpdateResultMvpDisp() {
		// Without a battle result, the MVD and MVP lines keep whatever they held before.
		if(ComWorldMap.NetGetAreaBattleResult == null)
			return;

		nsWorldMapNet.WorldMapNetParamGetAreaBattleResult	hNetParam = ComWorldMap.NetGetAreaBattleResult;
		{
			// Writes mvd, mvp and mvpDivision to the debug log on every refresh.
			nsCommon.Common.DebugLog("mvd:"+hNetParam.mvd+"\nmvp:"+hNetParam.mvp+"\nmvpDiv:"+hNetParam.mvpDivision);
		}
		
		// The nation label follows the winning side: whichever nation has more points, with a tie
		// falling back to the previous occupant. For example, pre WEST with east 120 against west
		// 80 gives EAST.
		nsCommon.eNationality	hPreCountry		= (nsCommon.eNationality)hNetParam.preCountry;	//占領地
		if(hNetParam.eastPoints > hNetParam.westPoints)
			hPreCountry = nsCommon.eNationality.eEAST;
		else if(hNetParam.eastPoints < hNetParam.westPoints)
			hPreCountry = nsCommon.eNationality.eWEST;
		//mvdとmvp
		m_Msg[(int)eMsgNo.MVD].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_MVP_DIV, MVD_MSG_POSX, MVD_MSG_POSY, hNetParam.mvd);
		// MVD is drawn at (644, 352) and MVP at (644, 383). The MVP message takes both mvp and
		// mvpDivision as arguments.
		m_Msg[(int)eMsgNo.MVP].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_MVD, MVP_MSG_POSX, 383, hNetParam.mvp, hNetParam.mvpDivision);

		//西国平定者 or 東国平定者
		nsMsgEnum.MsgEnumData.eMsgNum	hMsgNum 	= (hPreCountry == nsCommon.eNationality.eWEST) ? nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_PACIFY_WEST : nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_PACIFY_EAST;
		// Both labels show the same text for the winning nation, and the second is shifted down by
		// m_MvpCountryMsgRelativeY.
		m_Msg[(int)eMsgNo.MVPDIV_COUNTRY]	.SetMessage(hMsgNum, m_MvpDivCountryMsgX, m_MvpDivCountryMsgY);
		m_Msg[(int)eMsgNo.MVP_COUNTRY]		.SetMessage(hMsgNum, m_MvpDivCountryMsgX, m_MvpDivCountryMsgY + m_MvpCountryMsgRelativeY);

		m_Msg[(int)eMsgNo.MVPDIV_COUNTRY]	.SetMsgAnchor(TextAnchor.UpperLeft);
		m_Msg[(int)eMsgNo.MVP_COUNTRY]		.SetMsgAnchor(TextAnchor.UpperLeft);

		//色
		if(IsMyCountryArea(hPreCountry)) {
			// Both labels get the ally color when the winning nation is the user's and the enemy
			// color otherwise.
			m_Msg[(int)eMsgNo.MVPDIV_COUNTRY]	.SetMsgColor(ALLY_MSG_COLOR_R,  ALLY_MSG_COLOR_G,  ALLY_MSG_COLOR_B);
			m_Msg[(int)eMsgNo.MVP_COUNTRY]		.SetMsgColor(ALLY_MSG_COLOR_R,  ALLY_MSG_COLOR_G,  ALLY_MSG_COLOR_B);
		}
		else {
			m_Msg[(int)eMsgNo.MVPDIV_COUNTRY]	.SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B);
			m_Msg[(int)eMsgNo.MVP_COUNTRY]		.SetMsgColor(ENEMY_MSG_COLOR_R, ENEMY_MSG_COLOR_G, ENEMY_MSG_COLOR_B);
		}
	}

	/*-------------------------------------------------------------------------*/
	private void UpdateResultDisp() {
		// Order matters here, because the country step sets m_AtkCountry and m_DefCountry for the
		// score step.
		UpdateResultBattlePeriodDisp();
		UpdateResultCountryDisp();
		UpdateResultScoreDisp();
		UpdateResultBattleEndTypeDisp();
		UpdateResultMvpDisp();
	}

	/*-------------------------------------------------------------------------*/
	protected override void OnUpdate() {
	}

	/*-------------------------------------------------------------------------*/
	protected override void OnEnableUpdate() {
		// Every message and animation is made drawable before the refresh, which then hides the
		// unused end-type caption. This reset undoes any hiding left from the previous visit.
		foreach(var msg in m_Msg) {
			msg.SetDrawFlag(true);
		}

		foreach(var anm in m_Anm) {
			m_RefFlaUI.SetDrawFlag(anm, true);
		}

		UpdateResultDisp();
	}

	/*-------------------------------------------------------------------------*/
	protected override void OnDisableUpdate() {
		// Hides all messages and both animations. Their contents stay and are rebuilt on the next
		// enable.
		foreach(var msg in m_Msg) {
			msg.SetDrawFlag(false);
		}

		foreach(var anm in m_Anm) {
			m_RefFlaUI.SetDrawFlag(anm, false);
		}
		
	}

	/*-------------------------------------------------------------------------*/
	protected override void OnGUIUpdate() {
	}

	/*-------------------------------------------------------------------------*/
	public override void OnNetRecvComplete() {
	}

	/*-------------------------------------------------------------------------*/
	public override void OnNetError( ComNetBaseParam hParamBase )
	{
	}

}
