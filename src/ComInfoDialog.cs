/*
 * Shows informational and error dialogs through one shared common menu dialog. OpenDialog looks up
 * a builder method in a delegate table by the eType value, picks an opening sound, resets the
 * dialog, and then lets the builder set its window size, buttons and message, plus an input field
 * or check box where needed. Update has to be called repeatedly: when the shared result reads
 * CLOSE, it moves the open type into the previous-type slot and opens any queued next type. Every
 * button query reads the same static result on MenuDialog_Base. Two builders can raise an exit
 * request, and Update then quits the application once OK is pressed.
 */
using UnityEngine;

public class ComInfoDialog
{
	/// <summary>
	/// Type that was open when Update last saw CLOSE. Update writes it, and outside code can also
	/// set it through PrevOpenDialogType.
	/// </summary>
	private ComInfoDialog.eType m_PrevOpenDialogType;
	/// <summary>
	/// Set by OpenDialog just before its builder runs and put back to NONE by Update on CLOSE, so
	/// it reads NONE whenever this class treats no dialog as open.
	/// </summary>
	private ComInfoDialog.eType m_OpenDialogType;
	/// <summary>
	/// One-slot queue: Update opens this type on the next CLOSE and then clears it. Assigning it
	/// again before then replaces the earlier request.
	/// </summary>
	private ComInfoDialog.eType m_NextOpenDialogType;
	/// <summary>
	/// Raised only by the phone branches of the two version-check builders and cleared only by
	/// Initialize. While it is true, any Update call that finds the shared result at PRESS_OK quits
	/// the application.
	/// </summary>
	private bool m_AppExitReq;
	/// <summary>
	/// Builder table indexed by the integer value of eType, so entry order must match enum order
	/// exactly; for example CHECK_VERSION_OLD is 43, and entry 43 is OpenVersionOldDialog.
	/// </summary>
	private ComInfoDialog.DialogFunc[] m_FuncList;
	public ComInfoDialog.eType PrevOpenDialogType
	{
		get
		{
			return this.m_PrevOpenDialogType;
		}
		set
		{
			this.m_PrevOpenDialogType = value;
		}
	}
	public ComInfoDialog.eType OpenDialogType
	{
		get
		{
			return this.m_OpenDialogType;
		}
	}
	/// <summary>
	/// Assigning a type here queues that dialog to open after the current one closes; see Update.
	/// </summary>
	public ComInfoDialog.eType NextOpenDialogType
	{
		get
		{
			return this.m_NextOpenDialogType;
		}
		set
		{
			this.m_NextOpenDialogType = value;
		}
	}
	/// <summary>
	/// Builds the table at construction so OpenDialog works on a new instance without a separate
	/// Initialize call.
	/// </summary>
	public ComInfoDialog()
	{
		this.m_FuncList = null;
		this.Initialize();
	}
	/// <summary>
	/// Resets all three type slots to NONE, clears any pending exit request and rebuilds the
	/// delegate table bound to this instance. Calling it mid-session drops a queued next dialog.
	/// </summary>
	public void Initialize()
	{
		if (this.m_FuncList != null)
		{
			this.m_FuncList = null;
		}
		this.m_PrevOpenDialogType = ComInfoDialog.eType.NONE;
		this.m_OpenDialogType = ComInfoDialog.eType.NONE;
		this.m_NextOpenDialogType = ComInfoDialog.eType.NONE;
		this.m_AppExitReq = false;
		// Forty-nine entries, covering NONE through BOXGACHA_RANKUP. NUM has no entry, so
		// OpenDialog with NUM would index one past the end and throw IndexOutOfRangeException.
		this.m_FuncList = new ComInfoDialog.DialogFunc[]
		{
			new ComInfoDialog.DialogFunc(this.DummyFunc),
			new ComInfoDialog.DialogFunc(this.OpenTitleLoginInvalidTicketIdDialog),
			new ComInfoDialog.DialogFunc(this.OpenTitleLoginAccountFreezeDialog),
			new ComInfoDialog.DialogFunc(this.OpenLoginRegisterFullDialog),
			new ComInfoDialog.DialogFunc(this.OpenCantRegisterWarEndDialog),
			new ComInfoDialog.DialogFunc(this.OpenMigrationCheckDialog),
			new ComInfoDialog.DialogFunc(this.OpenMigrationCheckDialog2),
			new ComInfoDialog.DialogFunc(this.OpenNgWordDialog),
			new ComInfoDialog.DialogFunc(this.OpenNgWordNameDialog),
			new ComInfoDialog.DialogFunc(this.OpenNotSupportStringDialog),
			new ComInfoDialog.DialogFunc(this.OpenCantInputSpaceDialog),
			new ComInfoDialog.DialogFunc(this.OpenWorldSelTooLongStayDialog),
			new ComInfoDialog.DialogFunc(this.OpenCheckUserNameDialog),
			new ComInfoDialog.DialogFunc(this.OpenSearchDivisionDialog),
			new ComInfoDialog.DialogFunc(this.OpenDuplicateDivisionNameDialog),
			new ComInfoDialog.DialogFunc(this.OpenNotDivConstructedDialog),
			new ComInfoDialog.DialogFunc(this.OpenDivNameTooLongDialog),
			new ComInfoDialog.DialogFunc(this.OpenRetireDivisionInfoDialog),
			new ComInfoDialog.DialogFunc(this.OpenRetireDivisionCompDialog),
			new ComInfoDialog.DialogFunc(this.OpenCantRetireBecauseHavPostDialog),
			new ComInfoDialog.DialogFunc(this.OpenAlreadyJoinPermittedDialog),
			new ComInfoDialog.DialogFunc(this.OpenAlreadyInvalidJoinDialog),
			new ComInfoDialog.DialogFunc(this.OpenDuplicateThreadTitleDialog),
			new ComInfoDialog.DialogFunc(this.OpenDeleteThreadInfoDialog),
			new ComInfoDialog.DialogFunc(this.OpenDeleteThreadCommentInfoDialog),
			new ComInfoDialog.DialogFunc(this.OpenThreadCommentUnWriteDialog),
			new ComInfoDialog.DialogFunc(this.OpenThreadAlreadyFullDialog),
			new ComInfoDialog.DialogFunc(this.OpenCommentNotExistDialog),
			new ComInfoDialog.DialogFunc(this.OpenThreadNotExistDialog),
			new ComInfoDialog.DialogFunc(this.OpenCommentAlreadyFullDialog),
			new ComInfoDialog.DialogFunc(this.OpenAlreadyInvitedDivision),
			new ComInfoDialog.DialogFunc(this.OpenWorldMapSurveyCompDialog),
			new ComInfoDialog.DialogFunc(this.OpenWorldMapSurveyDateLimitOverDialog),
			new ComInfoDialog.DialogFunc(this.OpenWorldMapInvalidSurveyWarEndDialog),
			new ComInfoDialog.DialogFunc(this.OpenDivisionNameInputInfoDialog),
			new ComInfoDialog.DialogFunc(this.OpenPlayerNameInputInfoDialog),
			new ComInfoDialog.DialogFunc(this.OpenSearchingDialog),
			new ComInfoDialog.DialogFunc(this.OpenDivisionRankingSearchNotFoundDialog),
			new ComInfoDialog.DialogFunc(this.OpenDivisionDismissedDialog),
			new ComInfoDialog.DialogFunc(this.OpenCheerMemberAlreadyRetireDialog),
			new ComInfoDialog.DialogFunc(this.OpenCantEditManagementMenuBecauseNotHavePostDialog),
			new ComInfoDialog.DialogFunc(this.OpenCantEditThreadBecauseNotHavePostDialog),
			new ComInfoDialog.DialogFunc(this.OpenNominateErrorDialog),
			new ComInfoDialog.DialogFunc(this.OpenVersionOldDialog),
			new ComInfoDialog.DialogFunc(this.OpenMainteDialog),
			new ComInfoDialog.DialogFunc(this.OpenAssetsVersionOldDialog),
			new ComInfoDialog.DialogFunc(this.OpenArenaNoDeckNoBattle),
			new ComInfoDialog.DialogFunc(this.OpenArenaJoinNumMax),
			new ComInfoDialog.DialogFunc(this.OpenBoxgachaRankup)
		};
	}
	/// <summary>
	/// Builder for NONE: it leaves the dialog as Initialize left it.
	/// </summary>
	private void DummyFunc(MenuDialogCommon dialog, params object[] hComArgs)
	{
	}
	/// <summary>
	/// Sets size and message only and adds no button.
	/// </summary>
	private void OpenTitleLoginInvalidTicketIdDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR5, new object[0]);
	}
	/// <summary>
	/// Needs at least one argument, because hComArgs[0] is converted to text for the third message
	/// line. An empty array throws IndexOutOfRangeException and a null first element throws
	/// NullReferenceException, so this type cannot be opened through the NextOpenDialogType queue.
	/// No button is added.
	/// </summary>
	private void OpenTitleLoginAccountFreezeDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_LL);
		dialog.SetMessage2(nsMsgEnum.MsgEnumData.eMsgNum.MSG_LOGIN_WARNING, new object[0]);
		dialog.SetMessage3(hComArgs[0].ToString(), new object[0]);
	}
	/// <summary>
	/// The usual one-button notice: window size, an OK button, then a message id with no format
	/// arguments.
	/// </summary>
	private void OpenLoginRegisterFullDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_LOGIN_WORLD_MEMBER_MAX, new object[0]);
	}
	private void OpenCantRegisterWarEndDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CANT_REGIST_WAR_END, new object[0]);
	}
	/// <summary>
	/// Yes/No prompt whose answer is read with IsPressedYesButton or IsPressedNoButton.
	/// </summary>
	private void OpenMigrationCheckDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.YES);
		dialog.AddButton(MenuDialog_Base.eButtonType.NO);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHECK_USE_OLD_SEASON_DATA, new object[0]);
	}
	/// <summary>
	/// Larger Yes/No variant that also adds a check box. The check box label is fetched as text
	/// from the message loader rather than passed as a message id.
	/// </summary>
	private void OpenMigrationCheckDialog2(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		dialog.AddButton(MenuDialog_Base.eButtonType.YES);
		dialog.AddButton(MenuDialog_Base.eButtonType.NO);
		dialog.AddCheckBox(nsCommon.Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHECK_USE_OLD_SEASON_DATA3));
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHECK_USE_OLD_SEASON_DATA2, new object[0]);
	}
	private void OpenNgWordDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_NG_WORD_WARNING, new object[0]);
	}
	private void OpenNgWordNameDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_NG_WORD_WARNING_FOR_NAME, new object[0]);
	}
	private void OpenNotSupportStringDialog(MenuDialogCommon dialog, params object[] hComArsg)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_NOT_SUPPORT_STRING, new object[0]);
	}
	private void OpenCantInputSpaceDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CANT_INPUT_SPACE, new object[0]);
	}
	private void OpenWorldSelTooLongStayDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR3, new object[0]);
	}
	/// <summary>
	/// Forwards the caller's arguments to SetMessage as format arguments. Builders that pass new
	/// object[0] instead ignore whatever the caller supplied.
	/// </summary>
	private void OpenCheckUserNameDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHARA_NAME_DUPLICIATE, hComArgs);
	}
	/// <summary>
	/// The only builder with an input field and a return button. Its choice buttons are the two
	/// search buttons rather than OK, and the field rectangle and message position are fixed
	/// values.
	/// </summary>
	private void OpenSearchDivisionDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.AddButton(MenuDialog_Base.eButtonType.SEARCH_NAME);
		dialog.AddButton(MenuDialog_Base.eButtonType.SEARCH_RANK);
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_L);
		dialog.AddInputField();
		dialog.SetInputFieldRect(new Rect(94f, 115f, 260f, 60f));
		dialog.SetInputFieldMsgPos(27);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_RANKING_INPUT_RANK, new object[0]);
		dialog.AddReturnButton();
	}
	private void OpenDuplicateDivisionNameDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DUPLICATE_DIV_NAME, new object[0]);
	}
	private void OpenNotDivConstructedDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_HEAD_OFFICE, new object[0]);
	}
	private void OpenDivNameTooLongDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_TOO_LONG_DIV_NAME, hComArgs);
	}
	/// <summary>
	/// Two-button confirmation that also formats the caller's arguments into its message. The
	/// caller tells the choice apart with IsPressedOKButton or IsPressedCancelButton.
	/// </summary>
	private void OpenRetireDivisionInfoDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RETIRE_DIV_INFO, hComArgs);
	}
	private void OpenRetireDivisionCompDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RETIRE_DIV_COMP, hComArgs);
	}
	private void OpenCantRetireBecauseHavPostDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CANT_RETIRE_HAV_POST, hComArgs);
	}
	private void OpenAlreadyJoinPermittedDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_ALREADY_PERMITTED, hComArgs);
	}
	private void OpenAlreadyInvalidJoinDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_ALREADY_INVALID_JOIN, new object[0]);
	}
	private void OpenDuplicateThreadTitleDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_DUPLICATE_THREAD_TITLE, new object[0]);
	}
	private void OpenDeleteThreadInfoDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_DEL_THREAD_INFO, new object[0]);
	}
	private void OpenDeleteThreadCommentInfoDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_DEL_COMMENT_INFO, new object[0]);
	}
	private void OpenThreadCommentUnWriteDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_UNCMP_COMMENT_INFO, new object[0]);
	}
	private void OpenThreadAlreadyFullDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_THREAD_FULLY, new object[0]);
	}
	private void OpenCommentNotExistDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_COMMENT_DELETED, new object[0]);
	}
	private void OpenThreadNotExistDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_THREAD_DELETED, new object[0]);
	}
	private void OpenCommentAlreadyFullDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_MBD_COMMENT_FULLY_INFO, hComArgs);
	}
	private void OpenAlreadyInvitedDivision(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_ALREADY_INVITED_INFO, new object[0]);
	}
	private void OpenWorldMapSurveyCompDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_SURVEY_DCD, hComArgs);
	}
	private void OpenWorldMapSurveyDateLimitOverDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_SURVEY_LIMIT_DATE_OVER, new object[0]);
	}
	private void OpenWorldMapInvalidSurveyWarEndDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_SURVEY_INVALID_WAR_END, new object[0]);
	}
	private void OpenDivisionNameInputInfoDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_NO_INPUT_DIV_NAME, new object[0]);
	}
	private void OpenPlayerNameInputInfoDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHARA_NAME_NO_INPUT, new object[0]);
	}
	/// <summary>
	/// Smallest window with only a Cancel button. This type is one of those excluded from the
	/// warning sound.
	/// </summary>
	private void OpenSearchingDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
		dialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_SEARCH_DIALOG, new object[0]);
	}
	private void OpenDivisionRankingSearchNotFoundDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_RANKING_SEARCH_NOT_FOUND, new object[0]);
	}
	private void OpenDivisionDismissedDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_DISMISSED, new object[0]);
	}
	private void OpenCheerMemberAlreadyRetireDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_MEMBER_ALREADY_RETIRED, hComArgs);
	}
	private void OpenCantEditManagementMenuBecauseNotHavePostDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST, new object[0]);
	}
	private void OpenCantEditThreadBecauseNotHavePostDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CANT_EDIT_THREAD_NOT_HAVE_POST, new object[0]);
	}
	private void OpenNominateErrorDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_NOMINATE_ERROR, new object[0]);
	}
	/// <summary>
	/// On a phone it adds OK and raises m_AppExitReq, so pressing OK later quits the application
	/// through Update. Otherwise it shows a different message, adds no button and leaves the exit
	/// flag as it was.
	/// </summary>
	private void OpenVersionOldDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		if (nsCommon.Common.CheckPhone())
		{
			dialog.AddButton(MenuDialog_Base.eButtonType.OK);
			dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_VERSION_PHONE, new object[0]);
			this.m_AppExitReq = true;
			return;
		}
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR_VERSION_WEBPLAYER, new object[0]);
	}
	/// <summary>
	/// Adds no button, like the invalid-ticket dialog.
	/// </summary>
	private void OpenMainteDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_NET_ERROR2, new object[0]);
	}
	/// <summary>
	/// Same phone and non-phone split as OpenVersionOldDialog, with re-install messages in place of
	/// the version messages.
	/// </summary>
	private void OpenAssetsVersionOldDialog(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		if (nsCommon.Common.CheckPhone())
		{
			dialog.AddButton(MenuDialog_Base.eButtonType.OK);
			dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_WARNING_RE_INSTALL_6, new object[0]);
			this.m_AppExitReq = true;
			return;
		}
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SYS_WARNING_RE_INSTALL_5, new object[0]);
	}
	private void OpenArenaNoDeckNoBattle(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_DIALOG_NO_DECK_NO_BATTLE, new object[0]);
	}
	private void OpenArenaJoinNumMax(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_DIALOG_JOIN_NUM_MAX, new object[0]);
	}
	private void OpenArenaNoOpen(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ARENA_DIALOG_NO_OPEN, new object[0]);
	}
	/// <summary>
	/// Reads hComArgs[0] by unboxing it to int: 0 selects the normal rank-up message and any other
	/// value selects the complete message. A missing argument throws IndexOutOfRangeException and a
	/// null one throws NullReferenceException, so this type cannot be queued through
	/// NextOpenDialogType.
	/// </summary>
	private void OpenBoxgachaRankup(MenuDialogCommon dialog, params object[] hComArgs)
	{
		dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
		dialog.AddButton(MenuDialog_Base.eButtonType.OK);
		if ((int)hComArgs[0] == 0)
		{
			dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_NORMAL_RANKUP, new object[0]);
		}
		else
		{
			dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOX_GACHA_COMPLETE_RANKUP, new object[0]);
		}
		// Plays the window-open sound itself; OpenDialog did not request the warning sound for
		// this type because IsPlayOriginalOpenSe returned true.
		nsCommon.Common.GetComSound().SetWindowOn();
	}
	/// <summary>
	/// True only for BOXGACHA_RANKUP, whose builder requests its own sound.
	/// </summary>
	private bool IsPlayOriginalOpenSe(ComInfoDialog.eType hType)
	{
		if (hType != ComInfoDialog.eType.BOXGACHA_RANKUP)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// True for every type except the seven named here, NONE included. OpenDialog consults it only
	/// after IsPlayOriginalOpenSe returns false, so BOXGACHA_RANKUP never reaches it.
	/// </summary>
	private bool IsPlayWarningSe(ComInfoDialog.eType hType)
	{
		return hType != ComInfoDialog.eType.SEARCH_DIVISION && hType != ComInfoDialog.eType.RETIRE_DIV_INFO && hType != ComInfoDialog.eType.RETIRE_DIV_COMP && hType != ComInfoDialog.eType.DIV_MBD_DEL_THREAD && hType != ComInfoDialog.eType.DIV_MBD_DEL_COMMENT && hType != ComInfoDialog.eType.MRC_SURVERY_COMP && hType != ComInfoDialog.eType.SEARCHING;
	}
	/// <summary>
	/// Polls the static shared result on each call, so a close is acted on only if Update runs
	/// while Result reads CLOSE.
	/// </summary>
	public void Update()
	{
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE)
		{
			// Copies the current type into the previous slot first, so callers can still tell
			// which dialog just closed after OpenDialogType returns to NONE.
			if (this.m_OpenDialogType != ComInfoDialog.eType.NONE)
			{
				this.m_PrevOpenDialogType = this.m_OpenDialogType;
				this.m_OpenDialogType = ComInfoDialog.eType.NONE;
				nsCommon.Common.DebugLog("OpenDialogType Reset");
			}
			// Queued dialogs open with an empty argument array, so only types whose builder does
			// not read hComArgs can be chained this way. The slot is cleared after OpenDialog
			// returns.
			if (this.m_NextOpenDialogType != ComInfoDialog.eType.NONE)
			{
				nsCommon.Common.DebugLog("NextOpenDialogType :" + this.m_NextOpenDialogType);
				this.OpenDialog(this.m_NextOpenDialogType, new object[0]);
				this.m_NextOpenDialogType = ComInfoDialog.eType.NONE;
			}
		}
		// Runs whether or not a close happened in this call. With the exit flag set, the first
		// call that reads PRESS_OK calls Application.Quit, which Unity ignores when running in the
		// editor.
		if (this.IsPressedOKButton() && this.m_AppExitReq)
		{
			Application.Quit();
			return;
		}
	}
	/// <summary>
	/// Fetches the shared dialog, chooses its sound, resets it with Initialize, records hType, then
	/// runs the builder at index (int)hType. For example, OpenDialog(eType.NG_WORD) plays the
	/// warning sound and runs entry 7, OpenNgWordDialog.
	/// </summary>
	public void OpenDialog(ComInfoDialog.eType hType, params object[] hComArgs)
	{
		// Called ahead of GetComponent. The component is then cast to MenuDialogCommon, and a
		// component of another type makes the cast throw InvalidCastException.
		MenuDialog_Base.Instance();
		MenuDialogCommon menuDialogCommon = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		// MuteSEFlag is true only across the Initialize call below, and only for types that get a
		// different sound. Those are BOXGACHA_RANKUP, whose builder plays its own, and the warning
		// types, which get SetWarning here.
		menuDialogCommon.MuteSEFlag = false;
		if (this.IsPlayOriginalOpenSe(hType))
		{
			menuDialogCommon.MuteSEFlag = true;
		}
		else if (this.IsPlayWarningSe(hType))
		{
			menuDialogCommon.MuteSEFlag = true;
			nsCommon.Common.GetComSound().SetWarning();
		}
		menuDialogCommon.Initialize();
		// Cleared before the builder runs, so the flag never stays true after OpenDialog returns.
		menuDialogCommon.MuteSEFlag = false;
		// Recorded before the builder runs, so a builder that throws still leaves OpenDialogType
		// set to hType.
		this.m_OpenDialogType = hType;
		this.m_FuncList[(int)hType](menuDialogCommon, hComArgs);
	}
	/// <summary>
	/// Every button query reads the static MenuDialog_Base.Result, so it reports whichever dialog
	/// last set that result, not only dialogs opened through this class.
	/// </summary>
	public bool IsPressedButton(MenuDialog_Base.eResult hResult)
	{
		return MenuDialog_Base.Result == hResult;
	}
	public bool IsPressedOKButton()
	{
		return MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK;
	}
	public bool IsPressedCancelButton()
	{
		return MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL;
	}
	public bool IsPressedYesButton()
	{
		return MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES;
	}
	public bool IsPressedNoButton()
	{
		return MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO;
	}
	/// <summary>
	/// Asks the shared dialog for its own state instead of reading m_OpenDialogType, so the two can
	/// differ until Update sees CLOSE.
	/// </summary>
	public bool IsOpened()
	{
		return MenuDialog_Base.IsOpened();
	}
	/// <summary>
	/// Values double as indexes into m_FuncList. Add a new value only together with its builder at
	/// the same position, and keep NUM last.
	/// </summary>
	public enum eType
	{
		NONE,
		TITLE_INVALID_TICKED_ID,
		TITLE_ACC_FREEZE,
		LOGIN_REGISTER_FULL,
		REGIST_CANT_WAR_END,
		MIGRATION_INFO,
		MIGRATION_INFO2,
		NG_WORD,
		NG_WORD_NAME,
		NOT_SUPPORT_STRING,
		CANT_INPUT_SPACE,
		WLDSEL_TOO_LONG_STAY,
		CHECK_USER_NAME,
		SEARCH_DIVISION,
		DUPLICATE_DIVNAME,
		DIV_NOT_CONSRUCTED,
		DIV_NAME_TOO_LONG,
		RETIRE_DIV_INFO,
		RETIRE_DIV_COMP,
		CANT_RETIRE_HAV_POST,
		DIV_ALREADY_JOIN_PERMITTED,
		DIV_ALREADY_INVALID_JOIN,
		DIV_THREAD_TITLE_DUPLICATE,
		DIV_MBD_DEL_THREAD,
		DIV_MBD_DEL_COMMENT,
		DIV_MBD_COMMENT_UNWRITE,
		DIV_MBD_THREAD_FULL,
		DIV_MBD_COMMENT_NOT_EXIST,
		DIV_MBD_THREAD_NOT_EXIST,
		DIV_MBD_ALREADY_COMMENT_FULL,
		DIV_ALREADY_INVITED,
		MRC_SURVERY_COMP,
		MRC_SURVERY_DATE_LIMIT_OVER,
		MRC_SURVERY_INVALID_WAR_END,
		DIV_NAME_INPUT_INFO,
		PLAYER_NAME_INPUT_INFO,
		SEARCHING,
		DIV_RNK_SEARCH_NOT_FOUND,
		DISMISSED_DIVISION,
		CHEER_MEMBER_ALREADY_RETIRE,
		DIV_CANT_EDIT_MGR_MENU_NOT_HAVE_POST,
		DIV_CANT_EDIT_THREAD_NOT_HAVE_POST,
		NOMINATE_ERROR,
		CHECK_VERSION_OLD,
		MAINTE,
		CHECK_ASSETS_VER_OLD,
		ARENA_NO_DECK,
		ARENA_NO_JOIN_NUM_MAX,
		BOXGACHA_RANKUP,
		/// <summary>
		/// Count of real types (49); it has no builder entry.
		/// </summary>
		NUM
	}
	/// <summary>
	/// Signature every builder shares: the dialog to configure and the caller's optional arguments,
	/// which most builders ignore.
	/// </summary>
	public delegate void DialogFunc(MenuDialogCommon dialog, params object[] hComArgs);
}
