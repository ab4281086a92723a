/*
 * Draws a fading IMGUI division-management menu whose buttons depend on the player's post, and
 * routes presses into network requests and sequence changes. UpdateMain runs from the GUI pass and
 * does the work in order: it picks a button list by post, advances the fade, handles the open
 * dialog's OK or Cancel, draws the backgrounds and then the buttons. Each button is drawn by a
 * function looked up in m_ButtonFuncList by its eMenuButtonType value. A press records
 * m_SelectButtonType, disables the menu and sends a request. OnNetRecvComp later reads
 * m_SelectButtonType to choose the next sequence when the reply arrives.
 */
using UnityEngine;

public class DivisionManagementMenu
{
	/// <summary>
	/// Fade length in seconds: the alpha changes by Time.deltaTime / 0.25 per update, so a full
	/// fade takes about a quarter second.
	/// </summary>
	private const float FADE_TIME = 0.25f;

	private Rect m_BgRect;
	private Vector2 m_ButtonSize;
	/// <summary>
	/// Indexed by (int)eMenuButtonType, so the entries must stay in the enum's order from NONE to
	/// REMAIN_RETIRE; a new enum value needs an entry at the matching position.
	/// </summary>
	private GuiMenuButtonFunc[] m_ButtonFuncList;
	/// <summary>
	/// Set on press and read in OnNetRecvComp, because the GET_MEMBER_LIST reply serves both
	/// dismiss and nominate.
	/// </summary>
	private eMenuButtonType m_SelectButtonType;
	private eFadeState m_State;
	/// <summary>
	/// Copied into GUI.enabled each frame; a press sets it false to block further input until a
	/// dialog Cancel or Open sets it true again.
	/// </summary>
	private bool m_Enable;
	private float m_FadeTime;
	private float m_Alpha;

	/// <summary>
	/// Button order sets the layout: two buttons per row, filled left to right.
	/// </summary>
	private eMenuButtonType[] m_LeaderButtonList = new eMenuButtonType[]
	{
		eMenuButtonType.ALLOW_JOINT,
		eMenuButtonType.NOMINATE,
		eMenuButtonType.DISMISS
	};

	private eMenuButtonType[] m_SubLeaderButtonList = new eMenuButtonType[]
	{
		eMenuButtonType.ALLOW_JOINT,
		eMenuButtonType.DISMISS,
		eMenuButtonType.REMAIN_RETIRE
	};

	private eMenuButtonType[] m_NormalButtonList = new eMenuButtonType[]
	{
		eMenuButtonType.REMAIN_RETIRE
	};

	delegate void GuiMenuButtonFunc(int hPosX,int hPosY);

	public enum eFadeState
	{
		NONE,
		OPEN,
		CLOSE,
		OPEN_WAIT,
		CLOSE_WAIT,
	}

	enum eMenuButtonType
	{
		NONE,

		ALLOW_JOINT,
		OFFER_RESOUECE,
		RENTAL_UNIT,
		DIVISION_MISSISON,
		CHECK_DIVISION_CONSTRACTOR,
		NOMINATE,
		DISMISS,
		REMAIN_RETIRE,

		NUM
	}


	public DivisionManagementMenu()
	{
		m_BgRect.x = 81.0f;
		m_BgRect.y = 31.0f;
		m_BgRect.width = 632.0f;
		m_BgRect.height = 395.0f;
		
		m_ButtonSize.x = 250.0f;
		m_ButtonSize.y = 68.0f;

		// Starts hidden, so UpdateMain returns early until Open or OpenQuick is called.
		m_State = eFadeState.CLOSE_WAIT;
		m_FadeTime = FADE_TIME;
		m_Alpha = 0.0f;
		m_Enable = true;
		m_SelectButtonType = eMenuButtonType.NONE;

		//メニュー表示に関する関数
		m_ButtonFuncList = new GuiMenuButtonFunc[]{
			DummyFunc,
			MenuJoinPermitFunc,
			MenuOfferResourceFunc,
			MenuRentalUnitFunc,
			MenuDivisionMissionFunc,
			MenuCheckDivisionConstractorFunc,
			MenuNominateFunc,
			MenuDismissFunc,
			MenuRemainRetireFunc
		};
	}

