/*
 * Runs an options screen with drag sliders for BGM, sound-effect and, once voice is unlocked,
 * voice volume, plus a facility-name toggle and a return button. OpenUI rebuilds the FlashUI
 * handles through Start, sets the sliders from the stored 0–100 volumes and registers the buttons;
 * CloseUI hides and releases them. Update lets at most one slider be dragged at a time and writes
 * the chosen volume back through ComOption. It also cancels drags and disables buttons while the
 * global menu is open. UINextSequence reports MAIN after the return button and GLOBALMENU once the
 * global menu waits for its next scene.
 */
using UnityEngine;
using nsGUI;

public class StrongholdOption
{
    public enum eNextUISequence
    {
        UISEQUENCE_INVALID = 0,
        UISEQUENCE_MAIN,
        UISEQUENCE_GLOBALMENU,
    }
	
	private const int RETURN_BUTTON_X = 736;
	private const int RETURN_BUTTON_Y = 416;
	/// <summary>
	/// A slider spans X 308 to 608 and maps to 0–1. VOLUME_DIV converts between that range and the
	/// stored 0–100 scale.
	/// </summary>
	private const float VOLUME_X = 308f;
	private const float VOLUME_WIDTH = 300f;
	private const float VOLUME_DIV = 100f;
	
	private FlashUI mFlashUI;
	private int[] mAnmList;
	
	private enum eAnm
	{
		ANM_BG = 0,
		ANM_BASE,
		ANM_VOLUME_BGM,
		ANM_VOLUME_SE,
		ANM_RETURN,
		ANM_VOLUME_VOICE,
		
		ANM_NUM,
	}
	
	/// <summary>
	/// INVALID until the return button or the global menu asks to leave; OpenUI resets it.
	/// </summary>
	private eNextUISequence mUINextSequence;
	private float mSeVolume;
	private float mBgmVolume;
	private float mVoiceVolume;
	
	/// <summary>
	/// At most one of these is true at a time. Each is set by a touch on its slider and cleared on
	/// release or when the global menu opens.
	/// </summary>
	private bool mSeDragFlag;
	private bool mBgmDragFlag;
	private bool mVoiceDragFlag;
	
	public StrongholdOption()
	{
	}
	
	public eNextUISequence UINextSequence
	{
		get {
			return mUINextSequence;
		}
	}
	
