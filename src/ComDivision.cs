/*
 * Holds the shared, static state of the division (駐屯地) screens: sequence tracking, remembered
 * positions, the network parameter objects and the current menu object, plus helpers that read
 * those objects. SetNextSequence records the sequence to move to and may start a fade-out, while
 * the current, previous, next and opening sequences are plain properties that other code updates.
 * Queries such as GetMyDivisionPost, GetMyDivisionState and IsMyProfile read the net parameter
 * objects, so those must be assigned before the queries run. The GUI helpers block clicks, text
 * editing and scroll dragging while nsCommon.Common.ChkGMenu() reports the global menu open.
 */
using UnityEngine;

public static class ComDivision
{
    // 定数定義
    public const int DIV_NAME_NAME_MAX = 8;												// 軍名の最大文字数
    public const int THREAD_TITLE_NAME_MAX = 12;										// スレッドの表題の最大文字数
    public const int THREAD_DETAIL_STR_MAX = 384;										// スレッドの文章の最大文字数
    
    /// <summary>
    /// Holds the fade mode last passed to SetNextSequence or the setter; it starts as NOT_USE_FADE,
    /// so no fade is asked for until one of them changes it.
    /// </summary>
    private static eChangeSeqFadeType m_ChangeSeqFadeType = eChangeSeqFadeType.NOT_USE_FADE;
    public static eChangeSeqFadeType ChangeSeqFadeType
    {
        get { return m_ChangeSeqFadeType; }
        set { m_ChangeSeqFadeType = value; }
    }

    /// <summary>
    /// Only SetNextSequence reads these values here: NOT_USE_FADE skips the fade-out, and either
    /// other value starts it.
    /// </summary>
    public enum eChangeSeqFadeType
    {
        NOT_USE_FADE=0  ,// フェード未使用. デフォルト値
        USE_FADE_OUT    ,// フェードアウトを使用する
        USE_FADE_OUT_IN ,// フェードアウト&インを使用する
    };

    /// <summary>
    /// eNUM ends up as 34, the number of entries declared before it, NONE included.
    /// </summary>
    public enum eDivSeq							// 駐屯地管理のシーケンス
    {
        NONE ,

        PRE_USER_DIV_CHECK        ,// 事前チェック(プレイヤー情報の駐屯地状況を取得)
        PREV_MENU  ,// 前準備(前のシーンで作成された軍情報をセットする)
        RANKING    ,// 軍ランキング
        MAIN_MENU  ,// メインメニュー(ユーザーが所属している軍を開いている場合はそちらへ、未所属の場合は軍ランキングへ)
        MANAGE     ,// 軍管理
        MEMBER_LIST,// メンバーリスト
        MEMBER_LIST_FOR_DISMISS,// メンバーリスト(経済力要員)
        MEMBER_LIST_FOR_NOMINATE,// メンバーリスト(指名・降格)
        HISTORY    ,// 戦歴
        JOIN_APPLY ,// 入隊申請
        JOIN_APPLYING,// 入隊申請完了
        CANCEL_JOIN_APPLY,// 申請キャンセル
        JOIN_PERMIT,// 入隊申請許可
        JOIN_PERMIT_MAIL,// 入隊申請。承認想定
        JOIN_REJECT_MAIL,// 入隊申請。否認想定
        INVITE_CANCEL_MAIL,// 招待解除
        NOMINATE   ,// 上官指名
        PROF_FROM_NOMINATE_MEMBER_LIST,// 上官指名プレイヤー情報
        DISMISS    ,// 経済力要員(解散)
        DISMISS_MAIL,// 解散メール
        THREAD_LIST  ,// スレッドリスト
        THREAD_MAIN,// スレッド
        CREATE_THREAD,// スレッド新規作成
        INVITE_MAIL_SEND,// 招待メール送信
        INVITE_MAIL_RECV,// 招待メール受信
        INVITE_MAIL_RECV_AFTER_AGREE_OR_CANCEL,// 招待メール受信(おまけ)
        INVITE_AGREE_MAIL_SEND,// 招待承認メール送信
        INVITE_CANCEL_MAIL_SEND,// 招待拒否メール送信
        CHEER_LIST,// 応援リスト
        PROF_FROM_MEMBER_LIST,// メンバーリストから。
        PROF_FROM_JOIN_PERMIT,// 入隊申請リストから。
        TO_STRONGHOLD,		// 拠点へ行く場合に経由する
        TO_GLOBAL_MENU,		// 前の画面がGMenuの場合

