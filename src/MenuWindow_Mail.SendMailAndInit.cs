/*
 * Drives the mail screen of this menu window. It turns an item dialog's result into the reward
 * request that matches the opened mail's report type, and registers the callback that will handle
 * the server's reply. It also tracks hover state on the new-mail input fields and cleans up and
 * checks the recipient list and subject before sending. Finally, it sets up the buttons and the
 * up/down arrows for received, sent and report mail. Opened mail is read from mailArticle.mailInfo
 * and composition state from mailNew, while the per-mail lists in refMenuMain are indexed by
 * GetMailIndexNo(). ShapingAddress has to run before SendMail, because SendMail reads the
 * strAdressDefinition list that ShapingAddress fills.
 */
using UnityEngine;
using System;

using nsStronghold;
using nsCommon;
using nsSWF_UV_ID;

using nsMenu;

public partial class MenuWindow_Mail : MenuWindow_Base
{

    //添付品を含むCallBack
    private bool WaitRewardError()
    {
        // True only when the report type, cast to int, is below -1. For example, -2 gives true,
        // while -1 or 0 give false. The flag is passed only to the area, season and capitulation
        // reward requests.
        bool advanceFlag = ( (int)mailArticle.mailInfo.reportType < -1) ? true : false;
        // NONE means the dialog has no result yet, so false is returned and a caller polling this
        // method keeps waiting. Each later branch returns true, which ends the wait.
        if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.NONE)
        {
            return false;
        }
        else if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
        {
            // The COMPLETE branch sends the matching claim request with its boolean argument set
            // to false. Only the plain BATTLE_AREA_GET_REWARD type routes the reply to
            // CallBack_GetReward; every other matched type uses CallBack_GetDisAdvanceReward.
            if (mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD)
            {
                refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, false, advanceFlag);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD+MenuSender.ADVANCE_BATTLE_AREA_GET_REWARD )
            {
                // A report type can be a base enum value plus a MenuSender offset, and each such
                // sum is compared as its own case. This one sends the same area request as the
                // base type but registers a different callback.
                refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, false, advanceFlag);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.HANDICAP_COUNTRY_BONUS)
            {
                // This request takes no mail identifiers and no flag, so the COMPLETE and FORCE
                // branches send identical calls for this type.
                refMenuNetMain.SendReq_GetDisAdvanceReward();
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.LOGIN_BONUS)
            {
                refMenuNetMain.SendReq_GetLoginReward(mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_POINT ||
                     mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_RANKING_REWARD)
			{
                // EVENT_POINT and EVENT_RANKING_REWARD share one request keyed by battleId.
                refMenuNetMain.SendReq_GetBattleEventReward(mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
			}
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD ||
                     mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD +  MenuSender.ADVANCE_SEASON_REPORT_REWARD)
            {
                // The season request carries no mail id. The base type and its offset variant
                // share this branch and are told apart only through advanceFlag.
                refMenuNetMain.SendReq_GetSeasonReward(advanceFlag, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS ||
                     mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS + MenuSender.BASE_CAPITULATION_ADVANCE_BONUS)
            {
                // Same pattern as the season branch: the base type and the offset type both land
                // here, and only advanceFlag differs between them.
                refMenuNetMain.SendReq_GetCapitulationReward(advanceFlag, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_ENTRY)
            {
                // ENTRY, POINT and GET are three arena types that send the same arena request with
                // battleId. They are kept as separate branches.
                refMenuNetMain.SendReq_GetArenaReward( mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_POINT)
            {
                refMenuNetMain.SendReq_GetArenaReward( mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_GET)
            {
                refMenuNetMain.SendReq_GetArenaReward( mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.HUGEBOSS_DEFEAT_REWARD)
            {
                // The huge boss reward is claimed by battleId, like the arena and box gacha
                // rewards.
                refMenuNetMain.SendReq_GetHugeBossDefeatReward(mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BOX_GACHA_REWARD)
            {
                refMenuNetMain.SendReq_GetBoxGachaReward( mailArticle.mailInfo.battleId, false);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            // True is returned for every COMPLETE result, even when the report type matched no
            // branch and nothing was sent.
            return true;
        }
        else if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.FORCE)
        {
            // The FORCE branch mirrors COMPLETE case by case; the only difference is true instead
            // of false for the boolean argument. A report type added to one branch must also be
            // added to the other, or that result will send nothing for it.
            if (mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD)
            {
                refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, true, advanceFlag);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD+MenuSender.ADVANCE_BATTLE_AREA_GET_REWARD )
            {
                refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, true, advanceFlag);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.HANDICAP_COUNTRY_BONUS)
            {
                refMenuNetMain.SendReq_GetDisAdvanceReward();
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.LOGIN_BONUS)
            {
                refMenuNetMain.SendReq_GetLoginReward(mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_POINT ||
                     mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_RANKING_REWARD)
			{
                refMenuNetMain.SendReq_GetBattleEventReward(mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
			}
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD ||
                     mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD +  MenuSender.ADVANCE_SEASON_REPORT_REWARD)
            {
                // advanceFlag is forwarded unchanged, with true as the second argument.
                refMenuNetMain.SendReq_GetSeasonReward(advanceFlag, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS ||
                     mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS + MenuSender.BASE_CAPITULATION_ADVANCE_BONUS)
            {
                refMenuNetMain.SendReq_GetCapitulationReward(advanceFlag, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_ENTRY)
            {
                refMenuNetMain.SendReq_GetArenaReward( mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_POINT)
            {
                refMenuNetMain.SendReq_GetArenaReward( mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_GET)
            {
                refMenuNetMain.SendReq_GetArenaReward( mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }

            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.HUGEBOSS_DEFEAT_REWARD)
            {
                refMenuNetMain.SendReq_GetHugeBossDefeatReward(mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BOX_GACHA_REWARD)
            {
                refMenuNetMain.SendReq_GetBoxGachaReward( mailArticle.mailInfo.battleId, true);
                refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
            }
            // As with COMPLETE, true is returned whether or not a request was sent.
            return true;
        }
        else if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.CANCEL)
        {
            // CANCEL ends the wait without sending a request or registering a callback.
            return true;
        }
        // Any result other than the four handled values is treated like NONE and keeps the caller
        // waiting.
        return false;
    }

    //すべて開封CallBack
    private bool WaitRewardAllError()
    {
        // Same dialog protocol as WaitRewardError, but for claiming all mail at once. A single
        // request covers every mail regardless of report type, and its reply always goes to
        // CallBack_ReportAllReaded.
        if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.NONE)
        {
            return false;
        }
        else if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.COMPLETE)
        {
            refMenuNetMain.SendReq_GetMailAllReward(false); //あきらめ再送含まない
            refMenuMain.SetCbNetRecvEvent(CallBack_ReportAllReaded);
            return true;
        }
        else if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.FORCE)
        {
            refMenuNetMain.SendReq_GetMailAllReward(true); //あきらめ再送する可能性あり
            refMenuMain.SetCbNetRecvEvent(CallBack_ReportAllReaded);
            return true;
        }
        else if (ComStronghold.ItemDialog.Result == StrongholdItemDialog.eResult.CANCEL)
        {
            return true;
        }
        return false;
    }

    //メール詳細を初期化
    public void SetMailInfo(MenuData.MailInfo mailInfo)
    {
        // Stores the info on mailNew, the composition state, not on mailArticle, which the detail
        // views read.
        mailNew.mailInfo = mailInfo;
    }

    /*
     * メール新規作成画面
     * フィールド
     */
    public void UpdateEntryFieldNewMail()
    {
        //name
        int fieldIndexAdress = refDispMain.ResourceListMessageMail[2];
        // Each of the three fields follows the same pattern. The current hit state is compared
        // with the one stored on the previous call. Entering (NONE to RANGE) plays frames 1–2,
        // leaving (RANGE to NONE) plays frames 3–4, and no animation plays when the state is
        // unchanged.
        enHitState nowHitState = enHitState.eHIT_NONE;
        // The address field is hit-tested against the search text id, while the other two fields
        // use their input text ids.
        nowHitState = refFlashUI.CheckClickHitPos(fieldIndexAdress, (int)nsFont_WebView.WebView.eTextID.FIELD_MAIL_SEARCH);
        if (nowHitState == enHitState.eHIT_RANGE && mailNew.hitStateLastName == enHitState.eHIT_NONE)
            refFlashUI.PlayAnimeOnce(fieldIndexAdress, 1, 2);
        else if (nowHitState == enHitState.eHIT_NONE && mailNew.hitStateLastName == enHitState.eHIT_RANGE)
            refFlashUI.PlayAnimeOnce(fieldIndexAdress, 3, 4);
        // Storing the state is what makes each animation fire once per transition. Without it, the
        // enter animation would replay on every call while the pointer stays in range.
        mailNew.hitStateLastName = nowHitState;

        //subject
        fieldIndexAdress = refDispMain.ResourceListMessageMail[3];
        // The subject field uses resource slot 3 and its own last-state field, so its hover is
        // tracked independently of the address field.
        nowHitState = refFlashUI.CheckClickHitPos(fieldIndexAdress, (int)nsFont_WebView.WebView.eTextID.FIELD_MAIL_INPUT_SUBJECT);
        if (nowHitState == enHitState.eHIT_RANGE && mailNew.hitStateLastSubject == enHitState.eHIT_NONE)
            refFlashUI.PlayAnimeOnce(fieldIndexAdress, 1, 2);
        else if (nowHitState == enHitState.eHIT_NONE && mailNew.hitStateLastSubject == enHitState.eHIT_RANGE)
            refFlashUI.PlayAnimeOnce(fieldIndexAdress, 3, 4);
        mailNew.hitStateLastSubject = nowHitState;

        //content
        fieldIndexAdress = refDispMain.ResourceListMessageMail[4];
        // The content field uses resource slot 4 with the same enter/leave rule.
        nowHitState = refFlashUI.CheckClickHitPos(fieldIndexAdress, (int)nsFont_WebView.WebView.eTextID.FIELD_MAIL_INPUT_MESSAGE);
        if (nowHitState == enHitState.eHIT_RANGE && mailNew.hitStateLastContent == enHitState.eHIT_NONE)
            refFlashUI.PlayAnimeOnce(fieldIndexAdress, 1, 2);
        else if (nowHitState == enHitState.eHIT_NONE && mailNew.hitStateLastContent == enHitState.eHIT_RANGE)
            refFlashUI.PlayAnimeOnce(fieldIndexAdress, 3, 4);
        mailNew.hitStateLastContent = nowHitState;
    }

    //宛先チェック
    private int ShapingAddress()
    {
        // The whole string is trimmed before splitting on commas, so leading and trailing spaces
        // do not create blank entries at the ends.
        mailNew.strAdress = mailNew.strAdress.Trim();
        mailNew.strAdressMulti = mailNew.strAdress.Split(',');

        // Normal input reaches the loop below, where blank entries are counted out.
        if (mailNew.strAdressMulti.Length == 0)
        {
            return MenuSender.MAIL_STATUS_NEED_ADDRESS;
        }

        // counter counts every non-blank entry, duplicates included, while strAdressDefinition
        // keeps only unique names. For example, " a, ,b,a " trims to "a, ,b,a" and splits into a,
        // " ", b, a. The blank entry is skipped, counter ends at 3, and the list holds a and b.
        int counter = 0;
        // Clearing first is required because setting Capacity below the list's Count throws. After
        // Clear, Count is zero, so shrinking the capacity to zero is allowed, and nothing is left
        // over from an earlier check.
        mailNew.strAdressDefinition.Clear();
        mailNew.strAdressDefinition.Capacity = 0;


        for (int i = 0; i < mailNew.strAdressMulti.Length; i++)
        {

            // Entries that are empty or only whitespace, as produced by ",," or a trailing comma,
            // are skipped and not counted.
            if ( mailNew.strAdressMulti[i].Trim().Length == 0   //空のとき、連続で","が続いても空とみなす
              || mailNew.strAdressMulti[i].IndexOf(',') == 0 )
            {
                continue;
            }

            // The trimmed name is written back into strAdressMulti, so later readers of that array
            // see it without spaces.
            mailNew.strAdressMulti[i] = mailNew.strAdressMulti[i].Trim();
            counter++;
            nsCommon.Common.DebugLog("MailTo:" + mailNew.strAdressMulti[i]);

            // List<string>.Contains uses ordinal, case-sensitive string equality, so "Abc" and
            // "abc" are both kept as separate recipients.
            if (!mailNew.strAdressDefinition.Contains(mailNew.strAdressMulti[i]))
            {
                mailNew.strAdressDefinition.Add(mailNew.strAdressMulti[i]);
            }
        }

        // Zero means every entry was blank. For example, input ",,," passes the split but ends
        // here with NEED_ADDRESS.
        if (counter == 0)
        {
            return MenuSender.MAIL_STATUS_NEED_ADDRESS;
        }

        // The subject is checked only after the address passes, so when both are missing the
        // address status is the one returned. The trimmed subject is stored back, and the content
        // is not checked at all.
        mailNew.strSubject = mailNew.strSubject.Trim();
        if (mailNew.strSubject.Length == 0)
        {
            return MenuSender.MAIL_STATUS_NEED_SUBJECT;
        }

        // Reaching this point means at least one address survived and the subject is non-blank.
        return MenuSender.MAIL_STATUS_SUCCESS;

    }

    //送信ボタンを押す
    private void SendMail()
    {
        //送信開始
        if (mailNew.strAdressDefinition[0] == MenuData.TO_DIVISION_ALL)
        {
            // Only the first unique recipient decides the list type. If it equals TO_DIVISION_ALL,
            // the whole list is sent as DIVISION; otherwise it is sent as USER, even if
            // TO_DIVISION_ALL appears later in the list.
            refMenuNetMain.SendReq_SendNewMailList(1, mailNew.strAdressDefinition.ToArray(), mailNew.strSubject, mailNew.strContent, (int)NET_DEF.MAIL_LIST_TYPE.DIVISION);
        }
        else
        {
            refMenuNetMain.SendReq_SendNewMailList(1, mailNew.strAdressDefinition.ToArray(), mailNew.strSubject, mailNew.strContent, (int)NET_DEF.MAIL_LIST_TYPE.USER);
        }
        // The callback is registered right after the request, so the reply to this send is handled
        // by CallBack_SendMail.
        refMenuMain.SetCbNetRecvEvent(CallBack_SendMail);
    }


    //送信 Callback
    private void CallBack_SendMail(int result)
    {
        // The raw code is always kept in sendResult. The success flag becomes true only for 0 and
        // false for the two listed error codes; any other code leaves bSendMailSuccess as it was,
        // so sendResult is the complete record.
        mailNew.sendResult = result;
        if (result == 0)
        {
            mailNew.bSendMailSuccess = true;
        }
        else if (result == (int)NET_DEF.ERROR_CODE.ERROR_OTHER_MAIL_PROTECTION_END)
        {
            mailNew.bSendMailSuccess = false;

        }
        else if (result == (int)NET_DEF.ERROR_CODE.ERROR_OTHER_REJECT_MAIL)
        {
            mailNew.bSendMailSuccess = false;
        }
    }

    /*
     * メール詳細
     */
    private void InitRecvMail()
    {
        // The same index is used for MailRecvList and RecvMailProtectList below, so those lists
        // are read in parallel for the opened mail.
        int mailIndex = GetMailIndexNo();
        int buttonIndexMailRecvButton = refDispMain.ResourceListMessageMail[1];
        int fieldIndexMailRecvButton = 2538;



        // A sender id of zero or more gets a reply button. A negative sender id gets no reply
        // button, and ReplaceImageTex is called with -1 as its last argument instead.
        if(mailArticle.mailInfo.sendUserId >= 0)
        {
            mailArticle.buttonTop.AddButton(buttonIndexMailRecvButton, fieldIndexMailRecvButton, DecideButtonRecv_Reply);
            refFlashUI.ReplaceImageTex(buttonIndexMailRecvButton, 2528,
            2528);
        }
        else
        {
            refFlashUI.ReplaceImageTex(buttonIndexMailRecvButton, 2528,
                -1);
        }


        // 陣地管理メールか否か
        if (refMenuMain.MailRecvList[mailIndex].divisionApplyType == (int)(NET_DEF.MAIL_LIST_TYPE.MANAGER))
        {
            // 回答待ちなら
            if (refMenuMain.MailRecvList[mailIndex].approvalStatus == 0)
            {
                // Manager-type mail whose approvalStatus is 0 gets approve and invite-cancel
                // buttons in the two slots. The method then returns early, so the delete and block
                // buttons below are not set up for it.
                SetButton(eButtonTypeReport.APPROVAL_MAIL, MenuData.eResourceMessageMail.BUTTON_2_L,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_01, DecideButtonRecv_ApprovalMail);
                SetButton(eButtonTypeReport.INVITE_CANCEL, MenuData.eResourceMessageMail.BUTTON_2_R,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonRecv_InviteCancel);
                return;
            }
        }

        // Delete is enabled only when the protect entry equals INVALID; any other protect value
        // shows the disabled delete button in the same slot.
        if (refMenuMain.RecvMailProtectList[mailIndex] == (int)NET_DEF.MAIL_PROTECT.INVALID)
        {
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_2_L,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_01, DecideButtonRecv_MailDelete);
        }
        else
        {
            SetButtonOff(eButtonTypeReport.DELETE_OFF, MenuData.eResourceMessageMail.BUTTON_2_L,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_01, DecideButtonRecv_MailDelete);
        }

        // Block is enabled only when all three checks pass: the sender is not the current user, is
        // not already rejected, and is not the system sender. Otherwise the disabled block button
        // is shown.
        if (mailArticle.mailInfo.sendUserId != ComUser.ComUserGetUserId() && 
            !mailArticle.mailInfo.bRejectUser && mailArticle.mailInfo.sendUserId != MenuData.SENDER_USER_ID_SYSTEM)
        {
            SetButton(eButtonTypeReport.BLOCK_ON, MenuData.eResourceMessageMail.BUTTON_2_R,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonRecv_Blocked);
        }
        else
        {
            SetButtonOff(eButtonTypeReport.BLOCK_OFF, MenuData.eResourceMessageMail.BUTTON_2_R,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonRecv_Blocked);
        }
    }

    /// <summary>
    /// Sent mail always gets the re-edit button, plus a single delete button in the BUTTON_1 slot.
    /// That delete button is enabled only when the SendMailProtectList entry for the current index
    /// equals INVALID.
    /// </summary>
    private void InitSendMail()
    {
        int buttonIndexMailSendButton = refDispMain.ResourceListMessageMail[1];
        int fieldIndexMailSendButton = 2538;

        mailArticle.buttonTop.AddButton(buttonIndexMailSendButton, fieldIndexMailSendButton, DecideButtonSend_ReEdit);
        refFlashUI.ReplaceImageTex(buttonIndexMailSendButton, 2528,
            2526);

        //----------------------
        //送信済みメール 削除不可か
        int mailIndex = GetMailIndexNo();

        if (refMenuMain.SendMailProtectList[mailIndex] == (int)NET_DEF.MAIL_PROTECT.INVALID)
        {
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_1,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_00, DecideButtonSend_MailDelete);
        }
        else
        {
            SetButtonOff(eButtonTypeReport.DELETE_OFF, MenuData.eResourceMessageMail.BUTTON_1,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_00, DecideButtonSend_MailDelete);
        }
    }

    private void InitReportMail()
    {
        // The report type picks the button layout. SORTIE and SORTIE_AUTO set no buttons here, and
        // any type not listed falls to the single delete button at the end.
        if (mailArticle.mailInfo.reportType == MenuData.eReportType.SORTIE)
        {
            //sortie report
        }
        else if (mailArticle.mailInfo.reportType == MenuData.eReportType.PRESENT
            || mailArticle.mailInfo.reportType == MenuData.eReportType.HANDICAP_COUNTRY_BONUS
            || mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_POINT
            || mailArticle.mailInfo.reportType == MenuData.eReportType.EVENT_RANKING_REWARD
            || mailArticle.mailInfo.reportType == MenuData.eReportType.LOGIN_BONUS
            || mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD
            || mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS
            || mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_ENTRY
            || mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_POINT
            || mailArticle.mailInfo.reportType == MenuData.eReportType.ARENA_REWARD_GET
            || mailArticle.mailInfo.reportType == MenuData.eReportType.HUGEBOSS_DEFEAT_REWARD
            || mailArticle.mailInfo.reportType == MenuData.eReportType.BOX_GACHA_REWARD
            || mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD + MenuSender.ADVANCE_BATTLE_AREA_GET_REWARD
            || mailArticle.mailInfo.reportType == MenuData.eReportType.SEASON_REPORT_REWARD  + MenuSender.ADVANCE_SEASON_REPORT_REWARD 
            || mailArticle.mailInfo.reportType == MenuData.eReportType.BASE_CAPITULATION_BONUS + MenuSender.BASE_CAPITULATION_ADVANCE_BONUS 
            )
        {
            // Reward-carrying types use a two-button layout: delete on the left and claim on the
            // right. The offset variants of area, season and capitulation are included in this
            // group.
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_2_L,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_01, DecideButtonReport_Delete);

            // 添付品未受取/受取済み
            if (mailArticle.mailInfo.receivedFlag == 0)
            {
                // The claim button is enabled for receivedFlag 0 and disabled for 1. Any other
                // value leaves the right slot without a button.
                SetButton(eButtonTypeReport.GET_REWARD_ON, MenuData.eResourceMessageMail.BUTTON_2_R,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_GetReward);
            }
            else if (mailArticle.mailInfo.receivedFlag == 1)
            {
                SetButtonOff(eButtonTypeReport.GET_REWARD_OFF, MenuData.eResourceMessageMail.BUTTON_2_R,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_GetReward);
            }
        }
        else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_NO_REWARD)
        {
            // Area reports without a reward put an area-result button where the claim button would
            // be.
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_2_L,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_01, DecideButtonReport_Delete);

            SetButton(eButtonTypeReport.AREA_RESULT, MenuData.eResourceMessageMail.BUTTON_2_R,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_AreaResult);
        }
        else if (mailArticle.mailInfo.reportType == MenuData.eReportType.QUESTIONARY ||
            mailArticle.mailInfo.reportType == MenuData.eReportType.QUESTIONARY_LOSS)
        {
            // Questionnaire mail takes its survey state from MenuData.LastMailInfo, not from the
            // opened mail's own info.
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_2_L,
            sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_01, DecideButtonReport_Delete);

            //アンケート受付中
            if (MenuData.LastMailInfo.surveyActiveFlg == 0 ||
                MenuData.LastMailInfo.surveyAnsweredFlg == 1)
            {
                // The area select button is disabled when the survey is not active or has already
                // been answered, and enabled only when it is active and unanswered.
                SetButtonOff(eButtonTypeReport.SELECT_AREA_OFF, MenuData.eResourceMessageMail.BUTTON_2_R,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_AreaSelect);
            }
            else
            {
                SetButton(eButtonTypeReport.SELECT_AREA_ON, MenuData.eResourceMessageMail.BUTTON_2_R,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_AreaSelect);
            }
            // The list entry is read into a local, updated with the survey flags from
            // LastMailInfo, and assigned back, so the list holds the latest survey state for this
            // mail.
            int mailIndex = GetMailIndexNo();
            MenuNetMailRecvListData tmp = refMenuMain.MailRecvList[mailIndex];
            tmp.surveyActiveFlg = MenuData.LastMailInfo.surveyActiveFlg;
            tmp.surveyAnsweredFlg = MenuData.LastMailInfo.surveyAnsweredFlg;
            refMenuMain.MailRecvList[mailIndex] = tmp;

        }
        else if (mailArticle.mailInfo.reportType == MenuData.eReportType.SORTIE_AUTO)
        {
        }
        else if (mailArticle.mailInfo.reportType == MenuData.eReportType.BATTLE_AREA_GET_REWARD)
        {
            // The plain BATTLE_AREA_GET_REWARD type uses the three-button layout: delete, claim
            // and area result. Its offset variant was grouped with the two-button reward types
            // above.
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_3_L,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_03, DecideButtonReport_Delete);

            // 添付品未受取/受取済み
            if (mailArticle.mailInfo.receivedFlag == 0)
            {
                SetButton(eButtonTypeReport.GET_REWARD_ON, MenuData.eResourceMessageMail.BUTTON_3_C,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_04, DecideButtonReport_GetReward);
            }
            else if (mailArticle.mailInfo.receivedFlag == 1)
            {
                SetButtonOff(eButtonTypeReport.GET_REWARD_OFF, MenuData.eResourceMessageMail.BUTTON_3_C,
                    sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_04, DecideButtonReport_GetReward);
            }

            SetButton(eButtonTypeReport.AREA_RESULT, MenuData.eResourceMessageMail.BUTTON_3_R,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_05, DecideButtonReport_AreaResult);
        }
        else
        {
            // Any type not handled above gets only a delete button, in the single-button slot.
            SetButton(eButtonTypeReport.DELETE_ON, MenuData.eResourceMessageMail.BUTTON_1,
                sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_00, DecideButtonReport_Delete);
        }
    }

    private void SetButtonArrow()
    {
        int mailIndex = GetMailIndexNo();

        int buttonListMailArrow = refDispMain.ResourceListMessageMail[5];
        // Both arrows sit in the same resource slot. Each gets its own text id, callback and four
        // frame numbers.
        mailArticle.buttonBottom.AddButton(buttonListMailArrow, (int)nsFont_WebView.WebView.eTextID.ARROW_MAIL_UP, DecideButton_ArrowUp,
            1, 2, 3, 4);
        mailArticle.buttonBottom.AddButton(buttonListMailArrow, (int)nsFont_WebView.WebView.eTextID.ARROW_MAIL_BOTTOM, DecideButton_ArrowLow,
            6, 7, 8, 9);

        // The REPORT and RECV tabs count the received list and the SEND tab counts the sent list;
        // any other tab leaves the total at 0.
        int mailTotalNum = 0;
        if (mail.nowWindow == eTabType.REPORT || mail.nowWindow == eTabType.RECV)
        {
            mailTotalNum = refMenuMain.MailRecvList.Count;
        }
        else if (mail.nowWindow == eTabType.SEND)
        {
            mailTotalNum = refMenuMain.MailSendList.Count;
        }


        // The default index is treated as the top of the list, so the up arrow is hidden and the
        // down arrow is shown only when there is more than one mail.
        if (mailIndex == (int)MenuData.DEFAULT_MAIL_INDEX)
        {
            if (mailTotalNum == 1)
            {
                SetDrawButtonArrow(eButtonTypeArrow.UP, false);
                SetDrawButtonArrow(eButtonTypeArrow.LOW, false);

            }
            else
            {
                SetDrawButtonArrow(eButtonTypeArrow.UP, false);
                SetDrawButtonArrow(eButtonTypeArrow.LOW, true);
            }


        }
        else if (mailIndex == mailTotalNum - 1)
        {

            SetDrawButtonArrow(eButtonTypeArrow.LOW, false);
            SetDrawButtonArrow(eButtonTypeArrow.UP, true);

        }
        else
        {
            // Any index between the ends shows both arrows; with 5 mails, index 2 is one such
            // case.
            SetDrawButtonArrow(eButtonTypeArrow.UP, true);
            SetDrawButtonArrow(eButtonTypeArrow.LOW, true);
        }
    }

}
