/*
 * Draws and drives the stronghold's land map as FlashUI animation handles: a background, facility
 * animations with name labels, tile-selection highlights, a half-transparent placement preview and
 * an optional arena object. Each placed object keeps an unscrolled world position taken from an
 * 8x8 skewed grid and the current map scale, and is drawn at that position minus mBgScrollPos.
 * Each frame the caller feeds input through UpdateScroll, UpdateScale and UpdateSelectSinglePos,
 * then calls Update, which refreshes facility animations, name labels (these read the selected
 * tile) and scale. InitFacilityAnime has to run whenever ComStronghold's facility list changes,
 * because the per-facility arrays here are indexed by position in that list.
 */
using System;
using UnityEngine;
using nsCommon;
using nsCAMP_FACILITY;
using nsStronghold;
using nsSWF_SPRITE_ID;
using nsARENA;

/// <summary>
/// 城 土地画面クラス
/// </summary>
public class StrongholdLand
{
    /// <summary>
    /// 施設アニメOBJ数(MAX)
    /// </summary>
    private const int FACILITY_MAX = 32;

    /// <summary>
    /// World position of grid tile (0,0) at scale 1; every grid-to-pixel formula in this class
    /// starts here and multiplies by mMapScale.
    /// </summary>
    public const int LAND_BASE_POS_X = 417;		// 土地開始座標X
    public const int LAND_BASE_POS_Y = 49;		// 土地開始座標Y

    /// <summary>
    /// One grid step in x moves 74 right and 32 down, and one step in y (below) moves 59 left and
    /// 41 down, so the 8x8 land is a skewed diamond rather than a square.
    /// </summary>
    public const int LAND_ADD_X_X = 74;			// 土地加算値X_X
    public const int LAND_ADD_X_Y = 32;			// 土地加算値X_Y

    public const int LAND_ADD_Y_X = -59;		// 土地加算値Y_X
    public const int LAND_ADD_Y_Y = 41;			// 土地加算値Y_Y

    /// <summary>
    /// UpdateScale moves the scale one SCALE_DIV step per pinch frame between these bounds, so 1.0
    /// is both the starting and the largest scale.
    /// </summary>
    private const float SCALE_MIN = 0.6f;		// 拡大率最小値
    private const float SCALE_MAX = 1.0f;		// 拡大率初期値
    private const float SCALE_DIV = 0.05f;		// 拡大率幅
    
    /// <summary>
    /// These bounds are multiplied by mMapScale, and the max bounds also lose 800 (x) or 480 (y)
    /// before clamping; at scale 1 the scroll x stays within -360..740 and y within -120..296.
    /// </summary>
    private const int SCROLL_X_MIN = -360;		// mFlashUIスクロールバーX位置補正値最小値
    private const int SCROLL_Y_MIN = -120;		// mFlashUIスクロールバーY位置補正値最小値

    private const int SCROLL_X_MAX = 1540;		// mFlashUIスクロールバーX位置補正値最大値
    private const int SCROLL_Y_MAX = 776;		// mFlashUIスクロールバーY位置補正値最大値	

    /// <summary>
    /// Size of the highlight pool; SelectLandArea refuses any footprint whose width times height
    /// exceeds this.
    /// </summary>
    private const int SELECT_LIST_MAX = 9;		// Select配置上限値

    /// <summary>
    /// Number of frames that IsScale stays true after a pinch ends, during which
    /// UpdateSelectSinglePos does not re-pick a tile.
    /// </summary>
    private const int SCALE_WAIT_FRAME = 3;		// 拡大縮小待チフレーム


	/// <summary>
	/// Grid tile of the arena object; y = -1 puts it one row outside the 8x8 land, which at scale 1
	/// places it at world (846, 168).
	/// </summary>
	private const int ARENA_POS_X = 5;
	private const int ARENA_POS_Y = -1;

	//アニメ	
	private enum eAnm
	{
		/// <summary>
		/// Index into mAnmList for the background handle.
		/// </summary>
		ANM_BG = 0,				//背景
		/// <summary>
		/// Slot for the placement preview; it holds a live handle only while mSelectFacilityType is
		/// not FACILITY_INVALID.
		/// </summary>
		ANM_SELECT_FACILITY,	//土地選択中施設
        /// <summary>
        /// Arena object slots; these stay 0 until InitArenaFacilityAnim finds the arena unlocked.
        /// </summary>
        ANM_ARENA,
        ANM_ARENA_NAME,
		
		/// <summary>
		/// Length of mAnmList.
		/// </summary>
		ANM_NUM
	}
		
	//スコア
	private enum eScore
	{
		/// <summary>
		/// Declares no score entries.
		/// </summary>
		SC_NUM
	}
	
	// 参照クラス
	private FlashUI mFlashUI;

	// アニメリスト
	private int[] mAnmList;
	/// <summary>
	/// Pool of tile-highlight handles; entry 0 is the single-tile cursor, and SelectLandArea fills
	/// entries in row-major order for larger footprints.
	/// </summary>
	private int[] mSelectList;
    /// <summary>
    /// Parallel arrays indexed by a facility's position in ComStronghold.FacilityList: animation
    /// handle (0 means empty), name-label handle, unscrolled world position, type and rank. Type
    /// and rank let InitFacilityAnime reuse an existing handle.
    /// </summary>
    private int[] mFacilityList;
    private int[] mFacilityNameList;
    private Point[] mFacilityPosList;
    private eFacilityType[] mFacilityTypeList;
    private int[] mFacilityRankList;
    /// <summary>
    /// Scratch copies used only inside InitFacilityAnime to build the new layout before it replaces
    /// the arrays above.
    /// </summary>
    private int[] mFacilityListBuffer;
    private int[] mFacilityNameListBuffer;
    private Point[] mFacilityPosListBuffer;
    private eFacilityType[] mFacilityTypeListBuffer;
    private int[] mFacilityRankListBuffer;

    // 施設レベルUVリスト
    private int[] mFacilityLevelUv = { 1654, 1655, 1656, 1657, 1648, 1649, 1650, 1651, 1652, 1653 };

	// 施設の座標
	private Point mArenaPos;

    // マップ拡大率
    private float mMapScale;

	/* インスタンスゲッター用 */
	// 土地選択位置
	private Point mSelectLandPos;
    // 土地選択施設
    private FacilityBase mSelectFacility;
	// スクロール座標
	private Vector2 mBgScrollPos;

    /// <summary>
    /// Set while a drag is in progress; UpdateScroll clears it as soon as no drag is reported.
    /// </summary>
    private bool mIsScroll;
    /// <summary>
    /// Set by any pinch frame and cleared only after mScaleWaitFrame has counted down to zero.
    /// </summary>
    private bool mIsScale;

    /// <summary>
    /// When false, UpdateSelectSinglePos shows no highlights and UpdateFacilityName selects no
    /// facility.
    /// </summary>
    private bool mIsSelectEnable;

	// 旧スクロール位置
	private Vector2 mOldScrollPos;

	// 拡大後フレーム待ち
	private int mScaleWaitFrame;

    // 可建設フラグ
    private bool mSelectLandAbleConstruction;

