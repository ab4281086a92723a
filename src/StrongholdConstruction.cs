/*
 * Runs the stronghold construction screen. OpenUI calls Start to register Flash animations, score
 * displays and text messages, registers the buttons and runs Update once. CloseUI hides everything
 * and calls Destroy to release those handles. Each frame, Update dispatches on mSequence:
 * UpdateMain reads the constructible facility list from ComStronghold, drives the scroll list,
 * compares needed resources with holdings, sets the build button image and enable state, and loads
 * the selected facility's animation, which can take several frames while an asset bundle is read.
 * Button callbacks open a dialog or set mNextUISequence, and the owner polls NextUISequence and
 * ConstructionSelectType to choose the next screen.
 */
using UnityEngine;

//*************************************************************************************
//	拠点建設
//*************************************************************************************
public class StrongholdConstruction
{

    #region define

    /// <summary>
    /// MAIN runs the list and may move to either other state. DIALOG waits for the item dialog to
    /// give a result with all buttons disabled. GLOBALMENU waits for the global menu to close, with
    /// buttons also disabled.
    /// </summary>
    enum eSequence
    {
    	MAIN,
    	DIALOG,
    	GLOBALMENU,
    }

	/// <summary>
	/// Indexes mAnmList. Start never registers FACILITY; UpdateMain copies a cached handle from
	/// mFacilityAnmList into that slot. NUM sizes the array.
	/// </summary>
	enum eAnm
	{
		BG_B = 0,				// 背景(元帳)
		BG_C,					// 背景(青)
		BASE,					// ベース
		PHOTO,					// 写真
		BUTTON,					// ボタン
		RETURN_BUTTON,			// 戻るボタン
		FACILITY,				// 施設
		
		NUM,
	}

   	/// <summary>
   	/// Indexes both mScore and mScoreList, so its order must match the mScore table entry for
   	/// entry. SetScoreResource shows exactly one display of each NEED/LACK pair.
   	/// </summary>
   	enum eScore
   	{
		NEED_DCT,				// 必要資源(DCT)
		NEED_FOOD,				// 必要資源(木)
		NEED_STEEL,				// 必要資源(鉄)
		NEED_RAGNITE,			// 必要資源(ラグナイト)
		LACK_DCT,				// 不足資源(DCT)
		LACK_FOOD,				// 不足資源(木)
		LACK_STEEL,				// 不足資源(鉄)
		LACK_RAGNITE,			// 不足資源(ラグナイト)
		HOUR,					// 時
		MIN,					// 分
		SEC,					// 秒
		
		NUM,
	}

	/// <summary>
	/// SCROLL_0 to SCROLL_5 are the visible list rows, filled from index 0 by row offset. The
	/// remaining entries describe the selected facility.
	/// </summary>
	enum eMessage
	{
		SCROLL_0,						// スクロール(0)
		SCROLL_1,						// スクロール(1)
		SCROLL_2,						// スクロール(2)
		SCROLL_3,						// スクロール(3)
		SCROLL_4,						// スクロール(4)
		SCROLL_5,						// スクロール(5)
		FACILITY_NAME,					// 施設名
		FACILITY_TEXT,					// 施設紹介テキスト
		FACILITY_CONDITION_TEXT,		// 施設建設条件テキスト
		FACILITY_CONDITION_1,			// 施設建設条件1
		FACILITY_CONDITION_2,			// 施設建設条件2
		FACILITY_CONDITION_3,			// 施設建設条件3
		
		NUM,
	}

	private const int CONSTRUCTION_NAME_X 			= 175;	// 名前(X座標)
	private const int CONSTRUCTION_NAME_Y 			= 132;	// 名前(Y座標)
	private const int CONSTRUCTION_SELECT_NAME_X	= 356;	// 選択中施設の名前(X座標)	
	private const int CONSTRUCTION_SELECT_NAME_Y	= 105;	// 選択中施設の名前(Y座標)	
	private const int FACILITY_TEXT_X				= 356;	// テキスト(X座標)
	private const int FACILITY_TEXT_Y				= 243;	// テキスト(Y座標)
	private const int FACILITY_CONDITION_TEXT_X		= 356;	// 建設条件(X座標)
	private const int FACILITY_CONDITION_TEXT_Y		= 323;	// 建設条件(Y座標)
	/// <summary>
	/// The rank condition uses FACILITY_CONDITION_X on the heading row. Facility and arm conditions
	/// use FACILITY_CONDITION_X_2 on later rows, each FACILITY_CONDITION_ADD lower than the last.
	/// </summary>
	private const int FACILITY_CONDITION_X			= 456;	// 建設条件(X座標)
	private const int FACILITY_CONDITION_X_2		= 376;	// 建設条件(X座標)
	private const int FACILITY_CONDITION_Y			= 323;	// 建設条件(Y座標)
	private const int FACILITY_CONDITION_ADD		= 26;	// 建設条件加算

	private const int CONSTRUCTION_SELECT_X	= 8;			// 施設選択(X座標)
	private const int CONSTRUCTION_SELECT_Y	= 91;			// 施設選択(Y座標)
	/// <summary>
	/// Row spacing of the scroll list names: row i is drawn at Y = CONSTRUCTION_NAME_Y + 56 * i, so
	/// row 2 lands at 132 + 112 = 244.
	/// </summary>
	private const int CONSTRUCTION_SELECT_ADD = 56;			// 施設選択加算