        // 終端
        eNUM
    };

	/// <summary>
	/// The members take the implicit values 0 to 8 in order; nothing in this class reads them.
	/// </summary>
	public enum eGuiCstStyl	// カスタムスタイルの種類
	{
		HST_BOX ,			// 戦歴ボックスボタン
		AREA_BTL_MVP ,		// 踏破エリア別戦闘数MVPポップアップ
		AREA_BTL_RANKIN ,	// 踏破エリア別戦闘数ランキング
		DIV_PERSON_MVP ,	// 所属人数ランキングMVPポップアップ
		INPNAME_TEXT_FIELD ,// 名前入力用テキストフィールド
		PROF_TEXT_AREA ,	// 自己紹介入力用テキストエリア
		PROF_DIVNAME_TEXT_FIELD ,	// 名前入力用テキストフィールド
		THREAD_TITLE_TEXT_FIELD ,	// スレッド表題入力用テキストフィールド
		THREAD_LETTER_TEXT_FIELD ,	// スレッド本文入力用テキストエリア
	} ;

	// ビューワー専用ツール表示用フラグ
	private static bool m_GMenu_Open = false;
	
    // 監視しているシーケンスを保存するプロパティの実装
    private static eDivSeq m_PrevSeq = eDivSeq.NONE;
    public static eDivSeq PrevSeq{
        get{ return m_PrevSeq;  }
        set{ m_PrevSeq = value;}
    }

    /// <summary>
    /// Static field initializers run in textual order, so m_Seq, m_NextSeq and m_OpenSeq each copy
    /// the field declared just above and all start as NONE; after that they are independent, and
    /// setting one leaves the others unchanged.
    /// </summary>
    private static eDivSeq m_Seq = m_PrevSeq;
    public static eDivSeq Seq{
        get{ return m_Seq;  }
        set{ m_Seq = value;}
    }

    // 次のシーケンスを保存するプロパティの実装
    private static eDivSeq m_NextSeq = m_Seq;
    public static eDivSeq NextSeq{
        get{ return m_NextSeq;  }
        set{ m_NextSeq = value;}
    }

    // 開始時のシーケンスを保存するプロパティの実装
    private static eDivSeq m_OpenSeq = m_NextSeq;
    public static eDivSeq OpenSeq{
        get{ return m_OpenSeq;  }
        set{ m_OpenSeq = value;}
    }

    // 白背景/黒背景切り替え前の開始時のシーケンスを保存するプロパティの実装
    private static eDivSeq m_OpenSeqBackup;
    /// <summary>
    /// The backing field has no initializer, so it reads as NONE (value 0) until assigned.
    /// </summary>
    public static eDivSeq OpenSeqBackup
    {
        get { return m_OpenSeqBackup; }
        set { m_OpenSeqBackup = value; }
    }

	// ビューワー専用ツール表示用フラグプロパティの実装
    public static bool GMenuOpen{
        get{ return m_GMenu_Open;  }
        set{ m_GMenu_Open = value;}
    }

    /// <summary>
    /// Keeps the user's place in the division screens across screen changes: referenced ids, the
    /// ranking page, the member list scroll index and the chosen nomination post. In the
    /// constructor -1 marks an unset id or rank, 0 the first page or scroll position, and
    /// NON_DIVISION an unchosen post.
    /// </summary>
    public class DivisionLastInfo
    {
        public DivisionLastInfo()
        {
            m_OldMyDivisionId = -1;         // 過去所属していた軍のID
            m_NowReferDivisionId = -1;      // 現在参照中の軍ID
            m_ThreadId = -1;                // 現在参照中のスレッドID
            m_DivisionRankingPageNo = 0;    // 軍ランキングを現在何ページ目見ているか(省略あり時)
            m_RecvDivisionRank = -1;        // 入隊申請を行った軍のランキング
            m_MemberListScrollIndex = 0;    // メンバーリスト(通常&経済力要員共通)での現在のスクロールのindex
            m_SelectNominatePost = ComDivision.ePostType.NON_DIVISION; // 選択した指名先の階級情報
        }

