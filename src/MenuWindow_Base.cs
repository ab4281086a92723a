/*
 * Base MonoBehaviour for menu windows: it holds references to the menu main, network and 2D
 * display managers, supplied through SetMenuControlRefer once the window exists, lets a window
 * destroy its own GameObject, and turns a numeric request result into a message id to show.
 */
using UnityEngine;
using nsMenu;

/// <summary>
/// メニューウィンドウ基底クラス
/// </summary>
public class MenuWindow_Base : MonoBehaviour
{
	public GUISkin	guiSkin;

	/// <summary>
	/// These stay null until SetMenuControlRefer runs, so any code that uses them has to run after
	/// that call.
	/// </summary>
	protected MenuMain			refMenuMain;
	protected MenuNetMain		refMenuNetMain;
	protected MenuDisp2dMain	refDispMain;

	protected MenuData.eScene	prevScene;
	
	public void CloseWindow()
	{
		// Unity destroys the object at the end of the current frame, not at the moment of the
		// call.
		Object.Destroy(gameObject);
	}

	/// <summary>
	/// 各マネージャー値のセット
	/// menu_main.MenuControl()から呼び出し
	/// </summary>
	public void SetMenuControlRefer(MenuMain menuMain, MenuNetMain menuNetMain, MenuDisp2dMain dispMain)
	{
		refMenuMain		= menuMain;
		refMenuNetMain	= menuNetMain;
		refDispMain		= dispMain;
	}

	protected nsMsgEnum.MsgEnumData.eMsgNum GetErrorMsg(int result)
	{
		nsMsgEnum.MsgEnumData.eMsgNum msg;

		// Several codes share one message: 20 and 190 both give the no-address failure, and 157
		// and 168 both give the not-invite-reply message. Any code not listed here, including 0,
		// falls through to the generic send failure.
		if ((result == 20) ||
			(result == 190))
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_ADDRESS;
		}
		else if (result == 163)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_REGIST_BLACKLIST;
		}
		else if (result == 154)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_ALREADY_PERMITTED;
		}
		else if (result == 157)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_NOT_INVITE_REPLY;
		}
		else if (result == 164)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_ALREADY_INVALID_JOIN;
		}
		else if (result == 165)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_SUBSCRIBED;
		}
		else if (result == 168)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_NOT_INVITE_REPLY;
		}
		else if (result == 169)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_INVITE_EXPIRATION;
		}
		else if (result == 170)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_REMNANT_DIVISION;
		}
		else if (result == 171)
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_MEMBER_ALREADY_RETIRED;
		}
		else
		{
			msg = nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE;
		}
		return msg;
	}
}