    private const int FACILITY_VIEW_BASE_X    =   710;    // 施設表示基準座標   
	private const int FACILITY_VIEW_BASE_Y	  =   390;    // 施設表示基準座標   

	
	/// <summary>
	/// One position and scale per facility footprint, picked in UpdateMain from the facility size.
	/// For example, a 2x3 facility is drawn at (705, 390) with scale 0.5.
	/// </summary>
	private const int 	FACILITY_VIEW_X_1_2 =   710;    // 施設表示基準座標 1x2
	private const int 	FACILITY_VIEW_Y_1_2 =   390;    // 施設表示基準座標 1x2
	private const float	FACILITY_VIEW_SIZE_1_2 = 0.75f; // 施設表示基準サイズ 1x2
	private const int 	FACILITY_VIEW_X_1_3 =   685;    // 施設表示基準座標 1x3
	private const int 	FACILITY_VIEW_Y_1_3 =   390;    // 施設表示基準座標 1x3
	private const float	FACILITY_VIEW_SIZE_1_3 = 0.65f; // 施設表示基準サイズ 1x3
	private const int 	FACILITY_VIEW_X_2_2 =   725;    // 施設表示基準座標 2x2
	private const int 	FACILITY_VIEW_Y_2_2 =   390;    // 施設表示基準座標 2x2
	private const float	FACILITY_VIEW_SIZE_2_2 = 0.60f; // 施設表示基準サイズ 2x2
	private const int 	FACILITY_VIEW_X_2_3 =   705;    // 施設表示基準座標 2x3
	private const int 	FACILITY_VIEW_Y_2_3 =   390;    // 施設表示基準座標 2x3
	private const float	FACILITY_VIEW_SIZE_2_3 = 0.50f; // 施設表示基準サイズ 2x3
	
    #endregion
    
   	#region table

	/// <summary>
	/// Score ids passed to SetScoreData, one per eScore entry and in the same order.
	/// </summary>
	private int[]	mScore					= new int[] { 
														1073,		// 必要資源(DCT)
														1074,		// 必要資源(木)
														1075,		// 必要資源(鉄)
														1076,		// 必要資源(ラグナイト)
														1077,		// 不足資源(DCT)
														1078,		// 不足資源(木)
														1079,		// 不足資源(鉄) 
														1080,		// 不足資源(ラグナイト)
														1087,		// 時
														1088,		// 分
														1089,		// 秒
													};

	/// <summary>
	/// Hit ids of the two touch areas inside the BUTTON animation. The array position becomes the
	/// index given to OnTouchButton: 0 is the build button and 1 opens the BUILD_ADD dialog.
	/// </summary>
	private int[] mButtonHit			= new int[] { 
														1134,
														1153,
														};
													  
	/// <summary>
	/// This and the next three arrays hold, per button, the start and end labels of the press-in
	/// and release animations. They are paired with mButtonHit by index in InitButton.
	/// </summary>
	private short[] mConstructionButtonPutInSLabel = new short[] { 
																	6,
																	11,
																  	};
	private short[] mConstructionButtonPutInELabel = new short[] { 
																	7,
																	12,
																  	};
	private short[] mConstructionButtonPutOutSLabel = new short[] { 
																	8,
																	13,
		     														};
	private short[] mConstructionButtonPutOutELabel = new short[] { 
																	9,
																	14,
																  	};

	#endregion ~table

    private FlashUI							mFlashUI;
    /// <summary>
    /// UpdateMain resets this to INVALID at the start of each call. Button callbacks or the global
    /// menu then set it, and the owner polls it through NextUISequence.
    /// </summary>
    private eNextUISequence					mNextUISequence;
    private int[]							mAnmList;
    private int[]							mScoreList;
    /// <summary>
    /// Holds one cached animation handle per constructible facility, indexed by the scroll
    /// SelectIndex. A value of 0 means that facility's animation has not been created yet.
    /// </summary>
    private int[]							mFacilityAnmList;
    private eSequence						mSequence;
    private Message[]						mMessage;
    private ScrollUI2						mScrollUI;
    /// <summary>
    /// True while the selected facility's asset bundle is still pending. UpdateMain polls it every
    /// frame, and OnTouchButton ignores the build button while it is set.
    /// </summary>
    private bool							mAssetBundleLoad;
    /// <summary>
    /// Set for the single frame in which a pending load finishes, so that the redraw block in
    /// UpdateMain runs once more and shows the new animation.
    /// </summary>
    private bool							mAssetBundleLoadComplete;
    /// <summary>
    /// Holds the previous frame's AbleConstruction result, so the panel is redrawn when the
    /// conditions change from unmet to met.
    /// </summary>
    private bool							mAbleConstruction;
    
	/// <summary>
	/// The facility under the list cursor, or FACILITY_INVALID when the list is empty or the UI has
	/// just been opened.
	/// </summary>
	private nsStronghold.eFacilityType		mConstructionSelectType;
	
    
    public eNextUISequence NextUISequence
    {
    	get{
			return mNextUISequence;
		}
    }
    
	/// <summary>
	/// Read by the owner after NextUISequence becomes UISEQUENCE_SELECT_POS to learn which facility
	/// to place.
	/// </summary>
	public nsStronghold.eFacilityType ConstructionSelectType
	{
		get
		{
			return mConstructionSelectType;
		}
	}
    
	#region MonoBehaviour Message

