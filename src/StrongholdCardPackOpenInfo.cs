/*
 * Shows the cards received from a pack as a Unity IMGUI overlay. A single card gets one bar;
 * several cards get a list of bars inside a background panel, which scrolls once there are six or
 * more cards. Callers create the shared GameObject through Instance, call Initialize, then hand
 * over cards with SetCard or SetCardList. Both of these run Setup, which builds three GuiMessage
 * text entries per card and has ResetMessage position them for the current DispType. Each OnGUI
 * pass applies the fade alpha and calls Draw, where DrawMultiBar turns clicks into changes to the
 * check and lock arrays and the selected bar index, which callers read back through the properties
 * and counting methods.
 */
using UnityEngine;
using nsCommon;
using nsGUI;

using nsMsgEnum;
using nsStronghold;
using System;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;


public class StrongholdCardPackOpenInfo : MonoBehaviour
{
	public enum eDispType
	{
		CARDARM,
		CARDORDER,
		CARDPOTENTIAL,
	};

	public enum eCheckChangeType
	{
		CheckOnOff,
		CheckLock,
	};

	/// <summary>
	/// Length, in Draw calls, of the window after a check-box click in which a second click on the
	/// same bar applies the change to every unlocked card of that rarity; Draw counts it down once
	/// per call.
	/// </summary>
	public const int	DOUBLE_CHECK_TIME	= 30;
	/// <summary>
	/// Means no bar is selected; GetCheckMarkNum and GetLockMarkNum also return it when their list
	/// does not exist.
	/// </summary>
	public const int	INVALID_INDEX		= -1;
	
	/// <summary>
	/// Screen position of the bar in single-card mode; ResetMessage adds the SINGLE_TEXT offsets to
	/// it.
	/// </summary>
	public int	SINGLE_BAR_X	= 135;
	public int	SINGLE_BAR_Y	= 302;

	/// <summary>
	/// Background panel rectangle for list mode; bars, text and the scroll view are all offset by
	/// MULTI_BG_X and MULTI_BG_Y.
	/// </summary>
	public int	MULTI_BG_X		= 159;
	public int	MULTI_BG_Y		= 70;
	public int	MULTI_BG_WIDTH	= 483;
	public int	MULTI_BG_HEIGHT	= 290;

	public int	SCROLL_AREA_X		= 0;
	public int	SCROLL_AREA_Y		= 5;
	public int	SCROLL_AREA_WIDTH	= 474;
	public int	SCROLL_AREA_HEIGHT	= 279;

	/// <summary>
	/// MULTI_BAR_Y_4 is the first-bar offset for 2 and 4 cards and MULTI_BAR_Y_5 the one for odd
	/// counts and for five or more; see the switch in ResetMessage and Draw.
	/// </summary>
	public int	MULTI_BAR_X			= 10;
	public int	MULTI_BAR_Y_4		= 35;
	public int	MULTI_BAR_Y_5		= 18;
	public int	MULTI_BAR_HEIGHT	= 54;
	public int	MULTI_BAR_CHECK_X	= 4;
	public int	MULTI_BAR_CHECK_Y	= 4;

	public int	BAR_NEW_ICON_X = -3;
	public int	BAR_NEW_ICON_Y = -12;
	
	public int	SINGLE_TEXT_Y		= 11;
	public int	SINGLE_TEXT_RARE_X	= 33;
	public int	SINGLE_TEXT_ARM_X	= 90;
	public int	SINGLE_TEXT_NAME_X	= 223;

	public int	MULTI_TEXT_Y		= 11;
	public int	MULTI_TEXT_RARE_X	= 80;
	public int	MULTI_TEXT_ARM_X	= 137;
	public int	MULTI_TEXT_NAME_X	= 250;

	/// <summary>
	/// Hit box of the check button relative to the check icon; the rest of the bar to its right is
	/// the select button.
	/// </summary>
	public int	CHECK_HIT_X			= -8;
	public int	CHECK_HIT_Y			= -10;
	public int	CHECK_HIT_WIDTH		= 68;
	public int 	CHECK_HIT_HEIGHT	= 52;

	public	GUISkin		guiSkin;

	private int			mSelectBarIndex	= INVALID_INDEX;
	public	int			SelectBarIndex { get { return mSelectBarIndex; } }

	/// <summary>
	/// These return the live arrays, so writes by callers or by SetCheckMarkFromRarity change what
	/// the bars draw.
	/// </summary>
	public	bool[]			CheckList				{ get { return mCheckList; } }
	public	bool[]			LockList				{ get { return mLockList; } }

	private Texture2D[]				textureList = null;
	private GuiMessage[]			mMessage;
	private bool					mGUIEnable = true;
	private ScrollGUI				mScrollGUI;

