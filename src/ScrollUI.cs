/*
 * Draws a vertical scroll list with a selection cursor, up/down arrows and a proportional scroll
 * box through FlashUI, and turns taps, drags, held arrows, track presses and the mouse wheel into
 * a first-visible index plus a cursor row. The constructor creates one FlashUI entry per eAnm
 * slot, stores the returned handles, picks per-type labels and view count, and places every part
 * as an offset from a base point via SetPos. Update must run every frame: it redraws the scroll
 * box from mContentsCount, mContentsViewCount and mScrollIndex, then routes input to the
 * ScrollUp/ScrollDown (frame-counted) or ScrollUpForce/ScrollDownForce (immediate) steppers, which
 * all share mScrollIndex. Callers set the content count, show the parts with OpenUI, and read
 * ScrollIndex and SelectIndex.
 */
using UnityEngine;

// スクロールUI
public class ScrollUI
{
	/// <summary>
	/// The numeric order of these values matters: it indexes mBaseLabel directly and
	/// mScrollBoxLabel with an offset of one.
	/// </summary>
	public enum eScrollType
	{
		SCROLL_AREA_5 = 0,
		SCROLL_AREA_6,
		SCROLL_AREA_3,
		SCROLL_AREA_3_LONG,
		SCROLL_AREA_ITEM_6,
		SCROLL_AREA_GARAGE_6,
		SCROLL_LOG,
		SCROLL_PROFILE,
		SCROLL_ONLY,
	};
	
	/// <summary>
	/// Slot order must match mAnm and mAnmList; ANM_NUM is the slot count used to size mAnmList and
	/// to loop over all parts.
	/// </summary>
	private enum eAnm
	{
		ANM_BASE = 0,
		ANM_SCROLL_BOX,
		ANM_ARROW_UP,
		ANM_ARROW_DOWN,
		ANM_SELECT,
		ANM_NUM
	};
	
	/// <summary>
	/// Values map in order to the label arrays read by SetArrowAnime: WAIT loops labels 0 to 1,
	/// SELECT uses 2 and INVISIBLE uses 3.
	/// </summary>
	private enum eArrowAnm
	{
		ARROW_WAIT = 0,
		ARROW_SELECT,
		ARROW_INVISIBLE,
	};
	
	// 各パーツ
	private FlashUI mFlashUI = null;
	/// <summary>
	/// Handles returned by FlashUI.SetData, one per eAnm slot; every later FlashUI call addresses a
	/// part through this array.
	/// </summary>
	private int[] mAnmList = null;
	
	/// <summary>
	/// Starts at 0 (SCROLL_AREA_5) until the constructor assigns the real type.
	/// </summary>
	private ScrollUI.eScrollType mScrollType = 0;
	
	// スクロールカウンタ
	private int mScrollCounter = 0;
	// 選択されているインデックス
	private int mSelectIndex = 0;
	// 表示位置インデックス
	private int mScrollIndex = 0;
	
	// ドラッグ中かの判定フラグ
	private bool mBaseDragFlag = false;
	/// <summary>
	/// Set when a press lands on the scroll box, so the next drag frames move mScrollIndex by box
	/// travel instead of by row height.
	/// </summary>
	private bool mScrollBoxDragFlag = false;
	/// <summary>
	/// Anchor Y of the current drag in flipped coordinates; ScrollDragForce moves it by one step
	/// each time it scrolls, so leftover movement carries over to the next frame.
	/// </summary>
	private float mDragDownY = 0.0f;
	
	/// <summary>
	/// Base label per scroll type, read as mBaseLabel[(int)mScrollType], so it needs one entry for
	/// each eScrollType value.
	/// </summary>
	private short[] mBaseLabel = {
		00,
		01,
		02,
		12,
		03,
		04,
		05,
		08,
		11,
	};
	
	/// <summary>
	/// Entry 0 is the start label and entry [(int)mScrollType + 1] is the end label for the scroll
	/// box, so it holds one more entry than there are scroll types.
	/// </summary>
	private short[] mScrollBoxLabel = {
		00,
		08,
		09,
		03,
		02,
		09,
		09,
		04,
		05,
		10,
	};
	
	/// <summary>
	/// FlashUI data id for each eAnm slot, passed to SetData in the constructor.
	/// </summary>
	private int[] mAnm = {
		00,
		08,
		07,
		06,
		09,
	};
	
	/// <summary>
	/// One hit id per visible list row, read as mScrollListHit[i] for row i; its length of 6 also
	/// sets the default view counts in the constructor.
	/// </summary>
	private int[] mScrollListHit = {
		3108,
		3109,
		3110,
		3111,
		3112,
		3113,
	};
	
	/// <summary>
	/// Indexed by eArrowAnm through SetArrowAnime; needs at least four entries.
	/// </summary>
	private short[] mUpArrowLabel = {
		00,
		01,
		02,
		03,
	};
	
	private short[] mDownArrowLabel = {
		00,
		01,
		02,
		03,
	};
	
	/// <summary>
	/// Number of indexes moved by each ScrollUpForce or ScrollDownForce call; the frame-counted
	/// ScrollUp and ScrollDown always move by 1.
	/// </summary>
	private int mScrollSpeedPer = 1;
	
	// 点数
	private int mContentsCount = 0;
	// 表示する項目数
	private int mContentsViewCount = 0;
	
