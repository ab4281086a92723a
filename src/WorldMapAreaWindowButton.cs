/*
 * Manages the four buttons of a world-map area window: deck edit, mission, BTN_SULLY (which leads
 * to battle) and survey decide. The constructor loads one Flash animation per button, registers
 * each with ComWorldMap.Button together with a callback, positions it and hides everything.
 * UpdateDisp hides all buttons again and then shows those that fit the next sequence, the area
 * status and the tutorial progress, with SetEnableButton as the single switch for input, drawing
 * and image swap. When ammo is short, BTN_SULLY opens a warning dialog. Update must then keep
 * being called so that UpdateAmmoWarningDialog can start the battle or restore the buttons once
 * the dialog returns.
 */
using UnityEngine;
using nsWorldMapNet;

/*=========================================================================*/
/* ボタン																   */
/*=========================================================================*/
public class WorldMapAreaWindowButton
{
	/*=========================================================================*/
	/* Const																   */
	/*=========================================================================*/
	/*-------------------------------------------------------------------------*/
	public enum eBtnIdx {
		/// <summary>
		/// Each value indexes m_Anm and the per-button frame tables in SetEnableButton and
		/// RegistButton. BTN_NUM is the count used by every loop over the buttons.
		/// </summary>
		BTN_DECK_EDIT,
		BTN_MISSION,
		BTN_SULLY,
		BTN_SURVEY_DCD,

		
		BTN_NUM
	};

	/// <summary>
	/// Bit flags for SetEnableButton. HIT toggles input, DRAW toggles drawing, and REPLACE swaps
	/// the button's base image between its on and off frames. Flags combine: for example,
	/// BTNBIT_HIT_REPLACE with false blocks input and shows the off image while drawing stays as it
	/// was.
	/// </summary>
	public const ulong BTNBIT_HIT			= 1ul<<0;	//ボタン反応
	public const ulong BTNBIT_DRAW			= 1ul<<1;	//描画
	public const ulong BTNBIT_REPLACE		= 1ul<<2;	//Replace
	public const ulong BTNBIT_HIT_DRAW		= BTNBIT_HIT | BTNBIT_DRAW;
	public const ulong BTNBIT_HIT_REPLACE	= BTNBIT_HIT | BTNBIT_REPLACE;
	public const ulong BTNBIT_ALL			= BTNBIT_HIT | BTNBIT_DRAW | BTNBIT_REPLACE;
	
	/*=========================================================================*/
	/* Const																   */
	/*=========================================================================*/
	/*-------------------------------------------------------------------------*/
	private const int SULLY_BTN_POSX		= 289;
	/// <summary>
	/// X positions for buttons drawn at y 418: BTN_SULLY at 289, survey decide at 300, deck edit at
	/// 127 (627 - 500) and mission at 521.
	/// </summary>
	private const int SBUTTON_L_POSX		= 627-500;	//500:可変領域半分
	private const int SBUTTON_C_POSX		= 324;
	private const int SBUTTON_R_POSX		= 521;
	private const int DCD_BTN_POSX			= 300;
	/*=========================================================================*/
	/* PROTECTED																   */
	/*=========================================================================*/
	/*-------------------------------------------------------------------------*/
	private int[]				m_Anm;
	/// <summary>
	/// Four label values passed as the trailing arguments of AddButton for the survey decide
	/// button. m_BtnLLbl serves BTN_SULLY the same way, and m_BtnSLbl serves both buttons
	/// registered by RegistButton.
	/// </summary>
	private short[]				m_DcdBtnLbl = {	1,	2,	3,	4 };
	private short[]				m_BtnLLbl	= {	1,	2,	3,	4 };
	private short[]				m_BtnSLbl	= {	6,	7,	8,	9 };
	private FlashUI				m_RefFlaUI;
	/// <summary>
	/// Set by OnSullyButton after the first tutorial step and cleared in UpdateAmmoWarningDialog.
	/// While it is set, confirming the ammo warning dialog still starts the battle.
	/// </summary>
	private bool				m_IsPushedSullyButton;

