/*
 * Shows a one-line help-comment dialog drawn with Unity IMGUI, where the player edits text,
 * toggles whether to remember it, and sends or cancels. The static Load requests the resource
 * entries, Instance builds one prefab from entry 16 and keeps it in a static field, and Initialize
 * fills textures 0 to 14 and seeds the comment from the saved option before Unity calls Start to
 * build the two messages. Update moves the alpha for the fade states, OnGUI draws with that alpha,
 * and DrawHelpDialog handles input. Send or cancel sets the static Result and starts a timed close
 * that destroys the prefab, after which IsClosed reports true.
 */
using UnityEngine;
using System.Collections;
using nsMsgEnum;
using nsStronghold;

public class StrongholdQuestHelpDialog : MonoBehaviour
{
	// ダイアログ表示位置
	public const int	DIALOG_X				= 176;						// コメント欄表示x
	public const int	DIALOG_Y				= 104;						// コメント欄表示y

	// 区切り線表示位置
	public const int	SEPARATOR_X				= 176;						// 区切り線表示x
	public const int	SEPARATOR_Y				= 309;						// 区切り線表示y

	// 入力欄表示位置
	public const int	INPUT_X					= 190;						// 入力欄表示x
	public const int	INPUT_Y					= 208;						// 入力欄表示y

	// ボタン表示位置
	public const int	BUTTON_SEND_X			= 254;						// 記憶ボタン表示x
	public const int	BUTTON_SEND_Y			= 312;						// 記憶ボタン表示y
	public const int	BUTTON_CANCEL_X			= 440;						// キャンセルボタン表示x
	public const int	BUTTON_CANCEL_Y			= 312;						// キャンセルボタン表示y
	public const int	BUTTON_OK_X				= 347;						// OKボタン表示x
	public const int	BUTTON_OK_Y				= 312;						// OKボタン表示y

	// チェックボックス
	public const int	CHECK_BOX_X				= 221;						// ON/OFF表示x
	public const int	CHECK_BOX_Y				= 269;						// ON/OFF表示y

	// メッセージ
	public const int	MSG_MAIN_X				= 224;						// メイン表示x
	public const int	MSG_MAIN_Y				= 32;						// メイン表示y
	public const int	MSG_DIVISION_Y			= 64;						// メイン表示y(対隊陣形付き)
	public const int	MSG_TEMPLATE_X			= 81;						// 定型文表示x
	public const int	MSG_TEMPLATE_Y			= 174;						// 定型文表示y
	public const int	MSG_COMPLETE_X			= 224;						// 完了メッセージ表示x
	public const int	MSG_COMPLETE_Y			= 32;						// 完了メッセージ表示y
	public const int	MSG_GETTP_X				= 224;						// 完了メッセージ(TP獲得付き)
	public const int	MSG_GETTP_Y				= 58;						// 完了メッセージ(TP獲得付き)

	public const int	CHECK_HIT_X				= -8;						// チェックボックスの当たり位置ｘ
	public const int	CHECK_HIT_Y				= -10;						// チェックボックスの当たり位置ｙ
	public const int	CHECK_HIT_WIDTH			= 68;						// チェックボックスの当たり位置幅
	public const int	CHECK_HIT_HEIGHT		= 52;						// チェックボックスの当たり位置高さ

	public const float	FADE_TIME				= 0.3f;						// フェードタイム

	private Texture2D[]  				mTextureList;						// 画像リスト
	private GuiMessage[] 				mMessage;							// メッセージ
	private string						mComment;							// コメント欄
	private bool						mCheckBox;							// ON/OFFの選択
	/// <summary>
	/// Static, so callers can still read Result after the dialog object is destroyed; Initialize
	/// resets it to NO_CHANGE.
	/// </summary>
	private static eResult				mResult					= eResult.NO_CHANGE;	// 返り値
	private eFadeState					mFadeState;							// フェードの状態
	private float						mAlpha;								// 透明度
	private eDialogType					mType;								// ダイアログの種類
	private bool						mHelpDivisionFlag;					// 救援時の隊陣表示フラグ
	private bool						mWaitComplete;						// 完了な状態まで待つ
	/// <summary>
	/// Zero means no NG-word dialog. Send sets it to 1, Draw then adds one per GUI pass, and once
	/// it passes 3 OnGUI stops drawing this dialog and only waits for the info dialog's OK, which
	/// sets it back to 0.
	/// </summary>
	private int							mNgWordDialogWait;						// NGワードダイアログ表示待機
	/// <summary>
	/// Shared by the static members, so only one dialog exists at a time; Destroy clears it.
	/// </summary>
	private static GameObject			mObj					= null;			// マネージャーオブジェクト