	// 3-5アレア用のスクロールUI情報
	private const int SCROLL_FRAME = 6;
	private const int DRAG_SCROLL_THREASHOLD = 10;
	/// <summary>
	/// Layout values per type: the X/Y pairs are offsets added to the base position in SetPos,
	/// BOX_HEIGHT is the full track length of the scroll box and SELECT_ADD is the Y pitch between
	/// cursor rows.
	/// </summary>
	private const int SCROLL_AREA_5_BASE_X = 16;
	private const int SCROLL_AREA_5_BASE_Y = 88;
	private const int SCROLL_AREA_5_UP_ARROW_X = 100;
	private const int SCROLL_AREA_5_UP_ARROW_Y = -24;
	private const int SCROLL_AREA_5_DOWN_ARROW_X = 100;
	private const int SCROLL_AREA_5_DOWN_ARROW_Y = 356;
	private const int SCROLL_AREA_5_BOX_X = 254;
	private const int SCROLL_AREA_5_BOX_Y = 4;
	// w578
	private const int SCROLL_AREA_5_BOX_HEIGHT = 296;
	private const int SCROLL_AREA_5_SELECT_X = -8;
	private const int SCROLL_AREA_5_SELECT_Y = 3;
	//w116
	private const int SCROLL_AREA_5_SELECT_ADD = 58;
	
	// 3-6アレア用のスクロールUI情報
	private const int SCROLL_AREA_6_BASE_X = 16;
	private const int SCROLL_AREA_6_BASE_Y = 88;
	private const int SCROLL_AREA_6_UP_ARROW_X = 100;
	private const int SCROLL_AREA_6_UP_ARROW_Y = -24;
	private const int SCROLL_AREA_6_DOWN_ARROW_X = 100;
	private const int SCROLL_AREA_6_DOWN_ARROW_Y = 356;
	private const int SCROLL_AREA_6_BOX_X = 254;
	private const int SCROLL_AREA_6_BOX_Y = 4;
	// w708
	private const int SCROLL_AREA_6_BOX_HEIGHT = 354;
	private const int SCROLL_AREA_6_SELECT_X = -8;
	private const int SCROLL_AREA_6_SELECT_Y = 3;
	//w116
	private const int SCROLL_AREA_6_SELECT_ADD = 58;
	
	// 3-3アレア用のスクロールUI情報
	private const int SCROLL_AREA_3_BASE_X = 318;
	private const int SCROLL_AREA_3_BASE_Y = 221;
	private const int SCROLL_AREA_3_BOX_X = 252;
	private const int SCROLL_AREA_3_BOX_Y = 4;
	// w328
	private const int SCROLL_AREA_3_BOX_HEIGHT = 164;
	private const int SCROLL_AREA_3_SELECT_X = -8;
	private const int SCROLL_AREA_3_SELECT_Y = 2;
	//w107
	private const int SCROLL_AREA_3_SELECT_ADD = 53;
	
	// 3-3 アレア用のスクロールUI情報（縦長タイプ）
	private const int SCROLL_AREA_3_LONG_BASE_X = 28;
	private const int SCROLL_AREA_3_LONG_BASE_Y = 105;
	private const int SCROLL_AREA_3_LONG_UP_ARROW_X = 194;
	private const int SCROLL_AREA_3_LONG_UP_ARROW_Y = -27;
	private const int SCROLL_AREA_3_LONG_DOWN_ARROW_X = 194;
	private const int SCROLL_AREA_3_LONG_DOWN_ARROW_Y = 187;
	private const int SCROLL_AREA_3_LONG_BOX_X = 438;
	private const int SCROLL_AREA_3_LONG_BOX_Y = 4;
	// w632
	private const int SCROLL_AREA_3_LONG_SELECT_ADD = 58;
	//w352
	private const int SCROLL_AREA_3_LONG_BOX_HEIGHT = 180;
	
	// アイテム系用のスクロールUI情報
	private const int SCROLL_AREA_ITEM_6_BASE_X = 16;
	private const int SCROLL_AREA_ITEM_6_BASE_Y = 88;
	private const int SCROLL_AREA_ITEM_6_UP_ARROW_X = 154;
	private const int SCROLL_AREA_ITEM_6_UP_ARROW_Y = -24;
	private const int SCROLL_AREA_ITEM_6_DOWN_ARROW_X = 154;
	private const int SCROLL_AREA_ITEM_6_DOWN_ARROW_Y = 356;
	private const int SCROLL_AREA_ITEM_6_BOX_X = 338;
	private const int SCROLL_AREA_ITEM_6_BOX_Y = 4;
	private const int SCROLL_AREA_ITEM_6_BOX_HEIGHT = 354;
	private const int SCROLL_AREA_ITEM_6_SELECT_X = 4;
	private const int SCROLL_AREA_ITEM_6_SELECT_Y = 3;
	//w116
	private const int SCROLL_AREA_ITEM_6_SELECT_ADD = 58;
	
	//ガレージ用のスクロールUI情報
	private const int SCROLL_AREA_GARAGE_6_BASE_X = 16;
	private const int SCROLL_AREA_GARAGE_6_BASE_Y = 88;
	private const int SCROLL_AREA_GARAGE_6_UP_ARROW_X = 154;
	private const int SCROLL_AREA_GARAGE_6_UP_ARROW_Y = -24;
	private const int SCROLL_AREA_GARAGE_6_DOWN_ARROW_X = 154;
	private const int SCROLL_AREA_GARAGE_6_DOWN_ARROW_Y = 356;
	private const int SCROLL_AREA_GARAGE_6_BOX_X = 338;
	private const int SCROLL_AREA_GARAGE_6_BOX_Y = 4;
	private const int SCROLL_AREA_GARAGE_6_BOX_HEIGHT = 354;
	private const int SCROLL_AREA_GARAGE_6_SELECT_X = 4;
	private const int SCROLL_AREA_GARAGE_6_SELECT_Y = 3;
	//w116
	private const int SCROLL_AREA_GARAGE_6_SELECT_ADD = 58;
	
	// ログ用スクロールUI情報
	private const int SCROLL_LOG_BASE_X = 16;
	private const int SCROLL_LOG_BASE_Y = 88;
	private const int SCROLL_LOG_UP_ARROW_X = 100;
	private const int SCROLL_LOG_UP_ARROW_Y = -24;
	private const int SCROLL_LOG_DOWN_ARROW_X = 100;
	private const int SCROLL_LOG_DOWN_ARROW_Y = 356;
	private const int SCROLL_LOG_BOX_X = 484;
	private const int SCROLL_LOG_BOX_Y = 4;
	private const int SCROLL_LOG_BOX_HEIGHT = 268;
	private const int SCROLL_LOG_SELECT_X = -8;
	private const int SCROLL_LOG_SELECT_Y = 3;
	//w58
	private const int SCROLL_LOG_SELECT_ADD = 58;
	
