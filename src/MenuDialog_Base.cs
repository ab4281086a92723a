/*
 * Base component for menu dialogs: it defines the shared button, result and fade enums and window
 * size defaults, and keeps at most one dialog object in the static obj shared by all subclasses.
 * Instance creates that object from the DIALOG resource container only when none exists, and
 * IsOpened and GetComponent read it. CloseDialog starts a coroutine that switches to the CLOSE
 * fade, waits fadeTime seconds, then destroys obj and this component's own object. Subclasses set
 * the static result, which can still be read through Result after the dialog is gone.
 */
using UnityEngine;
using System.Collections;
using nsResource;
using nsCommon;

//ゲーム画面のダイアログ担当
public class MenuDialog_Base : MonoBehaviour
{
	/*--------------------------------------------------------*/
	//種類
	public enum eDialogType
	{
		WINDOW_S = 0,		//小のウィンドウ
		WINDOW_M,		//中のウィンドウ
		WINDOW_L,		//大のウィンドウ
		WINDOW_LL,		//極大のウィンドウ
		WINDOW_GP,		//GP小
		TYPE_NUM,
	};
	//ボタンの種類
	public enum eButtonType
	{
		NONE,//ボタンなし
		OK,
		CANCEL,
		YES,
		NO,
		BUY,
		BUY_ONLY,
		BUY_POINT,
		BUY_USE,
		LIMIT,
		FUEL_1,
		FUEL_2,
		FUEL_3,
		SEARCH_NAME,
		SEARCH_RANK,
		HANGAME_ID,
		SMART_PHONE,
		DECK_CLOSE,
		DECK_DIVISION,
		DECK_OPEN,
		USE,
		BUYGP
	}
	//結果
	public enum eResult
	{
		NO_CHANGE = 0,		//変更なし
		PRESS_OK,		//決定ボタンを押した
		PRESS_CANCEL,	//キャンセルボタン
		PRESS_YES,		//はいボタン
		PRESS_NO,		//いいえボタンを押した
		PRESS_BUY,
		PRESS_BUY_ONLY,
		PRESS_BUY_POINT,
		PRESS_BUY_USE,
		PRESS_LIMIT,
		PRESS_FUEL_1,
		PRESS_FUEL_2,
		PRESS_FUEL_3,
		PRESS_SEARCH_NAME,
		PRESS_SEARCH_RANK,
		PRESS_RETURN,
		CLOSE,
		PRESS_HANGAME_ID,
		PRESS_SMART_PHONE,
		PRESS_DECK_CLOSE,
		PRESS_DECK_DIVISION,	//デッキ編成へ
		PRESS_DECK_OPEN,
		PRESS_USE,
		PRESS_BUYGP,		//GP購入へ

		// 変更なしの別名
		NONE = NO_CHANGE,
		/// <summary>
		/// These aliases share the value 0, so each compares equal to NO_CHANGE.
		/// </summary>
		NON = NO_CHANGE,
		INVALID = NO_CHANGE,
		BUSY = NO_CHANGE,
		OFF = NO_CHANGE,
	};
	//フェードの状態
	public enum eFadeState
	{
		IDLE = 0,		//アイドル
		OPEN,			//フェードイン
		CLOSE,			//フェードアウト
	};
	
	//ガイ素
	public GUISkin						guiSkin;
	
	//このオブジェクト
	protected static GameObject			obj = null;
	//結果
	protected static eResult			result = eResult.NO_CHANGE;
	protected static eResult			pressResult = eResult.NO_CHANGE;
	protected static bool				isPressUpdateResult = false;

	//表示種類
	protected eDialogType				dialogType;
	//フェードの状態
	protected eFadeState				fadeState = eFadeState.IDLE;
	
	//フェードタイミングのアルファ
	protected float					alpha = 0.0f;
	//フェードする時間
	public float					fadeTime = 0.3f;
	
	//ウィンドウデータ---------------------------------------
	//小
	public int						WindowS_全体_幅 = 372;
	public int						WindowS_全体_高さ = 200;
	//中
	public int						WindowM_全体_幅 = 452;
	public int						WindowM_全体_高さ = 200;
	//大
	public int						WindowL_全体_幅 = 452;
	public int						WindowL_全体_高さ = 276;
	//極大
	public int						WindowLL_全体_幅 = 626;
	public int						WindowLL_全体_高さ = 402;
	//行間
	public int						WindowLL_行間 = 11;
	
	//境界線のオフセット
	public float					境界線_オフセット_Y = 71.0f;

	/*-------------------------------------------------------*/
	//ボタン関係テクスチャのサイズ
	public float					ボタン_幅 = 108.0f;
	public float					ボタン_高さ = 60.0f;
	
	//表示させないように
	protected bool					bGuiEnabled = false;
	
	//結果
	public static eResult		Result { get { return result; } set { result = value; } }
	/*-------------------------------------------------------*/
	public static void Load()
	{
		// Loads keys 0 through 56 of the DIALOG container.
		for( short key = 0; key < 57; key++ )
			Common.GetResources().Container( UnityResources.eType.DIALOG ).Data( key ).Load();
	}
	//このオブジェクトを作成
	public static GameObject Instance()
	{
		return( Instance( DialogResource.eType.SCRIPT_OBJ ) );
	}
	
	public static bool IsOpened()
	{
		return( obj != null );
	}
	/// <summary>
	/// resourceType is used only when no dialog exists; otherwise the existing object is returned
	/// unchanged.
	/// </summary>
	public static GameObject Instance( DialogResource.eType resourceType )
	{
		//まだオブジェクトがなかったら
		if( obj == null )
		{
			//スクリプトつけてる前提
			obj = Instantiate( Common.GetResources().Container( UnityResources.eType.DIALOG ).Data( (short)resourceType).Obj ) as GameObject;
		}
		//存在してまっせ
		return( obj );
	}
	//取得
	public static MenuDialog_Base GetComponent()
	{
		if( obj != null )
		{
			// Returns the MenuDialog_Base, or a subclass of it, found on obj; returns null when no
			// dialog is open.
			return( obj.GetComponent<MenuDialog_Base>() );
		}
		return( null );
	}
	//ダイアログを閉じる時はCloseで閉じてね
	public void		CloseDialog()			{	StartCoroutine( "CloseDialogFade" );	}
	//フェードさせて閉じる
	public IEnumerator CloseDialogFade()
	{
		//フェードを終える状態におく
		fadeState = eFadeState.CLOSE;
		//しばらく待つ
		yield return new WaitForSeconds( fadeTime );
		//オブジェクトの破棄はスクリプトの方でしてね
		if( obj != null )
		{
			// Clearing the static reference makes IsOpened false and lets Instance create a new
			// dialog.
			Destroy( obj );
			obj = null;
		}
		//終了
		Destroy( gameObject );
	}
	
	//表示設定
	public bool		IsDraw()					{	return enabled;			}
	/// <summary>
	/// Disabling the component also stops Unity from calling its Update and OnGUI.
	/// </summary>
	public void		SetDrawEnable( bool drawFlag )		{	enabled = drawFlag; bGuiEnabled = drawFlag; }

	//ボタンの結果
	public static class ResultButton
	{
		/// <summary>
		/// Same value as NO_CHANGE.
		/// </summary>
		public const eResult NO_BUTTON = eResult.NO_CHANGE;	//まだ押されていない
	}
}
