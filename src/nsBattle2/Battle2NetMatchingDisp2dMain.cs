/*
 * Drives the opponent-selection screen of a network battle: it builds the Flash UI panels, then
 * runs a per-frame step machine that waits for the join state to reach eSELECT1_SUCCESS and picks
 * up to four opponents at random from the matching data. It fills one panel per frame, handles
 * hover and touch on the panels and the reload button, and confirms a choice through a YES/NO
 * dialog. Call InitAll once, then ContMain each frame; other code reads GetSelectCancelFlg, can
 * set a reload request, and must call EndAll to release the created UI. Normal and arena battles
 * share the flow but use separate enemy lists, list sizes and animation numbers.
 */
using UnityEngine;
using nsCommon;
using nsMsgEnum;

namespace nsBattle2 {
	/// <summary>
	/// Owns up to four opponent panels. Every per-panel array (names, cards, panel handles, number
	/// handles, data indices) has length 4, and the hit loop uses index 4 for the reload button.
	/// </summary>
	public class Battle2NetMatchingDisp2dMain {
		private const int	EN_PANEL_WIDE_NUM	= 2;
		private const int	EN_PANEL_HEIGHT		= 200;
		private const int	EN_PANEL_WIDTH		= 321;
		/// <summary>
		/// Draw priorities passed to SetPri, SetScorePri and the card and tutorial helpers. The
		/// button and panel values are equal, so those parts share one priority.
		/// </summary>
		private const short	PRI_DEF		= 3;
		private const short	PRI_PANEL	= 4;
		private const short	PRI_CARD	= 5;
		private const short	PRI_BUTTON	= 4;
		private const short	PRI_TUTO	= 6;

		private Battle2NetMatchingMain					m_MatchingMain;
		private FlashUI									m_FlashUI;
		private ScrollUI								m_Scroll;
		/// <summary>
		/// One text object per panel, positioned each frame next to its panel.
		/// </summary>
		private Message [ ]								m_UserName;
		private ComDisp2dCard							m_ComCard;
		/// <summary>
		/// Current step. It only changes through SetMainStep, which also zeroes m_CntMainStep.
		/// </summary>
		private Battle2NetMatchingDisp2dMain.eMainStep	m_MainStep;
		/// <summary>
		/// Flash handles for the fixed parts, indexed by eParts; -1 until InitDisp creates them.
		/// </summary>
		private int [ ]									m_Parts;
		private int [ ]									m_EnemyParts;
		/// <summary>
		/// Per panel, the score-number handles indexed by eEnPartsNumber; -1 means none was
		/// created, which EndAll checks before clearing.
		/// </summary>
		private int [ , ]								m_EnPartsNumber;
		/// <summary>
		/// Per panel slot, an index into the matching main's enemy list, or -1 for an empty slot.
		/// After the Get*EnemyData methods run, the valid entries sit at the front.
		/// </summary>
		private int [ ]									m_EnDataList;
		/// <summary>
		/// Frames since the current step began. ContMain adds 1 before dispatching, so the first
		/// frame of a step sees 1.
		/// </summary>
		private int										m_CntMainStep;
		/// <summary>
		/// Frames since the back button was accepted; it drives the cancel sound and the fade-out
		/// timing.
		/// </summary>
		private int										m_CntBackButton;
		/// <summary>
		/// Panels loaded so far. Panels below this index are positioned and can be touched.
		/// </summary>
		private int										m_EnemyNum;
		private int										m_PanelPosY;
		/// <summary>
		/// Touch that was committed: 0 to 3 for a panel, 4 for the reload button, -1 for none.
		/// While it is set, new hit checks and the back button are blocked.
		/// </summary>
		private int										m_TouchPanelNo;
		/// <summary>
		/// The hovered or touched index from the previous frame. The panel loop uses it to play the
		/// leave animation once.
		/// </summary>
		private int										m_SelectPanelNo;
		/// <summary>
		/// Frames left during which hit checks are skipped after the dialog is answered NO.
		/// </summary>
		private int										m_DialogAfterFreeze;
		private int										m_TutoTextPage;
		/// <summary>
		/// Raw id of the enemy shown in the open dialog; it is recorded when the player answers
		/// YES.
		/// </summary>
		private int										m_SelectEnemyId;
		private bool									m_SelectCancelFlg;
		private bool									m_BackButtonFlg;
		private bool									m_DialogDispFlg;
		private bool									m_SelectOkFlg;
		private bool									m_ReloadReq;
		private bool									m_TutoTextFlg;

		/// <summary>
		/// Column index into m_EnPartsNumber for each number shown on a panel; eNUM is the column
		/// count.
		/// </summary>
		enum eEnPartsNumber
		{
			eLEVEL = 0,
			eCOST,
			eBATTLE_NUM,
			eARENA_PER,

			eNUM
		}
		/// <summary>
		/// Screen steps, run in order INIT, ENEMY_DATA, SELECT_MAIN, FINISH. A reload goes back
		/// from SELECT_MAIN to ENEMY_DATA.
		/// </summary>
		enum eMainStep
		{
			eINIT = 0,
			eENEMY_DATA,
			eSELECT_MAIN,
			eFINISH,

			eNUM
		}
		/// <summary>
		/// Slots of m_Parts; eNUM sizes the array.
		/// </summary>
		enum eParts
		{
			eBG	= 0,
			eMAIN_BASE,
			eBUTTON1,

			eNUM
		}