	// プロフィールスクロールUI情報
	private const int SCROLL_PROFILE_BASE_X = 453;
	private const int SCROLL_PROFILE_BASE_Y = 137;
	private const int SCROLL_PROFILE_BOX_X = 307;
	private const int SCROLL_PROFILE_BOX_Y = 4;
	private const int SCROLL_PROFILE_BOX_HEIGHT = 232;
	private const int SCROLL_PROFILE_SELECT_ADD = 32;

	// スクロール単品用スクロールUI情報
	private const int SCROLL_ONLY_UP_ARROW_X = 0;
	private const int SCROLL_ONLY_UP_ARROW_Y = -24;
	private const int SCROLL_ONLY_DOWN_ARROW_X = 0;
	private const int SCROLL_ONLY_DOWN_ARROW_Y = 356;
	private const int SCROLL_ONLY_SELECT_ADD = 58;

	private const int SCROLL_ONLY_BOX_X = 4;
	private const int SCROLL_ONLY_BOX_Y = 4;

	private const int SCROLL_ONLY_BOX_HEIGHT = 376;
	
	// 位置情報番号
	private Vector2	  mBasePos;
	private Vector2	  mUpArrowPos;
	private Vector2	  mDownArrowPos;
	private Vector2	  mSelectBasePos;
	private Vector2	  mScrollBoxPos;
	// 選択位置の加算Y座標
	private float  mSelectAddY;
	// スクロールボックスの幅・高さ情報
	private float  mScrollBoxHeight;

