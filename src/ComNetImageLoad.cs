/*
 * Downloads one image from a URL on a coroutine, keeps it as a texture and draws it through OnGUI
 * once the load has succeeded. Initialize starts the coroutine, which polls the request every 0.1
 * seconds and ends with an error flag, a timeout flag or a kept texture, then raises a completion
 * flag. Update turns that flag into a single result on the next Update, and callers poll
 * IsAccessComplete and IsSuccees before taking the texture or enabling drawing. Destroy releases
 * the request, the texture and the GameObject, and OnDestroy goes through it so the cleanup runs
 * once.
 */
using UnityEngine;
using System.Collections;
using nsCommon;

public class ComNetImageLoad : MonoBehaviour
{
/// <summary>
/// Stays INVALID until Update has seen the coroutine finish; an error and a timeout both become
/// FAILED.
/// </summary>
public enum eResult : int{
		INVALID,			// 無効
		SUCCESS,			// 取得成功
		FAILED,				// 取得失敗
	}

	// 通信最大時間
	private const float TIMEOUT_LIMIT_SEC = 20.0f;

	private UnityEngine.WWW mImageWWW = null;				// WWW
	private float			mWaitTime = 0.0f;				// 待ち時間
	private bool			mIsAccessError = false;			// WWW通信取得時エラー管理
	private bool			mIsTimeOut = false;				// WWW通信時のタイムアウト管理
	private bool			mAccessComplete = false;		// WWW通信完了
	private bool			mDrawFlag = false;				// 描画フラグ
	private int				mX = 0;
	private int				mY = 0;
	private Texture2D mTexture = null;				// 取得したテクスチャ
	private bool			mIsDestroy = false;				// 破棄処理済み
	/// <summary>
	/// Written only in Update and read by the access methods, so a result appears on the first
	/// Update after the coroutine ends.
	/// </summary>
	private eResult			mResult = eResult.INVALID;		
	private float			mAngle = 0f;					// テクスチャの回転角度
	//--------------------------------------------------
	
	
	// インスタンス生成と同時に呼んで初期化する
	public void Initialize( string imageURL )
	{
		mResult = eResult.INVALID;
		mIsAccessError = false;
		mIsTimeOut = false;
		mAccessComplete = false;
		
		mDrawFlag = false;
		
		mIsDestroy = false;
		
		ImageWWWAccessStart( imageURL );
	}
	
	// イメージを取得する
	public void ImageWWWAccessStart( string url )
	{
		StartCoroutine( WWWAccessMain( url ) );
	}

	//--------------------------------------------------
	// メイン処理
	//--------------------------------------------------

	// WWWからイメージ取得
	private IEnumerator WWWAccessMain( string url )
	{
		// WWWの開始
		mImageWWW = new WWW( url );
		ComDebugLog.Log("ComNetImageLoad url : " + url);
		
		// WWWが完了するまで処理
		while ( mImageWWW.isDone == false ) {
			// Each pass waits 0.1 seconds and adds 0.1 to the counter, so the timeout fires on the
			// first poll after the total passes 20 seconds, about 200 polls.
			yield return new WaitForSeconds( 0.1f );
			mWaitTime += 0.1f;

			string str_err = mImageWWW.error;

			// The error is checked before the timeout, so a request that reports an error on the
			// same poll counts as an access error.
			if( !string.IsNullOrEmpty( mImageWWW.error ) ){ // 通信エラー	

				mImageWWW.Dispose();
				mImageWWW = null;
				mIsAccessError = true;
				ComDebugLog.Log("ComNetImageLoadError:" + str_err);
				break;
				
			}else if( mWaitTime > TIMEOUT_LIMIT_SEC ){ // 通信タイムアウト
				mImageWWW.Dispose();
				mImageWWW = null;
				mIsTimeOut = true;
				ComDebugLog.Log("ComNetImageLoadError:Timeout");
				break;
			}
		}
		
		
		// Null here means the loop ended by error or timeout; otherwise the request finished and
		// its texture is taken.
		if( mImageWWW != null ){

			mTexture = mImageWWW.texture;

			// Images of 32 pixels or less on either side count as failed: a 32x200 image sets the
			// access error flag, while the texture stays stored for Destroy to release.
			if(mTexture.width <= 32 || mTexture.height <= 32){
				mImageWWW.Dispose();
				mImageWWW = null;
				mIsAccessError = true;
				ComDebugLog.Log("ComNetImageLoadError:" + mTexture.width.ToString() + "x" + mTexture.height.ToString());

			}else{
				ComDebugLog.Log("ComNetImageLoadSuccess:" + mTexture.width.ToString() + "x" + mTexture.height.ToString());
			}
		}
		// Completion is raised last whatever the outcome, so Update never sees it before the flags
		// above are set.
		ComDebugLog.Log("ComNetImageLoad:LoadComplete");
		
		// ロード完了
		mAccessComplete = true;
			
	}
	
