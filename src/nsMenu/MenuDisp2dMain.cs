/*
 * Builds and drives a set of 2D menu windows (message with its mail sub-views, ranking, ranking
 * area, profile and past title) on one shared FlashUI instance. Each loaded element is kept as an
 * integer handle, and later calls pass that handle back to set draw priority, position, image
 * swaps, visibility and animation. The expected order is Initialize to allocate the handle arrays,
 * Load for the shared return button, backgrounds and trophy, then a window's Load method, its Init
 * method and its SetDraw method. The Change*Window methods turn the message window into a mail
 * sub-view by hiding two base elements and re-running mail setup. Release clears every window's
 * handles before the shared ones.
 */
using nsMenu;
using nsCommon;
using nsCOMMON;
using UnityEngine;
#region CAMP
using nsCAMP_MESSAGE;
using nsCAMP_RANKING;
using nsCAMP_MARCH;
using nsCAMP_PROFILE;
using nsSWF_UV_ID;
#endregion

namespace nsMenu
{
	//画面描画クラス
    public class MenuDisp2dMain
	{
		// FlashUIの参照
        private FlashUI			refFlashUI;

        #region RESOURCE
        /// <summary>
        /// Resources paths for the four mail-state icons; they are read only by LoadMessageWindow,
        /// which casts each result with `as`, so a field ends up null if the loaded object is not a
        /// Texture2D.
        /// </summary>
        private static readonly string PATH_MAIL_ICON_UNREAD            = "2D/GUITexture/camp/message/mstx_base_mlicon_00";
        private static readonly string PATH_MAIL_ICON_ALREADY_READ      = "2D/GUITexture/camp/message/mstx_base_mlicon_01";
        private static readonly string PATH_MAIL_ICON_UNREAD_PRIZE      = "2D/GUITexture/camp/message/mstx_base_pzticon_00";
        private static readonly string PATH_MAIL_ICON_ALREADY_READ_PRIZE= "2D/GUITexture/camp/message/mstx_base_pzticon_01";

		/// <summary>
		/// These textures stay null until LoadMessageWindow has run; ReleaseMessageWindow does not
		/// reset them.
		/// </summary>
		public Texture2D ResourceMailIconUnread { get { return resourceMailIconUnRead; } }
		private Texture2D resourceMailIconUnRead;
		public Texture2D ResourceMailIconAlreadyRead { get { return resourceMailIconAlreadyRead; } }
		private Texture2D resourceMailIconAlreadyRead;
		public Texture2D ResourceMailIconUnreadPrize { get { return resourceMailIconUnReadPrize; } }
		private Texture2D resourceMailIconUnReadPrize;
		public Texture2D ResourceMailIconAlreadyReadPrize { get { return resourceMailIconAlreadyReadPrize; } }
		private Texture2D resourceMailIconAlreadyReadPrize;

		/// <summary>
		/// Handle arrays for the message window: nine base elements and thirteen mail elements.
		/// Each slot holds the value SetData returned for the entry at the same index in
		/// LoadMessageWindow's lists, and the Init and SetDraw methods address elements by these
		/// fixed indices.
		/// </summary>
		public int[] ResourceListMessage { get { return resourceListMessage; } }
		private int[] resourceListMessage;
		public int[] ResourceListMessageMail { get { return resourceListMessageMail; } }
		private int[] resourceListMessageMail;

		/// <summary>
		/// Ranking handles: two screen parts, eighteen score displays attached to those parts, and
		/// one area element. The score count must match the eighteen ScoreInfo entries in
		/// LoadRankingWindow, because both arrays are indexed with the same i.
		/// </summary>
		public int[] ResourceListRankingPart { get { return resourceListRankingPart; } }
		private int[] resourceListRankingPart;
        public int[] ResourceListRankingScore { get { return resourceListRankingScore; } }
        private int[] resourceListRankingScore;
		public int[] ResourceListRankingArea { get { return resourceListRankingArea; } }
		private int[] resourceListRankingArea;

        /// <summary>
        /// Profile handles: eight elements plus one score display that LoadProfileWindow attaches
        /// to element 1.
        /// </summary>
        public int[] ResourceListProfile { get { return resourceListProfile; } }
        private int[] resourceListProfile;
        public int[] ResourceListProfileScore { get { return resourceListProfileScore; } }
        private int[] resourceListProfileScore;

        /// <summary>
        /// A single past-title element, loaded from the same animation source (idSwf 137) as the
        /// profile window.
        /// </summary>
        public int[] ResourceListOldTitle { get { return resourceListOldTitle; } }
        private int[] resourceListOldTitle;

        /// <summary>
        /// Shared return-button handle, set in Load. Several windows link it into their own
        /// animations with ReplaceImageAnime and show or hide it together with themselves.
        /// </summary>
        public int ResourceReturnButton { get { return resourceReturnButton; } }	// BackButton
        private int resourceReturnButton;
		/// <summary>
		/// Shared background handles, set in Load and reused by several windows, each of which sets
		/// its own priority and animation index for them.
		/// </summary>
		public int ResourceBG_B { get { return resourceBG_B; } }	
        private int resourceBG_B;
		public int ResourceBG_C { get { return resourceBG_C; } }	
        private int resourceBG_C;
		public int ResourceBG_D { get { return resourceBG_D; } }	
        private int resourceBG_D;
		/// <summary>
		/// Trophy handle, set in Load and used only by the ranking-part window.
		/// </summary>
		public int ResourceTrophy { get { return resourceTrophy; } }	
        private int resourceTrophy;
		#endregion
		
		/// <summary>
		/// Guards the message window against double loading and double release; only
		/// LoadMessageWindow and ReleaseMessageWindow read or change it.
		/// </summary>
		bool bLoadMessageWindow = false;

        // コンストラクタ =======================================
        public MenuDisp2dMain() 
		{
			// Every method draws through this one FlashUI reference, so the object must be
			// constructed after Common.RefFlashUI can return it.
			refFlashUI = Common.RefFlashUI();
		}
		
		// 初期化 ===============================================
		public void		Initialize()
		{
			// The null checks make repeated calls harmless: existing arrays and the handles in
			// them are kept. Initialize must run before any Load*, Release* or Init* call, since
			// those index these arrays. Sizes must cover the lists in the Load methods: 9 and 13
			// message entries, 2 ranking parts, 18 scores, and 1, 8, 1, 1 for area, profile,
			// profile score and past title.
			if( resourceListMessage == null )
			{
				resourceListMessage = new int[9];
			}
			if( resourceListMessageMail == null )
			{
				resourceListMessageMail = new int[13];
			}
			if( resourceListRankingPart == null )
			{
				resourceListRankingPart = new int[2];
			}
			if( resourceListRankingScore == null )
			{
				resourceListRankingScore = new int[18];
			}
			if( resourceListRankingArea == null )
			{
				resourceListRankingArea = new int[1];
			}
			if( resourceListProfile == null )
			{
				resourceListProfile = new int[8];
			}
			if( resourceListProfileScore == null )
			{
				resourceListProfileScore = new int[1];
			}
			if( resourceListOldTitle == null )
			{
				resourceListOldTitle = new int[1];
			}
		}