		/// <summary>
		/// Allocates the four-slot arrays and sets every handle to -1. No Flash data is created
		/// here; InitAll does that.
		/// </summary>
		public Battle2NetMatchingDisp2dMain( Battle2NetMatchingMain matching )
		{
			m_MatchingMain = matching;
			m_FlashUI = Common.RefFlashUI( );
			m_Scroll = new ScrollUI( ScrollUI.eScrollType.SCROLL_ONLY );
			m_UserName = new Message[ 4 ];
			m_ComCard = new ComDisp2dCard( m_FlashUI, 4 );
			m_Parts = new int[ (int)eParts.eNUM ];
			m_EnemyParts = new int[ 4 ];
			m_EnPartsNumber = new int[ 4, (int)eEnPartsNumber.eNUM ];
			m_EnDataList = new int[ 4 ];
			for( int i = 0; i < 4; i++ )
			{
				m_UserName[ i ] = new Message( );
			}
			m_MainStep = eMainStep.eINIT;
			m_CntBackButton = 0;
			m_PanelPosY = 0;
			m_TutoTextPage = 0;
			m_SelectEnemyId = -1;
			m_SelectCancelFlg = false;
			m_BackButtonFlg = false;
			m_TutoTextFlg = false;

			for( int i = 0; i < (int)eParts.eNUM; i++ )
			{
				m_Parts[ i ] = -1;
			}
			for( int i = 0; i < 4; i++ )
			{
				m_EnemyParts[ i ] = -1;
			}
			for( int i = 0; i < 4; i++ )
			{
				for( int j = 0; j < (int)eEnPartsNumber.eNUM; j++ )
				{
					m_EnPartsNumber[ i, j ] = -1;
				}
			}
			Battle2NetMatchingDisp2dMainSetMainStep( eMainStep.eINIT );
		}
		/// <summary>
		/// Per-frame entry. Once the back button is accepted, the cancel sequence runs every frame
		/// alongside whichever step is active.
		/// </summary>
		public void Battle2NetMatchingDisp2dMainContMain( )
		{
			Common.AddCount( ref m_CntMainStep, 1 );
			if( m_BackButtonFlg )
			{
				Battle2NetMatchingDisp2dMainContBackButtonAfter( );
			}
			switch( m_MainStep )
			{
			// Runs once: clears the cancel flag in ComGame, moves on and starts the fade-in.
			case eMainStep.eINIT:
				ComGame.SetMatchingCancelFlg( false );
				Battle2NetMatchingDisp2dMainSetMainStep( eMainStep.eENEMY_DATA );
				GUIFader.StartFadeIn( );
				break;
			// Waits here until the join state reports eSELECT1_SUCCESS, both on first entry and
			// after a reload.
			case eMainStep.eENEMY_DATA:
				Battle2NetMatchingDisp2dMainContEnemyData( );
				break;
			case eMainStep.eSELECT_MAIN:
				Battle2NetMatchingDisp2dMainContSelectMain( );
				break;
			case eMainStep.eFINISH:
				// m_CntMainStep is 1 only on the first frame after entering FINISH, so the join
				// state is advanced exactly once.
				if( m_CntMainStep == 1 )
				{
					m_MatchingMain.Battle2NetMatchingMainAddJoinStat( );
				}
				break;
			}

		}
		/// <summary>
		/// Creates the display parts and card data. In the BATTLE1 tutorial it also shows the first
		/// of two tutorial pages, and this blocks panel touches until both pages are done.
		/// </summary>
		public void Battle2NetMatchingDisp2dMainInitAll( )
		{
			Battle2NetMatchingDisp2dMainInitDisp( );
			m_ComCard.ComDisp2dCardInitData( );
			if( ComTutorial.GetTutoNo( ) == ComTutorial.eTutoNo.eBATTLE1 )
			{
				ComDisp2dTuto.ComDisp2dTutoInitData( );
				ComDisp2dTuto.ComDisp2dTutoSetPri( PRI_TUTO );
				ComDisp2dTuto.ComDisp2dTutoSetDispFlg( true );
				ComDisp2dTuto.ComDisp2dTutoSetText( (int)nsMatch_mem_Tuto.Match_mem_TutoData.StMsgIDList.MATCHEXAM1_0, 1, true );
				m_TutoTextFlg = true;
			}
		}
		/// <summary>
		/// Releases everything InitAll and the panels created. Number handles still at -1 are
		/// skipped, so this also runs safely if InitDisp never ran.
		/// </summary>
		public void Battle2NetMatchingDisp2dMainEndAll( )
		{
			for( int i = 0; i < 4; i++ )
			{
				for( int j = 0; j < (int)eEnPartsNumber.eNUM; j++ )
				{
					if( m_EnPartsNumber[ i, j ] >= 0 )
					{
						m_FlashUI.ClearScoreData( m_EnPartsNumber[ i, j ] );
					}
				}
			}
			for( int i = 0; i < 4; i++ )
			{
				m_UserName[ i ].SetDrawFlag( false );
				m_UserName[ i ].Release( );
			}
			m_ComCard.ComDisp2dCardSetRelease( );
			ComDisp2dButton.ComDisp2dButtonSetBackButtonEnd( );
			m_Scroll.Destroy( );
			m_FlashUI.ClearDataScene( );
		}
		/// <summary>
		/// Any step change restarts the frame counter, which the steps use for their first-frame
		/// setup.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainSetMainStep( Battle2NetMatchingDisp2dMain.eMainStep step )
		{
			m_MainStep = step;
			m_CntMainStep = 0;
		}
		/// <summary>
		/// Becomes true only after the back-button fade-out has finished.
		/// </summary>
		public bool Battle2NetMatchingDisp2dMainGetSelectCancelFlg( )
		{
			return m_SelectCancelFlg;
		}
		/// <summary>
		/// Can be set from outside or by touching the reload button. SelectMain consumes it on the
		/// next pass unless a selection is fading out.
		/// </summary>
		public void Battle2NetMatchingDisp2dMainSetReloadReq( bool fg1 )
		{
			m_ReloadReq = fg1;
		}

		/// <summary>
		/// Creates the background, base, reload button and four hidden enemy panels, plus four
		/// hidden right-aligned numbers per panel. The panel loop starts animation 5 in arena
		/// battles and 0 otherwise, matching the numbers the SetPanelData methods use.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainInitDisp( )
		{
			string [ ]	anm1;
			int			i1;
			int			ptNo;
			short		anmPNo;
			int			[ ]	anmNo = new int[ 1 ];
			int			[ ]	anmTime = new int[ 1 ];

			ptNo = 144;
			anm1 = nsCOMMON.common_anm_data.AnmList;
			i1 = (int)common_anm_dataConst.EN_flash_common_anm.common_anm_0005;
			m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBG ] = m_FlashUI.SetData( i1, anm1, ptNo, true );
			m_FlashUI.SetPri( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBG ], PRI_DEF );

