/*
 * Shows an error dialog for the code held in the static m_ErrorCode. That code must be set through
 * SetLogoutType before the scene starts, because only Start reads it to choose a message. Start
 * also decides whether the app quits and whether an OK button appears. OnGUI draws the box, button
 * and messages around a fixed layout center. Pressing OK either quits at once or lets Update fade
 * out, clear the server flags and change scene.
 */
using UnityEngine;

using nsCommon;
using nsMsgEnum;

public class LogoutScene : MonoBehaviour 
{
	public Texture2D TexBg;
	public GUISkin m_GuiSkin;

	protected GuiMessage[] m_Msg;
	private int[] m_PosCenter = null;

	private static int m_ErrorCode = 0;
	private bool m_EndReq;
	private bool m_ShutdownReq;
	private bool m_OkButtonFlg;

	void Awake()
	{
		m_Msg = new GuiMessage[2];
		for(int i = 0; i < 2; ++i)
		{
			m_Msg[i] = new GuiMessage();
		}

		if (m_PosCenter == null)
		{
			m_PosCenter = new int[2];
		}

		m_PosCenter[0] = 400;
		m_PosCenter[1] = 240;

		nsCommon.ComDisp2dTuto.ComDisp2dTutoSetTutoEnd();

		m_EndReq = false;
		m_ShutdownReq = false;
		m_OkButtonFlg = true;
	}

	// Use this for initialization
	void Start () 
	{
		float local_x, local_y;

		int num = 0;
		bool same = true;

		// Indexed by num, and the trailing comments give each position. Any code not matched below
		// keeps num at 0.
		MsgEnumData.eMsgNum[] msg_table = new MsgEnumData.eMsgNum[]{	
			// Shutdown==false
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR1,							//0
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR2,							//1
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR3,							//2
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR4,							//3
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_STOP_ACCOUNT,				//4
			// Shutdown==true
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_TICKET_WEBPLAYER,				//5
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_TICKET_PHONE,				//6
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_VERSION_WEBPLAYER,			//7
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_VERSION_PHONE,			//8
			// other case
			MsgEnumData.eMsgNum.MSG_SYS_PAYMENT_ITEM_CHECK_TITLE3,						//ポイントチャージリターン機能		// 9
			MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_INPUT_FONT,				//10
			MsgEnumData.eMsgNum.MSG_SYS_WARNING_RE_INSTALL_5,				//11
			MsgEnumData.eMsgNum.MSG_SYS_WARNING_RE_INSTALL_6,				//12
			MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG4,				//13
			MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2,				//14
			MsgEnumData.eMsgNum.MSG_DIVISION_NOT_INVITE_REPLY,				//15
			MsgEnumData.eMsgNum.MSG_ARENA_DIALOG_NO_OPEN,					//16
			MsgEnumData.eMsgNum.MSG_SYS_ERROR_DECK_CHECK,				//17
		};

		// Offsets from m_PosCenter for the message (0, -24) and the code line (216, 72). With the
		// center at (400, 240) they land at (400, 216) and (616, 312).
		float[,] m_Posy   = new float[,] {	{  0.0f,	-24.0f},	// MSG0
											{216.0f,	 72.0f},	// MSG1
											};

		// Codes 13, 1 and 44 quit instead of returning. On a web player (13) or a non-phone
		// platform (1, 44), the alternate message is shown without an OK button.
		if(LogoutScene.m_ErrorCode == 13) {
			num = 6;
			LogoutScene.m_ErrorCode = 0;
			m_ShutdownReq = true;
			if (Common.CheckWebPlayer() == true) {
				num = 5;
				m_OkButtonFlg = false;
			}
		} else if(LogoutScene.m_ErrorCode == 1) {
			num = 8;
			LogoutScene.m_ErrorCode = 0;
			m_ShutdownReq = true;
			if (Common.CheckPhone() == false) {
				num = 7;
				m_OkButtonFlg = false;
			}
		} else if (LogoutScene.m_ErrorCode == 44) {
			num = 12;
			LogoutScene.m_ErrorCode = 0;
			m_ShutdownReq = true;
			if (Common.CheckPhone() == false) {
				num = 11;
				m_OkButtonFlg = false;
			}
		} else if(LogoutScene.m_ErrorCode == 31) {
			num = 4;
			LogoutScene.m_ErrorCode = 0;
		} else if(LogoutScene.m_ErrorCode == -2) {
			num = 3;
			LogoutScene.m_ErrorCode = 0;
		} else if(LogoutScene.m_ErrorCode == 2) {
			num = 1;
			LogoutScene.m_ErrorCode = 0;
		} else if(LogoutScene.m_ErrorCode == 19) {
			num = 2;
			LogoutScene.m_ErrorCode = 0;
		} else if(LogoutScene.m_ErrorCode == 10000) {
			num = 9;
			LogoutScene.m_ErrorCode = 0;
		} else if(LogoutScene.m_ErrorCode == 405) {
			num = 10;
			LogoutScene.m_ErrorCode = 0;
		} else if(LogoutScene.m_ErrorCode == 320) {
			// These codes keep m_ErrorCode and clear same. OnGUI then draws an empty second
			// message, and Update can still read the code when it picks the next scene.
			num = 13;
			same = false;
		} else if(LogoutScene.m_ErrorCode == 317
			|| LogoutScene.m_ErrorCode == 318
			|| LogoutScene.m_ErrorCode == 319
			|| LogoutScene.m_ErrorCode == 330
			|| LogoutScene.m_ErrorCode == 331
			|| LogoutScene.m_ErrorCode == 332
			|| LogoutScene.m_ErrorCode == 333
			|| LogoutScene.m_ErrorCode == 334) {//城地形_建設エラー
			num = 14;
			same = false;
		} else if(LogoutScene.m_ErrorCode == 168) {
			num = 15;
			same = false;
		} else if(LogoutScene.m_ErrorCode == 416) {//闘技場_buy出来ない
			num = 16;
			same = false;
		} else if(LogoutScene.m_ErrorCode == 239) {
			num = 17;
			same = false;
		}

		// message
		local_x = m_PosCenter[0] + m_Posy[0, 0];
		local_y = m_PosCenter[1] + m_Posy[0, 1];
		m_Msg[0].SetMessage(msg_table[num],
								(int)local_x, (int)local_y);
		// Codes reset to 0 above still pass 0 to the code line, which OnGUI then skips. Only an
		// unmatched non-zero code, shown with message 0, displays its number.
		if(same == true){
			local_x = m_PosCenter[0] + m_Posy[1, 0];
			local_y = m_PosCenter[1] + m_Posy[1, 1];
			m_Msg[1].SetMessage(MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_CODE,
									(int)local_x, (int)local_y, LogoutScene.m_ErrorCode);
		}else{
			m_Msg[1].SetMessage(string.Empty, (int)local_x, (int)local_y);
		}

		GUIFader.StartFadeIn();

		nsStronghold.ComStronghold.ReturnFromBattleFlag = false;			// 城戻り情報を破棄
		Common.SetGMenuUse(false);
	}
	