	/*-------------------------------------------------------------------------*/
	public WorldMapAreaWindowButton() {
		//アニメ確保
		int hResID			= 6;
		// Every button gets its own instance of resource 6 from the camp march list, with base
		// image 129 on the old world map and 122 on the new one, all at priority 97. Registration
		// has to follow this loop, because each Regist method reads its handle from m_Anm.
		int baseImg			= 129;
		if(ComWorldMap.isNewWorldMap)
			baseImg			= 122;
		string [] ReferData	= nsCAMP_MARCH.camp_march_anm_data.AnmList;

		m_RefFlaUI			= nsCommon.Common.RefFlashUI();
		m_Anm				= new int[(int)eBtnIdx.BTN_NUM];

		for(int i=0; i<(int)eBtnIdx.BTN_NUM; i++) {
			m_Anm[i]		= m_RefFlaUI.SetData(hResID, ReferData, baseImg, false);
			//pri設定
			m_RefFlaUI.SetPri(m_Anm[i], 97);
		}


		//BTN_SULLY
		RegistSullyButton();
		//DecideButton
		RegistDecideSurveyButton();
		//BTN_DECK_EDIT
		RegistButton(eBtnIdx.BTN_DECK_EDIT);

		//BTN_MISSION
		RegistButton(eBtnIdx.BTN_MISSION);

		//初期非表示
		for(int i=0; i<(int)eBtnIdx.BTN_NUM; i++) 
				SetEnableButton((eBtnIdx)i, BTNBIT_HIT_DRAW, false);

		//Pos
		m_RefFlaUI.SetPos(m_Anm[(int)eBtnIdx.BTN_DECK_EDIT],	SBUTTON_L_POSX, 418f);
		// Registration already positioned BTN_SULLY and survey decide, and these lines place the
		// other two. All four buttons start hidden and without input until UpdateDisp switches
		// some on.
		m_RefFlaUI.SetPos(m_Anm[(int)eBtnIdx.BTN_MISSION]	 ,	SBUTTON_R_POSX, 418f);
	}

	/*-------------------------------------------------------------------------*/
	public void OnDestroy() {
		// Releases every animation handle and clears m_Anm, so a second call does nothing.
		if(m_Anm != null) {
			for(int i=0; i<m_Anm.Length; i++) {
				m_RefFlaUI.ClearData(m_Anm[i]);
			}
			m_Anm = null;
		}
	}

	
	/*=========================================================================*/
	/* PRIVATE																   */
	/*=========================================================================*/

	/*-------------------------------------------------------------------------*/
	private bool CheckButtonBit(ulong hEnableBit, ulong hCheckBit) {
		// True when any bit of hCheckBit is also set in hEnableBit.
		return ((hEnableBit & hCheckBit) != 0ul) ? true : false;
	}


