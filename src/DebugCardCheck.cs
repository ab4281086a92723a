/*
 * Shows one chosen card at two sizes with a character bust-up, and lists the cards the current
 * user owns, in a Unity debug scene. OnGUI only records choices: the requested card number, a card
 * to add and a selected row. Update acts on them each frame: DispCard rebuilds the display when
 * the requested number changes, GetCard sends the add request, and GetCardData steps through
 * loading the owned cards. A successful add restarts that load so the owned list refreshes. Until
 * the first load reads the owned count, the user section of the GUI stays hidden and the count
 * shows -1.
 */
using UnityEngine;

using nsCommon;

using nsNet;
using nsCardParam2;


public class DebugCardCheck : MonoBehaviour {
	
    /// <summary>
    /// Fetched once in Awake and shared with m_ComCard, which draws through it; the bust-up part is
    /// also placed on it.
    /// </summary>
    private FlashUI             m_FlashUI;

    /// <summary>
    /// Built with two display slots: slot 0 is drawn at eSIZE1 and slot 1 at eSIZE2, both from the
    /// same card.
    /// </summary>
    private nsCommon.ComDisp2dCard	        m_ComCard;
    /// <summary>
    /// Part handles returned by FlashUI.SetData. Only index 0 is filled and used by the loops in
    /// this class.
    /// </summary>
    private int[] 				            m_BustupParts;

	/// <summary>
	/// Card number picked with the slider and arrow buttons. It changes only the labels until it is
	/// copied into m_CardDispReqNo.
	/// </summary>
	private int					            m_CardNo;

    private int                             m_CardDispNo;
    /// <summary>
    /// Awake sets the shown number to 0 and the requested number to 1, so the first DispCard builds
    /// card 1.
    /// </summary>
    private int                             m_CardDispReqNo;

    /// <summary>
    /// Card number to add by debug request, or -1 when none is pending. It is cleared only when
    /// GetCard succeeds, so a failing request is sent again every frame.
    /// </summary>
    private int                             m_GetCardNo;

    /// <summary>
    /// Character number whose texture DispCard is waiting on for the bust-up, or -1 when there is
    /// none.
    /// </summary>
    private int                             m_CharaTexRead;


    /// <summary>
    /// Owned count shown in the GUI. It is copied from m_OwnerCardNumReq only when the load reaches
    /// its final step; -1 means not loaded yet.
    /// </summary>
    private short                           m_OwnerCardNum;
    private short                           m_OwnerCardNumReq;
    /// <summary>
    /// Index of the first owned-card row shown; set by the vertical slider in OnGUI.
    /// </summary>
    private short                           m_OwnerCardListTop;


    /// <summary>
    /// GetCardData state: 0 reads the count, 1 reads the IDs, 2 reads each card, and any other
    /// value finishes the load.
    /// </summary>
    private short                           m_CardDataLoadStep;
    /// <summary>
    /// Index of the next owned card that step 2 loads.
    /// </summary>
    private short                           m_CardDataLoadNo;

    /// <summary>
    /// Owned-list row picked for the detail panel, or -1 when none is picked.
    /// </summary>
    private short                           m_CardSelectNo;

    /// <summary>
    /// Stays true until step 0 of the load succeeds. While it is true, OnGUI returns before drawing
    /// the user section.
    /// </summary>
    private bool                            m_OwnerCardNumFailed;

    private bool                            m_CardDataLoadReq;

    /// <summary>
    /// Set after the first card is shown, so the first rebuild has no earlier texture to release.
    /// </summary>
    private bool                            m_OldCardDeleteFlg;

    public static DbReqTbl m_GetCardData = new DbReqTbl(null, null, 1, DbReqTbl.eType.eLONG, true);

    /// <summary>
    /// Only flipped by OnGUI, which uses it to choose the label of the toggle button.
    /// </summary>
    public static bool                      m_BustupSwitch;


