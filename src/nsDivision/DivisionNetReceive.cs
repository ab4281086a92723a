/*
 * Drains the division network request queue once per frame and routes each server reply. Update
 * first completes any pending logout once the fade-out has finished, then, while DivisionNetMain
 * still holds queued requests, advances it and passes the current request type to RecvMain.
 * RecvMain fetches the reply, drops it if a cancel is pending, and sends a nonzero result either
 * to a logout path or to a per-screen error notification. Otherwise it calls the handler picked
 * from m_RecvFuncList by the type's enum value, and that handler stores the reply on ComDivision
 * for screens to read. Two static timestamps record when user-division and thread-list data last
 * arrived, so callers can poll whether a refresh is due.
 */
using UnityEngine;
using nsCOMMON;
using nsStronghold;

namespace nsDivision
{
    public class DivisionNetReceive
    {
        #region delegate
        //厳密にはdelegateの宣言というよりも、delegateに
        //メソッドへの参照を代入する関数ポインタの型を定義している
        private delegate void RecvDelegate(nsNetBase.ComNetBaseParam hParamBase);
        #endregion

        //------------------------------------------------------------
        #region 定数
        //ユーザー所属騎士団情報取得間隔(秒)
        private const int UPDATE_TIME_USER_DIVISION = 291;
        //掲示板情報取得間隔(秒)
        private const int UPDATE_TIME_THREAD_LIST = 60;
        #endregion
        //------------------------------------------------------------
        #region 変数
        private RecvDelegate[] m_RecvFuncList = null;

        /// <summary>
        /// Set from outside through CancelCueType; while it is not NONE, the next reply RecvMain
        /// pulls is discarded and the value goes back to NONE.
        /// </summary>
        private eDivisonNetParamType m_CancelCueType = eDivisonNetParamType.NONE;
        /// <summary>
        /// Request type of the last reply that failed without forcing a logout; RecvMain writes it
        /// and this class never clears it.
        /// </summary>
        private eDivisonNetParamType m_ErrorCueType = eDivisonNetParamType.NONE;
        /// <summary>
        /// Static, so the values outlive any one receiver instance; they stay 0 until the first
        /// matching reply arrives.
        /// </summary>
        private static float mUpdateTimeUserDivision;
        private static float mUpdateTimeThreadList;
        private DivisionNetMain m_NetMain = null;

        /// <summary>
        /// Set together when a reply forces a logout; Update waits until the fade-out ends before
        /// acting on them and then clears m_IsError.
        /// </summary>
        private bool m_IsError;
        private int m_ErrorCode;
        #endregion
        //------------------------------------------------------------

        /// <summary>
        /// constructor
        /// </summary>
        public DivisionNetReceive(DbAccess db)
        {
            m_CancelCueType = eDivisonNetParamType.NONE;
            m_ErrorCueType = eDivisonNetParamType.NONE;

            //DivisionNetMain 作成
            m_NetMain = new DivisionNetMain(db);
            // Published so that handlers and screens reach this same instance through
            // ComDivision.NetMain; RecvMain writes RecvResult by that path.
            ComDivision.NetMain = m_NetMain;

            // RecvMain calls the entry at index (int)hType, so entry k must handle the request
            // type whose enum value is k. Because the array size is the constant NUM, the
            // initializer must list exactly NUM entries or it will not compile.
            m_RecvFuncList = new RecvDelegate[(int)eDivisonNetParamType.NUM]{
            //騎士団作成
            RecvCreateDivisionParam,
            //プロフ文編集
            RecvEditProfileParam,
            //騎士団名編集
            RecvEditDivisionNameParam,
            //募集フラグ
            RecvEditRecruitingFlagParam,
            //騎士団情報
            RecvGetDivisionParam,
            //所属騎士団情報
            RecvGetUserDivisionParam,
            //申請情報
            RecvGetApplyJoinParam,
            //騎士団順位情報
            RecvGetDivisionRankingParam,
            //騎士団沿革履歴情報
            RecvGetDivisionHistoryParam,
            //申請一覧
            RecvGetApplyJoinList,
            //メンバー一覧
            RecvGetMemberList,
            //騎士団脱退
            RecvRetireDivision,
            //役職任命
            RecvAppointPost,
            //スレ作成
            RecvCreateThread,
            //スレ削除
            RecvDeleteThread,
            //コメント書き込み
            RecvWriteComment,
            //コメント削除
            RecvDeleteComment,
            //スレ一覧
            RecvGetThreadList,
            //1スレ分のコメント一覧取得
            RecvGetThread,
    	    //団員へのエールリクエスト
    	    RecvCheerMember,
            //団員へのエールリスト
            RecvCheerList,
            //申請データチェック
            RecvCheckApplyJoin,
            };

            // No logout is pending at start.
            m_IsError = false;
            m_ErrorCode = 0;
        }