	/*-------------------------------------------------------------------------*/
	private void SetEnableButton(eBtnIdx hIdx, ulong hEnableBit, bool hFlag) {
		
		// hBtnFrame holds the frame each button was registered with: 2105 for deck edit and
		// mission, 2104 for BTN_SULLY and survey decide. The on and off tables have only two
		// entries, so REPLACE may only be requested for BTN_DECK_EDIT or BTN_MISSION; indices 2
		// and up lie outside them.
		int[] hBtnFrame					= new int[]{ 2105, 2105, 2104, 2104, 2104 };
		int hBtnBoneResID				= 2280;
		int[] hBtnBoneFrameOn			= new int[]{ 2280, 2281 };
		int[] hBtnBoneFrameOff			= new int[]{ 2285, 2282 };

		int hAnm						= m_Anm[(int)hIdx];

		//btn
		if(CheckButtonBit(BTNBIT_HIT, hEnableBit)) {
			// Uses the registered frame, so ComWorldMap.Button addresses the same button that
			// AddButton created.
			ComWorldMap.Button.SetButtonEnable(hAnm, hBtnFrame[(int)hIdx], hFlag);
		}
	
		//描画
		if(CheckButtonBit(BTNBIT_DRAW, hEnableBit)) {
			m_RefFlaUI.SetDrawFlag(hAnm, hFlag);
		}
	
		//ボタンの差し替え
		if(CheckButtonBit(BTNBIT_REPLACE, hEnableBit)) {
			// Both frames replace image 2280. The on frames are 2280 for deck edit and 2281 for
			// mission; the off frames are 2285 and 2282.
			if(hFlag)
				m_RefFlaUI.ReplaceImageTex(hAnm, hBtnBoneResID, hBtnBoneFrameOn[(int)hIdx]);
			else {
				m_RefFlaUI.ReplaceImageTex(hAnm, hBtnBoneResID, hBtnBoneFrameOff[(int)hIdx]);
			}
		}
	}
	/*-------------------------------------------------------------------------*/
	private void UpdateButtonDisp() {
		// Arriving from a survey shows only the survey decide button. All other buttons stay
		// hidden from the reset in UpdateDisp.
		if(ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY) {	//アンケートから戦場に到着
			SetEnableButton(eBtnIdx.BTN_SURVEY_DCD,				BTNBIT_HIT_DRAW			,true);		//上段
		}
		else {																//通常
			// Buttons appear only for an area in battle. Aggregating and every other status leave
			// all buttons hidden.
			eWorldMapAreaStatus	hStatus		= (eWorldMapAreaStatus)ComWorldMap.NetGetAreaInfo.status;
			
			if(hStatus == eWorldMapAreaStatus.IN_BTL) {
				SetEnableButton(eBtnIdx.BTN_MISSION,					BTNBIT_HIT_DRAW			,true);		//上段
				SetEnableButton(eBtnIdx.BTN_DECK_EDIT,					BTNBIT_HIT_DRAW			,true);		//上段

				SetEnableButton(eBtnIdx.BTN_SULLY,						BTNBIT_HIT_DRAW			,true);		//下段
				// Until the tutorial ends, the mission button stays drawn but takes no input and
				// shows its off image. During the four tutorial steps checked below, deck edit is
				// blocked the same way while BTN_SULLY keeps working.
				if(nsCommon.ComTutorial.ChkTutoEnd() == false)
					SetEnableButton(eBtnIdx.BTN_MISSION,				BTNBIT_HIT_REPLACE		,false);	//下段

				//出撃はできるように
				if(nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET ||
				   nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eLEVEL_UP ||
				   nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eBATTLE1 ||
				   nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eDECK_EDIT3)
					SetEnableButton(eBtnIdx.BTN_DECK_EDIT,				BTNBIT_HIT_REPLACE		,false);	//下段
			}
			else if(ComWorldMap.IsAggregating()){	//集計中
			}
		}
	}
	/*-------------------------------------------------------------------------*/
	private void UpdateMissionButton() {
		// Chooses the badge frame that replaces image 2283 on the mission button, based on the
		// mission status.
		int hMrcR_R			= 2283;
		nsStronghold.ComStronghold.eMissionStatus	hFlag =	nsStronghold.ComStronghold.GetQuestMenuIconFlag();

		int hNewFrame		= 0;
		int						hBtnAnm		= m_Anm[(int)eBtnIdx.BTN_MISSION];

		//チュートリアル中であれば「機能開放」を表示する
		if(((int)ComWorldMap.GetTutoBattle1State()) < ((int)ComWorldMap.eWorldMapTutorialStep.OP_PHASE_BTL3)) {
			// Before tutorial step OP_PHASE_BTL3 the status is forced to REWARD, which gives frame
			// 2284. This shows only when ChkTutoEnd already reports true, since otherwise the
			// check below sets -1.
			hFlag = nsStronghold.ComStronghold.eMissionStatus.REWARD;
		}

		switch(hFlag) {
        case nsStronghold.ComStronghold.eMissionStatus.NEW:
			hNewFrame = 2283;
			break;

        case nsStronghold.ComStronghold.eMissionStatus.REWARD:
			hNewFrame = 2284;
			break;

        case nsStronghold.ComStronghold.eMissionStatus.HELP:
			hNewFrame = 2287;
			break;

        case nsStronghold.ComStronghold.eMissionStatus.EVENT:
			hNewFrame = 2286;
			break;

		case nsStronghold.ComStronghold.eMissionStatus.HUGEBOSS:
			hNewFrame = 2294;
			break;

		// Any other status falls back to -1, the same value RegistButton gives the deck edit
		// button, which has no badge.
		default:
			hNewFrame = -1;
			break;
		}

		if(nsCommon.ComTutorial.ChkTutoEnd() == false) {
			hNewFrame = -1;
		}
		// UpdateDisp runs this after the layout step, so this choice overrides the -1 that
		// UpdateTutorialButtonDisp set.
		m_RefFlaUI.ReplaceImageTex(hBtnAnm,	hMrcR_R, hNewFrame);

	}