	public static eResult Result
	{
		get { return mResult; }
	}

	public string Comment
	{
		get { return mComment; }
	}

	public bool CheckBox
	{
		get { return mCheckBox; }
	}



	public enum eDialogType
	{
		HELP,															// 救援ダイアログ
		COMPLETE,														// 完了ダイアログ
	}

	// フェードの状態
	public enum eFadeState
	{
		IDLE,
		OPEN,
		CLOSE,
		CLOSE_WAIT,
	}

	public enum eResult
	{
		NO_CHANGE,									// 操作なし
		PRESS_SEND,									// 送信ボタン
		PRESS_CANCEL,								// キャンセルボタン
		/// <summary>
		/// INVALID and OFF are aliases of NO_CHANGE, so comparing against any of the three gives
		/// the same result.
		/// </summary>
		INVALID	= NO_CHANGE,
		OFF		= NO_CHANGE,
	}



	

	
	public void Initialize( bool helpDivisionFlag )
	{
		// リストの読み込み
		if ( mTextureList == null )
		{
			// Only allocated when SetTexture has not supplied a list; the loop below overwrites
			// entries 0 to 14 either way, so a supplied list needs at least 15 entries.
			mTextureList	= new Texture2D[ 15 ];
		}
		for( int i=0; i<15; i++ )
		{
			mTextureList[ i ]	= nsCommon.Common.GetResources().Container( UnityResources.eType.DIVISION_CHEER_DIALOG ).Data( (short)i ).Obj as Texture2D;
		}
		
		mResult								= eResult.NO_CHANGE;
		mFadeState							= eFadeState.OPEN;
		
		// Prefills the field with the comment saved earlier through the remember checkbox.
		if ( nsCommon.ComOption.GetHelpMessage() != string.Empty )
		{
			mComment						= nsCommon.ComOption.GetHelpMessage();
		}
		else
		{
			mComment						= string.Empty;
		}
		
		mHelpDivisionFlag					= helpDivisionFlag;
		mType								= eDialogType.HELP;
		mWaitComplete						= false;
		mNgWordDialogWait					= 0;

		nsCommon.Common.GetComSound().SetWindowOn();
	}

	// 読込開始
	//--------------------------------------------
	public static void Load()
	{
		// Requests entries 0 to 16, which covers the textures read by Initialize and the prefab at
		// 16 used by Instance.
		for( int i=0; i < 17; i++ )
		{
			nsCommon.Common.GetResources().Container( UnityResources.eType.DIVISION_CHEER_DIALOG ).Data( (short)i ).Load(string.Empty,-1);
		}
	}