    //* -------------------------------------------------------------- *//
	// 初期化
	//* -------------------------------------------------------------- *//
	void Awake()
	{
        m_FlashUI = nsCommon.Common.RefFlashUI();

        m_ComCard = new nsCommon.ComDisp2dCard(m_FlashUI, 2);
        m_BustupParts = new int[ 2 ];

		// Card numbering starts at 1, which is the slider's lower bound in OnGUI.
		m_CardNo = 1;

        m_CardDispNo = 0;
        m_CardDispReqNo = 1;

        m_GetCardNo = -1;

        m_CharaTexRead = -1;

        m_OwnerCardNum = -1;
        m_OwnerCardNumReq = -1;
        m_OwnerCardListTop = 0;


        m_CardDataLoadStep = 0;
        m_CardDataLoadNo = 0;

        m_CardSelectNo = -1;

        m_CardDataLoadReq = false;

        m_OldCardDeleteFlg = false;

        m_BustupSwitch = false;

        // Handles start at -1 before SetData fills them.
        for( int i = 0; i < 1; i++ )
        {
            m_BustupParts[ i ] = -1;
        }

        int     PartsID = 244;

        {
            string[]        tmpStr = ns_CARD._card_anm_data.AnmList;

            for( int i = 0; i < 1; i++ )
            {
                m_BustupParts[ i ] = m_FlashUI.SetData( 1, tmpStr, PartsID, false );
                m_FlashUI.PlayAnimeOnce( m_BustupParts[ i ], (short)( 0 + i ) );
                // The x position is 280 + i * 260, so part 0 sits at (280, 200).
                m_FlashUI.SetPos( m_BustupParts[ i ], (float)( 280 + i * 260 ), 200 );

            }
        }
	}

    //* -------------------------------------------------------------- *//
	// 開始直後処理
	//* -------------------------------------------------------------- *//
	void Start()
    {

        // Card display data is initialised here, before any load or DispCard call uses m_ComCard.
        m_ComCard.ComDisp2dCardInitData();

        m_OwnerCardNum = -1;
        m_OwnerCardNumReq = -1;

        m_OwnerCardNumFailed = true;

        // The owned-card load is requested only when a non-negative user ID exists. Otherwise
        // m_OwnerCardNumFailed stays true and the user section never appears.
        if( 0 <= nsCommon.ComUser.ComUserGetUserId() )
        {
            m_CardDataLoadReq = true;
            m_CardDataLoadStep = 0;
        }

    }
    

	//* -------------------------------------------------------------- *//
	// 破棄
	//* -------------------------------------------------------------- *//
	public void Destroy()
	{
	}

	//* -------------------------------------------------------------- *//
	// 毎フレーム処理
	//* -------------------------------------------------------------- *//
	void Update()
    {

        // DispCard runs every frame, because the card slots and the pending texture read need
        // per-frame polling.
        DispCard();

        if( 0 <= m_GetCardNo )
        {
            if( GetCard() == true )
            {
                m_GetCardNo = -1;
            }

        }

        // GetCardData advances at most one step per frame while a load is requested.
        if( m_CardDataLoadReq == true )
        {
            GetCardData();
        }

	}

    private void GetCardData()
    {

        // Each step polls its load call and moves on only once that call returns 2. Any other
        // return leaves the step unchanged, and the call is retried next frame.
        switch( m_CardDataLoadStep )
        {
            case 0:
                if( nsCommon.ComLoad.OwnerCardNumLoad(true) ==  2 )
                {
                    m_OwnerCardNumReq   = (short)nsCommon.ComUser.ComUserGetCardNum();
                    m_OwnerCardNumFailed = false;
                    m_CardDataLoadNo    = 0;
                    m_CardDataLoadStep  = 1;


                    // With no owned cards, steps 1 and 2 are skipped and the default case
                    // publishes a count of 0.
                    if( m_OwnerCardNumReq == 0 )
                    {
                        m_OwnerCardNum      = 0;
                        m_CardDataLoadStep  = -1;
                    }
                }
                break;

            case 1:
                if( nsCommon.ComLoad.OwnerCardIdLoad(true) ==  2 )
                {
                    m_CardDataLoadStep  = 2;
                }
                break;

            case 2:
                if( nsCommon.ComLoad.ComOwner2CardDataLoad1( m_CardDataLoadNo,true) ==  2 )
                {
                    m_CardDataLoadNo++;
                    
                    // Loads one card per completed call. With 3 owned cards, indices 0, 1 and 2
                    // load, then the step becomes -1.
                    if( m_OwnerCardNumReq <= m_CardDataLoadNo )
                    {
                        m_CardDataLoadStep  = -1;
                    }
                }
                break;
            
            // Publishes the count, then resets the step to 0 and clears the request, so the next
            // GetCard success starts a fresh load from step 0.
            default:
                m_OwnerCardNum      = m_OwnerCardNumReq;
                m_CardDataLoadStep  = 0;
                m_CardDataLoadReq   = false;
                break;
        }
        
    }