	/*-------------------------------------------------------------------------*/
	private void UpdateTutorialButtonDisp() {
		// In a tutorial battle area, deck edit and mission are drawn without input and with their
		// off images, BTN_SULLY is fully active, and the mission badge is set to -1. Outside such
		// an area every button stays hidden.
		if(ComWorldMap.Tutorial.IsTutorialBattleArea(ComWorldMap.LastSelectAreaNo)) {	//ロジックで利用しているチュートリアルAREAは含まない
			SetEnableButton(eBtnIdx.BTN_DECK_EDIT,				BTNBIT_DRAW				,true);		//上段
			SetEnableButton(eBtnIdx.BTN_MISSION,				BTNBIT_DRAW				,true);		//上段
			SetEnableButton(eBtnIdx.BTN_SULLY,					BTNBIT_HIT_DRAW			,true);		//下段

			SetEnableButton(eBtnIdx.BTN_DECK_EDIT,				BTNBIT_REPLACE			,false);	//下段
			SetEnableButton(eBtnIdx.BTN_MISSION,				BTNBIT_REPLACE			,false);	//下段
			int						hMrcR_R		= 2283;
			m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eBtnIdx.BTN_MISSION],	hMrcR_R, -1);
		}
	}
	
	/*-------------------------------------------------------------------------*/
	/* 表示更新																   */
	/*-------------------------------------------------------------------------*/
	public void UpdateDisp() {
		// Starts by hiding all four buttons and turning off their input, so any button not
		// switched on below stays off. Without area info nothing more happens.
		for(int i=0; i<(int)eBtnIdx.BTN_NUM; i++) 
			SetEnableButton((eBtnIdx)i, BTNBIT_HIT_DRAW, false);

		if(ComWorldMap.NetGetAreaInfo == null)
			return;

		//--以下遷移してくるseq場合は何もしない(ボタンがタイミング悪く反応してしまうのでここでガード)--
		if ((ComWorldMap.NextSeq == ComWorldMap.eSeq.MAIN) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.MAIN_FROM_AREA_SURVEY_MAIL) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.NEWBATTLE_DIALOG) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.ALL_RANK_FROM_DIVISION) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RANKING) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RANK_FROM_DIVISION) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RANK_FROM_PROFILE) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_RESULT_FROM_REPORT_MAIL) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.BATTLE_RECORD) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.BATTLE_RECORD_FROM_ALL_RANK) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_ALL_RANKING) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_MAIL_REPORT) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_PROFILE) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_SURVEY_MAIL) ||
			(ComWorldMap.NextSeq == ComWorldMap.eSeq.TO_BATTLE)
		) {
			// Returning here also skips UpdateMissionButton, so the mission badge keeps its last
			// image.
			return;
		}
		//-----------------------------------------
		if(((int)ComWorldMap.GetTutoBattle1State()) > ((int)ComWorldMap.eWorldMapTutorialStep.OP_PHASE_BTL1)) {
			// After tutorial step OP_PHASE_BTL1 the normal rules apply; at or before that step the
			// tutorial layout is used.
			UpdateButtonDisp();
		}
		else {
			UpdateTutorialButtonDisp();
		}

		// Runs last, so the badge reflects the current mission status whichever layout was chosen.
		UpdateMissionButton();
	}

	/*-------------------------------------------------------------------------*/
	private bool IsAvailableSully() {
		// Compares the current ammo with the area's ammo value, and an equal amount is enough. For
		// example, 5 available and 5 needed passes, while 4 available fails.
		int		hSupplyMax		= nsStronghold.ComStronghold.GetAmmoCurrent();
		int		hSupplyUsed		= ComWorldMap.NetGetAreaInfo.ammo;

		if(hSupplyMax < hSupplyUsed)
			return false;
		return true;
	}

	/*-------------------------------------------------------------------------*/
	/* sully button															   */
	/*-------------------------------------------------------------------------*/
	private void OnSullyButton() {
		//海域からチュートリアル以外
		if(ComWorldMap.GetTutoBattle1State() > ComWorldMap.eWorldMapTutorialStep.OP_PHASE_BTL1) {
			// The flag is set before the check, so it is still set while the warning dialog is
			// open and UpdateAmmoWarningDialog can start the battle on COMPLETE.
			m_IsPushedSullyButton = true;
			if(IsAvailableSully()) {
				nsStronghold.ComStronghold.Sound.PlaySeOK();
				ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_BATTLE, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
			}
			else {	//"掃討戦限定のため、帰投しても補給が回復しません。"
				//AmmoGage,FuelGageを使用不可にしたいのでSetEnableで使用不可へ
				nsStronghold.ComStronghold.AmmoGage.SetEnable(false);
				// The gauges stay disabled while the dialog is open. UpdateAmmoWarningDialog
				// re-enables them once the dialog returns any result.
				nsStronghold.ComStronghold.FuelGage.SetEnable(false);

				nsStronghold.ComStronghold.ItemDialog.OpenDialogAmmoRecoveryWarning();
			}
		}
		else {	//出撃
			// Up to tutorial step OP_PHASE_BTL1 the battle starts without any ammo check.
			nsStronghold.ComStronghold.Sound.PlaySeOK();
			ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_BATTLE, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
		}
	}

	/*-------------------------------------------------------------------------*/
	/* survey decide button													   */
	/*-------------------------------------------------------------------------*/
	private void OnDecideSurveyButton() {		
		// Sends the selected area as the answer to the current survey and marks the last mail's
		// survey as answered in MenuData. It then blocks input on this button and on all buttons
		// in ComWorldMap.Button.
		int				hSelectNetAreaId	= ComWorldMap.GetLastSelectNetAreaId();

		nsCommon.Common.DebugLog("surveyId : " + ComWorldMap.SurveyId + " areaId:" + hSelectNetAreaId);

		nsStronghold.ComStronghold.Sound.PlaySeOK();
		ComWorldMap.NetMain.SendReqSelectNextBattleArea(ComWorldMap.SurveyId, hSelectNetAreaId);

		//Menu側にフラグを持たせておく
		nsMenu.MenuData.SetLastMailInfo_SurveyAnsweredFlag(1);

		//btnは無効化しておく
		SetEnableButton(eBtnIdx.BTN_SURVEY_DCD,		BTNBIT_HIT				,false);		//下段
		ComWorldMap.Button.SetButtonEnableAll(false);

	}
	
	/*-------------------------------------------------------------------------*/
	/* panel callback														   */
	/*-------------------------------------------------------------------------*/
	private void OnAreaWindowButton(int hIndex) {
		// Shared callback for the buttons registered by RegistButton, where hIndex is the eBtnIdx
		// passed at registration. The menu sound plays for any index, but only deck edit and
		// mission change the sequence.
		eBtnIdx hIdx = (eBtnIdx)hIndex;

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		if(hIdx == eBtnIdx.BTN_DECK_EDIT) {
			ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_DECK_EDIT, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
		}
		else if(hIdx == eBtnIdx.BTN_MISSION) {
			ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_MISSION, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
		}
	}

	/*-------------------------------------------------------------------------*/
	/* ボタン																   */
	/*-------------------------------------------------------------------------*/
	private void RegistSullyButton() {
		int				hFrame		= 2104;
		// Registers BTN_SULLY with frame 2104 and OnSullyButton as its callback.
		ComWorldMap.Button.AddButton(m_Anm[(int)eBtnIdx.BTN_SULLY], hFrame, OnSullyButton, 
											m_BtnLLbl[0], m_BtnLLbl[1], m_BtnLLbl[2], m_BtnLLbl[3]);

		m_RefFlaUI.SetPos(m_Anm[(int)eBtnIdx.BTN_SULLY], 	SULLY_BTN_POSX, 418f);
	}

	/*-------------------------------------------------------------------------*/
	private void RegistDecideSurveyButton() {
			int				hFrame		= 2104;
			int				hImg		= 2090;
			int				anm			= m_Anm[(int)eBtnIdx.BTN_SURVEY_DCD];
			// After registering with OnDecideSurveyButton, image 2090 of this animation is
			// replaced with 2135.
			ComWorldMap.Button.AddButton(anm, hFrame, OnDecideSurveyButton, 
												m_DcdBtnLbl[0], m_DcdBtnLbl[1], m_DcdBtnLbl[2], m_DcdBtnLbl[3]);
			//画像は強引に書き換え
			m_RefFlaUI.ReplaceImageTex(anm,	hImg,	2135);
			m_RefFlaUI.SetPos(anm, 			DCD_BTN_POSX, 418f);
	}

	/*-------------------------------------------------------------------------*/
	private void RegistButton(eBtnIdx hIdx) {
		// Registers deck edit or mission with frame 2105 and OnAreaWindowButton, which receives
		// the index back when pressed.
		int				hBtnFrame	= 2105;
		int				hBtnImg		= 2283;
		int				hBoneImg	= 2280;
		// Base image choice by index: 2280 for deck edit, 2281 for mission, and a third entry of
		// 2134. Only indices up to 2 fit. The first two equal SetEnableButton's on frames.
		int[]			hBoneImgChg	= {	2280,
										2281,
										2134
									};

		int				anm			= m_Anm[(int)hIdx];

		// Only the mission button keeps its badge image 2283, which UpdateMissionButton sets
		// later. Every other button gets -1.
		if(hIdx != eBtnIdx.BTN_MISSION)
			m_RefFlaUI.ReplaceImageTex(anm,	hBtnImg,	-1);

		ComWorldMap.Button.AddButtonIndex(anm, hBtnFrame, 
																		new ButtonUI.ButtonIndexDelegate(OnAreaWindowButton),	(int)hIdx, 
																		m_BtnSLbl[0], m_BtnSLbl[1], m_BtnSLbl[2], m_BtnSLbl[3]);
		m_RefFlaUI.ReplaceImageTex(anm, hBoneImg, hBoneImgChg[(int)hIdx]);
	}

	/*-------------------------------------------------------------------------*/
	/* ダイアログによるシーケンス移行の処理										  */
	/*-------------------------------------------------------------------------*/
	private void UpdateAmmoWarningDialog() {
		// Does nothing until the item dialog reports a result. COMPLETE starts the battle only if
		// m_IsPushedSullyButton is set, and CANCEL only clears the flag. Any result then
		// re-enables all buttons and both gauges that OnSullyButton disabled.
		if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.NONE)
			return;

		if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE) {
			if(m_IsPushedSullyButton == true) {
				ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_BATTLE, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
				m_IsPushedSullyButton = false;
			}
		}
		else if(nsStronghold.ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.CANCEL) {
			m_IsPushedSullyButton = false;
		}
		ComWorldMap.Button.SetButtonEnableAll(true);
		nsStronghold.ComStronghold.AmmoGage.SetEnable(true);
		nsStronghold.ComStronghold.FuelGage.SetEnable(true);
	}

	/*-------------------------------------------------------------------------*/
	/* DialogBoxの有無を監視するのもここ										   */
	/*-------------------------------------------------------------------------*/
	public void Update() {
		// The owner has to call this regularly, because the dialog result is polled here instead
		// of arriving through a callback.
		UpdateAmmoWarningDialog();
	}
	

}