			ptNo = 224;
			anm1 = nsMATCH_MEM.match_mem_anm_data.AnmList;
			i1 = (int)match_mem_anm_dataConst.EN_flash_match_mem_anm.match_mem_anm_0000;
			m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eMAIN_BASE ] = m_FlashUI.SetData( i1, anm1, ptNo, true );
			m_FlashUI.SetPri( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eMAIN_BASE ], PRI_DEF );

			i1 = (int)match_mem_anm_dataConst.EN_flash_match_mem_anm.match_mem_anm_0002;
			m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ] = m_FlashUI.SetData( i1, anm1, ptNo, true );
			m_FlashUI.SetPri( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ], PRI_BUTTON );
			m_FlashUI.PlayAnimeOnce( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ], (short)( 0 ) );
			m_FlashUI.SetPos( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ], 673, 180 );

			i1 = (int)match_mem_anm_dataConst.EN_flash_match_mem_anm.match_mem_anm_0001;
			anmNo[ 0 ] = 0;
			anmTime[ 0 ] = 149;
			if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg( ) )
			{
				anmPNo = (short)( 5 );
			}
			else
			{
				anmPNo = (short)( 0 );
			}
			for( int i = 0; i < 4; i++ )
			{
				// SetData2 is given animation 0 with time 149 and false, and the panel stays
				// hidden until its data is filled in.
				m_EnemyParts[ i ] = m_FlashUI.SetData2( i1, anm1, ptNo, anmNo, anmTime, false );
				m_FlashUI.SetPri( m_EnemyParts[ i ], PRI_PANEL );
				m_FlashUI.PlayAnimeOnce( m_EnemyParts[ i ], anmPNo );
				m_ComCard.ComDisp2dCardSetDispFlg( i, false );
			}

			for( int i = 0; i < 4; i++ )
			{
				m_EnPartsNumber[ i, (int)eEnPartsNumber.eLEVEL ] = m_FlashUI.SetScoreData( m_EnemyParts[ i ], (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_num.kiji_list_l__num, 0 );
				m_EnPartsNumber[ i, (int)eEnPartsNumber.eCOST ] = m_FlashUI.SetScoreData( m_EnemyParts[ i ], (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_num.kiji_list_l__num_0000, 0 );
				m_EnPartsNumber[ i, (int)eEnPartsNumber.eBATTLE_NUM ] = m_FlashUI.SetScoreData( m_EnemyParts[ i ], (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_num.kiji_list_l__num_0002, 0 );
				m_EnPartsNumber[ i, (int)eEnPartsNumber.eARENA_PER ] = m_FlashUI.SetScoreData( m_EnemyParts[ i ], (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_num.kiji_syougou3_num, 0 );
				// Loops through eARENA_PER, the last column, so all four numbers per panel are
				// configured.
				for( int j = 0; j <= (int)eEnPartsNumber.eARENA_PER; j++ )
				{
					m_FlashUI.SetScoreSide( m_EnPartsNumber[ i, j ], (int)FlashUI.eSCORE_SIDE.RIGHT );
					m_FlashUI.SetScorePri( m_EnPartsNumber[ i, j ], PRI_PANEL );
					m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ i, j ], false );
				}
			}
			// The second argument is false only in the BATTLE1 tutorial, where ChkBackButton also
			// ignores the button.
			if( ComTutorial.GetTutoNo( ) == ComTutorial.eTutoNo.eBATTLE1 )
			{
				ComDisp2dButton.ComDisp2dButtonInitBackButtonStart( PRI_BUTTON, false );
			}
			else
			{
				ComDisp2dButton.ComDisp2dButtonInitBackButtonStart( PRI_BUTTON, true );
			}
		}
		/// <summary>
		/// Accepts the back button only outside the BATTLE1 tutorial, only once, and only after
		/// more than 30 frames in the current step.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainChkBackButton( )
		{
			//BATTLE1終了テクニックチュートリアル中はBackButtonを作らない
			if( ComTutorial.GetTutoNo( ) == ComTutorial.eTutoNo.eBATTLE1 )
			{
				return;
			}
			if( m_BackButtonFlg )
			{
				return;
			}
			if( ComDisp2dButton.ComDisp2dButtonContBackButtonUpdate( ) && m_CntMainStep > 30 && ! m_BackButtonFlg )
			{
				m_BackButtonFlg = true;
				m_CntBackButton = 0;
			}
		}
		/// <summary>
		/// Runs every frame after the back button is accepted. Frame 1 plays the cancel sound,
		/// frame 15 starts the fade-out, and the cancel flag is raised once the fader reports the
		/// fade-out finished.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainContBackButtonAfter( )
		{
			m_CntBackButton++;
			if( m_CntBackButton == 1 )
			{
				Common.GetComSound( ).SetCancel( );
			}
			if( m_CntBackButton == 15 )
			{
				GUIFader.StartFadeOut( );
			}
			if( GUIFader.IsEndFadeOut( ) )
			{
				m_SelectCancelFlg = true;
			}
		}

		/// <summary>
		/// Polls the join state. Until it succeeds, the back button is the only input handled.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainContEnemyData( )
		{
			if( m_MatchingMain.Battle2NetMatchingMainGetJoinStat( ) == eJoinStat.eSELECT1_SUCCESS )
			{
				Battle2NetMatchingDisp2dMainSetMainStep( eMainStep.eSELECT_MAIN );
			}
			else
			{
				Battle2NetMatchingDisp2dMainChkBackButton( );
			}
		}
		/// <summary>
		/// Selection step. It loads panels one per frame, tracks hover and touch, positions panels,
		/// runs the dialog and tutorial, and finally either fades out to FINISH or resets for a
		/// reload.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainContSelectMain( )
		{
			enHitState hit1;
			int i, touch, posx, posy;
			// Top-left corner of each panel: two columns at x 11 and 338, rows at y 76 and 280.
			// For example, panel 3 sits at (338, 280).
			int [ , ]	panelPos =
				{
				{  11, (11)+65 },
				{ 338, (11)+65 },
				{  11, (11)+65+204 },
				{ 338, (11)+65+204 },
				};

			// First frame of this step, including after each reload: hide all panels, pick new
			// opponents and reset the touch and dialog state.
			if( m_CntMainStep == 1 )
			{
				for( i = 0; i < 4; i++ )
				{
					Battle2NetMatchingDisp2dMainSetClearEnemyPanelData( i );
				}
				if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg( ) )
				{
					Battle2NetMatchingDisp2dMainGetArenaEnemyData( );
				}
				else
				{
					Battle2NetMatchingDisp2dMainGetEnemyData( );
				}
				m_EnemyNum = 0;
				m_PanelPosY = 0;
				m_TouchPanelNo = -1;
				m_SelectPanelNo = -1;
				m_DialogAfterFreeze = 0;
				m_DialogDispFlg = false;
				m_SelectOkFlg = false;
			}
			// Fills at most one panel per frame. The slot only advances when the fill succeeds, so
			// a panel whose character texture is still loading is retried next frame. Because the
			// list is compacted, the first -1 entry stops loading.
			if( m_EnemyNum < 4 && m_EnDataList[ m_EnemyNum ] >= 0 )
			{
				if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg( ) )
				{
					if( Battle2NetMatchingDisp2dMainSetArenaEnemyPanelData(  m_EnemyNum ) )
					{
						m_EnemyNum++;
					}
				}
				else
				{
					if( Battle2NetMatchingDisp2dMainSetEnemyPanelData(  m_EnemyNum ) )
					{
						m_EnemyNum++;
					}
				}
			}
			// Counted down before the hit check, so a value of 6 set after a NO answer skips the
			// checks on five frames and resumes them on the sixth.
			if( m_DialogAfterFreeze > 0 )
			{
				m_DialogAfterFreeze--;
			}

			touch = -1;
			// Input is ignored while a touch is committed, the back button is active or the
			// tutorial text is showing.
			if( m_TouchPanelNo < 0 && ! m_BackButtonFlg && ! m_TutoTextFlg )
			{
				//ダイアログ表示中のチェックなし
				//5個以上のパネルのHDCHK結果ははRANGEのままなのでこれを使う。
				//しかし、5個以上にはdownを割り当てないので4なら使わないなど
				for( i = 0; i < 5; i++ )
				{
					// Skips panels that are not loaded yet. Index 4 is the reload button, which is
					// always checked.
					if( i >= m_EnemyNum && i < 4 )
					{
						continue;
					}
					if( m_DialogAfterFreeze > 0 )
					{
						continue;
					}
					if( i < 4 )
					{
						hit1 = m_FlashUI.CheckClickHitPos( m_EnemyParts[ i ], (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_hit.wk_hit_0 );
					}
					else
					{
						hit1 = m_FlashUI.CheckClickHitPos( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ], (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_hit.wk_hit_1 );
					}
					// RANGE only highlights (touch = i). TOUCH also commits: a panel opens the
					// confirm dialog, and the button requests a reload. If several indices hit,
					// the last one wins.
					if( hit1 == enHitState.eHIT_RANGE || hit1 == enHitState.eHIT_TOUCH )
					{
						touch = i;
						if( hit1 == enHitState.eHIT_TOUCH )
						{
							m_TouchPanelNo = i;
							if( i < 4 )
							{
								if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg( ) )
								{
									Battle2NetMatchingDisp2dMainSetDialogArenaEnemySelect( touch );
								}
								else
								{
									Battle2NetMatchingDisp2dMainSetDialogEnemySelect( touch );
								}
								m_DialogDispFlg = true;
								m_SelectOkFlg = false;
							}
							else
							{
								Battle2NetMatchingDisp2dMainSetReloadReq( true );
							}
							Common.GetComSound( ).SetOk( );
						}
					}
				}
			}



			// Repositions the loaded panels every frame. Hovered or committed panels play pair 1-2
			// (6-7 in arena), and the panel hovered last frame plays pair 3-4 (8-9).
			for( i = 0; i < 4; i++ )
			{
				if( i >= m_EnemyNum )
				{
					continue;
				}
				posx = panelPos[ i, 0 ];
				posy = panelPos[ i, 1 ] + m_PanelPosY;

				m_FlashUI.SetPos( m_EnemyParts[ i ], posx, posy );
				if( m_TouchPanelNo == i || touch == i )
				{
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg( ) )
					{
						m_FlashUI.PlayAnimeOnce2( m_EnemyParts[ i ], (short)( 6 ), (short)( 7 ) );
					}
					else
					{
						m_FlashUI.PlayAnimeOnce2( m_EnemyParts[ i ], (short)( 1 ), (short)( 2 ) );
					}
				}
				else if( m_SelectPanelNo == i )
				{
					if( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg( ) )
					{
						m_FlashUI.PlayAnimeOnce2( m_EnemyParts[ i ], (short)( 8 ), (short)( 9 ) );
					}
					else
					{
						m_FlashUI.PlayAnimeOnce2( m_EnemyParts[ i ], (short)( 3 ), (short)( 4 ) );
					}
				}
				// Name and card follow their panel. For example, panel 3 at (338, 280) puts the
				// name at (394, 288) and the card at (552, 332).
				m_UserName[ i ].SetMsgPos( posx + 56, posy + 8 );
				m_ComCard.ComDisp2dCardSetPos( i, posx + 214, posy + 52 );
			}

			// While the button is neither hovered now nor last frame, pair 3-4 is requested. On
			// the frame hover begins, pair 1-2 is played.
			if( touch != 4 )
			{
				if( m_SelectPanelNo != 4 )
				{
					m_FlashUI.PlayAnimeOnce2( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ], (short)( 3 ), (short)( 4 ) );
				}
			}
			else if( touch == 4 && m_SelectPanelNo != touch )
			{
				m_FlashUI.PlayAnimeOnce2( m_Parts[ (int)Battle2NetMatchingDisp2dMain.eParts.eBUTTON1 ], (short)( 1 ), (short)( 2 ) );
			}
			// Saves this frame's hover for the leave animation. A NO answer in ChkDialog below
			// overwrites it with the touched panel.
			m_SelectPanelNo = touch;

			//スクロール無しの関係で2020だけではなく2010のボタンも使用
			if( m_TouchPanelNo < 0 )
			{
				// The back button is only checked while no panel or reload touch is committed.
				Battle2NetMatchingDisp2dMainChkBackButton( );
			}

			if( m_DialogDispFlg )
			{
				Battle2NetMatchingDisp2dMainChkDialogEnemySelect( );
			}

			// Two tutorial pages, with ids MATCHEXAM1_0 and MATCHEXAM1_0 + 1. After the second
			// page ends, the text is hidden and touches are allowed.
			if( m_TutoTextFlg && ComDisp2dTuto.ComDisp2dTutoGetPageEnd( ) )
			{
				m_TutoTextPage++;
				if( m_TutoTextPage >= 2 )
				{
					ComDisp2dTuto.ComDisp2dTutoSetDispFlg( false );
					m_TutoTextFlg = false;
				}
				else
				{
					ComDisp2dTuto.ComDisp2dTutoSetText(
						(int)nsMatch_mem_Tuto.Match_mem_TutoData.StMsgIDList.MATCHEXAM1_0 + m_TutoTextPage,
						1,
						true
						);
				}
			}

			// After YES, the fade-out is requested every frame until it ends. Then every part is
			// hidden, and the step moves to FINISH while a touch is still committed.
			if( m_SelectOkFlg )
			{
				GUIFader.StartFadeOut( );
				if( GUIFader.IsEndFadeOut( ) )
				{
					for( i = 0; i < (int)eParts.eNUM; i++ )
					{
						m_FlashUI.SetDrawFlag( m_Parts[ i ], false );
					}
					for( i = 0; i < 4; i++ )
					{
						m_FlashUI.SetDrawFlag( m_EnemyParts[ i ], false );
						m_UserName[ i ].SetDrawFlag( false );
						m_ComCard.ComDisp2dCardSetDispFlg( i, false );
					}
					ComDisp2dButton.ComDisp2dButtonSetBackButtonEnd( );

					if( m_TouchPanelNo >= 0 )
					{
						Battle2NetMatchingDisp2dMainSetMainStep( eMainStep.eFINISH );
					}
				}
			}
			else if( m_ReloadReq )
			{
				// Reload: hide the panels, return to ENEMY_DATA and ask the matching main to
				// reload. When the join state succeeds again, the first-frame block picks a new
				// set.
				for( i = 0; i < 4; i++ )
				{
					m_FlashUI.SetDrawFlag( m_EnemyParts[ i ], false );
					m_UserName[ i ].SetDrawFlag( false );
					m_ComCard.ComDisp2dCardSetDispFlg( i, false );
				}
				Battle2NetMatchingDisp2dMainSetMainStep( eMainStep.eENEMY_DATA );
				m_MatchingMain.Battle2NetMatchingMainSetEnemyReload( );
				m_ReloadReq = false;
			}
		}

		/// <summary>
		/// Picks up to four normal-battle enemy indices into m_EnDataList from 21 entries in bands
		/// 0-5, 6-11 and 12-20. The first pass skips ids for which ComUserChkBattleEnemyListId
		/// returns true. A second pass refills the empty slots from all entries not already chosen.
		/// Finally the chosen entries are shuffled and compacted to the front.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainGetEnemyData( )
		{
			DbDataEntry1EnemyData [ ] enemy = new DbDataEntry1EnemyData[ 21 ];
			int [ ]			tmpList = new int[ 21 ];
			int [ ]			chkList = new int[ 4 ];
			int				i, j, k, l;
			int				x, y;
			int				takuNum;

			takuNum = 0;
			for( i = 0; i < 4; i++ )
			{
				m_EnDataList[ i ] = -1;
				chkList[ i ] = -1;
			}
			for( i = 0; i < 21; i++ )
			{
				enemy[ i ] = m_MatchingMain.Battle2NetMatchingMainGetEnemyData( i );
				tmpList[ i ] = -1;
			}
			// tmpList holds an entry's id when it may be picked and -1 otherwise.
			for( i = 0; i < 21; i++ )
			{
				if( ! ComUser.ComUserChkBattleEnemyListId( enemy[ i ].id ) )
				{
					tmpList[ i ] = enemy[ i ].id;
				}
			}
			// Band 0-5 for slot 0. It counts the pickable entries, then walks to the y-th one. For
			// example, with entries 1, 3 and 4 pickable, x is 3; if Random.Range(0, 3) gives 2,
			// entries 1 and 3 are skipped and 4 is picked.
			x = 0;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ i ] >= 0 )
				{
					x++;
				}
			}
			if( x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ i ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 0 ] = i;
							chkList[ 0 ] = tmpList[ i ];
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
				}
			}
			// Band 6-11 for slot 1, using the same count-then-walk pick.
			x = 0;
			j = 6;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			if( x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				j = 6;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 1 ] = j;
							chkList[ 1 ] = tmpList[ j ];
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
					j++;
				}
			}
			// Band 12-20 (9 entries) fills slots 2 and 3. Each pick is cleared from tmpList and x
			// is reduced, so both slots get different entries.
			x = 0;
			j = 12;
			for( i = 0; i < 9; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			for( k = 0; k < 2; k++ )
			{
				if( x > 0 )
				{
					y = UnityEngine.Random.Range( 0, x );
					j = 12;
					for( i = 0; i < 9; i++ )
					{
						if( tmpList[ j ] >= 0 )
						{
							if( y == 0 )
							{
								m_EnDataList[ 2 + k ] = j;
								chkList[ 2 + k ] = tmpList[ j ];
								tmpList[ j ] = -1;
								x--;
								takuNum++;
								break;
							}
							else
							{
								y--;
							}
						}
						j++;
					}
				}
			}

			//被りチェック
			//2020のrankとmatching毎のnameで判定していたが、score_update結果のIDがサーバー返答の選択リストIDと異なるため。
			for( i = 0; i < 21; i++ )
			{
				// Reopens every entry whose id is not already chosen and whose index is not
				// already in a slot, including entries the first pass skipped. The fallback picks
				// below therefore ignore ComUserChkBattleEnemyListId.
				for( j = 0; j < 4; j++ )
				{
					if( chkList[ j ] == enemy[ i ].id )
					{
						break;
					}
				}
				if( j >= 4 )
				{
					for( k = 0; k < 4; k++ )
					{
						if( m_EnDataList[ k ] == i )
						{
							break;
						}
					}
					if( k >= 4 )
					{
						tmpList[ i ] = enemy[ i ].id;
					}
				}
			}
			// Fallback for slot 0, only if the first pass left it empty.
			if( m_EnDataList[ 0 ] < 0 )
			{
				x = 0;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ i ] >= 0 )
					{
						x++;
					}
				}
				if( x > 0 )
				{
					y = UnityEngine.Random.Range( 0, x );
					for( i = 0; i < 6; i++ )
					{
						if( tmpList[ i ] >= 0 )
						{
							if( y == 0 )
							{
								m_EnDataList[ 0 ] = i;
								takuNum++;
								break;
							}
							else
							{
								y--;
							}
						}
					}
				}
			}
			if( m_EnDataList[ 1 ] < 0 )
			{
				x = 0;
				j = 6;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						x++;
					}
					j++;
				}
				if( x > 0 )
				{
					y = UnityEngine.Random.Range( 0, x );
					j = 6;
					for( i = 0; i < 6; i++ )
					{
						if( tmpList[ j ] >= 0 )
						{
							if( y == 0 )
							{
								m_EnDataList[ 1 ] = j;
								takuNum++;
								break;
							}
							else
							{
								y--;
							}
						}
						j++;
					}
				}
			}
			// Any still-empty slot (0 to 3) is filled from band 12-20, and each pick is removed so
			// it is not reused.
			x = 0;
			j = 12;
			for( i = 0; i < 9; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			for( k = 0; k < 4; k++ )
			{
				if( m_EnDataList[ k ] < 0 && x > 0 )
				{
					y = UnityEngine.Random.Range( 0, x );
					j = 12;
					for( i = 0; i < 9; i++ )
					{
						if( tmpList[ j ] >= 0 )
						{
							if( y == 0 )
							{
								m_EnDataList[ k ] = j;
								tmpList[ j ] = -1;
								x--;
								takuNum++;
								break;
							}
							else
							{
								y--;
							}
						}
						j++;
					}
				}
			}


			// takuNum counts successful picks. With more than one, each of the first takuNum
			// positions is swapped with a random one among them.
			if( takuNum == 1 )
			{
			}
			else if( takuNum > 1 )
			{
				//入替
				for( i = 0; i < takuNum; i++ )
				{
					x = UnityEngine.Random.Range( 0, takuNum );
					y = m_EnDataList[ x ];
					m_EnDataList[ x ] = m_EnDataList[ i ];
					m_EnDataList[ i ] = y;
				}
			}
			//ソートBIG
			for( i = 0; i < 3; i++ )
			{
				// Moves each valid index up into an earlier empty slot. SelectMain relies on this,
				// since it stops loading at the first -1.
				if( m_EnDataList[ i ] < 0 )
				{
					for( l = i + 1; l < 4; l++ )
					{
						if( m_EnDataList[ l ] >= 0 )
						{
							m_EnDataList[ i ] = m_EnDataList[ l ];
							m_EnDataList[ l ] = -1;
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Arena version of GetEnemyData. It uses 24 entries in four bands of six (0-5, 6-11,
		/// 12-17, 18-23), and each slot is tied to one band in both the first and fallback passes.
		/// The same refill, shuffle and compaction follow.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainGetArenaEnemyData( )
		{
			DbDataEntry1ArenaEnemyData [ ] enemy = new DbDataEntry1ArenaEnemyData[ 24 ];
			int [ ]			tmpList = new int[ 24 ];
			int [ ]			chkList = new int[ 4 ];
			int				i, j, k, l;
			int				x, y;
			int				takuNum;

			takuNum = 0;
			for( i = 0; i < 4; i++ )
			{
				m_EnDataList[ i ] = -1;
				chkList[ i ] = -1;
			}
			for( i = 0; i < 24; i++ )
			{
				enemy[ i ] = m_MatchingMain.Battle2NetMatchingMainGetArenaEnemyData( i );
				tmpList[ i ] = -1;
			}
			// Entries for which ComUserChkBattleEnemyListId returns true stay at -1 for the first
			// pass.
			for( i = 0; i < 24; i++ )
			{
				if( ! ComUser.ComUserChkBattleEnemyListId( enemy[ i ].id ) )
				{
					tmpList[ i ] = enemy[ i ].id;
				}
			}
			x = 0;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ i ] >= 0 )
				{
					x++;
				}
			}
			if( x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ i ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 0 ] = i;
							chkList[ 0 ] = tmpList[ i ];
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
				}
			}
			x = 0;
			j = 6;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			if( x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				j = 6;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 1 ] = j;
							chkList[ 1 ] = tmpList[ j ];
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
					j++;
				}
			}
			x = 0;
			j = 12;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			if( x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				j = 12;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 2 ] = j;
							chkList[ 2 ] = tmpList[ j ];
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
					j++;
				}
			}
			x = 0;
			j = 18;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			if( x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				j = 18;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 3 ] = j;
							chkList[ 3 ] = tmpList[ j ];
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
					j++;
				}
			}

			//被りチェック
			//2020のrankとmatching毎のnameで判定していたが、score_update結果のIDがサーバー返答の選択リストIDと異なるため。
			for( i = 0; i < 24; i++ )
			{
				for( j = 0; j < 4; j++ )
				{
					if( chkList[ j ] == enemy[ i ].id )
					{
						break;
					}
				}
				// As in the normal list: entries not already chosen become pickable again for the
				// fallback pass.
				if( j >= 4 )
				{
					for( k = 0; k < 4; k++ )
					{
						if( m_EnDataList[ k ] == i )
						{
							break;
						}
					}
					if( k >= 4 )
					{
						tmpList[ i ] = enemy[ i ].id;
					}
				}
			}
			if( m_EnDataList[ 0 ] < 0 )
			{
				x = 0;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ i ] >= 0 )
					{
						x++;
					}
				}
				if( x > 0 )
				{
					y = UnityEngine.Random.Range( 0, x );
					for( i = 0; i < 6; i++ )
					{
						if( tmpList[ i ] >= 0 )
						{
							if( y == 0 )
							{
								m_EnDataList[ 0 ] = i;
								takuNum++;
								break;
							}
							else
							{
								y--;
							}
						}
					}
				}
			}
			if( m_EnDataList[ 1 ] < 0 )
			{
				x = 0;
				j = 6;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						x++;
					}
					j++;
				}
				if( x > 0 )
				{
					y = UnityEngine.Random.Range( 0, x );
					j = 6;
					for( i = 0; i < 6; i++ )
					{
						if( tmpList[ j ] >= 0 )
						{
							if( y == 0 )
							{
								m_EnDataList[ 1 ] = j;
								takuNum++;
								break;
							}
							else
							{
								y--;
							}
						}
						j++;
					}
				}
			}
			x = 0;
			j = 12;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			// Slot 2 falls back only to band 12-17, and slot 3 only to band 18-23, so a band with
			// no entries leaves its slot empty.
			if( m_EnDataList[ 2 ] < 0 && x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				j = 12;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 2 ] = j;
							tmpList[ j ] = -1;
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
					j++;
				}
			}
			x = 0;
			j = 18;
			for( i = 0; i < 6; i++ )
			{
				if( tmpList[ j ] >= 0 )
				{
					x++;
				}
				j++;
			}
			if( m_EnDataList[ 3 ] < 0 && x > 0 )
			{
				y = UnityEngine.Random.Range( 0, x );
				j = 18;
				for( i = 0; i < 6; i++ )
				{
					if( tmpList[ j ] >= 0 )
					{
						if( y == 0 )
						{
							m_EnDataList[ 3 ] = j;
							tmpList[ j ] = -1;
							takuNum++;
							break;
						}
						else
						{
							y--;
						}
					}
					j++;
				}
			}


			// Shuffle and compaction work as in GetEnemyData.
			if( takuNum == 1 )
			{
			}
			else if( takuNum > 1 )
			{
				//入替
				for( i = 0; i < takuNum; i++ )
				{
					x = UnityEngine.Random.Range( 0, takuNum );
					y = m_EnDataList[ x ];
					m_EnDataList[ x ] = m_EnDataList[ i ];
					m_EnDataList[ i ] = y;
				}
			}
			//ソートBIG
			for( i = 0; i < 3; i++ )
			{
				if( m_EnDataList[ i ] < 0 )
				{
					for( l = i + 1; l < 4; l++ )
					{
						if( m_EnDataList[ l ] >= 0 )
						{
							m_EnDataList[ i ] = m_EnDataList[ l ];
							m_EnDataList[ l ] = -1;
							break;
						}
					}
				}
			}
		}


		/// <summary>
		/// Fills one normal-battle panel from the matching main's enemy entry. It returns false
		/// without showing anything while the leader's character texture is still loading, and
		/// returns false after hiding the panel when the slot is empty or the entry id is negative.
		/// </summary>
		private bool Battle2NetMatchingDisp2dMainSetEnemyPanelData( int no1 )
		{
			DbDataEntry1EnemyData	enemy;
			int						p1;
			int						i;
			Owner2Card				userData = new Owner2Card( );
			// Image ids for the class badge, indexed by enemy.rank. Index 0 and 1 share a value.
			int [ ]		matc_mem_anm_depend_club =
				{
				4227, 4227, 4226, 4225, 4224, 4223, 4222, 4221,
				4220, 4219, 4218, 4217, 4216, 4215, 4214,
				};

			p1 = m_EnemyParts[ no1 ];

			if( m_EnDataList[ no1 ] < 0 )
			{
				Battle2NetMatchingDisp2dMainSetClearEnemyPanelData( no1 );
				return false;
			}
			enemy = m_MatchingMain.Battle2NetMatchingMainGetEnemyData( m_EnDataList[ no1 ] );
			if( enemy.id < 0 )
			{
				Battle2NetMatchingDisp2dMainSetClearEnemyPanelData( no1 );
				return false;
			}

			// The owner card is built from the leader id, and its TEXTURE parameter decides which
			// character texture must be loaded first.
			Param2Common.Param2CommonCopyParamCardToOwnerCard( userData, enemy.leaderId );
			userData.SetParam( (int)OwnerCard.paramType.LEVEL, enemy.leaderLevel );
			// BRANCH_RANK is stored one lower than the enemy's value.
			userData.SetParam( (int)OwnerCard.paramType.BRANCH_RANK, enemy.leaderBranchRank - 1 );
			if( ! ComAssetBundle.ComAssetBundleContReadCharaTex( userData.GetParam( (int)OwnerCard.paramType.TEXTURE ) ) )
			{
				return false;
			}

			m_FlashUI.PlayAnimeOnce2( p1, (short)( 0 ) );
			m_UserName[ no1 ].SetMessage( enemy.name, 0, 0 );
			m_UserName[ no1 ].SetDispSize( 20 );
			m_UserName[ no1 ].SetMsgColor( 255, 255, 255, 255 );
			m_UserName[ no1 ].SetMsgAnchor( TextAnchor.UpperLeft );
			m_UserName[ no1 ].SetDrawFlag( true );
			// Uses row 1 of m_TexClassData. The arena version picks row 0 or 1 by nationality.
			m_FlashUI.ReplaceImageOtherTex( p1, (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_club.club__club_tugo, Common2dData.m_TexClassData[ 1, enemy.rank ] );
			m_FlashUI.ReplaceImageTex( p1, (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_club.club__4_class, matc_mem_anm_depend_club[ enemy.rank ] );
			m_FlashUI.SetScoreNumber( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eLEVEL ], enemy.aveLevel );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eLEVEL ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eLEVEL ], 14 );
			m_FlashUI.SetScoreNumber( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eCOST ], enemy.cost );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eCOST ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eCOST ], 14 );
			// Battle count is capped at 99999 before display. The arena panel shows its value
			// uncapped.
			i = enemy.battleNumber;
			if( i > 99999 )
			{
				i = 99999;
			}
			m_FlashUI.SetScoreNumber( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eBATTLE_NUM ], i );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eBATTLE_NUM ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eBATTLE_NUM ], 14 );

			userData.SetParam( (int)OwnerCard.paramType.LEVEL, enemy.leaderLevel );
			userData.SetParam( (int)OwnerCard.paramType.BRANCH_RANK, enemy.leaderBranchRank - 1 );
			// The level and branch rank are set again, together with LIMITOVER, before the card is
			// drawn.
			userData.SetParamUpdate2( (int)OwnerCard.paramType.LIMITOVER, -1, 0, false );
			m_ComCard.ComDisp2dCardInitCharaTex( no1, userData.GetParam( (int)OwnerCard.paramType.TEXTURE ) );
			m_ComCard.ComDisp2dCardInitDispStart( no1, userData, ComDisp2dCard.eCardSize.eSIZE2 );
			m_ComCard.ComDisp2dCardSetDispFlg( no1, true );
			m_ComCard.ComDisp2dCardSetPri( no1, PRI_CARD );
			m_FlashUI.SetDrawFlag( p1, true );

			return true;

		}
		/// <summary>
		/// Arena version of SetEnemyPanelData. It uses animation 5, a class texture row that
		/// depends on nationality, and an extra arena-coefficient number.
		/// </summary>
		private bool Battle2NetMatchingDisp2dMainSetArenaEnemyPanelData( int no1 )
		{
			DbDataEntry1ArenaEnemyData	enemy;
			int						p1;
			Owner2Card				userData = new Owner2Card( );

			p1 = m_EnemyParts[ no1 ];

			if( m_EnDataList[ no1 ] < 0 )
			{
				Battle2NetMatchingDisp2dMainSetClearEnemyPanelData( no1 );
				return false;
			}
			enemy = m_MatchingMain.Battle2NetMatchingMainGetArenaEnemyData( m_EnDataList[ no1 ] );
			if( enemy.id < 0 )
			{
				Battle2NetMatchingDisp2dMainSetClearEnemyPanelData( no1 );
				return false;
			}

			Param2Common.Param2CommonCopyParamCardToOwnerCard( userData, enemy.leaderId );
			userData.SetParam( (int)OwnerCard.paramType.LEVEL, enemy.leaderLevel );
			userData.SetParam( (int)OwnerCard.paramType.BRANCH_RANK, enemy.leaderBranchRank - 1 );
			if( ! ComAssetBundle.ComAssetBundleContReadCharaTex( userData.GetParam( (int)OwnerCard.paramType.TEXTURE ) ) )
			{
				return false;
			}

			m_FlashUI.PlayAnimeOnce2( p1, (short)( 5 ) );
			m_UserName[ no1 ].SetMessage( enemy.name, 0, 0 );
			m_UserName[ no1 ].SetDispSize( 20 );
			m_UserName[ no1 ].SetMsgColor( 255, 255, 255, 255 );
			m_UserName[ no1 ].SetMsgAnchor( TextAnchor.UpperLeft );
			m_UserName[ no1 ].SetDrawFlag( true );
			// Row 0 of m_TexClassData is used when the enemy's country equals the player's
			// nationality, and row 1 otherwise.
			if( (int)ComUser.ComUserGetNationality( ) == enemy.country )
			{
				m_FlashUI.ReplaceImageOtherTex( p1, (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_club.club__club_tugo, Common2dData.m_TexClassData[ 0, enemy.rank ] );
			}
			else
			{
				m_FlashUI.ReplaceImageOtherTex( p1, (int)match_mem_anm_dataConst.EN_matc_mem_anm_depend_club.club__club_tugo, Common2dData.m_TexClassData[ 1, enemy.rank ] );
			}
			// The arena coefficient goes through SetScoreNumberAddMark with mark argument 1,
			// unlike the plain numbers below.
			m_FlashUI.SetScoreNumberAddMark( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eARENA_PER ], enemy.arenaCoefficient, 1 );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eARENA_PER ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eARENA_PER ], 14 );

			m_FlashUI.SetScoreNumber( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eLEVEL ], enemy.aveLevel );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eLEVEL ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eLEVEL ], 14 );
			m_FlashUI.SetScoreNumber( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eCOST ], enemy.cost );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eCOST ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eCOST ], 14 );
			m_FlashUI.SetScoreNumber( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eBATTLE_NUM ], enemy.battleNumber );
			m_FlashUI.SetScoreDrawFlag( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eBATTLE_NUM ], true );
			m_FlashUI.SetScoreSpaceSize( m_EnPartsNumber[ no1, (int)eEnPartsNumber.eBATTLE_NUM ], 14 );

			userData.SetParam( (int)OwnerCard.paramType.LEVEL, enemy.leaderLevel );
			userData.SetParam( (int)OwnerCard.paramType.BRANCH_RANK, enemy.leaderBranchRank - 1 );
			userData.SetParamUpdate2( (int)OwnerCard.paramType.LIMITOVER, -1, 0, false );
			m_ComCard.ComDisp2dCardInitCharaTex( no1, userData.GetParam( (int)OwnerCard.paramType.TEXTURE ) );
			m_ComCard.ComDisp2dCardInitDispStart( no1, userData, ComDisp2dCard.eCardSize.eSIZE2 );
			m_ComCard.ComDisp2dCardSetDispFlg( no1, true );
			m_ComCard.ComDisp2dCardSetPri( no1, PRI_CARD );
			m_FlashUI.SetDrawFlag( p1, true );

			return true;

		}

		/// <summary>
		/// Hides a panel together with its name and card. The Flash handles stay allocated for
		/// reuse.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainSetClearEnemyPanelData( int no1 )
		{
			int p1;

			p1 = m_EnemyParts[ no1 ];
			m_FlashUI.SetDrawFlag( p1, false );
			m_UserName[ no1 ].SetDrawFlag( false );
			m_ComCard.ComDisp2dCardSetDispFlg( no1, false );
		}
		/// <summary>
		/// Opens the YES/NO confirm dialog for panel no1. It stores the raw enemy id for a later
		/// YES and also passes it to Battle2SettingMain before the answer.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainSetDialogEnemySelect( int no1 )
		{
			DbDataEntry1EnemyData enemy;
			MenuDialogCommon dialog;
			string msg;
			//生ID退避
			//選択ＯＫなら選択リスト送信処理


			enemy = m_MatchingMain.Battle2NetMatchingMainGetEnemyData( m_EnDataList[ no1 ] );
			m_SelectEnemyId = enemy.id;
			MenuDialog_Base.Instance( );
			dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent( );
			dialog.Initialize( );
			dialog.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_M );
			dialog.AddButton( MenuDialog_Base.eButtonType.YES );
			dialog.AddButton( MenuDialog_Base.eButtonType.NO );
			// The class name is looked up by enemy.rank and passed to the message with name,
			// average level, cost and battle count.
			msg = Common.GetMessageLoader( ).GetMessage( ComTextData.m_ClassName[ enemy.rank ] );
			dialog.SetMessage( MsgEnumData.eMsgNum.MSG_ENEMY_SELECT_DIALOG1,
				enemy.name,
				msg,
				enemy.aveLevel,
				enemy.cost,
				enemy.battleNumber
				);
			Battle2SettingMain.Battle2SettingMainSetEnUserId( enemy.id );
		}
		/// <summary>
		/// Arena counterpart of SetDialogEnemySelect, reading the arena list but filling the same
		/// message fields.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainSetDialogArenaEnemySelect( int no1 )
		{
			DbDataEntry1ArenaEnemyData enemy;
			MenuDialogCommon dialog;
			string msg;
			//生ID退避
			//選択ＯＫなら選択リスト送信処理


			enemy = m_MatchingMain.Battle2NetMatchingMainGetArenaEnemyData( m_EnDataList[ no1 ] );
			m_SelectEnemyId = enemy.id;
			MenuDialog_Base.Instance( );
			dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent( );
			dialog.Initialize( );
			dialog.SetDialogType( MenuDialog_Base.eDialogType.WINDOW_M );
			dialog.AddButton( MenuDialog_Base.eButtonType.YES );
			dialog.AddButton( MenuDialog_Base.eButtonType.NO );
			msg = Common.GetMessageLoader( ).GetMessage( ComTextData.m_ClassName[ enemy.rank ] );
			dialog.SetMessage( MsgEnumData.eMsgNum.MSG_ENEMY_SELECT_DIALOG1,
				enemy.name,
				msg,
				enemy.aveLevel,
				enemy.cost,
				enemy.battleNumber
				);
			Battle2SettingMain.Battle2SettingMainSetEnUserId( enemy.id );
		}
		/// <summary>
		/// Polled each frame while the dialog is open. YES starts the fade-out path in SelectMain
		/// and passes the stored id to ComUserSetBattleEnemyListId.
		/// </summary>
		private void Battle2NetMatchingDisp2dMainChkDialogEnemySelect( )
		{
			if( MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES )
			{
				m_DialogDispFlg = false;
				m_SelectOkFlg = true;
				ComUser.ComUserSetBattleEnemyListId( m_SelectEnemyId );
			}
			// NO unlocks input. The touched panel becomes the previous-frame hover, so it plays
			// its leave animation next frame. Hit checks then pause for the freeze frames.
			if( MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO )
			{
				m_DialogDispFlg = false;
				m_SelectOkFlg = false;
				m_SelectPanelNo = m_TouchPanelNo;
				m_TouchPanelNo = -1;
				m_DialogAfterFreeze = 6;
			}

		}
	}
}