    private void DispCard()
    {

        // The card is rebuilt only on a change of the requested number, not every frame.
        if( m_CardDispNo != m_CardDispReqNo )
        {
            nsCommon.Owner2Card OwnerCard = new nsCommon.Owner2Card();
            OwnerCard.SetParam( 0, m_CardDispReqNo );
            OwnerCard.SetParamUpdate2();


            // Must run before m_CardDispNo is overwritten below, because the released texture
            // belongs to the character of the card that was shown until now.
            if( m_OldCardDeleteFlg == true )
            {
                nsCommon.Owner2Card OldOwnerCard = new nsCommon.Owner2Card();
                OldOwnerCard.SetParam( 0, m_CardDispNo );
                OldOwnerCard.SetParamUpdate2();

                m_ComCard.ComDisp2dCardSetCharaTexRelease( OldOwnerCard.GetParam( nsCommon.Owner2Card.CHARA_NO ) );

                m_OldCardDeleteFlg = false;
            }

            // Both slots show the same card, so each gets the same character texture.
            m_ComCard.ComDisp2dCardInitCharaTex( 0, OwnerCard.GetParam( nsCommon.Owner2Card.CHARA_NO ) );
            m_ComCard.ComDisp2dCardInitCharaTex( 1, OwnerCard.GetParam( nsCommon.Owner2Card.CHARA_NO ) );

            m_CardDispNo = m_CardDispReqNo;
            m_OldCardDeleteFlg = true;

            m_ComCard.ComDisp2dCardInitDispStart( 0, OwnerCard, nsCommon.ComDisp2dCard.eCardSize.eSIZE1 );
            m_ComCard.ComDisp2dCardInitDispStart( 1, OwnerCard, nsCommon.ComDisp2dCard.eCardSize.eSIZE2 );

            m_ComCard.ComDisp2dCardSetPos( 0, 15, 190 );
            m_ComCard.ComDisp2dCardSetPos( 1, 180, 190 );

            m_ComCard.ComDisp2dCardSetDispFlg( 0, true );
            m_ComCard.ComDisp2dCardSetDispFlg( 1, true );

            m_FlashUI.SetDrawFlag( m_BustupParts[ 0 ], true );


            // Queues the bust-up texture. It is applied further down once the asset read reports
            // done.
            m_CharaTexRead = OwnerCard.GetParam( nsCommon.Owner2Card.CHARA_NO );



            {
                // If a DebugCardCheckScene object exists, its DebugCharaModelCheck is asked to
                // load the model for the same card.
                GameObject                  obj = GameObject.Find( "DebugCardCheckScene" );
                DebugCharaModelCheck        dCharaCheck;

                if( obj != null )
                {
                    dCharaCheck = obj.GetComponent<DebugCharaModelCheck>();
                    dCharaCheck.ReqModelLoad( OwnerCard );
                }
            }


        }

        // Both slots are updated every frame, whether or not a rebuild happened.
        m_ComCard.ComDisp2dCardContDispUpdate( 0 );
        m_ComCard.ComDisp2dCardContDispUpdate( 1 );


        if( 0 <= m_CharaTexRead )
        {
            // The read is polled each frame. Once it reports true, the texture file and ID are
            // applied to the bust-up part, and the number is reset to -1 so this runs once per
            // card.
            if( nsCommon.ComAssetBundle.ComAssetBundleContReadCharaTex( m_CharaTexRead ) == true )
            {

                int[]       DispWindow = new int[ 1 ] { 0 };

                {
                    int     TexId;

                    for( int i = 0; i < 1; i++ )
                    {
                        DispWindow[ 0 ] = 0;

                        string      tmpFileName = Common2dData.CommonCharaTexDataGetFileName( m_CharaTexRead );

                        TexId = nsCommon.ComDisp2dCard.ComDisp2dCardGetTexData( m_CharaTexRead, (int)Common2dData.ePARAM.eTEX_ID7 );

                        m_FlashUI.SetOtherTexture( m_BustupParts[ i ], DispWindow, tmpFileName );
                        m_FlashUI.ReplaceImageOtherTex( m_BustupParts[ i ], 5182, TexId, 0 );

                    }
                }

                m_CharaTexRead = -1;

            }
        }

        m_FlashUI.SetDrawFlag( m_BustupParts[ 0 ], true );


    }