	private int						mCardCount;
	private bool					mIsSingleInfo;
	private bool					mIsUseCardPool;
	private bool[]					mCheckList;
	private bool[]					mLockList;
	private Owner2Card[]			mOwnerCardList;
	private StrongholdNetId[]		mGetCardList;
	private eDispType				mDispType;
	private eCheckChangeType		mCheckChangeType;
	/// <summary>
	/// mDoubleCheckTime counts down in Draw; mDoubleCheckIndex is the bar of the last check click,
	/// or Int32.MinValue when no second click can match.
	/// </summary>
	private int						mDoubleCheckTime;
	private int						mDoubleCheckIndex;
	/// <summary>
	/// Shared by all instances: Instance creates it once, GetComponent reads it and Destroy clears
	/// it.
	/// </summary>
	private	static GameObject		mObj;
	/// <summary>
	/// mAlpha is the GUI alpha applied in OnGUI; mAddAlpha is the per-Update step set by SetFade.
	/// </summary>
	private	float					mAlpha			= 0;
	private	float					mAddAlpha		= 0;
	private	bool					mIsVisible		= false;
	public	bool					GUIEnable		{ get { return mGUIEnable; } set { mGUIEnable = value; } }
	public	bool					IsVisible		{ get { return mIsVisible; } set { mIsVisible = value; } }

	public	eCheckChangeType		CheckChangeType { get { return mCheckChangeType; } set { mCheckChangeType = value; } }

	public eDispType DispType														// ù›ïœçXêV
	{
		get { return mDispType; }
		set
		{
			// Rebuilds the text only on a real change, since ResetMessage rewrites every entry.
			if (mDispType == value) return;
			mDispType = value;
			ResetMessage();
		}
	}
	public	ScrollGUI	ScrollGUI													// ÉXÉNÉçÅ[Éã
	{
		get { return mScrollGUI; }
		set { mScrollGUI = value; }
	}

	/// <summary>
	/// èâä˙âª
	/// </summary>
	/// <param name="_isCardPool"></param>
	public void Initialize( bool _isCardPool )
	{
		// Starts fully opaque with no fade step; SetFade later drops alpha to 0 and sets the step.
		mAlpha				= 1;
		mAddAlpha			= 0;
		mDoubleCheckTime	= DOUBLE_CHECK_TIME;
		// Int32.MinValue never equals a bar index, so the first click cannot count as a double
		// click.
		mDoubleCheckIndex	= Int32.MinValue;
		mIsVisible			= true;

		mCardCount			= 0;
		mIsUseCardPool		= _isCardPool;
		mDispType			= eDispType.CARDARM;
		mCheckChangeType	= eCheckChangeType.CheckOnOff;
	}

	/// <summary>
	/// ÉçÅ[Éh
	/// </summary>
	public static void Load()
	{
		// Loads entries 0 through 10 of the CARD_PACK_OPEN_INFO resource container.
		for ( short i = 0; i < 11; i++ )
		{
			Common.GetResources().Container( UnityResources.eType.CARD_PACK_OPEN_INFO ).Data( i ).Load( string.Empty, -1 );
		}
	}

	/// <summary>
	/// GameObjectÇÃêÔå^ÇìæÇÈ
	/// </summary>
	/// <returns></returns>
	public static GameObject Instance()
	{
		// Lazily instantiates the shared object from container entry 8; later calls return the
		// same object until Destroy clears it.
		if( mObj == null )
		{
			mObj		= GameObject.Instantiate( Common.GetResources().Container( UnityResources.eType.CARD_PACK_OPEN_INFO ).Data( 8 ).Obj ) as GameObject;
		}
		return mObj;
	}

	/// <summary>
	/// CardPackOpenInfoÇÃêÔå^ÇìæÇÈ
	/// </summary>
	/// <returns></returns>
	public static StrongholdCardPackOpenInfo GetComponent()
	{
		// Returns null until Instance has created the shared object.
		if( mObj == null )		return null;
		return mObj.GetComponent<StrongholdCardPackOpenInfo>();
	}

	/// <summary>
	/// îjä¸
	/// </summary>
	public void Destroy()
	{
		// Clearing the static reference lets the next Instance call create a new object.
		if ( mObj != null )
		{
			UnityEngine.Object.Destroy( mObj );
			mObj = null;
		}
		Destroy( this.gameObject );
	}
	
	/// <summary>
	/// ÉeÉNÉXÉ`ÉÉê›íË
	/// </summary>
	/// <param name="texList"></param>
	public void SetTexture( Texture2D[] texList )
	{
		// Stores the array by reference. Draw and DrawMultiBar index it directly: 0 is the panel,
		// 1 or 3 the single bar, 2 the list bar, 4 to 6 the unchecked, checked and locked icons,
		// and 7 the icon drawn when newFlg is nonzero. It must therefore hold at least eight
		// textures.
		textureList = texList;
	}

