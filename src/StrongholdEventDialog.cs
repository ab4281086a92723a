/*
 * Shows a fading dialog that displays paged event images fetched over the network, with buttons to
 * act on the event or close it, and exposes the choice through a static result. Load prepares the
 * resource entries, Instance creates one shared dialog object from entry 10, and Initialize fills
 * texture slots from entries 0 to 9 and starts loading the last image page. Update then drives a
 * state machine: OPEN fades in, IDLE waits for the image, LOADPAGE swaps pages and CLOSE fades
 * out. CloseDialog waits out the fade, sets the result and destroys the loader and the object.
 */
using UnityEngine;
using System.Collections;

public class StrongholdEventDialog : MonoBehaviour
{
//-- Fields -----------------------------------

	private const int DIALOG_X = 104 ;	
	private const int DIALOG_Y = 36 ;
	
	private const int BUTTON_EVENT_X = 256 ;
	private const int BUTTON_EVENT_Y = 340 ;
	
	private const int BUTTON_CLOSE_BATTLE_X = 436 ;
	private const int BUTTON_CLOSE_COMPO_X = 346 ;
	private const int BUTTON_CLOSE_Y = 340 ;

	private const int PAGE_NEXT_X = 680 ;
	private const int PAGE_NEXT_Y = 160 ;

	private const int PAGE_PREV_X = 68 ;
	private const int PAGE_PREV_Y = 160 ;
	
	private const float FADE_TIME			= 0.3f ;		// フェードにかかる時間.
	private const float TIMEOUT_LIMIT_SEC	= 20 ;			// タイムアウト時間.

	[SerializeField]
	private Texture2D[] mTextureList = null ;				// テクスチャのリスト.
	
	private eFadeState mFadeState ;
	private float mAlpha ;
	private bool mTouchEventButton ;
	private bool mTouchCloseButton ;
	
	private WWW mImageWWW ;									// ロード関連.
	private float mWaitTime ;

	private int mDialogType = 0 ;
	private bool mIsGUIDraw = false ;
	private bool mIsButtonEnable = false ;

	private ComNetImageLoad mImageLoader = null ;
	private nsStronghold.CurrentEventInfo mCurrentEventInfo ;

	private int mViewPage ;
	private int mViewPageMax ;

	/// <summary>
	/// Holds the one instantiated dialog, so Instance returns the same component until Destroy
	/// clears it.
	/// </summary>
	private static GameObject mObj = null ;
	/// <summary>
	/// Static so a caller can still read the outcome after the dialog object is destroyed;
	/// Initialize resets it to INVALID.
	/// </summary>
	private static eResult mResult = eResult.INVALID ;

//-- Properties -----------------------------------

	public static eResult Result{
		get{ return mResult; }
	}

//-- Method-----------------------------------

	public void Initialize( nsStronghold.CurrentEventInfo _info ){
		
		if( mTextureList == null ){
			mTextureList = new Texture2D[ 10 ];
		}
		
		// かなり強引に代入してしまう.
		for( int i=0; i < 10; i++ ){
			// Slot 0 is the full-screen backdrop, slot 1 is later replaced by the downloaded page
			// image, and slots 2 to 9 are texture pairs for the event, close, previous and next
			// buttons.
			mTextureList[ i ] = nsCommon.Common.GetResources().Container( UnityResources.eType.EVENT_DIALOG ).Data((short)i).Obj as Texture2D ;
		}

		mResult = eResult.INVALID ;
		mFadeState = eFadeState.OPEN ;		
		mIsGUIDraw = false ;
		mTouchEventButton = false ;
		mTouchCloseButton = false ;
		mCurrentEventInfo = _info ;		

		// イベント情報で上書き.
		mImageLoader = ComNetImageLoad.Instance() ;
		mViewPageMax = mCurrentEventInfo.imageList.Length ;
		// Starts on the last page, so imageList needs at least one entry; with 3 images
		// mViewPageMax is 3 and mViewPage is 2.
		mViewPage = mViewPageMax - 1 ;
		mImageLoader.Initialize( mCurrentEventInfo.imageList[ mViewPage ].imageURL ) ;

		mDialogType = mCurrentEventInfo.eventType ;
		
		nsCommon.Common.GetComSound().SetWindowOn() ;
	}
	