        public int m_OldMyDivisionId;                   // 過去に所属していた駐屯地のID
        public int m_NowReferDivisionId;                // 現在参照中の駐屯地ID
        public int m_ThreadId;                          // 現在参照中のスレッドID
        public int m_DivisionRankingPageNo;             // 駐屯地ランキングを現在何ページ目見ているか(省略あり時)
        public int m_RecvDivisionRank;                  // 入隊申請を行った駐屯地のランキング
        public int m_MemberListScrollIndex;             // メンバーリスト(通常&経済力要員共通)での現在のスクロールのindex
        public ComDivision.ePostType m_SelectNominatePost;   // 選択した指名先の階級情報
    };

    /// <summary>
    /// Created once and exposed read-only through DivLastInfo; callers change its fields in place,
    /// and IsDismissedDivision and GetNominatePostUserName read them.
    /// </summary>
    private static DivisionLastInfo m_DivisionLastInfo = new DivisionLastInfo(); // 前回表示していた駐屯地の情報
    public static DivisionLastInfo DivLastInfo {           // プロパティ
        get { return m_DivisionLastInfo; }
    }

    // 次に進むシーケンスをセットする
    public static void SetNextSequence(eDivSeq hNextSeq, eChangeSeqFadeType hType)
    {
        // Only records the target in NextSeq; Seq itself is not changed here. Any mode other than
        // NOT_USE_FADE, e.g. USE_FADE_OUT, also starts the GUIFader fade-out at once, and the
        // chosen mode stays readable through ChangeSeqFadeType.
        m_NextSeq = hNextSeq;
        m_ChangeSeqFadeType = hType;
        if (m_ChangeSeqFadeType != eChangeSeqFadeType.NOT_USE_FADE)
        {
            GUIFader.StartFadeOut();
        }
    }

    // ネットクラスへの参照
    private static nsDivision.DivisionNetMain m_RefNetMain = null;
    public static nsDivision.DivisionNetMain NetMain
    {
        get { return m_RefNetMain; }
        set { m_RefNetMain = value; }
    }
    private static nsDivision.DivisionNetReceive m_RefNetRecv = null;
    public static nsDivision.DivisionNetReceive NetRecv
    {
        get { return m_RefNetRecv; }
        set { m_RefNetRecv = value; }
    }