	/// <summary>
	/// ÉJÅ[ÉhÉäÉXÉgÇç\í¢ëÃÇ∆Ç∑ÇÈ(éùÇΩÇπÇƒÇ¢ÇÈï˚Ç™ìoò^ÇµÇƒâ∫Ç≥Ç¢)
	/// </summary>
	/// <param name="cardList"></param>
	/// <param name="ownerCardList"></param>
	/// <param name="checkList"></param>
	public void SetCardList( StrongholdNetId[] cardList, Owner2Card[] ownerCardList, bool[] checkList, bool[] lockList, ScrollGUI scroll )
	{
		// The check and lock arrays are kept by reference, so the caller sees every toggle. They
		// must be at least as long as cardList, since DrawMultiBar indexes them by card.
		mGetCardList		= cardList;
		mOwnerCardList		= ownerCardList;
		mCheckList			= checkList;
		mLockList			= lockList;
		mScrollGUI			= scroll;
		// A reused scroll view is reset to its start position for the new list.
		if ( mScrollGUI != null )
		{
			mScrollGUI.ResetMove();
		}
		// List mode is chosen even for a one-card array; only SetCard selects the single-bar
		// layout.
		mIsSingleInfo		= false;

		Setup();
	}
	
	/// <summary>
	/// ÉJÅ[ÉhÉäÉXÉgÇç\í¢ëÃÇ∆Ç∑ÇÈ(éùÇΩÇπÇƒÇ¢Ç»Ç¢ï˚ÇÕìoò^ÇµÇƒâ∫Ç≥Ç¢)
	/// </summary>
	/// <param name="cardList"></param>
	/// <param name="ownerCardList"></param>
	public void SetCardList( StrongholdNetId[] cardList, Owner2Card[] ownerCardList )
	{
		// Null check, lock and scroll arguments make Setup allocate fresh ones.
		SetCardList( cardList, ownerCardList, null, null, null );
	}

	/// <summary>
	/// 1è≥ÉJÅ[ÉhÇì¸éÔâª
	/// </summary>
	/// <param name="card"></param>
	/// <param name="ownerCard"></param>
	public void SetCard( StrongholdNetId card, Owner2Card ownerCard )
	{
		// Wraps the one card in one-element arrays so Setup and ResetMessage can treat it like a
		// list.
		mGetCardList		= new StrongholdNetId[1];
		mGetCardList[0]		= card;

		mOwnerCardList		= new Owner2Card[1];
		mOwnerCardList[0]	= ownerCard;

		// SetCard does not reset mCheckList or mLockList, because Setup only allocates them when
		// they are null.
		mIsSingleInfo		= true;

		Setup();
	}

	/// <summary>
	/// âåJénÉçÉWÉbÉN
	/// </summary>
	public virtual void Start()
	{
		// Unity calls Start before the first Update, so Setup also runs with whatever lists were
		// assigned by then, or with none.
		Setup();
	}

	private void Setup()
	{
		if ( mGetCardList != null )
		{
			// mGetCardList alone sets the count; ResetMessage indexes mOwnerCardList with the same
			// count, so it must be at least as long.
			mCardCount = mGetCardList.Length;
		}
		else
		{
			mCardCount = 0;
		}
		ComDebugLog.Log( "CardPackOpenInfo.Start:" + mCardCount );

		// Three entries per card: 3*i holds the rarity, 3*i+1 the arm, order or potential, and
		// 3*i+2 the name. Draw relies on this layout when it draws messages start*3 up to end*3.
		mMessage = new GuiMessage[mCardCount * 3];

		for( int i = 0; i < mMessage.Length; i++ )
		{
			mMessage[i] = new GuiMessage();
		}
		ResetMessage();

		if( mCheckList == null )
		{
			// Lists already present, from the caller or an earlier Setup, are kept even when their
			// length no longer matches mCardCount.
			mCheckList = new bool[mCardCount];
		}

		if( mLockList == null )
		{
			mLockList = new bool[mCardCount];
		}

		if( mScrollGUI == null )
		{
			mScrollGUI = new ScrollGUI();
		}

		// Drops any selection from an earlier list.
		mSelectBarIndex = INVALID_INDEX;
	}

