/*
 * Drives the stronghold report window: rows for the construction queue (name, state, time left), a
 * list of report strings and, when PROG_OPEN_DRAW_EVENT_INFO is set, two lines of event ranking.
 * Update is called each frame and runs UpdateMain, which rewrites the construction text from
 * ComStronghold. When the row count, report count or extra-slot flag changes, UpdateMain re-lays
 * out the window through UpdateReportMessage, or UpdateReportMessageShort in short mode. Both
 * layout methods first hide every message, then stop if mIsOpen is false, so OpenUI must set
 * mIsOpen before anything shows. The complete button moves the class into SEQUENCE_DIALOG until
 * the item dialog returns a result.
 */
using UnityEngine;
using nsCommon;
using nsCAMP_MENU;
using nsStronghold;
using nsMsgEnum;

/// <summary>
/// 報告ウィンドウ
/// </summary>
public class StrongholdReportWindow {
	/// <summary>
	/// Indexes into mAnm and mAnmList; ANM_NUM is the number of animation handles.
	/// </summary>
	private enum eAnm : int {
		ANM_MESSAGE_WINDOW = 0,
		ANM_COMPLETE,
		ANM_NUM,
	}

	/// <summary>
	/// Only eReportDefault and eReportMax are used; ChangeWindowSize switches between them.
	/// </summary>
	public enum eReportWindowType : int{
		eReportMin = 0,
		eReportDefault,
		eReportMax,
	};
	
	private const int REPORT_DEFAULT = 2;
	/// <summary>
	/// Caps both the report strings and their message slots; AddReport drops the oldest string past
	/// this.
	/// </summary>
	private const int REPORT_MAX = 8;
	/// <summary>
	/// Five construction rows exist, so every index that SetBuildMessage or the extra-slot row
	/// writes must stay below this.
	/// </summary>
	private const int BUILD_LOG_MAX = 5;
	private const int INDEX_INVALID = -1;
	private const int TEXT_COLOR_R = 255;
	private const int TEXT_COLOR_G = 255;
	private const int TEXT_COLOR_B = 255;
	private const int TEXT_COLOR_A = 255;
	private const int TEXT_POS_REPORT_X = 18;
	private const int TEXT_POS_REPORT_Y = 456;
	/// <summary>
	/// Row n is drawn at Y = 456 - 17 * n; for example, row 2 is at 422.
	/// </summary>
	private const int TEXT_POS_ADD_Y = 17;
	private const int TEXT_POS_BUILD_X = 18;
	private const int TEXT_POS_BUILD_Y = 456;
	private const int TEXT_POS_BUILD_STATUS_X = 159;
	private const int TEXT_POS_BUILD_TIME_X = 206;
	
	//イベント情報は黄色文字で表示
	private const int RANKING_TEXT_COLOR_R = 255;
	private const int RANKING_TEXT_COLOR_G = 255;
	private const int RANKING_TEXT_COLOR_B = 0;
	private const int RANKING_TEXT_COLOR_A = 255;
	
	/// <summary>
	/// Number of Update frames that a tap on the window is ignored after the tutorial ends; OpenUI
	/// runs on the first of them.
	/// </summary>
	private const int DISABLE_TOUCH_TIME = 3;
	private FlashUI mFlashUI;
	private int[] mAnmList;
	/// <summary>
	/// Animation ids passed to SetData, in eAnm order.
	/// </summary>
	private int[] mAnm = { 0x0006, 0x0004 };
	/// <summary>
	/// mLabel is indexed by the visible line count minus one, clamped to its last entry.
	/// mShortLabel is indexed the same way in short mode, where the count is 1 to 3.
	/// </summary>
	private short[] mLabel = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
	private short[] mShortLabel = { 10, 11, 12 };		//簡易表示用ラベルNo
	
	//開閉フラグ
	private bool mIsOpen;
	//簡易表示フラグ
	private bool mShortMode;
	private Message[] mBuildMessage;
	private Message[] mBuildStatusMessage;
	private Message[] mBuildTimeMessage;
	/// <summary>
	/// Each message array is allocated once here and reused. Layout only toggles draw flags and
	/// rewrites text.
	/// </summary>
	private Message[] mReportMessage;
	/// <summary>
	/// The newest string is at index 0. mReportCount says how many entries are valid.
	/// </summary>
	private string[] mReportString;
	private eReportWindowType mWindowType;
	/// <summary>
	/// Line count of the current layout. It selects the window animation label.
	/// </summary>
	private int mReportViewCount;
	/// <summary>
	/// Number of valid entries in mReportString, from 0 to REPORT_MAX.
	/// </summary>
	private int mReportCount;
	/// <summary>
	/// Construction rows in the last layout. This includes the extra-slot row when
	/// mCueAddMessageFlag is set. It starts at 1 so that the first UpdateMain sees a change.
	/// </summary>
	private int mConstructionReportCount;
	/// <summary>
	/// Frames left in the post-tutorial wait; 0 means taps on the window are accepted.
	/// </summary>
	private int mDisableTouchTime; 