        public eDivisonNetParamType CancelCueType
        {
            get { return m_CancelCueType; }
            set { m_CancelCueType = value; }
        }

        public eDivisonNetParamType ErrorCueType
        {
            get { return m_ErrorCueType; }
            set { m_ErrorCueType = value; }
        }

        /// <summary>
        /// ログアウト画面に行くエラーコードを調べる
        /// </summary>
        /// <param name="hErrCode">対象とするエラーコード</param>
        /// <returns>true=ログアウト画面、false=その他</returns>
        bool IsLogoutSceneErrorCode(int hErrCode)
        {
            //NG なエラーコードだった
            if ( hErrCode == 154 ||
		hErrCode == 156 ||
		hErrCode == 157 ||
		hErrCode == 158 ||
		hErrCode == 159 ||
		hErrCode == 169 ||
		hErrCode == 171 ||
		hErrCode == 172 ||
		hErrCode == 174 ||
		hErrCode == 175 ||
                hErrCode == 176 ||
                hErrCode == 177 ||
                hErrCode == 178 ||
                hErrCode == 179 ||
                hErrCode ==185 ||
                hErrCode == 190 ||
		hErrCode == 405 ||
                hErrCode == 409)
            {
                // The listed codes keep the user on the division screens and go through the
                // per-screen error branch in RecvMain; every other nonzero code logs out.
                return false;
            }

            // それ以外は全部ログアウトする
            return true;
        }

        /// <summary>
        /// 王の間受信メイン
        /// </summary>
        void RecvMain(eDivisonNetParamType hType)
        {
            //キューに値があった？
            bool IsRecv = false;
            nsNetBase.ComNetBaseParam hParamBase = null;
            // Fills IsRecv and hParamBase for the requested type; both are checked before anything
            // else.
            m_NetMain.RecvDbAccessReq(out IsRecv, ref hParamBase, hType);

            //キューに値がなかったので戻る
            if (IsRecv == false)
            {
                return;
            }

            //ポインタが外だった
            if (hParamBase == null)
            {
                return;
            }

            //キャンセルで来た
            if (m_CancelCueType != eDivisonNetParamType.NONE)
            {
                // A pending cancel clears the whole queue, not only the canceled type, and resets
                // the flag so the next cycle is handled normally.
                m_NetMain.InitCue();

            //キャンセルで呼ばれたが、受信したら来る物が違った
                nsCommon.Common.DebugLog("Recv Cancel Type : " + m_CancelCueType);
                m_CancelCueType = eDivisonNetParamType.NONE;
                return;
            }

            //サーバーからエラーキターー
            if (hParamBase.result != 0)
            {
                nsCommon.Common.DebugLogWarning("Recv Error ErrCode : " + hParamBase.result + " RecvType : " + hType);
                
                //エラーコードを保存
                ComDivision.NetMain.RecvResult = hParamBase.result;

			    //どのエラー？
			    if ( IsLogoutSceneErrorCode( hParamBase.result))
                {
				    //予め、音とかを殺しておかないとダメ
                    if (ComStronghold.Sound != null)
                    {
                        // Sound is torn down first, before the queue is cleared and the fade
                        // starts.
                        ComStronghold.Sound.Destroy();
                    }
				    
				    //全部のキューを殺す
                    m_NetMain.InitCue();
				    
				    //画面消え初めて、
				    GUIFader.StartFadeOut( 0.0f);
				    
				    //ログアウト用の情報をセット
				    m_IsError = true;
				    // The logout itself is deferred: Update sends these to the logout scene once
				    // GUIFader reports the fade-out has ended.
				    m_ErrorCode = hParamBase.result;
                    // Moves the division sequence to NONE without its own fade; the scene change
                    // happens later in Update.
                    ComDivision.SetNextSequence(ComDivision.eDivSeq.NONE, ComDivision.eChangeSeqFadeType.NOT_USE_FADE);
			    }
			    else
                {
				    //エラーを保存
                    m_ErrorCueType = hType;
				    
				    //メニューシーケンスに通知する
				    if(ComDivision.CurrentMenuObj != null)
                    {
					    //申請中の場合は申請不能エラーを表示
					    if( hParamBase.result == 405 ){
						    // A 405 opens this dialog and then also falls through to the generic
						    // OnNetError call below.
						    nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NOT_SUPPORT_STRING);
					    }

					    if( hParamBase.result == 159 || hParamBase.result == 178 )
                        {
                            // 159 and 178 go to the not-have-post handler, 158 and 171 to the
                            // dismissed-division handler, and any other code to OnNetError with
                            // the full reply.
                            ComDivision.CurrentMenuObj.OnNetErrorNotHavePost( hType);
					    }
					    else if( hParamBase.result == 158 || hParamBase.result == 171 )
                        {
                            ComDivision.CurrentMenuObj.OnNetErrorDismissedDivision();
					    }
                        else
                        {
                            ComDivision.CurrentMenuObj.OnNetError(hType, hParamBase);
					    }
				    }
                    if (hParamBase.result == 409)
                    {
                        // Opened even when no menu object is current, unlike the notifications
                        // above.
                        nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NOMINATE_ERROR);
                    }

				    //キューをクリア
				    m_NetMain.InitCue();
			    }
			    