	public static void Load()
	{		
		// Loads 11 entries: 0 to 9 are the textures copied in Initialize, 10 is the object that
		// Instance instantiates.
		for( short i=0; i < 11; ++i )
		{
			nsCommon.Common.GetResources().Container( UnityResources.eType.EVENT_DIALOG ).Data( (short)i ).Load( "" , -1 );
		}		
	}
	
	public static StrongholdEventDialog Instance()
	{
		if( mObj == null ){
			mObj = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.EVENT_DIALOG ).Data( (short)10 ).Obj ) as GameObject;
		}	
		
		if( mObj != null ){
			return mObj.GetComponent<StrongholdEventDialog>() ;
		}

		return null ;
	}

	/*
	 *	ダイアログクローズ.
	 */
	public void CloseDialog(){
		StartCoroutine( "CloseDialogFade" ) ;
	}

	IEnumerator CloseDialogFade(){
		mFadeState = eFadeState.CLOSE ;
		
		// フェード終了待ち.
		yield return new WaitForSeconds( FADE_TIME ) ;
		
		// If no button was pressed and the image loaded, the result stays INVALID.
		if(mTouchEventButton ){
			mResult = eResult.PRESS_EVENT;
		}else if( mTouchCloseButton || ! mImageLoader.IsSuccees() ){
			mResult = eResult.PRESS_CLOSE;
		}

		Destroy();
	}

	void Destroy()
	{
		if( mImageLoader != null ){
			mImageLoader.Destroy() ;
			mImageLoader = null ;
		}
		
		if( mObj != null ){
			Destroy( mObj ) ;
			mObj = null ;
		}

		Destroy( gameObject ) ;
	}

	public void SetTexture( Texture2D[] texList ){
		mTextureList = texList ;
	}


	public void Start () {
			
		
	}
	
	// Update is called once per frame
	public void Update () {
	
		
		// IDLE is reached after the fade-in; once the first image is in, mIsGUIDraw is true and
		// later IDLE frames do nothing.
		if( mFadeState == eFadeState.IDLE ){
			// 画像ロードが未ロードの場合.
			if( ! mIsGUIDraw && mImageLoader.IsAccessComplete() ){
				// 成功.
				if( mImageLoader.IsSuccees() ){
					// Instantiate copies the downloaded texture into slot 1, which Draw shows as
					// the dialog body.
					mTextureList[1] = Instantiate( mImageLoader.GetTexture() ) as Texture2D;					
					mIsGUIDraw = true ;
					mIsButtonEnable = true ;
				}else{
					// 失敗.
					CloseDialog();
				}
			}
		// ロード中.
		}else if( mFadeState == eFadeState.LOADPAGE ){
			if( mImageLoader.IsAccessComplete() ){
				// 成功.
				if( mImageLoader.IsSuccees() ){
					mTextureList[1] = Instantiate( mImageLoader.GetTexture() ) as Texture2D;					
					mIsGUIDraw = true ;
					mIsButtonEnable = true ;
					mFadeState = eFadeState.IDLE ;
				}else{
					// 失敗.
					CloseDialog();
				}
			}
		}else if( mFadeState == eFadeState.OPEN ){
			// With FADE_TIME 0.3 at 60 frames per second, alpha rises about 0.056 per frame and
			// reaches 1 in about 18 frames.
			mAlpha += Time.deltaTime / FADE_TIME ;
			if( mAlpha > 1.0f ){
				mAlpha = 1.0f ;  
				mFadeState = eFadeState.IDLE ;
			}		
		}else if( mFadeState == eFadeState.CLOSE ){
			mAlpha -= Time.deltaTime / FADE_TIME ;
			if( mAlpha < 0.0f ){
				mAlpha = 0.0f ;  
				mFadeState = eFadeState.IDLE ;
			}
		}
	}
	public void OnPageLoad( int _page ){
		
		//-- ページ送り/戻り.
		if( mFadeState == eFadeState.IDLE ){
			mViewPage = _page ;
			mIsButtonEnable = false ;
			
			if( mImageLoader != null ){
				mImageLoader.Destroy() ;
				mImageLoader = null ;
			}
			
			// 画像と詳細.
			mImageLoader = ComNetImageLoad.Instance() ;
			mImageLoader.Initialize( mCurrentEventInfo.imageList[ mViewPage ].imageURL ) ;
			mFadeState = eFadeState.LOADPAGE ;
		}
	}

	public void OnDestroy(){
	}

	public virtual void OnGUI(){
		GUI.skin = null ;
		// The current alpha is applied to everything drawn below, fading backdrop and dialog
		// together.
		GUI.color = new Color( GUI.color.r , GUI.color.g , GUI.color.b , mAlpha ) ;		
		
		GUI.depth = 5 ;	// 階層多目.
		// The backdrop is drawn at raw screen size before SetupResolutionForGUI changes scaling
		// for the dialog body.
		GUI.DrawTexture( new Rect( 0,0,nsCommon.Common.ScreenWidth,nsCommon.Common.ScreenHeight) , mTextureList[0] ) ;

		nsCommon.Common.SetupResolutionForGUI() ;
		// GUI描画.
		if( mIsGUIDraw ){
			Draw();
		}

		//---抜ける.
		GUI.color = new Color( GUI.color.r , GUI.color.g , GUI.color.b , 1.0f ) ;
		GUI.skin = null ;
	}

	//-- プライベート.----------------------------------

	void Draw()
	{		
		GuiUtil.DrawTexture( DIALOG_X , DIALOG_Y , mTextureList[1] ) ;
		
		// 戦闘.
		if( mDialogType != 0 ){	
			if( GuiUtil.EnableButton( BUTTON_EVENT_X , BUTTON_EVENT_Y ,
				mTextureList[2] , mTextureList[3], mIsButtonEnable ) && !mTouchEventButton ){
				nsCommon.Common.GetComSound().SetWindowOff() ;
				mTouchEventButton = true ;
				CloseDialog() ;
			}
			
			if( GuiUtil.EnableButton(  BUTTON_CLOSE_BATTLE_X , BUTTON_CLOSE_Y ,
				mTextureList[4] , mTextureList[5], mIsButtonEnable ) && !mTouchCloseButton ){
				nsCommon.Common.GetComSound().SetWindowOff() ;
				mTouchCloseButton = true ;
				CloseDialog() ;
			}
			
			// ＞＜ページ送り.
			if( mViewPage > 0 && GuiUtil.EnableButton(  PAGE_PREV_X , PAGE_PREV_Y ,
				mTextureList[6] , mTextureList[7], mIsButtonEnable ) ){
				
				OnPageLoad( mViewPage - 1 ) ;
			}
			
			// The next button shows only before the last page; with 3 pages it is hidden on page
			// 2.
			if( mViewPage < ( mViewPageMax - 1 ) && GuiUtil.EnableButton(  PAGE_NEXT_X , PAGE_NEXT_Y ,
				mTextureList[8] , mTextureList[9], mIsButtonEnable ) ){	
				
				OnPageLoad( mViewPage + 1 ) ;
			}
		}
		// 合成.
		else{
			if( GuiUtil.EnableButton( BUTTON_CLOSE_COMPO_X , BUTTON_CLOSE_Y ,
				mTextureList[4] , mTextureList[5], mIsButtonEnable ) && !mTouchCloseButton ){
				nsCommon.Common.GetComSound().SetWindowOff() ;
				mTouchCloseButton = true ;
				CloseDialog() ;
			}
		}
	}
	
	// アルファフェードステート.
	public enum eFadeState : int{
		IDLE ,		// アイドル中.
		OPEN ,		// 開く.
		LOADPAGE ,	// ページロード.
		CLOSE ,		// 閉じる.
	};

	public enum eResult : int{
		INVALID ,	// 無し.
		PRESS_EVENT ,	// 実行.
		PRESS_CLOSE ,	// 閉じる.
	} ;
}