	//* -------------------------------------------------------------- *//
	// 描画処理
	//* -------------------------------------------------------------- *//
	void OnGUI()
	{

        nsCommon.Common.SetupResolutionForGUI();

        nsCommon.Owner2Card     OwnerCard;
        nsCommon.Param2Card     ParamCard;

        string					msg = null;
		int						x = 80, y = 120;

        int         i=0;

        // Hides both card slots and clears the bust-up part before changing scene. The return
        // skips the rest of this GUI pass.
        if (GUI.Button(new Rect(700, 20, 100, 30), "Return Menu")) {

            m_ComCard.ComDisp2dCardSetDispFlg( 0, false );
            m_ComCard.ComDisp2dCardSetDispFlg( 1, false );

            for( int i2 = 0; i2 < 1; i2++ )
            {
                m_FlashUI.SetDrawFlag( m_BustupParts[ i2 ], false );
                m_FlashUI.ClearData( m_BustupParts[ i2 ] );
            }

			nsCommon.Common.ChangeScene("DebugStartMenu");
			return;
		}

        if( m_BustupSwitch == true ) {
			if (GUI.Button(new Rect(700, 60, 100, 30), "Disp Model")) {
                m_BustupSwitch = false;
			}
		}
		else {
			if (GUI.Button(new Rect(700, 60, 100, 30), "Disp BustUp")) {
                m_BustupSwitch = true;
			}
			
		}

	    // On phones i becomes 1, which selects the second column of the unit name table further
	    // down. i is later reused as the list loop counter.
	    if( nsCommon.Common.CheckPhone() == true ) {
			i=1;
		}

		y = 30;
 
        float   value = 1;
        // With m_CardParamDataNum = 100, maxvalue is 99. Both the slider and the ">" buttons then
        // stop at 98.
        float   maxvalue = nsCommon.Param2Common.m_CardParamDataNum - 1;
        value = m_CardNo;
        m_CardNo = (int)GUI.HorizontalSlider (new Rect (100, y+15, 200, 30), value, 1, maxvalue-1);

        // The large arrows change only the number; the smaller arrows below also request the
        // display rebuild.
        if( GUI.Button(new Rect( 40,  y,  50, 50 ), "<" ) == true ) {
			if( m_CardNo > 1 ) {
				m_CardNo--;
			}
		}

		if( GUI.Button(new Rect( 40,  y+50,  50, 30 ), "<" ) == true ) {
			if( m_CardNo > 1 ) {
				m_CardNo--;
			}
			m_CardDispReqNo = m_CardNo;
		}

		if( GUI.Button(new Rect( 310,  y,  50, 50 ), ">" ) == true ) {
            if (m_CardNo < (maxvalue - 1))
            {
				m_CardNo++;
			}
		}

		if( GUI.Button(new Rect( 310,  y+50,  50, 30 ), ">" ) == true ) {
			if (m_CardNo < (maxvalue - 1))
			{
				m_CardNo++;
			}
			m_CardDispReqNo = m_CardNo;
		}

		if( GUI.Button(new Rect( 100, 150, 200, 30 ), "Disp Update" ) == true ) {
			m_CardDispReqNo = m_CardNo;
		}


		x = 120;
		y = 60;
        GUI.Label(new Rect(170, y, 50, 50), "No." + m_CardNo);

        y += 20;

        ParamCard = nsCommon.Param2Common.Param2CommonGetParamCard( m_CardNo );

        if( CardData2Import.m_CardNameStr.Length > m_CardNo && CardData2Import.m_CardNameStr[ m_CardNo, 0 ] != null )
        {
            GUI.Label(new Rect(x, y, 300, 50), "" + CardData2Import.m_CardNameStr[ m_CardNo, 0 ] );
        }
        y += 20;

        if( OtherDataImport1.m_DebugCharaNameStr.Length > ParamCard.GetParam( (int)eProfile_Param.eDebug_Param_Chara_No ) )
        {
            if( OtherDataImport1.m_DebugCharaNameStr.Length / 2 > ParamCard.GetParam( (int)eProfile_Param.eDebug_Param_Chara_No ) )
            {
                msg =  "Chara : " + OtherDataImport1.m_DebugCharaNameStr[ ParamCard.GetParam( (int)eProfile_Param.eDebug_Param_Chara_No ), 0 ];
                GUI.Label(new Rect(x, y, 300, 50), msg );
            }
        }
        y += 20;

        if( UnitParam2Import.m_UnitNameStr.Length / 2 > ParamCard.GetParam( (int)eProfile_Param.eColde_Unit_ID ) )
        {
            msg =  "Arm    : " + UnitParam2Import.m_UnitNameStr[ ParamCard.GetParam( (int)eProfile_Param.eColde_Unit_ID ), i ];
            GUI.Label(new Rect(x, y, 300, 50), msg );
        }
        y += 20;

        // While the owned count has not loaded, the user name, the import button and the owned
        // list are not drawn.
        if( m_OwnerCardNumFailed == true ) {
            return;
        }

        GUI.Label(new Rect(400, 25, 250, 30), "USER : " + nsCommon.ComUser.ComUserGetUserName() );

        // Only records the request; Update sends it through GetCard.
        if (GUI.Button(new Rect(400, 50, 200, 50), "Import Card  No." + m_CardNo ) == true ) {
            m_GetCardNo = m_CardNo;
        }




        x = 360;
        y = 110;

	    if( nsCommon.Common.CheckPhone() == true ) {
		    GUI.Label(new Rect(x+50, y+0, 150, 30), "Card Num : " + m_OwnerCardNum );

	    }
	    else {
		    GUI.Label(new Rect(x+50, y+0, 150, 30), "所持枚数 : " + m_OwnerCardNum );
	    }


        y = 140;

        short   ShowCardNum = 8;

        // The scroll slider appears only for more than 8 owned cards. With 12 cards the top row
        // ranges from 0 to 4, so rows 4 to 11 are the last page.
        if( m_OwnerCardNum > ShowCardNum ) {
            value = m_OwnerCardListTop;
		    m_OwnerCardListTop = (short)GUI.VerticalSlider (new Rect (x, y, 30, 320), value, 0, m_OwnerCardNum - ShowCardNum);
        }

        short   ListID;

        x +=20;

        int SPACE = 40;
	    // Stops early at the end of the owned list or at the first card with no parameters.
	    for( i = 0; i < ShowCardNum; i++ ) {

            ListID = (short)( m_OwnerCardListTop + i );

            if( m_OwnerCardNum <= ListID ) {
                break;
            }
            OwnerCard = nsCommon.ComUser.ComUserGetComOwner2Card( ListID ).ComOwner2CardGetCardParam();
            if( OwnerCard == null ) {
                break;
            }

            // The selected row is marked with ">" before its index.
            if( m_CardSelectNo == ListID ) {
                GUI.Label(new Rect(x, y+SPACE*i+10, 50, SPACE), ">" + ListID );
            }
            else {
                GUI.Label(new Rect(x, y+SPACE*i+10, 50, SPACE), "" + ListID );
            }

            msg =  "";
            msg += "ID : ";
            msg += OwnerCard.GetId();
            msg += "\n";
            msg += OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_ID );
            msg += " : ";
            if( OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_ID ) < 1375 )
            {
                msg += CardData2Import.m_CardNameStr[ OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_ID ), 0 ];
            }


            if( GUI.Button(new Rect( x+30, y+SPACE*i, 180,  SPACE ), msg) == true ) {
                m_CardSelectNo = ListID;
            }

	    }

        // The detail panel for the selected row adds the level to the ID and name lines shown in
        // the list.
        if( 0 <= m_CardSelectNo ) {

            x = 650;
            y = 80;

            OwnerCard = nsCommon.ComUser.ComUserGetComOwner2Card( m_CardSelectNo ).ComOwner2CardGetCardParam(); 

            msg =  "";
            msg += "ID : ";
            msg += OwnerCard.GetId();
            msg += "\n";
            msg += OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_ID );
            msg += " : ";
            if( OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_ID ) < 1375 )
            {
                msg += CardData2Import.m_CardNameStr[ OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_ID ), 0 ];
            }
            msg += "\n";
            msg += "LEVEL : ";
            msg += OwnerCard.GetParam( (int)eProfile_Param.eColde_Charactor_Exp_Lv );
            msg += "\n";

            GUI.Label(new Rect(x, y, 200, 500 ), msg );
        }



	}
 
    /// <summary>
    /// Sends the debug request to add m_GetCardNo. Any result at or above eSUCCESS counts as
    /// success, which relies on the order of ECOM_NET_RESULT. On success it re-requests the
    /// owned-card load so the count and list refresh. Otherwise it returns false, and Update calls
    /// it again next frame.
    /// </summary>
    private bool GetCard()
    {
        nsCommon.ComNet.ECOM_NET_RESULT     tmpNetResult;

        tmpNetResult = nsCommon.Common.GetComNet().ComNetSetAddNewCardDebug( m_GetCardNo );

        if( tmpNetResult >= nsCommon.ComNet.ECOM_NET_RESULT.eSUCCESS ) {

            m_CardDataLoadReq = true;
            return true;
        }

        return false;



    }



}//End of Class: DebugCardCheck