			    // On any error the type's handler is skipped, so the previously stored ComDivision
			    // data stays as it was and RecvResult keeps the code.
			    return;
            }

            //受信した処理を実行
            m_RecvFuncList[(int)hType](hParamBase);
            ComDivision.NetMain.RecvResult = 0;
            
            //メニューシーケンスに受信を通知
		    if(ComDivision.CurrentMenuObj != null)
            {
                ComDivision.CurrentMenuObj.OnNetRecvComplete(hType);
            }
            return;
        }

        //interface
        public void OnDestroy()
        {
            if (m_RecvFuncList != null)
            {
                m_RecvFuncList = null;
            }
        }

        /// <summary>
        /// The logout check comes first, so it still runs on frames when the queue is already
        /// empty.
        /// </summary>
        public void Update()
        {
            //エラーかあって、画面フェードは終わった
            if (GUIFader.IsEndFadeOut() && m_IsError)
            {
                //エラーコードと共に送る
                nsCommon.Common.SetLogoutScene(0, m_ErrorCode);
                // Cancels all outstanding network work and then clears this queue, so no stale
                // reply is handled after logout.
                nsCommon.Common.GetComNet().SetCancelAll();

                m_NetMain.InitCue();
                //もうエラー処理は終わった
                m_IsError = false;
            }

            //もう掃除するキューはないぜ！
            if (m_NetMain.GetQueCount() <= 0)
            {
                //何もしない
                return;
            }

            //キューの更新
            m_NetMain.Update();

            //受信メイン
            eDivisonNetParamType hType = (eDivisonNetParamType)m_NetMain.GetCurrentCueType();
            // Runs once per frame, so at most one reply is handled per Update call.
            RecvMain(hType);
        }

        #region 个别RECVパケット処理
        void RecvCreateDivisionParam(nsNetBase.ComNetBaseParam hParamBase)
        {
		    // With an as-cast, a reply of an unexpected type becomes null and is stored that way.
		    DivisionNetParamCreateDivision hParam = hParamBase as DivisionNetParamCreateDivision;
		    ComDivision.NetCreateDivision = hParam;

            //メインメニューに飛ばす
            ComDivision.SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,
                ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);

            nsCommon.Common.DebugLog("RecvCreateDivisionParam");

        }

	    void RecvEditProfileParam( nsNetBase.ComNetBaseParam hParamBase){
		    DivisionNetParamEditProfile hParam = hParamBase as DivisionNetParamEditProfile;
		    ComDivision.NetEditProfile = hParam;

            nsCommon.Common.DebugLog("Recv Edit Profile");
	    }

        void RecvEditDivisionNameParam(nsNetBase.ComNetBaseParam hParamBase)
        {
		    DivisionNetParamEditDivisionName hParam = hParamBase as DivisionNetParamEditDivisionName;
		    ComDivision.NetEditDivisionName = hParam;
            nsCommon.Common.DebugLog("RecvEditDivisionNameParam");
        }

        void RecvEditRecruitingFlagParam(nsNetBase.ComNetBaseParam hParamBase)
        {
		    DivisionNetParamEditRecruitingFlag hParam = hParamBase as DivisionNetParamEditRecruitingFlag;
            ComDivision.NetEditRecruitingFlag = hParam;
            nsCommon.Common.DebugLog("RecvEditRecruitingFlagParam");
        }

        void RecvGetDivisionParam(nsNetBase.ComNetBaseParam hParamBase)
        {
            nsCommon.Common.DebugLog("Recv Ok GetDivision");
		    DivisionNetParamGetDivision hParam = hParamBase as DivisionNetParamGetDivision;
		    ComDivision.NetGetDivision = hParam;
        }

        void CopyUserDivisionData()
        {
		    // Needs NetGetUserDivision to be received already; NetGetDivision is created if
		    // absent, then overwritten field by field so screens reading it see the user's own
		    // division.
		    if(ComDivision.NetGetDivision == null){
			    ComDivision.NetGetDivision = new DivisionNetParamGetDivision();
		    }
		    
		    ComDivision.NetGetDivision.divisionId		= ComDivision.NetGetUserDivision.divisionId;
		    ComDivision.NetGetDivision.divisionName		= ComDivision.NetGetUserDivision.divisionName;
		    ComDivision.NetGetDivision.profile			= ComDivision.NetGetUserDivision.profile;
		    ComDivision.NetGetDivision.divisionRank		= ComDivision.NetGetUserDivision.divisionRank;
		    ComDivision.NetGetDivision.memberNum			= ComDivision.NetGetUserDivision.memberNum;
		    ComDivision.NetGetDivision.maxMemberNum		= ComDivision.NetGetUserDivision.maxMemberNum;
		    ComDivision.NetGetDivision.postList			= ComDivision.NetGetUserDivision.postList;
		    ComDivision.NetGetDivision.recruitingFlg		= ComDivision.NetGetUserDivision.recruitingFlg;
        }

        void RecvGetUserDivisionParam(nsNetBase.ComNetBaseParam hParamBase)
        {
		    DivisionNetParamGetUserDivision hParam = hParamBase as DivisionNetParamGetUserDivision;
		    ComDivision.NetGetUserDivision = hParam;

            nsCommon.Common.DebugLog("RecvGetUserDivisionParam");

            // Feeds IsUpdateTimeUserDivision.
            mUpdateTimeUserDivision = Time.realtimeSinceStartup;

            int hDivisionId = ComDivision.NetGetUserDivision.divisionId;

            // The checks are tried in order and the first match wins. During the startup check
            // nothing is copied here; the copy and the sequence choice happen in
            // RecvGetApplyJoinParam under the same check.
            if(ComDivision.NextSeq == ComDivision.eDivSeq.PRE_USER_DIV_CHECK)
            {//起動時のチェック処理で呼ばれていた場合はシーケンスが変更されないように
                nsCommon.Common.DebugLog("check division state");
            }
            else if(ComDivision.OpenSeqBackup == ComDivision.eDivSeq.THREAD_LIST)
            {
			    CopyUserDivisionData();
		    }else if(ComDivision.Seq == ComDivision.eDivSeq.PREV_MENU){
			    CopyUserDivisionData();
		    }
        }

        void RecvGetApplyJoinParam(nsNetBase.ComNetBaseParam hParamBase)
        {
		    DivisionNetParamGetApplyJoin hParam = hParamBase as DivisionNetParamGetApplyJoin;
		    ComDivision.NetGetApplyJoin = hParam;

            nsCommon.Common.DebugLog("RecvGetApplyJoin");
            
            // hStat and hDivisionId are only logged, except that hDivisionId is also used to
            // request the applied-to division below.
            short hStat = ComDivision.NetGetApplyJoin.divisionMergerApplyFlg;
            int hDivisionId = ComDivision.NetGetApplyJoin.divisionId;
            
            if(ComDivision.NextSeq == ComDivision.eDivSeq.PRE_USER_DIV_CHECK)
            {//起動時のチェック処理で呼ばれていた場合はシーケンスを変更する
                nsCommon.Common.DebugLog("check division state");
			    // Relies on the user-division reply having arrived before this apply-join reply.
			    CopyUserDivisionData();
                ComDivision.eDivState hDivState = ComDivision.GetMyDivisionState();
                nsCommon.Common.DebugLog("ApplyDivisionId:" + hDivisionId + "\nApplyFlg:" + hStat + "\ndivState:" + hDivState);
			
			    // NOT_JOIN goes to PREV_MENU and JOIN goes to MAIN_MENU. Any other state goes to
			    // JOIN_APPLYING, and for the two applying states the applied-to division is
			    // requested first.
			    if(hDivState == ComDivision.eDivState.NOT_JOIN)
                {
			    	//1.団員情報一覧に戻す
                    ComDivision.SetNextSequence(ComDivision.eDivSeq.PREV_MENU,
                        ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			    }
                else if(hDivState == ComDivision.eDivState.JOIN)
                {
			    	//2.メインメニュー
                    ComDivision.SetNextSequence(ComDivision.eDivSeq.MAIN_MENU,
                        ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
			    }
                else
                {
			    	//3.申請画面へ
				    if(hDivState == ComDivision.eDivState.JOIN_APPLYING)
                    {
					    ComDivision.NetMain.SendReqGetDivision( hDivisionId);
                        nsCommon.Common.DebugLog("Normal Join Applying.");
				    }
				    else if(hDivState == ComDivision.eDivState.JOIN_MERGE_APPLYING)
                    {
					    ComDivision.NetMain.SendReqGetDivision( hDivisionId);
					    nsCommon.Common.DebugLog("Merge Join Applying.");
				    }
				    ComDivision.SetNextSequence(ComDivision.eDivSeq.JOIN_APPLYING,
                        ComDivision.eChangeSeqFadeType.USE_FADE_OUT_IN);
                }
            }
            else if(ComDivision.OpenSeqBackup == ComDivision.eDivSeq.THREAD_LIST)
            {
			    CopyUserDivisionData();
            }
            else if(ComDivision.Seq == ComDivision.eDivSeq.PREV_MENU)
            {
			    CopyUserDivisionData();
            }
		    return;
        }

        void RecvGetDivisionRankingParam( nsNetBase.ComNetBaseParam hParamBase){
		    DivisionNetParamGetDivisionRanking hParam = hParamBase as DivisionNetParamGetDivisionRanking;
            // The rank is always recorded, but NetGetDivisionRanking is replaced only when the
            // rank is above -1; a rank of -1 keeps the earlier ranking data.
            ComDivision.DivLastInfo.m_RecvDivisionRank = hParam.rank;
            if (ComDivision.DivLastInfo.m_RecvDivisionRank > -1)
            {
                ComDivision.NetGetDivisionRanking = hParam;
                nsCommon.Common.DebugLog("RecvGetDivisionRankingParam:rank" + hParam.rank);
            }
	    }

        void RecvGetDivisionHistoryParam(nsNetBase.ComNetBaseParam hParamBase)
        {
		    DivisionNetParamGetDivisionHistory hParam = hParamBase as DivisionNetParamGetDivisionHistory;
		    ComDivision.NetGetDivisionHistory = hParam;

            nsCommon.Common.DebugLog("RecvGetDivisionHistoryParam");
        }

        void RecvGetApplyJoinList(nsNetBase.ComNetBaseParam hParamBase)
        {
		    DivisionNetParamGetApplyJoinList hParam = hParamBase as DivisionNetParamGetApplyJoinList;

            nsCommon.Common.DebugLog("Recv OK RecvGetApplyJoinList");

		    ComDivision.NetGetApplyJoinList = hParam;
        }

        void RecvGetMemberList(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamGetMemberList hParam = hParamBase as DivisionNetParamGetMemberList;
		    ComDivision.NetGetMemberList = hParam;

            nsCommon.Common.DebugLog("Recv OK RecvGetMemberList");
        }

        void RecvRetireDivision(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamRetireDivision hParam = hParamBase as DivisionNetParamRetireDivision;
		    ComDivision.NetRetireDivision = hParam;

            nsCommon.Common.DebugLog("Recv OK Retire division");
        }

        void RecvAppointPost(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamAppointPost hParam = hParamBase as DivisionNetParamAppointPost;
            ComDivision.NetAppointPost = hParam;

            nsCommon.Common.DebugLog("Recv OK RecvAppointPost");
        }
        void RecvCreateThread(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamBoardCreateThread hParam = hParamBase as DivisionNetParamBoardCreateThread;
            ComDivision.NetBoardCreateThread = hParam;
            nsCommon.Common.DebugLog("RecvCreateThread");
        }
        void RecvDeleteThread(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamBoardDeleteThread hParam = hParamBase as DivisionNetParamBoardDeleteThread;
            ComDivision.NetBoardDeleteThread = hParam;
            nsCommon.Common.DebugLog("RecvDeleteThread");
        }
        void RecvWriteComment(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamBoardWriteComment hParam = hParamBase as DivisionNetParamBoardWriteComment;
            ComDivision.NetBoardWriteComment = hParam;
            nsCommon.Common.DebugLog("RecvWriteComment");
        }
        void RecvDeleteComment(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamBoardDeleteComment hParam = hParamBase as DivisionNetParamBoardDeleteComment;
            ComDivision.NetBoardDeleteComment = hParam;
            nsCommon.Common.DebugLog("RecvDeleteComment");
        }
        void RecvGetThreadList(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamBoardGetThreadList hParam = hParamBase as DivisionNetParamBoardGetThreadList;
            ComDivision.NetBoardGetThreadList = hParam;
            nsCommon.Common.DebugLog("RecvGetThreadList");
            // Counts threads whose unreadFlag is exactly 1, e.g. flags 1, 0, 1 give 2, and
            // publishes the count to ComStronghold.UnreadThreadNum.
            int hUnreadNum = 0;
            foreach (DivisionThreadData hData in hParam.threadList)
            {
                if (hData.unreadFlag == 1)
                {
                    hUnreadNum++;
                }
            }
            ComStronghold.UnreadThreadNum = hUnreadNum;
            // Feeds IsUpdateTimeThreadList.
            mUpdateTimeThreadList = Time.realtimeSinceStartup;
        }
        void RecvGetThread(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamBoardGetThread hParam = hParamBase as DivisionNetParamBoardGetThread;
            ComDivision.NetBoardGetThread = hParam;
            nsCommon.Common.DebugLog("RecvGetThread");
        }

        void RecvCheerMember(nsNetBase.ComNetBaseParam hParamBase)
	    {
		    DivisionNetParamCheerMember hParam = hParamBase as DivisionNetParamCheerMember;
            ComDivision.NetCheerMember = hParam;
            nsCommon.Common.DebugLog("Recv OK CheerMember");
	    }

        void RecvCheerList(nsNetBase.ComNetBaseParam hParamBase)
	    {
		    DivisionNetParamCheerList hParam = hParamBase as DivisionNetParamCheerList;
            ComDivision.NetCheerList = hParam;
            nsCommon.Common.DebugLog("Recv OK CheerList");
	    }

        void RecvCheckApplyJoin(nsNetBase.ComNetBaseParam hParamBase)
        {
            DivisionNetParamCheckApplyJoin hParam = hParamBase as DivisionNetParamCheckApplyJoin;
            ComDivision.NetCheckApplyJoin = hParam;
            nsCommon.Common.DebugLog("Recv OK RecvCheckApplyJoin");
        }
        #endregion

        public bool IsUpdateTimeUserDivision()
        {
            // True once 291 seconds have passed since the last user-division reply, e.g. a reply
            // at 100.0 makes it true from 391.0; before any reply the stamp is 0, so it turns true
            // 291 seconds after startup.
            return mUpdateTimeUserDivision + UPDATE_TIME_USER_DIVISION <= Time.realtimeSinceStartup;
        }

        public bool IsUpdateTimeThreadList()
        {
            // Same test with a 60-second interval, e.g. a thread list received at 30.0 makes this
            // true from 90.0.
            return mUpdateTimeThreadList + UPDATE_TIME_THREAD_LIST <= Time.realtimeSinceStartup;
        }
    }
}
