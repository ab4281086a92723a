/// <summary>
/// Builds a gauge from two FlashUI animations, a gauge with six time counters and a recovery
/// button, and drives it for subclasses. The constructor registers the animations and counters,
/// then hides everything through CloseUI. OpenUI shows them and registers the button, and CloseUI
/// hides them again and drops the dialog delegates. Update flips between the NORMAL and EFFECT
/// pages on a gauge tap, while subclasses push in values through the protected setters. The
/// recovery button moves mSequence to SEQUENCE_DIALOG, and CloseDialog moves it back to
/// SEQUENCE_WAIT.
/// </summary>
public abstract class StrongholdGageBase
{
	public delegate void DialogDelegate();
	
	/// <summary>
	/// These values index mAnimeList; ANM_NUM is the count and sizes the array, so new entries go
	/// before it.
	/// </summary>
	private enum eAnime
	{
		ANM_GAGE,
		ANM_BUTTON,

		ANM_NUM,
	};


	/// <summary>
	/// These values index mScoreList. The first three counters are the recovery countdown and the
	/// next three are the effect countdown; SCR_NUM sizes the array.
	/// </summary>
	private enum eScore
	{
		SCR_HOUR,
		SCR_MIN,
		SCR_SEC,
		SCR_EFFECT_HOUR_DAY,
		SCR_EFFECT_MIN,
		SCR_EFFECT_SEC,

		SCR_NUM,
	};

	
	/// <summary>
	/// This is the button's offset from the gauge's position, applied in SetPos.
	/// </summary>
	private const int BUTTON_X = 120;
	private const int BUTTON_Y = 4;

	
	private FlashUI mFlashUI;

	/// <summary>
	/// Holds the handles that FlashUI.SetData returns, and every later FlashUI call on an animation
	/// goes through these handles.
	/// </summary>
	private int[] mAnimeList;
	/// <summary>
	/// Holds the handles that FlashUI.SetScoreData returns; all six counters are attached to the
	/// gauge animation.
	/// </summary>
	private int[] mScoreList;
	
	/// <summary>
	/// True while the gauge accepts taps; Update ignores taps while it is false.
	/// </summary>
	private bool mIsEnable;
	
	protected eSequence mSequence;
	/// <summary>
	/// The current page: NORMAL shows the recovery counters and EFFECT shows the effect counters.
	/// </summary>
	protected ePage mPage;
	/// <summary>
	/// The last value given to SetEffectTime. Any value above zero switches both digit lookups to
	/// their alternate image sets.
	/// </summary>
	protected int mEffectTime;

	protected DialogDelegate mOpenFunc;
	protected DialogDelegate mCloseFunc;

	protected enum eSequence
	{
		SEQUENCE_WAIT,
		SEQUENCE_DIALOG,
	}
	
	
	protected enum ePage
	{
		NORMAL,
		EFFECT,

		/// <summary>
		/// This is an alias with the same value as NORMAL, so comparisons against it match NORMAL.
		/// </summary>
		PAGE_INFO = NORMAL,
	}
	

	public StrongholdGageBase()
	{
		mFlashUI = nsCommon.Common.RefFlashUI();

		mAnimeList = new int[(int)eAnime.ANM_NUM];
		mAnimeList[(int)eAnime.ANM_GAGE] = mFlashUI.SetData( (int)nsCAMP_STATUS.camp_status_anm.FILE_ID, nsCAMP_STATUS.camp_status_anm_data.AnmList, (int)nsCAMP_STATUS.camp_status_anm.ANM_IMG );
		mAnimeList[(int)eAnime.ANM_BUTTON] = mFlashUI.SetData( (int)nsCAMP_MENU.camp_menu_anm.FILE_ID, nsCAMP_MENU.camp_menu_anm_data.AnmList, (int)nsCAMP_MENU.camp_menu_anm.ANM_BTN_STACK_RECOVERY );

		// Both animations and all counters start at priority 81. SetPri later changes only the two
		// animations, so the counters keep 81.
		short pri = 81;
		mFlashUI.SetPri( mAnimeList[(int)eAnime.ANM_GAGE], (short)pri );
		mFlashUI.SetPri( mAnimeList[(int)eAnime.ANM_BUTTON], (short)pri );

		mScoreList = new int[(int)eScore.SCR_NUM];
		mScoreList[(int)eScore.SCR_HOUR] = mFlashUI.SetScoreData( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_TXT_FUEL_C_HOUR, 0 );
		mScoreList[(int)eScore.SCR_MIN] = mFlashUI.SetScoreData( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_TXT_FUEL_C_MIN, 0 );
		mScoreList[(int)eScore.SCR_SEC] = mFlashUI.SetScoreData( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_ANC_FUEL_C_SEC, 0 );
		mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY] = mFlashUI.SetScoreData( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_TXT_FUEL_C_EFHOUR_ED, 0 );
		mScoreList[(int)eScore.SCR_EFFECT_MIN] = mFlashUI.SetScoreData( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_TXT_FUEL_C_EFMIN, 0 );
		mScoreList[(int)eScore.SCR_EFFECT_SEC] = mFlashUI.SetScoreData( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_TXT_FUEL_C_EFSEC, 0 );