	private eSequence mSequence;
	//ダイアログの遷移用
	private int mSubStep;
	//開くときに発行されるデリゲート
	private DialogDelegate mOpenFunc;
	//閉じるときに発行されるデリゲート
	private DialogDelegate mCloseFunc;

	/// <summary>
	/// Allocated only when PROG_OPEN_DRAW_EVENT_INFO is set at construction, and every access
	/// checks the same flag. Entry 0 is the heading and entry 1 is the rank and points line.
	/// </summary>
	private Message[] mRankingInfoMessage;

	// 先頭に「状況表示」追加から変わってたらfalse
	private int mCueZeroMessageType;
	// 「状況表示」追加表示中
	private bool mCueAddMessageFlag;

	private enum eSequence{
		SEQUENCE_MAIN,
		SEQUENCE_DIALOG,
	}

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public StrongholdReportWindow(){

		mFlashUI = Common.RefFlashUI();

		//アニメーションのセットアップ
		mAnmList = new int[(int)eAnm.ANM_NUM];
		// SetData returns a handle. Every later FlashUI call on this window goes through the
		// handles stored in mAnmList.
		mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_MESSAGE_WINDOW], camp_menu_anm_data.AnmList, 132, false);
		mAnmList[(int)eAnm.ANM_COMPLETE] = mFlashUI.SetData(mAnm[(int)eAnm.ANM_COMPLETE], camp_menu_anm_data.AnmList, 132, false);
	
		//深度を調整
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 81);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_COMPLETE], 81);

		// Fixed screen position of the complete button animation.
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_COMPLETE], 284f, 434f);
			
		
		//メッセージのセットアップ
		mBuildMessage = new Message[BUILD_LOG_MAX];
		mBuildStatusMessage = new Message[BUILD_LOG_MAX];
		mBuildTimeMessage = new Message[BUILD_LOG_MAX];
		mReportMessage = new Message[REPORT_MAX];
		// A single loop fills all three build arrays because they share the length BUILD_LOG_MAX.
		for(int i=0;i<mBuildMessage.Length;i++){
			mBuildMessage[i] = new Message();
			mBuildStatusMessage[i] = new Message();
			mBuildTimeMessage[i] = new Message();
		}
		for(int i=0;i<mReportMessage.Length;i++){
			mReportMessage[i] = new Message();
		}
		//ストリングのポインタ
		mReportString = new string[REPORT_MAX];
		//ウィンドウサイズのタイプ
		mWindowType = eReportWindowType.eReportDefault;
		//報告数
		mConstructionReportCount = 1;
		
		// Same flag check as in Destroy and the layout methods, so the array exists whenever they
		// touch it.
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO))
		{
			mRankingInfoMessage = new Message[2];
			for(int i=0;i<mRankingInfoMessage.Length;i++){
				mRankingInfoMessage[i] = new Message();
			}
		}
	
		// mIsOpen is still false here, so this call only hides every message.
		UpdateReportMessage();
	
		//初期化
		this.mOpenFunc = null;
		this.mCloseFunc = null;
		this.mSequence = eSequence.SEQUENCE_MAIN;
		this.mCueZeroMessageType = 0;
		this.mCueAddMessageFlag = false;
		this.mShortMode = false;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(){
	}

	/// <summary>
	/// 破棄
	/// </summary>
	public void Destroy(){
		//アニメ
		for(int i=0;i<mAnmList.Length;i++){
			mFlashUI.ClearData(mAnmList[i]);
		}
		//メッセージ
		for(int i=0;i<mBuildMessage.Length;i++){
			mBuildMessage[i].Release();
			mBuildStatusMessage[i].Release();
			mBuildTimeMessage[i].Release();
		}
		for(int i=0;i<mReportMessage.Length;i++){
			mReportMessage[i].Release();
		}
		
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO))
		{
			for(int i=0;i<mRankingInfoMessage.Length;i++){
				mRankingInfoMessage[i].Release();
			}
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
	public void Update(){
		// In the dialog state the window still refreshes through UpdateMain, and UpdateDialog also
		// watches for the dialog result.
		switch(this.mSequence){
			case eSequence.SEQUENCE_MAIN:
				UpdateMain();
				break;
			case eSequence.SEQUENCE_DIALOG:
				UpdateMain();
				UpdateDialog();
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Runs only while open. It writes the construction text, decides whether a re-layout is
	/// needed, shows or hides the complete button, and handles the tap-to-resize after the wait
	/// countdown.
	/// </summary>
	public void UpdateMain(){
		if(!mIsOpen){return ;}
		// While the tutorial is shown, CloseUI hides everything, but mIsOpen is set back to true
		// so this method keeps running. The countdown is reset to 3, so OpenUI runs on the first
		// frame after the tutorial ends. CloseUI also clears mShortMode.
		if(ComStronghold.Tutorial.isDispTutorial()){
			CloseUI();
			mIsOpen = true;
			mDisableTouchTime = DISABLE_TOUCH_TIME;
			return ;
		}

		// Kept so that the extra-slot row appearing or vanishing forces a re-layout even when the
		// other counts are unchanged.
		bool cueAddFlagPrevious = mCueAddMessageFlag;
		mCueAddMessageFlag = false;

		//状況報告情報
		if(ComStronghold.ConstructionQueCount > 0){
			ParamConstruction[] que = ComStronghold.ConstructionQue;
			int queTotalTime = 0;
			// Whole seconds passed locally since the last server sync. ServerTimeStamp plus this
			// value estimates the current server time. Example: synced at local second 100, now
			// 130.7, gives 30.
			int localElapsedTime = (int)Time.realtimeSinceStartup - ComStronghold.ServerUpdateLocalTime;	//同期後にどのぐらい時間を浪費したか
			int building = 0;

			// Short mode shows at most two queue rows. With three or more entries, row 1 becomes a
			// red total for every entry after the first.
			if(mShortMode){
				//簡易表示
				if(ComStronghold.ConstructionQueCount > 0){
					queTotalTime += SetBuildMessage(0, que[0], queTotalTime, localElapsedTime);
					building++;
				}
				if(ComStronghold.ConstructionQueCount==2){
					queTotalTime += SetBuildMessage(1, que[1], queTotalTime, localElapsedTime);
					building++;
				}else if(ComStronghold.ConstructionQueCount>2){
					// Example with 4 entries: the durations of entries 1 to 3 are added to the
					// value from row 0, and row 1 reads 3 items with that total time.
					for(int i=1;i<ComStronghold.ConstructionQueCount;i++){
						queTotalTime += que[i].mEndTime - que[i].mStartTime; 
					}
					mBuildMessage[1].SetMessage(
						MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_TOTAL,
						TEXT_POS_BUILD_X,
						TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y,
						ComStronghold.ConstructionQueCount-1
					);
					mBuildTimeMessage[1].SetMessage(
						MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_TIME,
						TEXT_POS_BUILD_TIME_X,
						TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y,
						GetTimeStringSec(queTotalTime)
					);
					mBuildMessage[1].SetMsgColor(255, 0, 0, 255);
					mBuildTimeMessage[1].SetMsgColor(255, 0, 0, 255);
					//超過表示をしたぶん進めておく
					building++;
				}
			}else{
				//通常表示
				for(int i=0;i<ComStronghold.ConstructionQueCount;i++){
					ParamConstruction data = que[i];
					queTotalTime = SetBuildMessage(i, data, queTotalTime, localElapsedTime);
				}
				building = ComStronghold.ConstructionQueCount;
			}

			//余裕の枠表示
			if(ComStronghold.ConstructionQueMax > 2 && ComStronghold.ConstructionQueMax > ComStronghold.ConstructionQueCount){
				int searchId = building;
				int na = (ComStronghold.ConstructionQueCount>=2)?ComStronghold.ConstructionQueMax-ComStronghold.ConstructionQueCount:ComStronghold.ConstructionQueMax-2;
				mBuildMessage[searchId].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_ADD,
					TEXT_POS_BUILD_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * searchId,
					na
				);
				//報告数カウントに含める
				mCueAddMessageFlag = true;
			}
			// Resetting the cache makes the empty-queue message get written again once the queue
			// empties.
			mCueZeroMessageType = 0;
		}else{
			//建設ゼロ
			if(ComStronghold.ConstructionQueMax > 2){
				// mCueZeroMessageType caches what row 0 holds: the queue limit for the free-slot
				// message, 1 for the none message, or 0 to force a rewrite. Because of this cache,
				// SetMessage runs only when the content changes.
				if(mCueZeroMessageType != ComStronghold.ConstructionQueMax){
					mBuildMessage[0].SetMessage(
						MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_ADD,
						TEXT_POS_BUILD_X,
						TEXT_POS_BUILD_Y,
						ComStronghold.ConstructionQueMax-2
					);
					mCueZeroMessageType = ComStronghold.ConstructionQueMax;
				}
			}else{
				if(mCueZeroMessageType != 1){
					mBuildMessage[0].SetMessage(
						MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_NONE,
						TEXT_POS_BUILD_X,
						TEXT_POS_BUILD_Y
					);
					mCueZeroMessageType = 1;
				}
			}
		}

		//報告情報
		int constructionNum = ComStronghold.ConstructionQueCount;
		if(mCueAddMessageFlag){
			constructionNum++;
		}
		int reportLast = mReportCount;
		int reportNum = 0;
		// The server list replaces the report strings every frame. Its length must not exceed
		// REPORT_MAX.
		if(ComStronghold.PrMessage != null && ComStronghold.PrMessage.prMessageList != null){
			reportNum = ComStronghold.PrMessage.prMessageList.Length;
			for(int i=0;i<ComStronghold.PrMessage.prMessageList.Length;i++){
				mReportString[i] = ComStronghold.PrMessage.prMessageList[i].prMessage;
			}
		}
		// Re-layout happens only when counts change. Construction text was already rewritten
		// above, so per-frame time updates need no layout.
		if( mConstructionReportCount != constructionNum
			|| cueAddFlagPrevious != mCueAddMessageFlag
			|| reportLast != reportNum ){

			mConstructionReportCount = constructionNum;
			mReportCount = reportNum;
			//状況報告が存在
			if(mShortMode){
				UpdateReportMessageShort();
			}else{
				UpdateReportMessage();
			}
		}

		//提督指令へ
		if(ComStronghold.ConstructionQueCount > 0 && !mShortMode){
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_COMPLETE], true);
		}else{
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_COMPLETE], false);
		}

		//通常処理移行前のウェイト
		if (mDisableTouchTime > 0){
			if (mDisableTouchTime == DISABLE_TOUCH_TIME){
				OpenUI();
			}
			mDisableTouchTime--;
		}else{
			//ウィンドウサイズ変更
			if( !ComStronghold.Button.IsTouchButton() 
				&& !mShortMode
				&& !ComStronghold.HasLoginReward() 
				&& !ComStronghold.HasCardPackGift()
		        && mFlashUI.CheckClickHitPos( mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2421) == enHitState.eHIT_TOUCH){
				ChangeWindowSize();
			}
		}
	}
	
	/// <summary>
	/// Fills row index with name, state and time, and returns the running total of seconds until
	/// the queue reaches the next entry. An entry in progress replaces the total with its remaining
	/// time. A waiting entry adds its full duration. For levels of 0 or below the current facility
	/// level is shown, and the name row is left as it was if the facility is not found.
	/// </summary>
	private int SetBuildMessage(int index, ParamConstruction construction, int queTotalTime, int localElapsedTime){
		
		//メッセージ
		if(construction.mLevel <= 0){
			//解体・資源タンク・撤去
			if(ComStronghold.GetFacility(construction.mFacilityId) != null){
				mBuildMessage[index].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_NAME,
					TEXT_POS_BUILD_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index,
					ComStronghold.GetFacility(construction.mFacilityId).Level,
					FacilityData.GetFacilityName(construction.mFacilityType)
				);
			}
		}else{
			//建設・アップグレード
			mBuildMessage[index].SetMessage(
				MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_NAME,
				TEXT_POS_BUILD_X,
				TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index,
				construction.mLevel,
				FacilityData.GetFacilityName(construction.mFacilityType)
			);
		}
		// The entry counts as started when its start time is at or before the estimated server
		// time.
		if(construction.mStartTime <= (ComStronghold.ServerTimeStamp + localElapsedTime)){
			//作業中
			if(construction.mLevel == -2){
				mBuildStatusMessage[index].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_UPGRADE,
					TEXT_POS_BUILD_STATUS_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index
				);
			}else if(construction.mLevel == -1){
				mBuildStatusMessage[index].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_CONTAINER,
					TEXT_POS_BUILD_STATUS_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index
				);
			}else if(construction.mLevel == 0){
				mBuildStatusMessage[index].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_REMOVE,
					TEXT_POS_BUILD_STATUS_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index
				);
			}else if(construction.mFacilityType == eFacilityType.FACILITY_TERMINAL_WOOD ||
			         construction.mFacilityType == eFacilityType.FACILITY_TERMINAL_STEEL ||
			         construction.mFacilityType == eFacilityType.FACILITY_TERMINAL_RAGNITE){
				//生産
				mBuildStatusMessage[index].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_RESOURCE,
					TEXT_POS_BUILD_STATUS_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index
				);
			}else{
				//建設
				mBuildStatusMessage[index].SetMessage(
					MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_UPGRADE,
					TEXT_POS_BUILD_STATUS_X,
					TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index
				);
			}
			// Example: the estimated time is 1000 and the end is 1300, which shows 300 seconds as
			// "00:05:00". A following waiting entry of 600 seconds then shows 900, "00:15:00".
			mBuildTimeMessage[index].SetMessage(
				MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_TIME,
				TEXT_POS_BUILD_TIME_X,
				TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index,
				GetTimeStringSec(construction.mEndTime - ComStronghold.ServerTimeStamp - localElapsedTime)
			);
			queTotalTime = construction.mEndTime - ComStronghold.ServerTimeStamp - localElapsedTime;
		}else{
			//待機中
			mBuildStatusMessage[index].SetMessage(
				MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_WAIT,
				TEXT_POS_BUILD_STATUS_X,
				TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index
			);
			mBuildTimeMessage[index].SetMessage(
				MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_TIME,
				TEXT_POS_BUILD_TIME_X,
				TEXT_POS_BUILD_Y - TEXT_POS_ADD_Y * index,
				GetTimeStringSec(construction.mEndTime - construction.mStartTime + queTotalTime)
			);
			queTotalTime += construction.mEndTime - construction.mStartTime;
		}
		// Rows from the third onward are drawn in red.
		if(index >= 2){
			//超過は赤で表示
			mBuildMessage[index].SetMsgColor(255, 0, 0, 255);
			mBuildStatusMessage[index].SetMsgColor(255, 0, 0, 255);
			mBuildTimeMessage[index].SetMsgColor(255, 0, 0, 255);
		}

		return queTotalTime;
	}

	/// <summary>
	/// While the item dialog result is nonzero, mSubStep counts up each frame. Starting at 0, the
	/// return to the main sequence and the close delegate happen on the 11th such frame.
	/// </summary>
	private void UpdateDialog(){
		if(ComStronghold.ItemDialog.Result != 0){
			if(this.mSubStep > 9){
				this.mSequence = eSequence.SEQUENCE_MAIN;
				this.mSubStep = 0;
				if(this.mCloseFunc != null){
					this.mCloseFunc();
				}
			}else{
				this.mSubStep++;
			}
		}

		return ;
	}

	/// <summary>
	/// 報告を追加
	/// </summary>
	public void AddReport(
		string str	
	){
		// Shifts the strings down by one so the new one takes index 0. When all 8 slots are full,
		// the oldest is dropped and the count stays at 8.
		for(int i=REPORT_MAX-1;i>0;i--){
			mReportString[i] = mReportString[i-1];
		}
		mReportString[0] = str;
		if(mReportCount < REPORT_MAX){
			mReportCount++;
		}
		UpdateReportMessage();
	}
	
	//ウィンドウのサイズ変更
	public void ChangeWindowSize(){
		//ウィンドウサイズが変わる時はメッセージも更新しないと磔になるので注意
		if(mWindowType == eReportWindowType.eReportDefault){
			mWindowType = eReportWindowType.eReportMax;
		}else{
			mWindowType = eReportWindowType.eReportDefault;
		}
		UpdateReportMessage();
	}
	
	/// <summary>
	/// Hides everything, then, if the window is open, shows row 0, a second row for 2 or more
	/// entries, and the free-slot row. Each of these adds one to the line count.
	/// </summary>
	private void UpdateReportMessageShort(){
	
		//メッセージの更新
		//基本は全部オフ
		for(int i=0;i<mBuildMessage.Length;i++){
			mBuildMessage[i].SetDrawFlag(false);
			mBuildStatusMessage[i].SetDrawFlag(false);
			mBuildTimeMessage[i].SetDrawFlag(false);
		}
		for(int i=0;i<mReportMessage.Length;i++){
			mReportMessage[i].SetDrawFlag(false);
		}
		
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO)){
			for(int i=0;i<mRankingInfoMessage.Length;i++){
				mRankingInfoMessage[i].SetDrawFlag(false);
			}
		}
		
		if(!mIsOpen){ return ;}
		
		// Row 0 is always shown, so the count starts at 1. The most it can reach is 3, which
		// matches the length of mShortLabel.
		mReportViewCount = 1;
		if(ComStronghold.ConstructionQueCount > 0){
			//建設
			mBuildMessage[0].SetDrawFlag(true);
			mBuildStatusMessage[0].SetDrawFlag(true);
			mBuildTimeMessage[0].SetDrawFlag(true);
			if(ComStronghold.ConstructionQueCount==2){
				//2個
				mBuildMessage[mReportViewCount].SetDrawFlag(true);
				mBuildStatusMessage[mReportViewCount].SetDrawFlag(true);
				mBuildTimeMessage[mReportViewCount].SetDrawFlag(true);
				mReportViewCount++;
			}else if(ComStronghold.ConstructionQueCount>2){
				//複数
				mBuildMessage[mReportViewCount].SetDrawFlag(true);
				mBuildTimeMessage[mReportViewCount].SetDrawFlag(true);
				mReportViewCount++;
			}
			//余裕枠は必ず表示する
			if(ComStronghold.ConstructionQueMax > 2 && ComStronghold.ConstructionQueMax > ComStronghold.ConstructionQueCount){
				mBuildMessage[mReportViewCount].SetDrawFlag(true);
				mReportViewCount++;
			}
		}else{
			//建設カウントが0の場合は必ずメッセージが表示されているので、それを表示する
			mBuildMessage[0].SetDrawFlag(true);
		}
		
		//めんどさいのでアニメは省略
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], mShortLabel[mReportViewCount-1]);
		mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412);
	}
	/// <summary>
	/// 報告数にあわせてメッセージを更新
	/// </summary>
	public void UpdateReportMessage(){
		
		//メッセージの更新
		//基本は全部オフ
		for(int i=0;i<mBuildMessage.Length;i++){
			mBuildMessage[i].SetDrawFlag(false);
			mBuildStatusMessage[i].SetDrawFlag(false);
			mBuildTimeMessage[i].SetDrawFlag(false);
		}
		for(int i=0;i<mReportMessage.Length;i++){
			mReportMessage[i].SetDrawFlag(false);
		}
		
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO)){
			for(int i=0;i<mRankingInfoMessage.Length;i++){
				mRankingInfoMessage[i].SetDrawFlag(false);
			}
		}
		
		if(!mIsOpen){ return ;}
			
		// An empty queue still shows a message in row 0, so at least one line is counted.
		int buildCount = (mConstructionReportCount==0)?1:mConstructionReportCount;
		
		// The default size counts at most 2 construction lines. Examples: 0 rows and 3 reports
		// give 4; 1 row and 0 reports give 2; 4 rows and 1 report give 3. The max size counts
		// every row, with the same one-row case.
		if(mWindowType==eReportWindowType.eReportDefault){
			if(mConstructionReportCount==0){
				mReportViewCount = 1 + mReportCount;
			}else if(mConstructionReportCount==1){
				if(mReportCount>0){
					mReportViewCount = mConstructionReportCount + mReportCount;
				}else{
					mReportViewCount = 2;
				}
			}else{
				mReportViewCount = 2 + mReportCount;
			}
		}else{
			mReportViewCount = buildCount + mReportCount;
			if(mConstructionReportCount==1){
				if(mReportCount>0){
					mReportViewCount = mConstructionReportCount + mReportCount;
				}else{
					mReportViewCount = 2;
				}
			}
		}
		
		// Event info adds 1 line when there is one construction row, and 2 lines otherwise.
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO) && ComStronghold.EventBattleInfo != null){
			//イベント情報分1Lineプラス
			if(mConstructionReportCount==1){
				mReportViewCount++;
			}else{
				mReportViewCount = mReportViewCount + 2;
			}
		}
			
		if(mConstructionReportCount==0){
			//建設カウントが0の場合は必ずメッセージが表示されているので、それを表示する
			mBuildMessage[0].SetDrawFlag(true);
		}else{
			// The default size shows only the first two construction rows.
			int maxNa = mConstructionReportCount;
			if(mWindowType==eReportWindowType.eReportDefault){
				if(maxNa>2){
					maxNa = 2;
				}
			}
			for(int i=0;i<maxNa;i++){
				mBuildMessage[i].SetDrawFlag(true);
				mBuildStatusMessage[i].SetDrawFlag(true);
				mBuildTimeMessage[i].SetDrawFlag(true);
			}
			//「状況表示が追加されました」の表示中は「-- 館 -- MMSS」を消す
			if(mCueAddMessageFlag && maxNa==mConstructionReportCount){
				mBuildStatusMessage[maxNa-1].SetDrawFlag(false);
				mBuildTimeMessage[maxNa-1].SetDrawFlag(false);
			}
		}
		// Report rows start below the construction rows. Example: default size with 4 rows starts
		// reports at row 2, Y = 456 - 17 * 2 = 422.
		if(mWindowType==eReportWindowType.eReportDefault){
			int addHeight = System.Math.Min(buildCount, 2);
			for(int reportNo=0;reportNo<mReportCount;reportNo++){
				//1枠を報告枠は使用
				DrawReportMessage(reportNo, addHeight);
			}
		}else{
			for(int reportNo=0;reportNo<mReportCount;reportNo++){
				DrawReportMessage(reportNo, buildCount);
			}
		}
		
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO) && ComStronghold.EventBattleInfo != null){
			if(mWindowType==eReportWindowType.eReportDefault){
				int addHeight = System.Math.Min(buildCount, 2);
				// The event lines go below the reports: the ranking line at row addHeight and the
				// heading at row addHeight + 1.
				DrawRankingMessage(addHeight + mReportCount);
			}else{
				DrawRankingMessage(buildCount + mReportCount);
			}
		}

		// Example: a line count of 11 would give index 10, which is clamped to 8, the last label.
		int labelNum = (mReportViewCount-1>=mLabel.Length)?mLabel.Length-1:mReportViewCount-1;
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], mLabel[labelNum]);
		//報告欄を拡大もしくは縮小できる場合は、そのItmeIdに他関数で上書きの余分な描画をさせる
		//何もなけれは消す
		if(buildCount>2){
			
			if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO) == true){
				if(ComStronghold.EventBattleInfo != null){
					int checkReportViewCount = mReportViewCount - mReportCount - 2;				//イベント情報表示を-2
					if(checkReportViewCount < buildCount){
						mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412, 2412);
					}else{
						//「状況表示」と「戦局情勢」が表示されているかどうか
						mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412, 2411);
					}
				}else{
					if(mReportViewCount - mReportCount < buildCount){
						mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412, 2412);
					}else{
						//「状況表示」と「戦局情勢」が表示されているかどうか
						mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412, 2411);
					}
				}
			}else{
				//イベント情報表示が無い場合
				if(mReportViewCount - mReportCount < buildCount){
					mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412, 2412);
				}else{
					//「状況表示」と「戦局情勢」が表示されているかどうか
					mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412, 2411);
				}
			}
		}else{
			mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2412);
		}
	}

	/// <summary>
	/// Sets text, position, size, anchor and white color on each call, so a reused slot never keeps
	/// older styling.
	/// </summary>
	void DrawReportMessage(int reportNo, int addHeight){
		mReportMessage[reportNo].SetDrawFlag(true);
		mReportMessage[reportNo].SetMessage(
			mReportString[reportNo],
			TEXT_POS_REPORT_X,
			TEXT_POS_REPORT_Y - TEXT_POS_ADD_Y * (reportNo+addHeight)
		);
		//文字のサイズと位置を調整
		mReportMessage[reportNo].SetDispSize(13);
		mReportMessage[reportNo].SetMsgAnchor(TextAnchor.UpperLeft);
		mReportMessage[reportNo].SetMsgColor(TEXT_COLOR_R, TEXT_COLOR_G, TEXT_COLOR_B, TEXT_COLOR_A);
	}

	/// <summary>
	/// Needs EventBattleInfo to be non-null, which both callers check. A rank of 0 shows as dashes.
	/// currentHalfBattleType 1 selects the first-half points, and any other value the late-half
	/// points.
	/// </summary>
	void DrawRankingMessage(int addHeight){
		if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO)){
			mRankingInfoMessage[0].SetDrawFlag(true);
			mRankingInfoMessage[0].SetMessage(
				"【 イベント情報 】",
				TEXT_POS_REPORT_X,
				TEXT_POS_REPORT_Y - TEXT_POS_ADD_Y * (1+addHeight)
			);
			//文字のサイズと位置を調整
			mRankingInfoMessage[0].SetDispSize(13);
			mRankingInfoMessage[0].SetMsgAnchor(TextAnchor.UpperLeft);
			mRankingInfoMessage[0].SetMsgColor(RANKING_TEXT_COLOR_R, RANKING_TEXT_COLOR_G, RANKING_TEXT_COLOR_B, RANKING_TEXT_COLOR_A);
			
			string rankingInfoString;
			string rankInfo = ((ComStronghold.EventBattleInfo.rank==0)?"----":ComStronghold.EventBattleInfo.rank.ToString());
			if(ComStronghold.EventBattleInfo.currentHalfBattleType == 1){
				rankingInfoString = rankInfo + "位／" + ComStronghold.EventBattleInfo.firstHalfPoint.ToString() + "Ｐ ";
			}else{
				rankingInfoString = rankInfo + "位／" + ComStronghold.EventBattleInfo.lateHalfPoint.ToString() + "Ｐ ";
			}
			rankingInfoString += "次回報酬" + ComStronghold.EventBattleInfo.nextPoint + "Ｐ／" + StrongholdQuest.GetRewardName(ComStronghold.EventBattleInfo.rewardType, ComStronghold.EventBattleInfo.rewardNumber, ComStronghold.EventBattleInfo.rewardDetail, ComStronghold.EventBattleInfo.rewardDetailName);
			
			mRankingInfoMessage[1].SetDrawFlag(true);
			mRankingInfoMessage[1].SetMessage(
				rankingInfoString,
				TEXT_POS_REPORT_X,
				TEXT_POS_REPORT_Y - TEXT_POS_ADD_Y * addHeight
			);
			//文字のサイズと位置を調整
			mRankingInfoMessage[1].SetDispSize(13);
			mRankingInfoMessage[1].SetMsgAnchor(TextAnchor.UpperLeft);
			mRankingInfoMessage[1].SetMsgColor(RANKING_TEXT_COLOR_R, RANKING_TEXT_COLOR_G, RANKING_TEXT_COLOR_B, RANKING_TEXT_COLOR_A);
		}
	}

	/// <summary>
	/// Registered as the complete button callback in InitButton. It opens the build-time dialog and
	/// switches Update into the dialog state.
	/// </summary>
	private void OnCompleteButton(){
		//ダイアログを開く
		ComStronghold.ItemDialog.OpenDialogBuildTime();
		this.mSequence = eSequence.SEQUENCE_DIALOG;
		if(this.mOpenFunc != null){
			this.mOpenFunc();
		}
	}

	/// <summary>
	/// True for any hit state other than 0 on the window area. UpdateMain reacts only to
	/// eHIT_TOUCH.
	/// </summary>
	public bool IsTouch(){
		if(mFlashUI.CheckClickHitPos( mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], 2421) != 0){
			return true;
		}
		return false;
	}

	public delegate void DialogDelegate();

	/// <summary>
	/// Must be called after the constructor, because it uses the complete animation handle.
	/// </summary>
	public void InitButton(){
		//ボタンの初期化
		ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_COMPLETE], 2422, OnCompleteButton, 1, 2, 3, 4);
	}

	/// <summary>
	/// Enabling shows all build rows first, and UpdateReportMessage then re-hides and lays them out
	/// again. When the window is closed, that call leaves everything hidden.
	/// </summary>
	public void SetMessageDrawFlag(bool enable){
		for(int i=0;i<mBuildMessage.Length;i++){
			mBuildMessage[i].SetDrawFlag(enable);
			mBuildStatusMessage[i].SetDrawFlag(enable);
			mBuildTimeMessage[i].SetDrawFlag(enable);
		}
		if(enable){
			UpdateReportMessage();
		}else{
			for(int i=0;i<mReportMessage.Length;i++){
				mReportMessage[i].SetDrawFlag(false);
			}
			
			if(Common.GetProgOpenNo(Common.PROG_OPEN_DRAW_EVENT_INFO)){
				for(int i=0;i<mRankingInfoMessage.Length;i++){
					mRankingInfoMessage[i].SetDrawFlag(false);
				}
			}
			
		}
	}

	/// <summary>
	/// アニメーションを開始する
	/// </summary>
	public void OpenUIShort(){
		// OpenUI lays out at normal size first, and UpdateReportMessageShort then overrides that
		// layout. The Update call runs UpdateMain once so the text is filled in on the same frame.
		mShortMode = true;
		OpenUI();
		UpdateReportMessageShort();
		this.Update();			//フレームを合わせるために、一次処理させる必要あり
	}

	/// <summary>
	/// mIsOpen must be set before the layout calls, or they only hide messages.
	/// </summary>
	public void OpenUI(){
		//IDをオンにしてtrueにする
		mIsOpen = true;
		for(int i=0;i<mAnmList.Length;i++){
			mFlashUI.SetDrawFlag(mAnmList[i], true);
		}
		SetMessageDrawFlag(true);
		//ボタンの処理
		if(ComStronghold.ConstructionQueCount==0){
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_COMPLETE], false);
		}

		UpdateReportMessage();
	}

	/// <summary>
	/// Clearing mCueZeroMessageType makes the empty-queue message get rewritten on the next open.
	/// </summary>
	public void CloseUI(){
		//IDをオフにしてfalseにする
		mIsOpen = false;
		mShortMode = false;
		for(int i=0;i<mAnmList.Length;i++){
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}
		SetMessageDrawFlag(false);
		mCueZeroMessageType = 0;
	}

	private void SetPri(short pri){
		for(int i=0;i<mAnmList.Length;i++){
			mFlashUI.SetPri(mAnmList[i], pri);
		}
	}
	/// <summary>
	/// 開く時と閉じるときのデリゲートを登録する
	/// </summary>
	public void SetDialogDelegate(
		DialogDelegate openFunc,
		DialogDelegate closeFunc
	){
		mOpenFunc = openFunc;
		mCloseFunc = closeFunc;
	}

	/// <summary>
	/// Shows one fixed row with a 10-second time, "00:00:10". mConstructionReportCount is set to 1
	/// so the next UpdateMain compares against this row.
	/// </summary>
	public void SetTutorialReport(){
		//チュートリアルで使用する報告メッセージ
		mBuildMessage[0].SetMessage(
			MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_NAME,
			TEXT_POS_BUILD_X,
			TEXT_POS_BUILD_Y,
			1,
			FacilityData.GetFacilityName(eFacilityType.FACILITY_TERMINAL)
		);
		mBuildStatusMessage[0].SetMessage(
			MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_STATE_UPGRADE,
			TEXT_POS_BUILD_STATUS_X,
			TEXT_POS_BUILD_Y
		);
		mBuildTimeMessage[0].SetMessage(
			MsgEnumData.eMsgNum.MSG_REPORT_CONSTRUCTION_TIME,
			TEXT_POS_BUILD_TIME_X,
			TEXT_POS_BUILD_Y,
			GetTimeStringSec(10)
		);
		
		mConstructionReportCount = 1;
		mBuildMessage[0].SetDrawFlag(true);
		mBuildStatusMessage[0].SetDrawFlag(true);
		mBuildTimeMessage[0].SetDrawFlag(true);

		//めんどさいのでアニメは省略
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_MESSAGE_WINDOW], mLabel[1]);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_COMPLETE], true);
	}
	
	/// <summary>
	/// int値から時間形式の文字列を取得する
	/// </summary>
	/// <param name="ms">時間</param>
	private string GetTimeString( int ms ){
		if(ms < 0){
			ms = 0;
		}
		string str;
		int sec = ms/1000%60;
		int min = ms/1000/60%60;
		int hour = ms/1000/60/60;
		str = (hour<10?"0":string.Empty)+hour.ToString()+":"+(min<10?"0":string.Empty)+min.ToString()+":"+(sec<10?"0":string.Empty)+sec.ToString();
		return str;
	}
		
	/// <summary>
	/// int値から時間形式の文字列を取得する
	/// </summary>
	private string GetTimeStringSec(int seconds){
		if(seconds < 0){
			seconds = 0;
		}
		string str;
		int sec = seconds%60;
		int min = seconds/60%60;
		int hour = seconds/3600;
		str = (hour<10?"0":string.Empty)+hour.ToString()+":"+(min<10?"0":string.Empty)+min.ToString()+":"+(sec<10?"0":string.Empty)+sec.ToString();
		return str;
	}
}
