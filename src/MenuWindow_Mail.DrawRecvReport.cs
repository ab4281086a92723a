/*
 * Draws the mail screens of an immediate-mode GUI: the opened mail view, the received-mail list
 * and the report list, each redrawn on every OnGUI pass. The two list methods draw only the rows
 * near the scroll position. They let the user toggle protect and delete checkboxes and open sender
 * profiles. Clicking a subject sends a mail-body request, stores the mail id in
 * mailArticle.mailInfo.mailId and registers a callback. On success the callback finds the row by
 * that id, builds MenuData.LastMailInfo from it, marks the row read and switches to the article
 * window that OnGUIMailArticle draws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using nsCommon;
using nsMenu;
using nsMsgEnum;
using nsStronghold;

// メール選択時の表示.
public partial class MenuWindow_Mail : MenuWindow_Base
{
	//-----------------------------------------------------------------------
	//  受信箱メッセージ.（メール本文描画）
	//-----------------------------------------------------------------------
	private void OnGUIMailArticle()
	{
		// The previous GUI.enabled is kept so it can be restored on exit. While Common.ChkGMenu()
		// is true, every control drawn below is disabled but still shown.
		bool tmpGUIEnabled = GUI.enabled;
		GUI.enabled = ! Common.ChkGMenu();

		// Three layouts, tested in order: report mails (reportFlg 1) first, then received mails
		// (mailType 1), and anything else as a sent mail. A report with mailType 1 therefore still
		// gets the report layout.
		if( 1 == mailArticle.mailInfo.reportFlg )
		{
			// 結果報告.
			string strSendUserStr = MenuData.IsOverViewRect( mailArticle.mailInfo.sendUserName, new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), guiSkin.customStyles[8], false );
			// The sender name is first passed through IsOverViewRect against the same rect and
			// style, and the returned string is what gets drawn.
			GUI.Label( new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), strSendUserStr, guiSkin.customStyles[8] );
			// On a report, the recipient is always the current user's name, shown as a plain
			// label.
			GUI.Label( new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), ComUser.ComUserGetUserName(), guiSkin.customStyles[8] );	// VIEWFIT
		}
		else if( 1 == mailArticle.mailInfo.mailType )
		{
			// 受信ボックス.
			// 送信者.
			if( mailArticle.mailInfo.sendUserId == -1 )
			{
				// A sendUserId of -1 gets a plain label, so there is no profile to open. Any other
				// id gets a button.
				GUI.Label( new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), mailArticle.mailInfo.sendUserName, guiSkin.customStyles[8] );	// VIEWFIT
			}
			else
			{
				// The name is fitted with the Button style, because that is the style the button
				// below is drawn with.
				string strSendUserStr = MenuData.IsOverViewRect( mailArticle.mailInfo.sendUserName, new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), guiSkin.GetStyle( "Button" ), false );
				if( GUI.Button( new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), strSendUserStr ) )
				{
					// Opening a profile follows the same sequence everywhere in this file: play
					// the menu sound, start the fade-out, then set PrevScene, NextScene and
					// lastProfileUserId so the scene change knows where to go and whose profile to
					// show.
					ComStronghold.Sound.PlaySeMenuOn();
					GUIFader.StartFadeOut();
					MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_RECV;
					MenuData.NextScene = MenuData.eScene.PROFILE;
					MenuData.lastProfileUserId = mailArticle.mailInfo.sendUserId;
				}
			}
			// 宛先.
			if( 1 == mailArticle.mailInfo.allSendFlg )
			{
				// For a mail sent to all, a divisionId of 0 or more shows the TO_DIVISION_ALL
				// text. A negative id falls back to the user's own name.
				if( mailArticle.mailInfo.divisionId >= 0 )
				{
					GUI.Label( new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), MenuData.TO_DIVISION_ALL, guiSkin.customStyles[8] );	// VIEWFIT
				}
				else
				{
					GUI.Label( new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), ComUser.ComUserGetUserName(), guiSkin.customStyles[8] );	// VIEWFIT
				}
			}
			else if( null == mailArticle.mailInfo.listReceiveUserData || mailArticle.mailInfo.listReceiveUserData.Count == 1 )
			{
				// When the receiver list is null or holds exactly one entry, the recipient is
				// taken to be the current user, so the button opens their own profile.
				if( GUI.Button( new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), ComUser.ComUserGetUserName() ) )	//VIEWFIT
				{
					ComStronghold.Sound.PlaySeMenuOn();
					GUIFader.StartFadeOut();
					MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_RECV;
					MenuData.NextScene = MenuData.eScene.PROFILE;
					MenuData.lastProfileUserId = ComUser.ComUserGetUserId();
				}
			}
			else
			{
				// For several receivers the names are joined with ", ". For example, receivers A,
				// B and C give "A, B, C", with no separator after the last name.
				string strWindowText = string.Empty;
				for( int i = 0; i < mailArticle.mailInfo.listReceiveUserData.Count; i++ )
				{
					strWindowText += mailArticle.mailInfo.listReceiveUserData[ i ].receiveUserName;
					if( i + 1 < mailArticle.mailInfo.listReceiveUserData.Count )
					{
						strWindowText += ", ";
					}
				}
				// Unlike the other fittings in this file, this call passes true as the last
				// argument.
				strWindowText = MenuData.IsOverViewRect( strWindowText, new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), guiSkin.GetStyle( "Button" ), true );
				if( GUI.Button( new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), strWindowText ) )
				{
					// Clicking copies the receiver names into an array for the scrollable list
					// dialog, instead of changing scene.
					string[] strRecvUser = new string[ mailArticle.mailInfo.listReceiveUserData.Count ];
					for( int i = 0; i < mailArticle.mailInfo.listReceiveUserData.Count; i++ )
					{
						strRecvUser[ i ] = mailArticle.mailInfo.listReceiveUserData[ i ].receiveUserName;
					}
					// The selected mail's index is saved before the dialog opens. Setting
					// dialogState to USER_LIST marks that a dialog is up, and the list views check
					// this state before reacting to subject clicks.
					mail.selectMailIndex = GetMailIndexNo();
					MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_RECV;
					refMenuMain.OpenScrollButtonListDialog( strRecvUser );
					dialogState = eDialogState.USER_LIST;
				}
			}
		}
		else
		{
			// 送信ボックス.
			//送信者
			if( 1 == mailArticle.mailInfo.allSendFlg )
			{
				// In the sent-box layout, the sender rect shows who the mail went to, and the
				// recipient rect below shows the current user. If allSendFlg is not 1 and the
				// receiver list is null or empty, the sender rect stays blank.
				GUI.Label( new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), MenuData.TO_DIVISION_ALL, guiSkin.customStyles[8] );	// VIEWFIT
			}
			else if( null != mailArticle.mailInfo.listReceiveUserData && mailArticle.mailInfo.listReceiveUserData.Count == 1 )
			{
				// With a single receiver, the button opens that receiver's profile using
				// receiveUserId, and returns to MESSAGE_MAIL_SEND.
				string strWindowText = MenuData.IsOverViewRect( mailArticle.mailInfo.listReceiveUserData[ 0 ].receiveUserName, new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), guiSkin.GetStyle( "Button" ), false );
				if( GUI.Button( new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), strWindowText ) )
				{
					ComStronghold.Sound.PlaySeMenuOn();
					GUIFader.StartFadeOut();
					MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_SEND;
					MenuData.NextScene = MenuData.eScene.PROFILE;
					MenuData.lastProfileUserId = mailArticle.mailInfo.listReceiveUserData[ 0 ].receiveUserId;
				}
			}
			else if( null != mailArticle.mailInfo.listReceiveUserData && mailArticle.mailInfo.listReceiveUserData.Count > 1 )
			{
				// Same joining as the received case, written with a break before the trailing
				// separator: two names X and Y give "X, Y".
				string strWindowText = string.Empty;
				for( int i = 0; i < mailArticle.mailInfo.listReceiveUserData.Count; i++ )
				{
					strWindowText += mailArticle.mailInfo.listReceiveUserData[ i ].receiveUserName;
					if( mailArticle.mailInfo.listReceiveUserData.Count == i + 1 )
					{
						break;
					}
					strWindowText += ", ";
				}
				strWindowText = MenuData.IsOverViewRect( strWindowText, new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), guiSkin.GetStyle( "Button" ), false );
				if( GUI.Button( new Rect( mailArticleParam.送信者_X, mailArticleParam.送信者_Y, mailArticleParam.送信者_幅, mailArticleParam.送信者_高さ ), strWindowText ) )
				{
					// Unlike the received-mail branch, selectMailIndex is not saved here before
					// the user list dialog opens.
					string[] strRecvUser = new string[ mailArticle.mailInfo.listReceiveUserData.Count ];
					for( int i = 0; i < strRecvUser.Length; i++ )
					{
						strRecvUser[ i ] = mailArticle.mailInfo.listReceiveUserData[ i ].receiveUserName;
					}
					MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_SEND;
					refMenuMain.OpenScrollButtonListDialog( strRecvUser );
					dialogState = eDialogState.USER_LIST;
				}
			}
			//送信先
			if( GUI.Button( new Rect( mailArticleParam.宛先_X, mailArticleParam.宛先_Y, mailArticleParam.宛先_幅, mailArticleParam.宛先_高さ ), ComUser.ComUserGetUserName() ) )
			{
				// The recipient rect in the sent box always shows the current user and opens their
				// own profile.
				ComStronghold.Sound.PlaySeMenuOn();
				GUIFader.StartFadeOut();
				MenuData.PrevScene = MenuData.eScene.MESSAGE_MAIL_SEND;
				MenuData.NextScene = MenuData.eScene.PROFILE;
				MenuData.lastProfileUserId = ComUser.ComUserGetUserId();
			}
		}
		//件名
		string strSubjet = MenuData.IsOverViewRect( mailArticle.mailInfo.subject, new Rect( mailArticleParam.件名_X, mailArticleParam.件名_Y, mailArticleParam.件名_幅, mailArticleParam.件名_高さ ), guiSkin.customStyles[8], false );
		GUI.Label( new Rect( mailArticleParam.件名_X, mailArticleParam.件名_Y, mailArticleParam.件名_幅, mailArticleParam.件名_高さ ), strSubjet, guiSkin.customStyles[8] );
		//メール時間
		GUI.Label( new Rect( mailArticleParam.日時_X, mailArticleParam.日時_Y, mailArticleParam.日時_幅, mailArticleParam.日時_高さ ), Common.FromUnixTime( mailArticle.mailInfo.date ).ToString( "yy/MM/dd HH:mm" ), guiSkin.customStyles[8] );
		
		//メール本文
		float mailBodyHeight = 0;
		// A report body is made of several message objects, so its height comes from the
		// precomputed mailArticle.totalBodyHeight. A normal body is a single string, and its
		// height is measured with customStyles[7] at the body width.
		if( mailArticle.mailInfo.reportFlg == 1 )
		{
			mailBodyHeight = mailArticle.totalBodyHeight;
		}
		else
		{
			mailBodyHeight = guiSkin.customStyles[7].CalcHeight( new GUIContent( refMenuMain.MailRecvBody ), mailArticleParam.本文_幅 );
		}
		// The view area is the fixed visible window. The content area uses the measured body
		// height, so the scroll range is exactly the part of the body that does not fit.
		mailArticle.scrollGUI.SetViewArea( mailArticleParam.本文_X, mailArticleParam.本文_Y, mailArticleParam.本文_幅, mailArticleParam.本文_高さ );
		mailArticle.scrollGUI.SetContentArea( mailArticleParam.本文_X, mailArticleParam.本文_Y, mailArticleParam.本文_幅, mailBodyHeight );
		mailArticle.scrollGUI.SetFakeVerticalScrollbar( mailArticleParam.フェイクバーX, mailArticleParam.フェイクバーY );
		// Begin must be paired with the End call below. Everything drawn between them scrolls
		// together.
		mailArticle.scrollGUI.Begin( GUI.enabled );
		if( mailArticle.mailInfo.reportFlg == 1 )
		{
			// Each report message draws itself through DrawGuiMsg inside the scroll area.
			for( int i = 0 ; i < refMenuMain.ReportBodyMsgList.Count; ++i )
			{
				refMenuMain.ReportBodyMsgList[i].DrawGuiMsg();
			}
		}
		else
		{
			GUI.Label( new Rect( mailArticleParam.本文_X, mailArticleParam.本文_Y, mailArticleParam.本文_幅, mailBodyHeight ), refMenuMain.MailRecvBody, guiSkin.customStyles[ 7 ] );
		}
		mailArticle.scrollGUI.End();
		// Restores the GUI.enabled value saved on entry, so controls drawn after this method are
		// not affected.
		GUI.enabled = tmpGUIEnabled;
	}

	//-----------------------------------------------------------------------
	//  受信箱.
	//-----------------------------------------------------------------------
	private void DrawGUIRecvMail()
	{
		// isProtect is declared outside the row loop. When RecvMailProtectList is not the same
		// length as the mail list, a row reuses the value left by the previous row.
		int iListCount = refMenuMain.MailRecvList.Count;
		bool isProtect = false;

		bool tmpGUIEnabled = GUI.enabled;
		GUI.enabled = ! Common.ChkGMenu();
		mail.scrollGUI.SetViewArea( mailListParam.scrViewULX, mailListParam.scrViewULY, mailListParam.scrViewWidth, mailListParam.scrViewHeight );
		// The content height is rows times itemHeight. For example, 20 mails at an itemHeight of
		// 40 give 800, and the scrollbar range follows from that.
		mail.scrollGUI.SetContentArea( mailListParam.scrViewULX, mailListParam.scrViewULY, mailListParam.scrViewWidth, iListCount * mailListParam.itemHeight );
		mail.scrollGUI.SetFakeVerticalScrollbar( mailListParam.フェイクバーX, mailListParam.フェイクバーY );
		mail.scrollGUI.Begin( GUI.enabled );
		
		//メール一覧の高さ
		float height = iListCount * mailListParam.itemHeight;
 		//スクロール位置
		int itemStart = ( int )( mail.scrollGUI.ScrollPos.y / ( height / iListCount ) );
		//リストに加えるべき下限アイテムNO
		int itemEnd = itemStart + MAIL_LIST_ITEM_NUM + 1;
		//メールの数がスクロールに表示できるはみ出し客がなかった場合
		if( iListCount < MAIL_LIST_ITEM_NUM )
		{
			// The first visible row is ScrollPos.y divided by the per-row height, since height /
			// iListCount equals itemHeight. For example, a scroll of 130 with itemHeight 40 gives
			// row 3, and itemEnd becomes 3 + MAIL_LIST_ITEM_NUM + 1, covering one partly visible
			// row. With fewer mails than MAIL_LIST_ITEM_NUM, every row is drawn.
			itemEnd = iListCount;
		}
		//メールの数がスクロールの表示できるサイズ以上だった場合
		else if( itemStart > (iListCount - MAIL_LIST_ITEM_NUM - 1) )
		{
			// Near the bottom, itemStart is pulled back so the window still spans
			// MAIL_LIST_ITEM_NUM + 1 rows. For example, with 20 mails and MAIL_LIST_ITEM_NUM 6,
			// itemStart is capped at 13.
			itemStart = iListCount - MAIL_LIST_ITEM_NUM - 1;
		}
		//リストから外れてる場合0にする
		if( itemStart < 0 )
		{
			// The pull-back can go negative when the list holds exactly MAIL_LIST_ITEM_NUM mails
			// (6 - 6 - 1 = -1), so it is clamped to 0.
			itemStart = 0;
		}
		//ListCountを超えた値にならないように修正
		if( itemEnd > iListCount )
		{
			itemEnd = iListCount;
		}
		// Rows are placed at absolute y positions (i * itemHeight) inside the scroll content, so
		// skipping off-screen rows does not shift the visible ones.
		for( int i = itemStart; i < itemEnd; i++ )
		{
			MenuNetMailRecvListData tmp = refMenuMain.MailRecvList[ i ];

			// 保護.
			if( refMenuMain.RecvMailProtectList.Count == iListCount )
			{
				// The protect state is read only when the protect list matches the mail list in
				// length, so the index i is valid in both.
				isProtect = refMenuMain.RecvMailProtectList[ i ] == 1 ? true : false;
			}
			bool toggleProtect = GUI.Toggle( new Rect( mailListParam.保護チェック_X, mailListParam.保護チェック_Y + i * mailListParam.itemHeight, mailListParam.保護チェック_幅, mailListParam.保護チェック_高さ ), isProtect, string.Empty, GUI.skin.customStyles[ 4 ] );	// VIEWFIT
			// GUI.changed is set by any control in this pass, so comparing the old and new values
			// makes sure this row's toggle was the one that changed.
			if( GUI.changed && isProtect != toggleProtect )
			{
				ComStronghold.Sound.PlaySeCheckBox();
				// A mail that becomes protected, or is unprotected, has its delete checkbox
				// cleared.
				refMenuMain.MailCheckBoxList[ i ] = false;
				if( false == refMenuMain.IsMailListChecking() )
				{
					// If no mail is checked any more, the first message resource has its image
					// swapped and the first hit button disabled.
					int resourceMain = refDispMain.ResourceListMessage[ 0 ];
					refFlashUI.ReplaceImageTex( resourceMain, 2482, 2513 );
					mail.button.SetButtonEnable( resourceMain, buttonHitList[0], false);
				}
				// The new state is written to the list first, so a single-mail request made below
				// sends the new value.
				refMenuMain.RecvMailProtectList[ i ] = toggleProtect ? ( short )1 : ( short )0;
				if( toggleProtect )
				{
					refMenuMain.ProtectMailNum++;	// VIEWFIT
					// The counter is raised before IsOverMailProtect is checked. When the check
					// fails, the entry is set back to 0 and a caution dialog opens instead of
					// sending the request.
					if( IsOverMailProtect() )
					{
						// 保護数オーバーの警告.
						refMenuMain.RecvMailProtectList[ i ] = ( short )0;
						dialogState = eDialogState.CAUTION;
						refMenuMain.OpenCommonDialog( MenuDialog_Base.eDialogType.WINDOW_L, new[] { MenuDialog_Base.eButtonType.OK } );
						refMenuMain.SetCommonDialogMsg( MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_PROTECT_OVER );
					}
					else
					{
						// The request passes 1, the mail id, 0, the row's current readFlg and the
						// new protect flag, so the read state is sent back unchanged.
						refMenuNetMain.SendReq_SetMailState( 1, tmp.mailId, 0, tmp.readFlg, refMenuMain.RecvMailProtectList[ i ] );
					}
				}
				else
				{
					// Unprotecting lowers the counter and always sends the request, with no limit
					// check.
					refMenuMain.ProtectMailNum--;	// VIEWFIT
					// 1件保護解除.
					refMenuNetMain.SendReq_SetMailState( 1, tmp.mailId, 0, tmp.readFlg, refMenuMain.RecvMailProtectList[ i ] );
				}
				// The protected-mail count is requested again after every protect change,
				// including one refused by the limit.
				RequestRecvMailProtectNum();	// VIEWFIT
			}
			// 削除チェック.
			if( false == isProtect )
			{
				// The delete checkbox is drawn only for mails that are not protected. It is bound
				// to MailCheckBoxList only when that list matches the mail count. Otherwise an
				// unchecked toggle is drawn that does nothing.
				if( refMenuMain.MailCheckBoxList.Count == iListCount )
				{
					bool boxCheck = refMenuMain.MailCheckBoxList[ i ];
					refMenuMain.MailCheckBoxList[ i ] = GUI.Toggle( new Rect( mailListParam.チェックBOX_X, mailListParam.チェックBOX_Y + i * mailListParam.itemHeight, mailListParam.チェックBOX_幅, mailListParam.チェックBOX_高さ ), refMenuMain.MailCheckBoxList[ i ], string.Empty );	// VIEWFIT
					// A real change plays the checkbox sound and calls UpdateRecvMailList.
					if( GUI.changed && boxCheck != refMenuMain.MailCheckBoxList[ i ] )
					{
						ComStronghold.Sound.PlaySeCheckBox();
						UpdateRecvMailList();
					}
				}
				else
				{
					GUI.Toggle( new Rect( mailListParam.チェックBOX_X, mailListParam.チェックBOX_Y + i * mailListParam.itemHeight, mailListParam.チェックBOX_幅, mailListParam.チェックBOX_高さ ), false, string.Empty );	// VIEWFIT
				}
			}

			// Icons are drawn only when mailIconList matches the mail count, so i indexes both
			// lists.
			if( mail.mailIconList.Count == iListCount )
			{
				GUI.DrawTexture( new Rect( mailListParam.メールICON_X, mailListParam.メールICON_Y + i * mailListParam.itemHeight, mailListParam.メールICON_幅, mailListParam.メールICON_高さ ), mail.mailIconList[ i ] ); // VIEWFIT
			}
			// メール件名.
			string strSubject = MenuData.IsOverViewRect( tmp.subject, new Rect( mailListParam.受信_件名_X, mailListParam.受信_件名_Y + i * mailListParam.itemHeight, mailListParam.受信_件名_W, mailListParam.itemHeight ), guiSkin.GetStyle( "Button" ), false );
			if( GUI.Button( new Rect( mailListParam.受信_件名_X, mailListParam.受信_件名_Y + i * mailListParam.itemHeight, mailListParam.受信_件名_W, mailListParam.itemHeight ), strSubject ) )
			{
				// A subject click is ignored while a dialog is open or a network request is still
				// queued, which stops a second body request from overlapping the first.
				if( dialogState == eDialogState.NONE && refMenuNetMain.GetQueCount() == 0 )
				{
					ComStronghold.Sound.PlaySeMenuOn();
					refMenuNetMain.SendReq_GetMailBody( tmp.mailId );
					// The mail id is stored here because the callback has no other argument: it
					// looks the row up again with this id.
					mailArticle.mailInfo.mailId = tmp.mailId;
					refMenuMain.SetCbNetRecvEvent( CallBack_RecvMailSelectSubject );
				}
			}
			// 送信者.
			string strSendUser = MenuData.IsOverViewRect( tmp.sendUserName, new Rect( mailListParam.受信_送信者_X, mailListParam.受信_送信者_Y + i * mailListParam.itemHeight, mailListParam.受信_送信者_W, mailListParam.itemHeight ), guiSkin.customStyles[ 8 ], false );
			// The list uses the same sender rule as the article view: id -1 gets a label, any
			// other id gets a profile button. Returning from this profile goes to MESSAGE rather
			// than MESSAGE_MAIL_RECV.
			if( tmp.sendUserId == -1 )
			{
				// VIEWFIT
				GUI.Label( new Rect( mailListParam.受信_送信者_X, mailListParam.受信_送信者_Y + i * mailListParam.itemHeight, mailListParam.受信_送信者_W, mailListParam.itemHeight ), strSendUser, guiSkin.customStyles[ 8 ] );
			}
			else
			{
				if( GUI.Button( new Rect( mailListParam.受信_送信者_X, mailListParam.受信_送信者_Y + i * mailListParam.itemHeight, mailListParam.受信_送信者_W, mailListParam.itemHeight ), strSendUser ) )
				{
					ComStronghold.Sound.PlaySeMenuOn();
					GUIFader.StartFadeOut();
					MenuData.PrevScene = MenuData.eScene.MESSAGE;
					MenuData.NextScene = MenuData.eScene.PROFILE;
					MenuData.lastProfileUserId = tmp.sendUserId;	// プロフィール表示のユーザ ID.
				}
			}
			// 日時.
			DateTime time = Common.FromUnixTime( tmp.sendDate );
			string strTime;
			// DateTime.Today is midnight of the current day. A mail sent after it shows HH:mm, and
			// an older mail shows MM/dd.
			if( DateTime.Today < time )
			{
				strTime = time.ToString( "HH:mm" );
			}
			else
			{
				strTime = time.ToString( "MM/dd" );
			}
			GUI.Label( new Rect( mailListParam.受信_時間_X, mailListParam.受信_時間_Y + i * mailListParam.itemHeight, mailListParam.受信_時間_W, mailListParam.itemHeight ), strTime, guiSkin.customStyles[ 9 ] );	// VIEWFIT
		}
		mail.scrollGUI.End();
		GUI.enabled = tmpGUIEnabled;
	}

	//-----------------------------------------------------------------------
	//  受信箱メッセージ開封コールバック.
	//-----------------------------------------------------------------------
	private void CallBack_RecvMailSelectSubject( int result )
	{
		// 0 is success. 125 gets a warning dialog and a reload of the inbox. Any other result does
		// nothing here.
		if( result == 0 )
		{
			// The row is found again from the id saved when the subject was clicked, because the
			// list may have been reordered since then.
			int index = GetMailIndexNo( mailArticle.mailInfo.mailId );
			MenuNetMailRecvListData list = refMenuMain.MailRecvList[ index ];
			bool bRejectUser = IsRegistBlacklist( list.sendUserId );
			MenuData.MailInfo recvMailInfo = new MenuData.MailInfo();
			recvMailInfo.listReceiveUserData = new List<MenuNetMailUserData>();
			// Receivers are copied one by one into a new list, so a null receiveUserList gives an
			// empty list rather than null.
			if( list.receiveUserList != null )
			{
				for( int i = 0; i < list.receiveUserList.Length; i++ )
				{
					recvMailInfo.listReceiveUserData.Add( list.receiveUserList[ i ] );
				}
			}
			recvMailInfo.date				= list.sendDate;
			recvMailInfo.mailId				= list.mailId;
			recvMailInfo.sendUserId			= list.sendUserId;
			// mailType is set to 1 and reportFlg to 0, so OnGUIMailArticle draws the received-mail
			// layout.
			recvMailInfo.mailType			= 1;
			recvMailInfo.divisionApplyType  = list.divisionApplyType;
			recvMailInfo.divisionId         = list.divisionId;
			recvMailInfo.divisionApplyJoinId= list.divisionApplyJoinId;
			recvMailInfo.approvalStatus     = list.approvalStatus;
			recvMailInfo.reportType 		= MenuData.eReportType.DAMMY;
			// The protect flag comes from RecvMailProtectList at the same index, not from the list
			// row, so a protect toggle not yet saved on the server still shows.
			recvMailInfo.protectFlg			= refMenuMain.RecvMailProtectList[ index ];
			recvMailInfo.reportFlg			= 0;
			recvMailInfo.sendUserName		= list.sendUserName;
			recvMailInfo.subject			= list.subject;
			recvMailInfo.battleId			= list.battleId;
			recvMailInfo.areaId				= list.areaId;
			recvMailInfo.battleNumber		= list.battleNumber;
			recvMailInfo.receivedFlag		= list.receivedFlag;
			recvMailInfo.surveyId			= list.surveyId;
			recvMailInfo.surveyActiveFlg	= list.surveyActiveFlg;
			recvMailInfo.surveyAnsweredFlg	= list.surveyAnsweredFlg;
			recvMailInfo.bRejectUser		= bRejectUser;
			recvMailInfo.allSendFlg			= list.allSendFlg;
			MenuData.LastMailInfo = recvMailInfo;
			// The first time a mail is opened, the row is marked read and written back into
			// MailRecvList, the read state is sent along with the current protect flag, and the
			// unread count is requested again.
			if( 0 == list.readFlg )
			{
				list.readFlg = 1;
				refMenuMain.MailRecvList[ index ] = list;
				refMenuNetMain.SendReq_SetMailState( 1, recvMailInfo.mailId, 0, 1, recvMailInfo.protectFlg );
				RequestUnreadMailNum();		// VIEWFIT
			}
			// The window change and InitMailArticle run after LastMailInfo is set.
			refDispMain.ChangeMailRecvWindow();
			InitMailArticle();
		}
		else if( result == 125 )
		{
			ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE( MenuDialog_Base.eDialogType.WINDOW_S, new[] { MenuDialog_Base.eButtonType.OK } );//VIEWFIT
			refMenuMain.SetCommonDialogMsg( GetErrorMsg( result ) );
			// After the caution dialog, the received list is requested again so the list matches
			// the server.
			RequestRecvMail();
		}
	}

	//-----------------------------------------------------------------------
	//  報告書.
	//-----------------------------------------------------------------------
	private void DrawGUIReport()
	{
		// This method follows the same pattern as DrawGUIRecvMail: it saves and disables GUI
		// state, sets up the scroll area and windows the rows. The differences are that it has no
		// protect checkbox and it adds a result column.
		bool tmpGUIEnabled = GUI.enabled;
		GUI.enabled = ! Common.ChkGMenu();
		int iListCount = refMenuMain.MailRecvList.Count;
		mail.scrollGUI.SetViewArea( mailListParam.scrViewULX, mailListParam.scrViewULY, mailListParam.scrViewWidth, mailListParam.scrViewHeight );
		mail.scrollGUI.SetContentArea( mailListParam.scrViewULX, mailListParam.scrViewULY, mailListParam.scrViewWidth, iListCount * mailListParam.itemHeight );
		mail.scrollGUI.SetFakeVerticalScrollbar( mailListParam.フェイクバーX, mailListParam.フェイクバーY );
		mail.scrollGUI.Begin( GUI.enabled );

		//報告書一覧の高さ
		float height = iListCount * mailListParam.itemHeight;
		//スクロール位置
		int itemStart = ( int )( mail.scrollGUI.ScrollPos.y / ( height / iListCount ) );
		//リストに加えるべき下限アイテムNO
		int itemEnd = itemStart + MAIL_LIST_ITEM_NUM + 1;
		//メールの数がスクロールに表示できるはみ出し客がなかった場合
		if( iListCount < MAIL_LIST_ITEM_NUM )
		{
			// The row window is computed exactly as in DrawGUIRecvMail.
			itemEnd = iListCount;
		}
		//メールの数がスクロールの表示できるサイズ異常だった場合
		else if( itemStart > (iListCount - MAIL_LIST_ITEM_NUM - 1) )
		{
			itemStart = iListCount - MAIL_LIST_ITEM_NUM - 1;
		}
		//リストから外れてる場合0にする
		if( itemStart < 0 )
		{
			itemStart = 0;
		}
		//ListCountを超えた値にならないように修正
		if( itemEnd > iListCount )
		{
			itemEnd = iListCount;
		}
		// Each visible report row gets a delete checkbox, an icon, a result label, a subject
		// button and a date.
		for( int i = itemStart; i < itemEnd; i++ )
		{
			MenuNetMailRecvListData tmp = refMenuMain.MailRecvList[ i ];
			// Checkboxes are bound only when MailCheckBoxList matches the report count. A change
			// calls UpdateReportList.
			if( refMenuMain.MailCheckBoxList.Count == iListCount )
			{
				bool boxCheck = refMenuMain.MailCheckBoxList[ i ];
				refMenuMain.MailCheckBoxList[ i ] = GUI.Toggle( new Rect( mailListParam.チェックBOX_X, mailListParam.チェックBOX_Y + i * mailListParam.itemHeight, mailListParam.チェックBOX_幅, mailListParam.チェックBOX_高さ ), refMenuMain.MailCheckBoxList[ i ], string.Empty );	// VIEWFIT
				if( GUI.changed && boxCheck != refMenuMain.MailCheckBoxList[ i ] )
				{
					ComStronghold.Sound.PlaySeCheckBox();
					UpdateReportList();
				}
			}
			else
			{
				GUI.Toggle( new Rect( mailListParam.チェックBOX_X, mailListParam.チェックBOX_Y + i * mailListParam.itemHeight, mailListParam.チェックBOX_幅, mailListParam.チェックBOX_高さ ), false, string.Empty );	// VIEWFIT
			}
			if( mail.mailIconList.Count == iListCount )
			{
				// When receivedFlag is 0, the icon is drawn square, using メールICON_報酬あり for both
				// width and height. Otherwise the normal icon size is used.
				if( tmp.receivedFlag == 0 )
				{
					GUI.DrawTexture( new Rect( mailListParam.メールICON_X, mailListParam.メールICON_Y + i * mailListParam.itemHeight, mailListParam.メールICON_報酬あり, mailListParam.メールICON_報酬あり ), mail.mailIconList[ i ] );	// VIEWFIT
				}
				else
				{
					GUI.DrawTexture( new Rect( mailListParam.メールICON_X, mailListParam.メールICON_Y + i * mailListParam.itemHeight, mailListParam.メールICON_幅, mailListParam.メールICON_高さ ), mail.mailIconList[ i ] );	// VIEWFIT
				}
			}
			// The result text is looked up by reportResult only for read reports, and only once
			// mail.bConvMsgIdReportResult is set. Every other row uses entry 0.
			if( tmp.readFlg == 1 && mail.bConvMsgIdReportResult )
			{
				GUI.Label( new Rect( mailListParam.報告書_結果_X, mailListParam.報告書_結果_Y + i * mailListParam.itemHeight, mailListParam.報告書_結果_W, mailListParam.itemHeight ), strReportResultIdList[ tmp.reportResult ], guiSkin.customStyles[ 8 ] );	// VIEWFIT
			}
			else
			{
				// 未開封ならば"---"
				GUI.Label( new Rect( mailListParam.報告書_結果_X, mailListParam.報告書_結果_Y + i * mailListParam.itemHeight, mailListParam.報告書_結果_W, mailListParam.itemHeight ), strReportResultIdList[ 0 ], guiSkin.customStyles[ 8 ] );	// VIEWFIT
			}
			// メール件名.
			string strSubject = MenuData.IsOverViewRect( tmp.subject, new Rect( mailListParam.報告書_件名_X, mailListParam.報告書_件名_Y + i * mailListParam.itemHeight, mailListParam.報告書_件名_W, mailListParam.itemHeight ), guiSkin.GetStyle( "Button" ), false );
			if( GUI.Button( new Rect( mailListParam.報告書_件名_X, mailListParam.報告書_件名_Y + i * mailListParam.itemHeight, mailListParam.報告書_件名_W, mailListParam.itemHeight ), strSubject ) )
			{
				// Same guard as the inbox: no open dialog and an empty network queue. The report
				// callback is registered in place of the received-mail one.
				if( ( dialogState == eDialogState.NONE ) && ( refMenuNetMain.GetQueCount() == 0 ) )
				{
					ComStronghold.Sound.PlaySeMenuOn();
					refMenuNetMain.SendReq_GetMailBody( tmp.mailId );
					mailArticle.mailInfo.mailId = tmp.mailId;
					refMenuMain.SetCbNetRecvEvent( CallBack_ReportMailSelectSubject );
				}
			}
			// 日時.
			DateTime time = Common.FromUnixTime( tmp.sendDate );
			string strTime;
			// Same date rule as the inbox: HH:mm for mail sent after midnight today, MM/dd
			// otherwise.
			if( DateTime.Today < time )
			{
				strTime = time.ToString( "HH:mm" );
			}
			else
			{
				strTime = time.ToString( "MM/dd" );
			}
			GUI.Label( new Rect( mailListParam.報告書_時間_X, mailListParam.報告書_時間_Y + i * mailListParam.itemHeight, mailListParam.報告書_時間_W, mailListParam.itemHeight ), strTime, guiSkin.customStyles[ 9 ] );	// VIEWFIT
		}
		// スクロール呼び出し終了.
		GUI.EndScrollView();
		GUI.enabled = tmpGUIEnabled;
	}
	
	//-----------------------------------------------------------------------
	//  報告書メッセージ開封コールバック.
	//-----------------------------------------------------------------------
	private void CallBack_ReportMailSelectSubject( int result )
	{
		// Handles the same result codes as CallBack_RecvMailSelectSubject, but builds the info for
		// the report layout.
		if( result == 0 )
		{
			int index = GetMailIndexNo( mailArticle.mailInfo.mailId );
			MenuNetMailRecvListData list = refMenuMain.MailRecvList[ index ];
			MenuData.MailInfo reportMailInfo = new MenuData.MailInfo();
			// Reports carry no receiver list, so OnGUIMailArticle never reaches its receiver
			// branches for them.
			reportMailInfo.listReceiveUserData = null;
			reportMailInfo.date				= list.sendDate;
			reportMailInfo.mailId			= list.mailId;
			reportMailInfo.sendUserId		= list.sendUserId;
			reportMailInfo.mailType			= 1;
			reportMailInfo.divisionApplyType  = list.divisionApplyType;
			reportMailInfo.divisionId         = list.divisionId;
			reportMailInfo.divisionApplyJoinId= list.divisionApplyJoinId;
			reportMailInfo.approvalStatus     = list.approvalStatus;
			// The list row's numeric reportType is cast straight to MenuData.eReportType.
			reportMailInfo.reportType		= ( MenuData.eReportType )list.reportType;
			// Reports are always treated as unprotected, with reportFlg 1, which selects the
			// report layout and the precomputed body height.
			reportMailInfo.protectFlg		= 0;
			reportMailInfo.reportFlg			= 1;
			reportMailInfo.sendUserName		= list.sendUserName;
			reportMailInfo.subject			= list.subject;
			reportMailInfo.battleId			= list.battleId;
			reportMailInfo.areaId			= list.areaId;
			reportMailInfo.battleNumber		= list.battleNumber;
			reportMailInfo.receivedFlag		= list.receivedFlag;
			reportMailInfo.surveyId			= list.surveyId;
			reportMailInfo.surveyActiveFlg	= list.surveyActiveFlg;
			reportMailInfo.surveyAnsweredFlg = list.surveyAnsweredFlg;
			reportMailInfo.bRejectUser		= false;
			reportMailInfo.allSendFlg		= list.allSendFlg;
			MenuData.LastMailInfo = reportMailInfo;
			// A report's read state is sent with its own mailType and a protect flag of 0, then
			// the unread count is refreshed.
			if( 0 == list.readFlg )
			{
				list.readFlg = 1;
				refMenuMain.MailRecvList[ index ] = list;
				refMenuNetMain.SendReq_SetMailState( reportMailInfo.mailType, reportMailInfo.mailId, 0, 1, reportMailInfo.protectFlg );
				RequestUnreadMailNum();		// VIEWFIT
			}
			// This switches to the report window, not the received-mail window.
			refDispMain.ChangeMailReportWindow();
			InitMailArticle();
		}
		else if( result == 125 )
		{
			ComStronghold.Sound.PlaySeWarning();
			dialogState = eDialogState.CAUTION;
			refMenuMain.OpenCommonDialogMuteSE( MenuDialog_Base.eDialogType.WINDOW_S, new[] { MenuDialog_Base.eButtonType.OK } );//VIEWFIT
			refMenuMain.SetCommonDialogMsg( GetErrorMsg( result ) );
			// On result 125, the report list is reloaded instead of the inbox.
			RequestReport();
		}
	}
}