    // 空き土地選択上に置いてある施設の種類
    private eFacilityType mSelectFacilityType;



	/// <summary>
	/// コンストラクタ
	/// </summary>
	public StrongholdLand()
	{
		// 各クラス初期化
		mFlashUI = nsCommon.Common.RefFlashUI();
		
		// アニメ初期化
		mAnmList = new int[(int)eAnm.ANM_NUM];
		// The background is created first and given priority 3; facility priorities start at 4 in
		// InitFacilityAnime, so facilities draw at a different layer from it.
		mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData(0, camp_facility_anm_data.AnmList, 58);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_BG], 3);
        // All highlight objects are created up front, so selecting land never allocates animation
        // data.
        mSelectList = new int[SELECT_LIST_MAX];
        for (int i = 0; i < SELECT_LIST_MAX; i++)
        {
            mSelectList[i] = mFlashUI.SetData(73, camp_facility_anm_data.AnmList, 58, false);
        }

        // 配置施設情報
        mFacilityList = new int[FACILITY_MAX];
        mFacilityNameList = new int[FACILITY_MAX];
        mFacilityPosList = new Point[FACILITY_MAX];
        mFacilityTypeList = new eFacilityType[FACILITY_MAX];
        mFacilityRankList = new int[FACILITY_MAX];
        mFacilityListBuffer = new int[FACILITY_MAX];
        mFacilityNameListBuffer = new int[FACILITY_MAX];
        mFacilityPosListBuffer = new Point[FACILITY_MAX];
        mFacilityTypeListBuffer = new eFacilityType[FACILITY_MAX];
        mFacilityRankListBuffer = new int[FACILITY_MAX];
        // Handle 0 and FACILITY_INVALID mark a slot as empty; Destroy, the scroll loop and
        // InitFacilityAnime all rely on this.
        for (int i = 0; i < mFacilityList.Length; i++)
        {
            mFacilityList[i] = 0;
            mFacilityNameList[i] = 0;
            mFacilityPosList[i] = new Point(0, 0);
            mFacilityTypeList[i] = eFacilityType.FACILITY_INVALID;
            mFacilityRankList[i] = 0;
            mFacilityListBuffer[i] = 0;
            mFacilityNameListBuffer[i] = 0;
            mFacilityPosListBuffer[i] = new Point(0, 0);
            mFacilityTypeListBuffer[i] = eFacilityType.FACILITY_INVALID;
            mFacilityRankListBuffer[i] = 0;
        }

        // マップ拡大率
        mMapScale = 1.0f;
        // Selection starts enabled; other code can switch it off through IsSelectEnable.
        mIsSelectEnable = true;

		// ゲッター用データの初期化
		mBgScrollPos = new Vector2(200.0f, 0.0f);
		// The background is drawn at the negative scroll offset, the same convention every SetPos
		// in this class follows.
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_BG], (int)-mBgScrollPos.x, (int)-mBgScrollPos.y);

        // 施設選択
        mSelectFacilityType = eFacilityType.FACILITY_INVALID;
        // Creates the arena object only if the arena is already unlocked; otherwise a later call
        // is needed.
        InitArenaFacilityAnim();
	}

    /// <summary>
    /// True while a drag is active.
    /// </summary>
    public bool IsScroll
    {
        get
        {
            return mIsScroll;
        }
    }

    /// <summary>
    /// True during a pinch and for SCALE_WAIT_FRAME frames afterwards.
    /// </summary>
    public bool IsScale
    {
        get
        {
            return mIsScale;
        }
    }

    /// <summary>
    /// Gates tile highlighting and facility selection.
    /// </summary>
    public bool IsSelectEnable
    {
        get
        {
            return mIsSelectEnable;
        }
        set
        {
            mIsSelectEnable = value;
        }
    }

    /// <summary>
    /// Frames left before IsScale drops back to false.
    /// </summary>
    public int ScaleWaitFrame
    {
        get
        {
            return mScaleWaitFrame;
        }
    }
	
	/// <summary>
	/// SelectLandPos（土地選択位置）
	/// </summary>
	public Point SelectLandPos
	{
		// 1-based grid tile under the pointer, or (0,0) when UpdateSelectSinglePos found none.
		get
		{
			return mSelectLandPos;
		}
	} 

	/// <summary>
	/// BgScrollPos（背景スクロール位置）
	/// </summary>
	public Vector2 BgScrollPos
	{
		// Current scroll offset in scaled world pixels.
		get
		{
			return mBgScrollPos;
		}
	} 
    
    /// <summary>
    /// SelectFacility（土地選択施設）
    /// </summary>
    public FacilityBase SelectFacility
    {
        // Facility whose footprint holds the selected tile, as set by the last Update; null when
        // there is none.
        get
        {
            return mSelectFacility;
        }
    }

	/// <summary>
	/// データアンロード
	/// </summary>
	public void Destroy()
	{
		// アニメデータアンロード
		for(int i = 0; i < mAnmList.Length; ++i)
		{
			// Frees the background, the preview slot and both arena slots; the preview slot is
			// freed here even if ClearSelectLandAreaFacility ran earlier.
			mFlashUI.ClearData(mAnmList[i]);
		}
		// 土地選択アニメデータアンロード
		for (int i = 0; i < mSelectList.Length; ++i)
		{
			// The highlight pool is freed unconditionally because every entry was created in the
			// constructor.
			mFlashUI.ClearData(mSelectList[i]);
		}
		// 施設名アニメデータアンロード
		for (int i = 0; i < mFacilityNameList.Length; ++i)
		{
			// Empty slots hold 0 and are skipped.
			if (mFacilityNameList[i] != 0)
			{
				mFlashUI.ClearData(mFacilityNameList[i]);
			}
		}
		// 施設アニメデータアンロード
		for (int i = 0; i < mFacilityList.Length; ++i)
		{
			// The animation handle and the name handle are checked separately.
			if (mFacilityList[i] != 0)
			{
				mFlashUI.ClearData(mFacilityList[i]);
			}
		}
	} 

	/// <summary>
	/// Update更新
	/// </summary>
	public void Update()
	{
        // Order matters: the name update reads mSelectLandPos, so the caller should run
        // UpdateSelectSinglePos before Update for the selection to match this frame's pointer.
        UpdateFacilityAnime();
        UpdateFacilityName();
        // 拡大値の反映
        UpdateFacilityScale();
    }

	/// <summary>
	/// マウス座標を元に土地を選択しているブロック位置を取得
	/// </summary>
    public void UpdateSelectPos(bool isOverAreaHit)
    {
        // マウス、タッチ座標
        Vector2 pos = new Vector2(0.0f, 0.0f);
        // Pointer position is read in screen space and then shifted by the scroll offset into
        // scaled world space, the same space as basePos below.
        short mousePosX = 0;
        short mousePosY = 0;
        Common.GetMousePos2d(out mousePosX, out mousePosY);
        pos = new Vector2((float)mousePosX, (float)mousePosY);
        // Screen to world: with scroll (200,0), a touch at (100,50) becomes world (300,50).
        pos += mBgScrollPos;

        // 城オブジェ座標
        Vector2 basePos = new Vector2(LAND_BASE_POS_X * mMapScale, LAND_BASE_POS_Y * mMapScale);
        // ブロック移動量
        Vector2 addX = new Vector2(LAND_ADD_X_X * mMapScale, LAND_ADD_X_Y * mMapScale);
        // The grid vectors are scaled by mMapScale, so tile boundaries follow the zoom.
        Vector2 addY = new Vector2(LAND_ADD_Y_X * mMapScale, LAND_ADD_Y_Y * mMapScale);
        // 上辺、左辺、右辺の各判定辺
        Vector2 posT =  basePos + addX * 8f;
        // At scale 1, posT = (1009, 305), posL = (-55, 377) and posR = (537, 633).
        Vector2 posL =  basePos + addY * 8f;
        Vector2 posR =  basePos + addX * 8f + addY * 8f;

        // 判定
		if( isOverAreaHit || (/* 第一ベクトル x */posT.x - /* 始点 x */basePos.x) * (/* 調べる座標 y */pos.y - /* 始点 y */ basePos.y) - 
			(/* 調べる座標 x */pos.x - /* 始点 x */ basePos.x) * (/* 第一ベクトル y */ posT.y - /* 始点 y */ basePos.y) > 0 &&
			(/* 下辺ベクトル x */ posR.x - /* 第一ベクトル x */ posT.x) * (/* 調べる座標 y */ pos.y - /* 第一ベクトル y */ posT.y) -
			(/* 調べる座標 x */ pos.x - /* 第一ベクトル x */ posT.x) * (/* 下辺ベクトル y */ posR.y - /* 第一ベクトル y */ posT.y) > 0 &&
			(/* 右辺ベクトル x */ posL.x - /* 下辺ベクトル x */ posR.x) * (/* 調べる座標 y */ pos.y - /* 下辺ベクトル y */ posR.y) -
			(/* 調べる座標 x */ pos.x - /* 下辺ベクトル x */ posR.x) * (/* 右辺ベクトル y */ posL.y - /* 下辺ベクトル y */ posR.y) > 0 &&
			(/* 上辺ベクトル x */ basePos.x - /* 右辺ベクトル x */ posL.x) * (/* 調べる座標 y */ pos.y - /* 右辺ベクトル y */ posL.y) -
			(/* 調べる座標 x */ pos.x - /* 右辺ベクトル x */ posL.x) * (/* 上辺ベクトル y */ basePos.y - /* 右辺ベクトル y */ posL.y) > 0)
		{
			// 計算用座標
			Vector2 checkPosUL = basePos;
			// The two ends of the x = 0 boundary line, which run parallel to addY.
			Vector2 checkPosDL = posL;

			// 左辺から順に右下のブロック境界線判定をしていく
			// 見つかったらそこが土地座標
			mSelectLandPos.x = 8;
			// Default used when no boundary in the loop passes the point, which makes the last
			// column the result.
			mSelectLandPos.y = 8;
			// Moves the boundary line one column at a time; the first line the point is no longer
			// on the positive side of gives the 1-based column i+1.
			for(int i = 0; i < 8; ++i)
			{
				checkPosUL = checkPosUL + addX;
				checkPosDL = checkPosDL + addX;
				
				if((/* 第一ベクトル x */checkPosUL.x - /* 始点 x */checkPosDL.x) * (/* 調べる座標 y */ pos.y - /* 始点 y */ checkPosDL.y) -
					(/* 調べる座標 x */ pos.x - /* 始点 x */ checkPosDL.x) * (/* 第一ベクトル y */ checkPosUL.y - /* 始点 y */ checkPosDL.y) <= 0)
				{
					// Example at scale 1: a point just right of the first column line fails at i =
					// 0, so x = 1.
					mSelectLandPos.x = i + 1;
					break;
				}
			}
			
			
			// 上辺から順に左下のブロック境界線判定をしていく
			// 見つかったらそこが土地座標
			checkPosUL = posT;
			checkPosDL = basePos;
			for(int i = 0; i < 8; ++i)
			{
				checkPosUL = checkPosUL + addY;
				checkPosDL = checkPosDL + addY;
				
				if((/* 第一ベクトル x */checkPosUL.x - /* 始点 x */checkPosDL.x) * (/* 調べる座標 y */ pos.y - /* 始点 y */ checkPosDL.y) -
					(/* 調べる座標 x */ pos.x - /* 始点 x */ checkPosDL.x) * (/* 第一ベクトル y */ checkPosUL.y - /* 始点 y */ checkPosDL.y) <= 0)
				{
					mSelectLandPos.y = i + 1;
					break;
				}
			}
		}
    }

    /// <summary>
    /// 複数土地選択を排除した、単土地選択アニメ更新
    /// </summary>
    public void UpdateSelectSinglePos()
    {
        // While scrolling or scaling, the previous tile is kept instead of being re-picked.
        if (!mIsScroll && !mIsScale)
        {
            // Reset so that a pointer outside the land leaves the selection at (0,0), which means
            // no tile selected.
            mSelectLandPos.x = 0;
            mSelectLandPos.y = 0;
            UpdateSelectPos(false);
        }

        // 選択不可の土地アニメを外す
        for (int i = 0; i < mSelectList.Length; ++i)
        {
            mFlashUI.SetDrawFlag(mSelectList[i], false);
        }

        if (!IsSelectEnable)
        {
            return;
        }

        // Both coordinates must be non-zero, which is true only after a hit.
        if (mSelectLandPos.x != 0 && mSelectLandPos.y != 0)
        {
            mFlashUI.SetDrawFlag(mSelectList[0], true);
            mFlashUI.PlayAnimeOnce(mSelectList[0], (short)0);
            // Tile-to-screen position; at scale 1 with scroll (200,0), tile (1,1) gives 417 + 74 -
            // 59 - 200 = 232 and 49 + 32 + 41 - 0 = 122.
            int posx = (int)(LAND_BASE_POS_X * mMapScale + LAND_ADD_X_X * mMapScale * mSelectLandPos.x + LAND_ADD_Y_X * mMapScale * mSelectLandPos.y - mBgScrollPos.x);
            int posy = (int)(LAND_BASE_POS_Y * mMapScale + LAND_ADD_X_Y * mMapScale * mSelectLandPos.x + LAND_ADD_Y_Y * mMapScale * mSelectLandPos.y - mBgScrollPos.y);
            mFlashUI.SetScale(mSelectList[0], mMapScale, mMapScale);
            mFlashUI.SetPos(mSelectList[0], posx, posy);

            // 施設サイズに応じて置ける土地選択アニメを変更する
            for (int i = 0; i < ComStronghold.FacilityCount; ++i)
            {
                FacilityBase facility = ComStronghold.FacilityList[i];
                ParamFacility paramData = FacilityData.GetParamFacility(facility.Type);
                // Facilities with zero width are not drawn on the map and are ignored.
                if (paramData.mSize.x == 0)
                {
                    continue;
                }
                
                // 座標補正
                Point sizeData = paramData.GetDirectionSize(facility.Direction);

                // X座標の範囲
                if (facility.Pos.x <= mSelectLandPos.x - 1 && 
                    mSelectLandPos.x - 1 <= facility.Pos.x + (sizeData.x - 1))
                {
                    // Y座標の範囲
                    if (facility.Pos.y <= mSelectLandPos.y - 1 && 
                        mSelectLandPos.y - 1 <= facility.Pos.y + (sizeData.y - 1))
                    {
                        // SelectLandArea expects a 1-based origin, so 1 is added back.
                        this.SelectLandArea(new Point(facility.Pos.x + 1, facility.Pos.y + 1), 
                                            new Point(sizeData.x, sizeData.y));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 背景のスクロールを更新
    /// </summary>
    public void UpdateScroll()
    {
        // Scrolling is relative to where the drag started: mOldScrollPos is captured on the first
        // drag frame and the drag difference is applied to it each frame.
        TouchInput touchInput = Common.GetTouchInput();

        // Any frame without a drag ends the scroll, and the next drag captures a new start.
        if (touchInput.GetDrag() > 0)
        {
            // 移動量の取得
            if (!this.mIsScroll)
            {
                this.mOldScrollPos = new Vector2(this.mBgScrollPos.x, this.mBgScrollPos.y);
                this.mIsScroll = true;
            }

            // The drag difference is divided by ResolScaleRatio to convert it to layout units; x
            // is subtracted and y added, which is how the code maps the reported drag to scroll
            // direction.
            Vector2 posDiff = touchInput.GetDragDiff();
            posDiff.x = posDiff.x / Common.ResolScaleRatio;
            posDiff.y = posDiff.y / Common.ResolScaleRatio;

            // スクロール更新を監視するために
            Vector2 oldBgScrollPos = new Vector2(this.mBgScrollPos.x, this.mBgScrollPos.y);

            // あらかじめゲージ分抜いたものをClampかけてるので±しない
            this.mBgScrollPos.x = Common.Clamp(this.mOldScrollPos.x - posDiff.x, SCROLL_X_MIN * mMapScale, SCROLL_X_MAX * mMapScale - 800f);
            // Clamp bounds grow with mMapScale, so a zoomed-out map allows less scrolling; at
            // scale 0.6 x is held to -216..124.
            this.mBgScrollPos.y = Common.Clamp(this.mOldScrollPos.y + posDiff.y, SCROLL_Y_MIN * mMapScale, SCROLL_Y_MAX * mMapScale - 480f);

            // 更新された場合のみ再表示
            if (!oldBgScrollPos.Equals(this.mBgScrollPos))
            {
                mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_BG], (int)-mBgScrollPos.x, (int)-mBgScrollPos.y);
                // The arena and each facility are moved by the same offset as the background;
                // their world positions stay fixed.
                this.UpdateScrollArena();
                // 各施設
                for (int i = 0; i < mFacilityList.Length; i++)
                {
                    if (mFacilityList[i] != 0)
                    {
                        // Name labels are not moved here; they are attached to the facility
                        // animation through ReplaceImageAnime in InitFacilityAnime.
                        mFlashUI.SetPos(mFacilityList[i], mFacilityPosList[i].x - (int)this.mBgScrollPos.x, mFacilityPosList[i].y - (int)this.mBgScrollPos.y);

                    }
                }
            }
        }
        else
        {
            this.mIsScroll = false;
        }
    }

    /// <summary>
    /// 背景の拡大を更新
    /// </summary>
    public void UpdateScale()
    {
        // Each pinch frame changes the scale by exactly one SCALE_DIV step; only whether the ratio
        // is below 1 matters, not its size.
        TouchInput touchInput = Common.GetTouchInput();

        if (touchInput.GetPinch())
        {
            this.mIsScale = true;
            // Restarting the countdown on every pinch frame keeps IsScale true until
            // SCALE_WAIT_FRAME frames after the last one.
            this.mScaleWaitFrame = SCALE_WAIT_FRAME;

            // 拡大率算出
            float newScale = mMapScale;
            if (touchInput.GetPinchRatio() < 1.0f)
            {
                // At a limit, newScale equals mMapScale, so the steps below reposition without
                // zooming.
                if (mMapScale > SCALE_MIN)
                {
                    newScale = mMapScale - SCALE_DIV;
                }
            }
            else
            {
                if (mMapScale < SCALE_MAX)
                {
                    newScale = mMapScale + SCALE_DIV;
                }
            }
            // 拡大率に伴うズレ修正
            this.mBgScrollPos.x = Common.Clamp((this.mBgScrollPos.x + 400f) * newScale / mMapScale - 400f, SCROLL_X_MIN * newScale, SCROLL_X_MAX * newScale - 800f);
            this.mBgScrollPos.y = Common.Clamp((this.mBgScrollPos.y + 240f) * newScale / mMapScale - 240f, SCROLL_Y_MIN * newScale, SCROLL_Y_MAX * newScale - 480f);

            mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_BG], (int)-mBgScrollPos.x, (int)-mBgScrollPos.y);
            // Passed newScale because mMapScale is not updated until after the facility loop.
            this.UpdateScaleArena(newScale);
            // 各施設
            for (int i = 0; i < ComStronghold.FacilityCount; ++i)
            {
                // 座標再取得
                FacilityBase facility = ComStronghold.FacilityList[i];
                // Facilities without an animation were skipped by InitFacilityAnime, so their
                // slots hold no handle.
                if (FacilityAnm.GetAnmId(facility.Type) == 0)
                {
                    continue;
                }
                ParamFacility facilityData = FacilityData.GetParamFacility(facility.Type);
                // Facilities are anchored at their far corner, Pos plus the direction-adjusted
                // size; see InitFacilityAnime for a worked example.
                int posX = (int)facility.Pos.x + facilityData.GetDirectionSize(facility.Direction).x;
                int posY = (int)facility.Pos.y + facilityData.GetDirectionSize(facility.Direction).y;
                mFacilityPosList[i].x = (int)(LAND_BASE_POS_X * newScale + (posX * LAND_ADD_X_X * newScale + posY * LAND_ADD_Y_X * newScale));
                mFacilityPosList[i].y = (int)(LAND_BASE_POS_Y * newScale + (posX * LAND_ADD_X_Y * newScale + posY * LAND_ADD_Y_Y * newScale));
                // 座標反映
                mFlashUI.SetPos(mFacilityList[i], mFacilityPosList[i].x - (int)this.mBgScrollPos.x, mFacilityPosList[i].y - (int)this.mBgScrollPos.y);
            }
            // Updated last, because the clamp and ratio above need the old scale.
            mMapScale = newScale;
        }
        else if (this.mScaleWaitFrame > 0)
        {
            this.mScaleWaitFrame--;
        }
        else
        {
            // Only reached once the wait frames have run out with no pinch.
            this.mIsScale = false;
        }
    }

    /// <summary>
    /// 土地配置アニメ更新
    /// </summary>
    public void InitFacilityAnime()
    {
        // Buffer初期値設定
        for (int i = 0; i < mFacilityList.Length; ++i)
        {
            // Buffers are cleared first, so any slot not written below ends up empty.
            mFacilityListBuffer[i] = 0;
            mFacilityPosListBuffer[i].x = 0;
            mFacilityPosListBuffer[i].y = 0;
            mFacilityTypeListBuffer[i] = eFacilityType.FACILITY_INVALID;
            mFacilityRankListBuffer[i] = 0;
            mFacilityNameListBuffer[i] = 0;
        }
        // アニメ作成
        for (int i = 0; i < ComStronghold.FacilityCount; ++i)
        {
            // Buffer slots are indexed by i, the position in ComStronghold.FacilityList, so after
            // the swap slot i matches facility i. The code assumes FacilityCount does not exceed
            // FACILITY_MAX.
            FacilityBase facility = ComStronghold.FacilityList[i];
            if (FacilityAnm.GetAnmId(facility.Type) == 0)
            {
                continue;
            }
            ParamFacility facilityData = FacilityData.GetParamFacility(facility.Type);
            // 施設エフェクトの設定
            bool checkNewAnm = false;
            // Looks for an existing handle of the same type and rank to reuse, so an unchanged
            // facility keeps its animation object instead of being recreated.
            for (int j = 0; j < mFacilityList.Length; ++j)
            {
                if (mFacilityTypeList[j] == facility.Type && mFacilityRankList[j] == facility.Rank)
                {
                    mFacilityListBuffer[i] = mFacilityList[j];
                    mFacilityNameListBuffer[i] = mFacilityNameList[j];
                    // Marking the old slot empty keeps it from being matched twice and from being
                    // freed by the cleanup loop below; its name handle is not zeroed, but that
                    // loop checks only the animation handle.
                    mFacilityList[j] = 0;
                    mFacilityTypeList[j] = eFacilityType.FACILITY_INVALID;
                    checkNewAnm = true;
                    break;
                }
            }
            if (!checkNewAnm)
            {
                // No match: a new facility animation and a new name label are created.
                mFacilityListBuffer[i] = FacilityAnm.SetData(facility.Type, facility.Rank);
                mFacilityNameListBuffer[i] = mFlashUI.SetData(72, camp_facility_anm_data.AnmList, 90);
            }
            mFacilityTypeListBuffer[i] = facility.Type;
            mFacilityRankListBuffer[i] = facility.Rank;

            // 配置座標
            int posX = (int)facility.Pos.x + facilityData.GetDirectionSize(facility.Direction).x;
            int posY = (int)facility.Pos.y + facilityData.GetDirectionSize(facility.Direction).y;
            mFacilityPosListBuffer[i].x = (int)(LAND_BASE_POS_X * mMapScale + (posX * LAND_ADD_X_X * mMapScale + posY * LAND_ADD_Y_X * mMapScale));
            mFacilityPosListBuffer[i].y = (int)(LAND_BASE_POS_Y * mMapScale + (posX * LAND_ADD_X_Y * mMapScale + posY * LAND_ADD_Y_Y * mMapScale));
            mFlashUI.SetPos(mFacilityListBuffer[i], mFacilityPosListBuffer[i].x - (int)this.mBgScrollPos.x, mFacilityPosListBuffer[i].y - (int)this.mBgScrollPos.y);
            // Draw priority grows by 1 per y tile and by 8 per x tile; anchor (3,2) gives 4 + 1 +
            // 16 = 21.
            mFlashUI.SetPri(mFacilityListBuffer[i], (short)(4 + (posY - 1) + (posX - 1) * 8));
            mFlashUI.SetPri(mFacilityNameListBuffer[i], 80);
            // The name label gets the facility's name image for its type and rank.
            mFlashUI.ReplaceImageTex(mFacilityNameListBuffer[i], 1641, FacilityAnm.GetNameUv(facility.Type, facility.Rank));
            // The label is attached to the facility animation at a direction-specific dummy image,
            // so it moves with the facility.
            if (facility.Direction == eDirection.DIRECTION_LEFT)
            {
                mFlashUI.ReplaceImageAnime(mFacilityListBuffer[i], FacilityAnm.GetNameDummyL(facility.Type, facility.Rank), mFacilityNameListBuffer[i]);
            }
            else
            {
                mFlashUI.ReplaceImageAnime(mFacilityListBuffer[i], FacilityAnm.GetNameDummyR(facility.Type, facility.Rank), mFacilityNameListBuffer[i]);
            }
            // Starts the label on frame 0; UpdateFacilityName picks the frame each later Update.
            mFlashUI.PlayAnimeOnce(mFacilityNameListBuffer[i], (short)0);
        }

        // FacilityListにあったOBJを破棄する
        for (int i = 0; i < this.mFacilityList.Length; ++i)
        {
            if (this.mFacilityList[i] != 0)
            {
                mFlashUI.ClearData(this.mFacilityList[i]);
                this.mFacilityList[i] = 0;
                mFlashUI.ClearData(this.mFacilityNameList[i]);
                this.mFacilityNameList[i] = 0;
            }
        }

        // Bufferを本来のリストに入れる
        for (int i = 0; i < this.mFacilityList.Length; ++i)
        {
            this.mFacilityList[i] = this.mFacilityListBuffer[i];
            this.mFacilityNameList[i] = this.mFacilityNameListBuffer[i];
            this.mFacilityPosList[i].x = this.mFacilityPosListBuffer[i].x;
            this.mFacilityPosList[i].y = this.mFacilityPosListBuffer[i].y;
            this.mFacilityTypeList[i] = this.mFacilityTypeListBuffer[i];
            this.mFacilityRankList[i] = this.mFacilityRankListBuffer[i];
        }
    }

    /// <summary>
    /// 施設アニメ更新
    /// </summary>
    private void UpdateFacilityAnime()
    {
        // Reads the slot arrays by facility index, which only lines up after InitFacilityAnime has
        // run for the current facility list.
        for (int i = 0; i < ComStronghold.FacilityCount; i++)
        {
            int anmId = mFacilityList[i];
            eFacilityType type = mFacilityTypeList[i];
            int rank = mFacilityRankList[i];
            // 施設アニメ
            if (ComStronghold.FacilityList[i].Level > 0)
            {
                if (ComStronghold.FacilityList[i].Direction == eDirection.DIRECTION_LEFT)
                {
                    mFlashUI.PlayAnimeLoop2(anmId, FacilityAnm.GetAnmStL(type, rank), FacilityAnm.GetAnmEdL(type, rank));
                }
                else
                {
                    mFlashUI.PlayAnimeLoop2(anmId, FacilityAnm.GetAnmStR(type, rank), FacilityAnm.GetAnmEdR(type, rank));
                }
            }
            else // 施設待機モーション
            {
                if (ComStronghold.FacilityList[i].Direction == eDirection.DIRECTION_LEFT)
                {
                    mFlashUI.PlayAnimeOnce(anmId, FacilityAnm.GetAnmWaitL(type, rank));
                }
                else
                {
                    mFlashUI.PlayAnimeOnce(anmId, FacilityAnm.GetAnmWaitR(type, rank));
                }
            }
        }
    }

    /// <summary>
    /// 施設名更新
    /// </summary>
    private void UpdateFacilityName()
    {
        // 施設選択処理
        this.mSelectFacility = null;

        for (int i = 0; i < ComStronghold.FacilityCount; i++)
        {
            FacilityBase facility = ComStronghold.FacilityList[i];
            // 施設パラメータ		
            ParamFacility parameterFacility = FacilityData.GetParamFacility(facility.Type);
            // Hidden facilities are skipped, and their labels keep whatever state they had.
            if (parameterFacility.mSize.x == 0) // 不可視の施設はスルー
            {
                continue;
            }


            // 施設レベル
            if (facility.Level < 10)
            {
                mFlashUI.ReplaceImageTex(mFacilityNameList[i], mFacilityLevelUv[0], -1);
                mFlashUI.ReplaceImageTex(mFacilityNameList[i], mFacilityLevelUv[1], -1);
                mFlashUI.ReplaceImageTex(mFacilityNameList[i], mFacilityLevelUv[2], mFacilityLevelUv[facility.Level]);
            }
            else
            {
                mFlashUI.ReplaceImageTex(mFacilityNameList[i], mFacilityLevelUv[0], mFacilityLevelUv[facility.Level / 10]);
                mFlashUI.ReplaceImageTex(mFacilityNameList[i], mFacilityLevelUv[1], mFacilityLevelUv[facility.Level % 10]);
                mFlashUI.ReplaceImageTex(mFacilityNameList[i], mFacilityLevelUv[2], -1);
            }
            // Shown here before the branches below; only the normal, unselected state may hide it
            // again.
            mFlashUI.SetDrawFlag(mFacilityNameList[i], true);
            Point sizeData = parameterFacility.GetDirectionSize(facility.Direction);
            // Facilities under construction use label frame 3 when selected and loop frames 4 to 5
            // otherwise, and they stay visible whatever the facility-name option says.
            if (ComStronghold.IsUnderConstruction(facility.Id))
            {
                if (this.IsSelectEnable)
                {
                    // X座標の範囲
                    if (facility.Pos.x <= mSelectLandPos.x - 1 && 
                        mSelectLandPos.x - 1 <= facility.Pos.x + (sizeData.x - 1))
                    {
                        // Y座標の範囲
                        if (facility.Pos.y <= mSelectLandPos.y - 1 && 
                            mSelectLandPos.y - 1 <= facility.Pos.y + (sizeData.y - 1))
                        {
                            // Selecting a facility also publishes it through SelectFacility.
                            mFlashUI.PlayAnimeOnce(mFacilityNameList[i], (short)3, (short)3);
                            this.mSelectFacility = facility;
                        }
                        // 土地の範囲に入っていない
                        else
                        {
                            // 建設中
                            mFlashUI.PlayAnimeLoop2(mFacilityNameList[i], 4, 5);
                        }
                    }
                    // 土地の範囲に入っていない
                    else
                    {
                        // 建設中
                        mFlashUI.PlayAnimeLoop2(mFacilityNameList[i], 4, 5);
                    }
                }
                // 土地の範囲に入っていない
                else
                {
                    // 建設中
                    mFlashUI.PlayAnimeLoop2(mFacilityNameList[i], 4, 5);
                }
            }
            else
            {
                // Finished facilities use frame 1 when selected and frame 0 otherwise; in the
                // unselected case the label is hidden when the facility-name option is off.
                if (this.IsSelectEnable)
                {
                    // X座標の範囲
                    if (facility.Pos.x <= mSelectLandPos.x - 1 && 
                        mSelectLandPos.x - 1 <= facility.Pos.x + (sizeData.x - 1))
                    {
                        // Y座標の範囲
                        if (facility.Pos.y <= mSelectLandPos.y - 1 && 
                            mSelectLandPos.y - 1 <= facility.Pos.y + (sizeData.y - 1))
                        {
                            // 土地選択
                            mFlashUI.PlayAnimeOnce(mFacilityNameList[i], (short)1, (short)1);
                            this.mSelectFacility = facility;
                        }
                        // 土地の範囲に入っていない
                        else
                        {
                            // 通常時
                            mFlashUI.PlayAnimeOnce(mFacilityNameList[i], (short)0);
                            if (!ComOption.GetFaciNameOn())
                            {
                                mFlashUI.SetDrawFlag(mFacilityNameList[i], false);
                            }
                        }
                    }
                    // 土地の範囲に入っていない
                    else
                    {
                        // 通常時
                        mFlashUI.PlayAnimeOnce(mFacilityNameList[i], (short)0);
                        if (!ComOption.GetFaciNameOn())
                        {
                            mFlashUI.SetDrawFlag(mFacilityNameList[i], false);
                        }
                    }
                }
                // 土地の範囲に入っていない
                else
                {
                    // 通常時
                    mFlashUI.PlayAnimeOnce(mFacilityNameList[i], (short)0);
                    if (!ComOption.GetFaciNameOn())
                    {
                        mFlashUI.SetDrawFlag(mFacilityNameList[i], false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 施設拡大値反映
    /// </summary>
    private void UpdateFacilityScale()
    {
        // 施設の拡大反映
        for (int i = 0; i < ComStronghold.FacilityCount; ++i)
        {
            // Runs every Update, so scale follows mMapScale even for objects that UpdateScale did
            // not move.
            mFlashUI.SetScale(mFacilityList[i], mMapScale, mMapScale);
        }
        // 土地の拡大反映
        mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_BG], mMapScale, mMapScale);
        // Called even before the arena exists, with whatever handle the slot holds.
        mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_ARENA], mMapScale, mMapScale);
    }

	/// <summary>
	/// 土地エリアのアニメ表示
	/// </summary>
	public void SelectLandArea(Point pos, Point size)
	{
        // The highlight pool has only SELECT_LIST_MAX entries, so larger footprints are logged and
        // not drawn.
        if (size.x * size.y > SELECT_LIST_MAX)
        {
            ComDebugLog.LogError("FACILITY_SIZE_OVER!");
            return;
        }

        // Callers hide unused highlights first; this only turns on entries 0 to width times height
        // minus 1.
        short selectIndex = 0;
        // Starts true and turns false when any tile in the footprint cannot be built on; read
        // through GetSelectLandAbleConstruction.
        this.mSelectLandAbleConstruction = true;

        for (int y = 0; y < size.y; y++)
        {
            for (int x = 0; x < size.x; x++)
            {
                mFlashUI.SetDrawFlag(mSelectList[selectIndex], true);
                mFlashUI.SetScale(mSelectList[selectIndex], mMapScale, mMapScale);

                // pos is 1-based like mSelectLandPos, so tile (pos.x + x, pos.y + y) uses the same
                // tile-to-screen formula as the single cursor.
                int posx = (int)(LAND_BASE_POS_X * mMapScale + LAND_ADD_X_X * mMapScale * (pos.x + x) + LAND_ADD_Y_X * mMapScale * (pos.y + y) - mBgScrollPos.x);
                int posy = (int)(LAND_BASE_POS_Y * mMapScale + LAND_ADD_X_Y * mMapScale * (pos.x + x) + LAND_ADD_Y_Y * mMapScale * (pos.y + y) - mBgScrollPos.y);
                mFlashUI.SetPos(mSelectList[selectIndex], posx, posy);
                // AbleConstructionLand takes 0-based tile coordinates, which explains the -1.
                if (ComStronghold.AbleConstructionLand(pos.x + x - 1, pos.y + y - 1))
                {
                    // Frame 1 marks a buildable tile and frame 0 a blocked one.
                    mFlashUI.PlayAnimeOnce(mSelectList[selectIndex], (short)1);
                }
                else
                {
                    // 建設不能土地
                    mFlashUI.PlayAnimeOnce(mSelectList[selectIndex], (short)0);
                    this.mSelectLandAbleConstruction = false;
                }

                selectIndex++;
            }
        }
	}

    public void ClearSelectLandAreaFacility()
    {
        // Only frees the preview when one exists, so calling this twice is harmless.
        if (mSelectFacilityType != eFacilityType.FACILITY_INVALID)
        {
            mFlashUI.ClearData(mAnmList[(int)eAnm.ANM_SELECT_FACILITY]);
            mSelectFacilityType = eFacilityType.FACILITY_INVALID;
        }
    }

    /// <summary>
    /// 土地エリアの施設アニメ再生
    /// </summary>
    public void SelectLandAreaFacility(Point pos, Point size, eFacilityType type, int rank)
    {
        // The preview animation is rebuilt only when the type changes; with the same type, only
        // the position, scale and frame below are updated.
        if (mSelectFacilityType != type)
        {
            if (mSelectFacilityType != eFacilityType.FACILITY_INVALID)
            {
                mFlashUI.ClearData(mAnmList[(int)eAnm.ANM_SELECT_FACILITY]);
            }
            mSelectFacilityType = type;
            mAnmList[(int)eAnm.ANM_SELECT_FACILITY] = FacilityAnm.SetData(type, rank);
            // 施設名非表示
            mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], FacilityAnm.GetNameDummyL(type, rank));
            mFlashUI.ReplaceImageHide(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], FacilityAnm.GetNameDummyR(type, rank));
            // Priority 82 is above the name labels (80).
            mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], 82);
        }
        // 半透明
        mFlashUI.SetAlpha(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], 0.5f);
        // Anchored at the far corner pos + size - 1 in 1-based tiles, matching how placed
        // facilities are anchored at 0-based Pos + size.
        int posx = (int)(LAND_BASE_POS_X * mMapScale + LAND_ADD_X_X * mMapScale * (pos.x + size.x - 1) + LAND_ADD_Y_X * mMapScale * (pos.y + size.y - 1) - mBgScrollPos.x);
        int posy = (int)(LAND_BASE_POS_Y * mMapScale + LAND_ADD_X_Y * mMapScale * (pos.x + size.x - 1) + LAND_ADD_Y_Y * mMapScale * (pos.y + size.y - 1) - mBgScrollPos.y);
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], posx, posy);
        mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], mMapScale, mMapScale);
        // The facing follows the footprint shape: at least as deep in y as wide in x uses the left
        // wait frame, otherwise the right one.
        if (size.y >= size.x)
        {
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], FacilityAnm.GetAnmWaitL(type, rank));
        }
        else
        {
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], FacilityAnm.GetAnmWaitR(type, rank));
        }
    }

    /// <summary>
    /// 可建設フラグの取得
    /// </summary>
    public bool GetSelectLandAbleConstruction()
    {
        // Value from the most recent SelectLandArea call.
        return this.mSelectLandAbleConstruction;
    }

    /// <summary>
    /// 座標取得
    /// </summary>
    public Vector2 GetLandPos(int x, int y)
    {
        // Grid to screen: applies the scale and subtracts the scroll; tile (0,0) at scale 1 and
        // zero scroll gives (417, 49).
        return new Vector2(LAND_BASE_POS_X * mMapScale + LAND_ADD_X_X * mMapScale * x + LAND_ADD_Y_X * mMapScale * y - mBgScrollPos.x,
                           LAND_BASE_POS_Y * mMapScale + LAND_ADD_X_Y * mMapScale * x + LAND_ADD_Y_Y * mMapScale * y - mBgScrollPos.y);
    }
    /// <summary>
    /// Float overload for positions between tile corners, with the same formula.
    /// </summary>
    public Vector2 GetLandPos(float x, float y)
    {
        return new Vector2(LAND_BASE_POS_X * mMapScale + LAND_ADD_X_X * mMapScale * x + LAND_ADD_Y_X * mMapScale * y - mBgScrollPos.x,
                           LAND_BASE_POS_Y * mMapScale + LAND_ADD_X_Y * mMapScale * x + LAND_ADD_Y_Y * mMapScale * y - mBgScrollPos.y);
    }

    /// <summary>
    /// 施設表示フラグセット
    /// </summary>
    public void SetDrawFlag(bool isVisible)
    {
        // Hides or shows the background, the arena, its label and every placed facility with its
        // label; highlights and the placement preview are not touched.
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_BG], isVisible);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA], isVisible);
        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA_NAME], isVisible);
        for (int i = 0; i < mFacilityList.Length; i++)
        {
            // Empty slots are skipped; the name handle is assumed valid whenever the animation
            // handle is.
            if (mFacilityList[i] != 0)
            {
                mFlashUI.SetDrawFlag(mFacilityList[i], isVisible);
                mFlashUI.SetDrawFlag(mFacilityNameList[i], isVisible);
            }
        }
    }

    /// <summary>
    /// Hides every highlight without changing mSelectLandPos.
    /// </summary>
    public void InitSelectAreaDrawFlag()
    {
        for (int i = 0; i < mSelectList.Length; i++)
        {
            mFlashUI.SetDrawFlag(mSelectList[i], false);
        }
    }

    /// <summary>
    /// 施設のアセットバンドルのロード状態を返す
    /// </summary>
    public bool FacilityAssetBundleLoad()
    {
        // Each call requests the pack for every facility and does not stop at the first one still
        // loading, so all requests are issued on every poll.
        bool isLoaded = true;
        for (int i = 0; i < ComStronghold.FacilityCount; i++)
        {
            int packId = FacilityAnm.GetPackId(ComStronghold.FacilityList[i].Type, ComStronghold.FacilityList[i].Rank);
            // Pack id 0 means there is nothing to load.
            if (packId != 0)
            {
                // A result other than 1 counts as not finished.
                if (ComAssetBundle.ComAssetBundleContReadReq(sprite_data.SpriteList[packId]) != 1)
                {
                    // 未完了
                    isLoaded = false;
                }
            }
        }

        // Facilities held in the container also need their packs, with the rank derived from each
        // stored level.
        FacilityContainer facilityContainer = ComStronghold.GetFacility(eFacilityType.FACILITY_CONTAINER) as FacilityContainer;
        if (facilityContainer != null && facilityContainer.StorageList != null)
        {
            for (int i = 0; i < facilityContainer.StorageList.Length; i++)
            {
                int packId = FacilityAnm.GetPackId((eFacilityType)facilityContainer.StorageList[i].type, FacilityData.GetRank(facilityContainer.StorageList[i].level));
                if (packId != 0)
                {
                    if (ComAssetBundle.ComAssetBundleContReadReq(sprite_data.SpriteList[packId]) != 1)
                    {
                        // 未完了
                        isLoaded = false;
                    }
                }
            }
        }

        // True only when every requested pack reported 1.
        return isLoaded;
    }

    /// <summary>
    /// 闘技場施設の初期化
    /// </summary>
    public void InitArenaFacilityAnim()
    {
        // 闘技場未解禁
        if (!Common.GetProgOpenNo(Common.PROG_OPEN_ARENA))
        {
            // No arena object is created until it is unlocked; the slot stays 0.
            return;
        }

        // 二重生成防止
        if (mAnmList[(int)eAnm.ANM_ARENA] > 0)
        {
            // A handle above 0 means it already exists, so repeated calls are safe.
            return;
        }

        // Everything below positions the new arena object from mMapScale and the current scroll.
        mAnmList[(int)eAnm.ANM_ARENA] = mFlashUI.SetData(4, arena_anm_data.AnmList, 22, true);

        // 位置を指定
        this.mArenaPos = new Point((int)(LAND_BASE_POS_X * mMapScale + (ARENA_POS_X * LAND_ADD_X_X * mMapScale + ARENA_POS_Y * LAND_ADD_Y_X * mMapScale)),
                                (int)(LAND_BASE_POS_Y * mMapScale + (ARENA_POS_X * LAND_ADD_X_Y * mMapScale + ARENA_POS_Y * LAND_ADD_Y_Y * mMapScale)));
        // mArenaPos keeps the unscrolled world position so that UpdateScrollArena only needs to
        // subtract the scroll.
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_ARENA], this.mArenaPos.x - (int)this.mBgScrollPos.x, this.mArenaPos.y - (int)this.mBgScrollPos.y);

        // dummyを最背面に入れる
        mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_ARENA], (short)4);

        // アニメ開始
        mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_ARENA], 4, 5);

        // 名称
        this.InitArenaFacilityName();
    }

    /// <summary>
    /// 闘技場の仮施設名初期化
    /// </summary>
    public void InitArenaFacilityName()
    {
        // Uses the same label animation as facility names, with priority 80 like them.
        mAnmList[(int)eAnm.ANM_ARENA_NAME] = mFlashUI.SetData(72, camp_facility_anm_data.AnmList, 90, true);
        mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_ARENA_NAME], (short)80);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ARENA_NAME], 1641, 1674);
        // All three level digit slots and one further image are hidden, so the label shows only
        // the name.
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ARENA_NAME], this.mFacilityLevelUv[0], -1);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ARENA_NAME], this.mFacilityLevelUv[1], -1);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ARENA_NAME], this.mFacilityLevelUv[2], -1);
        mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ARENA_NAME], 1645, -1);

        // 施設のダミーの上に乗せる
        mFlashUI.ReplaceImageAnime(mAnmList[(int)eAnm.ANM_ARENA], 208, this.mAnmList[(int)eAnm.ANM_ARENA_NAME]);

        // With the arena's new flag set, the label loops frames 7 to 8; otherwise it sits on frame
        // 0.
        if (ComArena.ArenaFaciNewAnm)
        {
            mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_ARENA_NAME], 7, 8);
        }
        else
        {
            mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_ARENA_NAME], (short)0);
        }
        // Hidden when the facility-name option is off, like unselected facility labels.
        if (!ComOption.GetFaciNameOn())
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA_NAME], false);
        }
    }

    /// <summary>
    /// 闘技場一括HIT判定
    /// </summary>
    public bool UpdateArenaFacilityCheckHit(bool _enable)
    {
        // 闘技場未解禁
        if (!Common.GetProgOpenNo(Common.PROG_OPEN_ARENA))
        {
            // Nothing to hit before the arena is unlocked, and the handles are still 0.
            return false;
        }
        // The label is forced visible first; the idle branches below hide it again when the option
        // is off.
        mFlashUI.SetDrawFlag(this.mAnmList[(int)eAnm.ANM_ARENA_NAME], true);
        // Checks the pointer against the arena animation for image 210, which returns touch, range
        // or none.
        enHitState enHit = mFlashUI.CheckClickHitPos(this.mAnmList[(int)eAnm.ANM_ARENA], 210);
        if (_enable)
        {
            switch (enHit)
            {
                // A touch plays the OK sound and is the only case that returns true.
                case enHitState.eHIT_TOUCH:
                    ComStronghold.Sound.PlaySeOK();
                    return true;
                // Pointer over the arena: highlight frame 6 when the new flag is set, otherwise
                // frame 1.
                case enHitState.eHIT_RANGE:
                    if (ComArena.ArenaFaciNewAnm)
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_ARENA_NAME], (short)6);
                    }
                    else
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_ARENA_NAME], (short)1);
                    }
                    break;
                // Pointer away: back to the idle frames chosen as in InitArenaFacilityName.
                case enHitState.eHIT_NONE:
                    if (ComArena.ArenaFaciNewAnm)
                    {
                        mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_ARENA_NAME], 7, 8);
                    }
                    else
                    {
                        mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_ARENA_NAME], (short)0);
                    }
                    if (!ComOption.GetFaciNameOn())
                    {
                        mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA_NAME], false);
                    }
                    break;
            }
        }
        else
        {
            // When disabled, the label goes idle whatever the hit result was.
            if (ComArena.ArenaFaciNewAnm)
            {
                mFlashUI.PlayAnimeLoop2(mAnmList[(int)eAnm.ANM_ARENA_NAME], 7, 8);
            }
            else
            {
                mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_ARENA_NAME], (short)0);
            }
            if (!ComOption.GetFaciNameOn())
            {
                mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA_NAME], false);
            }
        }
        return false;
    }

    /// <summary>
    /// 拡大変化に応じて
    /// </summary>
    public void UpdateScaleArena(float newScale)
    {
        // 闘技場施設
        if (!Common.GetProgOpenNo(Common.PROG_OPEN_ARENA))
        {
            return;
        }
        // Same formula as InitArenaFacilityAnim, using the new scale because mMapScale is updated
        // only after UpdateScale's facility loop.
        this.mArenaPos.x = (int)(LAND_BASE_POS_X * newScale + (ARENA_POS_X * LAND_ADD_X_X * newScale + ARENA_POS_Y * LAND_ADD_Y_X * newScale));
        this.mArenaPos.y = (int)(LAND_BASE_POS_Y * newScale + (ARENA_POS_X * LAND_ADD_X_Y * newScale + ARENA_POS_Y * LAND_ADD_Y_Y * newScale));
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_ARENA], this.mArenaPos.x - (int)this.mBgScrollPos.x, this.mArenaPos.y - (int)this.mBgScrollPos.y);
    }

    /// <summary>
    /// スクロールに伴って施設名も動かす
    /// </summary>
    public void UpdateScrollArena()
    {
        // 闘技場施設
        if (!Common.GetProgOpenNo(Common.PROG_OPEN_ARENA))
        {
            return;
        }
        // World position is unchanged by scrolling; only the subtracted scroll offset moves.
        mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_ARENA], this.mArenaPos.x - (int)this.mBgScrollPos.x, this.mArenaPos.y - (int)this.mBgScrollPos.y);
    }

    /// <summary>
    /// Sets only the label's draw flag; its animation frame is left alone.
    /// </summary>
    public void SetArenaNameVisible(bool isVisible)
    {
        if (isVisible)
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA_NAME], true);
        }
        else
        {
            mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ARENA_NAME], false);
        }
    }
}