		// 読み込み =============================================
		public void Load()
		{
			int idAnm, idSwf;
			
			#region COMMON
			// Each shared element is created from an animation id plus a source id; the returned
			// handle is what Release later passes to ClearData.
			idSwf = 154;
			idAnm = (int)nsFORMATION_COMBTN.formation_comBtn_anm_data.ANM_ID.ID_DEFAULT;
			resourceReturnButton = refFlashUI.SetData( idAnm, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, idSwf, false );
			// Priority 96 is set only here; no Init method changes it, so the return button keeps
			// 96 while window elements are given priorities from 10 to 14.
			refFlashUI.SetPri( resourceReturnButton, 96 );

			idSwf = 142;
			idAnm = (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_CMN_BASE_GAD_B;
			resourceBG_B = refFlashUI.SetData( idAnm, nsCOMMON.common_anm_data.AnmList, idSwf, false );

			idSwf = 143;
			idAnm = (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_CMN_BASE_GAD_C;
			resourceBG_C = refFlashUI.SetData( idAnm, nsCOMMON.common_anm_data.AnmList, idSwf, false );

			// BG_C and BG_D come from the same source id 143 and differ only in their animation
			// id.
			idSwf = 143;
			idAnm = (int)nsCOMMON.common_anm_data.eCOMMON_ANM_DATA.ANM_ID_CMN_BASE_GAD_D;
			resourceBG_D = refFlashUI.SetData( idAnm, nsCOMMON.common_anm_data.AnmList, idSwf, false );

			idSwf = 152;
			idAnm = (int)nsCOMMON_TROPHY.common_trophy_anm_data.eCOMMON_TROPHY_ANM_DATA.ANM_ID_RNK_BS_TPY;
			resourceTrophy = refFlashUI.SetData( idAnm, nsCOMMON_TROPHY.common_trophy_anm_data.AnmList, idSwf, false );
			#endregion
		}
		
		// 解放 =================================================
		public void Release()
		{
			// Window handles are cleared first, including those that embed the return button, and
			// then the shared handles go in the reverse of their Load order. The non-message
			// windows have no load flag, so their Release methods clear whatever values their
			// arrays hold.
			ReleaseOldTitleWindow();
            ReleaseProfileWindow();
			ReleaseRankingAreaWindow();
			ReleaseRankingWindow();
			ReleaseMessageWindow();
			
			#region COMMON
			refFlashUI.ClearData( resourceTrophy );
			refFlashUI.ClearData( resourceBG_D );
			refFlashUI.ClearData( resourceBG_C );
			refFlashUI.ClearData( resourceBG_B );
			refFlashUI.ClearData( resourceReturnButton );
			#endregion
		}

		public void LoadMessageWindow()
		{
			#region MESSAGE
			// A second call while loaded returns at once, so no handles are created twice and the
			// earlier ones are not overwritten.
			if( bLoadMessageWindow == true )
			{
				return;
			}
			int idSwf;
			
			idSwf = 134;
			// Index order is fixed by the rest of the class: 0 is the base (back button, per later
			// comments), 1 to 5 are the five tabs, 6 is the item/paper element and 7 and 8 are the
			// two unread markers. The tab and marker entries repeat one animation id, but every
			// SetData call yields its own handle.
			camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA[] eCampMessageAnmListBase = new camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA[]
			{
                camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_ITEM,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_UNREAD,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_BASE_UNREAD,
			};
			// The loop follows the list length and writes into the 9-slot array from Initialize,
			// so a longer list throws IndexOutOfRangeException.
			for( int i = 0; i < eCampMessageAnmListBase.Length ; ++i )
			{
				resourceListMessage[i] = refFlashUI.SetData( (int)eCampMessageAnmListBase[i]
															, camp_message_anm_data.AnmList
															, idSwf
															, false );
			}
			
			idSwf = 135;
			// Mail element order used later: 0 back button, 1 header, 2 to 4 select areas, 5
			// title, 6 footer, 7 one reward box, 8 and 9 the two-box layout, 10 to 12 the
			// three-box layout.
			camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA[] eCampMessageAnmListMail = new camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA[]
			{
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_TOP,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_SLCT,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_SLCT2,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_SLCT3,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_ARR,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN_DOT,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN,
				camp_message_anm_data.eCAMP_MESSAGE_ANM_DATA.ANM_ID_MESSAGE_MAIL_BTN,
			};
			for( int i = 0; i < eCampMessageAnmListMail.Length ; ++i )
			{
				resourceListMessageMail[i] = refFlashUI.SetData( (int)eCampMessageAnmListMail[i]
															, camp_message_anm_data.AnmList
															, idSwf
															, false );
			}
			
			// Loaded after the FlashUI elements; these are plain textures and are not handles, so
			// no ClearData call covers them.
			resourceMailIconUnRead				= ComLoad.ResourcesLoad(PATH_MAIL_ICON_UNREAD)				as Texture2D;
			resourceMailIconAlreadyRead			= ComLoad.ResourcesLoad(PATH_MAIL_ICON_ALREADY_READ)		as Texture2D;
			resourceMailIconUnReadPrize			= ComLoad.ResourcesLoad(PATH_MAIL_ICON_UNREAD_PRIZE)		as Texture2D;
			resourceMailIconAlreadyReadPrize	= ComLoad.ResourcesLoad(PATH_MAIL_ICON_ALREADY_READ_PRIZE)	as Texture2D;
			#endregion

			// The flag is set last, so if an earlier call throws it stays false and a later
			// LoadMessageWindow tries again.
			bLoadMessageWindow = true;
		}
		
		public void ReleaseMessageWindow()
		{
			// Without a prior successful LoadMessageWindow this returns at once, so Release can
			// call it whether or not the message window was ever opened.
			if( bLoadMessageWindow == false )
			{
				return;
			}
			// Mail handles are cleared before the base handles, the reverse of their load order;
			// the icon textures are left as they are.
			for( int i = 0; i < resourceListMessageMail.Length ; ++i ) 
			{
				refFlashUI.ClearData( resourceListMessageMail[i] );
			}
			for( int i = 0; i < resourceListMessage.Length ; ++i ) 
			{
				refFlashUI.ClearData( resourceListMessage[i] );
			}
			
			bLoadMessageWindow = false;
		}

		public void LoadRankingWindow()
		{
			#region RANKING
			int idSwf;
			#region PART1
			idSwf = 138;
			camp_ranking_anm_data.eCAMP_RANKING_ANM_DATA[] eCampRankingAnmListBs = new camp_ranking_anm_data.eCAMP_RANKING_ANM_DATA[]
			{
				camp_ranking_anm_data.eCAMP_RANKING_ANM_DATA.ANM_ID_RNK_BS,
				camp_ranking_anm_data.eCAMP_RANKING_ANM_DATA.ANM_ID_RNK_BS_WIN
			};
			// The win part (i == 1) is loaded with SetData2, which takes two five-element arrays
			// along with the usual arguments; the base part (i == 0) uses plain SetData.
			for( int i = 0; i < eCampRankingAnmListBs.Length ; ++i )
			{
				if( i == 1 )
				{
					int[] idPartsList = { 0, 1, 2, 3, 4 };
					int[] sdiPartsList = { 149, 149, 149, 149, 149 };
					resourceListRankingPart[i] =	refFlashUI.SetData2( (int)eCampRankingAnmListBs[i]
																, camp_ranking_anm_data.AnmList
																, idSwf
																, idPartsList
																, sdiPartsList
																, false );
				}
				else
				{
					resourceListRankingPart[i] =	refFlashUI.SetData( (int)eCampRankingAnmListBs[i]
																, camp_ranking_anm_data.AnmList
																, idSwf
																, false );
				}
			}
			#endregion
			#region PART2
			// Columns are UV id, digit count, character spacing and display side, per the header
			// comment. Entry 2 uses DOT_03 (there is no DOT_02 entry), and entries 3 to 17 are the
			// fifteen win-table slots.
			MenuData.ScoreInfo[]	rankingScoreInfo = new MenuData.ScoreInfo[]
			{// 範囲指定変換ID		桁数、文字間スペース、表示位置
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_DOT_00,		4,	13, 2 ),	//部隊勝利-絵描き順番指定0
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_DOT_01,		4,	13, 2 ),	//部隊勝利-絵描き順番指定1
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_DOT_03,		1,	 9, 1 ),	//部隊勝率-絵描き順番指定3
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_00,	1,	13, 1 ),	//部隊勝利-絵描き順番指定0
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_01,	1,	13, 1 ),	//部隊勝利-絵描き順番指定1
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_02,	1,	13, 1 ),	//部隊勝利-絵描き順番指定2
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_03,	1,	13, 1 ),	//部隊勝利-絵描き順番指定3
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_04,	1,	13, 1 ),	//部隊勝利-絵描き順番指定4
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_05,	1,	13, 1 ),	//部隊勝利-絵描き順番指定5
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_06,	1,	13, 1 ),	//部隊勝利-絵描き順番指定6
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_07,	1,	13, 1 ),	//部隊勝利-絵描き順番指定7
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_08,	1,	13, 1 ),	//部隊勝利-絵描き順番指定8
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_09,	1,	13, 1 ),	//部隊勝利-絵描き順番指定9
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_15,	1,	13, 1 ),	//部隊勝利-絵描き順番指定15
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_16,	1,	13, 1 ),	//部隊勝利-絵描き順番指定16
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_17,	1,	13, 1 ),	//部隊勝利-絵描き順番指定17
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_18,	1,	13, 1 ),	//部隊勝利-絵描き順番指定18
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_RNK_BS_WIN_DOT_19,	1,	13, 1 ),	//部隊勝利-絵描き順番指定19
			};
			for( int i = 0; i < resourceListRankingScore.Length ; ++i ) 
			{
				// Scores 0 to 2 attach to the base part and 3 to 17 to the win part, so both parts
				// must be loaded first, which the PART1 loop does. For example i = 2 takes the
				// DOT_03 entry and attaches to resourceListRankingPart[0].
				if( 0 <= i && i <= 2 )	// 0->index0	1->index1	2->index3
				{
					resourceListRankingScore[i] = refFlashUI.SetScoreData( resourceListRankingPart[0], (int)rankingScoreInfo[i].replaceDotId, 0 );
				}
				else
				{
					resourceListRankingScore[i] = refFlashUI.SetScoreData( resourceListRankingPart[1], (int)rankingScoreInfo[i].replaceDotId, 0 );
				}
				// Checked over i = 0 to 17, fixed digits are set only for i = 0 and 1 (4 digits
				// each); entry 2 and the win-table entries keep whatever width the score object
				// has by default.
				if(	3 > i || i > 17 )
				{
					if( i != 2 )	// 「100.00%」なんて表現さえなければ（笑）
					{
						refFlashUI.SetScoreDigitsFix( resourceListRankingScore[i], rankingScoreInfo[i].digit );
					}
				}
				// Spacing and side are applied to all eighteen scores: 13 and side 2 for the first
				// two, 9 and side 1 for entry 2, 13 and side 1 for the rest.
				refFlashUI.SetScoreSpaceSize( resourceListRankingScore[i], rankingScoreInfo[i].charaSpace );
				refFlashUI.SetScoreSide( resourceListRankingScore[i], rankingScoreInfo[i].place );
			}
			#endregion
			#endregion
		}
		
		public void ReleaseRankingWindow()
		{
			// Score displays are cleared before the parts they were attached to.
			for( int i = 0; i < resourceListRankingScore.Length ; i++ ) 
			{
				refFlashUI.ClearScoreData( resourceListRankingScore[i] );
			}
			for( int i = 0; i < resourceListRankingPart.Length ; i++ ) 
			{
				refFlashUI.ClearData( resourceListRankingPart[i] );
			}
		}

		public void LoadRankingAreaWindow()
		{
			#region RANKING
			int idSwf;

			idSwf = 130;
			camp_march_anm_data.eCAMP_MARCH_ANM_DATA[] eCampRankingAnmListAre = new camp_march_anm_data.eCAMP_MARCH_ANM_DATA[]
			{
				camp_march_anm_data.eCAMP_MARCH_ANM_DATA.ANM_ID_CMP_MRC_RNK_BS,
			};
			// The loop runs over the one-slot handle array, so the animation list must have at
			// least as many entries.
			for( int i = 0; i < resourceListRankingArea.Length ; ++i )
			{
				resourceListRankingArea[i] =	refFlashUI.SetData( (int)eCampRankingAnmListAre[i]
															, camp_march_anm_data.AnmList
															, idSwf
															, false );
			}
			#endregion
		}
		public void ReleaseRankingAreaWindow()
		{
			for( int i = 0; i < resourceListRankingArea.Length ; i++ ) 
			{
				refFlashUI.ClearData( resourceListRankingArea[i] );
			}
		}

        public void LoadProfileWindow()
		{
			#region PROFILE
			int idSwf;
			
			idSwf = 137;
			camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA[] eCampProfileAnmListBase = new camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA[]
			{
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_ICN,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_BTN_A,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_BTN_A,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_BTN_B,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_BTN_C,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_BTN_A,
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_BTN_A,
			};
			// Element 0 is loaded with SetData2 using single-element part arrays; the other seven
			// use SetData. Indices 2, 3, 6 and 7 share one button animation id but get separate
			// handles.
			for( int i = 0; i < resourceListProfile.Length ; ++i )
			{
				if( i == 0 )
				{
					int[] idPartsList = { 0 };
					int[] sdiPartsList = { 149 };
					resourceListProfile[i] =	refFlashUI.SetData2( (int)eCampProfileAnmListBase[i]
																, camp_profile_anm_data.AnmList
																, idSwf
																, idPartsList
																, sdiPartsList
																, false );
				}
				else
				{
					resourceListProfile[i] =	refFlashUI.SetData( (int)eCampProfileAnmListBase[i]
																, camp_profile_anm_data.AnmList
																, idSwf
																, false );
				}
			}
			
			#region SCOEE
			// One score entry: 2 fixed digits, spacing 16, side 0.
			MenuData.ScoreInfo[] profileScoreInfo = new MenuData.ScoreInfo[]
			{// 範囲指定変換ID		桁数、文字間スペース、表示位置
				new MenuData.ScoreInfo( sprite_uv_data.eSPRITE_UV_DATA.UV_ID_PRF_BS_DOT_00,	2,	16, 0 ),
			};
			for( int i = 0; i < resourceListProfileScore.Length ; ++i ) 
			{
				// The score attaches to resourceListProfile[1 + i], which is element 1 for the
				// single entry, so the element loop above must run first.
				resourceListProfileScore[i] =	refFlashUI.SetScoreData( resourceListProfile[1+i], (int)profileScoreInfo[i].replaceDotId, 0 );
				refFlashUI.SetScoreDigitsFix( resourceListProfileScore[i], profileScoreInfo[i].digit );
				refFlashUI.SetScoreSpaceSize( resourceListProfileScore[i], profileScoreInfo[i].charaSpace );
				refFlashUI.SetScoreSide( resourceListProfileScore[i], profileScoreInfo[i].place );
			}
			#endregion
			#endregion
		}
		
		public void ReleaseProfileWindow()
		{
			// Scores are cleared before the profile elements they attach to.
			for( int i = 0; i < resourceListProfileScore.Length ; i++ ) 
			{
				refFlashUI.ClearScoreData( resourceListProfileScore[i] );
			}
			for( int i = 0; i < resourceListProfile.Length ; i++ ) 
			{
				refFlashUI.ClearData( resourceListProfile[i] );
			}
		}

        public void LoadOldTitleWindow()
		{
			#region OLDTITLE
			int idSwf;
			
			idSwf = 137;
			camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA[] eCampProfileAnmListBase = new camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA[]
			{
				camp_profile_anm_data.eCAMP_PROFILE_ANM_DATA.ANM_ID_PRF_BS_TTL,
			};
			// Uses the same source id 137 as the profile window but a different animation id; the
			// two windows keep separate handles.
			for( int i = 0; i < resourceListOldTitle.Length ; ++i )
			{
				resourceListOldTitle[i] =	refFlashUI.SetData( (int)eCampProfileAnmListBase[i]
															, camp_profile_anm_data.AnmList
															, idSwf
															, false );
			}
			#endregion
		}
		public void ReleaseOldTitleWindow()
		{
			for( int i = 0; i < resourceListOldTitle.Length ; i++ ) 
			{
				refFlashUI.ClearData( resourceListOldTitle[i] );
			}
		}
		
		// 更新 =================================================
		public void Update()
		{
		}
		
		/// <summary>
		/// NEWメール画面初期化
		/// </summary>
		public void InitMailWindow()
		{
			// Relative stacking for the message screen: BG_B at 11, base and tabs at 12, unread
			// markers and BG_D at 13, item element and all mail elements at 14.
			refFlashUI.SetPri( resourceBG_B, 11 );
			refFlashUI.SetPri( resourceListMessage[0], 12 );
			refFlashUI.SetPri( resourceListMessage[1], 12 );
			refFlashUI.SetPri( resourceListMessage[2], 12 );
			refFlashUI.SetPri( resourceListMessage[3], 12 );
			refFlashUI.SetPri( resourceListMessage[4], 12 );
			refFlashUI.SetPri( resourceListMessage[5], 12 );
			refFlashUI.SetPri( resourceListMessage[7], 13 );
			refFlashUI.SetPri( resourceListMessage[8], 13 );
			refFlashUI.SetPri( resourceBG_D, 13 );
			refFlashUI.SetPri( resourceListMessage[6], 14 );
			for( int i = 0; i < resourceListMessageMail.Length ; i++ ) 
			{
				refFlashUI.SetPri( resourceListMessageMail[i], 14 );
			}
			
			// The two unread markers sit 96 px apart at y 35; the five tabs below run from x 256
			// to 640 in 96 px steps at y 26.
			refFlashUI.SetPos( resourceListMessage[7], 319, 35 );
			refFlashUI.SetPos( resourceListMessage[8], 415, 35 );
			refFlashUI.SetPos( resourceListMessage[1], 256, 26 );	// 【本国】タブ
			refFlashUI.SetPos( resourceListMessage[2], 352, 26 );	// 【潜特】タブ
			refFlashUI.SetPos( resourceListMessage[3], 448, 26 );	// 陸特タブ
			refFlashUI.SetPos( resourceListMessage[4], 544, 26 );	// 海特タブ
			refFlashUI.SetPos( resourceListMessage[5], 640, 26 );	// ボスタブ

			// Tabs 2 to 5 each get two swaps: the same two source ids (2476 and 2477) are replaced
			// by a different pair per tab. Tab 1 is not given any swap here.
			refFlashUI.ReplaceImageTex( resourceListMessage[2], 2476, 2478 );
			refFlashUI.ReplaceImageTex( resourceListMessage[3], 2476, 2480 );
			refFlashUI.ReplaceImageTex( resourceListMessage[4], 2476, 2474 );
			refFlashUI.ReplaceImageTex( resourceListMessage[5], 2476, 2506 );
			refFlashUI.ReplaceImageTex( resourceListMessage[2], 2477, 2479 );
			refFlashUI.ReplaceImageTex( resourceListMessage[3], 2477, 2481 );
			refFlashUI.ReplaceImageTex( resourceListMessage[4], 2477, 2475 );
			refFlashUI.ReplaceImageTex( resourceListMessage[5], 2477, 2510 );
		}
		public void SetDrawMailWindow(bool drawFlag)
		{
			// The hard-coded 9 equals the size of resourceListMessage set in Initialize; changing
			// that size means changing this bound as well.
			for( int i = 0; i < 9 ; i++ ) 
			{
                refFlashUI.SetDrawFlag( resourceListMessage[i], drawFlag );
			}
			// Showing links the return button into slot 2511 of the base element; hiding clears
			// the same slot id, so the two ids must stay equal.
			if( drawFlag )
			{
                refFlashUI.ReplaceImageAnime( resourceListMessage[0], 2511, resourceReturnButton );
			}
			else
			{
                refFlashUI.ReplaceImageAnimeClear( resourceListMessage[0], 2511 );
			}
			refFlashUI.SetDrawFlag( resourceBG_B, drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_D, drawFlag );
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );
			
			if(drawFlag)
			{
				// Markers 7 and 8 are made visible above but are not animated here. Tab 2 starts
				// in its OFF state while the other tabs use DEFAULT, and BG_B is given the raw
				// index 2.
				refFlashUI.PlayAnimeOnce( resourceListMessage[0],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessage[1],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_01_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessage[2],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_06_OFF );
				refFlashUI.PlayAnimeOnce( resourceListMessage[3],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_01_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessage[4],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_01_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessage[5],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_BTN.INDEX_01_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessage[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_BASE_ITEM.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceBG_B,				(short)2 );
				refFlashUI.PlayAnimeOnce( resourceBG_D,				(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_D_BASE_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceReturnButton,		(short)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT );
			}

		}
		public void SetDrawMailBG(bool drawFlag)
		{
			// Toggles tabs, unread markers and the two backgrounds only; the base element, the
			// item element and the return button keep their state.
			refFlashUI.SetDrawFlag( resourceListMessage[1], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessage[2], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessage[3], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessage[4], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessage[5], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessage[7], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessage[8], drawFlag );
			
			// フッターBの表示
			refFlashUI.SetDrawFlag( resourceBG_B, drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_D, drawFlag );
		}
		public void ChangeMailNewWindow()
		{
            // Hides the base and paper elements of the message window, then restacks and positions
            // the mail elements and shows the mail sub-view. The other three Change methods follow
            // the same steps with a different final SetDraw call.
            refFlashUI.SetDrawFlag( resourceListMessage[0], false );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessage[6], false );		// 紙の下部
			
			InitMessageMailWindow();
			SetDrawMessageMailWindow( true );
		}
		
		/// <summary>
		/// 報告メール画面表示
		/// </summary>
		public void ChangeMailReportWindow()
		{
            refFlashUI.SetDrawFlag( resourceListMessage[0], false );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessage[6], false );		// 紙の下部
			
			InitMessageMailWindow();
			SetDrawMessageMailReportArticleWindow( true );
		}
		
		public void ChangeMailRecvWindow()
		{
            refFlashUI.SetDrawFlag( resourceListMessage[0], false );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessage[6], false );		// 紙の下部
			
			InitMessageMailWindow();
			SetDrawMessageMailRecvArticleWindow( true );

		}
		
		public void ChangeMailSendWindow()
		{
            refFlashUI.SetDrawFlag( resourceListMessage[0], false );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessage[6], false );		// 紙の下部

			InitMessageMailWindow();
			SetDrawMessageMailSendArticleWindow( true );
		}
		
		#region 割愛
		public void InitMessageMailWindow()
		{
			// Overwrites priorities from InitMailWindow: BG_B drops to 10, base to 11, BG_D to 12
			// and the mail elements to 13; base elements 1 to 8 keep their earlier values.
			refFlashUI.SetPri( resourceBG_B, 10 );
			refFlashUI.SetPri( resourceListMessage[0], 11 );
			refFlashUI.SetPri( resourceBG_D, 12 );
			for( int i = 0; i <  resourceListMessageMail.Length ; ++i )
			{
				refFlashUI.SetPri( resourceListMessageMail[i], 13 );
			}
			// Only select areas 2 to 4 are positioned; the other mail elements keep the positions
			// from their animation data.
			refFlashUI.SetPos( resourceListMessageMail[2], 149, 88 );
			refFlashUI.SetPos( resourceListMessageMail[3], 128, 142 );
			refFlashUI.SetPos( resourceListMessageMail[4], 70, 174 );	// 本文
		}

		public void SetDrawMessageMailWindow(bool drawFlag)
		{
			// Shows mail elements 0 to 4, 6 and 7; title 5 and the reward boxes 8 to 12 are left
			// unchanged.
			refFlashUI.SetDrawFlag( resourceListMessageMail[0], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[1], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[2], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[3], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[4], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[6], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[7], drawFlag );

			if( drawFlag )
			{
				// Links the return button into slot 2549 of mail element 0, the same slot id that
				// the else branch clears.
				refFlashUI.ReplaceImageAnime( resourceListMessageMail[0], 2549, resourceReturnButton );
			
				#region 動的UV差し替え
				// 部隊名表示
				refFlashUI.ReplaceImageTex( resourceListMessageMail[7], 2534, 2525 );
				// Embeds mail element 7 into slot 2555 of the footer element 6 after a texture
				// swap on element 7, so element 7 is drawn both alone and inside the footer.
				refFlashUI.ReplaceImageAnime( resourceListMessageMail[6], 2555, resourceListMessageMail[7]);
				refFlashUI.ReplaceImageTex( resourceListMessageMail[1], 2528, 2527 );
				#endregion
			}
			else
			{
				refFlashUI.ReplaceImageAnimeClear( resourceListMessageMail[0], 2549 );
			}
			
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );

			// This check runs after the draw flags are set, so a negative division id hides the
			// header even when drawFlag is true; moving it above the SetDrawFlag calls would let
			// the header show again.
			if( ComDivision.GetMyDivisionId() < 0 )
			{
				refFlashUI.SetDrawFlag( resourceListMessageMail[1], false );
			}
			
			if(drawFlag)
			{
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[0],	(short)1 );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[1],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_TOP.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[2],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_SLCT.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[3],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_SLCT2.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[4],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_SLCT3.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_000_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[7],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN_DOT.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceReturnButton,			(short)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT );
			}
		}
		/// <summary>
		/// Same element set and animations as SetDrawMessageMailWindow, plus the BG_B and BG_D
		/// backgrounds, but without the texture swaps, the footer link or the division check.
		/// </summary>
		public void SetDrawMailNewWindow(bool drawFlag)
		{
			refFlashUI.SetDrawFlag( resourceListMessageMail[0], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[1], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[2], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[3], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[4], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[6], drawFlag );
			refFlashUI.SetDrawFlag( resourceListMessageMail[7], drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_B, drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_D, drawFlag );

			if( drawFlag )
			{
				refFlashUI.ReplaceImageAnime( resourceListMessageMail[0], 2549, resourceReturnButton );
			}
			else
			{
				refFlashUI.ReplaceImageAnimeClear( resourceListMessageMail[0], 2549 );
			}
			
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );

			if(drawFlag)
			{
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[0],	(short)1 );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[1],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_TOP.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[2],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_SLCT.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[3],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_SLCT2.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[4],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_SLCT3.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_000_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[7],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN_DOT.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceBG_B,					(short)2 );
				refFlashUI.PlayAnimeOnce( resourceBG_D,					(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_D_BASE_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceReturnButton,			(short)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT );
			}
		}
		
        /// <summary>
		/// 受信メール記事描画状態指定
		/// </summary>
		/// <param name="drawFlag"></param>
        public void SetDrawMessageMailRecvArticleWindow( bool drawFlag )
		{
			#region 共通描画
			// Received-mail view shows elements 0, 1, 5, 6 and the two-box layout 8 and 9.
			refFlashUI.SetDrawFlag( resourceListMessageMail[0], drawFlag );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessageMail[1], drawFlag );		// ヘッダ
            refFlashUI.SetDrawFlag(resourceListMessageMail[5], drawFlag);       // 題名
			refFlashUI.SetDrawFlag( resourceListMessageMail[6], drawFlag );		// フッター
			refFlashUI.SetDrawFlag( resourceListMessageMail[8], drawFlag );		// 報酬アイテム名テキストボックス
			refFlashUI.SetDrawFlag( resourceListMessageMail[9], drawFlag );		// 報酬アイテム数テキストボックス
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );
			#endregion
			
            if (drawFlag)
            {
                // Element 0 uses the MAIL animation enum here, while the new-mail and sent-mail
                // views pass a raw 1; the footer plays its RECV index.
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[0], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL.INDEX_DEFAULT));
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[1], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_TOP.INDEX_DEFAULT));
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[5], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT));
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[6], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_001_RECV));
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[8], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT));
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[9], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT));
                refFlashUI.PlayAnimeOnce(resourceReturnButton, (short)(nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT));
            }
		}
        /// <summary>
		/// 送信メール記事描画状態指定
		/// </summary>
		/// <param name="drawFlag"></param>
		public void SetDrawMessageMailSendArticleWindow( bool drawFlag )
		{
			#region 共通描画
			// Sent-mail view shows elements 0, 1, 5, 6 and the single reward box 7, with the
			// footer at its DEFAULT index.
			refFlashUI.SetDrawFlag( resourceListMessageMail[0], drawFlag );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessageMail[1], drawFlag );		// ヘッダ
            refFlashUI.SetDrawFlag(resourceListMessageMail[5], drawFlag);       // 題名
			refFlashUI.SetDrawFlag( resourceListMessageMail[6], drawFlag );		// フッター
			refFlashUI.SetDrawFlag( resourceListMessageMail[7], drawFlag );		// 報酬アイテムテキストボックス
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );
			#endregion
            
			if(drawFlag)
			{
                refFlashUI.PlayAnimeOnce( resourceListMessageMail[0],	(short)1 );
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[1],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_TOP.INDEX_DEFAULT );	// ヘッダ
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[5], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT));       // 題名
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_000_DEFAULT );	// フッター
				refFlashUI.PlayAnimeOnce( resourceListMessageMail[7],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );	// 報酬アイテムテキストボックス
				refFlashUI.PlayAnimeOnce( resourceReturnButton,			(short)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT );
			}
		}
		/// <summary>
		/// 報告メール記事描画状態指定
		/// </summary>
		/// <param name="drawFlag">描画フラグ</param>
		public void SetDrawMessageMailReportArticleWindow( bool drawFlag )
		{
			#region 共通描画
			// 報酬アイテムタイプによるボタン取得
			int nIdNum = GetReportButtonNum( MenuData.LastMailInfo );
			
			// The reward box group depends on GetReportButtonNum for MenuData.LastMailInfo, so
			// that mail info must be set before this call. When drawFlag is false, only the group
			// for the current count is hidden.
			refFlashUI.SetDrawFlag( resourceListMessageMail[0], drawFlag );		// 戻るボタン
			refFlashUI.SetDrawFlag( resourceListMessageMail[5], drawFlag );		// 題名
			refFlashUI.SetDrawFlag( resourceListMessageMail[6], drawFlag );		// フッター
			// 報酬アイテムボタンの表示
			if( nIdNum == 3 )
			{
				refFlashUI.SetDrawFlag( resourceListMessageMail[10], drawFlag );
				refFlashUI.SetDrawFlag( resourceListMessageMail[11], drawFlag );
				refFlashUI.SetDrawFlag( resourceListMessageMail[12], drawFlag );
			}
			else if( nIdNum == 2 )
			{
				refFlashUI.SetDrawFlag( resourceListMessageMail[8], drawFlag );
				refFlashUI.SetDrawFlag( resourceListMessageMail[9], drawFlag );
			}
			else if( nIdNum == 1 )
			{
				refFlashUI.SetDrawFlag( resourceListMessageMail[7], drawFlag );
			}
			// The header is hidden whatever drawFlag is, so the report view never shows it.
			refFlashUI.SetDrawFlag( resourceListMessageMail[1], false);
			
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );
			#endregion
		
            if (drawFlag)
            {
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[0], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL.INDEX_DEFAULT));
                refFlashUI.PlayAnimeOnce(resourceListMessageMail[5], (short)(camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT));			// 題名
				// The footer index follows the box count: 3 plays LOSS with boxes 10 to 12, 2
				// plays RECV with boxes 8 and 9, and 1 plays DEFAULT with box 7.
				if( nIdNum == 3 )
				{
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_002_LOSS );	
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[10],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[11],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[12],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );
				}
				else if( nIdNum == 2 )
				{
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_001_RECV );	// （フッター）
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[8],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );	// アイテムテキストボックス
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[9],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );	// 個数テキストボックス
				}
				else if( nIdNum == 1 )
				{
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[6],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_ARR.INDEX_000_DEFAULT );	// （フッター）
					refFlashUI.PlayAnimeOnce( resourceListMessageMail[7],	(short)camp_message_anm_data.ANM_INDEX_MESSAGE_MAIL_BTN.INDEX_DEFAULT );	// 報酬アイテムテキストボックス
				}
                refFlashUI.PlayAnimeOnce(resourceReturnButton, (short)(nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT));
            }
		}

		/// <summary>
		/// 報告報酬アイテムボタン個数取得
		/// </summary>
		/// <param name="mailInfo">メール情報</param>
		/// <returns>ボタン個数</returns>
		public int GetReportButtonNum( MenuData.MailInfo mailInfo )
		{
			// Only the first comparison casts reportType; the rest compare it directly. Example:
			// SORTIE returns 2, SORTIE_AUTO returns 3, and any type in neither list returns 1. The
			// result selects mail element groups 8–9, 10–12 or 7 in the report view.
			if( (MenuData.eReportType)mailInfo.reportType == MenuData.eReportType.BATTLE
			|| mailInfo.reportType == MenuData.eReportType.SORTIE
			|| mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_NO_REWARD
			|| mailInfo.reportType == MenuData.eReportType.QUESTIONARY
            || mailInfo.reportType == MenuData.eReportType.QUESTIONARY_LOSS
			|| mailInfo.reportType == MenuData.eReportType.HANDICAP_COUNTRY_BONUS
			|| mailInfo.reportType == MenuData.eReportType.EVENT_POINT
			|| mailInfo.reportType == MenuData.eReportType.EVENT_RANKING_REWARD
			|| mailInfo.reportType == MenuData.eReportType.LOGIN_BONUS
			|| mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD
			|| mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_ENTRY
			|| mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_POINT
			|| mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_GET
			|| mailInfo.reportType == MenuData.eReportType.HUGEBOSS_DEFEAT_REWARD
			|| mailInfo.reportType == MenuData.eReportType.BOX_GACHA_REWARD
			
			|| mailInfo.reportType == MenuData.eReportType.NATIONAL_PRISON_ATTACK
			|| mailInfo.reportType == MenuData.eReportType.NATIONAL_PRISON_DEFENCE
			|| mailInfo.reportType == MenuData.eReportType.NATIONAL_PRISON_REWARD_GET
			)
			{
				return 2;
			}
			else if( (MenuData.eReportType)mailInfo.reportType == MenuData.eReportType.SORTIE_AUTO
			|| mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD
			)
			{
				return 3;
			}
			else
			{
				return 1;
			}
		}

        /// <summary>
		/// 部隊 部隊別部隊ランキング画面初期化
		/// </summary>
		public void InitRankingPartWindow()
		{
			// BG_B, BG_D, both ranking parts, the trophy and all eighteen scores share priorities
			// 12 and 13; scores use SetScorePri rather than SetPri.
			refFlashUI.SetPri( resourceBG_B, 12 );
			refFlashUI.SetPri( resourceBG_D, 12 );
			refFlashUI.SetPri( resourceListRankingPart[0], 13 );
			refFlashUI.SetPri( resourceListRankingPart[1], 13 );
			refFlashUI.SetPri( resourceTrophy, 13 );
			for( int i = 0; i < resourceListRankingScore.Length ; i++ ) 
			{
				refFlashUI.SetScorePri( resourceListRankingScore[i], 13 );
			}
		}
        
		/// <summary>
		/// 部隊 部隊別部隊ランキング表示
		/// </summary>
		/// <param name="drawFlag">true or false</param>
		/// <param name="rankingType">ランク種別判定</param>
		public void SetDrawRankingPartWindow(bool drawFlag, MenuData.eRankingType rankingType)
		{
			// rankingType is not read here; both parts toggle together, and the return button is
			// linked into slot 2767 of the base part when shown and cleared from it when hidden.
			refFlashUI.SetDrawFlag( resourceListRankingPart[0], drawFlag );
			refFlashUI.SetDrawFlag( resourceListRankingPart[1], drawFlag );
			if( drawFlag )
			{
				refFlashUI.ReplaceImageAnime( resourceListRankingPart[0], 2767, resourceReturnButton );
			}
			else
			{
				refFlashUI.ReplaceImageAnimeClear( resourceListRankingPart[0], 2767 );
			}
			refFlashUI.SetDrawFlag( resourceBG_B, drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_D, drawFlag );
			refFlashUI.SetDrawFlag( resourceTrophy, drawFlag );
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );
			
			if(drawFlag)
			{
				refFlashUI.PlayAnimeOnce( resourceListRankingPart[0],	(short)camp_ranking_anm_data.ANM_INDEX_RNK_BS.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListRankingPart[1],	(short)camp_ranking_anm_data.ANM_INDEX_RNK_BS_WIN.INDEX_DEFAULT );
				// BG_B plays the BD_BRONZ index on this screen, while other windows use its GAD_B
				// or raw indices.
				refFlashUI.PlayAnimeOnce( resourceBG_B,					(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_BD_BRONZ );
				refFlashUI.PlayAnimeOnce( resourceBG_D,					(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_D_BASE_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceTrophy,				(short)nsCOMMON_TROPHY.common_trophy_anm_data.eCOMMON_TROPHY_ANM_INDEX.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceReturnButton,			(short)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT );
			}
		}

		/// <summary>
		/// プロフィール ランキング画面初期化
		/// </summary>
		public void InitRankingAreaWindow()
		{
			refFlashUI.SetPri( resourceBG_D, 12 );
			refFlashUI.SetPri( resourceListRankingArea[0], 13 );
            // Hides image 2315 on the area element once during init; SetDrawRankingAreaWindow does
            // not undo this.
            refFlashUI.ReplaceImageHide(resourceListRankingArea[0], 2315);
		}
		/// <summary>
		/// プロフィール ランキング表示
		/// </summary>
		/// <param name="drawFlag">true or false</param>
		public void SetDrawRankingAreaWindow(bool drawFlag, bool bAnim)
		{
			refFlashUI.SetDrawFlag( resourceListRankingArea[0], drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_D, drawFlag );
			
			if( drawFlag )
			{
				// With bAnim false the area element is made visible without replaying its
				// animation; with true it plays index INDEX_ANM_MAX - 1, one below the enum's max
				// value.
				if( bAnim )
					refFlashUI.PlayAnimeOnce( resourceListRankingArea[0],	(short)(camp_march_anm_data.ANM_INDEX_CMP_MRC_RNK_BS_WIN.INDEX_ANM_MAX-1) );
				// BG_D plays INDEX_GAD_D here, where the other windows use
				// INDEX_GAD_D_BASE_DEFAULT.
				refFlashUI.PlayAnimeOnce( resourceBG_D,					(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_D );
			}
		}

		/// <summary>
		/// プロフィール プロフィール画面初期化
		/// </summary>
		public void InitProfileWindow()
		{
			// Both backgrounds go to 12 and all eight elements and the score to 13.
			refFlashUI.SetPri( resourceBG_B, 12 );
			refFlashUI.SetPri( resourceBG_C, 12 );
			refFlashUI.SetPri( resourceListProfile[0], 13 );
			refFlashUI.SetPri( resourceListProfile[1], 13 );
			refFlashUI.SetPri( resourceListProfile[2], 13 );
			refFlashUI.SetPri( resourceListProfile[3], 13 );
			refFlashUI.SetPri( resourceListProfile[4], 13 );
			refFlashUI.SetPri( resourceListProfile[5], 13 );
			refFlashUI.SetPri( resourceListProfile[6], 13 );
			refFlashUI.SetPri( resourceListProfile[7], 13 );
			for( int i = 0; i < resourceListProfileScore.Length ; i++ ) 
			{
				refFlashUI.SetScorePri( resourceListProfileScore[i], 13 );
			}
			
			// Element 1 is the own-country icon that the score display is attached to; elements 2,
			// 4, 6, 7 and 3 line up at y 24, and element 5 sits lower at y 417.
			refFlashUI.SetPos( resourceListProfile[1], 230, 24 );	// 自国アイコン
			refFlashUI.SetPos( resourceListProfile[2], 506, 24 );
			refFlashUI.SetPos( resourceListProfile[3], 650, 24 );
			refFlashUI.SetPos( resourceListProfile[4], 504, 24 );
			refFlashUI.SetPos( resourceListProfile[5], 525, 417 );
			refFlashUI.SetPos( resourceListProfile[6], 362, 24 );
			refFlashUI.SetPos( resourceListProfile[7], 432, 24 );
			
			// Elements 3, 6 and 7 replace the same source image 2648, each with its own target.
			refFlashUI.ReplaceImageTex( resourceListProfile[3], 2648, 2645 );
			refFlashUI.ReplaceImageTex( resourceListProfile[6], 2648, 2696 );
			refFlashUI.ReplaceImageTex( resourceListProfile[7], 2648, 2693 );
		}
		/// <summary>
		/// プロフィール プロフィール表示
		/// </summary>
		/// <param name="drawFlag">true or false</param>
		/// <param name="bMyProfile">自身の情報かどうか</param>
		/// <param name="bDrawReturnButton">戻るボタンを表示するかどうか</param>
		public void SetDrawProfileWindow(bool drawFlag, bool bMyProfile, bool bDrawReturnButton)
		{
			// 非表示の項目のスキップ処理
			for( int i = 0; i < resourceListProfile.Length ; i++ ) 
			{
				// On show, indices 1, 2, 3, 4, 6 and 7 are skipped, so only 0 and 5 are set
				// visible and the others keep their current state. On hide, all eight are hidden.
				// Example: drawFlag true sets elements 0 and 5 only.
				if( drawFlag )
				{
					if( 1 == i )
					{
						continue;
					}
					else if( 2 == i )
					{
						continue;
					}
					else if( 3 == i )
					{
						continue;
					}
					else if( 4 == i )
					{
						continue;
					}
					else if( 6 == i )
					{
						continue;
					}
					else if( 7 == i )
					{
						continue;
					}
				}
				refFlashUI.SetDrawFlag( resourceListProfile[i], drawFlag );
			}
			// 戻るボタン制御
			if( bDrawReturnButton == true )
			{
                refFlashUI.ReplaceImageAnime(resourceListProfile[0], 2658, resourceReturnButton);
			}
			else
			{
				refFlashUI.ReplaceImageAnimeClear( resourceListProfile[0], 2658 );
			}
			refFlashUI.SetDrawFlag( resourceReturnButton, bDrawReturnButton );
			
			refFlashUI.SetDrawFlag( resourceBG_B, drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_C, drawFlag );
			// The score display is toggled through SetScoreDrawFlag, separate from the element
			// flags.
			for( int i = 0; i < resourceListProfileScore.Length ; i++ ) 
			{
				refFlashUI.SetScoreDrawFlag( resourceListProfileScore[i], drawFlag );
			}
			
			if( drawFlag )
			{
				refFlashUI.PlayAnimeOnce( resourceListProfile[0],	(short)camp_profile_anm_data.ANM_INDEX_PRF_BS.INDEX_ANM_GENERAL );
				// The icon animation is started only for another player's profile; its visibility
				// is not changed by this method when drawFlag is true.
				if( bMyProfile == false )
				{
					refFlashUI.PlayAnimeOnce( resourceListProfile[2],		(short)camp_profile_anm_data.ANM_INDEX_PRF_BS_ICN.INDEX_STOP_ICN_0 );
				}
				// Elements 5, 7 and 6 and the shared elements are animated; elements 1, 3 and 4
				// are not played here.
				refFlashUI.PlayAnimeOnce( resourceListProfile[5],	(short)camp_profile_anm_data.ANM_INDEX_PRF_BS_BTN_A.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListProfile[7],	(short)camp_profile_anm_data.ANM_INDEX_PRF_BS_BTN_C.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceListProfile[6],	(short)camp_profile_anm_data.ANM_INDEX_PRF_BS_BTN_B.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceReturnButton,		(short)nsFORMATION_COMBTN.formation_comBtn_anm_data.eFORMATION_COMBTN_ANM_INDEX.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceBG_B,				(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_B_BASE_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceBG_C,				(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_C_BASE_DEFAULT );
			}
		}

		/// <summary>
		/// プロフィール 過去の称号画面初期化
		/// </summary>
		public void InitOldTitleWindow()
		{
			// Only BG_B and the title element get priorities; the return button keeps the 96 from
			// Load.
			refFlashUI.SetPri( resourceBG_B, 12 );
			refFlashUI.SetPri( resourceListOldTitle[0], 13 );
		}
		/// <summary>
		/// プロフィール 過去の称号表示
		/// </summary>
		/// <param name="drawFlag">true or false</param>
		public void SetDrawOldTitleWindow(bool drawFlag)
		{
			// Links the return button into slot 2658 of the title element, the same slot id the
			// profile base uses, and clears it on hide; button visibility follows drawFlag.
			refFlashUI.SetDrawFlag( resourceListOldTitle[0], drawFlag );
			// 戻るボタン制御
			if( drawFlag == true )
			{
                refFlashUI.ReplaceImageAnime(resourceListOldTitle[0], 2658, resourceReturnButton);
			}
			else
			{
				refFlashUI.ReplaceImageAnimeClear( resourceListOldTitle[0], 2658 );
			}
			refFlashUI.SetDrawFlag( resourceReturnButton, drawFlag );
			refFlashUI.SetDrawFlag( resourceBG_B, drawFlag );
			
			if( drawFlag )
			{
				// On show, both the title and BG_B restart their default animations.
				refFlashUI.PlayAnimeOnce( resourceListOldTitle[0],	(short)camp_profile_anm_data.ANM_INDEX_PRF_BS_TTL.INDEX_DEFAULT );
				refFlashUI.PlayAnimeOnce( resourceBG_B,				(short)common_anm_data.eCOMMON_ANM_INDEX.INDEX_GAD_B_BASE_DEFAULT );
			}
		}
        #endregion
	}
}