    /// <summary>
    /// Only the create-division parameters exist from startup; every other net parameter below
    /// starts null and must be assigned before the helpers that read it run. For example,
    /// GetMyDivisionId dereferences NetGetUserDivision with no null check.
    /// </summary>
    private static nsDivision.DivisionNetParamCreateDivision m_NetCreateDivision = new nsDivision.DivisionNetParamCreateDivision();
    public static nsDivision.DivisionNetParamCreateDivision NetCreateDivision
    {
        get { return m_NetCreateDivision; }
        set { m_NetCreateDivision = value; }
    }
    private static nsDivision.DivisionNetParamEditProfile m_NetEditProfile = null;
    public static nsDivision.DivisionNetParamEditProfile NetEditProfile
    {
        get { return m_NetEditProfile; }
        set { m_NetEditProfile = value; }
    }
    private static nsDivision.DivisionNetParamEditDivisionName m_NetEditDivisionName = null;
    public static nsDivision.DivisionNetParamEditDivisionName NetEditDivisionName
    {
        get { return m_NetEditDivisionName; }
        set { m_NetEditDivisionName = value; }
    }
    private static nsDivision.DivisionNetParamEditRecruitingFlag m_NetEditRecruitingFlag = null;
    public static nsDivision.DivisionNetParamEditRecruitingFlag NetEditRecruitingFlag
    {
        get { return m_NetEditRecruitingFlag; }
        set { m_NetEditRecruitingFlag = value; }
    }
    private static nsDivision.DivisionNetParamGetDivision m_NetGetDivision = null;
    public static nsDivision.DivisionNetParamGetDivision NetGetDivision
    {
        get { return m_NetGetDivision; }
        set { m_NetGetDivision = value; }
    }
    private static nsDivision.DivisionNetParamGetUserDivision m_NetGetUserDivision = null;
    public static nsDivision.DivisionNetParamGetUserDivision NetGetUserDivision
    {
        get { return m_NetGetUserDivision; }
        set { m_NetGetUserDivision = value; }
    }
    private static nsDivision.DivisionNetParamGetApplyJoin m_NetGetApplyJoin = null;
    public static nsDivision.DivisionNetParamGetApplyJoin NetGetApplyJoin
    {
        get { return m_NetGetApplyJoin; }
        set { m_NetGetApplyJoin = value; }
    }
    private static nsDivision.DivisionNetParamGetDivisionRanking m_NetGetDivisionRanking = null;
    public static nsDivision.DivisionNetParamGetDivisionRanking NetGetDivisionRanking
    {
        get { return m_NetGetDivisionRanking; }
        set { m_NetGetDivisionRanking = value; }
    }
    private static nsDivision.DivisionNetParamGetDivisionHistory m_NetGetDivisionHistory = null;
    public static nsDivision.DivisionNetParamGetDivisionHistory NetGetDivisionHistory
    {
        get { return m_NetGetDivisionHistory; }
        set { m_NetGetDivisionHistory = value; }
    }
    private static nsDivision.DivisionNetParamGetApplyJoinList m_NetGetApplyJoinList = null;
    public static nsDivision.DivisionNetParamGetApplyJoinList NetGetApplyJoinList
    {
        get { return m_NetGetApplyJoinList; }
        set { m_NetGetApplyJoinList = value; }
    }
    private static nsDivision.DivisionNetParamGetMemberList m_NetGetMemberList = null;
    public static nsDivision.DivisionNetParamGetMemberList NetGetMemberList
    {
        get { return m_NetGetMemberList; }
        set { m_NetGetMemberList = value; }
    }
    private static nsDivision.DivisionNetParamRetireDivision m_NetRetireDivision = null;
    public static nsDivision.DivisionNetParamRetireDivision NetRetireDivision
    {
        get { return m_NetRetireDivision; }
        set { m_NetRetireDivision = value; }
    }
    private static nsDivision.DivisionNetParamAppointPost m_NetAppointPost = null;
    public static nsDivision.DivisionNetParamAppointPost NetAppointPost
    {
        get { return m_NetAppointPost; }
        set { m_NetAppointPost = value; }
    }
    private static nsDivision.DivisionNetParamBoardCreateThread m_NetBoardCreateThread = null;
    public static nsDivision.DivisionNetParamBoardCreateThread NetBoardCreateThread
    {
        get { return m_NetBoardCreateThread; }
        set { m_NetBoardCreateThread = value; }
    }
    private static nsDivision.DivisionNetParamBoardDeleteThread m_NetBoardDeleteThread = null;
    public static nsDivision.DivisionNetParamBoardDeleteThread NetBoardDeleteThread
    {
        get { return m_NetBoardDeleteThread; }
        set { m_NetBoardDeleteThread = value; }
    }
    private static nsDivision.DivisionNetParamBoardWriteComment m_NetBoardWriteComment = null;
    public static nsDivision.DivisionNetParamBoardWriteComment NetBoardWriteComment
    {
        get { return m_NetBoardWriteComment; }
        set { m_NetBoardWriteComment = value; }
    }
    private static nsDivision.DivisionNetParamBoardDeleteComment m_NetBoardDeleteComment = null;
    public static nsDivision.DivisionNetParamBoardDeleteComment NetBoardDeleteComment
    {
        get { return m_NetBoardDeleteComment; }
        set { m_NetBoardDeleteComment = value; }
    }
    private static nsDivision.DivisionNetParamBoardGetThreadList m_NetBoardGetThreadList = null;
    public static nsDivision.DivisionNetParamBoardGetThreadList NetBoardGetThreadList
    {
        get { return m_NetBoardGetThreadList; }
        set { m_NetBoardGetThreadList = value; }
    }
    private static nsDivision.DivisionNetParamBoardGetThread m_NetBoardGetThread = null;
    public static nsDivision.DivisionNetParamBoardGetThread NetBoardGetThread
    {
        get { return m_NetBoardGetThread; }
        set { m_NetBoardGetThread = value; }
    }
    private static nsDivision.DivisionNetParamCheerMember m_NetCheerMember = null;
    public static nsDivision.DivisionNetParamCheerMember NetCheerMember
    {
        get { return m_NetCheerMember; }
        set { m_NetCheerMember = value; }
    }
    private static nsDivision.DivisionNetParamCheerList m_NetCheerList = null;
    public static nsDivision.DivisionNetParamCheerList NetCheerList
    {
        get { return m_NetCheerList; }
        set { m_NetCheerList = value; }
    }
    private static nsDivision.DivisionNetParamCheckApplyJoin m_NetCheckApplyJoin = null;
    public static nsDivision.DivisionNetParamCheckApplyJoin NetCheckApplyJoin
    {
        get { return m_NetCheckApplyJoin; }
        set { m_NetCheckApplyJoin = value; }
    }

