/*
 * Builds, polls and tears down the 2D versus screen shown while a battle loads, and wraps it with
 * the battle HUD behind one facade. Battle2Disp2dLoadingInitAll is called repeatedly: it advances
 * m_LeaderLoadStep through both leaders' character textures, the shared VS asset and, for boss
 * battles, the boss asset, and returns false until each request reports done. It then builds one
 * of three layouts (big boss, chance battle or normal) from FlashUI parts, score displays and
 * Message objects, and sets m_DispFlg. Battle2Disp2dLoadingContMain runs each frame through
 * Battle2Disp2dMain and calls EndAll once the play step reaches eINIT_START. EndAll hides and
 * releases everything and clears the flag.
 */
using UnityEngine;
using nsCommon;
using nsAssetBundle;
using nsMATCH_VS;
using nsARENA;

namespace nsBattle2
{
	/// <summary>
	/// 2Dロード表示関連クラス.
	/// </summary>
	public class Battle2Disp2dLoading
	{
		/*---------------------------------------------------------*/
		/* コンスト */
		/*---------------------------------------------------------*/
		private const short	PRI_BASE = 3;
		/// <summary>
		/// Draw priorities: the base frame uses PRI_BASE (3) and the normal layout's leader faces
		/// use PRI_DATA (4).
		/// </summary>
		private const short	PRI_DATA = 4;

		/*---------------------------------------------------------*/
		/* 列挙型(Private) */
		/*---------------------------------------------------------*/
		private enum eLoadingStep
		{
			/// <summary>
			/// Order of the resumable load in InitAll; eLEADER_A and eLEADER_B (0 and 1) are also
			/// passed as the team index to GetOwnerCard, and eNUM means every step is finished.
			/// </summary>
			eLEADER_A = 0,
			eLEADER_B,
			eBASE,
			eHUGE_BOSS,
			eNUM,	/* 総数 */
		}

		/// <summary>
		/// Slot indices into m_Parts; eMEDAL_A..eMEDAL_B-1 (3..22) hold side A's medal parts,
		/// eMEDAL_B..eMEDAL_END-1 (23..42) side B's, so eNUM is 43.
		/// </summary>
		private enum eParts
		{
			eMAIN_BASE = 0,
			eFACE_A,
			eFACE_B,
			eMEDAL_A,		/* 3〜22 */
			eMEDAL_B = eMEDAL_A + 20,
			eMEDAL_END = eMEDAL_B + 20,
			eNUM = eMEDAL_END			/* 総数 */
		}

		/// <summary>
		/// Slot indices into m_NumParts, one score display per level and battle number per side.
		/// </summary>
		private enum eNumParts : int
		{
			eLEVEL_A = 0,
			eBATTLE_A,
			eLEVEL_B,
			eBATTLE_B,
			eNUM				/* 総数 */
		}
		
		/// <summary>
		/// Message slots ordered so side j's name, class and division sit at j, j+2 and j+4.
		/// </summary>
		private enum eMesNo : int
		{
			eNAME_A = 0,
			eNAME_B,
			eCLASS_A,
			eCLASS_B,
			eDIV_A,
			eDIV_B,
			eNUM				/* 総数 */
		}
		
		/*---------------------------------------------------------*/
		/* クラス変数 */
		/*---------------------------------------------------------*/
		private FlashUI				m_FlashUI;
		private Battle2PlayMain		m_PlayMain;

		/// <summary>
		/// Six text objects created in the constructor and reused; EndAll releases but does not
		/// recreate them.
		/// </summary>
		private Message[]	m_Message;
		/// <summary>
		/// FlashUI part handles; -1 marks a slot no layout has filled.
		/// </summary>
		private int[]	m_Parts;
		/// <summary>
		/// Score display handles; EndAll only clears entries that are 0 or above, so -1 skips
		/// unused ones.
		/// </summary>
		private int[]	m_NumParts;
		/// <summary>
		/// Kept between InitAll calls so a pending load resumes at the same step; nothing shown
		/// resets it.
		/// </summary>
		private eLoadingStep	m_LeaderLoadStep;
		/// <summary>
		/// Set by any of the three layout builders and cleared by EndAll; gates the per-frame
		/// check.
		/// </summary>
		private bool	m_DispFlg;
		