	/// <summary>
	/// ÉÅÉbÉZÅ[ÉWÇÃå©ÇΩñ⁄ïœçX
	/// </summary>
	private void ResetMessage()
	{
		// Both branches fill the same three entries per card; they differ only in the base x and
		// y.
		if ( mIsSingleInfo == true )
		{
			// With the defaults, xR = 168, xK = 225, xN = 358 and y = 313.
			int		xR	= SINGLE_BAR_X + SINGLE_TEXT_RARE_X;
			int		xK	= SINGLE_BAR_X + SINGLE_TEXT_ARM_X;
			int		xN	= SINGLE_BAR_X + SINGLE_TEXT_NAME_X;
			int		y	= SINGLE_BAR_Y + SINGLE_TEXT_Y;
			
			for ( int index = 0; index < mCardCount; index++ )
			{
				int rareno	= mOwnerCardList[index].GetParam( (int)eCardParameter.RARELITY );
				int	arm		= mOwnerCardList[index].GetParam( (int)eCardParameter.ARM );
				eMsgNum	cardraremsg;
				// Rarity values outside the listed enum members fall back to the common label.
				switch ( (eCardRare)rareno )
				{
				case eCardRare.eCOMMON:		cardraremsg = eMsgNum.MSG_CARD_RARE_C;	break;
				case eCardRare.eUN_COMMON:	cardraremsg = eMsgNum.MSG_CARD_RARE_UC;	break;
				case eCardRare.eRARE:		cardraremsg = eMsgNum.MSG_CARD_RARE_R;	break;
				case eCardRare.eSP_RARE:	cardraremsg = eMsgNum.MSG_CARD_RARE_SR;	break;
				case eCardRare.eLEGEND:		cardraremsg = eMsgNum.MSG_CARD_RARE_L;	break;
				case eCardRare.ePROMO:		cardraremsg = eMsgNum.MSG_CARD_RARE_P;	break;
				case eCardRare.eUL_RARE:	cardraremsg = eMsgNum.MSG_CARD_RARE_UR;	break;
				default:					cardraremsg = eMsgNum.MSG_CARD_RARE_C;	break;
				}

				GuiMessage msg1 = mMessage[3 * index];
			
				// Only CARDARM shows the rarity label; the other modes blank entry 3*i and put
				// their text in the rarity column xR instead.
				switch ( mDispType )
				{
				case eDispType.CARDARM:
					msg1.SetMessage( cardraremsg,									xR, y + index * MULTI_BAR_HEIGHT );
					break;
				case eDispType.CARDORDER:
					msg1.SetMessage( string.Empty,									xR, y + index * MULTI_BAR_HEIGHT );
					break;
				case eDispType.CARDPOTENTIAL:
					msg1.SetMessage( string.Empty,									xR, y + index * MULTI_BAR_HEIGHT );
					break;
				}
				msg1.SetMsgAnchor( TextAnchor.UpperLeft );

				GuiMessage msg2 = mMessage[3 * index + 1];

				switch ( mDispType )
				{
				case eDispType.CARDARM:
					// Item cards show no arm name.
					if( mOwnerCardList[index].IsItemCard() == true )
					{
						msg2.SetMessage( eMsgNum.COM_ARG,								xK, y + index * MULTI_BAR_HEIGHT, string.Empty );
					}
					else
					{
						msg2.SetMessage( eMsgNum.COM_ARG,								xK, y + index * MULTI_BAR_HEIGHT, ComGame.GetArmName( arm ) );
					}

					break;
				case eDispType.CARDORDER:
					msg2.SetMessage( eMsgNum.COM_ARG,								xR, y + index * MULTI_BAR_HEIGHT, GetCardOrderName( mOwnerCardList[index] ) );
					break;
				case eDispType.CARDPOTENTIAL:
					msg2.SetMessage( eMsgNum.COM_ARG,								xR, y + index * MULTI_BAR_HEIGHT, GetCardPotentialName( mOwnerCardList[index] ) );
					break;
				}
				msg2.SetMsgAnchor( TextAnchor.UpperLeft );

				GuiMessage msg3 = mMessage[3 * index + 2];
				// Number and point item cards are right-aligned at x 484 with the XP parameter as
				// the amount; the number case takes its label from the first box gacha reward
				// entry.
				if( mOwnerCardList[index].IsNumberItemCard() == true )
				{
					string itemName = ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaRewardDetailName;
					msg3.SetMessage( eMsgNum.COM_ARG, 484, y + index * MULTI_BAR_HEIGHT, itemName + " x" + mOwnerCardList[index].GetParam( (int)eCardParameter.XP ).ToString() );
					msg3.SetMsgAnchor( TextAnchor.UpperRight );
				}
				else if( mOwnerCardList[index].IsPointItemCard() == true )
				{
					msg3.SetMessage( eMsgNum.COM_ARG, 484, y + index * MULTI_BAR_HEIGHT, (mOwnerCardList[index].GetParam( (int)eCardParameter.XP ).ToString() + " " + GetCardName( mOwnerCardList[index] )) );
					msg3.SetMsgAnchor( TextAnchor.UpperRight );
				}
				else
				{
					msg3.SetMessage( eMsgNum.COM_ARG,								xN, y + index * MULTI_BAR_HEIGHT, GetCardName( mOwnerCardList[index] ) );
					msg3.SetMsgAnchor( TextAnchor.UpperLeft );
				}
			}
		}
		else
		{
			// With the defaults, xR = 249, xK = 306 and xN = 419.
			int		xR	= MULTI_BAR_X + MULTI_TEXT_RARE_X + MULTI_BG_X;
			int		xK	= MULTI_BAR_X + MULTI_TEXT_ARM_X + MULTI_BG_X;
			int		xN	= MULTI_BAR_X + MULTI_TEXT_NAME_X + MULTI_BG_X;
			int		y;
			// Example with 3 cards: y = 18 + 54 = 72, and adding 11 + 70 puts the first row at 153
			// and the next two at 207 and 261. Five or more cards use 18, matching the bar rows
			// Draw uses.
			switch ( mCardCount )
			{
			case 1:		y = MULTI_BAR_Y_5 + MULTI_BAR_HEIGHT * 2;		break;
			case 2:		y = MULTI_BAR_Y_4 + MULTI_BAR_HEIGHT;			break;
			case 3:		y = MULTI_BAR_Y_5 + MULTI_BAR_HEIGHT;			break;
			case 4:		y = MULTI_BAR_Y_4;								break;
			default:	y = MULTI_BAR_Y_5;								break;
			}
			y += ( MULTI_TEXT_Y + MULTI_BG_Y );

			for ( int index = 0; index < mCardCount; index++ )
			{
				int rareno	= mOwnerCardList[index].GetParam( (int)eCardParameter.RARELITY );
				int	arm		= mOwnerCardList[index].GetParam( (int)eCardParameter.ARM );
				eMsgNum	cardraremsg;
				switch ( (eCardRare)rareno )
				{
				case eCardRare.eCOMMON:		cardraremsg = eMsgNum.MSG_CARD_RARE_C;	break;
				case eCardRare.eUN_COMMON:	cardraremsg = eMsgNum.MSG_CARD_RARE_UC;	break;
				case eCardRare.eRARE:		cardraremsg = eMsgNum.MSG_CARD_RARE_R;	break;
				case eCardRare.eSP_RARE:	cardraremsg = eMsgNum.MSG_CARD_RARE_SR;	break;
				case eCardRare.eLEGEND:		cardraremsg = eMsgNum.MSG_CARD_RARE_L;	break;
				case eCardRare.ePROMO:		cardraremsg = eMsgNum.MSG_CARD_RARE_P;	break;
				case eCardRare.eUL_RARE:	cardraremsg = eMsgNum.MSG_CARD_RARE_UR;	break;
				default:					cardraremsg = eMsgNum.MSG_CARD_RARE_C;	break;
				}

				GuiMessage msg1 = mMessage[3 * index];

				switch ( mDispType )
				{
				case eDispType.CARDARM:
					msg1.SetMessage( cardraremsg,									xR, y + index * MULTI_BAR_HEIGHT );
					break;
				case eDispType.CARDORDER:
					msg1.SetMessage( string.Empty,									xR, y + index * MULTI_BAR_HEIGHT );
					break;
				case eDispType.CARDPOTENTIAL:
					msg1.SetMessage( string.Empty,									xR, y + index * MULTI_BAR_HEIGHT );
					break;
				}
				msg1.SetMsgAnchor( TextAnchor.UpperLeft );

				GuiMessage msg2 = mMessage[3 * index + 1];

				switch ( mDispType )
				{
				case eDispType.CARDARM:
					if( mOwnerCardList[index].IsItemCard() == true )
					{
						msg2.SetMessage( eMsgNum.COM_ARG,								xK, y + index * MULTI_BAR_HEIGHT, string.Empty );
					}
					else
					{
						msg2.SetMessage( eMsgNum.COM_ARG,								xK, y + index * MULTI_BAR_HEIGHT, ComGame.GetArmName( arm ) );
					}
					break;
				case eDispType.CARDORDER:
					msg2.SetMessage( eMsgNum.COM_ARG,								xR, y + index * MULTI_BAR_HEIGHT, GetCardOrderName( mOwnerCardList[index] ) );
					break;
				case eDispType.CARDPOTENTIAL:
					msg2.SetMessage( eMsgNum.COM_ARG,								xR, y + index * MULTI_BAR_HEIGHT, GetCardPotentialName( mOwnerCardList[index] ) );
					break;
				}
				msg2.SetMsgAnchor( TextAnchor.UpperLeft );

				GuiMessage msg3 = mMessage[3 * index + 2];

				if( mOwnerCardList[index].IsNumberItemCard() == true )
				{
					string itemName = ComStronghold.BoxGachaBuy.boxGachaRewardList[0].boxGachaRewardDetailName;
					msg3.SetMessage( eMsgNum.COM_ARG, 484, y + index * MULTI_BAR_HEIGHT, (itemName + " x" + mOwnerCardList[index].GetParam( (int)eCardParameter.XP ).ToString()) );
					msg3.SetMsgAnchor( TextAnchor.UpperRight );
				}
				else if( mOwnerCardList[index].IsPointItemCard() == true )
				{
					msg3.SetMessage( eMsgNum.COM_ARG, 484, y + index * MULTI_BAR_HEIGHT, (mOwnerCardList[index].GetParam( (int)eCardParameter.XP ).ToString() + " " + GetCardName( mOwnerCardList[index] )) );
					msg3.SetMsgAnchor( TextAnchor.UpperRight );
				}
				else
				{
					msg3.SetMessage( eMsgNum.COM_ARG,								xN, y + index * MULTI_BAR_HEIGHT, GetCardName( mOwnerCardList[index] ) );
					msg3.SetMsgAnchor( TextAnchor.UpperLeft );
				}
			}
		}
	}
	