	public void Start()
	{
		// OpenUI calls this on every open, so the handles are created fresh each time, and CloseUI
		// releases them again.
		mFlashUI = nsCommon.Common.RefFlashUI();
		mAnmList = new int[(int)eAnm.ANM_NUM];
		mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData(1, nsCOMMON.common_anm_data.AnmList, 146, false);
		mAnmList[(int)eAnm.ANM_BASE] = mFlashUI.SetData(0, nsCAMP_OPTION.camp_option_anm_data.AnmList, 136, false);
		mAnmList[(int)eAnm.ANM_VOLUME_BGM] = mFlashUI.SetData(1, nsCAMP_OPTION.camp_option_anm_data.AnmList, 136, false);
		mAnmList[(int)eAnm.ANM_VOLUME_SE] = mFlashUI.SetData(1, nsCAMP_OPTION.camp_option_anm_data.AnmList, 136, false);
		mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
		
		// The volume animations are embedded into the base animation at fixed slots, so they move
		// and draw with it.
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_BASE], 2632, mAnmList[(int)eAnm.ANM_VOLUME_BGM]);
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_BASE], 2611, mAnmList[(int)eAnm.ANM_VOLUME_SE]);
		
		// The voice slider exists only when voice is unlocked, and the other voice code checks the
		// same condition before using it.
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE)) {
			mAnmList[(int)eAnm.ANM_VOLUME_VOICE] = mFlashUI.SetData(1, nsCAMP_OPTION.camp_option_anm_data.AnmList, 136, false);
			mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_BASE], 2635, mAnmList[(int)eAnm.ANM_VOLUME_VOICE]);
		}
		
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], RETURN_BUTTON_X, RETURN_BUTTON_Y);
		
		// When the stored BGM volume is 0, entering the screen switches BGM on and restarts the
		// main BGM.
		if (nsCommon.ComOption.GetBgmVol() == 0) {
			nsCommon.ComOption.SetBgmOn(true);
			nsStronghold.ComStronghold.Sound.PlayBGMMain();
		}

	}
	
	public void Destroy()
	{
		if (mAnmList != null) {
			for (int i = 0; i < mAnmList.Length; i++) {
				mFlashUI.ClearData(mAnmList[i]);
			}
		}
		mAnmList = null;
	}
	
	
	public void Update()
	{
		// Global-menu use is switched off while slider input is handled and switched back on at
		// the end of Update.
		nsCommon.Common.SetGMenuUse(false);
		
		// An open global menu cancels this drag at once.
		if (nsCommon.Common.ChkGMenu()) {
			mBgmDragFlag = false;
		}
		else if (mBgmDragFlag) {
			short lPosX, lPosY;
			nsCommon.Common.GetTouchPos2d(out lPosX, out lPosY);
			// A touch X of 458 gives (458 - 308) / 300 = 0.5, which is stored as 50. X past 608
			// is held at 1.
			mBgmVolume = Mathf.Clamp01((lPosX - VOLUME_X) / VOLUME_WIDTH);
			mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_VOLUME_BGM], 0, 1, mBgmVolume);
			// BGM also applies the new level to the playing music immediately; the SE and voice
			// paths only store their level.
			nsCommon.ComOption.SetBgmVolOnly((int)(mBgmVolume * VOLUME_DIV));
			nsCommon.Common.GetComSound().SetBGMVolume();
			
			// The frame in which the touch ends still applies its position before the drag stops.
			if (!nsCommon.Common.GetTouch()) {
			    mBgmDragFlag = false;
			}
		}
		else if (!mSeDragFlag && !mVoiceDragFlag) {
			// A touch on either the slider or a region of the base starts the drag, but only if no
			// other slider is being dragged.
			if (mFlashUI.CheckClickHitPos2(mAnmList[(int)eAnm.ANM_VOLUME_BGM], 2625) == enHitState.eHIT_TOUCH ||
				mFlashUI.CheckClickHitPos2(mAnmList[(int)eAnm.ANM_BASE], 2616) == enHitState.eHIT_TOUCH) {
				mBgmDragFlag = true;
			}
		}

		
		if (nsCommon.Common.ChkGMenu()) {
			mSeDragFlag = false;
		}
		else if (mSeDragFlag) {
			short lPosX, lPosY;
			nsCommon.Common.GetTouchPos2d(out lPosX, out lPosY);
			// Same mapping as BGM: X 383 gives 0.25, stored as 25.
			mSeVolume = Mathf.Clamp01((lPosX - VOLUME_X) / VOLUME_WIDTH);
			mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_VOLUME_SE], 0, 1, mSeVolume);
			nsCommon.ComOption.SetSeVol((int)(mSeVolume * VOLUME_DIV));
			
			if (!nsCommon.Common.GetTouch()) {
			    mSeDragFlag = false;
			}
		}
		else if (!mBgmDragFlag && !mVoiceDragFlag) {
			if (mFlashUI.CheckClickHitPos2(mAnmList[(int)eAnm.ANM_VOLUME_SE], 2625) == enHitState.eHIT_TOUCH || 
				mFlashUI.CheckClickHitPos2(mAnmList[(int)eAnm.ANM_BASE], 2618) == enHitState.eHIT_TOUCH) {
				mSeDragFlag = true;
			}
		}

		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE)) {
			if (nsCommon.Common.ChkGMenu()) {
				mVoiceDragFlag = false;
			}
			else if (mVoiceDragFlag) {
				short lPosX, lPosY;
				nsCommon.Common.GetTouchPos2d(out lPosX, out lPosY);
				mVoiceVolume = Mathf.Clamp01((lPosX - VOLUME_X) / VOLUME_WIDTH);
				mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_VOLUME_VOICE], 0, 1, mVoiceVolume);
				nsCommon.ComOption.SetVoiceVol((int)(mVoiceVolume * VOLUME_DIV));
				
				if (!nsCommon.Common.GetTouch()) {
				    mVoiceDragFlag = false;
				}
			}
			else if (!mBgmDragFlag && !mSeDragFlag) {
				if (mFlashUI.CheckClickHitPos2(mAnmList[(int)eAnm.ANM_VOLUME_VOICE], 2634) == enHitState.eHIT_TOUCH || 
					mFlashUI.CheckClickHitPos2(mAnmList[(int)eAnm.ANM_BASE], 2634) == enHitState.eHIT_TOUCH) {
					mVoiceDragFlag = true;
				}
			}
		}
		
		
		nsCommon.Common.SetGMenuUse(true, StrongholdScene.s_GMenuScene_Another);
		if (nsCommon.Common.ChkGMenu()) {
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
			
			// The move to the global menu is reported only once it is waiting for its next scene.
			if (nsCommon.Common.ChkGMenuNextSceneWait()) {
				mUINextSequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
			}
		}
		else {
			// Re-enabling only when a button is disabled keeps the call from repeating on every
			// frame.
			if (!nsStronghold.ComStronghold.Button.GetButtonEnableAll()) {
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
			}
		}
		
	}
	
	public void OnFacilityNameButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeButton();
		
		// Flips the stored setting and shows the matching texture on the base.
		if (nsCommon.ComOption.GetFaciNameOn()) {
			nsCommon.ComOption.SetFaciNameOn(false);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 2613, 2613);
		}
		else {
			nsCommon.ComOption.SetFaciNameOn(true);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 2613, 2614);
		}
	}
	
	public void OnReturnButton()
	{
		nsCommon.ComOption.SetBgmVol(-1);
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		mUINextSequence = eNextUISequence.UISEQUENCE_MAIN;
	}
	
	public void InitButton()
	{
	    nsStronghold.ComStronghold.Button.Init();
        
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE)) {
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_BASE], 2617, new StrongholdButton.ButtonDelegate(OnFacilityNameButton), 14, 15, 16, 17);
		}
		else {
			nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_BASE], 2617, new StrongholdButton.ButtonDelegate(OnFacilityNameButton), 5, 6, 7, 8);
		}
	    nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, new StrongholdButton.ButtonDelegate(OnReturnButton), 1, 2, 3, 4);
	}
	
	public void OpenUI()
	{
		Start();
		SetDrawFlag(true);
		InitButton();
		
		// A stored volume of 75 becomes 0.75, which sets the slider frame three quarters of the
		// way between its two labels.
		mSeVolume = nsCommon.ComOption.GetSeVol() / VOLUME_DIV;
		mBgmVolume = nsCommon.ComOption.GetBgmVol() / VOLUME_DIV;
		mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_VOLUME_SE], 0, 1, mSeVolume);
		mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_VOLUME_BGM], 0, 1, mBgmVolume);
		
		if (nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_VOICE)) {
			mVoiceVolume = nsCommon.ComOption.GetVoiceVol() / VOLUME_DIV;
			mFlashUI.PlayPerFrameFromLabel(mAnmList[(int)eAnm.ANM_VOLUME_VOICE], 0, 1, mVoiceVolume);
		}
		
		if (nsCommon.ComOption.GetFaciNameOn()) {
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 2613, 2614);
		}
		else {
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_BASE], 2613, 2613);
		}
		
		// Clears any leftover request from the previous visit.
		mUINextSequence = eNextUISequence.UISEQUENCE_INVALID;
	}
	
	public void CloseUI()
	{
		SetDrawFlag(false);
	    // Releases every handle; the next OpenUI recreates them through Start.
	    Destroy();
	}
	
	private void SetDrawFlag(bool isVisible)
	{
		for (int i = 0; i < mAnmList.Length; i++) {
			mFlashUI.SetDrawFlag(mAnmList[i], isVisible);
		}
	}
}
