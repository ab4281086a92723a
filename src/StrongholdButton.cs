/// <summary>
/// Runs up to 25 clickable buttons drawn through FlashUI, each keyed by an animation id and a hit
/// id and kept in parallel arrays indexed by slot. Callers register buttons with AddButton or
/// AddButtonIndex, then call Update once per frame. Update polls hit state, lets only the first
/// enabled slot that reports a hit keep it, and reacts to changes since the last frame: out
/// animations and callbacks on touch, in animations on entering range. Per-slot enable flags and a
/// global flag gate those reactions, and Init clears every slot and restarts a short period in
/// which input is ignored.
/// </summary>
public class StrongholdButton
{
	// ------------------------------------------------
	public delegate void ButtonDelegate();
	public delegate void ButtonIndexDelegate( int index );
	private const int BUTTON_MAX = 25;
	private const int INDEX_INVALID = -1;	// 無効値
	private const int INPUT_INVALID_FRAME = 3;	// 入力無効フレーム数
	private const int EMPTY_BUTTON_ID = -1;	// 空ボタンID

	private FlashUI mFlashUI;
	/// <summary>
	/// A slot is free while this holds EMPTY_BUTTON_ID; lookups match it together with
	/// mButtonHitId.
	/// </summary>
	private int[] mButtonAnmId;
	private int[] mButtonHitId;
	private enHitState[] mHitState;
	private enHitState[] mOldHitState;
	/// <summary>
	/// The in and out label arrays hold start and end labels that are passed as pairs to
	/// PlayAnimeOnce2.
	/// </summary>
	private short[] mInSLabel;
	private short[] mInELabel;
	private short[] mOutSLabel;
	private short[] mOutELabel;
	private ButtonDelegate[] mButtonFunc;
	private ButtonIndexDelegate[] mButtonIndexFunc;
	/// <summary>
	/// INDEX_INVALID means a touch calls mButtonFunc; any other value is passed to
	/// mButtonIndexFunc.
	/// </summary>
	private int[] mButtonIndex;
	private bool[] mButtonEnable;
	private bool mButtonEnableAll;
	/// <summary>
	/// Update counts this down and returns early while it is above zero, so the first three Update
	/// calls after construction or Init do nothing.
	/// </summary>
	private int mInputInvalidFrame;

	public StrongholdButton()
	{
		mFlashUI = nsCommon.Common.RefFlashUI();
		mButtonAnmId = new int[ BUTTON_MAX ];
		mButtonHitId = new int[ BUTTON_MAX ];
		mButtonFunc = new ButtonDelegate[ BUTTON_MAX ];
		mButtonIndexFunc = new ButtonIndexDelegate[ BUTTON_MAX ];
		mHitState = new enHitState[ BUTTON_MAX ];
		mOldHitState = new enHitState[ BUTTON_MAX ];
		mInSLabel = new short[ BUTTON_MAX ];
		mInELabel = new short[ BUTTON_MAX ];
		mOutSLabel = new short[ BUTTON_MAX ];
		mOutELabel = new short[ BUTTON_MAX ];
		mButtonIndex = new int[ BUTTON_MAX ];
		mButtonEnable = new bool[ BUTTON_MAX ];
		Init();
	}

	//------------------------------------------------
	//! 初期化処理.
	//------------------------------------------------