	/// <summary>
	/// Builds the parts, then applies the type-specific view count, layout and labels; mScrollType
	/// must be assigned before the switch because SetPos branches on it.
	/// </summary>
	public ScrollUI( ScrollUI.eScrollType type )
	{
		// FlashUI is obtained from the shared accessor, so every part lives in that common
		// instance.
		mFlashUI = nsCommon.Common.RefFlashUI();
		
		// FlashUIのデータをセット
		mAnmList = new int[(int)eAnm.ANM_NUM];
		for( int i = 0; i < mAnmList.Length; ++i )
		{
			// Creates the part from its data id in mAnm and keeps the handle; stopping it right
			// away keeps it still until a label is chosen below.
			mAnmList[i] = mFlashUI.SetData( mAnm[i], nsCOMMON_SCRL.common_scrl_anm_data.AnmList, 151, false );
			mFlashUI.StopAnime( mAnmList[i] );
		}
		
		// 位置の初期化
		mScrollIndex = 0;
		mSelectIndex = 0;
		// 項目数の初期化
		mContentsCount = 0;
		
		// Default step of one index per forced scroll; SetScrollSpeedPer can change it later.
		mScrollSpeedPer	= 1;
		
		// スクロールタイプ
		mScrollType = type;
		
		// ドットパターンはここで選択しておく
		mFlashUI.PlayAnimeOnce( mAnmList[ (int)eAnm.ANM_SELECT ], 0 );
		
		// Each case sets how many rows show at once, where the group sits, the cursor row pitch
		// and the full scroll box length.
		switch( type )
		{
			case eScrollType.SCROLL_AREA_5:
				// Six row hit ids minus one gives 5 visible rows, so only the first five hit ids
				// are tested for this type.
				mContentsViewCount = mScrollListHit.Length - 1;
				SetPos( SCROLL_AREA_5_BASE_X, SCROLL_AREA_5_BASE_Y );
				mSelectAddY		= SCROLL_AREA_5_SELECT_ADD;
				mScrollBoxHeight= SCROLL_AREA_5_BOX_HEIGHT;
				break;
			case eScrollType.SCROLL_AREA_6:
				mContentsViewCount = mScrollListHit.Length;
				SetPos( SCROLL_AREA_6_BASE_X, SCROLL_AREA_6_BASE_Y );
				mSelectAddY		= SCROLL_AREA_6_SELECT_ADD;
				mScrollBoxHeight= SCROLL_AREA_6_BOX_HEIGHT;
				break;
			case eScrollType.SCROLL_AREA_3_LONG:
				// 6 − 3 = 3 visible rows, shared with SCROLL_AREA_3 below; this type also switches
				// the cursor pattern to another label.
				mContentsViewCount = mScrollListHit.Length - 3;
				SetPos( SCROLL_AREA_3_LONG_BASE_X, SCROLL_AREA_3_LONG_BASE_Y );
				mSelectAddY		= SCROLL_AREA_3_LONG_SELECT_ADD;
				mScrollBoxHeight= SCROLL_AREA_3_LONG_BOX_HEIGHT;
				
				mFlashUI.PlayAnimeOnce( mAnmList[ (int)eAnm.ANM_SELECT ], 4 );
				break;
			case eScrollType.SCROLL_AREA_3:
				mContentsViewCount = mScrollListHit.Length - 3;
				SetPos( SCROLL_AREA_3_BASE_X, SCROLL_AREA_3_BASE_Y );
				mSelectAddY		= SCROLL_AREA_3_SELECT_ADD;
				mScrollBoxHeight= SCROLL_AREA_3_BOX_HEIGHT;
				break;
			case eScrollType.SCROLL_AREA_ITEM_6:
				mContentsViewCount = mScrollListHit.Length;
				SetPos( SCROLL_AREA_ITEM_6_BASE_X, SCROLL_AREA_ITEM_6_BASE_Y );
				mSelectAddY		= SCROLL_AREA_ITEM_6_SELECT_ADD;
				mScrollBoxHeight= SCROLL_AREA_ITEM_6_BOX_HEIGHT;
				
				mFlashUI.PlayAnimeOnce( mAnmList[ (int)eAnm.ANM_SELECT ], 2 );
				break;
				//ガレージ
			case eScrollType.SCROLL_AREA_GARAGE_6:
				mContentsViewCount = mScrollListHit.Length;
				SetPos( SCROLL_AREA_GARAGE_6_BASE_X, SCROLL_AREA_GARAGE_6_BASE_Y );
				mSelectAddY		= SCROLL_AREA_GARAGE_6_SELECT_ADD;
				mScrollBoxHeight= SCROLL_AREA_GARAGE_6_BOX_HEIGHT;
				
				mFlashUI.PlayAnimeOnce( mAnmList[ (int)eAnm.ANM_SELECT ], 2 );
				break;
			case eScrollType.SCROLL_LOG:
				// Types with a single view unit scroll one content step at a time, so the index
				// ranges from 0 to mContentsCount − 1.
				mContentsViewCount = 1;
				SetPos( SCROLL_LOG_BASE_X, SCROLL_LOG_BASE_Y );
				mSelectAddY		= SCROLL_LOG_SELECT_ADD;
				mScrollBoxHeight= SCROLL_LOG_BOX_HEIGHT;
				break;
			case eScrollType.SCROLL_PROFILE:
				mContentsViewCount = 1;
				SetPos( SCROLL_PROFILE_BASE_X, SCROLL_PROFILE_BASE_Y );
				mSelectAddY		= SCROLL_PROFILE_SELECT_ADD;
				mScrollBoxHeight= SCROLL_PROFILE_BOX_HEIGHT;
				break;
			case eScrollType.SCROLL_ONLY:
				mContentsViewCount = 1;
				// Placed at the origin; SetPos is public, so the group can be moved afterwards.
				SetPos( 0, 0 );
				mSelectAddY		= SCROLL_ONLY_SELECT_ADD;
				mScrollBoxHeight= SCROLL_ONLY_BOX_HEIGHT;
				break;
		}
		// スクロールUIの背景ラベルを変更
		mFlashUI.PlayAnimeOnce( mAnmList[ (int)eAnm.ANM_BASE ], mBaseLabel[ (int)mScrollType ] );
		
		// Pushes the positions that SetPos computed inside the switch to every part.
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_BASE ], mBasePos.x, mBasePos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_ARROW_UP ], mUpArrowPos.x, mUpArrowPos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_ARROW_DOWN ], mDownArrowPos.x, mDownArrowPos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SCROLL_BOX ], mScrollBoxPos.x, mScrollBoxPos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SELECT ], mSelectBasePos.x, mSelectBasePos.y );
	}
	
	// 現在のスクロールの実際の値
	public int	ScrollIndex {
		get { return( mScrollIndex ); }
	}
	// 現在選ばれているインデックス（ScrollIndex＋選択カーソル位置）
	public int	SelectIndex {
		// Absolute content index of the cursor: first visible index plus the cursor row, e.g.
		// scroll 4 and cursor row 2 give 6.
		get { return( mScrollIndex + mSelectIndex ); }
	}
	
	// ---------------------------------------
	// 座標変更
	// ---------------------------------------
	public void SetPos( float x, float y )
	{
		// Every other part is stored as an offset from this base, so moving the base moves the
		// whole group; types with no arrow or cursor offsets (SCROLL_AREA_3, SCROLL_PROFILE) keep
		// those positions unchanged.
		mBasePos = new Vector2( x, y );
		
		// Example for SCROLL_AREA_6 at (16, 88): down arrow at (116, 444), cursor origin at (8,
		// 91), scroll box at (270, 92).
		switch( mScrollType )
		{
			case eScrollType.SCROLL_AREA_5:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_AREA_5_UP_ARROW_X,   SCROLL_AREA_5_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_AREA_5_DOWN_ARROW_X, SCROLL_AREA_5_DOWN_ARROW_Y );
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_AREA_5_SELECT_X,     SCROLL_AREA_5_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_AREA_5_BOX_X,        SCROLL_AREA_5_BOX_Y );
				break;
			case eScrollType.SCROLL_AREA_6:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_AREA_6_UP_ARROW_X,   SCROLL_AREA_6_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_AREA_6_DOWN_ARROW_X, SCROLL_AREA_6_DOWN_ARROW_Y );
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_AREA_6_SELECT_X,     SCROLL_AREA_6_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_AREA_6_BOX_X,        SCROLL_AREA_6_BOX_Y );
				break;
			case eScrollType.SCROLL_AREA_3_LONG:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_AREA_3_LONG_UP_ARROW_X,   SCROLL_AREA_3_LONG_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_AREA_3_LONG_DOWN_ARROW_X, SCROLL_AREA_3_LONG_DOWN_ARROW_Y );
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_AREA_3_SELECT_X,     SCROLL_AREA_3_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_AREA_3_LONG_BOX_X,        SCROLL_AREA_3_LONG_BOX_Y );
				break;
			case eScrollType.SCROLL_AREA_3:
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_AREA_3_SELECT_X,     SCROLL_AREA_3_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_AREA_3_BOX_X,        SCROLL_AREA_3_BOX_Y );
				break;
			case eScrollType.SCROLL_AREA_ITEM_6:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_AREA_ITEM_6_UP_ARROW_X,   SCROLL_AREA_ITEM_6_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_AREA_ITEM_6_DOWN_ARROW_X, SCROLL_AREA_ITEM_6_DOWN_ARROW_Y );
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_AREA_ITEM_6_SELECT_X,     SCROLL_AREA_ITEM_6_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_AREA_ITEM_6_BOX_X,        SCROLL_AREA_ITEM_6_BOX_Y );
				break;
			case eScrollType.SCROLL_AREA_GARAGE_6:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_AREA_GARAGE_6_UP_ARROW_X,   SCROLL_AREA_GARAGE_6_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_AREA_GARAGE_6_DOWN_ARROW_X, SCROLL_AREA_GARAGE_6_DOWN_ARROW_Y );
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_AREA_GARAGE_6_SELECT_X,     SCROLL_AREA_GARAGE_6_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_AREA_GARAGE_6_BOX_X,        SCROLL_AREA_GARAGE_6_BOX_Y );
				break;
			case eScrollType.SCROLL_LOG:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_LOG_UP_ARROW_X,   SCROLL_LOG_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_LOG_DOWN_ARROW_X, SCROLL_LOG_DOWN_ARROW_Y );
				mSelectBasePos	= mBasePos + new Vector2( SCROLL_LOG_SELECT_X,     SCROLL_LOG_SELECT_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_LOG_BOX_X,        SCROLL_LOG_BOX_Y );
				break;
			case eScrollType.SCROLL_PROFILE:		
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_PROFILE_BOX_X,        SCROLL_PROFILE_BOX_Y );
				break;
			case eScrollType.SCROLL_ONLY:
				mUpArrowPos		= mBasePos + new Vector2( SCROLL_ONLY_UP_ARROW_X,   SCROLL_ONLY_UP_ARROW_Y );
				mDownArrowPos	= mBasePos + new Vector2( SCROLL_ONLY_DOWN_ARROW_X, SCROLL_ONLY_DOWN_ARROW_Y );
				mScrollBoxPos	= mBasePos + new Vector2( SCROLL_ONLY_BOX_X,        SCROLL_ONLY_BOX_Y );
				break;
		}
		
		// Positions are applied at once, so calling SetPos after construction moves the visible
		// parts immediately.
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_BASE ], mBasePos.x, mBasePos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_ARROW_UP ], mUpArrowPos.x, mUpArrowPos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_ARROW_DOWN ], mDownArrowPos.x, mDownArrowPos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SCROLL_BOX ], mScrollBoxPos.x, mScrollBoxPos.y );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SELECT ], mSelectBasePos.x, mSelectBasePos.y );
	}
	
	public void Start() {
	}
	
	/// <summary>
	/// Releases every FlashUI entry created in the constructor.
	/// </summary>
	public void Destroy() {
		for( int i = 0; i < mAnmList.Length; ++i ) {
			mFlashUI.ClearData( mAnmList[i] );
	   	}
	}
	
	/// <summary>
	/// Per-frame driver: lays out the scroll box, handles press/drag, track presses, arrows and the
	/// mouse wheel in that order, each possibly changing mScrollIndex.
	/// </summary>
	public void Update() {
		TouchInput touchInput = nsCommon.Common.GetTouchInput();
		Vector2 pos = touchInput.GetPosition();
		// Flips the touch Y against ScreenHeight so it can be compared with scrollBoxY and drag
		// anchors in the same direction as the layout values.
		pos.y = nsCommon.Common.ScreenHeight - pos.y;
		
		// With no content both arrows are hidden; the arrow block further down may set them again
		// this frame.
		if( mContentsCount == 0 ) {
			SetArrowAnime( eAnm.ANM_ARROW_UP, eArrowAnm.ARROW_INVISIBLE );
			SetArrowAnime( eAnm.ANM_ARROW_DOWN, eArrowAnm.ARROW_INVISIBLE );
		}
		
		// スクロールボックスの表示長さ
		float scrollBoxScale 	= 1.0f;
		float scrollBoxHeight 	= mScrollBoxHeight;
		float scrollBoxY 		= mScrollBoxPos.y;
		
		// The box shrinks only when content exceeds the view, which also keeps the divisor below
		// above zero.
		if( mContentsCount > mContentsViewCount ) {
			scrollBoxScale 	= (float)mContentsViewCount / (float)mContentsCount;
			scrollBoxHeight	= mScrollBoxHeight * scrollBoxScale;
			// Example: box height 354, view 6, content 12 gives scale 0.5, drawn height 177; at
			// index 3 of max 6 the box moves down 354 × 0.5 × 3 / 6 = 88.5, and at index 6 its
			// bottom meets the track end.
			scrollBoxY		= mScrollBoxPos.y + mScrollBoxHeight * ( ( 1.0f - scrollBoxScale ) * mScrollIndex / ( mContentsCount - mContentsViewCount ) );
		}
		// Passes the scale together with the start label and this type's end label, then the
		// computed Y, so the box's length and position follow the content.
		mFlashUI.PlayPerFrameFromLabel( mAnmList[ (int)eAnm.ANM_SCROLL_BOX ], mScrollBoxLabel[0], mScrollBoxLabel[ (int)mScrollType + 1 ], scrollBoxScale );
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SCROLL_BOX ], (int)mScrollBoxPos.x, (int)scrollBoxY );
		
		// タッチが離された
		if( touchInput.GetDrag() == 0 ) {
			// With no drag active, both drag modes are cleared and a new one can only start from a
			// press detected in this frame.
			mBaseDragFlag = false;
			mScrollBoxDragFlag = false;
			switch( mScrollType ) {
				case eScrollType.SCROLL_AREA_5:
				case eScrollType.SCROLL_AREA_6:
				case eScrollType.SCROLL_AREA_3:
				case eScrollType.SCROLL_AREA_3_LONG:
				case eScrollType.SCROLL_AREA_ITEM_6:
				case eScrollType.SCROLL_AREA_GARAGE_6:
					// Tests only rows that fall inside the visible window, using each row's hit
					// id.
					for( int i = 0; i < mContentsViewCount; ++i ) {
						// Rows past the end of the content are skipped, so a short list cannot
						// select an empty row.
						if( mScrollIndex + i >= mContentsCount ) {
							continue;
						}
						
						// TOUCH with a tap moves the cursor; RANGE starts a list drag instead.
						enHitState hitAction = mFlashUI.CheckClickHitPos( mAnmList[ (int)eAnm.ANM_BASE ], mScrollListHit[i] );
						
						// The cursor Y is the row index times the pitch, e.g. row 2 with pitch 58
						// sits 116 below the cursor origin.
						if( ( hitAction == enHitState.eHIT_TOUCH )  && ( touchInput.GetTap() > 0 ) ) {
							mSelectIndex = i;
							mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SELECT ], (int)mSelectBasePos.x, (int)( mSelectBasePos.y + i * mSelectAddY ) );
						}
						else if( hitAction == enHitState.eHIT_RANGE ) {
							// Records the press point as the drag anchor for ScrollDragForce.
							mBaseDragFlag = true;
							mDragDownY = pos.y;
						}
					}
					break;
				case eScrollType.SCROLL_LOG:
					// Single-view types have no row hit ids; a press in their area starts a list
					// drag.
					if( mFlashUI.CheckClickHitPos2( mAnmList[ (int)eAnm.ANM_BASE ], 3117 ) == enHitState.eHIT_TOUCH ) {
						mBaseDragFlag = true;
						mDragDownY = pos.y;
					}
					break;
				case eScrollType.SCROLL_PROFILE:
					if( mFlashUI.CheckClickHitPos2( mAnmList[ (int)eAnm.ANM_BASE ], 3117 ) == enHitState.eHIT_TOUCH ) {
						mBaseDragFlag = true;
						mDragDownY = pos.y;
					}
					break;
				case eScrollType.SCROLL_ONLY:
					if( mFlashUI.CheckClickHitPos2( mAnmList[ (int)eAnm.ANM_BASE ], 3114 ) == enHitState.eHIT_TOUCH ) {
						mBaseDragFlag = true;
						mDragDownY = pos.y;
					}
					break;
				
			}
			
			// The scroll box is only tested when the list did not already claim the press, so one
			// press starts at most one drag mode.
			if( mBaseDragFlag == false ) {
				if( mFlashUI.CheckClickHitPos2( mAnmList[ (int)eAnm.ANM_SCROLL_BOX ], 3118 ) == enHitState.eHIT_TOUCH ) {
					mScrollBoxDragFlag = true;
					mDragDownY = pos.y;
				}
			}
		}
		else {
			// List drag moves one step per row pitch; reverse mode makes the content follow the
			// finger.
			if( mBaseDragFlag ) {
				ScrollDragForce( mSelectAddY, true );
			}
			else if( mScrollBoxDragFlag && ( mContentsCount > mContentsViewCount ) ) {
				// Pixels of box travel per index: the unused track length spread over the scroll
				// range, e.g. (354 − 177) / 6 = 29.5.
				float diff = ( mScrollBoxHeight - scrollBoxHeight ) / ( mContentsCount - mContentsViewCount );
				ScrollDragForce( diff, false );
			}
		}
		
		// スクロールボックスの領域を押されたら、スクロールさせる
		if( ( mBaseDragFlag == false ) && ( mScrollBoxDragFlag == false ) && ( mFlashUI.CheckClickHitPos2( mAnmList[ (int)eAnm.ANM_BASE ], 3114 ) == enHitState.eHIT_TOUCH ) ) {
			// A press on the track above the box pages up and below it pages down, using the
			// frame-counted steppers so a held press repeats at a controlled rate.
			if( pos.y < scrollBoxY ) {
				ScrollUp();
			}
			else if( scrollBoxY + mScrollBoxHeight * scrollBoxScale < pos.y ) {
				ScrollDown();
			}
		}
		
		// When content equals the view count this takes the else branch, where index 0 equals the
		// maximum index 0, so both arrows still end up hidden.
		if( mContentsCount < mContentsViewCount ) {
			SetArrowAnime( eAnm.ANM_ARROW_UP, eArrowAnm.ARROW_INVISIBLE );
			SetArrowAnime( eAnm.ANM_ARROW_DOWN, eArrowAnm.ARROW_INVISIBLE );
		}
		else {
			enHitState hitUp = mFlashUI.CheckClickHitPos( mAnmList[ (int)eAnm.ANM_ARROW_UP ], 3115 );
			enHitState hitDown = mFlashUI.CheckClickHitPos( mAnmList[ (int)eAnm.ANM_ARROW_DOWN ], 3116 );
			
			// Up is hidden at the top; otherwise hovering selects it and holding the touch steps
			// up through the counter.
			if( mScrollIndex == 0 ) {
				SetArrowAnime( eAnm.ANM_ARROW_UP, eArrowAnm.ARROW_INVISIBLE );
			}
			else if( hitUp == enHitState.eHIT_RANGE ) {
				SetArrowAnime( eAnm.ANM_ARROW_UP, eArrowAnm.ARROW_SELECT );
				// Called every frame while held, so ScrollUp's counter decides when the index
				// actually moves.
				if( touchInput.GetTouch() > 0 ) {
					ScrollUp();
				}
			}
			else {
				SetArrowAnime( eAnm.ANM_ARROW_UP, eArrowAnm.ARROW_WAIT );
			}
			
			// Down is hidden when the index is at its maximum, mContentsCount −
			// mContentsViewCount.
			if( mScrollIndex == mContentsCount - mContentsViewCount ) {
				SetArrowAnime( eAnm.ANM_ARROW_DOWN, eArrowAnm.ARROW_INVISIBLE );
			}
			else if( hitDown == enHitState.eHIT_RANGE ) {
				SetArrowAnime( eAnm.ANM_ARROW_DOWN, eArrowAnm.ARROW_SELECT );
				if( touchInput.GetTouch() > 0 ) {
					ScrollDown();
				}
			}
			else {
				SetArrowAnime( eAnm.ANM_ARROW_DOWN, eArrowAnm.ARROW_WAIT );
			}
		}
		
		// マウススクロールの処理
		float scr = Input.GetAxis( "Mouse ScrollWheel" );
		// The wheel only scrolls when the pointer is over this control's area, so several
		// instances on one screen don't all react.
		if( scr != 0.0f ) {
			bool scrollFlag = false;
			switch( mScrollType ) {
				case eScrollType.SCROLL_AREA_5:
				case eScrollType.SCROLL_AREA_6:
				case eScrollType.SCROLL_AREA_3:
				case eScrollType.SCROLL_AREA_3_LONG:
				case eScrollType.SCROLL_AREA_ITEM_6:
				case eScrollType.SCROLL_AREA_GARAGE_6:
					// List types accept the wheel only while the pointer is inside one of the
					// visible row hit areas.
					for( int i = 0; i < mContentsViewCount; ++i ) {
						if( mFlashUI.CheckClickHitPos( mAnmList[ (int)eAnm.ANM_BASE ], mScrollListHit[i] ) == enHitState.eHIT_RANGE ) {
							scrollFlag = true;
							break;
						}
					}
					break;
				case eScrollType.SCROLL_ONLY:
					// The standalone bar takes the wheel regardless of pointer position.
					scrollFlag = true;
					break;
				default:
					if( ( mFlashUI.CheckClickHitPos( mAnmList[ (int)eAnm.ANM_BASE ], 3114 ) == enHitState.eHIT_RANGE ) || ( mFlashUI.CheckClickHitPos( mAnmList[ (int)eAnm.ANM_BASE ], 3117 ) == enHitState.eHIT_RANGE ) ) {
						scrollFlag = true;
					}
					break;
			}
			
			if( scrollFlag ) {
				// A positive wheel axis scrolls up and a negative one scrolls down, each by
				// mScrollSpeedPer.
				if( scr > 0.0f ) {
					ScrollUpForce();
				}
				else if( scr < 0.0f ) {
					ScrollDownForce();
				}
			}
		}
	}
	
	// スクロールドラッグ処理
	private void ScrollDragForce( float scrollDiv, bool isReverse )
	{
		// Reads the touch again with the same Y flip as Update so it matches mDragDownY.
		float	touchY = nsCommon.Common.ScreenHeight - nsCommon.Common.GetTouchInput().GetPosition().y;
		// Positive when the finger is now below the anchor.
		float	diffY = touchY - mDragDownY;	
		
		// 選択カーソルが動く速度を制限させる為に
		if( scrollDiv != 0 ) {
			// The non-zero check above prevents endless loops: with a step of 0 the anchor would
			// never move toward the finger.
			while( diffY < -scrollDiv ) {
				// Reverse is used for list drags, where an upward move shows later content; for
				// box drags an upward move shows earlier content.
				if( isReverse ) {
					ScrollDownForce() ;
				}
				else {
					ScrollUpForce();
				}
				// Moving the anchor by one step keeps the leftover distance, e.g. a 130 px move
				// with step 58 scrolls twice and leaves 14 px for the next frame.
				mDragDownY -= scrollDiv;
				diffY = touchY - mDragDownY;	
			}
			// Mirrors the loop above for downward finger movement.
			while( diffY > scrollDiv ) {
				if( isReverse ) {
					ScrollUpForce();
				}
				else {
					ScrollDownForce();
				}
				mDragDownY += scrollDiv;
				diffY = touchY - mDragDownY;	
			}
		}
	}
	
	// ---------------------------------------
	// スクロールを上に動かす関数
	// 6フレーム分（0.1秒）経ったら実際に動かす（リストのおかわり対応）
	// ---------------------------------------
	private void ScrollUp() {
		// The counter is shared with ScrollDown, so calls in the opposite direction offset each
		// other.
		mScrollCounter--;
		// Starting from 0, the seventh consecutive call takes the counter to −7 and moves one
		// index.
		if( mScrollCounter < -SCROLL_FRAME ) {
			// At the top the counter is not reset, so it keeps counting down while the index stays
			// at 0.
			if( mScrollIndex > 0 ) {
				mScrollIndex--;
				mScrollCounter = 0;
			}
		}
	}
	
	// ---------------------------------------
	// スクロールを下に動かす関数
	// 6フレーム分（0.1秒）経ったら実際に動かす（リストのおかわり対応）
	// ---------------------------------------
	private void ScrollDown() {
		// Same counter as ScrollUp, counted the other way.
		mScrollCounter++;
		if( mScrollCounter > SCROLL_FRAME ) {
			// Moves only while below the maximum index; at the end the counter keeps growing
			// without a move.
			if( mScrollIndex < mContentsCount - mContentsViewCount ) {
				mScrollIndex++;
				mScrollCounter = 0;
			}
		}
	}
	
	// -------------------------------------------------
	// Name : ScrollUpForce(MIN)
	// Desc : スクロールを強制で上に動かす関数
	// -------------------------------------------------
	private void ScrollUpForce() {
		
		// Steps up by the speed and clamps at 0, e.g. index 2 with speed 3 becomes 0.
		if( mScrollIndex > mScrollSpeedPer ) {
			mScrollIndex -= mScrollSpeedPer;
		}
		else{
			mScrollIndex = 0;
		}
		
	}
	
	// -------------------------------------------------
	// Name : ScrollDownForce
	// Desc : スクロールを下に動かす関数
	// -------------------------------------------------
	private void ScrollDownForce() {
		
		// Adds the speed first and clamps afterwards.
		mScrollIndex += mScrollSpeedPer;
		
		// Caps at the maximum index, e.g. 12 contents, 6 visible, speed 4 from index 5 gives 9,
		// clamped to 6.
		if( mScrollIndex >= mContentsCount - mContentsViewCount ) {
			mScrollIndex = mContentsCount - mContentsViewCount;
		}
		// Checked after the upper clamp because the maximum is negative when content is shorter
		// than the view, e.g. 3 contents and 6 visible give −3, which becomes 0.
		if( mScrollIndex < 0 ) {
			mScrollIndex = 0;
		}
		
	}
	
	
	// ---------------------------------------
	// 指定された矢印アニメに切り替える
	// ---------------------------------------
	private void SetArrowAnime( eAnm anm, eArrowAnm arrowAnm ) {
		// Up and down arrows read separate label arrays, so each can use its own labels.
		short[] arrowLabel;
		
		if( anm == eAnm.ANM_ARROW_UP ) {
			arrowLabel = mUpArrowLabel;
		}
		else {
			arrowLabel = mDownArrowLabel;
		}
		
		// WAIT loops between two labels; SELECT and INVISIBLE each play a single label once.
		switch( arrowAnm ) {
			case eArrowAnm.ARROW_WAIT:
				mFlashUI.PlayAnimeLoop2( mAnmList[ (int)anm ] , arrowLabel[0], arrowLabel[1] );
				break;
			case eArrowAnm.ARROW_SELECT:
				mFlashUI.PlayAnimeOnce2( mAnmList[ (int)anm ] , arrowLabel[2] );
				break;
			case eArrowAnm.ARROW_INVISIBLE:
				mFlashUI.PlayAnimeOnce2( mAnmList[ (int)anm ] , arrowLabel[3] );
				break;
			default:
				break;
		}
	}
	
	// ---------------------------------------
	// 開く時の処理
	// ---------------------------------------
	public void OpenUI() {
		// Turns every part on first, then the type checks below hide the parts that type doesn't
		// use.
		for( int i = 0; i < (int)eAnm.ANM_NUM; ++i ) {
			mFlashUI.SetDrawFlag( mAnmList[ i ] , true );
		}
		
		// Opening always returns to the top of the list with the cursor on the first row.
		mScrollIndex = 0;
		mSelectIndex = 0;
		
		// Log and standalone types hide arrows and cursor; Update still switches arrow animations,
		// but these draw flags keep them hidden.
		if( ( mScrollType == eScrollType.SCROLL_LOG ) || ( mScrollType == eScrollType.SCROLL_ONLY ) ) {
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_ARROW_UP ], false );
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_ARROW_DOWN ], false );
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_SELECT ], false );
		}
		else if( mScrollType == eScrollType.SCROLL_PROFILE ) {
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_ARROW_UP ], false );
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_ARROW_DOWN ], false );
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_SELECT ], false );
		}
		else if( mScrollType == eScrollType.SCROLL_AREA_3 ) {
			// SCROLL_AREA_3 keeps the cursor but hides the arrows; since mSelectIndex was just
			// reset, the cursor goes to row 0.
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_ARROW_UP ], false );
			mFlashUI.SetDrawFlag( mAnmList[ (int)eAnm.ANM_ARROW_DOWN ], false );
			mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SELECT ], (int)mSelectBasePos.x, (int)( mSelectBasePos.y + mSelectIndex * mSelectAddY ) );
		}
		else {
			mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SELECT ], (int)mSelectBasePos.x, (int)( mSelectBasePos.y + mSelectIndex * mSelectAddY ) );
		}
	}
	
	// ---------------------------------------
	// 閉じる時の処理
	// ---------------------------------------
	public void CloseUI() {
		// Hides every part; the handles stay allocated until Destroy.
		for( int i = 0; i < (int)eAnm.ANM_NUM; ++i ) {
			mFlashUI.SetDrawFlag( mAnmList[ i ] , false );
		}
	}
	
	// ---------------------------------------
	// 表示優先度の設定処理
	// ---------------------------------------
	public void SetPri( short pri ) {
		// Applies the same draw priority to all five parts so they stay layered together.
		for( int i = 0; i < (int)eAnm.ANM_NUM; ++i ) {
			mFlashUI.SetPri( mAnmList[ i ] , pri );
		}
	}

	// ---------------------------------------
	// コンテンツ数の設定処理
	// ---------------------------------------
	public void SetContentsCount( int num ) {
		// The scroll index isn't adjusted here; after a shrink it is only clamped on the next
		// ScrollDownForce.
		mContentsCount = num;
	}
	
	// ---------------------------------------
	// 表示する項目数の設定処理
	// ---------------------------------------
	public void SetContentsViewCount( int num ) {
		// Kept at least 1; this overrides the per-type count from the constructor, and list types
		// index mScrollListHit by row, so their count should not exceed its length.
		if( num < 1 ) {
			num = 1;
		}
		mContentsViewCount = num;
	}
	
	// ---------------------------------------
	// Name : SetScollIndex( num )
	// Desc : スクロールインデックスの設定処理
	// ---------------------------------------
	public void	SetScrollIndex( int num ){
		// Stored as given with no clamping to 0 through mContentsCount − mContentsViewCount.
		mScrollIndex = num;
	}
	
	// スクロールリストの選択インデックスをリセットする
	public void		InitSelectIndex() {
		// Puts the cursor back on row 0 without touching the scroll index.
		mSelectIndex = 0;
		mFlashUI.SetPos( mAnmList[ (int)eAnm.ANM_SELECT ], (int)mSelectBasePos.x, (int)( mSelectBasePos.y ) );
	}
    
	// ---------------------------------------
	// 現在のスクロール位置を割合で設定する
	// 0.0f 最小位置 1.0f 最大位置
	// ---------------------------------------
	public void SetScrollIndexPer( float per ) {
		// Maps 0.0–1.0 onto the scroll range and truncates, e.g. 12 contents, 6 visible and 0.5
		// give index 3.
		mScrollIndex = (int)( ( mContentsCount - mContentsViewCount ) * per );
	}
	
	// ---------------------------------------
	// 現在のスクロール位置の割合を取得する
	// 0.0f 最小位置 1.0f 最大位置
	// ---------------------------------------
	public float GetScrollIndexPer() {
		// Inverse of SetScrollIndexPer; when content equals the view count the divisor is 0, and
		// float division then yields NaN or infinity instead of throwing.
		return( (float)mScrollIndex / (float)( mContentsCount - mContentsViewCount ) );
	}
	
	// -------------------------------------------------
	// Name : SetScrollSpeedPer
	// Desc : スクロール速度の設定処理
	// -------------------------------------------------
	public void SetScrollSpeedPer(int	per){
		// Sets the step used by wheel and drag scrolling through the Force methods.
		mScrollSpeedPer = per;
	}
}