	/// <summary>
	/// ÉÅÉCÉìÉãÅ[Év
	/// </summary>
	public virtual void Update()
	{
		// Scroll input is processed only while the GUI is enabled.
		if ( mGUIEnable == true )
		{
			mScrollGUI.Update();
		}

		// Steps the fade by mAddAlpha each frame and clamps at 1; with mAddAlpha at 0, an alpha
		// below 1 stays where it is.
		if ( mAlpha < 1.0f )
		{
			mAlpha += mAddAlpha;
			if ( mAlpha > 1.0f )
			{
				mAlpha = 1.0f;
			}
		}
	}

	/// <summary>
	/// ï`âÊ
	/// </summary>
	public virtual void OnGUI()
	{
		// The skin is set for this pass only and cleared again after Draw.
		GUI.skin = guiSkin;
		
		GUI.depth = 6;

		// Keeps the current RGB and replaces only alpha with the fade value.
		GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, mAlpha );

		Common.SetupResolutionForGUI();
		Draw();

		GUI.skin = null;
	}
	
	/// <summary>
	/// çÌèú
	/// </summary>
	public virtual void OnDestroy()
	{
	}
	
	/// <summary>
	/// ÉtÉFÅ[Éh
	/// </summary>
	/// <param name="time"></param>
	public void SetFade( float time )
	{
		mAlpha		= 0;
		// Example: time 0.5 at 30 FPS gives a step of 1/15, so alpha reaches 1 after 15 Updates.
		mAddAlpha	= 1.0f / (time * Common.GetFPS());
		ComDebugLog.Log("SetFade:" + mAddAlpha);
	}
	
	/// <summary>
	/// ï`âÊä÷êîÅiUIÅj
	/// </summary>
	private void Draw()
	{
		// While hidden, the double-check countdown below is skipped too, since it sits in the list
		// branch.
		if ( mIsVisible == false ) return;

		Texture2D tex = null;

		GUI.enabled = mGUIEnable;
		
		if ( mIsSingleInfo == true )
		{
			// Card-pool mode uses texture 3 for the bar, otherwise texture 1.
			if( mIsUseCardPool == true )
			{
				tex	= textureList[3];
			}
			else
			{
				tex	= textureList[1];
			}
			GUI.DrawTexture( new Rect( SINGLE_BAR_X, SINGLE_BAR_Y, tex.width, tex.height ), tex );

			if ( mGetCardList[0].newFlg != 0 )
			{
				tex	= textureList[7];
				GUI.DrawTexture( new Rect( SINGLE_BAR_X + BAR_NEW_ICON_X, SINGLE_BAR_Y + BAR_NEW_ICON_Y, tex.width, tex.height ), tex );
			}

			for( int i = 0; i < mMessage.Length; i++ )
			{
				mMessage[i].DrawGuiMsg();
			}
		}
		else
		{
			GUI.DrawTexture( new Rect( MULTI_BG_X, MULTI_BG_Y, MULTI_BG_WIDTH, MULTI_BG_HEIGHT ), textureList[0] );

			// The window counts down once per Draw call, so once per OnGUI event. At 0 the stored
			// index is cleared so no later click counts as the second one.
			if ( mDoubleCheckTime > 0 )
			{
				mDoubleCheckTime--;
				if ( mDoubleCheckTime == 0 )
				{
					mDoubleCheckIndex = Int32.MinValue;
				}
			}

			// Up to five cards are laid out without scrolling, using the same y table as
			// ResetMessage but without MULTI_TEXT_Y.
			if ( mCardCount < 6 )
			{
				int	y;
				switch ( mCardCount )
				{
				case 1:		y = MULTI_BAR_Y_5 + MULTI_BAR_HEIGHT * 2;		break;
				case 2:		y = MULTI_BAR_Y_4 + MULTI_BAR_HEIGHT;			break;
				case 3:		y = MULTI_BAR_Y_5 + MULTI_BAR_HEIGHT;			break;
				case 4:		y = MULTI_BAR_Y_4;								break;
				default:	y = MULTI_BAR_Y_5;								break;
				}

				for ( int i = 0; i < mCardCount; i++ )
				{
					DrawMultiBar( i, MULTI_BAR_X + MULTI_BG_X, y + MULTI_BAR_HEIGHT * i + MULTI_BG_Y );
				}

				for( int i = 0; i < mMessage.Length; i++ )
				{
					mMessage[i].DrawGuiMsg();
				}
			}
			else
			{
				// With six or more cards the content height is one bar per card, e.g. 10 cards
				// give 540 against a view 279 high.
				mScrollGUI.SetViewArea( SCROLL_AREA_X + MULTI_BG_X, SCROLL_AREA_Y + MULTI_BG_Y, SCROLL_AREA_WIDTH, SCROLL_AREA_HEIGHT );
				mScrollGUI.SetContentArea( SCROLL_AREA_X + MULTI_BG_X, SCROLL_AREA_Y + MULTI_BG_Y, SCROLL_AREA_WIDTH, mCardCount * MULTI_BAR_HEIGHT );
				mScrollGUI.Begin();

				// Only bars near the scroll offset are drawn. At ScrollPos.y 120, start = 2 and
				// end = min(8, mCardCount), so messages 6 to 23 are drawn.
				int		start = Math.Max( (int)(mScrollGUI.ScrollPos.y / MULTI_BAR_HEIGHT), 0 );
				int		end = (start + 6 < mCardCount) ? start + 6 : mCardCount;
				for ( int i = start; i < end; i++ )
				{
					DrawMultiBar( i, MULTI_BAR_X + MULTI_BG_X, MULTI_BAR_Y_5 + MULTI_BAR_HEIGHT * i + MULTI_BG_Y );
				}
				for ( int i = start * 3; i < end * 3; i++ )
				{
					mMessage[i].DrawGuiMsg();
				}

				GUI.enabled = mGUIEnable;
				mScrollGUI.End();
			}

			// Leaves GUI.enabled on for any later GUI code in this pass.
			GUI.enabled = true;
		}
	}

	
	/// <summary>
	/// ï`âÊ
	/// </summary>
	private void DrawMultiBar( int index, int x, int y )
	{
		Texture2D tex = null;
		GUIStyle  gs = new GUIStyle();

		tex = textureList[2];
		GUI.DrawTexture( new Rect( x, y, tex.width, tex.height ), tex );
		// The bar width is saved before tex is reused, because it sizes the select button.
		int	width = tex.width;

		if ( mGetCardList[index].newFlg != 0 )
		{
			tex = textureList[7];
			GUI.DrawTexture( new Rect( x + BAR_NEW_ICON_X, y + BAR_NEW_ICON_Y, tex.width, tex.height ), tex );
		}

		bool	isNewCheck;
		// Lock takes priority over check: a locked bar always shows texture 6. isNewCheck is the
		// value a click would give an unlocked bar, true when it is unchecked.
		if ( mLockList[index] == true )
		{
			tex = textureList[6];
			isNewCheck = false;
		}
		else if ( mCheckList[index] == false )
		{
			tex = textureList[4];
			isNewCheck = true;
		}
		else
		{
			tex = textureList[5];
			isNewCheck = false;
		}
		GUI.DrawTexture( new Rect( x + MULTI_BAR_CHECK_X, y + MULTI_BAR_CHECK_Y, tex.width, tex.height ), tex );

		gs.normal.background = null;
		// While the GUI is disabled or a touch drag is under way, both buttons are disabled so
		// scrolling does not toggle or select bars. Alpha is also forced to 1 from here on in this
		// pass.
		if ( ( mGUIEnable == false ) || ( Common.GetTouchInput().GetDrag() > 0 ) )
		{
			GUI.enabled = false;
			GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, 1 );
		}
		if ( GUI.Button( new Rect( x + MULTI_BAR_CHECK_X + CHECK_HIT_X, y + MULTI_BAR_CHECK_Y + CHECK_HIT_Y, CHECK_HIT_WIDTH, CHECK_HIT_HEIGHT ), string.Empty, gs ) )
		{
			switch ( mCheckChangeType )
			{
			case eCheckChangeType.CheckOnOff:
				{
					//ÉçÉbÉNèÛë‘Ç≈ÇÕÇ»Ç¢Ç©Ç›Ç‹Ç≈Ç‡ÇÛÅB
					if ( mLockList[index] == false )
					{
						// Second click on the same bar inside the window. isNewCheck was computed
						// from the state the first click left, so every unlocked card of this
						// rarity gets that state. Example: an unchecked bar is clicked twice. The
						// first click checks it; the second sees it checked (isNewCheck false) and
						// checks all unlocked cards of its rarity.
						if ( ( mDoubleCheckTime > 0 ) && ( mDoubleCheckIndex == index ) )
						{
							//Se
							ComStronghold.Sound.PlaySeCheckBox();

							int	rarity = mOwnerCardList[index].GetParam( (int)nsCommon.eCardParameter.RARELITY );
							for ( int i = 0; i < mCheckList.Length; i++ )
							{
								if ( ( mLockList[i] == false ) && ( mOwnerCardList[i].GetParam( (int)nsCommon.eCardParameter.RARELITY ) == rarity ) )
								{
									mCheckList[i] = !isNewCheck;
								}
							}
							// The window restarts but the index stays, so a third quick click
							// repeats the rarity-wide change.
							mDoubleCheckTime = DOUBLE_CHECK_TIME;
						}
						else
						{
							//Se
							ComStronghold.Sound.PlaySeCheckBox();

							// A single click toggles only this bar and opens the window for a
							// double click on it.
							mCheckList[index]	= isNewCheck;
							mDoubleCheckTime	= DOUBLE_CHECK_TIME;
							mDoubleCheckIndex	= index;
						}
					}
				}
				break;
			// Each click cycles the bar from unchecked to checked to locked and back to unchecked;
			// the double-click window is restarted but not used in this mode.
			case eCheckChangeType.CheckLock:
				{
					//Se
					ComStronghold.Sound.PlaySeCheckBox();

					//ÉçÉbÉNèÛë‘Ç≈ÇÕÇ»Ç¢Ç©Ç›Ç‹Ç≈Ç‡ÇÛÅB
					if ( mLockList[index] == false )
					{
						if ( mCheckList[index] == false )
						{
							mCheckList[index] = true;
							mLockList[index] = false;
							mDoubleCheckTime = DOUBLE_CHECK_TIME;
							mDoubleCheckIndex = index;
						}
						else
						{
							mCheckList[index] = false;
							mLockList[index] = true;
							mDoubleCheckTime = DOUBLE_CHECK_TIME;
							mDoubleCheckIndex = index;
						}
					}
					else
					{
						mCheckList[index] = false;
						mLockList[index] = false;
						mDoubleCheckTime = DOUBLE_CHECK_TIME;
						mDoubleCheckIndex = index;
					}
				}
				break;
			}
		}

		else if ( GUI.Button( new Rect( x + MULTI_BAR_CHECK_X + CHECK_HIT_X + CHECK_HIT_WIDTH, y + MULTI_BAR_CHECK_Y, width - ( CHECK_HIT_X + CHECK_HIT_WIDTH ), MULTI_BAR_HEIGHT ), string.Empty, gs ) )
		{
			//Se
			ComStronghold.Sound.PlaySeMenuOn();
			// Set by the select button, which spans from the end of the check hit box to the bar
			// width, e.g. 460 - 60 = 400 wide for a 460-wide bar. Callers read it through
			// SelectBarIndex.
			mSelectBarIndex = index;
		}

		// Restores GUI.enabled after the drag check may have disabled it.
		GUI.enabled = true;
	}

	protected void BeginGroup()
	{
		// Opens a GUI group over the panel rectangle with texture 0; each call must be matched by
		// EndGroup.
		GUI.BeginGroup( new Rect(MULTI_BG_X, MULTI_BG_Y, MULTI_BG_WIDTH, MULTI_BG_HEIGHT), textureList[0] );
	}

	protected void EndGroup()
	{
		GUI.EndGroup();
	}

	private string GetCardName( Owner2Card card )
	{
		// The display name comes from the character id, not from a card parameter.
		var	no		= card.GetCharaId();
		var name	= ComCharaIdList.ComCharaTypeListGetName( no );
		return name;
	}

	private string GetCardOrderName( Owner2Card card )
	{
		// An order value of 0 or below shows the empty-order message instead of a name.
		if ( card.GetParam( (int)eCardParameter.ORDER ) <= 0 )
		{
			return Common.GetMessageLoader().GetMessage( eMsgNum.MSG_ORDER_NAME_EMPTY );
		}
		return ComGame.GetOrderName( card.GetParam( (int)eCardParameter.ORDER ) );
	}

	private string GetCardPotentialName( Owner2Card card )
	{
		// A main skill level of 0 or below shows the empty-potential message.
		if ( card.GetParam( (int)eCardParameter.MAIN_SKILL_LV ) <= 0 )
		{
			return Common.GetMessageLoader().GetMessage( eMsgNum.MSG_POT_NAME_EMPTY );
		}
		return ComGame.GetPotentialName( card.GetParam( (int)eCardParameter.MAIN_SKILL_LV ) );
	}

	private string GetCardAssistName( Owner2Card card )
	{
		// A sub skill level of 0 or below shows the empty-assist message.
		if ( card.GetParam( (int)eCardParameter.SUB_SKILL_LV ) <= 0 )
		{
			return Common.GetMessageLoader().GetMessage( eMsgNum.MSG_ASSIST_NAME_EMPTY );
		}
		return ComGame.GetAssistName( card.GetParam( (int)eCardParameter.SUB_SKILL_LV ) );
	}

	public void SetCheckMarkFromRarity(int _rarity, bool bCheck = true)
	{
		// Loops over mOwnerCardList, so CheckList and LockList must be at least as long; locked
		// cards keep their check state.
		for (int i = 0; i < mOwnerCardList.Length; i++)
		{
			int rare = mOwnerCardList[i].GetParam((int)nsCommon.eCardParameter.RARELITY);
			if (rare != _rarity) continue;
			if (LockList[i]) continue;
			CheckList[i] = bCheck;
		}
	}

	public int GetCheckMarkNum()
	{
		// Returns -1 only before Setup has run, since Setup always leaves a list in place.
		if (mCheckList == null)
			return INVALID_INDEX;

		int cnt = 0;
		for ( int i = 0; i < mCheckList.Length; i++ )
		{
			if ( mCheckList[i] == true )
				cnt++;
		}
		return cnt;
	}

	public int GetLockMarkNum()
	{
		// Returns -1 only before Setup has run, as with the check count.
		if (mLockList == null)
			return INVALID_INDEX;

		int cnt = 0;
		for ( int i = 0; i < mLockList.Length; i++ )
		{
			if ( mLockList[i] == true )
				cnt++;
		}
		return cnt;
	}
}