	public void Init()
	{
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			mButtonAnmId[ i ] = EMPTY_BUTTON_ID;
			mButtonHitId[ i ] = 0;
			mButtonFunc[ i ] = null;
			mButtonIndexFunc[ i ] = null;
			mHitState[ i ] = enHitState.eHIT_NONE;
			mOldHitState[ i ] = enHitState.eHIT_NONE;
			mInSLabel[ i ] = 0;
			mInELabel[ i ] = 0;
			mOutSLabel[ i ] = 0;
			mOutELabel[ i ] = 0;
			mButtonIndex[ i ] = INDEX_INVALID;
			mButtonEnable[ i ] = true;
		}
		mButtonEnableAll = true;
		mInputInvalidFrame = INPUT_INVALID_FRAME;
	}

	//------------------------------------------------
	//! ヒット情報の初期化.
	//------------------------------------------------

	public void HitInit()
	{
		// Resetting both arrays means the next Update compares against eHIT_NONE, so a button that
		// is already hovered counts as a change and plays its in animation again.
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			mHitState[ i ] = enHitState.eHIT_NONE;
			mOldHitState[ i ] = enHitState.eHIT_NONE;
		}
	}

	public void AddButton( int anmId, int rcHitId, ButtonDelegate func,
			short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		AddButtonParam( anmId, rcHitId, func, null, INDEX_INVALID,
				inSLabel, inELabel, outSLabel, outELabel );
	}



	public void AddButtonIndex( int anmId, int rcHitId, ButtonIndexDelegate func, int buttonIndex,
			short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		AddButtonParam( anmId, rcHitId, null, func, buttonIndex,
				inSLabel, inELabel, outSLabel, outELabel );
	}

	//------------------------------------------------
	// Add処理共通
	//------------------------------------------------
	private void AddButtonParam( int anmId, int rcHitId, ButtonDelegate func, ButtonIndexDelegate indexFunc, int buttonIndex,
			short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		// BUTTON_MAX works as the "no slot found" marker for both searches.
		int tmpIndex = BUTTON_MAX;

		// 既に登録済みの場合は、それを上書き
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			// Adding the same anmId and hit id again overwrites that slot's callbacks and labels
			// instead of taking a second slot.
			if (( mButtonAnmId[ i ] == anmId ) && ( mButtonHitId[ i ] == rcHitId )) {
				tmpIndex = i;
				break;
			}
		}
		if ( tmpIndex == BUTTON_MAX ) {
			// 空いているボタン情報に追加
			for ( int i = 0; i < BUTTON_MAX; ++i ) {
				if ( mButtonAnmId[ i ] == EMPTY_BUTTON_ID ) {
					tmpIndex = i;
					break;
				}
			}
		}

		// 追加出来る場所がなかった場合は、エラー出力
		if (( tmpIndex >= BUTTON_MAX ) || ( func == null && (indexFunc == null || buttonIndex == INDEX_INVALID) )) {
			// Reached when all 25 slots are in use, or when there is no plain callback and the
			// index callback is null or given INDEX_INVALID; nothing is stored in that case.
			nsCommon.ComDebugLog.LogError( "button add error." );
			return;
		}

		// ボタン情報のセット
		mButtonAnmId[ tmpIndex ] = anmId;
		mButtonHitId[ tmpIndex ] = rcHitId;
		mButtonFunc[ tmpIndex ] = func;
		mButtonIndexFunc[ tmpIndex ] = indexFunc;
		mButtonIndex[ tmpIndex ] = buttonIndex;
		mInSLabel[ tmpIndex ] = inSLabel;
		mInELabel[ tmpIndex ] = inELabel;
		mOutSLabel[ tmpIndex ] = outSLabel;
		mOutELabel[ tmpIndex ] = outELabel;
			
		mButtonEnable[ tmpIndex ] = true;
		// Playing from the out end label to itself leaves a new button resting on its idle frame.
		mFlashUI.PlayAnimeOnce2( mButtonAnmId[ tmpIndex ], mOutELabel[ tmpIndex ], mOutELabel[ tmpIndex ] );
	}

	public void RemoveButton( int anmId )
	{
		// Frees every slot with this anmId, whatever its hit id; the other arrays keep their
		// values until the slot is reused, and AddButtonParam sets the enable flag back to true.
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == anmId ) {
				mButtonAnmId[ i ] = EMPTY_BUTTON_ID;	// 空きにする
			}
		}
	}

	public void Update()
	{
		if ( mInputInvalidFrame > 0 ) {
			--mInputInvalidFrame;
			return;
		}
		
		// Once a slot reports a hit, every later slot is forced to eHIT_NONE, so where buttons
		// overlap the lowest slot index wins.
		bool tmpIsHitNext = false;
		// ひとつのボタンに対してしかヒット判定をさせない処理
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == EMPTY_BUTTON_ID ) {
				continue;
			}
			// A disabled slot skips this update, so its previous and current states stay frozen
			// and the next loop sees no change for it.
			if ( mButtonEnable[ i ] == false ) {
				continue;
			}
			
			mOldHitState[ i ] = mHitState[ i ];
			
			if ( tmpIsHitNext ) {
				mHitState[ i ] = enHitState.eHIT_NONE;
				continue;
			}
			
			mHitState[ i ] = mFlashUI.CheckClickHitPos( mButtonAnmId[ i ], mButtonHitId[ i ] );
			if ( mHitState[ i ] != enHitState.eHIT_NONE ) {
				tmpIsHitNext = true;
			}
		}

		// ボタン処理
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == EMPTY_BUTTON_ID ) {
				continue;
			}
			// Only a change of state triggers anything, so holding over a button acts once per
			// transition and not every frame.
			if ( mOldHitState[ i ] == mHitState[ i ] ) {
				continue;
			}
			if (( mButtonEnable[ i ] == false ) || ( mButtonEnableAll == false )) {
				continue;
			}
			
			if ( mHitState[ i ] == enHitState.eHIT_TOUCH ) {
				mFlashUI.PlayAnimeOnce2( mButtonAnmId[ i ], mOutSLabel[ i ], mOutELabel[ i ] );
				if ( mButtonIndex[ i ] == INDEX_INVALID ) {
					mButtonFunc[ i ].Invoke();
				} else {
					mButtonIndexFunc[ i ].Invoke( mButtonIndex[ i ] );
				}
				// This ends only this loop: later slots that changed this frame, for example one
				// that left range, do not get their out animation this frame.
				break;
			} else {
				// Every other change, including one to eHIT_RANGE, plays the out animation; for
				// eHIT_RANGE the loop below then starts the in animation.
				mFlashUI.PlayAnimeOnce2( mButtonAnmId[ i ], mOutSLabel[ i ], mOutELabel[ i ] );
			}
		}
		// in処理
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == EMPTY_BUTTON_ID ) {
				continue;
			}
			if ( mOldHitState[ i ] == mHitState[ i ] ) {
				continue;
			}
			if (( mButtonEnable[ i ] == false ) || ( mButtonEnableAll == false )) {
				continue;
			}
			
			if ( mHitState[ i ] == enHitState.eHIT_RANGE ) {
				mFlashUI.PlayAnimeOnce2( mButtonAnmId[ i ], mInSLabel[ i ], mInELabel[ i ] );
			}
		}
	}

	public void SetButtonEnable( int anmId, int rcHitId, bool isEnable )
	{
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if (( mButtonAnmId[ i ] == anmId ) && ( mButtonHitId[ i ] == rcHitId )) {
				mButtonEnable[ i ] = isEnable;
				break;
			}
		}
	}

	public void SetButtonEnable( int anmId, bool isEnable )
	{
		// Unlike the overload above, which stops at the first matching anmId and hit id pair, this
		// sets every slot that has the anmId.
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == anmId ) {
				mButtonEnable[ i ] = isEnable;
			}
		}
	}

	public void SetButtonEnableAll( bool isEnable )
	{
		mButtonEnableAll = isEnable;
		// For both true and false, every registered and individually enabled button snaps to its
		// out end frame; hit states are not reset.
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == EMPTY_BUTTON_ID ) {
				continue;
			}
			if ( mButtonEnable[ i ] == false ) {
				continue;
			}
			mFlashUI.PlayAnimeOnce2( mButtonAnmId[ i ], mOutELabel[ i ], mOutELabel[ i ] );
		}		
	}

	//------------------------------------------------
	//! ボタン有効フラグを取得する.
	//! @param	trueなら有効
	//------------------------------------------------
	public bool GetButtonEnableAll()
	{
		return mButtonEnableAll;
	}
	
	
	
	public bool IsTouchButton()
	{
		// Disabled slots keep their last hit state, so they can still make this return true.
		for ( int i = 0; i < BUTTON_MAX; ++i ) {
			if ( mButtonAnmId[ i ] == EMPTY_BUTTON_ID ) {
				continue;
			}
			if (( mHitState[ i ] == enHitState.eHIT_RANGE ) || ( mHitState[ i ] == enHitState.eHIT_TOUCH )) {
				return true;
			}
		}
		
		return false;
	}
	
}