    /// <summary>
    /// Server divisionPostType values are cast straight to this enum, so 0, 1 and 2 map to NORMAL,
    /// LEADER and SUB_LEADER, and -1 maps to NON_DIVISION.
    /// </summary>
    public enum ePostType
    {
        // 未所属
        NON_DIVISION = -1 ,
        // 一般メンバー:0
        NORMAL ,
        // 軍長:1
        LEADER ,
        // 副軍長:2
        SUB_LEADER ,
        // 終端
        TERMINAL ,
        /// <summary>
        /// NUM works out as TERMINAL - 1 = 2, the value of the highest real post rather than a
        /// count.
        /// </summary>
        NUM = TERMINAL - 1,
        // 以下の階級は存在しない。
        DUMMY01 ,
        /// <summary>
        /// DUMMY01 is declared right after NUM (2), so it takes 3, the same value as TERMINAL; the
        /// dummies run from 3 to 7, TOTAL_TERMINAL is 8 and TOTAL_NUM is 7.
        /// </summary>
        DUMMY02 ,
        DUMMY03 ,
        DUMMY04 ,
        DUMMY05 ,
        TOTAL_TERMINAL ,
        TOTAL_NUM = TOTAL_TERMINAL - 1,
    };

    /// <summary>
    /// GetMyDivisionState can return all four values; GetMyDivisionJoinState returns only JOIN or
    /// NOT_JOIN.
    /// </summary>
    public enum eDivState
    {
        JOIN = 0,
        JOIN_MERGE_APPLYING,
        JOIN_APPLYING,
        NOT_JOIN,
    };

    // 指名の種類
    public enum eNominateType
    {
        CHANGE_LEADER = 0,      // 軍長の変更
        NOMINATE,               // 上官への指名
        NOMINATE_OR_REMOVE      // 指名・降格
    };

    // 自分の所属を取ってくる
    public static ePostType GetMyDivisionPost()
    {
        // Finds the logged-in user by name in the user's own division post list. A null list
        // yields NON_DIVISION, and a list that exists but does not name the user yields NORMAL.
        // For example, a matching entry with divisionPostType 2 yields SUB_LEADER. Expects
        // NetGetUserDivision to be assigned.
        if (m_NetGetUserDivision.postList != null)
        {
            for (int i = 0; i < m_NetGetUserDivision.postList.Length; i++)
            {
                if (m_NetGetUserDivision.postList[i].userName == nsCommon.ComUser.ComUserGetUserName())
                {
                    return (ePostType)m_NetGetUserDivision.postList[i].divisionPostType;
                }
            }
            return ePostType.NORMAL;
        }
        return ePostType.NON_DIVISION;
    }

    public static ePostType GetMyDivisionPostSearchMemberList()
    {
        // Same lookup and the same NORMAL and NON_DIVISION fallbacks as GetMyDivisionPost, but it
        // scans divisionMemberList of NetGetMemberList instead of the post list.
        if(m_NetGetMemberList.divisionMemberList != null)
        {
            foreach(nsDivision.DivisionMemberData member in m_NetGetMemberList.divisionMemberList)
            {
                if(member.userName == nsCommon.ComUser.ComUserGetUserName())
                {
                    return (ePostType)member.divisionPostType;

                }
            }
            return ePostType.NORMAL;
        }
        return ePostType.NON_DIVISION;
    }

    // 隊長か副長かを判定
    public static bool IsBelongToPost()
    {
        // Calls GetMyDivisionPost up to twice, scanning the post list each time; true only for
        // LEADER or SUB_LEADER, so NORMAL and NON_DIVISION both give false.
        if ((ComDivision.GetMyDivisionPost() == ePostType.LEADER) ||
            (ComDivision.GetMyDivisionPost() == ePostType.SUB_LEADER))
        {
            return true;
        }
        return false;
    }

    public static bool IsBelongToPostSearchMemberList()
    {
        // Member-list counterpart of IsBelongToPost, with the same up-to-two scans and the same
        // rule for the result.
        if((GetMyDivisionPostSearchMemberList() == ePostType.LEADER) ||
           (GetMyDivisionPostSearchMemberList() == ePostType.SUB_LEADER))
        {
            return true;
        }
        return false;
    }

