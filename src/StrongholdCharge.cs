/*
 * Shows a modal dialog for buying GP, drawn each frame with Unity's immediate-mode GUI. Instance
 * creates one shared dialog object from CHARGE resource entry 20, and Initialize loads its
 * textures, builds its messages and starts a fade-in. Update moves the fade alpha, and OnGUI calls
 * Draw each pass, which lays out the buttons and also polls the payment state machine started by a
 * GP button. CloseDialog fades out, then writes the static Result and destroys the object, so
 * callers read Result after the dialog is gone.
 */
using UnityEngine;
using System.Collections;

public class StrongholdCharge : MonoBehaviour
{
	public const int						DIALOG_X		= 124;
	public const int						DIALOG_Y		= 21;
	
	/// <summary>
	/// GP buttons sit in two columns, at x 170 and 170 + 252 = 422.
	/// </summary>
	public const int						GP_BUTTON_X				= 170;
	public const int						GP_BUTTON_ADD_X			= 252;
	/// <summary>
	/// The start Y and row spacing are picked in Draw by whether the offer button is shown and
	/// whether there are 7 or more GP buttons; the ROW4 values pack the rows tighter.
	/// </summary>
	public const int						GP_BUTTON_NOAH_UNDER_ROW3_START_Y	= 140 ;
	public const int						GP_BUTTON_NOAH_ROW4_START_Y	= 117 ;
	public const int						GP_BUTTON_NOAH_UNDER_ROW3_ADD_Y	= 74;
	public const int						GP_BUTTON_NOAH_ROW4_ADD_Y	= 64;
	public const int						GP_BUTTON_UNDER_ROW3_START_Y	= 167 ;
	public const int						GP_BUTTON_ROW4_START_Y	= 155 ;
	public const int						GP_BUTTON_UNDER_ROW3_ADD_Y	= 84;
	public const int						GP_BUTTON_ROW4_ADD_Y		= 64;
	public const int						NOAH_BUTTON_UNDER_ROW3_ADD_Y	= 76 ;
	public const int						NOAH_BUTTON_ROW4_ADD_Y	= 73 ;
	public const int						RETURN_X		= 736;
	public const int						RETURN_Y		= 417;
	public const int						GP_PRICE_X				= 580;
	public const int						GP_PRICE_Y				=  95;
	/// <summary>
	/// A button's GP number is drawn right-aligned, with its last digit's right edge at button x +
	/// 118 and each earlier digit 18 px further left.
	/// </summary>
	public const int						GP_NUMBER_ADD_START_X	= 118;
	public const int						NUMBER_DIGIT_WIDTH		=  18;
	public const int						GP_NUMBER_ADD_START_Y	=  18;
	
	/// <summary>
	/// Update adds deltaTime / FADE_TIME to the alpha, so a full fade takes 0.3 s, and
	/// CloseDialogFade waits the same time before destroying.
	/// </summary>
	private const float						FADE_TIME 		= 0.3f;
	
	private Texture2D[]						mTextureList;
	private eFadeState						mFadeState;
	private float							mAlpha;
	private GuiMessage						mGpMessage;
	private bool							mUpdateGp;
	private bool							mPushReturn;
	private bool							mPaymentAccess;
	private bool							mPaymentError;
	
	private eGpStep							mGpStep;
	
	/// <summary>
	/// Static so that only one dialog exists at a time: Instance sets it, GetComponent reads it and
	/// Destroy clears it.
	/// </summary>
	private static GameObject 				mObj;
	/// <summary>
	/// Static so that it outlives the destroyed dialog; Initialize resets it to INVALID.
	/// </summary>
	private static eResult					mResult;
	
	private GuiMessage						mNoahMessage;
	private GuiMessage						mGPtoYenMessage;
	
	public enum eFadeState
	{
		IDLE = 0,
		OPEN,
		CLOSE,
	}

	public enum eResult
	{
		INVALID = 0,
		PRESS_RETURN,
		ERROR,
	}

	private enum eGpStep
	{
		NONE = 0,
		DIALOG_WAIT,
		SERVER_WAIT,
		
		NUM,
	}

	/// <summary>
	/// Stays INVALID after a close that was neither Return nor a payment error, such as the server
	/// reporting no charge.
	/// </summary>
	public static eResult Result {
	get {
		return mResult;
	}
}