		/*---------------------------------------------------------*/
		/* クラスメソッド */
		/*---------------------------------------------------------*/
		public Battle2Disp2dLoading(FlashUI flash_ui, Battle2PlayMain play_main)
		{
			m_FlashUI = flash_ui;
			m_PlayMain = play_main;
			m_Message = new Message[(int)eMesNo.eNUM];
			m_Parts = new int[(int)eParts.eNUM];
			m_NumParts = new int[(int)eNumParts.eNUM];
			for ( int i=0; i<(int)(eMesNo.eNUM); i++ )
			{
				m_Message[i] = new Message();
			}
			
			m_LeaderLoadStep = eLoadingStep.eLEADER_A;
			// Every part slot starts unset, because a layout fills only some of them (the medal
			// slots only in arena mode).
			for ( int i=0; i<(int)(eParts.eNUM); i++ )
			{
				m_Parts[i] = -1;
			}
			for ( int i=0; i<(int)(eNumParts.eNUM); i++ )
			{
				m_NumParts[i] = -1;
			}
		}		

		/*
		********************************************************************************
		* 名前		: Battle2Disp2dLoadingContMain()
		* 内容		：
		********************************************************************************
		*/
		public void	Battle2Disp2dLoadingContMain()
		{
			// Nothing to watch until a layout has been built.
			if ( !m_DispFlg )
			{
				return;
			}
			
			// EndAll clears m_DispFlg, so reaching this play step tears the screen down once and
			// later frames return early.
			if ( m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eINIT_START )
			{	/* 正ゲーム開始 */
				Battle2Disp2dLoadingEndAll();
			}
		}
		/*
		********************************************************************************
		* 名前		: Battle2Disp2dLoadingInitAll()
		* 内容		：
		********************************************************************************
		*/
		public bool	Battle2Disp2dLoadingInitAll()
		{
			// Handles team 0, then team 1; the step enum value is the team index, and param 32 of
			// that team's first owner card is the texture id requested. On false the step stays
			// put, so the next call retries the same team.
			while( m_LeaderLoadStep == eLoadingStep.eLEADER_A || m_LeaderLoadStep == eLoadingStep.eLEADER_B )
			{
				Owner2Card	owner2card;
				int			card_id;
				
				owner2card = Battle2SettingMain.Battle2SettingMainGetOwnerCard((int)m_LeaderLoadStep, 0);
				card_id = owner2card.GetParam(32);
				if ( ComAssetBundle.ComAssetBundleContReadCharaTex(card_id) == false )
				{
					return(false);
				}
				else
				{
					m_LeaderLoadStep++;
				}
			}
			if ( m_LeaderLoadStep == eLoadingStep.eBASE )
			{
				// The request counts as finished only when it returns 1; any other value leaves
				// the step at eBASE for the next call.
				if ( ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.VS_PNG)) != 1 )
				{	/* まだ終わっていないので返す */
					return(false);
				}
				m_LeaderLoadStep++;		/* 次へ */
			}
			if ( m_LeaderLoadStep == eLoadingStep.eHUGE_BOSS )
			{
				// In a non-boss battle the step advances without loading anything.
				if ( Battle2SettingMain.Battle2SettingMainGetBossBattleFlg() == true )
				{
					if ( ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BOSS_PNG) + Battle2SettingMain.Battle2SettingMainGetBossType()) != 1 )
					{	/* まだ終わっていないので返す */
						return(false);
					}
				}
				m_LeaderLoadStep++;		/* 次へ */
			}
			// Boss battles take precedence over chance battles. Once the step is eNUM, another
			// call skips every load and builds the layout again.
			if ( Battle2SettingMain.Battle2SettingMainGetBossBattleFlg() == true )
			{	/* 巨大ボス専用UIを設定 */
				Battle2Disp2dLoadingInitDispBigBossLoading();
			}
			else if ( Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() == true )
			{	/* チャンスバトル専用UIを設定 */
				Battle2Disp2dLoadingInitDispChanceLoading();
			}
			else
			{
				Battle2Disp2dLoadingInitDispLoading();
			}
			return(true);
		}
		/*
		********************************************************************************
		* 名前		: 
		* 内容		：
		********************************************************************************
		*/
		public void	Battle2Disp2dLoadingEndAll()
		{
			// Every part slot is passed to SetDrawFlag, including ones still at -1; handles are
			// not reset here.
			for ( int i=0; i<(int)(eParts.eNUM); i++ )
			{
				m_FlashUI.SetDrawFlag(m_Parts[i], false);
			}
			for ( int i=0; i<(int)(eNumParts.eNUM); i++ )
			{	/* FlashUI参照を開放 */
				if ( m_NumParts[i] >= 0 )
				{
					m_FlashUI.ClearScoreData(m_NumParts[i]);
				}
			}
			for ( int i=0; i<(int)(eMesNo.eNUM); i++ )
			{
				m_Message[i].SetDrawFlag(false);
				m_Message[i].Release();
			}
			m_DispFlg = false;
		}
		/*
		********************************************************************************
		* 名前		: Battle2Disp2dLoadingInitDispLoading()
		* 内容		：
		********************************************************************************
		*/
		void	Battle2Disp2dLoadingInitDispLoading()
		{
			// Normal layout: both leaders' faces, an animated base frame with four score displays,
			// six texts and, in arena mode, medal rows.
			Battle2SettingTeam[]	team_data = new Battle2SettingTeam[2];
			Owner2Card				owner2card = new Owner2Card();
			int						idx, parts;
			int						tex;
			int[]					param = new int[1];
			int[]					frame_no = new int[1];
			int						w_flag;
			int						level_a, level_b;
			int						my_flag;
			int						chara_id;
			string[]				tbl_name;
			string					file_name;
			// Text coordinate tables indexed [arena, side, x or y]; e.g. arena 1, side 1 puts the
			// name at (548,338), the class at (548,370) and the division at (548,403).
			int[,,]					u_x = new int[2,2,2]{ {{ 128,320 }, { 588,320 }}, { {113,338 }, { 548,338 }} };	/* アリーナ */
			int[,,]					u_y = new int[2,2,2]{ {{ 128,350 }, { 588,350 }}, { {113,370 }, { 548,370 }} };	/* アリーナ */
			int[,,]					s_y = new int[2,2,2]{ {{ 128,380 }, { 588,380 }}, { {113,403 }, { 548,403 }} };	/* アリーナ */
			int						arena = 0;

			// arena is 1 once the arena progress flag is open; it selects the coordinate row, the
			// base loop range and whether medals are placed.
			if ( nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_ARENA) == true )
			{
				arena = 1;
			}
			team_data[0] = Battle2SettingMain.Battle2SettingMainGetTeamData(0);
			team_data[1] = Battle2SettingMain.Battle2SettingMainGetTeamData(1);
			
			/* 2D表示設定 */
			tbl_name = match_vs_anm_data.AnmList;
			
			// Entry 227 of the VS table serves both the face parts and the base frame.
			idx = 227;
			tex = 4;
			for ( int j=0; j<2; j++ )
			{
				owner2card = Battle2SettingMain.Battle2SettingMainGetOwnerCard(j, 0);
				chara_id	= owner2card.GetParam(32);
				file_name = Common2dData.CommonCharaTexDataGetFileName(chara_id);
				param[0] = 0;
				// Side j's face goes to m_Parts[1+j], i.e. eFACE_A or eFACE_B.
				m_Parts[1+j] = m_FlashUI.SetData2(tex, tbl_name, idx, param, file_name, true);
				if ( j == 0 )
				{
					// Images 4340 and 4341 swap roles by side: side 0 gets the character texture
					// on 4340 and has 4341 disabled, side 1 the reverse. level_a is only a scratch
					// image id here.
					w_flag = 4341;	/* 白抜き画像の切り替え */
					level_a = 4340;
				}
				else
				{
					w_flag = 4340;	/* 白抜き画像の切り替え */
					level_a = 4341;
				}
				parts = m_Parts[1+j];
				m_FlashUI.ReplaceImageOtherTex(parts, level_a, ComDisp2dCard.ComDisp2dCardGetTexData(chara_id, 7), 0);
				m_FlashUI.ReplaceImageTex(parts, w_flag, -1);	/* 白を無効化する */
				m_FlashUI.SetPri(parts, PRI_DATA);
			}
			
			tex = 0;
			param[0] = 0;
			frame_no[0] = 149;	/* 白枠 */
			// The frame uses texture 0 with frame 149 at PRI_BASE, while the faces above use
			// PRI_DATA.
			m_Parts[(int)eParts.eMAIN_BASE] = m_FlashUI.SetData2(tex, tbl_name, idx, param, frame_no, true);
			m_FlashUI.SetPri(m_Parts[(int)eParts.eMAIN_BASE], PRI_BASE);
			if ( arena == 0 )
			{
				// Loops frames 1 to 2 normally, 4 to 5 when arena is open.
				m_FlashUI.PlayAnimeLoop(m_Parts[(int)eParts.eMAIN_BASE],  (short)1, (short)2);
			}
			else
			{
				m_FlashUI.PlayAnimeLoop(m_Parts[(int)eParts.eMAIN_BASE],  (short)4, (short)5);
			}
			parts = m_Parts[(int)eParts.eMAIN_BASE];
			// The second out value goes to the LEVEL display and the first to the BATTLE display;
			// for team 0, image 4316 shows level_b and 4317 shows level_a.
			Battle2SettingMain.Battle2SettingMainGetBattleData(out level_a, out level_b, 0);
			m_NumParts[(int)eNumParts.eLEVEL_A]		= m_FlashUI.SetScoreData(parts, 4316,	level_b);
			m_NumParts[(int)eNumParts.eBATTLE_A]	= m_FlashUI.SetScoreData(parts, 4317,	level_a);
			Battle2SettingMain.Battle2SettingMainGetBattleData(out level_a, out level_b, 1);
			m_NumParts[(int)eNumParts.eLEVEL_B]		= m_FlashUI.SetScoreData(parts, 4318,	level_b);
			m_NumParts[(int)eNumParts.eBATTLE_B]	= m_FlashUI.SetScoreData(parts, 4319,	level_a);

			// All four score displays get the same side setting, priority 4 and spacing 18, then
			// are shown.
			for ( int j=((int)eNumParts.eLEVEL_A); j<=((int)eNumParts.eBATTLE_B); j++ )
			{
				m_FlashUI.SetScoreSide(m_NumParts[j], 2);
				m_FlashUI.SetScorePri(m_NumParts[j], 4);
				m_FlashUI.SetScoreSpaceSize(m_NumParts[j], 18);
				m_FlashUI.SetScoreDrawFlag(m_NumParts[j], true);
			}

			/* メッセージ表示 */
			for ( int j=0; j<2; j++ )
			{
				/* プレイヤー名 */
				if ( team_data[j].Battle2SettingTeamGetUserName() == null )
				{
					// A null user name is shown as empty text; the class name on the next step has
					// no such check.
					m_Message[j].SetMessage(string.Empty, u_x[arena,j,0], u_x[arena,j,1]);
				}
				else
				{
					m_Message[j].SetMessage(team_data[j].Battle2SettingTeamGetUserName(), u_x[arena,j,0], u_x[arena,j,1]);
				}
				/* 称号名 */
				m_Message[j+2].SetMessage( ComTextData.m_ClassName[team_data[j].Battle2SettingTeamGetRank()],  u_y[arena,j,0], u_y[arena,j,1] );
				/* 部名 */
				if ( team_data[j].Battle2SettingTeamGetDivisionName() == null )
				{
					m_Message[j+4].SetMessage(string.Empty, s_y[arena,j,0], s_y[arena,j,1]);
				}
				else
				{
					m_Message[j+4].SetMessage(team_data[j].Battle2SettingTeamGetDivisionName(), s_y[arena,j,0], s_y[arena,j,1]);
				}
				// my_flag picks the row of m_TexClassData (0 own team, 1 opponent) and level_a the
				// image slot (4313 own, 4314 opponent); the rank picks the column.
				if ( Battle2SettingMain.Battle2SettingMainGetMyTeamNo() == j )
				{
					my_flag  = 0;		/* 自分チームか */
					level_a = 4313;
				}
				else
				{
					my_flag  = 1;		/* 相手チームか */
					level_a = 4314;
				}
				
				if ( Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() == false )
				{
					m_FlashUI.ReplaceImageOtherTex(parts, level_a, Common2dData.m_TexClassData[my_flag,team_data[j].Battle2SettingTeamGetRank()], 0);
				}
				else
				{	/* 対戦相手が同種族の場合は反発する。相手でも味方扱いにする */
					// In an arena battle an opponent from the same country keeps image slot 4314
					// but takes the own-team row 0.
					if ( Battle2SettingMain.Battle2SettingMainGetMyTeamNo() != j && 
						 Battle2SettingMain.Battle2SettingMainGetArenaEnCountry() == Battle2SettingMain.Battle2SettingMainGetArenaMyCountry() )
					{
						my_flag = 0;
					}
					m_FlashUI.ReplaceImageOtherTex(parts, level_a, Common2dData.m_TexClassData[my_flag,team_data[j].Battle2SettingTeamGetRank()], 0);
				}
			}
			/* メッセージ共通設定 */
			for ( int j=0; j<(int)(eMesNo.eNUM); j++ )
			{
				// Same size, white colour, upper-left anchor and visibility for all six messages.
				m_Message[j].SetDispSize(20);
				m_Message[j].SetMsgColor(255, 255, 255, 255);
				m_Message[j].SetMsgAnchor(TextAnchor.UpperLeft);
				m_Message[j].SetDrawFlag(true);
			}
			
			if ( arena > 0 )
			{
				Battle2Disp2dLoadingInitDispArenaMedal();
			}

			m_DispFlg = true;
		}
		/*
		********************************************************************************
		* 名前		: Battle2Disp2dLoadingInitDispArenaMedal()
		* 内容		：アリーナ専用のメダルを配置
		********************************************************************************
		*/
		void	Battle2Disp2dLoadingInitDispArenaMedal()
		{
			// Each side has two medal totals (Dec1 and Dec2). Tens become one grouped medal with a
			// count, and ones become that many single medals. For example, 37 gives d1 3 and d2 7:
			// one group part showing "3", then seven singles. type[0,*] holds the first total's
			// animations and type[1,*] the second's; column 1 is the group and column 0 a single.
			short[,]	type = new short[2,2] { { 2, 3 }, { 0, 1 } };
			// Starting x per side (0 and 460), all on y 260.
			int[,]		pos = new int[2,2]  { { 0,260 }, { 460,260 } };
			// x steps: 40 after a group, 12 between first-total singles, 40 after the last one;
			// second-total singles always step 12.
			int[]		add = new int[3]  { 40,12,40 };
			// Digit textures indexed by digit value, so num[d] draws digit d.
			int[]		num = new int[10]  { 174,175,176,177,178,
											 179,180,181,182,183 }; 
			
			int[,]		dec = new int[2,2];
			int		pri;
			int		type_count, i, j;
			int		tex, x, y, d1, d2, mod, num_parts;
			string	[]tbl_name;
			
			dec[0,0]	= Battle2SettingMain.Battle2SettingMainGetArenaMyTotalDec1();
			dec[0,1]	= Battle2SettingMain.Battle2SettingMainGetArenaMyTotalDec2();
			dec[1,0]	= Battle2SettingMain.Battle2SettingMainGetArenaEnTotalDec1();
			dec[1,1]	= Battle2SettingMain.Battle2SettingMainGetArenaEnTotalDec2();

			tex = 1;
			tbl_name = arena_anm_data.AnmList;
			// Entry 19 of the arena table is the medal part for every group and single.
			i = 19;

			for ( j=0; j<2; j++ )
			{
				if ( j == 0 )
				{
					num_parts = (int)eParts.eMEDAL_A;
				}
				else
				{
					num_parts = (int)eParts.eMEDAL_B;
				}
				
				
				/* 既存勲章表示 */
				d1	= dec[j,0] / 10;
				d2	= dec[j,0] % 10;
				x	= pos[j,0];
				if ( d1 > 0 )
				{
					// The count is capped at 999. Image 177 shows the leading digit and 178 and
					// 179 the following ones, and unused digit images get -1. A count of 1 hides
					// every digit and image 184.
					m_Parts[num_parts] = m_FlashUI.SetData(tex, tbl_name, i, true);
					if ( d1 > 1 )
					{
						if ( d1 > 999 )
						{
							d1 = 999;
						}
						if ( d1 < 10 )
						{
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 177, num[d1]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 178, -1);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 179, -1);
						}
						else if ( d1 < 100 )
						{
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 177, num[d1/10]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 178, num[d1%10]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 179, -1);
						}
						else
						{
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 177, num[d1/100]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 178, num[(d1/10)%10]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 179, num[d1%10]);
						}
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 184, 184 );
					}
					else	/* 1桁処理 */
					{
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 179, -1);
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 178, -1);
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 177, -1);
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 184, -1 );
					}
					m_FlashUI.SetPos(m_Parts[num_parts], x, pos[j,1]);
					m_FlashUI.PlayAnimeOnce(m_Parts[num_parts], type[0,1]);
					m_FlashUI.SetPri(m_Parts[num_parts], 8 );
					// With a start of 0 and a total of 37, the group sits at 0 and the singles at
					// 40, 52 ... 112, leaving x at 152 for the second total.
					x += add[0];
					num_parts++;
				}
				type_count = 0;
				while( type_count < d2 )
				{
					m_Parts[num_parts] = m_FlashUI.SetData(tex, tbl_name, i, true);
					m_FlashUI.SetPos(m_Parts[num_parts], x, pos[j,1]);
					m_FlashUI.PlayAnimeOnce(m_Parts[num_parts], type[0,0]);
					m_FlashUI.SetPri(m_Parts[num_parts], 7 );
					type_count++;
					if ( type_count == d2 )	/* 最後の計算 */
					{
						x += add[2];
					}
					else
					{
						x += add[1];
					}
					num_parts++;
				}
				/* 加算勲章表示 */
				d1	= dec[j,1] / 10;
				d2	= dec[j,1] % 10;
				if ( d1 > 0 )
				{
					m_Parts[num_parts] = m_FlashUI.SetData(tex, tbl_name, i, true);
					if ( d1 > 1 )
					{
						if ( d1 > 999 )
						{
							d1 = 999;
						}
						if ( d1 < 10 )
						{
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 174, num[d1]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 175, -1);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 176, -1);
						}
						else if ( d1 < 100 )
						{
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 174, num[d1/10]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 175, num[d1%10]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 176, -1);
						}
						else
						{
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 174, num[d1/100]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 175, num[(d1/10)%10]);
							m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 176, num[d1%10]);
						}
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 184, 184 );
					}
					else	/* 1桁処理 */
					{
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 176, -1);
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 175, -1);
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 174, -1);
						m_FlashUI.ReplaceImageTex(m_Parts[num_parts], 184, -1 );
					}
					m_FlashUI.SetPos(m_Parts[num_parts], x, pos[j,1]);
					m_FlashUI.PlayAnimeOnce(m_Parts[num_parts], type[1,1]);
					m_FlashUI.SetPri(m_Parts[num_parts], 6 );
					x += add[0];
					num_parts++;
				}
				type_count = 0;
				while( type_count < d2 )
				{
					m_Parts[num_parts] = m_FlashUI.SetData(tex, tbl_name, i, true);
					m_FlashUI.SetPos(m_Parts[num_parts], x, pos[j,1]);
					m_FlashUI.PlayAnimeOnce(m_Parts[num_parts], type[1,0]);
					m_FlashUI.SetPri(m_Parts[num_parts], 5 );
					type_count++;
					x += add[1];
					num_parts++;
				}
			}
		}
		/*
		********************************************************************************
		* 名前		: Battle2Disp2dLoadingInitDispChanceLoading()
		* 内容		：
		********************************************************************************
		*/
		void	Battle2Disp2dLoadingInitDispChanceLoading()
		{
			// Chance layout: one face, a base frame and two texts. The face comes from team 1's
			// first owner card, while the texts use the team returned by GetEnTeamNo.
			Battle2SettingTeam		team_data;
			Owner2Card				owner2card = new Owner2Card();
			int[]					param = new int[1];
			int[]					frame_no = new int[1];
			int						i, j;
			int						tex;
			int						en_id;
			int						chara_id;
			string[]				tbl_name;
			string					file_name;
			int[]					pos1 = new int[2] { 469,353 };
			int[]					pos2 = new int[2] { 469,407 };

			en_id = Battle2SettingMain.Battle2SettingMainGetEnTeamNo();
			team_data = Battle2SettingMain.Battle2SettingMainGetTeamData(en_id);
			
			/* 2D表示設定 */
			i = 226;
			tex = 3;
			tbl_name = match_vs_anm_data.AnmList;

			owner2card = Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, 0);
			chara_id	= owner2card.GetParam(32);
			file_name = Common2dData.CommonCharaTexDataGetFileName(chara_id);
			param[0] = 0;
			// Only the eFACE_A slot and the base slot are filled, so part slots from eFACE_B on
			// and all score slots stay unset.
			m_Parts[1] = m_FlashUI.SetData2(tex, tbl_name, i, param, file_name, true);
			j = m_Parts[1];
			
			m_FlashUI.ReplaceImageOtherTex(j, 4298, ComDisp2dCard.ComDisp2dCardGetTexData(chara_id, 7), 0);
			m_FlashUI.SetPri(j, PRI_BASE+1);		/* チャンスバトルは一段奥に描画する */
			
			tex = 2;
			param[0] = 0;
			tbl_name = match_vs_anm_data.AnmList;
			frame_no[0] = 149;
			m_Parts[(int)eParts.eMAIN_BASE] = m_FlashUI.SetData2(tex, tbl_name, i, param, frame_no, true);
			m_FlashUI.SetPri(m_Parts[(int)eParts.eMAIN_BASE], PRI_BASE);
			// Event battles loop frames 4 to 5, others 1 to 2.
			if ( Battle2SettingMain.Battle2SettingMainGetEventBattleFlg() == true )
			{
				m_FlashUI.PlayAnimeLoop(m_Parts[(int)eParts.eMAIN_BASE],  (short)4, (short)5);
			}
			else
			{
				m_FlashUI.PlayAnimeLoop(m_Parts[(int)eParts.eMAIN_BASE],  (short)1, (short)2);
			}
			j = m_Parts[(int)eParts.eMAIN_BASE];
			
			
			/* メッセージ表示 */
			m_Message[(int)eMesNo.eNAME_A].SetMessage( nsCommon.ComGame.GetCharaName(owner2card.GetCharaId()), pos1[0], pos1[1]);
			m_Message[(int)eMesNo.eNAME_A].SetDispSize(20);
			m_Message[(int)eMesNo.eNAME_A].SetMsgColor(255, 255, 255, 255);
			m_Message[(int)eMesNo.eNAME_A].SetMsgAnchor(TextAnchor.UpperCenter);
			m_Message[(int)eMesNo.eNAME_A].SetDrawFlag(true);

			/* 部名 */
			m_Message[(int)eMesNo.eDIV_A].SetMessage( team_data.Battle2SettingTeamGetUserName(),  pos2[0], pos2[1]);
			m_Message[(int)eMesNo.eDIV_A].SetDispSize(20);
			m_Message[(int)eMesNo.eDIV_A].SetMsgColor(255, 255, 255, 255);
			m_Message[(int)eMesNo.eDIV_A].SetMsgAnchor(TextAnchor.UpperCenter);
			m_Message[(int)eMesNo.eDIV_A].SetDrawFlag(true);
			
			m_DispFlg = true;
		}
		/*
		********************************************************************************
		* 名前		: Battle2Disp2dLoadingInitDispBigBossLoading()
		* 内容		：
		********************************************************************************
		*/
		void	Battle2Disp2dLoadingInitDispBigBossLoading()
		{
			// Big-boss layout: a single silhouette part plus name and user-name texts. boss_type
			// indexes boss_table rows, column 0 being the frame and column 1 the atlas placed on
			// image 4269. Any value other than 0 or 1 throws IndexOutOfRangeException, and the
			// same type chose the BOSS_PNG asset InitAll waited for.
			Battle2SettingTeam		team_data;
			Owner2Card				owner2card = new Owner2Card();
			int						tex;
			int						boss_type;
			int						en_id;
			int[]					param = new int[1];
			int[]					frame_no = new int[1];
			int[]					pos1 = new int[2] { 469,353 };
			int[]					pos2 = new int[2] { 469,407 };
			int[,]					boss_table = new int[2,2] { { 23, 218 }, { 24, 219 } };
			int						i;
			string[]				tbl_name;
			
			boss_type = Battle2SettingMain.Battle2SettingMainGetBossType();
			en_id = Battle2SettingMain.Battle2SettingMainGetEnTeamNo();
			team_data = Battle2SettingMain.Battle2SettingMainGetTeamData(en_id);
			
			/* 2D表示設定 */
			tbl_name = match_vs_anm_data.AnmList;
			tex = 1;
			owner2card = Battle2SettingMain.Battle2SettingMainGetOwnerCard(1, 0);

			i = 225;
			param[0] = 0;
			frame_no[0] = boss_table[boss_type,0];		/* シルエット */
			m_Parts[0] = m_FlashUI.SetData2(tex, tbl_name, i, param, frame_no, true);
			m_FlashUI.SetPri(m_Parts[0], PRI_BASE);
			m_FlashUI.ReplaceImageOtherTex(m_Parts[0], 4269, boss_table[boss_type,1], 0);	/* ATLAS */
			
			m_Message[(int)eMesNo.eNAME_A].SetMessage( nsCommon.ComGame.GetCharaName(owner2card.GetCharaId()), pos1[0], pos1[1]);
			m_Message[(int)eMesNo.eNAME_A].SetDispSize(20);
			m_Message[(int)eMesNo.eNAME_A].SetMsgColor(255, 255, 255, 255);
			m_Message[(int)eMesNo.eNAME_A].SetMsgAnchor(TextAnchor.UpperCenter);
			m_Message[(int)eMesNo.eNAME_A].SetDrawFlag(true);
			
			/* 部名 */
			m_Message[(int)eMesNo.eDIV_A].SetMessage( team_data.Battle2SettingTeamGetUserName(),  pos2[0], pos2[1]);
			m_Message[(int)eMesNo.eDIV_A].SetDispSize(20);
			m_Message[(int)eMesNo.eDIV_A].SetMsgColor(255, 255, 255, 255);
			m_Message[(int)eMesNo.eDIV_A].SetMsgAnchor(TextAnchor.UpperCenter);
			m_Message[(int)eMesNo.eDIV_A].SetDrawFlag(true);
			
			m_DispFlg = true;
		}
	}

	/// <summary>
	/// Holds the HUD and loading displays on one shared FlashUI and forwards the battle's
	/// per-frame, init and end calls to them.
	/// </summary>
	public class Battle2Disp2dMain
	{
		/*---------------------------------------------------------*/
		/* クラス変数 */
		/*---------------------------------------------------------*/
		private FlashUI					m_FlashUI;
		private Battle2PlayMain			m_PlayMain;
		private Battle2Disp2dHud		m_Disp2dHud;		/* HUD関連 */
		private Battle2Disp2dLoading	m_Disp2dLoading;	/* ロード時2D */
		private CharacterManager		m_CharaMgr;
		/***************************************/
		/* 	バトル中－2D表示コンストラクタ		*/
		/***************************************/
		public Battle2Disp2dMain(Battle2PlayMain play_main, CharacterManager ch_mgr)
		{
			m_FlashUI = nsCommon.Common.RefFlashUI();
			m_PlayMain = play_main;
			m_CharaMgr = ch_mgr;
			// The HUD gets a reference back to this object; the loading display does not.
			m_Disp2dHud		= new Battle2Disp2dHud(m_FlashUI,this,m_PlayMain);
			m_Disp2dLoading = new Battle2Disp2dLoading(m_FlashUI,m_PlayMain);
		}
		/***************************************/
		/* バトル中－２D表示全処理メインルーチン	*/
		/***************************************/
		public void	Battle2Disp2dMainContMain()
		{
			m_Disp2dHud.Battle2Disp2dHudContMain();
			m_Disp2dLoading.Battle2Disp2dLoadingContMain();
		}
		/***************************************/
		/* バトル中－２D表示初期化				*/
		/***************************************/
		public void	Battle2Disp2dMainInitAll()
		{
			// Sets up only the HUD; the loading screen is built through
			// Battle2Disp2dMainInitLoading instead.
			m_Disp2dHud.Battle2Disp2dHudInitAll();
		}
		/***************************************/
		/* バトル中－２D表示終了				*/
		/***************************************/
		public void	Battle2Disp2dMainEndAll()
		{
			m_Disp2dHud.Battle2Disp2dHudEndAll();
			m_Disp2dLoading.Battle2Disp2dLoadingEndAll();
		}
		/***************************************/
		/* 	ロード中表示開始					*/
		/***************************************/
		public	bool Battle2Disp2dMainInitLoading()
		{
			// Returns false while assets are still loading; callers poll until true.
			return(m_Disp2dLoading.Battle2Disp2dLoadingInitAll());
		}
		/*
		********************************************************************************
		* 名前		: 
		* 内容		：
		********************************************************************************
		*/
		public Battle2Disp2dHud	Battle2Disp2dMainGetDisp2dHud()
		{
			return(m_Disp2dHud);
		}
		/*
		********************************************************************************
		* 名前		: 
		* 内容		：
		********************************************************************************
		*/
		public void	Battle2Disp2dMainGetCharaModelPos(out int x1, out int y1, int team_no, int card_no, float off_y)
		{
			Vector2		ret;
			
			// The screen position is cast to int, truncating toward zero (123.9 becomes 123).
			m_CharaMgr.GetScreenPos(team_no, card_no, off_y, out ret);
			x1 = (int)ret.x;
			y1 = (int)ret.y;
		}
	}
}
