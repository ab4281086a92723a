public partial class MenuWindow_Mail : MenuWindow_Base {

	/// <summary>
    /// 報酬の受け取りを完了させるかを決定.
    /// [ここまでレポート操作]
    /// </summary>
    private void
                    DecideButtonReport_Delete()
    {
        // A zero receivedFlag on the selected mail picks the REWARD2 dialog state and message; any
        // other value picks the plain GET_REWARD pair.
        bool        isNoReward                      = (refMenuMain.MailRecvList[GetMailIndexNo()].receivedFlag == 0);
        dialogState = (isNoReward) ? eDialogState.BATTLE_GET_REWARD2 : eDialogState.BATTLE_GET_REWARD;

        MenuDialog_Base.eButtonType[] buttonTypes       = new MenuDialog_Base.eButtonType[2];
        buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
        buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
        refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
        refMenuMain.SetCommonDialogMsg((isNoReward) ? nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_REPORT_GET_REWARD2 : nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_REPORT_GET_REWARD);
    }
	/// <summary>
    /// 報酬受取ボタン.
    /// </summary>
    private void
                    DecideButtonReport_GetReward()
    {
        // Any reportType whose integer value is below -1 marks an over-send report. The flag is
        // passed to the area, season and capitulation reward requests only.
        bool bOverSend = (int)mailArticle.mailInfo.reportType < -1 ? true : false;

        // Each report type gets its own request. Only the area defence report routes its reply to
        // CallBack_GetReward; every other type, including the three-card area report, uses
        // CallBack_GetDisAdvanceReward. A type not listed here sends nothing and registers no
        // callback.
        if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.BATTLE_AREA_GET_REWARD)              // エリア防衛報酬のメール
        {
            refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, false, bOverSend);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.BATTLE_AREA_GET_REWARD_3)        // エリア防衛報酬の3枚メール
        {
            refMenuNetMain.SendReq_GetMailAreaReward(mailArticle.mailInfo.areaId, mailArticle.mailInfo.battleNumber, false, bOverSend);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.HANDICAP_COUNTRY_BONUS)           // 国ハンデ報酬のメール
        {
            refMenuNetMain.SendReq_GetDisAdvanceReward();
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.LOGIN_BONUS)                     // ログインボーナス報酬のメール
        {
            refMenuNetMain.SendReq_GetLoginReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.EVENT_POINT ||
                    mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.EVENT_RANKING_REWARD)        // イベントポイント、ランキング報酬のメール
        {
            refMenuNetMain.SendReq_GetBattleEventReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.SEASON_REPORT_REWARD ||
                    mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.SEASON_DIVISION)             //在任中報酬、在籍中報酬メール
        {
            refMenuNetMain.SendReq_GetSeasonReward(bOverSend, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.BASE_CAPITULATION_BONUS ||
                mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.CAPITULATION_DIVISION)           // 在任中報酬、在籍中報酬メール
        {
            refMenuNetMain.SendReq_GetCapitulationReward(bOverSend, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.ARENA_REWARD_ENTRY)                  // エントリーボーナス
        {
            refMenuNetMain.SendReq_GetArenaReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.ARENA_REWARD_POINT)                  // ポイントボーナス
        {
            refMenuNetMain.SendReq_GetArenaReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.ARENA_REWARD_GET)                  // 結果報酬
        {
            refMenuNetMain.SendReq_GetArenaReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.HUGEBOSS_DEFEAT_REWARD)          // チャレンジ撃破
        {
            refMenuNetMain.SendReq_GetHugeBossDefeatReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);

        }
        else if (mailArticle.mailInfo.reportType == nsMenu.MenuData.eReportType.BOX_GACHA_REWARD)                  // ボックスガチャ報酬
        {
            refMenuNetMain.SendReq_GetBoxGachaReward(mailArticle.mailInfo.battleId, false);
            refMenuMain.SetCbNetRecvEvent(CallBack_GetDisAdvanceReward);
        }
    }

    /// <summary>
	/// 報酬受取のコールバック
	/// </summary>
 	/// <param name="result"></param>
    private void CallBack_GetReward(int result)
    {
        // 238 counts as success so the reward is still marked as received. Only the final message
        // differs, telling the player that cards which did not fit were discarded.
        if (result == nsCommon.Common.RESULT_ALL_OK || result == 238)   // 238 = ステージに入りきらなかったカードは破棄しました.表示用
        {
            // Clearing InitItemData after a successful claim marks the item data for reloading.
            nsStronghold.ComStronghold.InitItemData = false;
            nsMenu.MenuData.eResourceMessageMail    buttonID = nsMenu.MenuData.eResourceMessageMail.BUTTON_3_C;
            // The GET_REWARD_OFF state is set and the button is then disabled. Without both steps
            // the same reward could be requested again from this article.
            SetButtonOff(eButtonTypeReport.GET_REWARD_OFF, buttonID, nsSWF_UV_ID.sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_04, DecideButtonReport_GetReward);
            int     bitNo   = refDispMain.ResourceListMessageMail[(int)buttonID];
            mailArticle.buttonBottom.SetButtonEnable(bitNo, buttonHitId, false);
            // The flag is set both on the open article and on the list entry, so the article and
            // the list icons agree without another server round trip.
            mailArticle.mailInfo.receivedFlag = 1;
            {
                int     index   = GetMailIndexNo();
                // The entry is read, changed and stored back, so the change reaches the list even
                // when the element is a value type.
                nsMenu.MenuNetMailRecvListData  recv    = refMenuMain.MailRecvList[index];
                recv.receivedFlag = 1;
                refMenuMain.MailRecvList[index] = recv;
            }
            // The unclaimed-reward flag is rebuilt from the whole list. With an empty list it
            // stays false, and it becomes true if any entry still has receivedFlag 0.
            refMenuMain.NotReceivedRewardFlag = false;
            for (int i = 0; i < refMenuMain.MailRecvList.Count; ++i)
            {
                if (refMenuMain.MailRecvList[i].receivedFlag == 0)
                {
                    refMenuMain.NotReceivedRewardFlag = true;
                }
            }

            dialogState = eDialogState.ARTICLE_GET_REWARD;
            MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
            buttonTypes[0] = MenuDialog_Base.eButtonType.OK;
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            // Only RESULT_ALL_OK shows the normal message; the 238 path shows the over-card
            // message.
            if (result == nsCommon.Common.RESULT_ALL_OK)
            {
                refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD);
            }
            else
            {
                refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_CARD_3);
            }
        }
        else
        {
            // OpenDialogRewardError returns whether it could show a dialog for this code. Only
            // then does the state become REWARD_ERROR; otherwise the error is only logged and
            // dialogState is left unchanged.
            bool    result_ = nsStronghold.ComStronghold.ItemDialog.OpenDialogRewardError(result);
            if (result_)
            {
                dialogState = eDialogState.REWARD_ERROR;
            }
            else
            {
                nsCommon.Common.DebugLogError("報酬の受け取りで致命的なエラーが発生.");
            }
        }
    }

    private void CallBack_GetDisAdvanceReward(int result)
    {
        nsCommon.ComDebugLog.Log("testmeldarel");
        // This handler compares against a literal 0 where CallBack_GetReward uses RESULT_ALL_OK.
        // The message choice further down still uses RESULT_ALL_OK.
        if (result == 0 || result == 238)   // 238 = ステージに入りきらなかったカードは破棄しました.表示用
        {
            nsStronghold.ComStronghold.InitItemData = false;
            // 3.86 ボタンを「報酬を受け取る(2枚)」から「報酬を受け取る_01(1枚)」に変更
            nsMenu.MenuData.eResourceMessageMail buttonID = nsMenu.MenuData.eResourceMessageMail.BUTTON_2_R;
            // This handler switches off BUTTON_2_R with sprite DOT_02, while the area defence
            // handler uses BUTTON_3_C with DOT_04. This matches the button each kind of report
            // shows.
            SetButtonOff(eButtonTypeReport.GET_REWARD_OFF, buttonID, nsSWF_UV_ID.sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_GetReward);

            int bitNo = refDispMain.ResourceListMessageMail[(int)buttonID];
            mailArticle.buttonBottom.SetButtonEnable(bitNo, buttonHitId, false);
            mailArticle.mailInfo.receivedFlag = 1;
            {
                int index = GetMailIndexNo();
                nsMenu.MenuNetMailRecvListData recv = refMenuMain.MailRecvList[index];
                recv.receivedFlag = 1;
                refMenuMain.MailRecvList[index] = recv;
            }
            // The flag is rebuilt over the full list, as in CallBack_GetReward.
            refMenuMain.NotReceivedRewardFlag = false;
            for (int i = 0; i < refMenuMain.MailRecvList.Count; ++i)
            {
                if (refMenuMain.MailRecvList[i].receivedFlag == 0)
                {
                    refMenuMain.NotReceivedRewardFlag = true;
                }
            }

            dialogState = eDialogState.ARTICLE_GET_REWARD;
            MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
            buttonTypes[0] = MenuDialog_Base.eButtonType.OK;
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            if (result == nsCommon.Common.RESULT_ALL_OK)
            {
                refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD);
            }
            else
            {
                refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_CARD_3);
            }
        }
        else
        {
            bool result_ = nsStronghold.ComStronghold.ItemDialog.OpenDialogRewardError(result);
            if (result_)
            {
                dialogState = eDialogState.REWARD_ERROR;
            }
            else
            {
                nsCommon.Common.DebugLogError("報酬の受け取りで致命的なエラーが発生.");
            }
        }
    }

    /// <summary>
    /// レポートボタンを押したときに呼ばれる.
    /// </summary>
    private void
                    DecideButtonReport_AreaResult()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        GUIFader.StartFadeOut();
        // The area result request is sent after the fade-out starts, while the next and previous
        // scenes are recorded. Previous is set to the report view so the scene change can return
        // here.
        ComWorldMap.SendReqAreaResult((int)mailArticle.mailInfo.areaId);
        nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.WORLD_MAP_AREA_RESULT;
        nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_REPORT;
    }

    /// <summary>
    /// エリア選択ボタン.
    /// </summary>
    private void
                    DecideButtonReport_AreaSelect()
    {
        nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
        // The survey limit is checked on the server first; the scene change happens only in
        // CallBack_AreaSelect when the check passes.
        refMenuNetMain.SendReq_CheckMailSurveyLimit(mailArticle.mailInfo.surveyId);
        refMenuMain.SetCbNetRecvEvent(CallBack_AreaSelect);
    }

    private void CallBack_AreaSelect(int result)
    {
        if (result == nsCommon.Common.RESULT_ALL_OK)
        {
            GUIFader.StartFadeOut();
            nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.WORLD_MAP_QUESTIONARY;
            nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_REPORT;
            // The survey request uses the same surveyId that passed the limit check.
            ComWorldMap.SendReqAreaSurvey(mailArticle.mailInfo.surveyId);
        }
        else
        {
            dialogState = eDialogState.CAUTION;
            MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
            buttonTypes[0] = MenuDialog_Base.eButtonType.OK;
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            // 406 shows the war-end message; every other failure code shows the answer-limit
            // message.
            if (result == 406)
            {
                refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_SURVEY_INVALID_WAR_END);
            }
            else
            {
                refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_QUESTIONARY_LIMIT);
            }

            // 【機能追加】エリアアンケートに回答可能な状態になるまでボタンのデザインはアンケート回答済みとする
            SetButtonOff(eButtonTypeReport.SELECT_AREA_OFF, nsMenu.MenuData.eResourceMessageMail.BUTTON_2_R, nsSWF_UV_ID.sprite_uv_data.eSPRITE_UV_DATA.UV_ID_MSTX_MAIL_BTN_DOT_02, DecideButtonReport_AreaSelect);
            // The button is disabled as well as redrawn, so the survey cannot be started again
            // from this article after a failed check.
            int bitNo = refDispMain.ResourceListMessageMail[(int)nsMenu.MenuData.eResourceMessageMail.BUTTON_2_R];
            mailArticle.buttonBottom.SetButtonEnable(bitNo, buttonHitId, false);
        }
    }

    //----------------------
    // 受信用メールの処理
    //----------------------

    /// <summary>
    /// 「返信する」ボタン.
    /// </summary>
    private void
                    DecideButtonRecv_Reply()
    {
        nsStronghold.ComStronghold.Sound.PlaySeButton();
        // The article is saved in LastMailInfo before SetMailInfo so the new-mail window reads the
        // reply target from there.
        nsMenu.MenuData.LastMailInfo = mailArticle.mailInfo;
        SetMailInfo(nsMenu.MenuData.LastMailInfo);
        // bReply is set before switching to the NEW tab, so the new-mail window opens in reply
        // mode.
        mailNew.bReply = true;

        windowType = eWindowType.NEW;
        DecideTabButton((int)eTabType.NEW, false);
    }

    /// <summary>
    /// 「ブロックする」ボタン.
    /// </summary>
    private void
                    DecideButtonRecv_Blocked()
    {
        dialogState = eDialogState.ARTICLE_REGIST_BLACKLIST;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[2];
        buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
        buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
        refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
        // The sender name is passed in so the confirmation names the user to be blocked. The block
        // itself happens only after the YES choice in the ARTICLE_REGIST_BLACKLIST state.
        refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_REGIST_BLACKLIST, mailArticle.mailInfo.sendUserName);
    }

    /// <summary>
    /// 「削除する」ボタン.
    /// </summary>
    private void
                    DecideButtonRecv_MailDelete()
    {
        dialogState = eDialogState.ARTICLE_DELETE_MAIL;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[2];
        buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
        buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
        refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
        refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_DELETE);
    }

    /// <summary>
    /// 「承諾する」ボタン.
    /// </summary>
    private void
                    DecideButtonRecv_ApprovalMail()
    {
        // Both the approve and invite buttons send the same agree-check request; only the callback
        // differs.
        refMenuNetMain.SendReq_DivisionCheckInviteAgree(mailArticle.mailInfo.divisionApplyJoinId);
        refMenuMain.SetCbNetRecvEvent(CallBack_DecideButtonRecv_ApprovalMail);
    }

    /// <summary>
    /// 「承認」ボタン
    /// </summary>
    private void
                    DecideButtonRecv_InviteCancel()
    {
        refMenuNetMain.SendReq_DivisionCheckInviteAgree(mailArticle.mailInfo.divisionApplyJoinId);
        refMenuMain.SetCbNetRecvEvent(CallBack_DecideButtonRecv_InviteCancelMail);
    }

    /// <summary>
    /// 「承諾」ボタンのコールバック.
    /// </summary>
    /// <param name="result"></param>
    private void
                    CallBack_DecideButtonRecv_ApprovalMail(int result)
    {
        // CAUTION is set in advance for every error dialog below; only the final branch resets it
        // to NONE.
        dialogState = eDialogState.CAUTION;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
        buttonTypes[0] = MenuDialog_Base.eButtonType.OK;

        // 募集中の案件の作戦期間が終了している
        if (result == 3)
        {
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_INVITE_WAR_END);
        }
        else if (result == 169)    // 期限切れの案件
        {
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_INVITE_EXPIRATION);
        }
        else if (result == 170) // 参加不可な案件断
        {
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_SEND_FAILURE_NO_REMNANT_DIVISION);
        }
        // 加入済みもしくは代表者
        else if ((ComDivision.GetMyDivisionState() == ComDivision.eDivState.JOIN) &&
                            (ComDivision.GetMyDivisionPost() != ComDivision.ePostType.LEADER)
                    || result == 154)
        {
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_SUBSCRIBED);
        }
        else if (result == 162 || ComDivision.GetMyDivisionState() == ComDivision.eDivState.JOIN_APPLYING)
        {
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_PENDING_SUBSCRIPTION);
        }
        else if (ComDivision.GetMyDivisionPost() == ComDivision.ePostType.LEADER && ComDivision.GetMyDivisionState() == ComDivision.eDivState.JOIN_MERGE_APPLYING)
        {
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_M, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_PENDING_SUBSCRIPTION);
        }
        else
        {
            // The state is cleared before the coroutine so that no dialog handler reacts while the
            // squad data is being fetched.
            dialogState = eDialogState.NONE;
            StartCoroutine(ChangeWindow_ApprovalMail(mailArticle.mailInfo.divisionId));
        }
    }

    /// <summary>
    /// 「承諾」決定ボタンのコールバックからのコルーチン
    /// </summary>
    /// <param name="divisionId"></param>
    /// <returns></returns>
    private System.Collections.IEnumerator
                    ChangeWindow_ApprovalMail(int divisionId)
    {
        // 分隊情報取得
        ComDivision.NetMain.SendReqGetDivision(divisionId);

        // The coroutine polls RecvResult once per frame. While it equals -100000 it keeps waiting.
        // Any other value ends it; only RESULT_ALL_OK changes the scene.
        while (true)
        {
            if (ComDivision.NetMain.RecvResult == -100000)
            {
                yield return null;
            }
            else
            {
                // 分隊情報取得成功（情報取得を行っているオブジェクトが破棄されていなかった）
                if (ComDivision.NetMain.RecvResult == nsCommon.Common.RESULT_ALL_OK)
                {
                    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                    // The article is stored before the scene change so the new-mail scene can read
                    // the squad mail it is answering.
                    nsMenu.MenuData.LastMailInfo = mailArticle.mailInfo;
                    SetMailInfo(nsMenu.MenuData.LastMailInfo);

                    // 画面遷移(送信トレイへ)

                    nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
                    // The previous scene tells the new-mail scene that it was opened from an
                    // approval.
                    nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL;
                    GUIFader.StartFadeOut();
                    yield break;
                }
                //　承認済み
                else if (ComDivision.NetMain.RecvResult == 168)
                {
                    dialogState = eDialogState.CAUTION;
                    MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
                    buttonTypes[0] = MenuDialog_Base.eButtonType.OK;
                    refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
                    refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_NOT_INVITE_REPLY);
                    yield break;
                }
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// 「承認」ボタンのコールバック
    /// </summary>
    private void
                    CallBack_DecideButtonRecv_InviteCancelMail(int result)
    {
        // Only 169 stops the invite flow here; every other result, including other error codes,
        // goes on to fetch the squad.
        dialogState = eDialogState.CAUTION;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
        buttonTypes[0] = MenuDialog_Base.eButtonType.OK;

        // 期入切れチェック
        if (result == 169)
        {
            // エラー表示処理
            refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
            refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_INVITE_EXPIRATION);
        }
        else
        {
            dialogState = eDialogState.NONE;
            StartCoroutine(ChangeWindow_InviteCancelMail(mailArticle.mailInfo.divisionId));
        }
    }

    /// <summary>
    /// 「承認」決定ボタンのコールバックからのコルーチン
    /// </summary>
    /// <param name="divisionId"></param>
    /// <returns></returns>
    private System.Collections.IEnumerator
                    ChangeWindow_InviteCancelMail(int divisionId)
    {
        // 分隊情報取得
        ComDivision.NetMain.SendReqGetDivision(divisionId);

        // This uses the same polling rule as ChangeWindow_ApprovalMail: it waits while the result
        // is -100000 and ends on any other value.
        while (true)
        {
            if (ComDivision.NetMain.RecvResult == -100000)
            {
                yield return null;
            }
            else
            {
                // 分隊情報取得成功（情報取得を行っているオブジェクトが破棄されていなかった）
                if (ComDivision.NetMain.RecvResult == nsCommon.Common.RESULT_ALL_OK)
                {
                    nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
                    nsMenu.MenuData.LastMailInfo = mailArticle.mailInfo;
                    SetMailInfo(nsMenu.MenuData.LastMailInfo);

                    // 画面遷移(送信トレイへ)
                    nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_NEW;
                    // This differs from the approval flow only in the previous scene recorded for
                    // the new-mail screen.
                    nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL;
                    GUIFader.StartFadeOut();
                    yield break;
                }
                //　承認済み
                else if (ComDivision.NetMain.RecvResult == 168)
                {
                    dialogState = eDialogState.CAUTION;
                    MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[1];
                    buttonTypes[0] = MenuDialog_Base.eButtonType.OK;
                    refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
                    refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_DIVISION_NOT_INVITE_REPLY);
                    yield break;
                }
                yield break;
            }

            yield return null;
        }
    }
    //----------------------
    // 送信用メールの処理
    //----------------------

    /// <summary>
    /// 「再編集」ボタン.
    /// </summary>
    private void
                    DecideButtonSend_ReEdit()
    {
        nsStronghold.ComStronghold.Sound.PlaySeButton();
        nsMenu.MenuData.LastMailInfo = mailArticle.mailInfo;
        SetMailInfo(nsMenu.MenuData.LastMailInfo);
        // bReEdit is set before the tab switch so the new-mail window opens as an edit of the
        // saved article.
        mailNew.bReEdit = true;

        windowType = eWindowType.NEW;
        DecideTabButton((int)eTabType.NEW, false);
    }

    /// <summary>
    /// 「削除する」ボタン.
    /// </summary>
    private void
                    DecideButtonSend_MailDelete()
    {
        dialogState = eDialogState.ARTICLE_DELETE_MAIL;
        MenuDialog_Base.eButtonType[] buttonTypes = new MenuDialog_Base.eButtonType[2];
        buttonTypes[0] = MenuDialog_Base.eButtonType.YES;
        buttonTypes[1] = MenuDialog_Base.eButtonType.NO;
        refMenuMain.OpenCommonDialog(MenuDialog_Base.eDialogType.WINDOW_S, buttonTypes);
        refMenuMain.SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_MAIL_DELETE);
    }

    /// <summary>
    /// メールアイコンリクエスト
    /// </summary>
    private void
                    ResetMailIcon()
    {
        // アイコンリスト
        mail.mailIconList.Clear();
        // Capacity must drop to zero only after Clear, because List throws when Capacity is set
        // below Count.
        mail.mailIconList.Capacity = 0;
        if (mail.nowWindow == eTabType.RECV)
        {
            // Only the RECV and REPORT tabs get entries; on any other tab Capacity stays 0 and the
            // loop adds no icons.
            mail.mailIconList.Capacity = refMenuMain.MailRecvList.Count;
        }
        else if (mail.nowWindow == eTabType.REPORT)
        {
            mail.mailIconList.Capacity = refMenuMain.MailRecvList.Count;
        }

        // アイコンリストの作成
        for (int i = 0; i < mail.mailIconList.Capacity; ++i)
        {
            // Capacity is used as the entry count, one icon per MailRecvList entry, in list order.
            if (refMenuMain.MailRecvList[i].readFlg == 1)
            {
                if (mail.nowWindow == eTabType.REPORT)
                {
                    // Only the REPORT tab shows prize icons: a report with receivedFlag 0 gets the
                    // prize variant of its read or unread icon.
                    if (refMenuMain.MailRecvList[i].receivedFlag == 0)
                    {
                        mail.mailIconList.Add(refDispMain.ResourceMailIconAlreadyReadPrize);
                        continue;
                    }
                }
                mail.mailIconList.Add(refDispMain.ResourceMailIconAlreadyRead);
            }
            else
            {
                if (mail.nowWindow == eTabType.REPORT)
                {
                    if (refMenuMain.MailRecvList[i].receivedFlag == 0)
                    {
                        mail.mailIconList.Add(refDispMain.ResourceMailIconUnreadPrize);
                        continue;
                    }
                }
                mail.mailIconList.Add(refDispMain.ResourceMailIconUnread);
            }
        }
    }

    /// <summary>
    /// 受信データを見て、メニュー情報を更新する.
    /// </summary>
    private void
                    UpdateRecvData()
    {
        // Nothing is handled until the current queued request has completed, so each reply is
        // processed once it is ready.
        if (!refMenuNetMain.GetCurrentCueComplete())
        {
            return;
        }

        bool    bUpdate = false;
        // The unread count and report-read replies are handled before any tab check, so they apply
        // whatever tab is open.
        if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.MAIL_GET_UNREAD_MAIL_NUM)
        {
            UpdateUnreadMailNum();
        }
        // 閲覧した実施報告書の表示更新
        else if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.MAIL_GET_BODY)
        {

            // 実施報告書情報を更新する
            if (mailArticle.mailInfo.reportFlg == 1)
            {
                // 実施報告書情報を設定する
                MakeReportBody();
            }
            // 受信メール情報を更新する
            else if (mailArticle.mailInfo.mailType == 1)
            {
                // A non-report article is refreshed only when its mailType is 1.
                InitRecvMail();
            }
        }
        // 受信トレイ
        else if (mail.nowWindow == eTabType.RECV)
        {
            if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.MAIL_GET_RECV_LIST)
            {
                // MailListType 1 selects the inbox and 2 the report view. Any other value keeps
                // the current tab but still refreshes caption and icons.
                if (refMenuMain.MailListType == 1)
                {
                    mail.nowWindow = eTabType.RECV;
                    ChangeWindow_Recv(false);
                }
                else if (refMenuMain.MailListType == 2)
                {
                    mail.nowWindow = eTabType.REPORT;
                    ChangeWindow_Report(false);
                }
                ChangeCaption();
                // The icons are rebuilt after the window change, because ResetMailIcon reads the
                // nowWindow just set.
                ResetMailIcon();
                bUpdate = true;

                // 作戦中止メールから制作作戦画面へ行くイベント
                if(!refMenuMain.GetNextPageFlag && bFirstOpenRecvArticle)
                {
                    // The article opens only on the first list load and not when loading a further
                    // page. bFirstOpenRecvArticle is cleared so it happens once.
                    OpenRecvArticleWindow();
                    bFirstOpenRecvArticle = false;
                }
            }
        }
        // 送信トレイ
        else if (mail.nowWindow == eTabType.SEND)
        {
            if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.MAIL_GET_SEND_LIST)
            {
                UpdateSendMailList();
                bUpdate = true;
            }
        }
        // 実施報告書
        else if (mail.nowWindow == eTabType.REPORT)
        {
            if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.MAIL_GET_RECV_LIST)
            {
                UpdateReportList();
                ResetMailIcon();
                bUpdate = true;
                // テスト用.
                nsMenu.MenuData.EndProfiler();
            }
        }
        // 着信拒否
        else if (mail.nowWindow == eTabType.BLACK_LIST)
        {
            if (refMenuNetMain.GetCurrentCueType() == (int)nsMenu.eMenuNetParamType.MAIL_GET_BLACKLIST)
            {
                UpdateBlacklist();
                bUpdate = true;
            }
        }

        if (bUpdate)
        {
            // The next-page request flag is cleared only when a list reply for the open tab was
            // applied. Other replies leave paging pending.
            mail.bGetNextPage = false;
        }
    }

    /// <summary>
    /// 未読メッセージ数の更新.
    /// </summary>
    private void
                    UpdateUnreadMailNum()
    {
        // 実施報告書.
        int[] crDigitsReport = nsMenu.MenuData.GetDigits(refMenuMain.UnreadReportNum);
        // Index 7 of ResourceListMessage holds the report counter and index 8 the mail counter.
        int resTitle = refDispMain.ResourceListMessage[7];
        // Element 1 of the digits array is drawn into image 2484 and element 0 into 2485. A
        // texture of -1 hides the image, so a zero or absent element 1 leaves 2484 blank.
        if (crDigitsReport.Length > 1)
        {
            if (crDigitsReport[1] == 0)
            {
                refFlashUI.ReplaceImageTex(resTitle, 2484, (-1));
            }
            else
            {
                refFlashUI.ReplaceImageTex(resTitle, 2484, unreadMailTexList[crDigitsReport[1]]);
            }
        }
        else
        {
            refFlashUI.ReplaceImageTex(resTitle, 2484, (-1));
        }

        // Image 2485 is blanked when element 1 is 0, or when the only digit is 0. So a zero count
        // shows no number at all.
        if (crDigitsReport.Length > 1 && crDigitsReport[1] == 0)
        {
            refFlashUI.ReplaceImageTex(resTitle, 2485, (-1));
        }
        else if (crDigitsReport.Length == 1 && crDigitsReport[0] == 0)
        {
            refFlashUI.ReplaceImageTex(resTitle, 2485, (-1));
        }
        else
        {
            // unreadMailTexList is indexed by digit value, so it needs an entry for each digit 0
            // to 9.
            refFlashUI.ReplaceImageTex(resTitle, 2485, unreadMailTexList[crDigitsReport[0]]);
        }

        // 受信メール.
        int[] crDigitsMail = nsMenu.MenuData.GetDigits(refMenuMain.UnreadMailNum);
        resTitle = refDispMain.ResourceListMessage[8];
        if (crDigitsMail.Length > 1)
        {
            if (crDigitsMail[1] == 0)
            {
                refFlashUI.ReplaceImageTex(resTitle, 2484, (-1));
            }
            else
            {
                refFlashUI.ReplaceImageTex(resTitle, 2484, unreadMailTexList[crDigitsMail[1]]);
            }
        }
        else
        {
            refFlashUI.ReplaceImageTex(resTitle, 2484, (-1));
        }

        if (crDigitsMail.Length > 1 && crDigitsMail[1] == 0)
        {
            refFlashUI.ReplaceImageTex(resTitle, 2485, (-1));
        }
        else if (crDigitsMail.Length == 1 && crDigitsMail[0] == 0)
        {
            refFlashUI.ReplaceImageTex(resTitle, 2485, (-1));
        }
        else
        {
            refFlashUI.ReplaceImageTex(resTitle, 2485, unreadMailTexList[crDigitsMail[0]]);
        }
    }



    /// <summary>
    /// 受信トレイ更新.
    /// </summary>
    private void
                    UpdateRecvMailList()
    {
        // Image 2466 is swapped to 2514 and its button disabled when no mail is unread. The same
        // id is restored when at least one is unread.
        int resTitle = refDispMain.ResourceListMessage[0];

        //　未読なし
        if (refMenuMain.UnreadMailNum <= 0)
        {
            refFlashUI.ReplaceImageTex(resTitle, 2466, 2514);
            mail.button.SetButtonEnable(resTitle, buttonHitList[1], false);
        }
        else
        {
            refFlashUI.ReplaceImageTex(resTitle, 2466, 2466);
            mail.button.SetButtonEnable(resTitle, buttonHitList[1], true);
        }

        // ブロックする
        if (IsCheckMail())
        {
            refFlashUI.ReplaceImageTex(resTitle, 2482, 2482);
            mail.button.SetButtonEnable(resTitle, buttonHitList[0], true);
        }
        else
        {
            refFlashUI.ReplaceImageTex(resTitle, 2482, 2513);
            mail.button.SetButtonEnable(resTitle, buttonHitList[0], false);
        }
    }

    /// <summary>
    /// 送信トレイ更新.
    /// </summary>
    private void
                    UpdateSendMailList()
    {
        int resTitle = refDispMain.ResourceListMessage[0];

        // 削除する
        if (IsCheckMail())
        {
            refFlashUI.ReplaceImageTex(resTitle, 2482, 2482);
            mail.button.SetButtonEnable(resTitle, buttonHitList[2], true);
        }
        else
        {
            refFlashUI.ReplaceImageTex(resTitle, 2482, 2513);
            mail.button.SetButtonEnable(resTitle, buttonHitList[2], false);
        }
    }
}