    // 自分の所属の指定したポストのユーザー名
    public static string GetMyDivisionPostUserName(ePostType hType)
    {
        // Returns the name on the first entry whose post matches hType (compared as short), or
        // string.Empty when no entry matches; postList is expected to be non-null.
        for (int i = 0; i < m_NetGetUserDivision.postList.Length; i++)
        {
            if (m_NetGetUserDivision.postList[i].divisionPostType == (short)hType)
            {
                return m_NetGetUserDivision.postList[i].userName;
            }
        }
        return string.Empty;
    }

    // 自分の所属の隊長のユーザー名
    public static string GetMyDivisionLeaderName()
    {
        return GetMyDivisionPostUserName(ePostType.LEADER);
    }

    // 自分の所属の副隊長のユーザー名
    public static string GetMyDivisionSubLeaderName()
    {
        return GetMyDivisionPostUserName(ePostType.SUB_LEADER);
    }

    // 見ている軍の指定したポストのユーザーの名前を取得する
    static string GetDivisionPostUserName(ePostType hType)
    {
        // Same search as GetMyDivisionPostUserName, but over the division being viewed
        // (NetGetDivision), which can differ from the user's own.
        for (int i = 0; i < m_NetGetDivision.postList.Length; i++)
        {
            if (m_NetGetDivision.postList[i].divisionPostType == (short)hType)
            {
                return m_NetGetDivision.postList[i].userName;
            }
        }
        return string.Empty;
    }

    // 見ている軍の隊長のユーザー名を取得する
    public static string GetDivisionLeaderName()
    {
        return GetDivisionPostUserName(ePostType.LEADER);
    }

    // 見ている軍の副隊長のユーザー名を取得する
    public static string GetDivisionSubLeaderName()
    {
        return GetDivisionPostUserName(ePostType.SUB_LEADER);
    }

    // 自分の所属の軍のIDを取得する
    public static int GetMyDivisionId()
    {
        // A value of -1 or below means no division, which is how GetMyDivisionState and
        // GetMyDivisionJoinState read it.
        return m_NetGetUserDivision.divisionId;
    }

    // 自分が所属する軍の撤退フラグが立っているか取得する
    public static bool IsRemovingMyFacilityDivision()
    {		
        // Only the exact value 1 counts as set; any other value gives false.
        return (m_NetGetUserDivision.removingFlg == 1) ? true:false;
	}
	
    // 現在参照中の軍の撤退フラグが立っているか取得する
    public static bool IsRemovingFacilityDivision()
    {		
        return (m_NetGetDivision.removingFlg == 1) ? true:false;
	}

    // 現在参照中の軍のIDを取得する
    public static int GetDivisionId()
    {
        return m_NetGetDivision.divisionId;
    }
    public static eDivState GetMyDivisionState()
    {
        // Unlike most helpers here, this one tolerates null net objects. Membership wins over a
        // pending application: a member gets JOIN, or JOIN_MERGE_APPLYING when
        // divisionMergerApplyFlg is 1. Only a user outside any division whose application
        // divisionId is above -1 gets JOIN_APPLYING. For example, divisionId 5 plus an application
        // to division 7 gives JOIN.
        bool isJoinDivision= (m_NetGetUserDivision != null) && (m_NetGetUserDivision.divisionId > -1);
        bool isJoinApplying = (m_NetGetApplyJoin != null) && (m_NetGetApplyJoin.divisionId > -1);

        //合併承諾待ち
        bool isMergeApplying = ( m_NetGetApplyJoin != null) && ( m_NetGetApplyJoin.divisionMergerApplyFlg == 1 );
        if (isJoinDivision)
        {
            if( isMergeApplying )
            {
                return eDivState.JOIN_MERGE_APPLYING;            
            }
            return eDivState.JOIN;
        }
        if (isJoinApplying)
        {
            return eDivState.JOIN_APPLYING;            
        }
        return eDivState.NOT_JOIN;
    }

    public static eDivState GetMyDivisionJoinState()
    {
        // Checks membership only, ignoring applications and merge flags; NetGetUserDivision must
        // be assigned.
        if (m_NetGetUserDivision.divisionId > -1)
        {
            return eDivState.JOIN;
        }
        return eDivState.NOT_JOIN;        
    }

    public static string GetNominatePostUserName()
    {
		// Looks up the holder of the post stored in DivLastInfo.m_SelectNominatePost within the
		// user's own division, using the same first-match or string.Empty rule.
		return ComDivision.GetMyDivisionPostUserName(m_DivisionLastInfo.m_SelectNominatePost);
    }