	//--------------------------------------------------
	
	// インスタンス作成
	public static ComNetImageLoad Instance()
	{
		// Clones the prefab held in slot 0 of the COM_NET_IMAGE_LOAD resource container, the slot
		// that Load loads.
		GameObject go = Instantiate( Common.GetResources().Container( UnityResources.eType.COM_NET_IMAGE_LOAD ).Data(0).Obj ) as GameObject;
		return go.GetComponent<ComNetImageLoad>();
	}

	// ロード（非同期）
	public static void Load()
	{
		for( short no1 = 0; no1 < 1; ++ no1 ) {
			Common.GetResources().Container( UnityResources.eType.COM_NET_IMAGE_LOAD ).Data( no1 ).Load();
		}
	}

	//--------------------------------------------------
	// UPDATE関連
	//--------------------------------------------------

	public void Start()
	{
	}

	public void Update()
	{
		// ロード完了
		if( mResult == eResult.INVALID && mAccessComplete ){

			// Cleared so the result is chosen once; after that mResult is no longer INVALID and
			// this block is skipped.
			mAccessComplete = false;

			if( mIsAccessError ){ // 通信エラー
				mResult = eResult.FAILED;
			}else if( mIsTimeOut ){ // 通信タイムアウト
				mResult = eResult.FAILED;
			}else{ // 通信成功
				mResult = eResult.SUCCESS;
			}
		}
	}
	
	// 処理の終わったオブジェクトを破棄する
	public void Destroy()
	{
		// 重複防止
		if( mIsDestroy == true ) {
			// Stops a second run, for example when OnDestroy calls back in after this method has
			// destroyed the GameObject.
			return ;
		}
		
		if(mImageWWW != null ){
			mImageWWW.Dispose();
			mImageWWW = null;
		}
		if( mTexture != null ) {
			// This is Unity's Object.Destroy on the texture, not this method.
			Destroy( mTexture );
			mTexture = null;
		}
		
		mIsDestroy = true;
		
		Destroy( gameObject );
	}
	
	public void OnDestroy(){
		Destroy();
		Resources.UnloadUnusedAssets();
	}

	//--------------------------------------------------
	// アクセス関連
	//--------------------------------------------------

	// 取得したテクスチャを返す
	public Texture2D GetTexture() { return mTexture; }

	// 通信完了
	public bool IsAccessComplete(){ return mResult != eResult.INVALID; }
	// 通信成功
	public bool IsSuccees()		{ return mResult == eResult.SUCCESS; }
	// 通信エラー
	public bool IsAccessError() { return mIsAccessError; }
	// タイムアウト
	public bool IsTimeOut() 	{ return mIsTimeOut; }
	// 描画フラグをセット
	public void SetDrawFlag( bool isVisible ) { mDrawFlag = isVisible; }
	// 描画位置をセットする
	public void SetPos( int x, int y ) { mX = x; mY = y; }
	// 描画角度をセットする
	public void SetAngle( float angle ) { mAngle = angle; }
	// 描画
	public virtual void OnGUI()
	{
		// Nothing is drawn until the result is SUCCESS and SetDrawFlag(true) has been called.
		if( IsSuccees() && mDrawFlag  ) {
			GUI.depth = 2;
			Common.SetupResolutionForGUI();
			if(Common.GetProgOpenNo(Common.PROG_OPEN_NEW_DETAIL_CARD)){
				// Rotation by mAngle degrees about the screen centre applies only when this
				// program flag is open; the texture is then drawn at mX, mY.
				GUIUtility.RotateAroundPivot(mAngle, new Vector2((float)(Screen.width / 2),(float)(Screen.height / 2)));
			}
			GuiUtil.DrawTexture( mX, mY, mTexture );
		}
	}
}