	// Update is called once per frame
	void Update()
	{
		// The fade is requested every frame after OK until GUIFader reports that it has ended.
		if( m_EndReq ){
			GUIFader.StartFadeOut();
			
			if( GUIFader.IsEndFadeOut() ){
				if(m_ShutdownReq == true) {
					Application.Quit();
				}else{
					Common.SetServerMainteFlg( false );
					Common.SetServerTimeoutFlg( false );
					Common.SetServerAccessErrorFlg( false );

					// Only codes left unreset by Start are non-zero here. Codes 317 to 320 return
					// to Stronghold, and every other case goes to TitleWorldSelect.
					if( m_ErrorCode == 317
					|| m_ErrorCode == 318
					|| m_ErrorCode == 319
					|| m_ErrorCode == 320)
					{
						//	城画面に戻る
						Common.ChangeScene("Stronghold");
					}else{
						//	タイトルセレクト画面へ
						Common.ChangeScene("TitleWorldSelect");
					}

				}
			}
		}
	}


	void OnGUI()
	{
		float local_x, local_y, base_x, base_y;
		float[] local_pos_plus = new float[2] {	-54.0f,	34.0f};		// OKボタン
		
		GUI.skin = m_GuiSkin;
		
		GUI.depth = 4;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TexBg);
		
		Common.SetupResolutionForGUI();

		GUI.skin.box.normal.background = m_GuiSkin.customStyles[(int)eResourcesCommon.MESSAGEBOX_BG].normal.background;			// Box更新状態
		// A 452x200 box whose top-left corner is at (176, 142) when the center is (400, 240).
		local_x = m_PosCenter[0] - 224.0f;
		local_y = m_PosCenter[1] - 98.0f;
		base_x = 452.0f;
		base_y = 200.0f;
		GUI.Box(new Rect((int)local_x,(int)local_y,(int)base_x,(int)base_y), string.Empty);
		GUI.skin.box.normal.background = null;

		if(m_OkButtonFlg == true)
		{

			// ボタン
			local_y = m_PosCenter[1] + 31.0f;

			GUI.skin.button.normal.background = m_GuiSkin.customStyles[(int)eResourcesCommon.COMMON_MESSAGE_BTN_OK_N].normal.background;	// 非押下
			GUI.skin.button.hover.background  = m_GuiSkin.customStyles[(int)eResourcesCommon.COMMON_MESSAGE_BTN_OK_N].hover.background;	// 押下状態
			GUI.skin.button.active.background = m_GuiSkin.customStyles[(int)eResourcesCommon.COMMON_MESSAGE_BTN_OK_N].active.background;	// 押下中

			local_x = m_PosCenter[0] + local_pos_plus[0];		// centerX
			local_y = m_PosCenter[1] + local_pos_plus[1];		// centerY
			base_x = 108.0f;
			base_y = 60.0f;
			if( GUI.Button(new Rect((int)(local_x), (int)(local_y), (int)(base_x), (int)(base_y)), string.Empty) ){

				// With a shutdown request the press quits at once. Otherwise it plays the OK sound
				// and leaves the fade and scene change to Update.
				if(m_ShutdownReq == true) {
					Application.Quit();
				}else{
					//------------------
					Common.GetComSound().SetOk();
					m_EndReq = true;
				}

			}
			GUI.skin = null;
		}

		// メッセージ描画
		m_Msg[0].DrawGuiMsg();

		if(LogoutScene.m_ErrorCode != 0) {
			m_Msg[1].DrawGuiMsg();
		}
		GUI.skin = null;
	}

	// エラーコードをセットするだけ
	public static void SetLogoutType( int type, int error_code )
	{
		LogoutScene.m_ErrorCode = error_code;
	}
}
