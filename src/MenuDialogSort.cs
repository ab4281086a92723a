/*
 * Shows a fading, scrollable list of rows, each with a label, a left button and a right button,
 * and records which button of which row was clicked in static fields. Callers call Initialize,
 * SetTexture and SetItemData before the first OnGUI. OnGUI draws textureList[0] as the background,
 * and Draw uses textureList[1] behind every row. A click stores the row index, with 0 for left or
 * 1 for right, and schedules the base CloseDialog 0.3 seconds later. Both values stay -1 while
 * nothing is chosen.
 */
using nsCommon;
using nsGUI;
using nsResource;
using nsMenu;
using UnityEngine;

public class MenuDialogSort : MenuDialog_Base
{
	public int						背景幅 = 452, 背景高さ = 348;
	public int	背景X, 背景Y, 項目高さ;
	public int						エリアX, エリアY;
	public int						エリア幅, エリア高さ;
	public int						項目X, 項目Y;
	public int						項目ラベルX, 項目ラベルY;
	public int						左ボタンX, 左ボタンY;
	public int						右ボタンX, 右ボタンY;
	
	private SortDialogItemData[]	itemDataList = null;
	private Texture2D[]			textureList = null;
	
	private ScrollGUI				scrollGUI;
	
	/// <summary>
	/// Static so the choice can still be read through SelectItemNo and SelectButtonNo after the
	/// component is destroyed.
	/// </summary>
	private static int				selectItemNo = 0;
	private static int				selectButtonNo = 0;
	
	public static int	SelectItemNo	{	get { return( selectItemNo		);	}	}
	public static int	SelectButtonNo	{	get { return( selectButtonNo	);	}	}
	
	/*----------------------------------------------------------------*/
	//ダイアログ初期設定
	public void	Initialize	()
	{
		if( scrollGUI == null )
			scrollGUI = new ScrollGUI();
		
		result = eResult.NO_CHANGE;
		fadeState = eFadeState.OPEN;
		// -1 means no choice; it is reset here because static values keep the previous dialog's
		// choice.
		selectItemNo = -1;
		selectButtonNo = -1;
	}
	public void	SetTexture	( Texture2D[] texList )	{	textureList = texList;	}
	public void	SetItemData	( SortDialogItemData[] itemDataList )	{	this.itemDataList = itemDataList;	}

	
	/*----------------------------------------------------------------*/
	//閉じるまでの時間を設定
	public void SetAutoCloseTime( float closeTime ) { Invoke( "CloseDialog", closeTime ); }
	/*----------------------------------------------------------------*/
	//更新
	public virtual void Start()
	{

	}
	//更新
	public virtual void Update()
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
			// With fadeTime 0.3 at 60 frames per second, alpha grows by about 0.056 per frame and
			// reaches 1 after 18 frames; the scroll view is only updated once the state is idle.
			alpha += Time.deltaTime / fadeTime;
			if( alpha > 1.0f )
			{
				alpha = 1.0f;
				fadeState = eFadeState.IDLE;
			}
			break;
		//フェードアウト
		case eFadeState.CLOSE:
			alpha -= Time.deltaTime / fadeTime;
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
		// The fade alpha applies to everything drawn after this line, including the rows in Draw.
		GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, alpha );

		Common.SetupResolutionForGUI();
		
		GUI.Box( new Rect( 背景X, 背景Y, 背景幅, 背景高さ ), textureList[0] );


		Draw();
	}
	//デストロイ
	public virtual void OnDestroy()
	{
		result = eResult.CLOSE;
	}
	
	private void Draw()
	{
		scrollGUI.SetViewArea( エリアX, エリアY, エリア幅, エリア高さ );
		// The content area equals the view area, so its size does not grow with the number of
		// rows.
		scrollGUI.SetContentArea( エリアX, エリアY, エリア幅, エリア高さ );
		
		scrollGUI.Begin();
		
		Texture2D tex = null;
		GUIStyle style = new GUIStyle();
		
		for( int i=0; i<itemDataList.Length; i++ )
		{
			tex = textureList[1];
			// Rows stack downward by 項目高さ: row 2 is drawn at 項目Y + 2 * 項目高さ.
			GUI.DrawTexture( new Rect( 項目X, 項目Y + i * 項目高さ, tex.width, tex.height ), tex );
			tex = itemDataList[i].texLabel;
			GUI.DrawTexture( new Rect( 項目ラベルX, 項目ラベルY + i * 項目高さ, tex.width, tex.height ), tex );
			
			if( i == selectItemNo && selectButtonNo == 0 )
			{
				style.normal.background		= itemDataList[i].texButtonL_ON;
				style.hover.background		= itemDataList[i].texButtonL_ON_Sel;
			}
			else
			{
				style.normal.background		= itemDataList[i].texButtonL_OFF;
				style.hover.background		= itemDataList[i].texButtonL_OFF_Sel;
			}
			// The button size always comes from the OFF texture, whatever state is shown.
			tex = itemDataList[i].texButtonL_OFF;
			
			if( GUI.Button( new Rect( 左ボタンX, 左ボタンY + i * 項目高さ, tex.width, tex.height ), string.Empty, style ) )
			{
				selectItemNo = i;
				selectButtonNo = 0;
				
				SetAutoCloseTime( 0.3f );
			}
			
			if( i == selectItemNo && selectButtonNo == 1 )
			{
				style.normal.background		= itemDataList[i].texButtonR_ON;
				style.hover.background		= itemDataList[i].texButtonR_ON_Sel;
			}
			else
			{
				style.normal.background		= itemDataList[i].texButtonR_OFF;
				style.hover.background		= itemDataList[i].texButtonR_OFF_Sel;
			}
			tex = itemDataList[i].texButtonR_OFF;
			
			if( GUI.Button( new Rect( 右ボタンX, 右ボタンY + i * 項目高さ, tex.width, tex.height ), string.Empty, style ) )
			{
				selectItemNo = i;
				selectButtonNo = 1;
				
				SetAutoCloseTime( 0.3f );
			}
		}
		
		scrollGUI.End();
	}
}