	// プレハブ生成
	//--------------------------------------------
	public static GameObject Instance()
	{
		// Builds the prefab only when none exists, so repeated calls return the same object until
		// Destroy clears mObj.
		if ( mObj == null )
		{
			mObj			= Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.DIVISION_CHEER_DIALOG ).Data( (short)16 ).Obj ) as GameObject;
		}

		return mObj;
	}

	// コンポーネント取得
	//--------------------------------------------
	public static StrongholdQuestHelpDialog GetComponent()
	{
		// Returns null when no dialog has been instantiated or after it was destroyed.
		if ( mObj != null )
		{
			return mObj.GetComponent<StrongholdQuestHelpDialog>();
		}

		return null;
	}

	// ダイアログを閉じる
	//--------------------------------------------
	public void CloseDialog()
	{
		// The coroutine is started by name, so the string has to match the method name exactly.
		StartCoroutine( "CloseDialogFade" );
	}
	
	// ダイアログを閉じる
	//--------------------------------------------
	private IEnumerator CloseDialogFade()
	{
		// CLOSE makes Update lower the alpha; waiting FADE_TIME lets the fade-out run for about
		// its full length before the objects are destroyed.
		mFadeState					= eFadeState.CLOSE;
		
		yield return new WaitForSeconds( FADE_TIME );
		
		Destroy();
	}

	// プレハブ削除
	//--------------------------------------------
	private void Destroy()
	{
		// Destroys the shared prefab and clears the static reference so IsClosed and Instance see
		// no dialog, then destroys this component's own game object.
		if ( mObj != null )
		{
			UnityEngine.Object.Destroy(mObj);
			mObj			= null;
		}

		UnityEngine.Object.Destroy(gameObject);
	}

	// 消えているか
	//--------------------------------------------
	public static bool IsClosed()
	{
		if ( mObj == null )
		{
			return true;
		}
		
		return false;
	}
	
	// キャプチャーの画像をセットする
	//--------------------------------------------
	public void SetTexture( Texture2D[] texList )
	{
		// Replaces the whole texture list; a later Initialize still reloads its first 15 entries
		// from resources.
		mTextureList = texList;
	}
	
	// 初期化
	//--------------------------------------------
	public virtual void Start()
	{
		mMessage						= new GuiMessage[2];
		for ( int i = 0; i < mMessage.Length; i++ )
		{
			mMessage[i]					= new GuiMessage();
		}

		// ヘルプコメント
		if ( mHelpDivisionFlag )
		{
			// mHelpDivisionFlag is read here, so Initialize has to run before Unity calls Start
			// for the division variant to be chosen.
			mMessage[ 0 ].SetMessage( MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_HELP_CONFILM_3, 400, 168 );
		}
		else
		{
			mMessage[ 0 ].SetMessage( MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_HELP_CONFILM_2, 400, 136 );
		}
		
		// 定型文
		mMessage[ 1 ].SetMessage( MsgEnumData.eMsgNum.MSG_DIV_CHEER_TEMPLATE, 257, 278 );
	}
	
	// 更新
	//--------------------------------------------
	public void Update()
	{
		if ( mFadeState == eFadeState.IDLE )
		{
			// 完了状態待ち
			if ( mWaitComplete == true )
			{
				// While waiting, the dialog closes with PRESS_SEND only after the network queue is
				// empty and the menu dialog result is no longer its default value.
				if ( ComDivision.NetMain.GetQueCount() == 0 )
				{
					if ( MenuDialog_Base.Result != default( MenuDialog_Base.eResult ) )
					{
						mWaitComplete		= false;
						
						// クローズアニメーション開始
						CloseDialog();
						
						mResult				= eResult.PRESS_SEND;		// 送信ボタン
					}
				}
			}
		}
		else if ( mFadeState == eFadeState.OPEN )
		{
			// ダイアログオープン中
			mAlpha		+= Time.deltaTime / FADE_TIME;
			
			// Alpha rises by frame time over FADE_TIME; at 60 fps that is about 0.0167 / 0.3 ≈
			// 0.056 per frame, so about 18 frames to reach 1, where it is clamped and the state
			// returns to IDLE.
			if ( mAlpha > 1.0f ) 
			{
				mAlpha			= 1.0f;
				mFadeState		= eFadeState.IDLE;
			}
		}
		else if ( mFadeState == eFadeState.CLOSE )
		{
			// ダイアログクローズ中
			mAlpha		-= Time.deltaTime / FADE_TIME;
			
			// Clamped at 0 and set back to IDLE; by then the close coroutine is about to destroy
			// the object.
			if ( mAlpha < 0.0f ) 
			{
				mAlpha			= 0.0f;
				mFadeState		= eFadeState.IDLE;
			}
		}
	}
	
	// 破棄
	//--------------------------------------------
	public void OnDestroy()
	{
	}

	// GUI処理
	//--------------------------------------------
	public virtual void OnGUI()
	{
		// While the NG-word dialog is up, nothing of this dialog is drawn, so its buttons cannot
		// be pressed.
		if ( mNgWordDialogWait > 3 )
		{
			// ダイアログ表示中
			if ( nsCommon.Common.InfoDialog.IsPressedOKButton() == true )
			{
				mNgWordDialogWait		= 0;
			}
		}
		else
		{
			// 背景色
			GUI.skin.settings.cursorColor	= new Color( ((float)0x4B) / 256.0f, ((float)0x35) / 256.0f, ((float)0x1D) / 256.0f );
			
		
			// The fade alpha goes into GUI.color so every texture and text drawn below fades
			// together; it is set back to 1 afterwards so later GUI code draws opaque.
			GUI.color				= new Color( GUI.color.r, GUI.color.g, GUI.color.b, mAlpha );
			GUI.depth				= 5;
			
			// スクリーンショットをセット
			GUI.DrawTexture( new Rect(0,0,nsCommon.Common.ScreenWidth,nsCommon.Common.ScreenHeight), mTextureList[0] );
			
			// 解像度設定
			nsCommon.Common.SetupResolutionForGUI();
			
			Draw();
			
			GUI.color			= new Color( GUI.color.r, GUI.color.g, GUI.color.b, 1.0f );
		}
	}

	// 描画
	//--------------------------------------------
	private void Draw()
	{
		// With COMPLETE nothing is drawn here, but the NG-word counter below still advances.
		if ( mType != eDialogType.COMPLETE )
		{
			// 入力ダイアログ
			DrawHelpDialog();
			
			// メッセージ
			mMessage[ 0 ].DrawGuiMsg();
			mMessage[ 1 ].DrawGuiMsg();
		}
		
		// Counts GUI passes after the NG-word dialog opened; see mNgWordDialogWait for how the
		// count is used.
		if ( mNgWordDialogWait != 0 )
		{
			mNgWordDialogWait++;
		}
	}

	// ヘルプメッセージ編集時の描画
	//--------------------------------------------
	private void DrawHelpDialog()
	{
		// ダイアログにコメント
		GUIDrawTexture( mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.BOT2_512x256 ], DIALOG_X, DIALOG_Y );

		// コメント欄
		GUIStyle style					= new GUIStyle();
		// Its size sets both the text field rectangle and the width used to measure line wrapping
		// below.
		Texture2D tex_input				= mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.AT_NAME1_396x38 ];
		style.normal.background			= mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.AT_NAME1_396x38 ];
		style.hover.background			= mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.AT_NAME2_396x38 ];
		style.focused.background		= mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.AT_NAME2_396x38 ];
		style.normal.textColor			= new Color( ((float)0x4B) / 255.0f, ((float)0x35) / 255.0f, ((float)0x1D) / 255.0f );
		style.focused.textColor			= new Color( ((float)0x4B) / 255.0f, ((float)0x35) / 255.0f, ((float)0x1D) / 255.0f );
		style.hover.textColor			= new Color( ((float)0x4B) / 255.0f, ((float)0x35) / 255.0f, ((float)0x1D) / 255.0f );
		style.font						= nsCommon.Common.GetResources().Container( UnityResources.eType.DIVISION_CHEER_DIALOG ).Data( (short)DIVISION_CHEER_DIALOG_FILE.FONT_FLASH ).Obj as Font;	// フォントを設定
		style.alignment					= TextAnchor.MiddleCenter;

		// コメント欄
		int len							= 19;
		// Kept so an edit that wraps onto a second line can be undone.
		string preMessage				= mComment;

		// The text field accepts at most len (19) characters.
		mComment						= GUI.TextField(
			new Rect( INPUT_X, INPUT_Y, tex_input.width, tex_input.height ), mComment, len, style );

		// 改行すると行数が増えるので、２行以上が将来も入力できないようにする
		int heightLineNum 				= (int)style.CalcHeight(
			new GUIContent( mComment ), tex_input.width ) / 19;

		// The height is divided by 19, taken as one line's height: a 19-pixel height gives 1 and
		// is kept, while wrapping to 38 gives 2 and the edit is rolled back.
		if ( heightLineNum > 1 )
		{
			mComment					= preMessage;		// コメントを元に戻す
		}

		// 記憶するかどうか
		if ( mCheckBox == true )
		{
			GUIDrawTexture( mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.IRO_LINE1_22x22 ], CHECK_BOX_X, CHECK_BOX_Y );
		}
		else
		{
			GUIDrawTexture( mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.GRY_LINE1_22x22 ], CHECK_BOX_X, CHECK_BOX_Y );
		}
		
		// チェックを付けるボタン
		GUIStyle chkBoxStyle = new GUIStyle();
		chkBoxStyle.normal.background	= null;
		
		// Invisible hit area around the checkbox image: x = 221 + 34 − 8 = 247, y = 269 + 26 − 10
		// = 285, size 68 × 52.
		if( GUI.Button( new Rect( CHECK_BOX_X + (int)((float)CHECK_HIT_WIDTH/2.0f)+CHECK_HIT_X, CHECK_BOX_Y + (int)((float)CHECK_HIT_HEIGHT/2.0f)+CHECK_HIT_Y, CHECK_HIT_WIDTH, CHECK_HIT_HEIGHT ), string.Empty, chkBoxStyle ) )
		{
			// Toggling is ignored while the NG-word dialog is pending or while waiting for
			// completion.
			if ( mNgWordDialogWait == 0 )
			{
				if ((!mWaitComplete)) 
				{
					nsCommon.Common.GetComSound().SetCheckBox();
					mCheckBox				= !mCheckBox;
				}
			}
		}
		GUIDrawTexture( mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.TYO_LINE2_480x1 ], SEPARATOR_X, SEPARATOR_Y );


		if( GUIButton( BUTTON_SEND_X, BUTTON_SEND_Y, mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.send_off_105x41 ], mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.send_on_105x41 ] ) )
		{
			if ( mNgWordDialogWait == 0 )
			{
				// Requiring NO_CHANGE stops a second press during the close fade from sending
				// again or switching to cancel.
				if ((!mWaitComplete) && (mResult == eResult.NO_CHANGE) )
				{
					if ( ComNGWord.IsContainNGWord( ref mComment, ComNGWord.eSearchType.NORMAL ) == true )
					{
						// NGワードがあったらダイアログ表示
						nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.NG_WORD );
						// Starts the count that hides this dialog until the NG-word dialog's OK is
						// pressed; nothing is sent.
						mNgWordDialogWait	= 1;
					}
					else
					{
						nsCommon.Common.GetComSound().SetOk();

						// クローズアニメーション開始
						CloseDialog();
						
						mResult					= eResult.PRESS_SEND;			// 送信ボタン
						
						// The text is stored and saved only with the checkbox on; otherwise the
						// previously saved message is left as it was.
						if ( mCheckBox == true )
						{
							nsCommon.ComOption.SetHelpMessage( mComment );	// オプションに指定
							nsCommon.ComOption.ComOptionContSave();				// オプションを記憶
						}
					}
				}
			}
		}

		// キャンセルボタン
		if( GUIButton( BUTTON_CANCEL_X, BUTTON_CANCEL_Y, mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.canc_off_105x41 ], mTextureList[ (int)DIVISION_CHEER_DIALOG_IMAGE.canc_on_105x41 ] ) )
		{
			if ( mNgWordDialogWait == 0 )
			{
				if ((!mWaitComplete) && (mResult == eResult.NO_CHANGE) )
				{
					nsCommon.Common.GetComSound().SetCancel();
					
					// クローズアニメーション開始
					CloseDialog();
					
					// Same guards as send, so only the first of send or cancel sets the result.
					mResult					= eResult.PRESS_CANCEL;		// キャンセルボタン
				}
			}
		}
	}

	// テクスチャ描画
	//--------------------------------------------
	private void GUIDrawTexture( Texture2D tex, int x, int y )
	{
		// Draws the texture at its own pixel size with its top-left corner at x, y.
		GUI.DrawTexture( new Rect( x, y, tex.width, tex.height ), tex );
	}

	// ボタン描画
	//--------------------------------------------
	private bool GUIButton( int x, int y, Texture2D normal, Texture2D hover )
	{
		GUIStyle buttonStyle			= new GUIStyle();
		buttonStyle.normal.background	= normal;
		buttonStyle.hover.background	= hover;
		
		// The button rectangle takes the normal texture's size and has no label, so only the
		// textures show.
		if( GUI.Button( new Rect( x, y, normal.width, normal.height ), string.Empty, buttonStyle ) )
		{
			return true;
		}

		return false;
	}
	
	// ボタン描画(有効無効切り替え)
	//--------------------------------------------
	private bool GUIButton( int x, int y, Texture2D normal, Texture2D hover, bool enable )
	{
		GUI.enabled						= enable;
		bool ret						= GUIButton( x, y, normal, hover );
		// GUI.enabled is reset to true, not to the value it had before the call.
		GUI.enabled						= true;		// 戻しておく
		
		return ret;
	}
}