	public void OnDestroy()
	{
		m_ButtonFuncList = null;
	}
	/// <summary>
	/// クイックオープン
	/// </summary>
	public void OpenQuick()
	{
		// With a fade time of 0, UpdateFade adds 1 per call: the first call gives exactly 1.0,
		// which is not above 1, so OPEN_WAIT is reached on the second call. Unlike Open, this
		// leaves m_Enable unchanged and keeps the fade time at 0 until Open or Close resets it.
		m_FadeTime = 0;
		m_State = eFadeState.OPEN;
		m_Alpha = 0.0f;
	}

	/// <summary>
	/// オープン
	/// </summary>
	public void Open()
	{
		m_Enable = true;
		m_FadeTime = FADE_TIME;
		m_State = eFadeState.OPEN;
		m_Alpha = 0.0f;
	}

	/// <summary>
	/// クローズ
	/// </summary>
	public void Close()
	{
		m_FadeTime = FADE_TIME;
		m_State = eFadeState.CLOSE;
		// The close always starts from full alpha, even if an open fade was still running.
		m_Alpha = 1.0f;
	}


	/// <summary>
	/// 有効状態の設定
	/// </summary>
	public bool Enable
	{
		set
		{
			m_Enable = value;
		}
	}
	/// <summary>
	/// フェード更新
	/// </summary>
	void UpdateFade()
	{
		if( m_State == eFadeState.OPEN ){
			if( m_FadeTime != 0 )
			{
				// Example: at deltaTime 0.05 the alpha rises by 0.2 per frame, and it is clamped
				// to 1 on the first frame where it goes past 1.
				m_Alpha += Time.deltaTime / m_FadeTime;
			}
			else
			{
				m_Alpha++;
			}

			if( m_Alpha > 1.0f )
			{
				m_Alpha = 1.0f;
				m_State = eFadeState.OPEN_WAIT;
			}
		}else if( m_State == eFadeState.CLOSE ){
			if( m_FadeTime != 0 )
			{
				m_Alpha -= Time.deltaTime / m_FadeTime;
			}
			else
			{
				m_Alpha--;
			}
			if( m_Alpha < 0.0f )
			{
				m_Alpha = 0.0f;
				m_State = eFadeState.CLOSE_WAIT;
			}
		}
	}

	/// <summary>
	/// 閉じたかどうか
	/// </summary>
	/// <returns></returns>
	public bool IsCloseEnd()
	{
		// Also true before the first Open, since the constructor already sets alpha 0 and
		// CLOSE_WAIT.
		if( m_Alpha <= 0.0f && m_State == eFadeState.CLOSE_WAIT )
		{
			return true;
		}
		return false;
	}