	//*************************************************************
	// 初期化メソッド
	//*************************************************************
	public void Start()
	{
		// flashUI初期化
		mFlashUI = nsCommon.Common.RefFlashUI();
		
		// データ登録
		mAnmList    = new int[(int)eAnm.NUM];
		// Each SetData returns a handle stored by eAnm index. Destroy later passes every stored
		// handle back to ClearData.
		mAnmList[(int)eAnm.BG_B] = mFlashUI.SetData(2, nsCOMMON.common_anm_data.AnmList, 142	  		, false);
		mAnmList[(int)eAnm.BG_C] = mFlashUI.SetData(3, nsCOMMON.common_anm_data.AnmList, 143	, false);
		mAnmList[(int)eAnm.BASE] = mFlashUI.SetData(0, nsCAMP_CONSTRUCTION.camp_construction_anm_data.AnmList, 46 , false);
		mAnmList[(int)eAnm.PHOTO] = mFlashUI.SetData(2, nsCAMP_CONSTRUCTION.camp_construction_anm_data.AnmList, 46 , false);
		mAnmList[(int)eAnm.BUTTON] = mFlashUI.SetData(6, nsCAMP_EXTENSION.camp_extension_anm_data.AnmList, 	 47 , false);
		mAnmList[(int)eAnm.RETURN_BUTTON] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 	 154 , false);