		// Sets a spacing of 9 for the recovery counters and 8 for the effect counters.
		mFlashUI.SetScoreSpaceSize( mScoreList[(int)eScore.SCR_HOUR], 9 );
		mFlashUI.SetScoreSpaceSize( mScoreList[(int)eScore.SCR_MIN], 9 );
		mFlashUI.SetScoreSpaceSize( mScoreList[(int)eScore.SCR_SEC], 9 );
		mFlashUI.SetScoreSpaceSize( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], 8 );
		mFlashUI.SetScoreSpaceSize( mScoreList[(int)eScore.SCR_EFFECT_MIN], 8 );
		mFlashUI.SetScoreSpaceSize( mScoreList[(int)eScore.SCR_EFFECT_SEC], 8 );

		mFlashUI.SetScorePri( mScoreList[(int)eScore.SCR_HOUR], pri );
		mFlashUI.SetScorePri( mScoreList[(int)eScore.SCR_MIN], pri );
		mFlashUI.SetScorePri( mScoreList[(int)eScore.SCR_SEC], pri );
		mFlashUI.SetScorePri( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], pri );
		mFlashUI.SetScorePri( mScoreList[(int)eScore.SCR_EFFECT_MIN], pri );
		mFlashUI.SetScorePri( mScoreList[(int)eScore.SCR_EFFECT_SEC], pri );

		mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_HOUR], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_MIN], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_SEC], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_MIN], 2 );
		mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_SEC], 2 );

		// Even at the start, the effect counters are hidden, to match mPage being NORMAL.
		mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], false );
		mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_MIN], false );
		mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_SEC], false );
		
		mSequence = eSequence.SEQUENCE_WAIT;
		mPage = ePage.NORMAL;

		// The gauge starts hidden and disabled, so OpenUI must be called before it appears or
		// reacts.
		CloseUI();
	}
	

	public virtual void Update()
	{
		// A tap counts only when this gauge is enabled, the shared button manager has all buttons
		// enabled, and the gauge's hit area reports a touch.
		if( mIsEnable == true
		 && nsStronghold.ComStronghold.Button.GetButtonEnableAll() == true
		 && mFlashUI.CheckClickHitPos( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.HIT_TP_GAGE ) == enHitState.eHIT_TOUCH )
		{
			nsStronghold.ComStronghold.Sound.PlaySeButton();
			
			if( mPage == ePage.NORMAL )
			{
				mPage = ePage.EFFECT;
				
				// Only the hour/day effect counter is turned on here. The minute and second
				// counters are shown or hidden by SetEffectTime, depending on whether the time is
				// under a day.
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], true );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_HOUR], false );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_MIN], false );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_SEC], false );
			}
			else
			{
				mPage = ePage.NORMAL;
				
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], false );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_MIN], false );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_SEC], false );

				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_HOUR], true );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_MIN], true );
				mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_SEC], true );
			}
		}
	}


	/// <summary>
	/// Releases every animation and counter handle. The object should not be used after this, since
	/// the handles in the arrays stay in place.
	/// </summary>
	public void Destroy()
	{
		for( int i = 0; i < mAnimeList.Length; i++ )
		{
			mFlashUI.ClearData( mAnimeList[i] );
		}
		
		for( int i = 0; i < mScoreList.Length; i++ )
		{
			mFlashUI.ClearScoreData( mScoreList[i] );
		}
	}
	
	
	/// <summary>
	/// This turns the recovery button and the gauge's tap handling on or off together, without
	/// changing what is drawn.
	/// </summary>
	public void SetEnable( bool isEnable )
	{
		nsStronghold.ComStronghold.Button.SetButtonEnable( mAnimeList[(int)eAnime.ANM_BUTTON], (int)nsCAMP_MENU.camp_menu_anm.HIT_BTN_STACK_RECOVERY, isEnable );
		mIsEnable = isEnable;
	}
	

	public virtual void OpenUI()
	{
		//シーズンオフ中は開かない
		if( nsCommon.ComUser.ComUserGetSeasonOffFlg() == true )
		{
			return;
		}

		// Shows everything, then hides the counter group that the current page does not use. The
		// page therefore survives a close and reopen.
		for( int i = 0; i < (int)eAnime.ANM_NUM; i++ )
		{
			mFlashUI.SetDrawFlag( mAnimeList[i], true );
		}
		for( int i = 0; i < (int)eScore.SCR_NUM; i++ )
		{
			mFlashUI.SetScoreDrawFlag( mScoreList[i], true );
		}

		if( mPage == ePage.NORMAL )
		{
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], false );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_MIN], false );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_SEC], false );
		}
		else
		{
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_HOUR], false );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_MIN], false );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_SEC], false );
		}

		// Registers the recovery button with the shared button manager, with OnRecoveryButton as
		// its handler and four part states for the button's look.
		nsStronghold.ComStronghold.Button.AddButton
		(
			mAnimeList[(int)eAnime.ANM_BUTTON],
			(int)nsCAMP_MENU.camp_menu_anm.HIT_BTN_STACK_RECOVERY,
			OnRecoveryButton,
			(int)nsCAMP_MENU.camp_menu_anm.PART_BTN_STACK_DEF_RESTORE_DEF,
			(int)nsCAMP_MENU.camp_menu_anm.PART_BTN_STACK_DEF_RESTORE_PUSH,
			(int)nsCAMP_MENU.camp_menu_anm.PART_BTN_STACK_DEF_RESTORE_LOCK,
			(int)nsCAMP_MENU.camp_menu_anm.PART_BTN_STACK_DEF_RESTORE_OFF
		);
		nsStronghold.ComStronghold.Button.SetButtonEnable( mAnimeList[(int)eAnime.ANM_BUTTON], true );
		mIsEnable = true;

		// Calls Update through the virtual method, so the subclass fills in the values at once
		// instead of waiting a frame.
		Update();
	}
	
	
	public void CloseUI()
	{
		for( int i = 0; i < (int)eAnime.ANM_NUM; i++ )
		{
			mFlashUI.SetDrawFlag( mAnimeList[i], false );
		}
		for( int i = 0; i < (int)eScore.SCR_NUM; i++ )
		{
			mFlashUI.SetScoreDrawFlag( mScoreList[i], false );
		}

		// Dropping the delegates means a later SetDialogDelegate is needed after each reopen, or
		// the open and close hooks will not fire.
		mOpenFunc = null;
		mCloseFunc = null;

		nsStronghold.ComStronghold.Button.SetButtonEnable( mAnimeList[(int)eAnime.ANM_BUTTON], false );
		mIsEnable = false;
	}
	
	
	/// <summary>
	/// Unlike OpenUI, this shows all six counters regardless of the page, and it leaves the
	/// button's enabled state unchanged.
	/// </summary>
	public void SetDrawFlag( bool isDraw )
	{
		for( int i = 0; i < (int)eAnime.ANM_NUM; i++ )
		{
			mFlashUI.SetDrawFlag( mAnimeList[i], isDraw );
		}
		for( int i = 0; i < (int)eScore.SCR_NUM; i++ )
		{
			mFlashUI.SetScoreDrawFlag( mScoreList[i], isDraw );
		}
	}
	
	
	public void SetDialogDelegate( DialogDelegate openFunc, DialogDelegate closeFunc )
	{
		mOpenFunc = openFunc;
		mCloseFunc = closeFunc;
	}


	/// <summary>
	/// The sequence is set before the open hook runs, so the hook and the following Update both see
	/// SEQUENCE_DIALOG. A null hook only changes the sequence.
	/// </summary>
	public virtual void OnRecoveryButton()
	{
		mSequence = eSequence.SEQUENCE_DIALOG;
		
		if( mOpenFunc != null )
		{
			mOpenFunc();
		}
	}


	protected void CloseDialog()
	{
		mSequence = eSequence.SEQUENCE_WAIT;
		
		if( mCloseFunc != null )
		{
			mCloseFunc();
		}
	}


	/// <summary>
	/// This changes only the two animations; the counters keep the priority set in the constructor.
	/// </summary>
	protected void SetPri( short pri )
	{
		mFlashUI.SetPri( mAnimeList[(int)eAnime.ANM_GAGE], pri );
		mFlashUI.SetPri( mAnimeList[(int)eAnime.ANM_BUTTON], pri );
	}
	

	protected void SetPos( int x, int y )
	{
		mFlashUI.SetPos( mAnimeList[(int)eAnime.ANM_GAGE], x, y );
		mFlashUI.SetPos( mAnimeList[(int)eAnime.ANM_BUTTON], x + BUTTON_X, y + BUTTON_Y );
	}
	
	
	/// <summary>
	/// The fill frame runs from endLabel's frame toward StartLabel's frame, because the labels are
	/// passed to SetGageUI in swapped order.
	/// </summary>
	protected void SetGage( int current, int max, short StartLabel, short endLabel )
	{
		SetGageUI( mAnimeList[(int)eAnime.ANM_GAGE], endLabel, StartLabel, (float)current / (float)max );
	}


	/// <summary>
	/// Splits seconds into counters without wrapping the hours. For example, 3725 becomes 1, 2 and
	/// 5, and 90000 shows 25 hours. Zero or a negative value shows 0 with mark 13 on all three
	/// counters.
	/// </summary>
	protected void SetRecoveryTime( int time )
	{
		if( time <= 0 )
		{
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_SEC], 0, 13 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_MIN], 0, 13 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_HOUR], 0, 13 );
		}
		else
		{
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_SEC], time % 60, 0 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_MIN], (time / 60) % 60, 0 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_HOUR], time / 3600, 0 );
		}
	}


	/// <summary>
	/// Draws a two-digit number by swapping the two digit images. For example, 47 gives a tens
	/// digit of 4 and a ones digit of 7. At 100 or more the tens value is 10 or higher, which the
	/// lookup turns into 0.
	/// </summary>
	protected void SetCurrentScore( int num )
	{
		mFlashUI.ReplaceImageTex( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_000, GetCurrentScoreId( num / 10 ) );
		mFlashUI.ReplaceImageTex( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_001, GetCurrentScoreId( num % 10 ) );
	}
	
	
	/// <summary>
	/// This works the same way as SetCurrentScore, using the max-digit slots and the GetMaxScoreId
	/// lookup.
	/// </summary>
	protected void SetMaxScore( int num )
	{
		mFlashUI.ReplaceImageTex( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_000, GetMaxScoreId( num / 10 ) );
		mFlashUI.ReplaceImageTex( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_001, GetMaxScoreId( num % 10 ) );
	}


	/// <summary>
	/// The icon swap and the stored time take effect on both pages, but the counters change only on
	/// the EFFECT page.
	/// </summary>
	protected void SetEffectTime( int time )
	{
		mEffectTime = time;
		if( mEffectTime <= 0 )
		{
			mFlashUI.ReplaceImageTex( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_ICON_FUEL_C_EX, (int)nsCAMP_STATUS.camp_status_anm.IMG_ICON_FUEL_C_EX );
		}
		else
		{
			mFlashUI.ReplaceImageTex( mAnimeList[(int)eAnime.ANM_GAGE], (int)nsCAMP_STATUS.camp_status_anm.IMG_ICON_FUEL_C_EX, (int)nsCAMP_STATUS.camp_status_anm.IMG_ICON_FUEL_C_EX_ACTIVE );
		}
		
		if( mPage != ePage.EFFECT )
		{
			return;
		}
		
		// Zero or less shows 0 with mark 13 on all three effect counters and keeps the minute and
		// second counters visible.
		if( time <= 0 )
		{
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_MIN], true );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_SEC], true );

			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], 2 );
			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_MIN], 2 );
			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_SEC], 2 );

			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], 0, 13 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_MIN], 0, 13 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_SEC], 0, 13 );
		}
		else if( time < 86400 )
		{
			// Under a day the time shows as hours, minutes and seconds. For example, 3725 shows 1,
			// 2 and 5.
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_MIN], true );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_SEC], true );

			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], 2 );
			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_MIN], 2 );
			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_SEC], 2 );

			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], time / 3600, 0 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_MIN], (time / 60) % 60, 0 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_SEC], time % 60, 0 );
		}
		else
		{
			// From one full day up, only the day counter remains, with no fixed digits. It shows
			// time / 86400 + 1, so 86400 shows 2 and 90000 shows 2.
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_MIN], false );
			mFlashUI.SetScoreDrawFlag( mScoreList[(int)eScore.SCR_EFFECT_SEC], false );

			mFlashUI.SetScoreDigitsFix( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], 0 );
			mFlashUI.SetScoreNumberAddMark( mScoreList[(int)eScore.SCR_EFFECT_HOUR_DAY], time / 86400 + 1, 0 );
		}
	}


	private void SetGageUI( int animeNo, short sLabel, short eLabel, float div )
	{
		ushort startFrame = mFlashUI.GetFrameFromLabel( animeNo, sLabel );
		ushort endFrame = mFlashUI.GetFrameFromLabel( animeNo, eLabel );
		// Picks one frame by linear interpolation and shows it. For example, with a start frame of
		// 10, an end frame of 40 and a div of 0.5, it shows frame 25.
		mFlashUI.PlayAnimeFrameOnce( animeNo, (ushort)(startFrame + ( endFrame - startFrame ) * div) );
	}
	

	/// <summary>
	/// Maps one digit to its image ID, choosing the alternate set while mEffectTime is above zero.
	/// Digits outside 0–9 return 0.
	/// </summary>
	private int GetCurrentScoreId( int num )
	{
		int ret = 0;
		if( mEffectTime > 0 )
		{
			switch( num )
			{
			case 0: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_000; break;
			case 1: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_001; break;
			case 2: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_002; break;
			case 3: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_003; break;
			case 4: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_004; break;
			case 5: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_005; break;
			case 6: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_006; break;
			case 7: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_007; break;
			case 8: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_008; break;
			case 9: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_BLACK_4_009; break;
			default: break;
			}
		}
		else
		{
			switch( num )
			{
			case 0: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_000; break;
			case 1: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_001; break;
			case 2: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_002; break;
			case 3: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_003; break;
			case 4: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_004; break;
			case 5: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_005; break;
			case 6: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_006; break;
			case 7: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_007; break;
			case 8: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_008; break;
			case 9: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_C_009; break;
			default: break;
			}
		}
		return ret;
	}


	/// <summary>
	/// This is the max-digit version of GetCurrentScoreId, with the L set used during an effect and
	/// the M set otherwise. Digits outside 0–9 return 0.
	/// </summary>
	private int GetMaxScoreId( int num )
	{
		int ret = 0;
		if( mEffectTime > 0 )
		{
			switch( num )
			{
			case 0: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_000; break;
			case 1: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_001; break;
			case 2: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_002; break;
			case 3: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_003; break;
			case 4: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_004; break;
			case 5: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_005; break;
			case 6: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_006; break;
			case 7: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_007; break;
			case 8: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_008; break;
			case 9: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_L_009; break;
			default: break;
			}
		}
		else
		{
			switch( num )
			{
			case 0: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_000; break;
			case 1: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_001; break;
			case 2: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_002; break;
			case 3: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_003; break;
			case 4: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_004; break;
			case 5: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_005; break;
			case 6: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_006; break;
			case 7: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_007; break;
			case 8: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_008; break;
			case 9: ret = (int)nsCAMP_STATUS.camp_status_anm.IMG_NUM_M_009; break;
			default: break;
			}
		}
		return ret;
	}
}