    // 自駐屯地と見てる駐屯地が同国か
    public static bool IsAllyDivision()
    {
        // The nationality is narrowed to byte and then widened to short before it is compared with
        // the viewed division's country, so only its low 8 bits are compared.
        short src = (byte)nsCommon.ComUser.ComUserGetNationality();
        short dst = m_NetGetDivision.country;
        return (src == dst);
    }

    // 現在のメニューObj
    private static DivisionMenuBase m_CurrentMenuObj = null;
    public static DivisionMenuBase CurrentMenuObj {
            get { return m_CurrentMenuObj;    }
            set { m_CurrentMenuObj = value; }
    }

    // コマンド有効状態を取得
    private static bool m_IsDisableReturnButton = false;
    public static bool DisableReturnButton {
        get { return m_IsDisableReturnButton; }
        set { m_IsDisableReturnButton = value; }
    }

   // 解散したかどうか
    private static bool m_IsDismissed = false;
    public static bool DismissedFlag {
        get { return m_IsDismissed; }
        set { m_IsDismissed = value; }
    }

    public static bool IsDismissedDivision()
    {
        // True when a former division id above 0 is remembered but the user's current divisionId
        // is negative. While m_OldMyDivisionId keeps its default of -1, the result is false.
        if (m_DivisionLastInfo.m_OldMyDivisionId > 0 &&
			m_NetGetUserDivision.divisionId < 0)
        {
			return true;
        }

        return false;
    }

    // スレッドの行数
    private static int m_ThreadLetterLineMax = 5;
    /// <summary>
    /// Defaults to 5 lines; this class only stores the value.
    /// </summary>
    public static int ThreadLetterLineMax {
        get { return m_ThreadLetterLineMax; }
        set { m_ThreadLetterLineMax = value; }
    }

    // 画面の視点が自分自身かどうか(除名からの復帰や拠点を見に行ったとか)
    public static bool IsMyProfile()
    {
        // Compares the user's own division id with the viewed division's id. The JOIN_APPLYING
        // check runs first, so an applying user gets false even when the two ids match.
        int userId = m_NetGetUserDivision.divisionId;
        int divisionId = m_NetGetDivision.divisionId;
        var myDivisionState = ComDivision.GetMyDivisionState();

		// 入隊申請はIDが返ってくる
        if (myDivisionState == ComDivision.eDivState.JOIN_APPLYING)
        {
            return false;
        }
		
        if (userId != divisionId)
        {
            return false;
        }
				
        return true;
    }

	public static bool isNotGMenuUseTiming() {
		// Returns false while Seq is PREV_MENU or MANAGE, and true for every other sequence.
		switch( Seq ) {
			case eDivSeq.PREV_MENU:
			case eDivSeq.MANAGE:
				return false;

			default:
				break;
		}

        return true;
	}

	public static bool isGUIButton( Rect position, GUIContent content, GUIStyle style ) {
		// GuiUtil.Button always runs first, and && short-circuits, so ChkGMenu is checked only
		// after a click. The click counts only when the global menu is closed.
		if( GuiUtil.Button( position, content, style ) && !nsCommon.Common.ChkGMenu() )
		{
			return true;
		}	
		return false;
	}

	public static bool isGUIButton( Rect position, string text ) {
		// Overload with a text label; it uses the same click rule as the overload above.
		if( GuiUtil.Button( position, text ) && !nsCommon.Common.ChkGMenu() )
		{
			return true;
		}	
		return false;
	}

	public static TextAreaGUI.eEditType getTextAreaEditType( TextAreaGUI.eEditType _type ) {
		// While the global menu is open, any requested edit type becomes NOT_EDIT; otherwise _type
		// is returned unchanged.
		if( nsCommon.Common.ChkGMenu() ) {
			return TextAreaGUI.eEditType.NOT_EDIT;
		}

		return _type;
	}

	// グローバルメニュー表示時はスクロールのドラッグを無効にする
	public static void scrollBegin( ref nsGUI.ScrollGUI _gui ) {
		// With the global menu open, the area begins without wheel scrolling and with dragging
		// off. Otherwise it uses the normal Begin and turns dragging back on, so the drag flag is
		// set again on every call.
		if( nsCommon.Common.ChkGMenu() ) {
			_gui.BeginNotWheelScroll();
			_gui.DragScrollFlag = false;
		} else {
			_gui.Begin();
			_gui.DragScrollFlag = true;
		}
	}

};