	/// <summary>
	/// Must run before the first OnGUI, and OnDestroy releases mGpMessage, which only this method
	/// creates. Texture slots in use: 0 backdrop, 1 panel, 4/5 Return, 6/7 GP button, 8/9 offer
	/// button, 10–19 the digits 0–9.
	/// </summary>
	public void Initialize()
	{
		// An array passed to SetTexture is reused, but the loop below overwrites all 20 of its
		// entries.
		if(mTextureList == null) {
			mTextureList = new Texture2D[20];
		}
		for(int i=0;i<20;++i) {
			mTextureList[i] = nsCommon.Common.GetResources().Container(UnityResources.eType.CHARGE).Data((short)i).Obj as Texture2D;
		}
		
		mGpMessage = new GuiMessage();
		mGpMessage.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG, 436, 86, nsCommon.ComUser.ComUserGetGP());
		mGpMessage.SetMsgAnchor(TextAnchor.UpperRight);

		mNoahMessage = new GuiMessage();
		
		mGPtoYenMessage = new GuiMessage();
		
		mResult			= eResult.INVALID;
		mFadeState		= eFadeState.OPEN;
		mGpStep			= eGpStep.NONE;
		mPushReturn		= false;
		mPaymentAccess	= false;
		
		nsCommon.Common.GetComSound().SetWindowOn();
	}

	//----------------
	// Static Function
	//----------------
	public static void Load()
	{
		for(short i=0;i<DIALOG_Y;++i) {
			nsCommon.Common.GetResources().Container(UnityResources.eType.CHARGE).Data(i).Load(string.Empty, -1);
		}
	}

	/// <summary>
	/// Creates the object lazily, so repeated calls return the same object until Destroy clears
	/// mObj.
	/// </summary>
	public static GameObject Instance()
	{
	    if(mObj == null) {
	    	mObj = Instantiate(nsCommon.Common.GetResources().Container(UnityResources.eType.CHARGE).Data(20).Obj) as GameObject;
	    }
		return mObj;
	}

	public static StrongholdCharge GetComponent()
	{
		if(mObj != null) {
			return mObj.GetComponent<StrongholdCharge>() as StrongholdCharge;
		}
		return null;
	}

	public void CloseDialog()
	{
		StartCoroutine("CloseDialogFade");
	}
	
	/// <summary>
	/// ERROR is checked after PRESS_RETURN, so it wins if both flags are set.
	/// </summary>
	private IEnumerator CloseDialogFade()
	{
		mFadeState = eFadeState.CLOSE;
		yield return new WaitForSeconds(FADE_TIME);
		
		if(mPushReturn) {
			mResult = eResult.PRESS_RETURN;
		}

		if(mPaymentError) {
			mResult = eResult.ERROR;
		}

		Destroy();
	}
	
	/// <summary>
	/// Destroys both the shared instance and this component's own object, then nulls mObj so that
	/// Instance can create a fresh dialog.
	/// </summary>
	private void Destroy()
	{
		if(mObj != null) {
			Destroy(mObj);
			mObj = null;
		}
		Destroy(this.gameObject);
	}
	
	public void SetTexture(Texture2D[] texList)
	{
		mTextureList	= texList;
	}

	// Use this for initialization
	public virtual void Start() {
	}

	// Update is called once per frame
	public void Update()
	{
		// At 60 fps deltaTime is about 0.0167, so alpha moves by about 0.056 per frame and a fade
		// takes about 18 frames.
		switch (mFadeState) {
		    case eFadeState.IDLE:
		        break;
		    case eFadeState.OPEN:
				mAlpha	+= Time.deltaTime / FADE_TIME;
				if(mAlpha > 1.0f) {
					mAlpha		= 1.0f;
					mFadeState	= eFadeState.IDLE;
				}
				
		        break;
		    case eFadeState.CLOSE:
				mAlpha	-= Time.deltaTime / FADE_TIME;
				if(mAlpha < 0.0f) {
					mAlpha		= 0.0f;
					mFadeState	= eFadeState.IDLE;
				}
		        break;
		}
	}

	public void OnDestroy()
	{
		mGpMessage.Release();
	}	
		
	public virtual  void OnGUI()
	{
		GUI.skin	= null;
		// This alpha applies to everything drawn in this pass; it is set back to 1 at the end so
		// that other GUI is not faded.
		GUI.color	= new Color(GUI.color.r, GUI.color.g, GUI.color.b, mAlpha);
		GUI.depth	= 5;
		// The backdrop is drawn before SetupResolutionForGUI, so it covers the real screen size;
		// everything after it uses the adjusted GUI resolution.
		GUI.DrawTexture(new Rect(0.0f, 0.0f, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), mTextureList[0]);	// 背景暗幕
		
		nsCommon.Common.SetupResolutionForGUI();
		
		Draw();
		
		GUI.color		= new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f);
		GUI.skin		= null;
	}

	private void Draw()
	{
		GUIDrawTexture(mTextureList[1], DIALOG_X, DIALOG_Y);
		
		if(GUIButton(RETURN_X,  RETURN_Y, mTextureList[4], mTextureList[5])) {
			nsCommon.Common.GetComSound().SetWindowOff();
			mPushReturn = true;
			CloseDialog();
		}
		int gpButtonStartY	= 0;
		int gpButtonAddY	= 0;
		int noahButtonAddY	= 0;
		// For example, with no offer button and 4 GP buttons, rows start at y 167 and are 84 px
		// apart.
		if(NoahInterface.IsShowOfferButton())
		{
			if(nsCommon.Common.m_AddGPCount>=7)		//	7以上ならば2行目へ移る
			{
				gpButtonStartY = GP_BUTTON_NOAH_ROW4_START_Y ;
				gpButtonAddY = GP_BUTTON_ROW4_ADD_Y ;
				noahButtonAddY = NOAH_BUTTON_ROW4_ADD_Y ;
			}
			else
			{
				gpButtonStartY = GP_BUTTON_NOAH_UNDER_ROW3_START_Y ;
				gpButtonAddY = GP_BUTTON_NOAH_UNDER_ROW3_ADD_Y ;
				noahButtonAddY = NOAH_BUTTON_UNDER_ROW3_ADD_Y ;
			}
		}	else{
			if(nsCommon.Common.m_AddGPCount>=7)		//	7以上ならば2行目へ移る
			{
				gpButtonStartY = GP_BUTTON_ROW4_START_Y ;
				gpButtonAddY = GP_BUTTON_ROW4_ADD_Y ;
				noahButtonAddY = NOAH_BUTTON_ROW4_ADD_Y ;
			}
			else
			{
				gpButtonStartY = GP_BUTTON_UNDER_ROW3_START_Y ;
				gpButtonAddY = GP_BUTTON_UNDER_ROW3_ADD_Y ;
				noahButtonAddY = NOAH_BUTTON_UNDER_ROW3_ADD_Y ;
			}
		}

		//	GPムジンメッセージ
		if (nsCommon.Common.CheckIos())
		{
			if (nsCommon.Common.m_AddGPIOSGPtoYen[0]>0 && nsCommon.Common.m_AddGPIOSGPtoYen[1]>0)
				mGPtoYenMessage.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_GP_TO_YEN, GP_PRICE_X, GP_PRICE_Y, nsCommon.Common.m_AddGPIOSGPtoYen[0],nsCommon.Common.m_AddGPIOSGPtoYen[1]) ;
		}
		else		// アンドロイドのみ
		{
			if (nsCommon.Common.m_AddGPAndroidGPtoYen[0]>0 && nsCommon.Common.m_AddGPAndroidGPtoYen[1]>0)
				mGPtoYenMessage.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_GP_TO_YEN, GP_PRICE_X, GP_PRICE_Y,nsCommon.Common.m_AddGPAndroidGPtoYen[0],nsCommon.Common.m_AddGPAndroidGPtoYen[1]) ;
		}
		
		//	GPボタン
		for(int i=0;i<nsCommon.Common.m_AddGPCount;++i) {
			// Buttons fill row by row: for i = 3 under that layout, x = 170 + 252·1 = 422 and y =
			// 167 + 84·1 = 251.
			int	x	= GP_BUTTON_X + GP_BUTTON_ADD_X * (i%2) ;
			int	y	= gpButtonStartY + gpButtonAddY * (i/2) ;
			if(GUIButton(x, y, mTextureList[6], mTextureList[7])) {
				OnTouchGpButton(i);
			}
			int gp = 0 ;
			if (nsCommon.Common.CheckIos())
				gp		= nsCommon.Common.m_AddGPIOS[i];
			else
				gp		= nsCommon.Common.m_AddGPAndroid[i];

			GUIDrawNumber(gp, x + GP_NUMBER_ADD_START_X, y + GP_NUMBER_ADD_START_Y);
		}
		
		//　NOAH
		if(NoahInterface.IsShowOfferButton())
		{
			// The offer button goes under the last GP row: with 5 buttons the last row is (5−1)/2
			// = 2, so it sits at start + 2·add + noahButtonAddY.
			int no_row = (nsCommon.Common.m_AddGPCount - 1) / 2 ;
			int no_y = gpButtonStartY + gpButtonAddY * no_row ;

			int noahButtonWidth = 469 ;
			int noahButtonHeight = 60 ;

			if(GUIButton(GP_BUTTON_X, no_y + noahButtonAddY, mTextureList[8], mTextureList[9]))
			{
				OnNoahOfferButton();
			}
			// The label is centred on the button, 469/2 = 234 px right and 60/2 = 30 px down from
			// its top-left corner.
			mNoahMessage.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_GP_NOAH_BUTTON, GP_BUTTON_X + noahButtonWidth/2, no_y + noahButtonAddY + noahButtonHeight/2);	//	NOAHボタンの左上からの位置（ボタンの真ん中中心のX / Y座標）
		}

		// Payment progress is polled on every OnGUI pass, so it moves on without any player input.
		switch (mGpStep) {
		case eGpStep.NONE:
			break;
		case eGpStep.DIALOG_WAIT:
			switch (nsCommon.Common.GetMainController().ChkGpPayment()) {
			case MainController.ePaymentResult.WAIT:
				break;
			case MainController.ePaymentResult.SUCCESS:
				mGpStep	= eGpStep.SERVER_WAIT;
				break;
			case MainController.ePaymentResult.CANCEL:
				mGpStep	= eGpStep.NONE;
				break;
			}
			break;
		case eGpStep.SERVER_WAIT:
			int ret = nsCommon.Common.GetMainController().GetItemPaymentServerCheck();
			switch (ret) {
			case -1:	// 再通信を行いつつ応答が返って来るのを待つ
				break;
			case -2:	// エラー終了
				mGpStep	= eGpStep.NONE;
				mPaymentError	= true;
				CloseDialog();
				break;
			case -3:	// 課金無し
				mGpStep	= eGpStep.NONE;
				CloseDialog();
				break;
			// Any other value counts as success; the dialog stays open so that more GP can be
			// bought.
			default:	// 正常終了
				mGpStep	= eGpStep.NONE;
				break;
			}
			break;
		}

		mGpMessage.DrawGuiMsg();	//	GP
		mGPtoYenMessage.DrawGuiMsg();	//	GPムジンメッセージ

		if(NoahInterface.IsShowOfferButton()) {
			mNoahMessage.DrawGuiMsg();	//	NOAH
		}
	
	
	}
	
	/// <summary>
	/// Taps are ignored while a purchase is in progress, so only one payment runs at a time.
	/// </summary>
	private void OnTouchGpButton(int index)
	{
		if (mGpStep != eGpStep.NONE) {
			return;
		}
		
		nsCommon.Common.GetComSound().SetOk();
		nsCommon.Common.SetGpPayment(index);
		mGpStep = eGpStep.DIALOG_WAIT;
	}
	
	private void OnNoahOfferButton() {
		NoahInterface.ShowOffer();
	}
	
	/// <summary>
	/// Digits are drawn from least to most significant, moving left: 1250 draws 0 at x, 5 at x−18,
	/// 2 at x−36 and 1 at x−54. Zero draws a single 0, and negative numbers draw nothing.
	/// </summary>
	private void GUIDrawNumber(int num, int x, int y)		// x=10の位の右端
	{
		if(num < 0) {
			return;
		}
		
		int	digit = 0;
		int n = num % 10;
		GUIDrawTextureAlignRight(mTextureList[10 + n], x, y);
		num /= 10;
		
		while(num > 0) {
			++digit;
			n = num % 10;
			num /= 10;
			GUIDrawTextureAlignRight(mTextureList[10 + n], x - digit * NUMBER_DIGIT_WIDTH, y);
		}
	}

	private void GUIDrawTextureAlignRight(Texture2D tex, int x, int y)		// 右端を指定
	{
		GUI.DrawTexture(new Rect((float)x - tex.width, (float)y, (float)tex.width, (float)tex.height), tex);
	}

	private void GUIDrawTexture(Texture2D tex, int x, int y)
	{
		GUI.DrawTexture(new Rect((float)x, (float)y, (float)tex.width, (float)tex.height), tex);
	}

	/// <summary>
	/// The button takes its size from the normal texture and has no label; the hover texture only
	/// changes its look.
	/// </summary>
	private bool GUIButton(int x, int y, Texture2D normal, Texture2D hover)
	{
		GUIStyle gs = new GUIStyle();
		
		gs.normal.background	= normal;
		gs.hover.background		= hover;

		if(GUI.Button(new Rect((float)x, (float)y, (float)normal.width, (float)normal.height), string.Empty, gs)) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// GUI.enabled is set back to true afterwards, not to its earlier value.
	/// </summary>
	private bool GUIButton(int x, int y, Texture2D normal, Texture2D hover, bool enable)
	{
		GUI.enabled = enable;
		bool result		= GUIButton(x, y, normal, hover);
		GUI.enabled = true;
		
		return result;
	}
}
