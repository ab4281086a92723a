/// <summary>
/// Shows a fuel gauge by filling the inherited gauge with the stronghold's current fuel, the user's
/// maximum fuel, the recovery countdown and the fuel item's remaining time. Each Update reads these
/// values fresh and pushes them into the base, then picks a pair of animation labels for the fill.
/// The pair depends on whether the gauge was opened for a quest (camp_status labels) or not
/// (camp_menu labels), and on the page and item duration. Pressing recovery opens the shared item
/// dialog, and Update closes the sequence once that dialog reports a result.
/// </summary>
public class StrongholdFuel : StrongholdGageBase
{
	public enum eFuelPos
	{
		FUEL_POS_STRONGHOLD,
		FUEL_POS_CHANCE_BATTLE,
		FUEL_POS_WORLD_MAP,
		FUEL_POS_ITEM_MENU,
	}


	private const int FUEL_GAGE_X = 616;
	private const int FUEL_GAGE_Y = 220;
	private const int CHANCE_BATTLE_FUEL_GAGE_X = 616;
	private const int CHANCE_BATTLE_FUEL_GAGE_Y = 0;
	private const int ITEM_MENU_FUEL_GAGE_X = 616;
	private const int ITEM_MENU_FUEL_GAGE_Y = 199;
	private const int WORLD_MAP_FUEL_GAGE_X = 616;
	private const int WORLD_MAP_FUEL_GAGE_Y = 0;
	
	private const short PRI_CHANCE_BATTLE_FUEL = 8;

	/// <summary>
	/// Set only by OpenUIQuest and OpenUI, and read on every Update to choose between the
	/// camp_status and camp_menu label sets.
	/// </summary>
	private bool mIsQuestGage;
	
	public StrongholdFuel()
	{
	}


	/// <summary>
	/// Moves both animations to one of four preset places and sets their draw priority. The
	/// stronghold and item menu spots use priority 81, and the chance battle and world map spots
	/// use 8.
	/// </summary>
	public void SetPos( eFuelPos pos )
	{
		switch( pos )
		{
		case eFuelPos.FUEL_POS_STRONGHOLD:
			SetPos( FUEL_GAGE_X, FUEL_GAGE_Y );
			SetPri( 81 );
			break;
		case eFuelPos.FUEL_POS_CHANCE_BATTLE:
			SetPos( CHANCE_BATTLE_FUEL_GAGE_X, CHANCE_BATTLE_FUEL_GAGE_Y );
			SetPri( PRI_CHANCE_BATTLE_FUEL );
			break;
		case eFuelPos.FUEL_POS_WORLD_MAP:
			SetPos( WORLD_MAP_FUEL_GAGE_X, WORLD_MAP_FUEL_GAGE_Y );
			SetPri( PRI_CHANCE_BATTLE_FUEL );
			break;
		case eFuelPos.FUEL_POS_ITEM_MENU:
			SetPos( ITEM_MENU_FUEL_GAGE_X, ITEM_MENU_FUEL_GAGE_Y );
			SetPri( 81 );
			break;
		// Any other value leaves the position and priority as they were.
		default:
			break;
		}
	}


	/// <summary>
	/// Runs the base Update first, so a gauge tap that flips mPage takes effect in the same frame
	/// and chooses this frame's labels.
	/// </summary>
	public override void Update()
	{
		base.Update();
		
		int fuel = nsStronghold.ComStronghold.GetFuelCurrent();
		// SetEffectTime must run before SetCurrentScore and SetMaxScore, because it stores
		// mEffectTime and the digit image choice in those calls depends on it.
		SetEffectTime( (int)nsStronghold.ComStronghold.GetFuelItemTimeCurrent() );
		SetCurrentScore( fuel );
		SetMaxScore( (int)nsCommon.ComUser.ComUserGetFuelMax() );
		SetRecoveryTime( nsStronghold.ComStronghold.GetFuelRecoveryTime() );
		
		if( mIsQuestGage )
		{
			if( mPage == ePage.NORMAL )
			{
				SetGage
				(
					fuel, nsCommon.ComUser.ComUserGetFuelMax(),
					(short)nsCAMP_STATUS.camp_status_anm.LABEL_STA_FUEL_C_IN,
					(short)nsCAMP_STATUS.camp_status_anm.LABEL_STA_FUEL_C_OUT
				);
			}
			else
			{
				// On the effect page, the label pair follows the item's remaining time. For
				// example, 3600 seconds is under 86400 and uses the HOUR labels, while 172800 uses
				// the DAY labels.
				if( nsStronghold.ComStronghold.GetFuelItemTimeCurrent() < 86400 )
				{
					SetGage
					(
						fuel, nsCommon.ComUser.ComUserGetFuelMax(),
						(short)nsCAMP_STATUS.camp_status_anm.LABEL_STA_FUEL_C_IN_HOUR,
						(short)nsCAMP_STATUS.camp_status_anm.LABEL_STA_FUEL_C_OUT_HOUR
					);
				}
				else
				{
					SetGage
					(
						fuel, nsCommon.ComUser.ComUserGetFuelMax(),
						(short)nsCAMP_STATUS.camp_status_anm.LABEL_STA_FUEL_C_IN_DAY,
						(short)nsCAMP_STATUS.camp_status_anm.LABEL_STA_FUEL_C_OUT_DAY
					);
				}
			}
		}
		else
		{
			if( mPage == ePage.NORMAL )
			{
				SetGage
				(
					fuel, nsCommon.ComUser.ComUserGetFuelMax(),
					(short)nsCAMP_MENU.camp_menu_anm.LABEL_STA_FUEL_C_IN,
					(short)nsCAMP_MENU.camp_menu_anm.LABEL_STA_FUEL_C_OUT
				);
			}
			else
			{
				if( nsStronghold.ComStronghold.GetFuelItemTimeCurrent() < 86400 )
				{
					SetGage
					(
						fuel, nsCommon.ComUser.ComUserGetFuelMax(),
						(short)nsCAMP_MENU.camp_menu_anm.LABEL_STA_FUEL_C_IN_HOUR,
						(short)nsCAMP_MENU.camp_menu_anm.LABEL_STA_FUEL_C_OUT_HOUR
					);
				}
				else
				{
					SetGage
					(
						fuel, nsCommon.ComUser.ComUserGetFuelMax(),
						(short)nsCAMP_MENU.camp_menu_anm.LABEL_STA_FUEL_C_IN_DAY,
						(short)nsCAMP_MENU.camp_menu_anm.LABEL_STA_FUEL_C_OUT_DAY
					);
				}
			}
		}

		switch( mSequence )
		{
		case eSequence.SEQUENCE_WAIT:
			break;
		case eSequence.SEQUENCE_DIALOG:
			// Waits while the dialog result is NON; any other result returns the sequence to wait
			// and fires the close delegate.
			if( nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.NON )
			{
				CloseDialog();
			}
			break;
		}
	}


	public override void OnRecoveryButton()
	{
		base.OnRecoveryButton();
		
		// The base call runs first, so mSequence is already SEQUENCE_DIALOG before the dialog
		// opens.
		nsStronghold.ComStronghold.ItemDialog.OpenDialogFuelRecovery();
	}


	public void OpenUIQuest()
	{
		// The flag must be set before base.OpenUI, because OpenUI ends by calling Update, which
		// reads it. If the season-off check returns early, the flag stays set anyway.
		mIsQuestGage = true;
		base.OpenUI();
	}


	public override void OpenUI()
	{
		mIsQuestGage = false;
		base.OpenUI();
	}
}