		// Places the return button animation inside the BASE animation at image 1083. Both handles
		// must already be registered, so this call has to come after the SetData calls.
		mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.BASE],1083,mAnmList[(int)eAnm.RETURN_BUTTON]);
				
		// アニメストップ
		mFlashUI.StopAnime(mAnmList[(int)eAnm.BG_B]);
		mFlashUI.StopAnime(mAnmList[(int)eAnm.BG_C]);
		mFlashUI.StopAnime(mAnmList[(int)eAnm.BUTTON]);
		mFlashUI.StopAnime(mAnmList[(int)eAnm.RETURN_BUTTON]);
		
		// アニメ再生
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BASE],0);
		// PHOTO starts on frame 0. UpdateMain later switches its frame according to the facility
		// footprint.
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.PHOTO],0);
		
		// スコアデータ登録
		mScoreList    = new int[(int)eScore.NUM];
		for( int i = 0 ; i < (int)eScore.NUM ; i++ )
		{
			// Attaches one score display per eScore entry to the BASE animation, pairing mScore[i]
			// with slot i.
			mScoreList[i] = mFlashUI.SetScoreData(mAnmList[(int)eAnm.BASE], mScore[i], 0);
			mFlashUI.SetScoreSpaceSize(mScoreList[i], 15);
		}
		
		// 時分秒を黒色に設定
		mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.HOUR], 58, 36, 12);
		mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.MIN], 58, 36, 12);
		mFlashUI.SetScoreBaseColor(mScoreList[(int)eScore.SEC], 58, 36, 12);

		// 時分秒の文字列を変更
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.HOUR], 13);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.MIN], 13);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SEC], 13);
		// A fixed two-digit width makes a duration of 5 minutes display as 05.
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.HOUR],2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.MIN],2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SEC],2);
		
		// メッセージ初期化
		mMessage = new Message[(int)eMessage.NUM];
		for(int i = 0; i < mMessage.Length ; i++ )
		{
			mMessage[i] = new Message();
		}
		
		// メニュー初期化
		mConstructionSelectType  = nsStronghold.eFacilityType.FACILITY_INVALID;
		mScrollUI 		 = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_AREA_5);
		mSequence 		 = eSequence.MAIN;
		// Sized from the facility count at open time, with every entry starting at 0, which means
		// not loaded.
		mFacilityAnmList = new int[(int)nsStronghold.ComStronghold.AbleConstructionFacilityCount];
		mAssetBundleLoad = false;
		mAssetBundleLoadComplete = false;
		mAbleConstruction = false;
	}

	//*************************************************************
	// 終端メソッド
	//*************************************************************
	public void Destroy()
	{
		// anmDataの解放
		if( mAnmList != null)
		{
			// Releases every registered handle, then the arrays are set to null. Because each loop
			// is guarded by a null check, a second call skips them.
			for( int i = 0 ; i < mAnmList.Length ; i++ ) 
			{
				mFlashUI.ClearData(mAnmList[i]);
			}
		}

		// スコアデータの解放
		if( mScoreList != null) 
		{
			for(int i = 0;i < mScoreList.Length;i++ )
			{
				mFlashUI.ClearScoreData(mScoreList[i]);
			}
		}
		
		// 施設アニメの解放
		if( mFacilityAnmList != null )
		{
			for(int i = 0 ; i < mFacilityAnmList.Length ; i++ )
			{ 
				mFlashUI.ClearData(mFacilityAnmList[i]);
			}
		}

		// メッセージの解放
		if( mMessage != null )
		{
			for( int i = 0 ; i < mMessage.Length ; i++ )
			{
				mMessage[i].Release();
			}
		} 

		// スクロールUIの解放
		if (mScrollUI != null)
		{
			mScrollUI.Destroy();
		}

		// Null
		mAnmList         = null;
		mScoreList       = null;
		mFacilityAnmList = null;
		mMessage         = null;
		mScrollUI        = null;
	}

	//*************************************************************
	// スコアリソースの設定
	//*************************************************************
	private bool SetScoreResource(eScore scoreResource, eScore scoreLack, int needResource, int resource)
	{
		// 資源が足りない場合
		if(resource < needResource)
		{
			// When holdings fall below the need, the needed amount goes into the LACK display and
			// the NEED display is hidden. For example, needing 500 wood with 300 held shows 500 in
			// LACK_FOOD and returns false. Holdings equal to the need count as enough.
			mFlashUI.SetScoreNumber(mScoreList[(int)scoreLack],needResource);
		  	mFlashUI.SetScoreDrawFlag(mScoreList[(int)scoreLack], true);
		  	mFlashUI.SetScoreDrawFlag(mScoreList[(int)scoreResource], false);
			return false;
		}
		
		// 資源が足りている場合
		mFlashUI.SetScoreNumber(mScoreList[(int)scoreResource],needResource);
	  	mFlashUI.SetScoreDrawFlag(mScoreList[(int)scoreResource], true);
	  	mFlashUI.SetScoreDrawFlag(mScoreList[(int)scoreLack], false);
		return true;
	}
	

	//*************************************************************
	// アップデートメソッド
	//*************************************************************
	public void Update()
	{
		// グローバルメニューを使用しない設定にする
		nsCommon.Common.SetGMenuUse(false);
		
		// Update disables the global menu at the start of every frame. Only MAIN and GLOBALMENU
		// enable it again, so it stays unavailable while a dialog is open.
		switch(mSequence)
		{
			case eSequence.MAIN:
				UpdateMain();
				// Runs after UpdateMain. If the global menu has just opened, all buttons are
				// disabled until GLOBALMENU sees it close.
				nsCommon.Common.SetGMenuUse(true, StrongholdScene.s_GMenuScene_Another);
				if(nsCommon.Common.ChkGMenu())
				{
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
					mSequence = eSequence.GLOBALMENU;
				}
				break;
				
			case eSequence.DIALOG:
				UpdateDialog();
				break;
			
			case eSequence.GLOBALMENU:
				nsCommon.Common.SetGMenuUse(true, StrongholdScene.s_GMenuScene_Another);
				if(!nsCommon.Common.ChkGMenu())
				{
					nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
					mSequence = eSequence.MAIN;
				}
				// UpdateMain does not run in this state, so the value set here is not reset and
				// stays visible to the owner.
				if(nsCommon.Common.ChkGMenuNextSceneWait())
				{
					mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
				}
				break;
		}
	}
	
	//*************************************************************
	// ダイアログのアップデート
	//*************************************************************
	private void UpdateDialog()
	{
		// ダイアログがセットされていた場合
		if(nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.STAY)
		{
			// Any result other than STAY ends the dialog. The result value itself is not used
			// here; the state simply returns to MAIN and the buttons are re-enabled.
			mSequence = eSequence.MAIN;
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
		}
	}

	//*************************************************************
	// メインのアップデート
	//*************************************************************
	private void UpdateMain()
	{
		// 遷移チェック
		mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
		
		// 補正
		nsStronghold.eFacilityType[] facilityList          = nsStronghold.ComStronghold.AbleConstructionFacilityArray;
		// facilityList and planList are parallel arrays, both indexed by the scroll cursor.
		nsStronghold.ParamFacilityLevelPlan[] planList     = nsStronghold.ComStronghold.AbleConstructionFacilityLevelPlan;
		int							  facilityListNum      = nsStronghold.ComStronghold.AbleConstructionFacilityCount;
		// The contents count is set before mScrollUI.Update so that SelectIndex is computed
		// against the current list length.
		mScrollUI.SetContentsCount(facilityListNum);
		mScrollUI.Update();
		int						      facilitySelectCursor = mScrollUI.SelectIndex;
		// Captured before mConstructionSelectType is overwritten, so the code below can detect a
		// change of selection.
		nsStronghold.eFacilityType    facilityOld		   = mConstructionSelectType;
		nsStronghold.ParamResource	  nowResource		   = nsStronghold.ComStronghold.GetCurrentResource();
		
		// 施設が存在しない場合
		if(facilityListNum == 0)
		{
		  	// With zero need and zero held, 0 < 0 is false, so each NEED display shows 0 and each
		  	// LACK display is hidden.
		  	SetScoreResource(eScore.NEED_DCT, eScore.LACK_DCT, 0, 0);
		  	SetScoreResource(eScore.NEED_FOOD, eScore.LACK_FOOD, 0, 0);
		  	SetScoreResource(eScore.NEED_STEEL, eScore.LACK_STEEL, 0, 0);
		  	SetScoreResource(eScore.NEED_RAGNITE, eScore.LACK_RAGNITE, 0, 0);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.HOUR],     0);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.MIN],      0);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SEC],      0);

			// 施設の表示を消す
			if(facilityOld != nsStronghold.eFacilityType.FACILITY_INVALID)
			{
				// The facility animation is cleared only if one was selected last frame.
				mFlashUI.ClearData(mAnmList[(int)eAnm.FACILITY]);
			}
			
			for(int i=0 ; i < (int)eMessage.NUM ; i++ )
			{
				mMessage[i].SetDrawFlag(false);
			}
			
			// PHOTO frame 4 and button image 1149 are used for the empty list, and the build
			// button is disabled.
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.PHOTO],4);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.BUTTON],1132,1149);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.BUTTON],mButtonHit[0],false);

			mConstructionSelectType  = nsStronghold.eFacilityType.FACILITY_INVALID;
			return;
		}
		
		// 施設が存在する場合
		
		// 施設を選択している場合
		bool terminalFlag = false;
		mConstructionSelectType  = facilityList[facilitySelectCursor];
		// All four resource checks always run, so every display is updated even after the first
		// shortage. Ducats are compared with the user's DCT rather than with nowResource.
		if(!SetScoreResource(eScore.NEED_DCT, eScore.LACK_DCT, 
							planList[facilitySelectCursor].Ducat,         nsCommon.ComUser.ComUserGetDCT())) 
		{
			terminalFlag = true;
		}
		if(!SetScoreResource(eScore.NEED_FOOD, eScore.LACK_FOOD, 
							planList[facilitySelectCursor].Resource.mWood,    nowResource.mWood))
		{
			terminalFlag = true;
		}
		if(!SetScoreResource(eScore.NEED_STEEL, eScore.LACK_STEEL,
							planList[facilitySelectCursor].Resource.mSteel,   nowResource.mSteel))
		{
			terminalFlag = true;
		}
		if(!SetScoreResource(eScore.NEED_RAGNITE, eScore.LACK_RAGNITE,
							planList[facilitySelectCursor].Resource.mRagnite, nowResource.mRagnite)) 
		{
			terminalFlag = true;
		}
		
		// 条件の判定
		bool[] conditionFlag = new bool[3];
		// AbleConstruction fills one flag per condition slot. The condition loop below reuses
		// these flags to colour each condition line.
		bool conditionResult = nsStronghold.ComStronghold.AbleConstruction(ref conditionFlag, facilityList[facilitySelectCursor]);

		// 建設施設が存在しない場合
		if(!nsStronghold.ComStronghold.AbleAddConstructionQue())
		{
			// The button state follows a priority order: construction queue full, then conditions
			// unmet, then resources short, otherwise enabled. Each case shows its own image in
			// place of image 1132.
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.BUTTON],1132, 1111);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.BUTTON],mButtonHit[0],false);
		}
		// 建設条件を満たしていない場合
		else if(!conditionResult)
		{
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.BUTTON],1132, 1152);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.BUTTON],mButtonHit[0],false);
		}
		else if(terminalFlag == true)
		{
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.BUTTON],1132, 1116);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.BUTTON],mButtonHit[0],false);
		}
		// 建設可能の場合
		else
		{
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.BUTTON],1132, 1132);
			nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.BUTTON],mButtonHit[0],true);
		}
	
		// アセットバンドル読込み中
		if(mAssetBundleLoad == true)
		{
			// 同じ施設の場合
			if(mConstructionSelectType == facilityOld)
			{
				// While the selection stays the same, the read request is polled each frame. A
				// return of 1 is treated as loaded: the animation is created, the pending flag is
				// cleared and the complete flag forces the redraw below.
				int packId    = nsStronghold.FacilityAnm.GetPackId(mConstructionSelectType,0);
				if(nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsSWF_SPRITE_ID.sprite_data.SpriteList[packId]) == 1)
				{
					mFacilityAnmList[mScrollUI.SelectIndex] = nsStronghold.FacilityAnm.SetData(mConstructionSelectType);
					mAssetBundleLoad         = false;
					mAssetBundleLoadComplete = true;
				}
			}
			// 施設を変更した場合
			else
			{
				// If the selection changes during a load, the pending load is dropped. The redraw
				// block then issues a request for the newly selected facility.
				mAssetBundleLoad = false;
			}
		}
		
		// 做成リストに変更があるか、受信完了初回、建設条件から外れた場合
		if((facilityListNum > 0 && facilityOld != mConstructionSelectType) || 
			mAssetBundleLoadComplete || (mAbleConstruction == false && conditionResult == true))
		{
			// 施設の読み込み完了
			mAssetBundleLoadComplete = false;
			
			// 施設のデータを取得
			nsStronghold.ParamFacility paramFacility = nsStronghold.FacilityData.GetParamFacility(mConstructionSelectType);

			// 前回の施設が存在した場合
			if(facilityOld != nsStronghold.eFacilityType.FACILITY_INVALID)
			{
				// The redraw block runs when the selection changes, when a load has just
				// completed, or when the conditions have become met since last frame. The previous
				// facility animation is hidden before the new one is set up.
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.FACILITY],false);
			}

			// 施設が読み込まれていない場合
			if(mFacilityAnmList[mScrollUI.SelectIndex] == 0)
			{
				int packId    = nsStronghold.FacilityAnm.GetPackId(mConstructionSelectType,0);
				// A pack id of 0 has nothing to load, so the animation is created at once;
				// otherwise an unread bundle marks the load pending for the poll above.
				if(packId != 0 && nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsSWF_SPRITE_ID.sprite_data.SpriteList[packId]) != 1)
				{
					mAssetBundleLoad = true;
				}
				else
				{
				
					mFacilityAnmList[mScrollUI.SelectIndex] = nsStronghold.FacilityAnm.SetData(mConstructionSelectType);
				}
				
			}
			
			// 施設が読み込まれている場合
			if(mFacilityAnmList[mScrollUI.SelectIndex] != 0)
			{
				// 施設アニメに切り替え、表示施設
				mAnmList[(int)eAnm.FACILITY]   = mFacilityAnmList[mScrollUI.SelectIndex];
				// This block is reached only when a handle exists. While a load is pending, the
				// FACILITY slot keeps its previous, now hidden, handle.
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.FACILITY],true);
				mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.FACILITY],nsStronghold.FacilityAnm.GetNameDummyL(mConstructionSelectType));
		
				// 表示施設の再生+変更依頼
				nsStronghold.FacilityAnm.PlayAnimeL(mAnmList[(int)eAnm.FACILITY],mConstructionSelectType);
			}
	
			// 表示タイプ
			if(paramFacility.mSize.x == 1 || paramFacility.mSize.y == 1)
			{
				// If either side is 1, a side of 3 selects the 1x3 layout with PHOTO frame 1;
				// otherwise it is 1x2 with frame 0. For a side of 2, it is 2x3 with frame 3 or 2x2
				// with frame 2. For example, size (1,3) gives frame 1, position (685,390) and
				// scale 0.65. Sizes with neither side 1 nor 2 change nothing.
				if(paramFacility.mSize.x == 3 || paramFacility.mSize.y == 3)
				{
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.PHOTO],1);
					// Position and scale are skipped while the FACILITY slot still holds 0.
					if(mAnmList[(int)eAnm.FACILITY] != 0)
					{
			            mFlashUI.SetPos(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_X_1_3,FACILITY_VIEW_Y_1_3);
			            mFlashUI.SetScale(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_SIZE_1_3,FACILITY_VIEW_SIZE_1_3);
					}
				}
				else 
				{
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.PHOTO],0);
					if(mAnmList[(int)eAnm.FACILITY] != 0)
					{
			            mFlashUI.SetPos(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_X_1_2,FACILITY_VIEW_Y_1_2);
			            mFlashUI.SetScale(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_SIZE_1_2,FACILITY_VIEW_SIZE_1_2);
					}
				}
			}
			else if(paramFacility.mSize.x == 2 || paramFacility.mSize.y == 2)
			{
				if(paramFacility.mSize.x == 3 || paramFacility.mSize.y == 3)
				{
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.PHOTO],3);
					if(mAnmList[(int)eAnm.FACILITY] != 0)
					{
			            mFlashUI.SetPos(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_X_2_3,FACILITY_VIEW_Y_2_3);
			            mFlashUI.SetScale(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_SIZE_2_3,FACILITY_VIEW_SIZE_2_3);
					}
				}
				else 
				{
					mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.PHOTO],2);
					if(mAnmList[(int)eAnm.FACILITY] != 0)
					{
			            mFlashUI.SetPos(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_X_2_2,FACILITY_VIEW_Y_2_2);
			            mFlashUI.SetScale(mAnmList[(int)eAnm.FACILITY],FACILITY_VIEW_SIZE_2_2,FACILITY_VIEW_SIZE_2_2);
					}
				}
			}

			// スクロールUI表示用
			int minRange = mScrollUI.ScrollIndex;
			// maxRange is clamped to the last facility. For example, ScrollIndex 3 with 6
			// facilities gives minRange 3 and maxRange min(7, 5) = 5, so three rows are drawn. At
			// most five rows are drawn.
			int maxRange = ((mScrollUI.ScrollIndex + 4) > (facilityListNum - 1)) ? (facilityListNum - 1) : (mScrollUI.ScrollIndex + 4);
			
			// スクロール表示のメッセージ描画をオフにする
			for(int i=0 ; i < (int)eMessage.SCROLL_5 ; i++ )
			{
				// Row messages are hidden before they are refilled, so rows past the end of a
				// short list stay hidden.
				mMessage[i].SetDrawFlag(false);
			}

			for(int i = 0 ; i <= (maxRange - minRange) ; i++)
			{
    			mMessage[i].SetDrawFlag(true);
				// Row i shows facilityList[minRange + i], so the names follow the scroll offset
				// rather than absolute indices.
				mMessage[i].SetMessage(nsStronghold.FacilityData.GetFacilityName(facilityList[minRange + i]), CONSTRUCTION_NAME_X, CONSTRUCTION_NAME_Y + CONSTRUCTION_SELECT_ADD * i);
    
				if(mScrollUI.ScrollIndex == i)
				{
					mMessage[i].SetMsgColor(58, 36, 12,255);
				}
				else
				{
					mMessage[i].SetMsgColor(58, 36, 12,255);
				}
				mMessage[i].SetMsgAnchor(TextAnchor.UpperCenter);
			}
			
			// 選択中施設の情報
			nsStronghold.ParamFacility facility = nsStronghold.FacilityData.GetParamFacility(mConstructionSelectType);
			mMessage[(int)eMessage.FACILITY_NAME].SetMessage(nsStronghold.FacilityData.GetFacilityName(mConstructionSelectType), CONSTRUCTION_SELECT_NAME_X, CONSTRUCTION_SELECT_NAME_Y);
			mMessage[(int)eMessage.FACILITY_NAME].SetMsgColor(254, 254, 254,255);
			mMessage[(int)eMessage.FACILITY_NAME].SetMsgAnchor(TextAnchor.UpperLeft);
			
			// 条件数	
			int conditionIndex = 1;
			// conditionIndex starts at 1, so the first facility or arm condition sits one step
			// below the heading at Y 323 + 26 = 349 and the next at 375. A rank condition stays on
			// the heading row at X 456.
			int  postX=0,postY=0;

			// 施設の建設条件文
			for( int i = 0; i < 3; i++ )
			{
				string conditionName = string.Empty;
				Message conditionMessage = mMessage[(int)eMessage.FACILITY_CONDITION_1 + i];
				bool drawFlag = true;
				// The category decides the line: -1 hides it, 0 shows a facility name with its
				// level, 1 shows an arm name with its level, and 2 shows a fame rank name.
				switch(facility.mNeedCategory[i])
				{
					case -1:
						drawFlag = false;
						break;
				case 0: // 施設
						conditionName = nsStronghold.FacilityData.GetFacilityName((nsStronghold.eFacilityType)facility.mNeedType[i]) + " Lv" + facility.mNeedLevel[i];
						postX = FACILITY_CONDITION_X_2;
						postY = FACILITY_CONDITION_Y + conditionIndex * FACILITY_CONDITION_ADD;
						conditionIndex++;
						break;
					case 1:	// 戦力
						conditionName = nsCommon.ComGame.GetArmName(facility.mNeedType[i], 0) + " Lv" + facility.mNeedLevel[i];
						postX = FACILITY_CONDITION_X_2;
						postY = FACILITY_CONDITION_Y + conditionIndex * FACILITY_CONDITION_ADD;
						conditionIndex++;
						break;
					case 2: // ランク
						conditionName = nsCommon.ComGame.GetFameRankName(facility.mNeedType[i]);
						postX = FACILITY_CONDITION_X;
						postY = FACILITY_CONDITION_Y;
						break;
				}

				if(drawFlag)
				{
					conditionMessage.SetMessage(conditionName,postX, postY);
					// 満たしていたら黒
					if(conditionFlag[i] == true)
					{
						conditionMessage.SetMsgColor(58, 36, 12, 255);
					}
					// 満たしていなければ赤 
					else
					{
						conditionMessage.SetMsgColor(213, 50, 48, 255);
					}
					conditionMessage.SetMsgAnchor(TextAnchor.UpperLeft);
					conditionMessage.SetDrawFlag(true);
				}
				else
				{
					conditionMessage.SetDrawFlag(false);
				}
			}

			// 施設の説明文
			mMessage[(int)eMessage.FACILITY_TEXT].SetMessage(nsStronghold.FacilityData.GetFacilityText(mConstructionSelectType),FACILITY_TEXT_X,FACILITY_TEXT_Y);
			mMessage[(int)eMessage.FACILITY_TEXT].SetLineSpace(7);
			mMessage[(int)eMessage.FACILITY_TEXT].SetMsgColor(58, 36, 12,255);
			mMessage[(int)eMessage.FACILITY_TEXT].SetMsgAlign(TextAlignment.Left);
			mMessage[(int)eMessage.FACILITY_TEXT].SetMsgAnchor(TextAnchor.UpperLeft);

			// 施設の建設条件
			mMessage[(int)eMessage.FACILITY_CONDITION_TEXT].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_BUILD_CONDITION,FACILITY_CONDITION_TEXT_X,FACILITY_CONDITION_TEXT_Y);
			mMessage[(int)eMessage.FACILITY_CONDITION_TEXT].SetMsgColor(58, 36, 12,255);
			mMessage[(int)eMessage.FACILITY_CONDITION_TEXT].SetMsgAlign(TextAlignment.Left);
			mMessage[(int)eMessage.FACILITY_CONDITION_TEXT].SetMsgAnchor(TextAnchor.UpperLeft);
	
			// 建設時間表示
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.HOUR],     paramFacility.mConstructionTime/3600);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.MIN],      paramFacility.mConstructionTime/60%60);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SEC],      paramFacility.mConstructionTime%60);
		}

		// 条件確認変数更新
		mAbleConstruction = conditionResult;
		
		// チュートリアル対応
		if( nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH1_TERMINAL_POS ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH2_WAREHOUSE_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH2_WAREHOUSE_POS ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH3_SHOP_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH5_SYNTHESIS_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.T2_SH1_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.T2_SH2_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.T2_SH3_SELECT ||
			nsStronghold.ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.T2_SH5_SELECT)
		{
			// During the listed tutorial steps, a slide hint is shown if the list is scrolled away
			// from the top. Otherwise an arrow points at the selected facility.
			if(mScrollUI.ScrollIndex != 0)
			{
				nsCommon.ComDisp2dTuto.ComDisp2dTutoSetSlide(0, 40, 150);
			}
			else
			{
				nsStronghold.ComStronghold.Tutorial.ViewConstructionArrow(mConstructionSelectType);
			}
		}
	}

	//*************************************************************
	// ボタンクリック時
	//*************************************************************
	private void OnTouchButton(int index)
	{
		// The index is the button's position in mButtonHit, as registered in InitButton.
		switch(index)
		{
			case 0: 
				// Build presses are ignored while the selected facility's bundle is still pending.
				if(!mAssetBundleLoad)
				{
					// 建設施設が存在しない場合
					if(!nsStronghold.ComStronghold.AbleAddConstructionQue())
					{
						// When the construction queue is full, a warning dialog opens and buttons
						// are disabled. UpdateDialog restores them once the dialog returns a
						// result.
						nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BUILD_ADD_WARNING);
						nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
						mSequence = eSequence.DIALOG;
					}
					else
					{
						// 決定音
						nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
						// The owner reads ConstructionSelectType along with this value to start
						// placement.
						mNextUISequence = eNextUISequence.UISEQUENCE_SELECT_POS;
					}
				}
				break;

			case 1: 
				// The BUILD_ADD dialog opens regardless of the load state. UpdateDialog handles
				// the return to MAIN afterwards.
				nsStronghold.ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.BUILD_ADD);
				nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
				mSequence = eSequence.DIALOG;
				break;
		}
	}

	//*************************************************************
	// ボタンクリック時
	//*************************************************************
	private void OnReturnButton()
	{
		// 決定音(戻るSE)
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
	}

	//*************************************************************
	// ボタン初期化メソッド
	//*************************************************************
	private void InitButton()
	{
		// Init resets the button registry before the construction buttons are added with their
		// callback indices. The return button is registered afterwards with hit id 3318 and
		// callback OnReturnButton.
		nsStronghold.ComStronghold.Button.Init();
		for(int i = 0 ; i < mButtonHit.Length ; i++ )
		{
      		nsStronghold.ComStronghold.Button.AddButtonIndex(mAnmList[(int)eAnm.BUTTON],mButtonHit[i],
      											 OnTouchButton, i,
      											 mConstructionButtonPutInSLabel[i],mConstructionButtonPutInELabel[i], 
      											 mConstructionButtonPutOutSLabel[i],mConstructionButtonPutOutELabel[i]);
		}
		// 戻るボタン
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.RETURN_BUTTON],3318,
											 OnReturnButton,
											 1, 2,
      										 3, 4);
	}

	//*************************************************************
	// 表示フェーズ初期化メソッド
	//*************************************************************
	public void OnGUI()
	{
	}
	
	//*************************************************************
	// 建設施設のアセットバンドル読込み
	//*************************************************************
	public bool FacilityAssetBundleLoad()
	{
		// Returns true only if every constructible facility either has pack id 0 or has a read
		// request returning 1. The loop checks all facilities rather than stopping at the first
		// pending one.
		bool result = true;
		for(int i = 0; i < nsStronghold.ComStronghold.AbleConstructionFacilityCount; i++)
		{
			int packId    = nsStronghold.FacilityAnm.GetPackId(nsStronghold.ComStronghold.AbleConstructionFacilityArray[i],0);
			if(packId != 0 && nsCommon.ComAssetBundle.ComAssetBundleContReadReq(nsSWF_SPRITE_ID.sprite_data.SpriteList[packId]) != 1)
			{
				result = false;
			}
		}
		
		return result;
	}
	
	//*************************************************************
	// UI展開
	//*************************************************************
	public void OpenUI()
	{
		// 新規登録
		Start();
		
		// 描画を有効にする
		for(int i=0 ; i < (int)eAnm.NUM ; i++ )
		{
			// Start has just re-registered all data, so everything is made visible here. The
			// facility slot is hidden again afterwards, and the Update call at the end fills the
			// panel before the first frame.
			mFlashUI.SetDrawFlag(mAnmList[i],true);
		}
		
		// スコアを有効にする
		for(int i=0 ; i < (int)eScore.NUM ; i++ )
		{
			mFlashUI.SetScoreDrawFlag(mScoreList[i],true);
		}

		// メッセージを有効にする
		for(int i=0 ; i < (int)eMessage.NUM ; i++ )
		{
			mMessage[i].SetDrawFlag(true);
		}

		// 施設アニメを無効にする
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.FACILITY],false);
		
		// ボタン登録
		InitButton();
		
		// スクロールUI展開
		mScrollUI.OpenUI();

		// 遷移先の設定
		mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
		
		// 施設選択箇所
		mConstructionSelectType = nsStronghold.eFacilityType.FACILITY_INVALID;
		
		// 状態の更新
		Update();
	}
	
	//*************************************************************
	// UI終焉
	//*************************************************************
	public void CloseUI()
	{
		// 描画を無効にする
		for(int i=0 ; i < (int)eAnm.NUM ; i++ )
		{
			// Hides everything, clears the facility animation if one was selected, then Destroy
			// releases all handles. OpenUI must run again before Update, because the arrays are
			// null after this.
			mFlashUI.SetDrawFlag(mAnmList[i],false);
		}
		
		// スコアを無効にする
		for(int i=0 ; i < (int)eScore.NUM ; i++ )
		{
			mFlashUI.SetScoreDrawFlag(mScoreList[i],false);
		}
		
		// メッセージを無効にする
		for(int i=0 ; i < (int)eMessage.NUM ; i++ )
		{
			mMessage[i].SetDrawFlag(false);
		}
		
		// 施設アニメを無効にする
		if(mConstructionSelectType != nsStronghold.eFacilityType.FACILITY_INVALID)
		{
			mFlashUI.ClearData(mAnmList[(int)eAnm.FACILITY]);
		}
		
		// スクロールUI初期化
		mScrollUI.CloseUI();
		
		// 終端メソッド
		Destroy();
	}

	#endregion ~Controller Method
	
	#region Sequence Method

	/// <summary>
	/// The values the owner polls. INVALID means stay on this screen.
	/// </summary>
	public enum eNextUISequence
	{
		UISEQUENCE_INVALID     = 0x00000000,	//!< 無効
		UISEQUENCE_MAIN        = 0x00000001,	//!< メイン
		UISEQUENCE_SELECT_POS  = 0x00000002,	//!< 建設場所選択
		UISEQUENCE_GLOBALMENU  = 0x00000003,	//!< グローバルメニュー呼び出し
	}
	
	#endregion ~Sequence Method
}
