/*
 * Runs the menu layer: it opens, hides and closes the mail, mail-compose, ranking, area-ranking,
 * profile and old-title windows, and it turns server replies into the lists and counters those
 * windows read. Once per frame, Update first drains the network queue held by menuNetMain.
 * RecvMain then routes each ready reply through a handler table, indexed by request type, into the
 * cached fields, and hands the result code to the oldest queued callback. When no request is
 * pending, Update runs the 2D display instead and lets ChangeScene act on the scene pair in
 * MenuData. ChangeScene closes or hides the windows of the previous scene and opens or re-shows
 * those of the next. Callers construct the object, call Initialize and then Load, call Update
 * every frame, and call Release at the end.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using nsResource;

namespace nsMenu
{
    /// <summary>
    /// UIメイン
    /// </summary>
    public class MenuMain
    {
        // UIメイン：ここから
        private MenuNetMain menuNetMain;                        // Net通信
        /// <summary>
        /// Created once in Initialize and passed to every window through SetMenuControlRefer, so
        /// this class and all open windows draw through the same display instance.
        /// </summary>
        private MenuDisp2dMain dispMain;                        // UI物体配置
        /// <summary>
        /// Six slots, one per window kind. The slot index is also the Data index used in the MENU
        /// resource container: 0 mail, 1 mail compose, 2 ranking part, 3 area ranking, 4 profile, 5
        /// old title. A null slot means that window is not instantiated, and each Close method sets
        /// its slot back to null.
        /// </summary>
        private GameObject[] objMenuWindowList;                 // UIウインドウ
        /// <summary>
        /// A single slot shared by the sort dialogs and the scroll button list dialog. The Open
        /// methods reuse an existing object instead of instantiating a second one, and the Close
        /// methods null the slot and release the dialog's resources.
        /// </summary>
        private GameObject objMenuDialog;                       // UIダイアログ
        /// <summary>
        /// The int passed in is the reply's result code. It is 0 when the reply's handler ran, and
        /// it is the non-zero code when the server reported a non-deadly error.
        /// </summary>
        public delegate void MenuNetRecvCallBack(int result);    // Net通信コールバック用
        /// <summary>
        /// Each handler receives the common base parameter and casts it to the concrete reply type
        /// that belongs to its request type.
        /// </summary>
        private delegate void NetReqRecvFunc(nsNetBase.ComNetBaseParam paramBase);      // Net通信レスポンス
        /// <summary>
        /// Stored by the mail, ranking and area-ranking open methods, and invoked at most once by
        /// ChangeScene_OpenReturnWindow when the window it reopens has already been destroyed.
        /// </summary>
        public delegate void ReturnOpenWindowCallBack();    // Mail以外からのシーン再帰を考慮したコールバック用
        /// <summary>
        /// Overwritten by the most recent window open or activate call, and cleared by Initialize
        /// and after it has been invoked once.
        /// </summary>
        private ReturnOpenWindowCallBack cbReturnOpenWindowEvent;
        /// <summary>
        /// Callbacks are paired with replies by arrival order alone, not by request type. Each
        /// reply that reaches a handler, or that ends in a non-deadly error, dequeues at most one
        /// callback, so callers must enqueue in the same order in which they sent their requests.
        /// </summary>
        private Queue<MenuNetRecvCallBack> cbNetRecvEventQueue; // Net通信のコールバックキュー
        /// <summary>
        /// Indexed directly by the eMenuNetParamType value of the current reply. The constructor
        /// fills it, and RecvMain calls it only for replies whose result is 0.
        /// </summary>
        private NetReqRecvFunc[] dlgNetReqRecv;                 // Net通信のレスポンス関数
        /// <summary>
        /// RecvMain sets this to the request type of the last non-deadly error. Only Initialize
        /// resets it here, to DAMMY, so the value persists until something outside clears it
        /// through the property.
        /// </summary>
        private eMenuNetParamType errorCueueType;               // エラーメッセージに戻る為のパラメータタイプ
        public eMenuNetParamType ErrorCueueType {
            get { return errorCueueType; }
            set { errorCueueType = value; }
        }
        /// <summary>
        /// When a reply of this type arrives, RecvMain discards it before any result check and sets
        /// this back to DAMMY. Only the first matching reply is dropped, and no callback is
        /// dequeued for it.
        /// </summary>
        private eMenuNetParamType cancelCueueType;              // キューを全て破棄する為のパラメータタイプ
        public eMenuNetParamType CancelCueueType {
            get { return cancelCueueType; }
            set { cancelCueueType = value; }
        }
        /// <summary>
        /// Filled by both RecvRankingAll and RecvRankingArena, so the overall ranking and the arena
        /// ranking overwrite each other's entries.
        /// </summary>
        private List<MenuNetRankingAllData>          rankAllList = new List<MenuNetRankingAllData>();          // ランキング全体情報
        public List<MenuNetRankingAllData> RankAllList {
            get { return rankAllList; }
        }
        /// <summary>
        /// Filled by both RecvRankingDivision and RecvRankingArenaDivision, which map their
        /// different reply fields onto the same entry layout.
        /// </summary>
        private List<MenuNetRankingDivisionData>     rankDivisionList = new List<MenuNetRankingDivisionData>(); // ランキング分隊情報
        public List<MenuNetRankingDivisionData> RankDivisionList {
            get { return rankDivisionList; }
        }
        /// <summary>
        /// Rebuilt on every area-ranking reply that carries a list, with one entry per received row
        /// and no padding.
        /// </summary>
        private List<MenuNetRankingAreaData>         rankAreaList = new List<MenuNetRankingAreaData>();         // ランキング地域情報
        public List<MenuNetRankingAreaData> RankAreaList {
            get { return rankAreaList; }
        }
        /// <summary>
        /// Rebuilt from area-division replies in the same way as the area list, and left untouched
        /// when the reply has no list.
        /// </summary>
        private List<MenuNetRankingDivisionAreaData> rankAreaDivisionList = new List<MenuNetRankingDivisionAreaData>();          // ランキング地域分隊情報
        public List<MenuNetRankingDivisionAreaData> RankAreaDivisionList {
            get { return rankAreaDivisionList; }
        }
        /// <summary>
        /// Grows page by page through RecvMailGetRecvList and is cleared only when RefreshPageFlag
        /// is set. The setter lets outside code replace the whole list object.
        /// </summary>
        private List<MenuNetMailRecvListData>        mailRecvList = new List<MenuNetMailRecvListData>();        // メール受信リスト
        public List<MenuNetMailRecvListData> MailRecvList {
            get { return mailRecvList; }
            set { mailRecvList = value; }
        }
        /// <summary>
        /// Built by RecvMailGetSendList in the same refresh-or-append way as the received list.
        /// </summary>
        private List<MenuNetMailSendListData>        mailSendList = new List<MenuNetMailSendListData>();        // メール送信リスト
        public List<MenuNetMailSendListData> MailSendList {
            get { return mailSendList; }
        }
        /// <summary>
        /// Rebuilt completely on each blacklist reply, together with one unchecked entry in
        /// mailCheckBoxList per blocked user.
        /// </summary>
        private List<MenuNetMailBlacklistData>       blackList = new List<MenuNetMailBlacklistData>();          // ブラックリスト
        public List<MenuNetMailBlacklistData> BlackList {
            get { return blackList; }
        }
        /// <summary>
        /// Holds one check flag per row of whichever list was loaded last: received mail, sent mail
        /// or blacklist. Each loader appends false for every entry it adds, so index i matches row
        /// i of that list.
        /// </summary>
        private List<bool>                           mailCheckBoxList = new List<bool>();                       // メールリストのチェック有無
        public List<bool> MailCheckBoxList {
            get { return mailCheckBoxList; }
        }
        /// <summary>
        /// Kept parallel to mailRecvList and seeded from each mail's protectFlg, so index i refers
        /// to the same mail in both lists.
        /// </summary>
        private List<short>                          recvMailProtectList = new List<short>();                   // 受信メール保護状態
        public List<short> RecvMailProtectList {
            get { return recvMailProtectList; }
        }
        /// <summary>
        /// Parallel to mailSendList, in the same way that the received protect list is parallel to
        /// mailRecvList.
        /// </summary>
        private List<short>                          sendMailProtectList = new List<short>();                   // 送信メール保護状態
        public List<short> SendMailProtectList {
            get { return sendMailProtectList; }
        }
        /// <summary>
        /// Replaced by each titles reply. The matching highest count of the kind arrives in
        /// titleFamousNum.
        /// </summary>
        private List<MenuNetTitleData> titleList = new List<MenuNetTitleData>(); // 称号リスト
        public List<MenuNetTitleData> TitleList {
            get { return titleList; }
        }
        /// <summary>
        /// Each entry carries a newly allocated titleList array built from the reply, and the
        /// public setter allows outside code to replace the list.
        /// </summary>
        private List<MenuNetTitleHistoryData> oldTitleList = new List<MenuNetTitleHistoryData>(); // 古い称号情報リスト
        public List<MenuNetTitleHistoryData> OldTitleList {
            get { return oldTitleList; }
            set { oldTitleList = value; }
        }
        /// <summary>
        /// One formatted message per report body line, rebuilt only when a body reply contains
        /// report lines.
        /// </summary>
        private List<GuiMessage>                     reportBodyMsgList = new List<GuiMessage>();                // 戦闘報告本文のメッセージリスト
        public List<GuiMessage> ReportBodyMsgList {
            get { return reportBodyMsgList; }
        }
        /// <summary>
        /// Holds the body text of the last fetched mail, whether or not the reply also carried
        /// report lines.
        /// </summary>
        private string                               mailRecvBody;                                              // 受信したメールの本文
        public string MailRecvBody{
            get { return mailRecvBody; }
            set { mailRecvBody = value; }
        }
        /// <summary>
        /// Set together with unreadReportNum from the same unread-count reply.
        /// </summary>
        private int unreadMailNum;              // 未読メール件数
        public int UnreadMailNum {
            get { return unreadMailNum; }
        }
        private int unreadReportNum;            // 未読戦闘報告
        public int UnreadReportNum {
            get { return unreadReportNum; }
        }
        /// <summary>
        /// Taken from the protect-count reply, and also writable from outside through the property.
        /// </summary>
        private short                                protectMailNum;                                            // 保護したメールの件数
        public short ProtectMailNum{
            get { return protectMailNum; }
            set { protectMailNum = value; }
        }
        /// <summary>
        /// Copied from each received-list reply. The sent-list handler does not change it.
        /// </summary>
        private short                                mailListType;                                              // 受信メールか送信メールか
        public short MailListType{
            get { return mailListType; }
        }
        /// <summary>
        /// Becomes 1 when a page arrives after a refresh and is incremented for each appended page.
        /// For example, a refresh followed by two more page replies leaves it at 3.
        /// </summary>
        private int                                  mailListPageNum;                                           // 取得したメールリストのページ数
        public int MailListPageNum {
            get { return mailListPageNum; }
        }
        /// <summary>
        /// Set to true by a caller before it requests a list from the start. The received and sent
        /// list handlers consume it and reset it to false after clearing their lists.
        /// </summary>
        private bool bRefleshPage;      // リストを最初から取得するか
        public bool RefreshPageFlag{
            get { return bRefleshPage; }
            set { bRefleshPage = value; }
        }
        /// <summary>
        /// Cleared by both mail list handlers after every page, so a caller can use it to know that
        /// a requested page has arrived.
        /// </summary>
        private bool bGetNextPage;      // メールリストを取得するか
        public bool GetNextPageFlag{
            get { return bGetNextPage; }
            set { bGetNextPage = value; }
        }
        /// <summary>
        /// Recomputed from notReceivedExistFlag on every received-list page, which means the latest
        /// page decides its value. Initialize resets it to false.
        /// </summary>
        private bool bNotReceivedReward;// 報酬受け取り済みか
        public bool NotReceivedRewardFlag {
            get { return bNotReceivedReward; }
            set { bNotReceivedReward = value; }
        }
        /// <summary>
        /// True while the mail window was opened by OpenMailWindow or OpenMailRecvWindow, and false
        /// after CloseMailWindow. CloseMailNewWindow reads it to keep the message window loaded
        /// while the mail window still uses it.
        /// </summary>
        private bool bViaMailWindow;    // 転移シーン直前がメールウインドウか
        /// <summary>
        /// Set by the scene-change branches that open or re-show a window. Update turns it into a
        /// delayed fade-in only after the network queue is empty, so the fade waits for the replies
        /// requested by the new window.
        /// </summary>
        private bool bFadeIn;           // フェードインさせるかどうか
        /// <summary>
        /// Set to true in ChangeScene_OpenNextWindow just before a fresh profile window opens for
        /// PROFILE_BANISH. This class never resets it, so only the property setter clears it.
        /// </summary>
        private bool bDivisionBanish;   // 分隊追放から遷移か
        public bool DivisionBanishFlag {
            get { return bDivisionBanish; }
            set { bDivisionBanish = value; }
        }
        /// <summary>
        /// Set the same way for PROFILE_APPOINT, and likewise never reset here.
        /// </summary>
        private bool bDivisionAppoint;  // 分隊指揮官委任状の閲覧確認から遷移か
        public bool DivisionAppointFlag {
            get { return bDivisionAppoint; }
            set { bDivisionAppoint = value; }
        }
        /// <summary>
        /// Set the same way for PROFILE_DISMISSAL, and likewise never reset here.
        /// </summary>
        private bool bDivisionDismissal; // 分隊指揮官解任の閲覧確認から遷移か
        public bool DivisionDismissalFlag {
            get { return bDivisionDismissal; }
            set { bDivisionDismissal = value; }
        }
        /// <summary>
        /// Set to true when an overall or division ranking reply has no list at all, and to false
        /// when a list is present. The area-ranking handlers leave it unchanged.
        /// </summary>
        private bool bRankingNotAggrigate;      // 集計して無いか
        public bool RankingNotAggrigateFlag {
            get { return bRankingNotAggrigate; }
            set { bRankingNotAggrigate = value; }
        }
        
        /// <summary>
        /// Passed as an int to every sort dialog's Initialize, so it selects the dialog's starting
        /// choice.
        /// </summary>
        private MenuData.eRankingType rankingType;      // 取得データ軸
        public MenuData.eRankingType RankingType {
            get { return rankingType; }
            set { rankingType = value; }
        }
        /// <summary>
        /// Taken from the reply's pageNum in both branches of the ranking handlers.
        /// </summary>
        private int rankingPageNum;     // 取得データ開始順位
        public int RankingPageNum {
            get { return rankingPageNum; }
        }
        /// <summary>
        /// A value of -1 in a reply that carries a list, while the cached list already has entries,
        /// makes the handler keep the old list. The -1 itself is still stored here.
        /// </summary>
        private int rankingRank;        // 取得データの順位
        public int RankingRank {
            get { return rankingRank; }
        }
        /// <summary>
        /// Computed as ceil(totalNum / RANKING_DRAW_NUM) when a list arrives, and copied from the
        /// server's totalPageNum when it does not. For example, with 101 entries and a draw size of
        /// 50, the result would be 3.
        /// </summary>
        private int rankingTotalPageNum;// 総ページ数
        public int RankingTotalPageNum {
            get { return rankingTotalPageNum; }
        }
        private int rankingTotalNum;    // 総数
        public int RankingTotalNum {
            get { return rankingTotalNum; }
        }
        /// <summary>
        /// Written by every ranking handler, the area ones included, so it always reflects the last
        /// ranking reply of any kind.
        /// </summary>
        private long rankingAggregateTime;      // 集計時間
        public long RankingAggregateTime {
            get { return rankingAggregateTime; }
        }
        /// <summary>
        /// Updated only by the overall and arena handlers, and only on the path where a new list is
        /// accepted.
        /// </summary>
        private string rankingEventName;      // ランキングタイトル
        public string RankingEventName {
            get { return rankingEventName; }
        }
        /// <summary>
        /// Set to -1 by Initialize and remembered when a new area-ranking window is created.
        /// OpenActiveRankingAreaWindow reopens with this value.
        /// </summary>
        private short areaIdLast;       // 前回見たエリアID
        /// <summary>
        /// Shared by the personal and the division area replies. The division reply stores its
        /// userDivisionRank here.
        /// </summary>
        private int userRank;           // エリアバトル順位
        public int UserRank {
            get { return userRank; }
        }
        /// <summary>
        /// Shared in the same way as userRank. The division reply stores userDivisionPoint here.
        /// </summary>
        private int userPoint;          // エリアバトルポイント
        public int UserPoint {
            get { return userPoint; }
        }
        /// <summary>
        /// True when the area reply's battleEndFlg is 1 or greater.
        /// </summary>
        private bool bSelectAreaBattleEnd;
        public bool SelectAreaBattleEndFlag {
            get { return bSelectAreaBattleEnd; }
        }
        /// <summary>
        /// Copied from the famous field of the titles reply.
        /// </summary>
        private int titleFamousNum;
        public int TitleFamousNum {
            get { return titleFamousNum; }
        }
        /// <summary>
        /// Its fields are overwritten one by one. RecvProfile writes the full set, while
        /// RecvProfileEdit writes only the editable subset and leaves the other fields from the
        /// last full fetch in place.
        /// </summary>
        private MenuNetProfileData profileData;
        public MenuNetProfileData ProfileData {
            get { return profileData; }
        }

        /// <summary>
        /// Mail以外に戻る際に再帰する関数リンク
        /// </summary>
        public void SetCbReturnOpenWindowEvent(ReturnOpenWindowCallBack func)
        {
            // Window open methods overwrite this value too, so a callback set here survives only
            // until the next mail, ranking or area-ranking window is opened or activated.
            cbReturnOpenWindowEvent = func;
        }

        /// <summary>
        /// 通信のコールバックリンク
        /// </summary>
        /// <param name="func">通信コールバック</param>
        public void SetCbNetRecvEvent(MenuNetRecvCallBack func)
        {
            // Release sets the queue to null, so this method must be called after construction and
            // before Release.
            cbNetRecvEventQueue.Enqueue(func);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MenuMain()
        {
            // The initial capacity of 8 is only a starting size, and the queue grows when more
            // callbacks are pending.
            cbNetRecvEventQueue = new Queue<MenuNetRecvCallBack>(8);

            // The handler table covers every value from 0 up to DIVISION_CHECK_INVITE_AGREE,
            // because RecvMain indexes it directly by the reply type. A request type placed after
            // that value has no slot, and a type inside the range that is left unassigned here has
            // a null slot. Any type that can come back from menuNetMain needs an entry below.
            int reqRecvListSize = (int)eMenuNetParamType.DIVISION_CHECK_INVITE_AGREE+1;
            dlgNetReqRecv = new NetReqRecvFunc[reqRecvListSize];

            // DAMMY also serves as the "none" marker for errorCueueType and cancelCueueType. Its
            // handler does nothing, so a reply of that type only advances the callback queue.
            dlgNetReqRecv[(int)eMenuNetParamType.DAMMY]                           = RecvDammy;
            // Ranking replies fill the shared lists. The overall and arena handlers write the same
            // list, and the two division variants write the same division list.
            dlgNetReqRecv[(int)eMenuNetParamType.RANKING_GET_ALL]                 = RecvRankingAll;
            dlgNetReqRecv[(int)eMenuNetParamType.RANKING_GET_AREA]                = RecvRankingArea;
            dlgNetReqRecv[(int)eMenuNetParamType.RANKING_GET_DIVISION]            = RecvRankingDivision;
            dlgNetReqRecv[(int)eMenuNetParamType.RANKING_GET_AREA_DIVISION]       = RecvRankingAreaDivision;
            dlgNetReqRecv[(int)eMenuNetParamType.RANKING_GET_ARENA]               = RecvRankingArena;
            dlgNetReqRecv[(int)eMenuNetParamType.RANKING_GET_ARENA_DIVISION]      = RecvRankingArenaDivision;

            // Many of the mail handlers below only log. For those requests, the outcome reaches
            // the caller solely through the callback it queued.
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_UNREAD_MAIL_NUM] = RecvMailGetUnreadMailDetailNum;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_RECV_LIST]              = RecvMailGetRecvList;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_SEND_LIST]              = RecvMailGetSendList;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_BODY]                   = RecvMailGetBody;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_NEW]                        = RecvMailNew;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_JOIN_REQUEST]               = RecvMailJoinRequest;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_JOIN_REQUEST_CANCEL]        = RecvMailJoinRequestCancel;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_JOIN_AUTH]                  = RecvMailJoinAuth;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_INVITE]                     = RecvMailInvite;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_INVITE_CANCEL]              = RecvMailInviteCancel;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_INVITE_AGREE]               = RecvMailInviteAgree;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_BANISH]                     = RecvMailBanish;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_SET_STATE]                      = RecvMailState;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_SET_BLACKLIST]              = RecvMailSetBlacklist;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_RELEASE_BLACKLIST]            = RecvMailResetBlacklist;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_BLACKLIST]             = RecvMailGetBlackList;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_PROTECT_NUM]            = RecvMailGetProtectNum;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_AUTO_SALLY_REWARD]      = RecvMailGetAutoSallyReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_AREA_REWARD]            = RecvMailGetAreaReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_ALL_REWARD]             = RecvMailGetAllReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_DIS_ADVANCE_REWARD]      = RecvMailGetDisAdvanceReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_LOGIN_REWARD]           = RecvMailGetLoginReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_BATTLE_EVENT_REWARD]    = RecvMailGetBattleEventReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_SEASON_REWARD]          = RecvMailGetSeasonReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_CAPITULATION_REWARD]    = RecvMailGetCapitulationReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_ARENA_REWARD]           = RecvMailGetArenaReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_HUGEBOSS_DEFEAT_REWARD]= RecvMailGetHugeBossDefeatReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_GET_BOX_GACHA_REWARD]       = RecvMailGetBoxGachaReward;
            dlgNetReqRecv[(int)eMenuNetParamType.MAIL_CHECK_SURVEY_LIMIT]               = RecvMailSurveyLimit;

            // Profile replies overwrite profileData and also push the fame values into the shared
            // user data.
            dlgNetReqRecv[(int)eMenuNetParamType.PROFILE_GET]                     = RecvProfile;
            dlgNetReqRecv[(int)eMenuNetParamType.PROFILE_EDIT]            = RecvProfileEdit;
            dlgNetReqRecv[(int)eMenuNetParamType.PROFILE_TITLES]              = RecvProfileTitles;
            dlgNetReqRecv[(int)eMenuNetParamType.OLD_TITLES]                  = RecvOldTitles;
            dlgNetReqRecv[(int)eMenuNetParamType.DIVISION_APPOINT_POST]       = RecvDivisionAppointPost;
            dlgNetReqRecv[(int)eMenuNetParamType.DIVISION_CHECK_INVITE_AGREE] = RecvDivisionCheckInviteAgree;
        }
        
        /// <summary>
        /// 初期化処理。
        /// 拡張用。一度しか実行されない場合はLoad()などにて初期化して下さい。
        /// </summary>
        public void Initialize(DbAccess db)
        {
            // MenuData is reinitialised on every call, while the objects created below survive
            // repeated calls.
            MenuData.Initialize();
            // The db argument is used only when menuNetMain is first created; later calls to
            // Initialize ignore it.
            if (menuNetMain == null) menuNetMain = new MenuNetMain(db);
            if (dispMain == null) dispMain = new MenuDisp2dMain();
            // The display is reinitialised on every call, even when it already existed.
            dispMain.Initialize();
            // An existing window array is kept as it is, so any window objects still referenced in
            // it survive re-initialisation.
            if (objMenuWindowList == null) objMenuWindowList = new GameObject[6];
            // Only the reference is dropped, which means the next dialog Open call instantiates a
            // new dialog object.
            objMenuDialog = null;
            cbReturnOpenWindowEvent = null;
            errorCueueType = eMenuNetParamType.DAMMY;
            cancelCueueType = eMenuNetParamType.DAMMY;
            bNotReceivedReward = false;
            // -1 means that no area has been opened yet since this call.
            areaIdLast = -1;
        }

        /// <summary>
        /// 解放対象に対しReleaseメソッドを呼ぶ
        /// </summary>
        public void Release()
        {
            // Release does not close windows and does not touch menuNetMain. It only releases the
            // display and discards pending callbacks.
            if (dispMain != null)
            {
                dispMain.Release();
            }
            if (cbNetRecvEventQueue != null)
            {
                cbNetRecvEventQueue.Clear();
                // Once the queue is null, any later SetCbNetRecvEvent call or any reply handled by
                // RecvMain would dereference null.
                cbNetRecvEventQueue = null;
            }
        }

        /// <summary>
        /// 静的情報呼び出し(背景テクスチャ、スプライトなど)
        /// </summary>
        public void Load()
        {
            // Needs dispMain, which Initialize creates, so Initialize has to run before Load.
            MenuDialog_Base.Load();
            dispMain.Load();
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        private bool m_IsError = false;
        /// <summary>
        /// Holds the server result code of the deadly error until the fade-out finishes and Update
        /// passes it to the logout scene.
        /// </summary>
        private int m_ErrorCode = 0;
        public void Update()
        {
            // RecvMain begins an instant fade-out on a deadly error. Only after the fade-out has
            // completed does this block move to the logout scene, cancel every common network
            // request, reset the menu queue and clear the flag, so this runs once per error.
            if (GUIFader.IsEndFadeOut() && m_IsError)
            {
                nsCommon.Common.SetLogoutScene(0, m_ErrorCode);
                nsCommon.Common.GetComNet().SetCancelAll();
                menuNetMain.InitCue();
                m_IsError = false;
            }

            // While any menu request is pending, the display update is skipped for the whole
            // frame, so the UI does not advance until the queue empties.
            if (menuNetMain.GetQueCount() > 0)
            {
                menuNetMain.Update();
                // The queue is advanced first, and then the type at the head of the queue decides
                // which reply RecvMain tries to collect. If that reply is not ready, RecvMain
                // returns and tries again on the next frame.
                eMenuNetParamType recvType = (eMenuNetParamType)menuNetMain.GetCurrentCueType();
                RecvMain(recvType);
            }
            else
            {
                dispMain.Update();
            }
            // Runs every frame, but it does nothing until a scene change is requested, the queue
            // is empty and the fade-out is over.
            ChangeScene();

            // 遷移後にフェードイン開始
            if (bFadeIn && menuNetMain.GetQueCount() == 0)
            {
                GUIFader.StartFadeInDelay();
                bFadeIn = false;
            }
        }

        /// <summary>
        /// プロフィールデータをリクエスト
        /// </summary>
        public void ReqestProfileData()
        {
            // The reply is handled later by RecvProfile, during a future Update.
            menuNetMain.SendReq_GetProfile(nsCommon.ComUser.ComUserGetUserId());
        }

        /// <summary>
        /// ブラックリストに指定したユーザーを追加
        /// </summary>
        public void ReqestAddBlackList(int userId)
        {
            // 自分自身を追加できない
            if (nsCommon.ComUser.ComUserGetUserId() == userId) return;

            // When the id is the user's own, no request is queued, so a caller that queued a
            // callback for this request would have it paired with a later reply.
            menuNetMain.SendReq_SetBlacklist(userId);
            nsCommon.Common.DebugLog("ブラックリストに追加：ユーザー "+userId);
        }

        /// <summary>
        /// IFキューのサイズを返す
        /// </summary>
        public int GetMenuNetQueCount()
        {
            // Before Initialize, menuNetMain is null and this returns 0.
            if (menuNetMain != null)
            {
                return menuNetMain.GetQueCount();
            }
            return 0;
        }

        /// <summary>
        /// MenuDialogCommonを標準仕様で開くだけ
        /// </summary>
        public void OpenCommonDialog(MenuDialog_Base.eDialogType dialogType, MenuDialog_Base.eButtonType[] buttonTypes = null)
        {
            // The returned GameObject is not used. The component is read back through
            // MenuDialog_Base.GetComponent and cast to MenuDialogCommon, and the cast throws if
            // the current component is of another type.
            GameObject dialog = MenuDialog_Base.Instance();
            MenuDialogCommon dlg = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            // Initialize runs before the type and the buttons are set. Buttons are added in array
            // order, and a null array adds none.
            dlg.Initialize();
            dlg.SetDialogType(dialogType);
            if (buttonTypes != null)
            {
                for (int i = 0; i < buttonTypes.Length; i++)
                {
                    dlg.AddButton(buttonTypes[i]);
                }
            }
        }

        public void OpenCommonDialogMuteSE(MenuDialog_Base.eDialogType dialogType, MenuDialog_Base.eButtonType[] buttonTypes)
        {
            GameObject dialog = MenuDialog_Base.Instance();
            MenuDialogCommon dlg = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            // The mute flag is raised only around Initialize, so only what Initialize does is
            // silenced. It is set back to false before the dialog type and buttons are applied.
            dlg.MuteSEFlag =true;
            dlg.Initialize();
            dlg.MuteSEFlag = false;
            dlg.SetDialogType(dialogType);
            if (buttonTypes != null)
            {
                for (int i = 0; i < buttonTypes.Length; i++)
                {
                    dlg.AddButton(buttonTypes[i]);
                }
            }
        }

        /// <summary>
        /// MenuDialogCommonを入力フォーム付きで開く
        /// </summary>
        /// <param name="buttonTypes">ボタンタイプ</param>
        public void OpenCommonDialogInput(MenuDialog_Base.eDialogType dialogType, MenuDialog_Base.eButtonType[] buttonTypes)
        {
            GameObject dialog = MenuDialog_Base.Instance();
            MenuDialogCommon dlg = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            dlg.Initialize();
            dlg.SetDialogType(dialogType);
            if (buttonTypes != null)
            {
                for (int i = 0; i < buttonTypes.Length; i++)
                {
                    dlg.AddButton(buttonTypes[i]);
                }
            }
            // The input field is added after the buttons, at a fixed Rect of x 94, y 115, width
            // 260 and height 60, and the return button is added last.
            dlg.AddInputField();
            dlg.SetInputFieldRect(new Rect(94, 115, 260, 60));
            dlg.SetInputFieldMsgPos(27);
            dlg.AddReturnButton();
        }

        /// <summary>
        /// 一定時間で勝手に閉じるダイアログ
        /// </summary>
        public void OpenCommonDialogAutoClose(MenuDialog_Base.eDialogType dialogType, float closeTime)
        {
            GameObject dialog = MenuDialog_Base.Instance();
            MenuDialogCommon dlg = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            dlg.Initialize();
            dlg.SetDialogType(dialogType);
            // This is the common setup without buttons, plus a close time handed to the dialog.
            dlg.SetAutoCloseTime(closeTime);
        }
        
        /// <summary>
        /// 開いているMenuDialogCommonを閉じる
        /// </summary>
        public void CloseCommonDialog()
        {
            // The close is attempted only when Instance returns a dialog object.
            GameObject dialog = MenuDialog_Base.Instance();
            if (dialog != null)
            {
                MenuDialog_Base.GetComponent().CloseDialog();
            }
        }

        /// <summary>
        /// MenuDialogCommonのメッセージセット
        /// </summary>
        public void SetCommonDialogMsg(nsMsgEnum.MsgEnumData.eMsgNum msgId, params object[] cmdArgs)
        {
            // This assumes a common dialog is already open, because it reads the current component
            // directly and casts it.
            MenuDialogCommon dlg = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            dlg.SetMessage(msgId, cmdArgs);
        }
        public void SetCommonDialogMsgAnchor(TextAnchor anchor)
        {
            MenuDialogCommon dlg = (MenuDialogCommon)MenuDialog_Base.GetComponent();
            dlg.SetMessageAnchor(anchor);
        }
        /////////////////////////////////////////////////////////////////////


        /// <summary>
        /// ソートダイアログを開く
        /// </summary>
        public void OpenSortDialog()
        {
            // Entries 0 through 52 of the RANK_SORT_DIALOG container are loaded on every call,
            // even when the dialog already exists. The last entry, 52, supplies the object that is
            // instantiated.
            const int SORT_CLASS_RESOURCE_NUM = 52 + 1;
            nsResource.UnityResourceBase unitres = nsCommon.Common.GetResources().Container(UnityResources.eType.RANK_SORT_DIALOG);
            for (short j = 0; j < SORT_CLASS_RESOURCE_NUM; j++) unitres.Data(j).Load();
            if (objMenuDialog == null)
            {
                // The dialog is instantiated only when the shared slot is empty; otherwise the
                // existing object is reinitialised.
                objMenuDialog = UnityEngine.Object.Instantiate(unitres.Data(SORT_CLASS_RESOURCE_NUM - 1).Obj) as GameObject;
            }
            MenuDialogSortRanking objClass = objMenuDialog.GetComponent<MenuDialogSortRanking>();
            // The current rankingType is passed as an int, with the overall ranking choice.
            objClass.Initialize((int)rankingType, MenuDialogSortRanking.eChoices.Ranking);
        }

        /// <summary>
        /// ソートダイアログを閉じる
        /// </summary>
        public void CloseSortDialog()
        {
            // Nothing happens when no dialog is open. Otherwise the dialog is closed, the slot is
            // cleared, the same 53 entries are released and the global resource release runs.
            if (objMenuDialog != null)
            {
                MenuDialogSortRanking objClass = objMenuDialog.GetComponent<MenuDialogSortRanking>();
                objClass.CloseDialog();
                objMenuDialog = null;
                // MenuSortDialogリソースの開放
                const int SORT_CLASS_RESOURCE_NUM = 52 + 1;
                nsResource.UnityResourceBase unitres = nsCommon.Common.GetResources().Container(UnityResources.eType.RANK_SORT_DIALOG);
                for (short j = 0; j < SORT_CLASS_RESOURCE_NUM; j++) unitres.Data(j).Release();
                nsCommon.Common.GetResources().Release();
            }
        }
        
        /// <summary>
        /// エリアランキングのソートダイアログを開く
        /// </summary>
        public void OpenAreaRankingSortDialog()
        {
            // Identical to OpenSortDialog, except that the dialog is initialised with the
            // area-ranking choice.
            const int SORT_CLASS_RESOURCE_NUM = 52 + 1;
            nsResource.UnityResourceBase unitres = nsCommon.Common.GetResources().Container(UnityResources.eType.RANK_SORT_DIALOG);
            for (short j = 0; j < SORT_CLASS_RESOURCE_NUM; j++) unitres.Data(j).Load();
            if (objMenuDialog == null)
            {
                objMenuDialog = UnityEngine.Object.Instantiate(unitres.Data(SORT_CLASS_RESOURCE_NUM - 1).Obj) as GameObject;
            }
            MenuDialogSortRanking objClass = objMenuDialog.GetComponent<MenuDialogSortRanking>();
            objClass.Initialize((int)rankingType, MenuDialogSortRanking.eChoices.AreaRanking);
        }

        /// <summary>
        /// エリアランキングのソートダイアログを閉じる
        /// </summary>
        public void CloseAreaRankingSortDialog()
        {
            // The area-ranking sort dialog uses the same object and resources, so closing it is
            // the same as closing the plain sort dialog.
            CloseSortDialog();
        }

        /// <summary>
        /// アリーナランキングのソートダイアログを開く
        /// </summary>
        public void OpenArenaSortDialog()
        {
            // Identical to OpenSortDialog, except that the dialog is initialised with the
            // arena-ranking choice.
            const int SORT_CLASS_RESOURCE_NUM = 52 + 1;
            nsResource.UnityResourceBase unitres = nsCommon.Common.GetResources().Container(UnityResources.eType.RANK_SORT_DIALOG);
            for (short j = 0; j < SORT_CLASS_RESOURCE_NUM; j++) unitres.Data(j).Load();
            if (objMenuDialog == null)
            {
                objMenuDialog = UnityEngine.Object.Instantiate(unitres.Data(SORT_CLASS_RESOURCE_NUM - 1).Obj) as GameObject;
            }
            MenuDialogSortRanking objClass = objMenuDialog.GetComponent<MenuDialogSortRanking>();
            objClass.Initialize((int)rankingType, MenuDialogSortRanking.eChoices.ArenaRanking);
        }

        /// <summary>
        /// アリーナランキングのソートダイアログを閉じる
        /// </summary>
        public void CloseArenaSortDialog()
        {
            // The arena variant is closed through the same shared path as the other sort dialogs.
            CloseSortDialog();
        }

        /// <summary>
        /// スクロール式リストボタンダイアログを開く
        /// </summary>
        public void OpenScrollButtonListDialog(string[] argUserName)
        {
            // Entries 0 through 5 of the SCROLL_BUTTON_LIST_DIALOG container are loaded, and entry
            // 5 is the one instantiated.
            const int SCROLL_CLASS_RESOURCE_NUM = 5 + 1;
            nsResource.UnityResourceBase unitres = nsCommon.Common.GetResources().Container(UnityResources.eType.SCROLL_BUTTON_LIST_DIALOG);
            for (short j = 0; j < SCROLL_CLASS_RESOURCE_NUM; j++) unitres.Data(j).Load();
            if (objMenuDialog == null)
            {
                objMenuDialog = UnityEngine.Object.Instantiate(unitres.Data(SCROLL_CLASS_RESOURCE_NUM - 1).Obj) as GameObject;
            }
            MenuDialogScrollButtonList objClass = objMenuDialog.GetComponent<MenuDialogScrollButtonList>();
            // The name array is passed straight to the dialog for its button list.
            objClass.Initialize(argUserName);
        }
        /// <summary>
        /// This mirrors CloseSortDialog, but it releases the six scroll-list entries instead.
        /// </summary>
        public void CloseScrollButtonListDialog()
        {
            if (objMenuDialog != null)
            {
                MenuDialogScrollButtonList objClass = objMenuDialog.GetComponent<MenuDialogScrollButtonList>();
                objClass.CloseDialog();
                objMenuDialog = null;
                // MenuScrollButtonListDialogリソースの開放
                const int SCROLL_CLASS_RESOURCE_NUM = 5 + 1;
                nsResource.UnityResourceBase unitres = nsCommon.Common.GetResources().Container(UnityResources.eType.SCROLL_BUTTON_LIST_DIALOG);
                for (short j = 0; j < SCROLL_CLASS_RESOURCE_NUM; j++) unitres.Data(j).Release();
                nsCommon.Common.GetResources().Release();
            }
        }
#region MailWindow
        /// <summary>
        /// 受信BOX(メールウインドウ)を開く（存在チェックあり）
        /// </summary>
        public void OpenActiveMailWindow()
        {
            // Slot 0 holds the mail window. An existing window is re-shown, and a missing one is
            // fully opened.
            int idx = 0;
            if (objMenuWindowList[idx] == null)
            {
                OpenMailWindow();
            }
            else
            {
                ActivateMailWindow(true);
            }
        }

        /// <summary>
        /// 受信BOX(メールウインドウ)を開く
        /// </summary>
        public bool OpenMailWindow()
        {
            // An open mail window is closed first, so this always builds a fresh instance.
            int idx = 0;
            if (objMenuWindowList[idx] != null)
            {
                CloseMailWindow();
            }
            // The slot index doubles as the resource index, loaded from the ScriptObject/Menu/
            // prefix.
            nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
            UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
            objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
            MenuWindow_Mail objClass = objMenuWindowList[idx].GetComponent<MenuWindow_Mail>();
            // The window needs menuNetMain before it can queue its requests, so these references
            // are set before any Request call.
            objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
            // Four requests are queued in this order, and Update then collects their replies one
            // at a time in queue order.
            objClass.RequestUnreadMailNum();
            objClass.RequestBlacklist();
            objClass.RequestRecvMailFirst();
            objClass.RequestRecvMailProtectNum();
            // The message window resources are loaded before the window's Initialize and the
            // display's mail setup run.
            dispMain.LoadMessageWindow();
            objClass.Initialize();
            dispMain.InitMailWindow();
            dispMain.SetDrawMailWindow(true);
            // Marks the mail window as open, and makes a later return scene reopen or re-show the
            // mail window.
            bViaMailWindow = true;
            cbReturnOpenWindowEvent = OpenActiveMailWindow;
            // 分隊加入申請メールが届いているかリクエスト送信依頼
            ComDivision.NetMain.SendReqGetApplyJoin();
            // This always returns true.
            return true;
        }

        /// <summary>
        /// 受信BOXのオープン用メールを受信済みリストで開く
        /// </summary>
        public bool OpenMailRecvWindow()
        {
            int idx = 0;
            if (objMenuWindowList[idx] != null)
            {
                CloseMailWindow();
            }
            // The static flag is set before the window object is created.
            MenuWindow_Mail.FirstOpenRecvArticleFlag = true;

            nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
            UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
            objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
            MenuWindow_Mail objClass = objMenuWindowList[idx].GetComponent<MenuWindow_Mail>();

            objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
            objClass.RequestUnreadMailNum();
            objClass.RequestBlacklist();
            // Unlike OpenMailWindow, this uses RequestRecvMail instead of RequestRecvMailFirst.
            objClass.RequestRecvMail();
            objClass.RequestRecvMailProtectNum();
            dispMain.LoadMessageWindow();
            objClass.Initialize();
            dispMain.InitMailWindow();
            dispMain.SetDrawMailWindow(true);
            bViaMailWindow = true;
            cbReturnOpenWindowEvent = OpenActiveMailWindow;
            // 分隊加入申請メールが届いているかリクエスト送信依頼
            ComDivision.NetMain.SendReqGetApplyJoin();
            return true;
        }

        /// <summary>
        /// 受信BOX(メールウインドウ)を閉じる
        /// </summary>
        public void CloseMailWindow()
        {
            int idx = 0;
            if (objMenuWindowList[idx] != null)
            {
                // Drawing is turned off and the message window is released before the window
                // object is closed and its slot resources are freed.
                dispMain.SetDrawMailWindow(false);
                dispMain.ReleaseMessageWindow();

                MenuWindow_Mail objClass = objMenuWindowList[idx].GetComponent<MenuWindow_Mail>();
                objClass.CloseWindow();
                objMenuWindowList[idx] = null;
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Release();
                nsCommon.Common.GetResources().Release();
            }
            // The flag is cleared even when no mail window existed.
            bViaMailWindow = false;
        }

        /// <summary>
        /// 受信BOX(メールウインドウ)を表示/非表示
        /// </summary>
        public void ActivateMailWindow(bool activeFlag)
        {
            int idx = 0;
            if (objMenuWindowList[idx] != null)
            {
                // Toggles the GameObject through its legacy active property. On activation, the
                // list view is redrawn and the display's mail setup is rerun.
                objMenuWindowList[idx].active = activeFlag;
                if (activeFlag)
                {
                    objMenuWindowList[idx].GetComponent<MenuWindow_Mail>().SetDrawMailListWindow(true, true);
                    dispMain.InitMailWindow();
                }
            }
            else
            {
                // With an empty slot, an activation request fully opens the window, while a
                // deactivation request does nothing.
                if (activeFlag) OpenMailWindow();
            }
            // The return callback is set even when hiding, so a later return reopens the mail
            // window.
            cbReturnOpenWindowEvent = OpenActiveMailWindow;
        }
        /// <summary>
        /// 受信BOX(メールウインドウ) 閲覧リスト記事を表示/非表示
        /// </summary>
        public void ActivateMailRecvWindow(bool activeFlag)
        {
            int idx = 0;
            // The display is prepared for the received article before the window is toggled, and
            // this happens even when slot 0 is empty.
            if (activeFlag)
            {
                dispMain.InitMailWindow();
                dispMain.SetDrawMailBG(activeFlag);
                dispMain.SetDrawMessageMailRecvArticleWindow(activeFlag);
            }

            if (objMenuWindowList[idx] != null)
            {
                objMenuWindowList[idx].active = activeFlag;
                if (activeFlag)
                {
                    objMenuWindowList[idx].GetComponent<MenuWindow_Mail>().SetDrawArticleWindow(activeFlag);
                }
            }
            cbReturnOpenWindowEvent = OpenActiveMailWindow;
        }

        /// <summary>
        /// 受信BOX(メールウインドウ) 送信リスト記事を表示/非表示
        /// </summary>
        public void ActivateMailSendWindow(bool activeFlag)
        {
            // The window is toggled first, and on activation the display is then prepared for the
            // sent article.
            int idx = 0;
            if (objMenuWindowList[idx] != null)
            {
                objMenuWindowList[idx].active = activeFlag;
            }

            if (activeFlag)
            {
                dispMain.InitMailWindow();
                dispMain.SetDrawMailBG(activeFlag);
                dispMain.SetDrawMessageMailSendArticleWindow(activeFlag);
            }
            cbReturnOpenWindowEvent = OpenActiveMailWindow;
        }

        /// <summary>
        /// 受信BOX(メールウインドウ) 記事を表示/非表示
        /// </summary>
        public void ActivateMailReportWindow(bool activeFlag)
        {
            // Only an existing window is affected. Activation shows its article view and prepares
            // the display for a battle report article.
            int idx = 0;
            if (objMenuWindowList[idx] != null)
            {
                objMenuWindowList[idx].active = activeFlag;
                if (activeFlag)
                {
                    objMenuWindowList[idx].GetComponent<MenuWindow_Mail>().SetDrawArticleWindow(activeFlag);
                    dispMain.InitMailWindow();
                    dispMain.SetDrawMailBG(activeFlag);
                    dispMain.SetDrawMessageMailReportArticleWindow(activeFlag);
                }
            }
        }
        
        /// <summary>
        /// メール作成(作成ウインドウ)を開く
        /// </summary>
        public bool OpenMailNewWindow(MenuData.MailInfo mailInfo)
        {
            // Slot 1 is the compose window. An existing one is left untouched and false is
            // returned.
            int idx = 1;
            if (objMenuWindowList[idx] == null)
            {
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
                UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
                objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
                MenuWindow_MailNew objClass = objMenuWindowList[idx].GetComponent<MenuWindow_MailNew>();
                objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
                // The mail info is handed over before Initialize, so the window is built from it.
                objClass.SetMailInfo(mailInfo);
                dispMain.LoadMessageWindow();
                objClass.Initialize();
                dispMain.InitMessageMailWindow();
                dispMain.SetDrawMailNewWindow(true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// メール作成(作成ウインドウ)を閉じる
        /// </summary>
        public void CloseMailNewWindow()
        {
            int idx = 1;
            if (objMenuWindowList[idx] != null)
            {
                MenuWindow_MailNew objClass = objMenuWindowList[idx].GetComponent<MenuWindow_MailNew>();
                objClass.CloseWindow();
                objMenuWindowList[idx] = null;
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Release();
                nsCommon.Common.GetResources().Release();
            }
            // When the mail window is open, the message window it loaded is kept; otherwise it is
            // released here.
            if (!bViaMailWindow)
            {
                dispMain.ReleaseMessageWindow();
            }
        }
#endregion

#region RankingPart Window
        /// <summary>
        /// ランキングウインドウのパートを開く（存在チェックあり）
        /// </summary>
        public void OpenActiveRankingPartWindow()
        {
            // An existing window is shown with its time and return button; otherwise a new one is
            // opened.
            if (IsActiveRankingPartWindow())
            {
                ActivateRankingPartWindow(true, true, true);
            }
            else
            {
                OpenRankingPartWindow();
            }
        }

        /// <summary>
        /// ランキングウインドウのパートを開く
        /// </summary>
        public bool OpenRankingPartWindow()
        {
            // When the window exists, it is closed and this method calls itself. The inner call
            // builds the window and returns true, but the outer call returns false. For example,
            // calling it twice in a row returns true and then false, with a fresh window both
            // times.
            int idx = 2;
            if (objMenuWindowList[idx] == null)
            {
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
                UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
                objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
                MenuWindow_RankingPart objClass = objMenuWindowList[idx].GetComponent<MenuWindow_RankingPart>();
                objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
                dispMain.LoadRankingWindow();
                objClass.Initialize();
                dispMain.InitRankingPartWindow();
                objClass.SetDraw(true, true, true);
                // A later return scene will re-show this ranking window, or reopen it if it has
                // been destroyed.
                cbReturnOpenWindowEvent = OpenActiveRankingPartWindow;
                return true;
            }
            else
            {
                CloseRankingPartWindow();
                OpenRankingPartWindow();
                return false;
            }
        }

        /// <summary>
        /// ランキングウインドウのパートを閉じる
        /// </summary>
        public void CloseRankingPartWindow()
        {
            int idx = 2;
            if (objMenuWindowList[idx] != null)
            {
                // DUMMY is passed as the ranking type while the window is hidden.
                dispMain.SetDrawRankingPartWindow(false, MenuData.eRankingType.DUMMY);
                dispMain.ReleaseRankingWindow();
                MenuWindow_RankingPart objClass = objMenuWindowList[idx].GetComponent<MenuWindow_RankingPart>();
                objClass.CloseWindow();
                objMenuWindowList[idx] = null;
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Release();
                nsCommon.Common.GetResources().Release();
            }
        }

        /// <summary>
        /// ランキングウインドウのパートを表示/非表示
        /// </summary>
        public void ActivateRankingPartWindow(bool activeFlag, bool bDrawTime, bool bDrawReturnButton)
        {
            int idx = 2;
            if (objMenuWindowList[idx] != null)
            {
                objMenuWindowList[idx].active = activeFlag;
                objMenuWindowList[idx].GetComponent<MenuWindow_RankingPart>().SetDraw(activeFlag, bDrawTime, bDrawReturnButton);
            }
            else
            {
                // After OpenRankingPartWindow the slot is filled, so the same active and draw
                // settings can be applied to the new window.
                OpenRankingPartWindow();
                objMenuWindowList[idx].active = activeFlag;
                objMenuWindowList[idx].GetComponent<MenuWindow_RankingPart>().SetDraw(activeFlag, bDrawTime, bDrawReturnButton);
            }
        }

        /// <summary>
        /// Passes the ranking type to the window. When the window does not exist, the value is
        /// dropped.
        /// </summary>
        public void BridgeParamRankingPartWindow(MenuData.eRankingType rankType)
        {
            int idx = 2;
            if (objMenuWindowList[idx] != null)
            {
                objMenuWindowList[idx].GetComponent<MenuWindow_RankingPart>().SetParam(rankType);
            }
        }

        /// <summary>
        /// Reports whether the window exists, not whether it is visible, so a hidden window also
        /// counts.
        /// </summary>
        public bool IsActiveRankingPartWindow()
        {
            if (objMenuWindowList[2] != null)
            {
                return true;
            }
            return false;
        }
#endregion
#region RankingArea Window
        /// <summary>
        /// エリアランキングウインドウを開く(存在チェック)
        /// </summary>
        public void OpenActiveRankingAreaWindow()
        {
            if (IsActiveRankingAreaWindow())
            {
                // 表示/非表示制御
                ActivateRankingAreaWindow(true, false);
            }
            else
            {
                // Reuses the last area id, which is -1 when no area-ranking window has been opened
                // since Initialize.
                OpenRankingAreaWindow(areaIdLast);
            }
        }

        /// <summary>
        /// エリアランキングウインドウを開く
        /// </summary>
        public bool OpenRankingAreaWindow(short areaId)
        {
            int idx = 3;
            if (objMenuWindowList[idx] == null)
            {
                // The area id is remembered only when a new window is created.
                areaIdLast = areaId;
                
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
                UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
                objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
                MenuWindow_RankingArea objClass = objMenuWindowList[idx].GetComponent<MenuWindow_RankingArea>();
                objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
                dispMain.LoadRankingAreaWindow();
                objClass.Initialize(areaId);
                dispMain.InitRankingAreaWindow();
                dispMain.SetDrawRankingAreaWindow(true, true);
                cbReturnOpenWindowEvent = OpenActiveRankingAreaWindow;
                // The world map's previous sequence is set to area ranking, both here and in
                // ActivateRankingAreaWindow.
                ComWorldMap.PrevSeq = ComWorldMap.eSeq.AREA_RANKING;
                return true;
            }
            return false;
        }

        /// <summary>
        /// エリアランキングウインドウを表示/非表示
        /// </summary>
        public void ActivateRankingAreaWindow(bool activeFlag, bool bAnim)
        {
            int idx = 3;
            if (objMenuWindowList[idx] != null)
            {
                // ComWorldMap.PrevSeq is set whenever the window exists, whether it is being shown
                // or hidden.
                objMenuWindowList[idx].active = activeFlag;
                objMenuWindowList[idx].GetComponent<MenuWindow_RankingArea>().SetDraw(activeFlag, bAnim);
                ComWorldMap.PrevSeq = ComWorldMap.eSeq.AREA_RANKING;
            }
        }

        /// <summary>
        /// エリアランキングウインドウを閉じる
        /// </summary>
        public void CloseRankingAreaWindow()
        {
            int idx = 3;
            if (objMenuWindowList[idx] != null)
            {
                // Drawing and display resources are released first, then the window object, and
                // finally the slot's resource entry.
                dispMain.SetDrawRankingAreaWindow(false, false);
                dispMain.ReleaseRankingAreaWindow();
                MenuWindow_RankingArea objClass = objMenuWindowList[idx].GetComponent<MenuWindow_RankingArea>();
                objClass.CloseWindow();
                objMenuWindowList[idx] = null;
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Release();
                nsCommon.Common.GetResources().Release();
            }
        }

        /// <summary>
        /// Reports existence, not visibility, in the same way as IsActiveRankingPartWindow.
        /// </summary>
        public bool IsActiveRankingAreaWindow()
        {
            if (objMenuWindowList[3] != null)
            {
                return true;
            }
            return false;
        }
        
#endregion      // RankingAreaWindow

#region ProfileWindowClose
        /// <summary>
        /// プロフィールウインドウを開く(存在チェック)
        /// </summary>
        public void OpenActiveProfileWindow()
        {
            if (IsActiveProfileWindow())
            {
                ActivateProfileWindow(true, true);
            }
            else
            {
                // MenuData.lastProfileUserId decides whose profile is reopened.
                OpenProfileWindow(MenuData.lastProfileUserId, false);
            }
        }

        /// <summary>
        /// プロフィールウインドウを開く
        /// </summary>
        public bool OpenProfileWindow(int userId, bool bOpenNewProfile)
        {
            // Slot 4 is the profile window. If it exists, it is closed and rebuilt by a recursive
            // call that always passes false for bOpenNewProfile, and the outer call returns false.
            int idx = 4;
            if (objMenuWindowList[idx] == null)
            {
                // リソースのロード
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
                // リソースを有効化
                UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
                // リソースを設置
                objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
                MenuWindow_Profile objClass = objMenuWindowList[idx].GetComponent<MenuWindow_Profile>();
                objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
                dispMain.LoadProfileWindow();
                // プロフィール画面初期化処理
                objClass.Initialize(userId, bOpenNewProfile);
                // 自分自身のプロフィールか判定
                bool bMyProfile = (nsCommon.ComUser.ComUserGetUserId() == userId);
                // 自分自身のプロフィールの場合の処理
                objClass.SetMyProfileFlag(bMyProfile);
                dispMain.InitProfileWindow();
                dispMain.SetDrawProfileWindow(true, bMyProfile, true);
                return true;
            }
            else
            {
                // 既存のプロフィールウインドウを閉じて、改めて開く
                CloseProfileWindow();
                OpenProfileWindow(userId, false);
                return false;
            }
        }

        /// <summary>
        /// プロフィールウインドウを開く（無条件で新しく開く）
        /// </summary>
        public void OpenNewProfileWindow(int userId)
        {
            // すでにプロファイルが開いているかどうか
            if (!OpenProfileWindow(userId, true))
            {
                // 開いている場合は閉じて再度開く前面にするのと同じ効果
                CloseProfileWindow();
                OpenProfileWindow(userId, true);
            }
        }

        /// <summary>
        /// プロフィールウインドウを閉じる
        /// </summary>
        public void CloseProfileWindow()
        {
            int idx = 4;
            if (objMenuWindowList[idx] != null)
            {
                // Drawing and display resources are released before the window object is closed
                // and the slot is freed.
                dispMain.SetDrawProfileWindow(false, false, false);
                dispMain.ReleaseProfileWindow();
                MenuWindow_Profile objClass = objMenuWindowList[idx].GetComponent<MenuWindow_Profile>();
                objClass.CloseWindow();
                objMenuWindowList[idx] = null;
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Release();
                nsCommon.Common.GetResources().Release();
            }
        }

        /// <summary>
        /// プロフィールウインドウを表示/非表示
        /// </summary>
        public void ActivateProfileWindow(bool activeFlag, bool bDrawButtonReturn)
        {
            int idx = 4;
            if (objMenuWindowList[idx] != null)
            {
                // The window's draw state is set before the GameObject is toggled.
                objMenuWindowList[idx].GetComponent<MenuWindow_Profile>().SetDrawProfileWindow(activeFlag, bDrawButtonReturn);
                objMenuWindowList[idx].active = activeFlag;
            }
        }

        /// <summary>
        /// Reports existence, not visibility, so a hidden profile window also counts.
        /// </summary>
        public bool IsActiveProfileWindow()
        {
            if (objMenuWindowList[4] != null)
            {
                return true;
            }
            return false;
        }
#endregion      // ProfileWindowClose
#region OldTitleWindow
        /// <summary>
        /// 古い称号を見るウインドウを開く
        /// </summary>
        public bool OpenOldTitleWindow(int userId)
        {
            // Slot 5 is the old-title window. An existing one is left as it is, and false is
            // returned.
            int idx = 5;
            if (objMenuWindowList[idx] == null)
            {
                // リソースのロード
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Load("ScriptObject/Menu/");
                // リソースを有効化
                UnityEngine.Object obj = nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Obj;
                // リソースを設置
                objMenuWindowList[idx] = UnityEngine.Object.Instantiate(obj) as GameObject;
                MenuWindow_OldTitle objClass = objMenuWindowList[idx].GetComponent<MenuWindow_OldTitle>();
                objClass.SetMenuControlRefer(this, menuNetMain, dispMain);
                dispMain.LoadOldTitleWindow();
                // 初期化処理
                objClass.Initialize(userId);
                dispMain.InitOldTitleWindow();
                dispMain.SetDrawOldTitleWindow(true);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 古い称号を見るウインドウを閉じる
        /// </summary>
        public void CloseOldTitleWindow()
        {
            // Releases the old-title window in the same order as the other close methods.
            int idx = 5;
            if (objMenuWindowList[idx] != null)
            {
                dispMain.SetDrawOldTitleWindow(false);
                dispMain.ReleaseOldTitleWindow();
                MenuWindow_OldTitle objClass = objMenuWindowList[idx].GetComponent<MenuWindow_OldTitle>();
                objClass.CloseWindow();
                objMenuWindowList[idx] = null;
                nsCommon.Common.GetResources().Container(UnityResources.eType.MENU).Data((short)idx).Release();
                nsCommon.Common.GetResources().Release();
            }
        }
#endregion

        /// <summary>
        /// メールリストにチェックが入っているか
        /// </summary>
        public bool IsMailListChecking()
        {
            // Returns true as soon as any row is checked; an empty list returns false.
            for (int i = 0; i < mailCheckBoxList.Count; i++)
            {
                if (mailCheckBoxList[i])
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// シーンが変わる際の初期化・終了処理
        /// </summary>
        private void ChangeScene()
        {
            // The guards run in order. First a scene must be requested. Any target except
            // GLOBALMENU also needs a previous scene. Then the menu queue must be empty, and
            // finally the fade-out must be complete. The transition runs on the first frame where
            // all four hold.
            if (MenuData.NextScene == MenuData.eScene.NONE)
            {
                return;
            }
            if (MenuData.NextScene != MenuData.eScene.GLOBALMENU && MenuData.PrevScene == MenuData.eScene.NONE)
            {
                return;
            }
            if (menuNetMain.GetQueCount() > 0)
            {
                return;
            }
            if (!GUIFader.IsEndFadeOut())
            {
                return;
            }
            // A jump skips closing the windows of the previous scene.
            if (!MenuData.JumpSceneFlag)
            {
                ChangeScene_ClosePrevWindow();
            }
            // A valid return window takes the return path, which prefers re-showing existing
            // windows or running the stored callback.
            if (MenuData.ValidReturnWindow)
            {
                ChangeScene_OpenReturnWindow();
            }
            else
            {
                ChangeScene_OpenNextWindow();
            }
            // Going back to the global menu clears the next, root and previous scenes.
            if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                MenuData.NextScene = MenuData.eScene.NONE;
                MenuData.RootScene = MenuData.eScene.NONE;
                MenuData.PrevScene = MenuData.eScene.NONE;
            }
            else if (MenuData.JumpSceneFlag)
            {
                // A jump clears the next scene only when it is WORLDMAP_TO_PROFILE, which is the
                // value OpenNextWindow writes for PROFILE_FROM_AREA_RANK. For example, a jump to
                // PROFILE_FROM_ARENA_RANK leaves PROFILE behind in NextScene.
                if (MenuData.NextScene == MenuData.eScene.WORLDMAP_TO_PROFILE)
                {
                    MenuData.NextScene = MenuData.eScene.NONE;
                }
                MenuData.JumpSceneFlag = false;
            }
            else
            {
                // Without a jump, these five scenes stay in NextScene after this pass, and every
                // other value is cleared to NONE. For example, PROFILE_FROM_AREA_RANK becomes
                // WORLDMAP_TO_PROFILE and is kept, while PROFILE_FROM_ARENA_RANK becomes PROFILE
                // and is cleared.
                if (MenuData.NextScene != MenuData.eScene.WORLDMAP_TO_PROFILE &&
                    MenuData.NextScene != MenuData.eScene.BATTLE_REPLAY &&
                    MenuData.NextScene != MenuData.eScene.WORLD_MAP_AREA_RESULT &&
                    MenuData.NextScene != MenuData.eScene.WORLD_MAP_STATS &&
                    MenuData.NextScene != MenuData.eScene.READ_DECK)
                {
                    MenuData.NextScene = MenuData.eScene.NONE;
                }
            }
        }
        /// <summary>
        /// シーン遷移直前の処理
        /// </summary>
        private void ChangeScene_ClosePrevWindow()
        {
            // Nothing is closed when no previous scene is recorded. The STRONGHOLD branch below is
            // empty.
            if (MenuData.PrevScene == MenuData.eScene.NONE)
            {
                return;
            }
            if (MenuData.PrevScene == MenuData.eScene.STRONGHOLD)
            {
            }
            else if (MenuData.PrevScene == MenuData.eScene.RANKING_ALL ||
                MenuData.PrevScene == MenuData.eScene.RANKING_ALL_EVENT ||
                MenuData.PrevScene == MenuData.eScene.RANKING_ARENA)
            {
                // Going to a profile or the division top only hides the ranking window, so a
                // return can re-show it. Any other target closes it.
                if (MenuData.NextScene == MenuData.eScene.PROFILE ||
                    MenuData.NextScene == MenuData.eScene.DIVISION_TOP)
                {
                    ActivateRankingPartWindow(false, false, false);
                }
                else
                {
                    CloseRankingPartWindow();
                    // For these two targets, clearing both scenes means that OpenNextWindow
                    // matches nothing, so the transition ends with only the ranking window closed.
                    if (MenuData.NextScene == MenuData.eScene.WORLD_MAP_STATS)
                    {
                        MenuData.PrevScene = MenuData.eScene.NONE;
                        MenuData.NextScene = MenuData.eScene.NONE;
                    }
                    if (MenuData.NextScene == MenuData.eScene.STRONGHOLD &&
                        MenuData.lastProfileUserId >= 0)
                    {
                        MenuData.PrevScene = MenuData.eScene.NONE;
                        MenuData.NextScene = MenuData.eScene.NONE;
                    }
                }
            }
            else if (MenuData.PrevScene == MenuData.eScene.RANKING_AREA)
            {
                // Leaving the area ranking closes nothing here and only logs.
                nsCommon.Common.DebugLog("MenuMain_ClosePrevWindow: AreaRanking nextScene:" + MenuData.NextScene);
            }
            else if (MenuData.PrevScene == MenuData.eScene.PROFILE ||
                    MenuData.PrevScene == MenuData.eScene.PROFILE_FROM_DIVISION ||
                    MenuData.PrevScene == MenuData.eScene.PROFILE_INVITATION    || // 分隊の招待中の指揮官
                    MenuData.PrevScene == MenuData.eScene.PROFILE_BANISH        || // 分隊の加入中の分隊長
                    MenuData.PrevScene == MenuData.eScene.PROFILE_APPOINT       || // 分隊の加入中の指揮官
                    MenuData.PrevScene == MenuData.eScene.PROFILE_DISMISSAL     )  // 分隊指揮官解任の閲覧確認から遷移
            {
                // For the old-title, mail-compose and division-top targets, the profile window is
                // only hidden. The compose target also loads the message window first. Every other
                // target closes both the old-title and the profile windows.
                if (MenuData.NextScene == MenuData.eScene.OLD_TITLE)
                {
                    ActivateProfileWindow(false, false);
                }
                else if (MenuData.NextScene == MenuData.eScene.MESSAGE_MAIL_NEW)
                {
                    dispMain.LoadMessageWindow();
                    ActivateProfileWindow(false, false);
                }
                else if (MenuData.NextScene == MenuData.eScene.DIVISION_TOP)
                {
                    ActivateProfileWindow(false, false);
                }
                else
                {
                    CloseOldTitleWindow();
                    CloseProfileWindow();
                }
            }
            else if (MenuData.PrevScene == MenuData.eScene.OLD_TITLE)
            {
                // Leaving the old-title screen always closes it.
                CloseOldTitleWindow();
            }
            else if (MenuData.PrevScene == MenuData.eScene.MESSAGE)
            {
                // Moving from the mail list to a profile hides the mail window so it can be
                // re-shown. Any other target closes it.
                if (MenuData.NextScene == MenuData.eScene.PROFILE)
                {
                    dispMain.SetDrawMailWindow(false);
                    ActivateMailWindow(false);
                }
                else
                {
                    CloseMailWindow();
                }
            }
            else if (MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_RECV ||
                     MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_RECV_APPROVAL || // 申請が承認/却下されたメッセージ
                     MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_RECV_INVITE_CANCEL)  // 勧誘が取消されたメッセージ
            {
                // The article view and the mail list drawing are turned off, and the mail window
                // object is hidden rather than destroyed.
                dispMain.SetDrawMessageMailRecvArticleWindow(false);
                dispMain.SetDrawMailWindow(false);
                ActivateMailWindow(false);
            }
            else if (MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_SEND)
            {
                dispMain.SetDrawMessageMailSendArticleWindow(false);
                dispMain.SetDrawMailWindow(false);
                ActivateMailWindow(false);
            }
            else if (MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_REPORT)
            {
                // Whatever the target, the report article and the mail drawing are turned off and
                // the mail window is hidden.
                if (MenuData.NextScene == MenuData.eScene.WORLD_MAP_AREA_RESULT ||
                    MenuData.NextScene == MenuData.eScene.WORLD_MAP_QUESTIONARY)
                {
                    dispMain.SetDrawMessageMailReportArticleWindow(false);
                    dispMain.SetDrawMailWindow(false);
                    ActivateMailWindow(false);
                }
                else
                {
                    dispMain.SetDrawMessageMailReportArticleWindow(false);
                    dispMain.SetDrawMailWindow(false);
                    ActivateMailWindow(false);
                }
            }
            else if (MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_NEW)
            {
                // Leaving compose turns off its drawing and closes the compose window, which
                // releases the message window unless the mail window is open.
                dispMain.SetDrawMessageMailWindow(false);
                dispMain.SetDrawMailWindow(false);
                CloseMailNewWindow();
            }
        }

        /// <summary>
        /// シーン遷移時の生成・初期化処理
        /// </summary>
        private void ChangeScene_OpenNextWindow()
        {
            // The stronghold and read-deck targets open nothing here.
            if (MenuData.NextScene == MenuData.eScene.STRONGHOLD)
            {
            }
            else if (MenuData.NextScene == MenuData.eScene.READ_DECK)
            {
            }
            else if (MenuData.NextScene == MenuData.eScene.RANKING_ALL ||
                MenuData.NextScene == MenuData.eScene.RANKING_ALL_EVENT ||
                MenuData.NextScene == MenuData.eScene.RANKING_ARENA)
            {
                // Coming back from a profile to a non-arena ranking re-shows the hidden window.
                // Every other source, and every arena target, calls OpenRankingPartWindow, which
                // rebuilds any existing window.
                if (MenuData.PrevScene == MenuData.eScene.PROFILE && 
                    MenuData.NextScene != MenuData.eScene.RANKING_ARENA)
                {
                    ActivateRankingPartWindow(true, true, true);
                    bFadeIn = true;
                }
                else
                {
                    OpenRankingPartWindow();
                    bFadeIn = true;
                }
                // The root scene is recorded as the overall ranking for both overall variants, and
                // as the arena ranking otherwise.
                if (MenuData.NextScene != MenuData.eScene.RANKING_ARENA)
                {
                    MenuData.RootScene = MenuData.eScene.RANKING_ALL;
                }
                else
                {
                    MenuData.RootScene = MenuData.eScene.RANKING_ARENA;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.RANKING_AREA)
            {
                // No window is opened here, because the area ranking is reached through a world
                // map sequence that fades in.
                nsCommon.Common.DebugLog("Return to area ranking");
                // ワールドマップシーンへ
                ComWorldMap.SetNextSequence(ComWorldMap.eSeq.AREA_RANK_FROM_PROFILE, ComWorldMap.eChangeSeqFadeType.USE_FADE_IN);
            }
            else if (MenuData.NextScene == MenuData.eScene.PROFILE_FROM_AREA_RANK)
            {
                // Without a jump, the world map is moved to its profile sequence with no fade. The
                // next scene is then rewritten to WORLDMAP_TO_PROFILE, which the tail of
                // ChangeScene keeps after a normal transition and clears after a jump.
                if (!MenuData.JumpSceneFlag)
                {
                    // ワールドマップシーンへ
                    ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_PROFILE, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
                }
                OpenProfileWindow(MenuData.lastProfileUserId, false);
                MenuData.NextScene = MenuData.eScene.WORLDMAP_TO_PROFILE;
            }
            else if (MenuData.NextScene == MenuData.eScene.PROFILE_FROM_ARENA_RANK)
            {
                if (!MenuData.JumpSceneFlag)
                {
                    // ワールドマップシーンへ
                    ComWorldMap.SetNextSequence(ComWorldMap.eSeq.TO_PROFILE, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
                }
                // The next scene is rewritten to PROFILE, which the tail of ChangeScene clears
                // after a normal transition.
                OpenProfileWindow(MenuData.lastProfileUserId, false);
                MenuData.NextScene = MenuData.eScene.PROFILE;
            }
            else if (MenuData.NextScene == MenuData.eScene.PROFILE_FROM_DIVISION ||
                    MenuData.NextScene == MenuData.eScene.PROFILE_BANISH  ||    // 分隊の追放から遷移
                    MenuData.NextScene == MenuData.eScene.PROFILE_APPOINT ||    // 分隊指揮官委任状の閲覧確認から遷移
                    MenuData.NextScene == MenuData.eScene.PROFILE_DISMISSAL )   // 分隊指揮官解任の閲覧確認から遷移
            {
                // Returning from compose or the old-title screen re-shows the hidden profile.
                // Otherwise the matching division flag is set and a new profile window is built.
                if (MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_NEW ||
                    MenuData.PrevScene == MenuData.eScene.OLD_TITLE)
                {
                    ActivateProfileWindow(true, true);
                }
                else
                {
                    // 加入中の分隊長
                    if      (MenuData.NextScene == MenuData.eScene.PROFILE_BANISH)     { bDivisionBanish  = true; }
                    // 加入中の指揮官
                    else if (MenuData.NextScene == MenuData.eScene.PROFILE_APPOINT)    { bDivisionAppoint = true; }
                    // 指揮官解任
                    else if (MenuData.NextScene == MenuData.eScene.PROFILE_DISMISSAL)  { bDivisionDismissal = true; }
                    OpenNewProfileWindow(MenuData.lastProfileUserId);
                }
                bFadeIn = true;
            }
            else if (MenuData.NextScene == MenuData.eScene.PROFILE ||
                     MenuData.NextScene == MenuData.eScene.PROFILE_INVITATION)  // 分隊の招待中の指揮官
            {
                // From the old-title or compose screens the hidden profile is re-shown. Any other
                // source opens the last profile user, replacing an existing window.
                if (MenuData.PrevScene == MenuData.eScene.OLD_TITLE)
                {
                    ActivateProfileWindow(true, true);
                    bFadeIn = true;
                }
                else if (MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_NEW)
                {
                    ActivateProfileWindow(true, true);
                    bFadeIn = true;
                }
                else
                {
                    OpenProfileWindow(MenuData.lastProfileUserId, false);
                    bFadeIn = true;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.OLD_TITLE)
            {
                // The delayed fade-in starts immediately here instead of through bFadeIn, so it
                // does not wait for the old-title window's replies.
                OpenOldTitleWindow(MenuData.lastProfileUserId);
                GUIFader.StartFadeInDelay();
            }
            else if (MenuData.NextScene == MenuData.eScene.MESSAGE)
            {
                // Coming from a profile re-shows the hidden mail window; otherwise a fresh mail
                // window is built.
                if (MenuData.PrevScene == MenuData.eScene.PROFILE)
                {
                    ActivateMailWindow(true);
                    bFadeIn = true;
                }
                else
                {
                    OpenMailWindow();
                    bFadeIn = true;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.MESSAGE_MAIL_RECV)
            {
                // From a profile or compose, the received article is re-shown. From the division
                // join button, a new window opens on the received list. Any other source re-shows
                // the mail list and starts an immediate fade-in rather than the delayed one.
                if (MenuData.PrevScene == MenuData.eScene.PROFILE ||
                    MenuData.PrevScene == MenuData.eScene.MESSAGE_MAIL_NEW)
                {
                    ActivateMailRecvWindow(true);
                    bFadeIn = true;
                }
                else if (MenuData.PrevScene == MenuData.eScene.DIVISION_TOP_FOR_JOIN_BUTTON)
                {
                    // 分隊ページの参加申請ボタン押下により表示
                    OpenMailRecvWindow();
                    bFadeIn = true;
                }
                else
                {
                    ActivateMailWindow(true);
                    GUIFader.StartFadeIn();
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.MESSAGE_MAIL_SEND)
            {
                // From a profile, the sent article is shown; otherwise the mail list is shown with
                // an immediate fade-in.
                if (MenuData.PrevScene == MenuData.eScene.PROFILE)
                {
                    ActivateMailSendWindow(true);
                    bFadeIn = true;
                }
                else
                {
                    ActivateMailWindow(true);
                    GUIFader.StartFadeIn();
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.MESSAGE_MAIL_REPORT)
            {
                // From the three world map screens, the report article is shown and no fade is
                // requested here. Every other source shows the mail list with an immediate
                // fade-in.
                if (MenuData.PrevScene == MenuData.eScene.WORLD_MAP_AREA_RESULT ||
                    MenuData.PrevScene == MenuData.eScene.WORLD_MAP_QUESTIONARY ||
                    MenuData.PrevScene == MenuData.eScene.WORLD_MAP_STATS)
                {
                    ActivateMailReportWindow(true);
                }
                else
                {
                    ActivateMailWindow(true);
                    GUIFader.StartFadeIn();
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.MESSAGE_MAIL_NEW)
            {
                // Coming from the mail list only fades in and opens nothing. Every other source
                // builds the compose window from the last mail info.
                if (MenuData.PrevScene == MenuData.eScene.MESSAGE)
                {
                    GUIFader.StartFadeIn();
                }
                else
                {
                    OpenMailNewWindow(MenuData.LastMailInfo);
                    bFadeIn = true;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.WORLD_MAP_AREA_RESULT ||
                     MenuData.NextScene == MenuData.eScene.WORLD_MAP_QUESTIONARY ||
                     MenuData.NextScene == MenuData.eScene.WORLD_MAP_STATS)
            {
            }
            else if (MenuData.NextScene == MenuData.eScene.BATTLE_END_MSG_REPORT)
            {
                // After a battle end message, a fresh mail window is opened.
                OpenMailWindow();
                bFadeIn = true;
            }
            else if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                // Going to the global menu closes the ranking part, area ranking, profile and mail
                // windows.
                CloseRankingPartWindow();
                CloseRankingAreaWindow();
                CloseProfileWindow();
                CloseMailWindow();
            }
        }
        private void ChangeScene_OpenReturnWindow()
        {
            // Each branch prefers re-showing a window that still exists. When it is gone, the
            // stored return callback is used instead. The mail list always goes through the
            // callback.
            bool bCallReturnFunc = false;
            if (MenuData.NextScene == MenuData.eScene.PROFILE)
            {
                if (IsActiveProfileWindow())
                {
                    ActivateProfileWindow(true, true);
                    bFadeIn = true;
                }
                else
                {
                    bCallReturnFunc = true;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.MESSAGE)
            {
                bCallReturnFunc = true;
            }
            else if (MenuData.NextScene == MenuData.eScene.RANKING_ALL ||
                     MenuData.NextScene == MenuData.eScene.RANKING_ARENA)
            {
                if (IsActiveRankingPartWindow())
                {
                    ActivateRankingPartWindow(true, true, true);
                    bFadeIn = true;
                }
                else
                {
                    bCallReturnFunc = true;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.RANKING_AREA)
            {
                if (IsActiveRankingAreaWindow())
                {
                    ActivateRankingAreaWindow(true, false);
                }
                else
                {
                    bCallReturnFunc = true;
                }
            }
            else if (MenuData.NextScene == MenuData.eScene.GLOBALMENU)
            {
                // A return to the global menu is not expected on this path, so it is only logged
                // as an error.
                nsCommon.ComDebugLog.LogError("" + MenuData.NextScene);
            }
            // The callback runs at most once and is then cleared. When no callback is stored, no
            // window is reopened.
            if (bCallReturnFunc && cbReturnOpenWindowEvent != null)
            {
                cbReturnOpenWindowEvent();
                cbReturnOpenWindowEvent = null;
                bFadeIn = true;
            }
            // The return request is consumed whichever branch ran.
            MenuData.ValidReturnWindow = false;
        }

        /// <summary>
        /// 通信を確認、レスポンスパラメータを変更
        /// </summary>
        private void RecvMain(eMenuNetParamType type)
        {
            // menuNetMain fills paramBase and reports whether a reply for this type is ready. If
            // it is not, the call returns and Update tries again next frame.
            bool bEnableRecv = false;
            nsNetBase.ComNetBaseParam paramBase = null;
            menuNetMain.RecvDbAccessReq(ref paramBase, type, out bEnableRecv);
            if (!bEnableRecv)
            {
                return;
            }
            // A cancelled type is dropped before its result is checked, and no callback is
            // dequeued for it.
            if (cancelCueueType != eMenuNetParamType.DAMMY)
            {
                if (type == cancelCueueType)
                {
                    cancelCueueType = eMenuNetParamType.DAMMY;
                    return;
                }
            }

            // On a non-zero result the handler is skipped, so the cached lists keep their previous
            // contents.
            if (paramBase.result != 0)
            {
                nsCommon.Common.DebugLogWarning("MenuRecv ResultError ;" + paramBase.result + " RequestType:" + type);
                if (IsDeadlyErrorCode(paramBase.result))
                {
                    // On a deadly error, stronghold sound is destroyed if present and an instant
                    // fade-out starts. The logout itself happens in Update once the fade-out has
                    // finished. Callbacks stay queued.
                    if (nsStronghold.ComStronghold.Sound != null ) nsStronghold.ComStronghold.Sound.Destroy();
                    GUIFader.StartFadeOut(0.0f);
                    m_IsError = true;
                    m_ErrorCode = paramBase.result;
                }
                else
                {
                    // A non-deadly error records its type and passes the error code to the oldest
                    // queued callback.
                    errorCueueType = type;
                    if (cbNetRecvEventQueue.Count > 0)
                    {
                        MenuNetRecvCallBack cbNetRecvEvent = cbNetRecvEventQueue.Dequeue();
                        cbNetRecvEvent(paramBase.result);
                    }
                }
                return;
            }
            // The handler is looked up by the reply type's integer value. The callback that
            // follows receives paramBase.result, which is 0 here.
            dlgNetReqRecv[(int)type](paramBase);
            if (cbNetRecvEventQueue.Count > 0)
            {
                MenuNetRecvCallBack cbNetRecvEvent = cbNetRecvEventQueue.Dequeue();
                cbNetRecvEvent(paramBase.result);
            }
        }

        /// <summary>
        /// Codes 1 to 99 are deadly except 20 and 3. Outside that range, a code is deadly unless it
        /// is listed below, and that includes negative codes. For example, 3 gives false, 50 gives
        /// true, 150 gives false and 200 gives true.
        /// </summary>
        private bool IsDeadlyErrorCode(int code)
        {
            if (1 <= code && code <= 99)
            {
                // 致命的ではないエラーはここに配置
                if (code == 20) return false;   // adminからの指令による利用停止
                else if (code == 3) return false;   // サーバー再起動
                return true;
            }
            // 致命的ではないエラーはここに配置
            if (code == 125) return false;  //ゲーム内のお知らせや期間限定イベントが有る場合のエラー
            if (code == 142) return false;  // ゲーム内のお知らせや期間限定イベントが無い場合のエラー
            if (code == 143) return false;  // ゲーム内のお知らせや期間限定イベントが終了した場合のエラー
            if (code == 150) return false;  // バトルコードのログエラー
            if (code == 154) return false;  // 招待コードが期限切れの時
            if (code == 157) return false;  // カメラ権限エラー
            if (code == 162) return false;  // 分隊情報（該当分隊なし）
            if (code == 163) return false;  // 分隊情報（所属なし）
            if (code == 164) return false;  // ゲスト認証の直メールで「1011:パスワードが変更された」エージェントでなかったとき
            if (code == 165) return false;  // /option/download/ にディレクトリ存在しない
            if (code == 168) return false;  // 分隊情報（申請なし）
            if (code == 169) return false;  // 加入人数上限による却下エラー
            if (code == 170) return false;  // 既に所属分隊が存在する場合のエラー
            if (code == 171) return false;  // 分隊情報取得状態異常（申請）
            if (code == 190) return false;  // 手動起動イベントを起動できなかった（Gバトル）
            if (code == 210) return false;  // ログイン、DLSITEエージェントコードが未入力なのでエラー
            if (code == 236) return false;  // ログイン、エージェントコードが変更されるので強制終了
            if (code == 237) return false;  // ゲスト認証の場合、ブラウザログイン埋め込みタグを※放置ゲームから来たリクエストのみ有効とする※
            if (code == 238) return false;  // ゲスト認証ログイン、クッキーに session_id or omrs_local がある場合は共に存在してないならブラウザログインして下さいエラー追加
            if (code == 239) return false;  // ゲスト認証ログイン、session_id or omrs_localが期限切れでクッキーセッションが消えた場合
            if (code == 406) return false;  // ゲームの利用状態のエラー

            // Any code that none of the checks above matched is treated as deadly.
            return true;
        }
        /// <summary>
        /// The handler for DAMMY replies, which changes no state.
        /// </summary>
        private void RecvDammy(nsNetBase.ComNetBaseParam paramBase)
        {
        }
        
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：ランキング取得
        /// </summary>
        private void RecvRankingAll(nsNetBase.ComNetBaseParam paramBase)
        {
            // A reply with a list updates the page data and rebuilds the list. A reply without one
            // marks the ranking as not aggregated and keeps only the totals.
            MenuNetParamRankingAll data = paramBase as MenuNetParamRankingAll;
            if (data.rankingList != null)
            {
                int recvNum = data.rankingList.Length;
                nsCommon.Common.DebugLog("【RankingAll】: ListNum=" + recvNum);
                bRankingNotAggrigate = false;
                rankingRank = data.rank;
                // When rank is -1 and a list is already cached, the old list and its page fields
                // are kept. rankingRank and the aggregation flag have already been updated,
                // though.
                if (rankingRank == -1 && rankAllList != null && rankAllList.Count > 0)
                {
                    // 取得データは最新ランクがないデータだったので古いデータを表示
                    return;
                }
            
                // Setting Capacity to 0 after Clear also frees the list's storage.
                rankAllList.Clear();
                rankAllList.Capacity = 0;
                rankingPageNum = data.pageNum;
                rankingTotalNum = data.totalNum;
                // Page count is totalNum divided by the draw size and rounded up, so 0 entries
                // give 0 pages.
                rankingTotalPageNum = (int)Mathf.Ceil((float)rankingTotalNum / (float)MenuData.RANKING_DRAW_NUM);
                rankingAggregateTime = data.aggregateTime;
                rankingEventName = data.eventName;
                // An empty reply list leaves the cached list empty, with the totals already
                // updated.
                if (recvNum == 0)
                {
                    return;
                }
                MenuNetRankingAllData newData;
                // The list is always filled to RANKING_RECV_NUM entries. Rows beyond those
                // received get -1 or empty placeholders, and received rows beyond that count are
                // dropped. For example, 3 received with a count of 5 gives 3 real rows and 2
                // placeholders.
                for (int i=0; i<MenuData.RANKING_RECV_NUM; i++)
                {
                    if (i < recvNum)
                    {
                        newData.rank = data.rankingList[i].rank;
                        newData.id = data.rankingList[i].id;
                        newData.name = data.rankingList[i].name;
                        newData.point = data.rankingList[i].point;
                        newData.divisionId = data.rankingList[i].divisionId;
                        newData.divisionName = data.rankingList[i].divisionName;
                        newData.rankCategory = data.rankingList[i].rankCategory;
                        newData.country = data.rankingList[i].country;
                    }
                    else
                    {
                        newData.rank = -1;
                        newData.id = -1;
                        newData.name = string.Empty;
                        newData.point = -1;
                        newData.divisionId = -1;
                        newData.divisionName = string.Empty;
                        newData.rankCategory = -1;
                        newData.country = -1;
                    }
                    rankAllList.Add(newData);
                }
            }
            else
            {
                // Without a list, the page count comes from the server instead of being computed.
                bRankingNotAggrigate = true;
                rankAllList.Clear();
                rankAllList.Capacity = 0;
                rankingRank = data.rank;
                rankingPageNum = data.pageNum;
                rankingTotalPageNum = data.totalPageNum;
                rankingTotalNum = data.totalNum;
                rankingAggregateTime = data.aggregateTime;
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：ランキング取得(分隊のみ)
        /// </summary>
        private void RecvRankingDivision(nsNetBase.ComNetBaseParam paramBase)
        {
            // Follows the same keep-old, recompute-pages and pad-to-RANKING_RECV_NUM steps as
            // RecvRankingAll, except that it has no event name.
            MenuNetParamRankingDivision data = paramBase as MenuNetParamRankingDivision;
            if (data.rankingList != null)
            {
                int recvNum = data.rankingList.Length;
                nsCommon.Common.DebugLog("【RankingDivision】: ListNum=" + recvNum);
                bRankingNotAggrigate = false;
                rankingRank = data.rank;
                if (rankingRank == -1 && rankDivisionList != null && rankDivisionList.Count > 0)
                {
                    // 取得データは最新ランクがないデータだったので古いデータを表示
                    return;
                }

                rankDivisionList.Clear();
                rankDivisionList.Capacity = 0;
                rankingPageNum = data.pageNum;
                rankingTotalNum = data.totalNum;
                rankingTotalPageNum = (int)Mathf.Ceil((float)rankingTotalNum / (float)MenuData.RANKING_DRAW_NUM);
                rankingAggregateTime = data.aggregateTime;
                if (recvNum == 0)
                {
                    return;
                }
                MenuNetRankingDivisionData newData;
                for (int i = 0; i < MenuData.RANKING_RECV_NUM; i++)
                {
                    if (i < recvNum)
                    {
                        newData.rank            = data.rankingList[i].rank;
                        newData.divisionId      = data.rankingList[i].divisionId;
                        newData.divisionName    = data.rankingList[i].divisionName;
                        newData.userId          = data.rankingList[i].userId;
                        newData.userName        = data.rankingList[i].userName;
                        newData.rankCategory    = data.rankingList[i].rankCategory;
                        newData.currentCountry  = data.rankingList[i].currentCountry;
                        newData.point           = data.rankingList[i].point;
                        newData.recruitingFlg   = data.rankingList[i].recruitingFlg;
                    }
                    else
                    {
                        newData.rank = -1;
                        newData.divisionId = -1;
                        newData.divisionName = string.Empty;
                        newData.userId = -1;
                        newData.userName = string.Empty;
                        newData.rankCategory = -1;
                        newData.currentCountry = -1;
                        // The placeholder point is stored as LongInt -1, and recruitingFlg is set
                        // to 0.
                        newData.point = (LongInt)(-1);
                        newData.recruitingFlg = 0;
                    }
                    rankDivisionList.Add(newData);
                }
            }
            else
            {
                bRankingNotAggrigate = true;
                rankDivisionList.Clear();
                rankDivisionList.Capacity = 0;
                rankingRank = data.rank;
                rankingPageNum = data.pageNum;
                rankingTotalPageNum = data.totalPageNum;
                rankingTotalNum = data.totalNum;
                rankingAggregateTime = data.aggregateTime;
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：エリアランキング取得
        /// </summary>
        private void RecvRankingArea(nsNetBase.ComNetBaseParam paramBase)
        {
            // A reply without a list leaves every area field unchanged. With a list, the rows are
            // copied one for one with no padding, and there is no keep-old check.
            MenuNetParamRankingArea data = paramBase as MenuNetParamRankingArea;
            if (data.areaRankingList != null)
            {
                int recvNum = data.areaRankingList.Length;
                nsCommon.Common.DebugLog("【RankingArea】: ListNum=" + recvNum);
                rankAreaList.Clear();
                rankAreaList.Capacity = 0;
                // Any battleEndFlg of 1 or more marks the area battle as ended.
                bSelectAreaBattleEnd = (data.battleEndFlg >= 1);
                rankingAggregateTime = data.aggregateTime;
                userRank = data.userRank;
                userPoint = data.userPoint;
                if (recvNum == 0)
                {
                    return;
                }
                MenuNetRankingAreaData newData;
                for (int i = 0; i < recvNum; i++)
                {
                    newData.rank = data.areaRankingList[i].rank;
                    newData.country = data.areaRankingList[i].country;
                    newData.id = data.areaRankingList[i].id;
                    newData.name = data.areaRankingList[i].name;
                    newData.point = data.areaRankingList[i].point;
                    rankAreaList.Add(newData);
                }
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：エリアランキング(分隊)取得
        /// </summary>
        private void RecvRankingAreaDivision(nsNetBase.ComNetBaseParam paramBase)
        {
            // Works like RecvRankingArea, but it writes the division rank and point into the same
            // userRank and userPoint fields.
            MenuNetParamRankingAreaDivision data = paramBase as MenuNetParamRankingAreaDivision;
            if (data.areaRankingList != null)
            {
                int recvNum = data.areaRankingList.Length;
                nsCommon.Common.DebugLog("【RankingAreaDivision】: ListNum=" + recvNum);
                rankAreaDivisionList.Clear();
                rankAreaDivisionList.Capacity = 0;
                bSelectAreaBattleEnd = (data.battleEndFlg >= 1);
                rankingAggregateTime = data.aggregateTime;
                userRank = data.userDivisionRank;
                userPoint = data.userDivisionPoint;
                if (recvNum == 0)
                {
                    return;
                }
                MenuNetRankingDivisionAreaData newData;
                for (int i = 0; i < recvNum; i++)
                {
                    newData.rank = data.areaRankingList[i].rank;
                    newData.currentCountry = data.areaRankingList[i].currentCountry;
                    newData.divisionId = data.areaRankingList[i].divisionId;
                    newData.divisionName = data.areaRankingList[i].divisionName;
                    newData.point = data.areaRankingList[i].point;
                    newData.userId = data.areaRankingList[i].userId;
                    newData.userName = data.areaRankingList[i].userName;
                    rankAreaDivisionList.Add(newData);
                }
            }
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：ランキング(アリーナ)取得
        /// </summary>
        private void RecvRankingArena(nsNetBase.ComNetBaseParam paramBase)
        {
            // Works like RecvRankingAll and writes into the same rankAllList. Each row's point is
            // converted with an explicit int cast.
            MenuNetParamRankingArena data = paramBase as MenuNetParamRankingArena;
            if (data.rankingList != null)
            {
                int recvNum = data.rankingList.Length;
                nsCommon.Common.DebugLog("【ArenaRankingAll】: ListNum=" + recvNum);
                bRankingNotAggrigate = false;
                rankingRank = data.rank;
                if (rankingRank == -1 && rankAllList != null && rankAllList.Count > 0)
                {
                    // 取得データは最新ランクがないデータだったので古いデータを表示
                    return;
                }

                rankAllList.Clear();
                rankAllList.Capacity = 0;
                rankingPageNum = data.pageNum;
                rankingTotalNum = data.totalNum;
                rankingTotalPageNum = (int)Mathf.Ceil((float)rankingTotalNum / (float)MenuData.RANKING_DRAW_NUM);
                rankingAggregateTime = data.aggregateTime;
                rankingEventName = data.eventName;
                if(recvNum == 0)
                {
                    return;
                }

                MenuNetRankingAllData newData;
                for (int i = 0; i < MenuData.RANKING_RECV_NUM; i++)
                {
                    if (i < recvNum)
                    {
                        newData.rank = data.rankingList[i].rank;
                        newData.id = data.rankingList[i].id;
                        newData.name = data.rankingList[i].name;
                        newData.point = (int)data.rankingList[i].point;
                        newData.divisionId = data.rankingList[i].divisionId;
                        newData.divisionName = data.rankingList[i].divisionName;
                        newData.rankCategory = data.rankingList[i].rankCategory;
                        newData.country = data.rankingList[i].country;
                    }
                    else
                    {
                        newData.rank = -1;
                        newData.id = -1;
                        newData.name = string.Empty;
                        newData.point = -1;
                        newData.divisionId = -1;
                        newData.divisionName = string.Empty;
                        newData.rankCategory = -1;
                        newData.country = -1;
                    }
                    rankAllList.Add(newData);
                }
            }
            else
            {
                bRankingNotAggrigate = true;
                rankAllList.Clear();
                rankAllList.Capacity = 0;
                rankingRank = data.rank;
                rankingPageNum = data.pageNum;
                rankingTotalPageNum = data.totalPageNum;
                rankingTotalNum = data.totalNum;
                rankingAggregateTime = data.aggregateTime;
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：ランキング(分隊)取得
        /// </summary>
        private void RecvRankingArenaDivision(nsNetBase.ComNetBaseParam paramBase)
        {
            // Maps the arena reply's id, name and country fields onto the division entry's userId,
            // userName and currentCountry.
            MenuNetParamRankingArenaDivision data = paramBase as MenuNetParamRankingArenaDivision;
            if (data.rankingList != null)
            {
                int recvNum = data.rankingList.Length;
                nsCommon.Common.DebugLog("【ArenaRankingDivision】: ListNum=" + recvNum);
                bRankingNotAggrigate = false;
                rankingRank = data.rank;
                if (rankingRank == -1 && rankDivisionList != null && rankDivisionList.Count > 0)
                {
                    // 取得データは最新ランクがないデータだったので古いデータを表示
                    return;
                }

                rankDivisionList.Clear();
                rankDivisionList.Capacity = 0;
                rankingPageNum = data.pageNum;
                rankingTotalNum = data.totalNum;
                rankingTotalPageNum = (int)Mathf.Ceil((float)rankingTotalNum / (float)MenuData.RANKING_DRAW_NUM);
                rankingAggregateTime = data.aggregateTime;
                if (recvNum == 0)
                {
                    return;
                }
                MenuNetRankingDivisionData newData;
                for (int i = 0; i < MenuData.RANKING_RECV_NUM; i++)
                {
                    if (i < recvNum)
                    {
                        newData.rank            = data.rankingList[i].rank;
                        newData.divisionId      = data.rankingList[i].divisionId;
                        newData.divisionName    = data.rankingList[i].divisionName;
                        newData.userId          = data.rankingList[i].id;
                        newData.userName        = data.rankingList[i].name;
                        newData.rankCategory    = data.rankingList[i].rankCategory;
                        newData.currentCountry  = data.rankingList[i].country;
                        newData.point           = data.rankingList[i].point;
                        newData.recruitingFlg   = data.rankingList[i].recruitingFlg;
                    }
                    else
                    {
                        newData.rank = -1;
                        newData.divisionId = -1;
                        newData.divisionName = string.Empty;
                        newData.userId = -1;
                        newData.userName = string.Empty;
                        newData.rankCategory = -1;
                        newData.currentCountry = -1;
                        newData.point = (LongInt)(-1);
                        newData.recruitingFlg = 0;
                    }
                    rankDivisionList.Add(newData);
                }
            }
            else
            {
                bRankingNotAggrigate = true;
                rankDivisionList.Clear();
                rankDivisionList.Capacity = 0;
                rankingRank = data.rank;
                rankingPageNum = data.pageNum;
                rankingTotalPageNum = data.totalPageNum;
                rankingTotalNum = data.totalNum;
                rankingAggregateTime = data.aggregateTime;
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：メール未読件数取得
        /// </summary>
        private void RecvMailGetUnreadMailDetailNum(nsNetBase.ComNetBaseParam paramBase)
        {
            // Both unread counts are replaced together from one reply.
            MenuNetParamUnreadMailDetailNum data = paramBase as MenuNetParamUnreadMailDetailNum;
            nsCommon.Common.DebugLog("【MailGetUnreadMailDetailNum】: Report=" + data.unreadReportNum + ": Mail=" + data.unreadMailNum);
            unreadReportNum = data.unreadReportNum;
            unreadMailNum = data.unreadMailNum;
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：メール受信リスト取得
        /// </summary>
        private void RecvMailGetRecvList(nsNetBase.ComNetBaseParam paramBase)
        {
            // After a refresh, the three parallel lists are cleared and the page count restarts at
            // 1. Otherwise the new rows are appended and the page count goes up by one.
            MenuNetParamMailRecvList data = paramBase as MenuNetParamMailRecvList;
            nsCommon.Common.DebugLog("【MailGetRecvList】: ListNum=" + data.mailList.Length);
            // リスト再取得かリスト追加取得フラグ
            if (bRefleshPage)
            {
                mailRecvList.Clear();
                mailRecvList.Capacity = 0;
                recvMailProtectList.Clear();
                recvMailProtectList.Capacity = 0;
                mailCheckBoxList.Clear();
                mailCheckBoxList.Capacity = 0;
                bRefleshPage = false;
                mailListPageNum = 1;
            }
            else
            {
                mailListPageNum++;
            }
            
            mailListType = data.mailListType;
            // The reward flag reflects only the latest page received.
            bNotReceivedReward = (data.notReceivedExistFlag == 1);
            MenuNetMailRecvListData newData;
            for (int i=0; i<data.mailList.Length; i++)
            {
                // Each entry gets a new array of the reply's length, filled below by CopyTo, so
                // the stored entry does not hold the reply's array object. A null source stays
                // null.
                if (data.mailList[i].receiveUserList != null)
                {
                    newData.receiveUserList = new MenuNetMailUserData[data.mailList[i].receiveUserList.Length];
                }
                else
                {
                    newData.receiveUserList = null;
                }
                newData.mailId = data.mailList[i].mailId;
                newData.sendUserId = data.mailList[i].sendUserId;
                newData.sendUserName = data.mailList[i].sendUserName;
                newData.subject = data.mailList[i].subject;
                newData.sendDate = data.mailList[i].sendDate;
                newData.readFlg = data.mailList[i].readFlg;
                newData.protectFlg = data.mailList[i].protectFlg;
                newData.reportResult = data.mailList[i].reportResult;
                newData.reportType = data.mailList[i].reportType;
                newData.battleId = data.mailList[i].battleId;
                newData.areaId = data.mailList[i].areaId;
                newData.battleNumber = data.mailList[i].battleNumber;
                newData.receivedFlag = data.mailList[i].receivedFlag;
                newData.surveyId = data.mailList[i].surveyId;
                newData.surveyActiveFlg = data.mailList[i].surveyActiveFlg;
                newData.surveyAnsweredFlg = data.mailList[i].surveyAnsweredFlg;
                newData.reportSubjectId = data.mailList[i].reportSubjectId;
                newData.reportSubjectParam = data.mailList[i].reportSubjectParam;
                newData.divisionApplyType = data.mailList[i].divisionApplyType;
                newData.divisionId = data.mailList[i].divisionId;
                newData.divisionApplyJoinId = data.mailList[i].divisionApplyJoinId;
                newData.approvalStatus = data.mailList[i].approvalStatus;
                newData.allSendFlg = data.mailList[i].allSendFlg;
                if ( data.mailList[i].receiveUserList != null)
                {
                    data.mailList[i].receiveUserList.CopyTo(newData.receiveUserList, 0);
                }

                // Appending to the three lists in step keeps index i pointing at the same mail in
                // each of them.
                mailRecvList.Add(newData);
                mailCheckBoxList.Add(false);
                recvMailProtectList.Add(data.mailList[i].protectFlg);
            }
            // Clearing this flag signals that the requested page has arrived.
            bGetNextPage = false;
        }
        
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：メール送リスト取得
        /// </summary>
        private void RecvMailGetSendList(nsNetBase.ComNetBaseParam paramBase)
        {
            // Uses the same refresh-or-append rule as the received list and also resets the shared
            // checkbox list on refresh.
            MenuNetParamMailSendList data = paramBase as MenuNetParamMailSendList;
            nsCommon.Common.DebugLog("【MailGetSendList】: ListNum=" + data.mailList.Length);
            // リスト再取得かリスト追加取得フラグ
            if (bRefleshPage)
            {
                mailSendList.Clear();
                mailSendList.Capacity = 0;
                sendMailProtectList.Clear();
                sendMailProtectList.Capacity = 0;
                mailCheckBoxList.Clear();
                mailCheckBoxList.Capacity = 0;
                bRefleshPage = false;
                mailListPageNum = 1;
            }
            else
            {
                mailListPageNum++;
            }
            // One struct is reused across the loop. Every field it carries is reassigned on each
            // pass.
            MenuNetMailSendListData newData = default(MenuNetMailSendListData);
            for (int i=0; i<data.mailList.Length; i++)
            {
                newData.mailId = data.mailList[i].mailId;
                newData.subject = data.mailList[i].subject;
                newData.sendDate = data.mailList[i].sendDate;
                newData.protectFlg = data.mailList[i].protectFlg;
                newData.divisionApplyType = data.mailList[i].divisionApplyType;
                newData.divisionId = data.mailList[i].divisionId;
                newData.divisionApplyJoinId = data.mailList[i].divisionApplyJoinId;
                newData.approvalStatus = data.mailList[i].approvalStatus;
                newData.allSendFlg = data.mailList[i].allSendFlg;
                if (data.mailList[i].receiveUserList == null)
                {
                    // A mail with no recipients and allSendFlg set to 1 gets a single
                    // pseudo-recipient with id -1 and the TO_DIVISION_ALL name. Other mails
                    // without recipients keep a null list.
                    if (newData.allSendFlg == 1)
                    {
                        // 分隊メンバー全員
                        newData.receiveUserList = new MenuNetMailUserData[1];
                        newData.receiveUserList[0].receiveUserId   = -1;
                        newData.receiveUserList[0].receiveUserName = MenuData.TO_DIVISION_ALL;
                    }
                    else
                    {
                        // 承認/却下メールは加入申請を行った指揮官に届くので、そのユーザ情報が無い
                        // と同時に戦闘報告メール
                        newData.receiveUserList = null;
                    }
                }
                else
                {
                    // Unlike the received list, this stores the reply's own array object rather
                    // than a copy.
                    newData.receiveUserList = data.mailList[i].receiveUserList;
                }
                mailSendList.Add(newData);
                mailCheckBoxList.Add(false);
                sendMailProtectList.Add(data.mailList[i].protectFlg);
            }
            bGetNextPage = false;
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：メール本文取得
        /// </summary>
        private void RecvMailGetBody(nsNetBase.ComNetBaseParam paramBase)
        {
            // The body text is always replaced, but the report lines are rebuilt only when the
            // reply has them, so a reply without them leaves the previous report lines in place.
            MenuNetParamMailBody data = paramBase as MenuNetParamMailBody;
            nsCommon.Common.DebugLog("【MailGetBody】");
            mailRecvBody = data.body;
            if (data.reportBodyList != null)
            {
                reportBodyMsgList.Clear();
                reportBodyMsgList.Capacity = 0;
                int reportNum = data.reportBodyList.Length;
                int tempBodyParamNum = 0;
                for (int i=0; i<reportNum; i++)
                {
                    tempBodyParamNum = 0;
                    nsMsgEnum.MsgEnumData.eMsgNum msgId = MenuData.GetMessageIdFromString(data.reportBodyList[i].reportBodyId);
                    if (data.reportBodyList[i].reportBodyParamList != null)
                    {
                        tempBodyParamNum = data.reportBodyList[i].reportBodyParamList.Length;
                    }
                    // One formatting argument is built per parameter. A null parameter list gives
                    // an empty array.
                    object[] cmdArgs = new object[tempBodyParamNum];
                    for (int j = 0; j < tempBodyParamNum; j++)
                    {
                        string bodyParam = data.reportBodyList[i].reportBodyParamList[j].reportBodyParam;
                        // A parameter that begins with MSG_ is resolved to its message text, and
                        // any other parameter is used literally. For example, MSG_X becomes the
                        // text of that message id, while 120 stays the string 120.
                        if(bodyParam.Length >= 4 && bodyParam.IndexOf("MSG_",0,4) >= 0)
                        {
                            nsMsgEnum.MsgEnumData.eMsgNum paramMsg = MenuData.GetMessageIdFromString(bodyParam);
                            GuiMessage tempMsg = new GuiMessage();
                            tempMsg.SetMessage(paramMsg, 0, 0);
                            cmdArgs[j] = tempMsg.GetMessage();
                        }
                        else
                        {
                            cmdArgs[j] = bodyParam;
                        }
                    }
                    GuiMessage tempMessage = new GuiMessage();
                    tempMessage.SetMessage(msgId, 0, 0, cmdArgs);
                    reportBodyMsgList.Add(tempMessage);
                }
            }

        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：新規メール作成
        /// </summary>
        private void RecvMailNew(nsNetBase.ComNetBaseParam paramBase)
        {
            // Compose and division mail requests only log on success. The caller learns the result
            // through its queued callback.
            nsCommon.Common.DebugLog("【MailSend】");
        }
        private void RecvMailJoinRequest(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailJoinRequest】");
        }
        private void RecvMailJoinRequestCancel(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailJoinRequestCanel】");
        }
        private void RecvMailJoinAuth(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailJoinAuth】");
        }
        private void RecvMailInvite(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailInvite】");
        }
        private void RecvMailInviteCancel(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailInviteCancel】");
        }
        private void RecvMailInviteAgree(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailInviteAgree】");
        }
        private void RecvMailBanish(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailBanish】");
        }
        private void RecvMailState(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailState】");
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：受信拒否設定
        /// </summary>
        private void RecvMailSetBlacklist(nsNetBase.ComNetBaseParam paramBase)
        {
            // Adding to the blacklist only logs. The local list changes only after a later
            // blacklist fetch.
            nsCommon.Common.DebugLog("【SetBlacklist】");
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：受信拒否設定を戻す
        /// </summary>
        private void RecvMailResetBlacklist(nsNetBase.ComNetBaseParam paramBase)
        {
            // Removing from the blacklist likewise leaves the cached list unchanged.
            nsCommon.Common.DebugLog("【ResetBlacklist】");
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：ブラックリスト取得
        /// </summary>
        private void RecvMailGetBlackList(nsNetBase.ComNetBaseParam paramBase)
        {
            // Rebuilds the blacklist from scratch and gives the shared checkbox list one unchecked
            // entry per blocked user.
            MenuNetParamMailBlacklist data = paramBase as MenuNetParamMailBlacklist;
            nsCommon.Common.DebugLog("【MailGetBlackList】: ListNum=" + data.blackList.Length);
            blackList.Clear();
            blackList.Capacity = 0;
            mailCheckBoxList.Clear();
            mailCheckBoxList.Capacity = 0;
            MenuNetMailBlacklistData newData;
            for (int i = 0; i < data.blackList.Length; i++)
            {
                newData.rejectUserId = data.blackList[i].rejectUserId;
                newData.rejectUserName = data.blackList[i].rejectUserName;
                newData.divisionName = data.blackList[i].divisionName;
                blackList.Add(newData);
                mailCheckBoxList.Add(false);
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：保護したメールの件数を取得
        /// </summary>
        private void RecvMailGetProtectNum(nsNetBase.ComNetBaseParam paramBase)
        {
            // Replaces the protect count with the server's value.
            MenuNetParamMailProtectNum data = paramBase as MenuNetParamMailProtectNum;
            nsCommon.Common.DebugLog("【MailGetProtectNum】: ProtectNum=" + data.protectNum);
            protectMailNum = data.protectNum;
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：自動サリー報酬を受け取る
        /// </summary>
        private void RecvMailGetAutoSallyReward(nsNetBase.ComNetBaseParam paramBase)
        {
            // Reward claims only log. Any visible change comes from the callback or a later list
            // fetch.
            nsCommon.Common.DebugLog("【MailGetAutoSallyReward】");
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：エリア制覇報酬を受け取る
        /// </summary>
        private void RecvMailGetAreaReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetAreaReward】");
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：距離達成報酬を受け取る
        /// </summary>
        private void RecvMailGetDisAdvanceReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetDisAdvanceReward】");
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：ログイン報酬を受け取る
        /// </summary>
        private void RecvMailGetLoginReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetLoginReward】");
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：イベントバトル報酬を受け取る
        /// </summary>
        private void RecvMailGetBattleEventReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetBattleEventReward】");
        }
        // 受信レスポンス
        // リクエスト：メンテナンス期間終了報酬を受け取る
        private void RecvMailGetSeasonReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetSeasonReward】");
        }
        // 受信レスポンス
        // リクエスト：降参報酬を受け取る
        private void RecvMailGetCapitulationReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetCapitulationReward】");
        }
        // 受信レスポンス
        // リクエスト：アリーナ報酬を受け取る
        private void RecvMailGetArenaReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetArenaReward】");
        }
        // 受信レスポンス
        // リクエスト：Ｇバトル報酬を受け取る
        private void RecvMailGetHugeBossDefeatReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetHugeBossDefeatReward】");
        }
        // 受信レスポンス
        // リクエスト：ボックスガチャ報酬を受け取る
        private void RecvMailGetBoxGachaReward(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailGetBoxGachaReward】");
        }
        /// <summary>
        /// 受信レスポンス
        /// リクエスト：メール保護の報酬を受け取る
        /// </summary>
        private void RecvMailGetAllReward(nsNetBase.ComNetBaseParam paramBase)
        {
            // Only logs, in the same way as the other reward handlers.
            nsCommon.Common.DebugLog("【MailGetAllReward】");
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：メール戦闘報告アンケート有効期限チェック（AreaRankパネルから遷移時）
        /// </summary>
        private void RecvMailSurveyLimit(nsNetBase.ComNetBaseParam paramBase)
        {
            nsCommon.Common.DebugLog("【MailSurveyLimit】: 有効");

            // RecvMain calls this only for result 0, so the value written is 1, while a non-zero
            // result reaches the caller through its callback. The mail info is read, changed and
            // then assigned back through LastMailInfo.
            MenuData.MailInfo mailInfo = MenuData.LastMailInfo;
            mailInfo.surveyActiveFlg = (short)((paramBase.result == 0) ? 1 : 0);
            MenuData.LastMailInfo = mailInfo;
        }

        /// <summary>
        /// プロフィール情報
        /// </summary>
        private void RecvProfile(nsNetBase.ComNetBaseParam paramBase)
        {
            // Null names are stored as empty strings. The fame point and fame rank in the shared
            // user data are updated from the new values.
            MenuNetParamProfile data = paramBase as MenuNetParamProfile;
            nsCommon.Common.DebugLog("【ProfileGet】");
            if (data.userName == null)
            {
                profileData.userName = string.Empty;
            }
            else
            {
                profileData.userName = data.userName;
            }
            profileData.currentCountry = data.currentCountry;
            profileData.rankCategory = data.rankCategory;
            profileData.honorPoint = data.honorPoint;
            profileData.rankOverFlag = data.rankOverFlag;
            profileData.nextPoint = data.nextPoint;
            profileData.totalBattleNumberInvasion = data.totalBattleNumberInvasion;
            profileData.totalBattleNumberDefense = data.totalBattleNumberDefense;
            profileData.totalBossFindNumber = data.totalBossFindNumber;
            profileData.totalBossFinishNumber = data.totalBossFinishNumber;
            profileData.divisionId = data.divisionId;
            if (data.divisionName == null)
            {
                profileData.divisionName = string.Empty;
            }
            else
            {
                profileData.divisionName = data.divisionName;
            }
            profileData.divisionPostType = data.divisionPostType;
            profileData.applyFlg = data.applyFlg;
            profileData.invitingFlg = data.invitingFlg;
            profileData.score = data.score;
            profileData.profile = data.profile;
            profileData.deckOpenStatus = data.deckOpenStatus;
            // 名誉の章、名誉の印をプロフィール情報でアップデート
            nsCommon.ComUser.ComUserSetFamePoint(profileData.honorPoint);
            nsCommon.ComUser.ComUserSetFameRank(profileData.rankCategory);
        }

        /// <summary>
        /// プロフィール編集情報
        /// </summary>
        private void RecvProfileEdit(nsNetBase.ComNetBaseParam paramBase)
        {
            // Only the editable fields and the rank values are written. Country, battle counts,
            // boss counts, division id and score keep their values from the last full fetch, and
            // only the fame point is pushed to the shared user data.
            MenuNetParamProfile data = paramBase as MenuNetParamProfile;
            nsCommon.Common.DebugLog("【ProfileEdit】");
            if (data.userName == null)
            {
                profileData.userName = string.Empty;
            }
            else
            {
                profileData.userName = data.userName;
            }
            profileData.honorPoint = data.honorPoint;
            profileData.rankCategory = data.rankCategory;
            profileData.rankOverFlag = data.rankOverFlag;
            profileData.nextPoint = data.nextPoint;
            if (data.divisionName == null)
            {
                profileData.divisionName = string.Empty;
            }
            else
            {
                profileData.divisionName = data.divisionName;
            }
            profileData.divisionPostType = data.divisionPostType;
            profileData.applyFlg = data.applyFlg;
            profileData.invitingFlg = data.invitingFlg;
            profileData.profile = data.profile;
            profileData.deckOpenStatus = data.deckOpenStatus;
            // 名誉の章をプロフィール情報でアップデート
            nsCommon.ComUser.ComUserSetFamePoint(profileData.honorPoint);
        }


        /// <summary>
        /// 受信レスポンス
        /// リクエスト：称号リスト
        /// </summary>
        private void RecvProfileTitles(nsNetBase.ComNetBaseParam paramBase)
        {
            // The title list is replaced completely, along with the highest count from the reply.
            MenuNetParamTitle data = paramBase as MenuNetParamTitle;
            nsCommon.Common.DebugLog("【ProfileTitles】: ListNum=" + data.titleList.Length + ": 最大武勲章="+data.famous);
            titleList.Clear();
            titleList.Capacity = 0;
            titleFamousNum = data.famous;
            MenuNetTitleData newData;
            for (int i = 0; i < data.titleList.Length; i++)
            {
                newData.titleNameId     = data.titleList[i].titleNameId;
                newData.paramater       = data.titleList[i].paramater;
                newData.count           = data.titleList[i].count;
                titleList.Add(newData);
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：古い称号情報リスト
        /// </summary>
        private void RecvOldTitles(nsNetBase.ComNetBaseParam paramBase)
        {
            // Each history entry gets its own newly allocated title array, which is copied field
            // by field from the reply.
            MenuNetParamTitleHistory data = paramBase as MenuNetParamTitleHistory;
            nsCommon.Common.DebugLog("【OldTitles】: ListNum=" + data.historyList.Length);
            // tempリストクリア
            oldTitleList.Clear();
            oldTitleList.Capacity = 0;
            MenuNetTitleHistoryData newData;
            for (int i = 0; i < data.historyList.Length; i++)
            {
                newData.season                      = data.historyList[i].season;
                newData.seasonEndDate               = data.historyList[i].seasonEndDate;
                newData.hp                          = data.historyList[i].hp;
                newData.hpRanking                   = data.historyList[i].hpRanking;
                newData.hpRankingTotal              = data.historyList[i].hpRankingTotal;
                newData.rankCategory                 = data.historyList[i].rankCategory;
                newData.divisionName                = data.historyList[i].divisionName;
                newData.divisionRanking             = data.historyList[i].divisionRanking;
                newData.divisionRankingTotal        = data.historyList[i].divisionRankingTotal;
                newData.totalBattleNumberInvasion   = data.historyList[i].totalBattleNumberInvasion;
                newData.totalBattleNumberDefense    = data.historyList[i].totalBattleNumberDefense;
                newData.totalBossFindNumber         = data.historyList[i].totalBossFindNumber;
                newData.totalBossFinishNumber       = data.historyList[i].totalBossFinishNumber;
                newData.totalBossMvpNumber          = data.historyList[i].totalBossMvpNumber;
             
                // 称号情報(History)新規作成
                int tempNum = data.historyList[i].titleList.Length;
                newData.titleList = new MenuNetTitleData[tempNum];
            
                for (int j2 = 0; j2 < tempNum; j2++)
                {
                    newData.titleList[j2].titleNameId = data.historyList[i].titleList[j2].titleNameId;
                    newData.titleList[j2].paramater = data.historyList[i].titleList[j2].paramater;
                    newData.titleList[j2].count = data.historyList[i].titleList[j2].count;
                }

                // 格納
                oldTitleList.Add(newData);
            }
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：分隊指揮官委任状を送信する
        /// </summary>
        private void RecvDivisionAppointPost(nsNetBase.ComNetBaseParam paramBase)
        {
            // Only logs; the result reaches the caller through its queued callback.
            nsCommon.Common.DebugLog("【DivisionAppointPost】");
        }

        /// <summary>
        /// 受信レスポンス
        /// リクエスト：分隊勧誘状の承認状態を確認
        /// </summary>
        private void RecvDivisionCheckInviteAgree(nsNetBase.ComNetBaseParam paramBase)
        {
            // Only logs, like the other division handlers.
            nsCommon.Common.DebugLog("【DivisionCheckInviteAgree】");
        }
        
    }
}