	public void OnNetRecvComp( nsDivision.eDivisonNetParamType hType)
	{
		if( hType == nsDivision.eDivisonNetParamType.GET_APPLY_JOIN_LIST )
		{
			ComDivision.SetNextSequence( ComDivision.eDivSeq.JOIN_PERMIT , ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
		}
		else if( hType == nsDivision.eDivisonNetParamType.RETIRE_DIVISION )
		{
			nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.RETIRE_DIV_COMP , ComDivision.NetGetUserDivision.divisionName);
		}
		else if( hType == nsDivision.eDivisonNetParamType.GET_MEMBER_LIST )
		{
			// The reply moves to a new sequence only if the player holds a post that allows it;
			// otherwise a dialog explains why.
			if( ComDivision.IsBelongToPostSearchMemberList() )
			{
				if( m_SelectButtonType == eMenuButtonType.DISMISS )
				{//部隊の解散
					ComDivision.SetNextSequence( ComDivision.eDivSeq.MEMBER_LIST_FOR_DISMISS , ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
				}
				else if( m_SelectButtonType == eMenuButtonType.NOMINATE )
				{//指名
					ComDivision.SetNextSequence( ComDivision.eDivSeq.NOMINATE , ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
				}
			}
			else
			{
				nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST );
				return;
			}
		}
	}

	/// <summary>
	/// ダイアログの更新
	/// </summary>
	private void UpdateDialog()
	{
		// The dialog type is read before the buttons are checked, so one OK handler can serve
		// several dialogs.
		ComInfoDialog.eType hEventType = nsCommon.Common.InfoDialog.OpenDialogType;
		if (nsCommon.Common.InfoDialog.IsPressedOKButton())
		{
			if( hEventType == ComInfoDialog.eType.RETIRE_DIV_INFO )
			{
				// Confirming the retire dialog sends the retire request; its RETIRE_DIVISION reply
				// opens RETIRE_DIV_COMP, and OK on that dialog moves to the stronghold.
				ComDivision.NetMain.SendReqRetireDivision();
				ComDivision.NetMain.SendReqGetUserDivision();
			}else if( hEventType == ComInfoDialog.eType.RETIRE_DIV_COMP ||
					  hEventType == ComInfoDialog.eType.DISMISSED_DIVISION )
			{//除隊完了 or 拠点へ
				ComDivision.SetNextSequence( ComDivision.eDivSeq.TO_STRONGHOLD , ComDivision.eChangeSeqFadeType.USE_FADE_OUT);
			}
		}
		else if (nsCommon.Common.InfoDialog.IsPressedCancelButton())
		{
			// Cancel on any dialog re-enables the buttons that a press disabled.
			m_Enable = true;
		}
	}

	/// <summary>
	/// ダミーボタン
	/// </summary>
	/// <param name="hPosX"></param>
	/// <param name="hPos"></param>
	void DummyFunc(int hPosX, int hPos)
	{
		//NOP
	}

	/// <summary>
	/// 参加許可
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuJoinPermitFunc(int hPosX, int hPosY)
	{
		GUIStyle hGuiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_GND );
		if (GuiUtil.Button(new Rect(hPosX, hPosY, m_ButtonSize.x, m_ButtonSize.y),
						   new GUIContent(), hGuiStyle))
		{
			nsCommon.Common.DebugLog("To JoinPermit MyDivisionId:" + ComDivision.GetMyDivisionId());

			// The GET_APPLY_JOIN_LIST reply leads to the JOIN_PERMIT sequence in OnNetRecvComp.
			m_SelectButtonType = eMenuButtonType.ALLOW_JOINT;
			m_Enable = false;

			//入隊申請一覧取得リクエスト
			ComDivision.NetMain.SendReqApplyJoinList();
		}
	}

	/// <summary>
	/// 物資提供
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuOfferResourceFunc(int hPosX, int hPosY)
	{

	}

	/// <summary>
	/// レンタル保管所
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuRentalUnitFunc(int hPosX, int hPosY)
	{

	}

	/// <summary>
	/// 部隊指令
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuDivisionMissionFunc(int hPosX, int hPosY)
	{

	}

	/// <summary>
	/// 自分の建造物確認
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuCheckDivisionConstractorFunc(int hPosX, int hPosY)
	{

	}

	/// <summary>
	/// 指名
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuNominateFunc(int hPosX, int hPosY)
	{
		GUIStyle hGuiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_GNI );

