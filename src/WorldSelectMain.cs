/*
 * Drives the world selection screen. Start creates ten animation slots, caches up to three info
 * titles and opens a scroll list. UpdateDisp then copies the server's world list from
 * ComWorld.NetPrivilixLoginData into WorldData entries, split into single digits that the date,
 * new and maintenance row animations show. Each frame, OnUpdate refreshes the login every two
 * minutes and redraws rows when the scroll moves, while OnGUIUpdate draws clickable info titles.
 * Pressing decide sends a world login. The reply switches m_Step so OnUpdate waits for the user
 * data request before moving on, while OnNetError and UpdateDialog handle refusals and the account
 * migration dialogs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorldSelectMain : WorldMenuBase{
	/// <summary>
	/// Slot indices into m_Anm. With INFO_DISP_MAX at 3, BASE is 0, dates take 1–3, new icons 4–6
	/// and maintenance icons 7–9, so NUM is 10, which must equal the length of _attach_table in
	/// Start.
	/// </summary>
	private enum eAnmNo{
		BASE = 0,
		DATE_ST = 1,
		DATE_ED = DATE_ST + (INFO_DISP_MAX-1),
		NEW_ITEM_ST,
		NEW_ITEM_ED = NEW_ITEM_ST + (INFO_DISP_MAX-1),
		MNT_ITEM_ST,
		MNT_ITEM_ED = MNT_ITEM_ST + (INFO_DISP_MAX-1),
		NUM,
	};
	
	private enum eStep{
		MAIN,
		RECV_COMP,
	};
	
	public Vector2 m_InfoMsgStartPos;
	public int m_InfMsgOfsY;
	
	/// <summary>
	/// Compared against Time.realtimeSinceStartup, which counts seconds, so this is 120 seconds.
	/// </summary>
	private const int UPDATE_REQ_TIME = 2 * 60; //2分毎

	/// <summary>
	/// Row i of each icon column sits at the start Y plus i times the 56 pixel offset, so the third
	/// new icon is placed at (84, 97 + 2*56 = 209).
	/// </summary>
	private const int NEWITEM_START_POSX = 84;
	private const int NEWITEM_START_POSY = 97;
	private const int NEWITEM_POSY_OFS = 56;
	private const int MNTITEM_START_POSX = 384;
	private const int MNTITEM_START_POSY = 106;
	private const int MNTITEM_POSY_OFS = 56;
	
	private const int DATE_START_POSX = 78;
	private const int DATE_START_POSY = 106;
	private const int DATE_POSY_OFS = 56;
	
	private const int INFO_DISP_MAX = 3;
	private const int DATELIST_DISP_MAX = 3;
	
	/// <summary>
	/// A world counts as newly opened while fewer than this many whole days have passed since its
	/// season start.
	/// </summary>
	private const int PAST_DAYS_NEW_OPEN = 7;
	
	/// <summary>
	/// Migration dialog state used by UpdateDialog. 0 is idle, 1 means the first migration dialog
	/// was declined and the second must open once it closes, 2 means the second is open, and 3
	/// means the second was declined and decide is restored once it closes.
	/// </summary>
	private int m_TakeoverCancelDialog;

	/// <summary>
	/// The server's info count clamped to INFO_DISP_MAX; it sizes m_ReplaceInfoTitle and
	/// m_InfoButtonWidth.
	/// </summary>
	private int m_LastInfoNum;
	
	/// <summary>
	/// SelectableWorldNum clamped to INFO_DISP_MAX; every per-row loop runs this many times.
	/// </summary>
	private int m_DispNum;
	
	private int[] m_InfoButtonWidth;
	private string[] m_ReplaceInfoTitle;
	
	/// <summary>
	/// Used by UpdateDateListDisp: entries 0, 1, 8 and 9 are the slots replaced, and a digit value
	/// picks the replacement entry, so each world number digit must stay within 0–9.
	/// </summary>
	private int[] m_ItemReplaceId = new int[]{
		4959, 4960, 4961, 
		4941, 4942, 4943, 4944, 4945, 4946, 4947, 
		4971, 4972,
	};	
	/// <summary>
	/// Entries 0–7 are the season and start date slots replaced, and each digit indexes the
	/// replacement, so a season of 100 or more would index past the ten entries.
	/// </summary>
	private int[] m_ItemSReplaceId = new int[]{
		4984, 4985, 4986,
		4976, 4977, 4978, 4979, 4980, 4981, 4982,
	};
	
	/// <summary>
	/// MAIN while the player can choose; RECV_COMP after the world login reply, when OnUpdate only
	/// polls the user data request.
	/// </summary>
	eStep m_Step;
	
	ScrollUI2 m_ScrollUI;
	
	/// <summary>
	/// Label ranges passed per button in RegistButton, read at the loop index, so these arrays need
	/// at least as many entries as _regist_target_ids.
	/// </summary>
	private short[] m_BsLblPutInS = new short[]{
		6, 11, 
	};
	private short[] m_BsLblPutInE = new short[]{
		7, 12, 
	};
	private short[] m_BsLblPutOutS = new short[]{
		8, 13, 
	};
	private short[] m_BsLblPutOutE = new short[]{
		9, 14, 
	};
	
	
	/// <summary>
	/// One entry per selectable world, filled by UpdateWorldList and read at i + ScrollIndex for
	/// the on-screen row i.
	/// </summary>
	List<WorldData> m_WorldList;
	
	/// <summary>
	/// Realtime of the last login refresh, read by UpdateLoginElapsedTime.
	/// </summary>
	float m_LastUpdateTime;

	// Use this for initialization
	protected override void Start () {
		//遷移毎に必要なリソースをロード、アタッチ
		m_Anm = new int[(int)eAnmNo.NUM];
		// One attach id per eAnmNo slot, in enum order: base, three date rows, three new icons,
		// three maintenance icons.
		int[] _attach_table = new int[]{
			5, 
			6, 6, 6, 
			8, 8, 8, 
			7, 7, 7, 
		};
		int _replace_atex = 242;
		string[] AnmDataList = nsWORLD.world_anm_data.AnmList;
		int i = 0;
		int _new_anim_id = 0;
		int _mnt_anim_id = 0;
		int _date_anim_id = 0;
		
		// Each slot is created stopped; date rows are started later by PlayAnimeOnce in
		// UpdateDateListDisp.
		for(i=0; i<(int)eAnmNo.NUM; ++i){
			m_Anm[i] = m_RefFlaUI.SetData(_attach_table[i], AnmDataList, _replace_atex, false);
			m_RefFlaUI.StopAnime(m_Anm[i]);
		}
		
		//Viewの更新範囲を決定
		m_LastInfoNum = 0;
		// A null infoList leaves zero info titles and no info buttons.
		if(ComWorld.NetPrivilixLoginData.infoList != null){
			m_LastInfoNum = ComWorld.NetPrivilixLoginData.infoList.Length;
		}
		if(m_LastInfoNum > INFO_DISP_MAX){
			m_LastInfoNum = INFO_DISP_MAX;
		}
		
		m_ReplaceInfoTitle = new string[m_LastInfoNum];
		m_InfoButtonWidth = new int[m_LastInfoNum];
		
		m_WorldList = new List<WorldData>();
		
		m_ScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_WORLD_SEL);
		m_Step = eStep.MAIN;
		
		m_LastUpdateTime = Time.realtimeSinceStartup;

		// Reset on entry; within this class only a Yes on MIGRATION_INFO sets it back to true.
		ComWorld.UseOldSeasonData = false;
		m_TakeoverCancelDialog = 0;
		
		// All INFO_DISP_MAX rows are positioned even when fewer worlds exist; drawing is then
		// limited to m_DispNum rows.
		for(i=0; i<INFO_DISP_MAX; ++i){
			_new_anim_id = m_Anm[(int)eAnmNo.NEW_ITEM_ST + i];
			_mnt_anim_id = m_Anm[(int)eAnmNo.MNT_ITEM_ST + i];
			_date_anim_id = m_Anm[(int)eAnmNo.DATE_ST + i];
			
			m_RefFlaUI.SetPri(_new_anim_id, NEWITEM_START_POSY);
			m_RefFlaUI.SetPri(_mnt_anim_id, NEWITEM_START_POSY);
			m_RefFlaUI.SetPri(_date_anim_id, NEWITEM_START_POSY);
			
			m_RefFlaUI.SetPos(_new_anim_id, NEWITEM_START_POSX, NEWITEM_START_POSY + (i*NEWITEM_POSY_OFS));
			m_RefFlaUI.SetPos(_mnt_anim_id, MNTITEM_START_POSX, MNTITEM_START_POSY + (i*MNTITEM_POSY_OFS));
			m_RefFlaUI.SetPos(_date_anim_id, DATE_START_POSX, DATE_START_POSY + (i*DATE_POSY_OFS));
		}
		
		
		if(ComWorld.SelectableWorldNum > INFO_DISP_MAX){
			m_DispNum = INFO_DISP_MAX;
		}
		else{
			m_DispNum = ComWorld.SelectableWorldNum;
		}
		
		
		// Order matters here. InitializeAnime registers the buttons that SetEnableDecideButton
		// later toggles, and the info titles must be prepared before OnGUIUpdate draws them. The
		// scroll UI must also be open before UpdateDisp passes it counts and the row updates read
		// its ScrollIndex.
		InitializeAnime();
		InitializeLastInfoDisp();
		InitializeScrollUI();
		
		UpdateDisp();
		
		// InitSelectIndex has just reset the selection, so decide starts from the first selected
		// world's status.
		SetEnableDecideButton(CheckWorldSelectable());
		
		nsCommon.ComDisp2dButton.ComDisp2dButtonInitBackButtonStart(NEWITEM_START_POSY, true);
	}
	
	/// <summary>
	/// Copies each shown info title and sizes its button from the raw title at 20 pixels per
	/// character plus 40, so a 10 character title gets 240. It then stores the title as returned by
	/// GuiUtil.IsOverViewRect for that row's 450 by 26 rect, which is the text OnGUIUpdate draws.
	/// </summary>
	void InitializeLastInfoDisp(){
		Vector2 BUTTON_CONTENS_SIZE;
		BUTTON_CONTENS_SIZE.x = 450;
		BUTTON_CONTENS_SIZE.y = 26;
		for(int i=0; i<m_LastInfoNum; ++i){
			m_ReplaceInfoTitle[i] = ComWorld.NetPrivilixLoginData.infoList[i].title;
			m_InfoButtonWidth[i] = m_ReplaceInfoTitle[i].Length * 20 + 40;

			m_ReplaceInfoTitle[i] = GuiUtil.IsOverViewRect(
				m_ReplaceInfoTitle[i],
				new Rect(m_InfoMsgStartPos.x, m_InfoMsgStartPos.y + i*m_InfMsgOfsY, BUTTON_CONTENS_SIZE.x, BUTTON_CONTENS_SIZE.y),
				m_GuiSkin.button,
				false
			);
		}
		
		return;
	}
	
	/// <summary>
	/// Registers the buttons, then shows the base animation and one date row per visible world; the
	/// new and maintenance icons are left to UpdateDisp.
	/// </summary>
	void InitializeAnime(){
		int anim_id;
		RegistButton();
		
		//更新バーを表示
		m_RefFlaUI.SetDrawFlag(m_Anm[(int)eAnmNo.BASE], true);
		
		for(int i=0; i<m_DispNum; ++i){
			//更新日時
			anim_id = m_Anm[(int)eAnmNo.DATE_ST + i];
			m_RefFlaUI.SetDrawFlag(anim_id, true);
		}
	}
	
	/// <summary>
	/// Opens the scroll list at the top with its selection reset.
	/// </summary>
	void InitializeScrollUI(){
		m_ScrollUI.OpenUI();
		m_ScrollUI.SetScrollIndex(0);
		m_ScrollUI.InitSelectIndex();
	}
	
	/// <summary>
	/// Pushes the current world count and visible row count before stepping the scroll UI, because
	/// the rows read m_WorldList at i + ScrollIndex.
	/// </summary>
	void UpdateScrollUI(){
		m_ScrollUI.SetContentsCount(ComWorld.SelectableWorldNum);
		m_ScrollUI.SetContentsViewCount(m_DispNum);
		m_ScrollUI.Update();
	}
	
	/// <summary>
	/// Adds one entry while the list holds no more than SelectableWorldNum items; nothing here
	/// removes entries if the world count later drops.
	/// </summary>
	void AddWorldData(int hIndex){
		if(m_WorldList.Count <= ComWorld.SelectableWorldNum){
			m_WorldList.Add(new WorldData());
		}
		return;
	}
	
	/// <summary>
	/// Runs from Start and on each PRIVILIX_LOGIN reply. The scroll counts are set first, then the
	/// world data is rebuilt before the three row updates read it.
	/// </summary>
	void UpdateDisp(){
		UpdateScrollUI();
		UpdateWorldList();
		
		UpdateNewIconDisp();
		UpdateDateListDisp();
		UpdateMaintenanceIconDisp();
		
		CheckWorldSelectable();
	}
	
	bool IsSuccesConvertToInt32(string hStr, out int hOutVal){
		bool result = Int32.TryParse(hStr, out hOutVal);
		
		return result;
	}
	
	/// <summary>
	/// Rebuilds every WorldData from worldList, splitting each number into digits for the images. A
	/// name "12～15" splits into "12" and "15", giving 1 and 2 on the left and 1 and 5 on the right;
	/// month 7 becomes 0 and 7, and season 3 becomes 0 and 3.
	/// </summary>
	void UpdateWorldList(){
		int i;
		
		for(i=0; i<ComWorld.SelectableWorldNum; ++i){
			AddWorldData(i);
		}
		
		//一気に更新
		DateTime cur_time = DateTime.UtcNow.ToLocalTime();
		TimeSpan span;
		
		int[] _year_digit;
		
		int _world_noL_int = 0;
		int _world_noR_int = 0;
		
		for(i=0; i<ComWorld.SelectableWorldNum; ++i){
			//更新
			m_WorldList[i].m_Date = nsCommon.Common.FromUnixTime(ComWorld.NetPrivilixLoginData.worldList[i].seasonStartDate);
			m_WorldList[i].m_SplitWorldName = ComWorld.NetPrivilixLoginData.worldList[i].worldName.Split('～');
			m_WorldList[i].m_Season = ComWorld.NetPrivilixLoginData.worldList[i].season;
			
			span = cur_time - m_WorldList[i].m_Date;
			// TimeSpan.Days truncates, so a start 6 days and 23 hours ago still counts as new, and
			// a start in the future gives a negative count that also counts as new.
			m_WorldList[i].m_IsNewOpen = (span.Days < PAST_DAYS_NEW_OPEN);
			m_WorldList[i].m_Status = (nsWorldNet.eWorldStatusType)ComWorld.NetPrivilixLoginData.worldList[i].status;
			
			// A failed parse only logs a warning; TryParse sets the out value to 0, so that world
			// number shows as 0 and 0.
			if(IsSuccesConvertToInt32(m_WorldList[i].m_SplitWorldName[0], out _world_noL_int) == false){
				nsCommon.Common.DebugLogWarning("worldNoL failed convert to number");
			}
			
			if(m_WorldList[i].m_SplitWorldName.Length == 2){
				if(IsSuccesConvertToInt32(m_WorldList[i].m_SplitWorldName[1], out _world_noR_int) == false){
					nsCommon.Common.DebugLogWarning("worldNoL failed convert to number");
				}
			}
			
			//一の位と十の位を分割
			_year_digit = nsCommon.Common.GetDigitVal(m_WorldList[i].m_Date.Year, (int)nsCommon.Common.NumberDigit.YEAR);
			
			m_WorldList[i].m_WorldNoL0x = _world_noL_int % 10;
			m_WorldList[i].m_WorldNoLx0 = _world_noL_int / 10;
			
			m_WorldList[i].m_WorldNoR0x = _world_noR_int % 10;
			m_WorldList[i].m_WorldNoRx0 = _world_noR_int / 10;
			
			m_WorldList[i].m_StartYear0x = _year_digit[(int)nsCommon.Common.NumberDigit.LOW];
			m_WorldList[i].m_StartYearx0 = _year_digit[(int)nsCommon.Common.NumberDigit.HIGH];
			
			m_WorldList[i].m_StartMonth0x = m_WorldList[i].m_Date.Month % 10;
			m_WorldList[i].m_StartMonthx0 = m_WorldList[i].m_Date.Month / 10;
			
			m_WorldList[i].m_StartDay0x = m_WorldList[i].m_Date.Day % 10;
			m_WorldList[i].m_StartDayx0 = m_WorldList[i].m_Date.Day / 10;
			
			m_WorldList[i].m_Seasonx0 = m_WorldList[i].m_Season / 10;
			m_WorldList[i].m_Season0x = m_WorldList[i].m_Season % 10;
			
		}
	}
	
	/// <summary>
	/// Closes and destroys the scroll UI, empties the world list and drops the arrays before the
	/// base teardown, then ends the back button set up in Start.
	/// </summary>
	protected override void OnDestroy () {
		m_ScrollUI.CloseUI();
		m_ScrollUI.Destroy();
		
		m_WorldList.TrimExcess();
		m_WorldList.Clear();
		m_WorldList.Capacity = 0;
		m_WorldList = null;
		
		if(m_ReplaceInfoTitle != null){
			m_ReplaceInfoTitle = null;
		}
		
		if(m_InfoButtonWidth != null){
			m_InfoButtonWidth = null;
		}
		
		base.OnDestroy();
		
		nsCommon.ComDisp2dButton.ComDisp2dButtonSetBackButtonEnd();
	}
	
	/// <summary>
	/// Statuses for which a row shows the maintenance icon.
	/// </summary>
	bool IsMaintenanceMode(nsWorldNet.eWorldStatusType hStatus){
		if(hStatus == nsWorldNet.eWorldStatusType.END_WORLD ||
			hStatus == nsWorldNet.eWorldStatusType.MAINTENANCE ||
			hStatus == nsWorldNet.eWorldStatusType.WAR_END_AGGREGATE_MAINTENANCE ||
			hStatus == nsWorldNet.eWorldStatusType.WAR_END_AGGREGATING
		){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Decides whether the selected world may be entered. A statusFlag of 1 in the login data
	/// allows any world; otherwise only the four listed statuses allow entry. Returns false while
	/// the list has no capacity.
	/// </summary>
	bool CheckWorldSelectable(){
		if(m_WorldList.Capacity == 0){
			return false;
		}
		// This read comes before the statusFlag check, so SelectIndex must point into m_WorldList
		// even when the flag allows everything.
		nsWorldNet.eWorldStatusType _status = m_WorldList[m_ScrollUI.SelectIndex].m_Status;
		
		if(ComWorld.NetPrivilixLoginData.statusFlag == 1){
			return true;
		}
		
		if(_status == nsWorldNet.eWorldStatusType.WAR_NOW ||
		   _status == nsWorldNet.eWorldStatusType.HSTORY_BOOK_MODE ||
		   _status == nsWorldNet.eWorldStatusType.HOME_WAR ||
		   _status == nsWorldNet.eWorldStatusType.MAINTENANCE_WAIT
		){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Records the indices before stepping the scroll UI. Decide is re-evaluated only on a new
	/// selection, and rows are redrawn only on a new scroll position.
	/// </summary>
	void UpdateScrollItemDisp(){
		int _old_scrollindex = m_ScrollUI.ScrollIndex;
		int _old_selindex = m_ScrollUI.SelectIndex;
		
		m_ScrollUI.Update();
		
		if(_old_selindex != m_ScrollUI.SelectIndex){
			SetEnableDecideButton(CheckWorldSelectable());
		}

		if(_old_scrollindex != m_ScrollUI.ScrollIndex){
			UpdateNewIconDisp();
			UpdateMaintenanceIconDisp();
			UpdateDateListDisp();
		}
	}
	
	/// <summary>
	/// Acts on the dialog button pressed this frame, then advances m_TakeoverCancelDialog once the
	/// current dialog has closed.
	/// </summary>
	void UpdateDialog(){
		ComInfoDialog.eType dialog_type = nsCommon.Common.InfoDialog.OpenDialogType;
		
		if(nsCommon.Common.InfoDialog.IsPressedOKButton()){
			if(dialog_type == ComInfoDialog.eType.WLDSEL_TOO_LONG_STAY){
				SetNextSequenceUseFade(ComWorld.eSeq.TITLE);
			}
			else if(dialog_type == ComInfoDialog.eType.LOGIN_REGISTER_FULL){
				// A full-registration refusal is answered by logging in again and restoring the
				// buttons OnButton disabled.
				ComWorld.NetMain.SendReqPrivilixLogin();
				ComWorld.Com2d.SetEnableReturnButton(true);
				SetEnableDecideButton(true);
			}
			else if(dialog_type == ComInfoDialog.eType.REGIST_CANT_WAR_END){
				SetEnableDecideButton(true);
			}
		}
		else if(nsCommon.Common.InfoDialog.IsPressedYesButton()){
			// Yes on the first migration dialog keeps old season data and requests war conditions;
			// the WAR_CONDITION reply moves to country selection in OnNetRecvComplete.
			if(dialog_type == ComInfoDialog.eType.MIGRATION_INFO){
				ComWorld.UseOldSeasonData = true;
				ComWorld.NetMain.SendReqWarCondition();
			}
			else if(dialog_type == ComInfoDialog.eType.MIGRATION_INFO2){
				ComWorld.UseOldSeasonData = false;
				SetNextSequenceUseFade(ComWorld.eSeq.INPUT_USER_NAME);

				m_TakeoverCancelDialog = 0;
			}
		}
		else if(nsCommon.Common.InfoDialog.IsPressedNoButton()){
			if(dialog_type == ComInfoDialog.eType.MIGRATION_INFO){
				m_TakeoverCancelDialog = 1;
			}
			else if(dialog_type == ComInfoDialog.eType.MIGRATION_INFO2){
				m_TakeoverCancelDialog = 3;
			}
		}
		
		// Waits for the declined first dialog to close before opening the second.
		if(m_TakeoverCancelDialog == 1){
			if(nsCommon.Common.InfoDialog.IsOpened() == false){
				nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.MIGRATION_INFO2);
				m_TakeoverCancelDialog = 2;
			}
		}
		else if(m_TakeoverCancelDialog == 3){
			if(nsCommon.Common.InfoDialog.IsOpened() == false){
				SetEnableDecideButton(true);
				m_TakeoverCancelDialog = 0;
			}
		}
	}
	
	/// <summary>
	/// Re-sends the login once more than UPDATE_REQ_TIME seconds have passed; the reply reaches
	/// OnNetRecvComplete and refreshes the rows through UpdateDisp.
	/// </summary>
	void UpdateLoginElapsedTime(){
		//定期的にログインする
		float cur_time = Time.realtimeSinceStartup;
		if(cur_time - m_LastUpdateTime > UPDATE_REQ_TIME){
			m_LastUpdateTime = Time.realtimeSinceStartup;
			
			ComWorld.NetMain.SendReqPrivilixLogin();
			nsCommon.Common.DebugLog("update PrivilixLogin");
		}
	}
	
	/// <summary>
	/// In MAIN, login refresh and scrolling pause while a menu dialog is open. In RECV_COMP, the
	/// user data request is polled each frame until it reports eCOMP, then the screen moves on.
	/// Dialogs and the back button are handled in both steps.
	/// </summary>
	protected override void OnUpdate () {
		if(m_Step == eStep.MAIN){
			if(MenuDialog_Base.IsOpened() == false){
				UpdateLoginElapsedTime();
				
				UpdateScrollItemDisp();
			}
		}
		else{
			if(nsCommon.Common.GetComNet().ComNetSetUserDataDbAccessReq(true) == nsNet.ComNetMain.eAccessStep.eCOMP){
				nsCommon.Common.DebugLog("ComNetSetUserDataDbAccessReq Complete. To ... Stronghold");
				//Stronghold(主要拠点選択画面)へ
				SetNextSequenceUseFade(ComWorld.eSeq.TO_STRONGHOLD);
			}
		}

		UpdateDialog();
		
		if(
			MenuDialog_Base.IsOpened() == false &&
			nsCommon.ComDisp2dButton.ComDisp2dButtonContBackButtonUpdate()
		){
			//ここに落ちたらメンテナンスから抜ける
			SetNextSequenceUseFade(ComWorld.eSeq.TITLE);
			
			nsCommon.Common.GetComSound().SetWindowOff();
			
			//ヘッダ表示
			nsCommon.Common.SetShowHeader();
		}
	}
	
	/// <summary>
	/// Toggles the button registered as index 0 in RegistButton, which has the same id as
	/// _dec_rep_id. It also swaps that button's image between the normal and disabled textures.
	/// </summary>
	void SetEnableDecideButton(bool hEnable){
		int _dec_rep_id = 4951;
		int _dec_norm_rep_id = 4949;
		int _dec_disable_rep_id = 4965;
		
		m_ButtonUI.SetButtonEnable(m_Anm[0], _dec_rep_id, hEnable);
		
		if(hEnable == true){
			m_RefFlaUI.ReplaceImageTex(m_Anm[0], _dec_norm_rep_id, _dec_norm_rep_id);
		}
		else{
			m_RefFlaUI.ReplaceImageTex(m_Anm[0], _dec_norm_rep_id, _dec_disable_rep_id);
		}
	}
	
	/// <summary>
	/// GUI buttons work only in MAIN, with no menu dialog open and no queued network request.
	/// </summary>
	bool IsAvailableGuiButton(){
		if(m_Step != eStep.MAIN){
			return false;
		}
		
		if(MenuDialog_Base.IsOpened()){
			return false;
		}
		
		if(ComWorld.NetMain.GetQueCount() > 0){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Draws one button per info title. When input is blocked, the GUI is disabled and its alpha
	/// doubled.
	/// </summary>
	protected override void OnGUIUpdate () {
		const int GUI_DEPTH = 6;
		GUI.depth = GUI_DEPTH;
		Vector2 BUTTON_CONTENS_SIZE;
		BUTTON_CONTENS_SIZE.x = 450;
		BUTTON_CONTENS_SIZE.y = 26;
		
		int _detailBtnId = 0;
		
		//ワールド選択への遷移のみ押せるようにする
		bool _is_enable_update = IsAvailableGuiButton();
		GuiUtil.PlayButtonPushSeFlag = _is_enable_update;
		
		//現在の透明度による更新
		float _alpha = _is_enable_update ? GUI.color.a : GUI.color.a * 2.0f;
		GUI.enabled = _is_enable_update;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, _alpha);
		
		for(int i=0; i<m_LastInfoNum; ++i){
			if(GuiUtil.Button(
				new Rect(m_InfoMsgStartPos.x, m_InfoMsgStartPos.y + i*m_InfMsgOfsY, m_InfoButtonWidth[i], BUTTON_CONTENS_SIZE.y),
				"･" + m_ReplaceInfoTitle[i]
			)){
				//押された
				_detailBtnId = ComWorld.NetPrivilixLoginData.infoList[i].id;
				// Opening a title requests page 1 of the list and the item itself. It then stores
				// the title, date and index for the information screen.
				ComWorld.InfoListNetPageNo = 1;
				ComWorld.InfoListDispPageNo = 1;
				ComWorld.NetMain.SendReqInfomationList(ComWorld.InfoListNetPageNo);
				ComWorld.NetMain.SendReqInfomation(_detailBtnId);
				ComWorld.WldInfoData.m_Title = ComWorld.NetPrivilixLoginData.infoList[i].title;
				ComWorld.WldInfoData.m_Date = ComWorld.NetPrivilixLoginData.infoList[i].startDate;
				ComWorld.InfoIndex = i;
				SetNextSequenceUseFade(ComWorld.eSeq.INFOMATION);
			}
		}
		
		//ボタンを押したサウンドは任意
		GuiUtil.PlayButtonPushSeFlag = true;
	}
	
	/// <summary>
	/// Registers two ids on the base animation. The loop index becomes the hIdx OnButton receives,
	/// so the first id takes the decide path and the second opens the information list.
	/// </summary>
	void RegistButton(){
		int[] _regist_target_ids = {
			4951, 4952,
		};
		for(int i=0; i<_regist_target_ids.Length; ++i){
			m_ButtonUI.AddButtonIndex(
				m_Anm[0], _regist_target_ids[i], OnButton, i,
				m_BsLblPutInS[i], m_BsLblPutInE[i], m_BsLblPutOutS[i], m_BsLblPutOutE[i]
			);
		}
	}

	/// <summary>
	/// Index 0 sets the season and world URL of the world at SelectIndex, sends the world login,
	/// and disables decide and return until a reply or error restores them.
	/// </summary>
	void OnButton(int hIdx){
		//何か子ウィンドウを開いてる場合は反応しない
		if(m_Step != eStep.MAIN){
			return;
		}
		
		if(hIdx == 0){
			//決定
			ComWorld.Sound.PlaySeOk();
			
			nsCommon.ComUser.ComUserSetSeason(ComWorld.NetPrivilixLoginData.worldList[m_ScrollUI.SelectIndex].season);
			
			ComWorld.SelectWorldNetUrl = ComWorld.NetPrivilixLoginData.worldList[m_ScrollUI.SelectIndex].worldUrl;
			
			ComWorld.NetMain.SendReqWorldLogin();
			HttpAdrData.SetWorldUrl(ComWorld.NetPrivilixLoginData.worldList[m_ScrollUI.SelectIndex].worldUrl);
			
			ComWorld.Com2d.SetEnableReturnButton(false);
			SetEnableDecideButton(false);
		}
		else{
			ComWorld.Sound.PlaySeMenuOn();
			
			//インフォメーションリストへ
			ComWorld.InfoListNetPageNo = 1;
			ComWorld.InfoListDispPageNo = 1;
			ComWorld.NetMain.SendReqInfomationList(ComWorld.InfoListNetPageNo);
			SetNextSequenceUseFade(ComWorld.eSeq.INFOMATION_LIST);
		}
	}

	/// <summary>
	/// Shows the new icon for each visible row from the world at i + ScrollIndex.
	/// </summary>
	void UpdateNewIconDisp(){
		int anim_id;
		int index;
		for(int i=0; i<m_DispNum; ++i){
			anim_id = m_Anm[(int)eAnmNo.NEW_ITEM_ST + i];
			index = i+m_ScrollUI.ScrollIndex;
			m_RefFlaUI.SetDrawFlag(anim_id, m_WorldList[index].m_IsNewOpen);
		}
		
		return;
	}
	
	/// <summary>
	/// Shows the maintenance icon for each visible row when IsMaintenanceMode accepts that world's
	/// status.
	/// </summary>
	void UpdateMaintenanceIconDisp(){
		int anim_id;
		int index;
		nsWorldNet.eWorldStatusType status;
		for(int i=0; i<m_DispNum; ++i){
			anim_id = m_Anm[(int)eAnmNo.MNT_ITEM_ST + i];
			index = i+m_ScrollUI.ScrollIndex;
			
			status = m_WorldList[index].m_Status;
			
			m_RefFlaUI.SetDrawFlag(anim_id, IsMaintenanceMode(status));
		}
		
		return;
	}
	
	/// <summary>
	/// For each visible row, plays frame 0 for a single world number or frame 1 for a range. It
	/// then swaps the digit images for world number, season and start date.
	/// </summary>
	void UpdateDateListDisp(){
		short[] _target_anim_no = new short[]{
			0, 1, 
		};
		int anim_id;
		int index;
		
		for(int i=0; i<m_DispNum; ++i){
			anim_id = m_Anm[(int)eAnmNo.DATE_ST + i];
			index = i+m_ScrollUI.ScrollIndex;
			
			//World No
			if(m_WorldList[index].m_SplitWorldName.Length < 2){
				m_RefFlaUI.PlayAnimeOnce(anim_id, _target_anim_no[0]);
			}
			else{
				m_RefFlaUI.PlayAnimeOnce(anim_id, _target_anim_no[1]);
			}
			
			//ID置換
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemReplaceId[0], m_ItemReplaceId[m_WorldList[index].m_WorldNoLx0]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemReplaceId[1], m_ItemReplaceId[m_WorldList[index].m_WorldNoL0x]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemReplaceId[8], m_ItemReplaceId[m_WorldList[index].m_WorldNoRx0]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemReplaceId[9], m_ItemReplaceId[m_WorldList[index].m_WorldNoR0x]);
			
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[0], m_ItemSReplaceId[m_WorldList[index].m_Seasonx0]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[1], m_ItemSReplaceId[m_WorldList[index].m_Season0x]);
			
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[2], m_ItemSReplaceId[m_WorldList[index].m_StartYearx0]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[3], m_ItemSReplaceId[m_WorldList[index].m_StartYear0x]);
			
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[4], m_ItemSReplaceId[m_WorldList[index].m_StartMonthx0]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[5], m_ItemSReplaceId[m_WorldList[index].m_StartMonth0x]);
			
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[6], m_ItemSReplaceId[m_WorldList[index].m_StartDayx0]);
			m_RefFlaUI.ReplaceImageTex(anim_id, m_ItemSReplaceId[7], m_ItemSReplaceId[m_WorldList[index].m_StartDay0x]);
		}
	}
	
	//通信系
	public override void OnNetError(nsNetBase.ComNetBaseParam hParamBase){
		// Each listed refusal either opens a dialog or changes sequence. The return button
		// disabled by OnButton is re-enabled for every result, listed or not.
		if(hParamBase.result == nsNetBase.ComNetBaseParam.eNetRet.ALREADY_FULL_MAX){
			//同じIDをすでにログイン済み
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.LOGIN_REGISTER_FULL);
			nsCommon.Common.DebugLogWarning("already full member max.");
		}
		else if(hParamBase.result == nsNetBase.ComNetBaseParam.eNetRet.WLDLOGIN_NONE_REG) {
			//未登録
			nsCommon.Common.DebugLogWarning("Please make new character.");
			ComWorld.UseOldSeasonData = false;
			SetNextSequenceUseFade(ComWorld.eSeq.INPUT_USER_NAME);
		}
		else if(hParamBase.result == nsNetBase.ComNetBaseParam.eNetRet.STAMINA_OVER) {
			//一定時間経過済み
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.WLDSEL_TOO_LONG_STAY);
		}
		else if(hParamBase.result == nsNetBase.ComNetBaseParam.eNetRet.ACCOUNT_FREEZE) {
			//アカウントフリーズ
			nsCommon.Common.DebugLogWarning("!!!your account is Frreze!!!");
			SetNextSequenceUseFade(ComWorld.eSeq.TITLE);
		}else if(hParamBase.result == nsNetBase.ComNetBaseParam.eNetRet.OLD_SEASON_PLAYER) {
			//古いシーズンのプレイヤー
			nsCommon.Common.DebugLogWarning("you are old season player.");
			nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.MIGRATION_INFO);
		}
		
		ComWorld.Com2d.SetEnableReturnButton(true);
	}
	
	/// <summary>
	/// PRIVILIX_LOGIN refreshes the rows, WORLD_LOGIN hands OnUpdate over to the user data wait,
	/// and WAR_CONDITION carries the migration Yes on into country selection.
	/// </summary>
	public override void OnNetRecvComplete(nsWorldNet.eWorldNetParamType hType){
		nsCommon.Common.DebugLog("WorldSelectmain OnNetRecvComplete Rect Type:" + hType);
		
		//更新系
		if(hType == nsWorldNet.eWorldNetParamType.PRIVILIX_LOGIN){
			UpdateDisp();
		}
		else if(hType == nsWorldNet.eWorldNetParamType.WORLD_LOGIN){
			m_Step = eStep.RECV_COMP;
		}
		else if(hType == nsWorldNet.eWorldNetParamType.WAR_CONDITION){
			SetNextSequenceUseFade(ComWorld.eSeq.SEL_COUNTRY);			
		}
		
		return;
	}
	
	//共通データ類
	class WorldData{
		/// <summary>
		/// Display data for one world. Fields ending x0 receive value / 10 and fields ending 0x
		/// receive value % 10 in UpdateWorldList.
		/// </summary>
		public DateTime m_Date;
		public string[] m_SplitWorldName;
		public short m_Season;
		public bool m_IsNewOpen;
		public nsWorldNet.eWorldStatusType m_Status;
		
		public int m_WorldNoL0x;
		public int m_WorldNoLx0;
		public int m_WorldNoR0x;
		public int m_WorldNoRx0;
		
		public int m_StartYear0x;
		public int m_StartYearx0;
		public int m_StartMonth0x;
		public int m_StartMonthx0;
		public int m_StartDay0x;
		public int m_StartDayx0;
		
		public int m_Seasonx0;
		public int m_Season0x;
		
		/// <summary>
		/// These defaults hold until UpdateWorldList fills the entry; m_SplitWorldName stays null
		/// until then.
		/// </summary>
		public WorldData(){
			m_SplitWorldName = null;
			m_Season = 1;
			m_IsNewOpen = false;
			m_Status = nsWorldNet.eWorldStatusType.WAR_NOW;
			
			m_WorldNoL0x = 0;
			m_WorldNoLx0 = 0;
			m_WorldNoR0x = 0;
			m_WorldNoRx0 = 0;
			
			m_StartYear0x = 0;
			m_StartYearx0 = 0;
			m_StartMonth0x = 0;
			m_StartMonthx0 = 0;
			m_StartDay0x = 0;
			m_StartDayx0 = 0;
			
			m_Seasonx0 = 0;
			m_Season0x = 0;
		}
	}

}
