/*
 * Lets the player pick a ranking type from one of three fixed lists chosen by eChoices, drawn as
 * scrollable buttons over a full-screen overlay. Initialize loads 52 textures from the
 * RANK_SORT_DIALOG container and OnDestroy releases them; between those calls, FixedUpdate runs
 * the fade and OnGUI draws through Draw. A row's textures are found from its ranking type's
 * numeric value, not from its position in the list. Clicking a row stores its index in the static
 * selectItemNo and closes after 0.3 seconds, while the close button closes with selectItemNo left
 * at -1.
 */
using nsCommon;
using nsGUI;
using nsResource;
using nsMenu;
using UnityEngine;

public class MenuDialogSortRanking : MenuDialog_Base
{

	public int						戻るボタンX, 戻るボタンY;
	public int						背景X, 背景Y;
	public int						スクロールエリアX, スクロールエリアY;
	public int						スクロールエリア幅, スクロールエリア高さ;
	public int						項目高さ;
	public int						項目ボタンX, 項目ボタンY;
	public int						フェイクバーX, フェイクバーY;
	
	/// <summary>
	/// GetRankingMenuTable maps None, and any value without its own case, to the first list.
	/// </summary>
	public enum eChoices
	{
		None = -1,
		Ranking,
		AreaRanking,
		ArenaRanking
	}
	private Texture2D[]			textureList = null;
	
	private ScrollGUI				scrollGUI;
	
	/// <summary>
	/// The row highlighted on open, found from the ranking type passed to Initialize; it is -1 when
	/// that type is not in the current list.
	/// </summary>
	private int						currentItemNo = 0;
	private eChoices				choices = eChoices.Ranking;
	private static int				selectItemNo = 0;
	
	public static int	SelectItemNo	{	get { return ( selectItemNo );	}	}

	private MenuData.eRankingType[][] ranking_menu_table = new MenuData.eRankingType[][]
	{
		new MenuData.eRankingType[]{
			MenuData.eRankingType.FAME,
		    MenuData.eRankingType.DIVISION,
		    MenuData.eRankingType.DISCOVERY_BOSS,
		    MenuData.eRankingType.GET_MEDAL,
		    MenuData.eRankingType.KILL_BOSS,
		    MenuData.eRankingType.EVENT,
		    MenuData.eRankingType.COMBUT_POWER,
		},
		
		new MenuData.eRankingType[]{
		    MenuData.eRankingType.ASCENDANCY, 
		    MenuData.eRankingType.DISCOVERY_BOSS,
		    MenuData.eRankingType.KILL_BOSS,
		    MenuData.eRankingType.GET_MEDAL,
		    MenuData.eRankingType.DIVISION,
		    MenuData.eRankingType.COMBUT_POWER,
		},
		
		new MenuData.eRankingType[]{
		    MenuData.eRankingType.ARENA_SINGLE, 
		    MenuData.eRankingType.ARENA_DIVISION, 
		    MenuData.eRankingType.ARENA_IN_DIVISION, 
		    MenuData.eRankingType.ARENA_ACE_DIVISION, 
		},
	};
	
	private GUIStyle workStyle = new GUIStyle();
	
	/*----------------------------------------------------------------*/
	public static nsMenu.MenuData.eRankingType getRankingType_ByStrongHold()
	{
		// Maps the selected index straight to an enum value by adding 1, or 2 from index 6 on:
		// index 5 gives value 6, index 6 gives value 8, and -1 gives 0. It reads no ranking list.
		if(selectItemNo >= 6)
		{
			// Skips one value without changing the stored selectItemNo.
			return (nsMenu.MenuData.eRankingType)( selectItemNo + 2 );
		}
		return (nsMenu.MenuData.eRankingType)( selectItemNo + 1 );
	}
	
	public void	Initialize	( int rankingType, eChoices _choices)
	{
		
		// Layout by index as used in this class: 0 and 1 are the close button's normal and hover
		// textures, 2 is the full-screen overlay, 3 is the background, then four textures per
		// ranking type start at 4, so types with values 1 to 12 fit in 52 slots.
		int numDraw = 52;
		textureList = new Texture2D[numDraw];
		for( int i = 0; i < numDraw; i++ )
		{
			textureList[i] = Common.GetResources().Container(UnityResources.eType.RANK_SORT_DIALOG).Data( (short)i ).Obj as Texture2D;
		}
		
		if( scrollGUI == null )
			scrollGUI = new ScrollGUI();
		
		result = eResult.NO_CHANGE;
		fadeState = eFadeState.OPEN;
		choices = _choices;
		
		selectItemNo = -1;
		// Must follow the assignment of choices, since the index is looked up in the list that
		// choices selects.
		currentItemNo = GetRankingMenuIndex( (MenuData.eRankingType)rankingType );
        Common.GetComSound().SetWindowOn();
	}