		if( ComDivision.isGUIButton( new Rect(hPosX, hPosY, m_ButtonSize.x,m_ButtonSize.y),
										new GUIContent(), hGuiStyle))
		{
			// The sequence changes only when the member-list reply arrives, not when the division
			// request completes.
			m_SelectButtonType = eMenuButtonType.NOMINATE;
			m_Enable = false;

			//部隊情報＋情報申請取得
			ComDivision.NetMain.SendReqGetUserDivisionAndApplyJoin();
			//メンバーリスト(役職優先)
			ComDivision.NetMain.SendReqMemberListSortHonor();
		}
	}


	/// <summary>
	/// 除隊者リスト(リーダー・サブリーダーだけ)
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuDismissFunc(int hPosX, int hPosY)
	{
		GUIStyle hGuiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_GTU );
		
		if( ComDivision.isGUIButton( new Rect(hPosX, hPosY, m_ButtonSize.x,m_ButtonSize.y),
			new GUIContent(), hGuiStyle))
		{
			m_SelectButtonType = eMenuButtonType.DISMISS;
			m_Enable = false;
			//部隊メンバーリスト取得
			ComDivision.NetMain.SendReqMemberListSortHonor();
		}
	}

	/// <summary>
	/// 除隊を取り下げる
	/// </summary>
	/// <param name="hPosY"></param>
	void MenuRemainRetireFunc(int hPosX, int hPosY)
	{
		GUIStyle hGuiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_GTA );

		//除隊を取り下げる、のとき
		GuiUtil.PlayButtonPushSeFlag = false;
		
		
		if( ComDivision.isGUIButton( new Rect(hPosX, hPosY, m_ButtonSize.x,m_ButtonSize.y),
			                         new GUIContent(), hGuiStyle))
		{
			m_SelectButtonType = eMenuButtonType.REMAIN_RETIRE;
			m_Enable = false;
			
			//脱退確認表示----
			nsCommon.Common.InfoDialog.OpenDialog( ComInfoDialog.eType.RETIRE_DIV_INFO, ComDivision.NetGetUserDivision.divisionName );
		}
		
		//ボタンの鳴音を戻す
		GuiUtil.PlayButtonPushSeFlag = true;
	}

	/// <summary>
	/// メニュー更新
	/// </summary>
	public void UpdateMain()
	{
		int hButtonPosX = 0;
		int hButtonPosY = 0;

		int hBaseDrawPosY = 84;
		int hBaseDrawPosX = 119;

		// Always 0 here; the loop sets the real position for each button.
		int hDrawPosY = 0 / 2 * 85;
		int hDrawPosX = hButtonPosX * 305;

		eMenuButtonType[] hButtonListType ;

		if( ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER )
		{
			hButtonListType = m_LeaderButtonList;
		}
		else if( ComDivision.GetMyDivisionPost() == ComDivision.ePostType.SUB_LEADER )
		{
			hButtonListType = m_SubLeaderButtonList;
		}
		else
		{
			hButtonListType = m_NormalButtonList;
		}

		//隠し中
		UpdateFade();
		// Dialogs and drawing are skipped while fully hidden, but the fade has already been
		// updated, so a pending Open still starts.
		if( m_Alpha <= 0.0f && m_State == eFadeState.CLOSE_WAIT )
		{
			return;
		}

		UpdateDialog();

		//isGUIButtonのテクスチャからGUIの有効＆色設定反映
		{
			GUIStyle hGuiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.COM_BG );

			//透
			GUI.enabled = m_Enable;
			// A disabled menu doubles the color alpha, e.g. m_Alpha 0.5 gives 1.0 instead of 0.5.
			int hButtonAlphaRate = (GUI.enabled) ? 1 : 2;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, m_Alpha * hButtonAlphaRate );
			
			// A screen width of 480 draws the full-screen background at twice the screen size.
			if( nsCommon.Common.ScreenWidth == 480 )
			{//notスマフォ
				GUI.Box( new Rect(0.0f,0.0f,nsCommon.Common.ScreenWidth*2, nsCommon.Common.ScreenHeight*2), new GUIContent() ,hGuiStyle);
			}
			else
			{//スマフォ
				GUI.Box( new Rect(0.0f,0.0f,nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), new GUIContent() ,hGuiStyle);
			}
			
			//メンバー管理ボタン背景
			hGuiStyle = ComDivisionTexture.GetGuiStyle( ComDivisionTexture.eTexType.DIV_MGR_BG );
			GUI.Box( m_BgRect, new GUIContent(), hGuiStyle );
		}

		//自分の部隊か
		if( ComDivision.IsMyProfile() )
		{
			for (int hButtonNum = 0; hButtonNum < hButtonListType.Length; hButtonNum++)
			{
				// hButtonPosX alternates between 0 and 1 and hButtonNum / 2 gives the row: button
				// 0 at (119,84), 1 at (424,84), 2 at (119,169).
				hDrawPosX = hBaseDrawPosX + hButtonPosX * 305;
				hDrawPosY = hBaseDrawPosY + (hButtonNum / 2) * 85;

				// The enum value is the index into m_ButtonFuncList, so each button calls its own
				// draw-and-press function.
				m_ButtonFuncList[(int)hButtonListType[hButtonNum]](hDrawPosX,hDrawPosY);

				hButtonPosX++;
				if (hButtonPosX % 2 == 0)
				{
					hButtonPosX = 0;
					hButtonPosY++;
				}
			}	
		}

		// Resets the global GUI.enabled so that GUI code drawn afterwards is not left disabled.
		GUI.enabled = true;
	}

	/// <summary>
	/// フェードステート
	/// </summary>
	public eFadeState FadeState
	{
		get
		{
			// Lets callers tell a running fade (OPEN, CLOSE) from a finished one (OPEN_WAIT,
			// CLOSE_WAIT).
			return m_State;
		}
	}
}