	MenuData.eRankingType[] GetRankingMenuTable()
	{
		MenuData.eRankingType[] table = null;
		switch( choices )
		{
		case eChoices.Ranking:			table = ranking_menu_table[ 0 ];	break;
		case eChoices.AreaRanking:		table = ranking_menu_table[ 1 ];	break;
		case eChoices.ArenaRanking:		table = ranking_menu_table[ 2 ];	break;
		default:						table = ranking_menu_table[ 0 ];	break;

		}
		return table;
	}
	int GetRankingMenuIndex( MenuData.eRankingType _ranking )
	{
		MenuData.eRankingType[] table = GetRankingMenuTable();
		if( _ranking == 0 )
		{
			return 0;
		}
		for( int i=0; i<table.Length; i++ )
		{
			if( _ranking == table[ i ] )
			{
				return i;
			}
		}
		ComDebugLog.LogError( "menu not entry" );
		return -1;
	}
	MenuData.eRankingType GetMenuDataRankingType()
	{
		MenuData.eRankingType[] table = GetRankingMenuTable();
		// currentItemNo must be a valid index here; -1 from an unknown type would be out of range.
		return table[ currentItemNo ];
	}

	
	/*----------------------------------------------------------------*/
	//閉じるまでの時間を設定
	public void SetAutoCloseTime( float closeTime ) { Invoke( "CloseDialog", closeTime ); }


	/*----------------------------------------------------------------*/
	//更新
	public virtual void Start()
	{

	}
	//更新
	public virtual void FixedUpdate()
	{
		//フェードの状態で処理分岐
		switch( fadeState )
		{
		//アイドル
		case eFadeState.IDLE:
			scrollGUI.Update();
			break;
		//フェードイン
		case eFadeState.OPEN:
			// Uses the fixed time step, so the fade speed follows the physics rate rather than the
			// frame rate.
			alpha += Time.fixedDeltaTime / fadeTime;
			if( alpha > 1.0f )
			{
				alpha = 1.0f;
				fadeState = eFadeState.IDLE;
			}
			break;
		//フェードアウト
		case eFadeState.CLOSE:
			alpha -= Time.fixedDeltaTime / fadeTime;
			if( alpha < 0.0f )
			{
				alpha = 0.0f;
				fadeState = eFadeState.IDLE;
			}
			break;
		}
	}
	//表示
	public virtual void OnGUI()
	{

		GUI.skin.box.normal.background = null;
		GUI.skin = null;
		GUI.depth = 5;
		GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, alpha );
		
		GUI.DrawTexture( new Rect( 0.0f, 0.0f, Common.ScreenWidth, Common.ScreenHeight ), textureList[2] );
		
		// Buttons only respond while idle and before a row is picked, so no second click lands
		// during the 0.3-second auto close.
		bGuiEnabled = fadeState == eFadeState.IDLE && selectItemNo == -1;
		GUI.enabled = bGuiEnabled;
		
		if( selectItemNo != -1 && fadeState == eFadeState.IDLE )
			GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, 2.0f );

		Common.SetupResolutionForGUI();
		
		Draw();
	}
	//デストロイ
	public virtual void OnDestroy()
	{
		if( textureList != null )
		{
			// References are dropped first so UnloadUnusedAssets can free textures that are no
			// longer referenced.
			int num = 52;
			for( int i = 0; i < num; i++ )
			{
				textureList[i] = null;
			}
			textureList = null;
		} 

		result = eResult.CLOSE;
		
		Resources.UnloadUnusedAssets();
	}
	
	private void Draw()
	{
		//背景
		Texture2D tex = textureList[3];
		workStyle.normal.background		= tex;
		workStyle.hover.background		= null;
		
		GUI.Box( new Rect( 背景X, 背景Y, tex.width, tex.height ), string.Empty, workStyle );
		
		workStyle.normal.background		= textureList[0];
		workStyle.hover.background		= textureList[1];
		tex = textureList[0];
		
		//閉じるボタン
		if( GUI.Button( new Rect( 戻るボタンX, 戻るボタンY, tex.width, tex.height ), string.Empty, workStyle ) )
		{
			Common.GetComSound().SetWindowOff();
			CloseDialog();
		}

		MenuData.eRankingType[] table = GetRankingMenuTable();
		
		GUI.skin = guiSkin ;
		//スクロールエリア
		scrollGUI.SetViewArea( スクロールエリアX, スクロールエリアY, スクロールエリア幅, スクロールエリア高さ );
		// Content height grows with the list: 7 rows with 項目高さ 80 give 560.
		scrollGUI.SetContentArea( スクロールエリアX, スクロールエリアY,
			スクロールエリア幅, ( (table).Length * 項目高さ ) );
		scrollGUI.SetFakeVerticalScrollbar( フェイクバーX, フェイクバーY );
		
		scrollGUI.Begin( GUI.enabled );
		
		for( int i=0; i<(table).Length; i++ )
		{
			// Ranking values start at 1, so col is the value minus 1. Each type has four textures:
			// +0 normal and +1 hover when off, +2 normal and +3 hover when on. For example, value
			// 3 gives col 2 and indices 12 to 15.
			int col = (int)(table)[ i ] - 1;
			tex = textureList[4 + col * 4 ];
			// Both the clicked row and the row for the initial type show the on textures.
			if( i == selectItemNo || i == currentItemNo )
			{
				workStyle.normal.background	= textureList[6 + col * 4 ];
				workStyle.hover.background	= textureList[7 + col * 4 ];
			}
			else
			{
				workStyle.normal.background	= textureList[4 + col * 4 ];
				workStyle.hover.background	= textureList[5 + col * 4 ];
			}
			
			if( GUI.Button( new Rect( 項目ボタンX, 項目ボタンY + i * 項目高さ, tex.width, tex.height ), string.Empty, workStyle ) )
			{
				Common.GetComSound().SetOk();
				currentItemNo = selectItemNo = i;
				SetAutoCloseTime( 0.3f );
			}
		}
		
		scrollGUI.End();
		
		GUI.skin = null;
	}
}
