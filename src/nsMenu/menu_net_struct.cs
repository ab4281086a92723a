using UnityEngine;
using nsCOMMON;


namespace nsMenu{
	/**
	 * @~Japanese
	 * @brief ソートダイアログ項目データ
	 * @date	2013/09/09
	 */
	public struct SortDialogItemData{
		/// <summary>
		/// A struct, so copies share no state apart from the Texture2D references, which still
		/// point at the same textures.
		/// </summary>
		public Texture2D	texLabel;			///< テキストラベル
		public Texture2D	texButtonL_OFF;		///< 左ボタン OFF
		public Texture2D	texButtonL_OFF_Sel;	///< 左ボタン OFF 選択時
		public Texture2D	texButtonR_OFF;		///< 右ボタン OFF
		public Texture2D	texButtonR_OFF_Sel;	///< 右ボタン OFF 選択時
		public Texture2D	texButtonL_ON;		///< 左ボタン ON
		public Texture2D	texButtonL_ON_Sel;	///< 左ボタン ON 選択時
		public Texture2D	texButtonR_ON;		///< 右ボタン ON
		public Texture2D	texButtonR_ON_Sel;	///< 右ボタン ON 選択時
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.メールブラックリスト情報
	 */
	public struct MenuNetMailBlacklistData
	{
		/// <summary>
		/// Uninitialised string fields in these structs are null rather than empty.
		/// </summary>
		public int		rejectUserId;					///< 拒否したユーザのユーザID
		public string	rejectUserName;					///< 拒否したユーザ名
		public string	divisionName;					///< 所属部隊名
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.受信メール情報
	 */
	public struct MenuNetMailRecvListData
	{
	    /// <summary>
	    /// LongInt is used where an int may be too small.
	    /// </summary>
	    public LongInt	mailId;							///< メールID
	    public int		sendUserId;						///< 送信元ユーザ一意ID
	    public string	sendUserName;					///< 送信元ユーザ名
	    /// <summary>
	    /// Stored as an int rather than as a DateTime. The unit and the epoch are not stated here.
	    /// </summary>
	    public int		sendDate;						///< 送信日時
	    public string 	subject;                        ///< 件名
	    /// <summary>
	    /// Flags are stored as short values, not as bool.
	    /// </summary>
	    public short	readFlg;                        ///< 既読フラグ
	    public short	protectFlg;                     ///< 保護メールフラグ
	    public short	reportResult;                   ///< 戦果報告結果
	    public short	reportType;                     ///< 戦果報告タイプ
		public LongInt	battleId;						///< バトルID
		public int		areaId;							///< エリアID
		public int		battleNumber;					///< バトル番号
	    public short	receivedFlag;                   ///< 受領済みフラグ
		public short	surveyId;						///< アンケートID
		public short	surveyActiveFlg;				///< アンケート有効フラグ
		public short	surveyAnsweredFlg;				///< アンケート回答フラグ
		public string	reportSubjectId;				///< 戦果報告件名ID
		public string	reportSubjectParam;				///< 戦果報告件名表示パラメータ
		public short	divisionApplyType;				///< 部隊申請種別
		public int		divisionId;						///< 部隊ID
		public int		divisionApplyJoinId;			///< 受信時部隊申請ID
		public int		approvalStatus;					///< 受信時承認ステータス
		public short	allSendFlg;						///< 全員送信フラグ
		/// <summary>
		/// Because this is a struct field, the default value is a null array. Check it before you
		/// iterate.
		/// </summary>
		public MenuNetMailUserData[]	receiveUserList;///< 受信時受信先リスト
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.戦果報告本文情報
	 */
	public struct MenuNetMailReportBodyData
	{
		public string	reportBodyId;					///< 戦果報告本文ID
		public MenuNetMailReportParamData[] reportBodyParamList;	///< 戦果報告パラメータリスト
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.戦果報告パラメータ情報
	 */
	public struct MenuNetMailReportParamData
	{
		public string	reportBodyParam;				///< 戦果報告本文表示パラメータ
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.送信メール情報
	 */
	public struct MenuNetMailSendListData
	{
	    /// <summary>
	    /// These values are set only when the record is built from mail that has already been sent.
	    /// </summary>
	    public LongInt	mailId;							///< メールID(送信済みデータを使用する場合のみ)
	    public int		sendDate;						///< 送信日時(送信済みデータを使用する場合のみ)
	    public string 	subject;						///< 件名
	    public short	protectFlg;						///< 保護メールフラグ
		public short	divisionApplyType;				///< 部隊申請種別
		public int		divisionId;						///< 部隊ID
		public int		divisionApplyJoinId;			///< 送信時部隊申請ID
		public int		approvalStatus;					///< 送信時承認ステータス
		public short	allSendFlg;						///< 全員送信フラグ
		/// <summary>
		/// Holds several recipients, whereas MenuNetMailSendListData_Keep stores a single recipient
		/// inline.
		/// </summary>
		public MenuNetMailUserData[] receiveUserList;	///< 送信時受信先リスト
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.送信済みメール情報
	 */
	public struct MenuNetMailSendListData_Keep
	{
	    public LongInt	mailId;							///< メールID(送信済みデータを使用する場合のみ)
	    public int		sendDate;						///< 送信日時(送信済みデータを使用する場合のみ)
	    public string 	subject;						///< 件名
	    public short	protectFlg;						///< 保護メールフラグ
		public short	divisionApplyType;				///< 部隊申請種別
		public int		divisionId;						///< 部隊ID
		public int		divisionApplyJoinId;			///< 送信時部隊申請ID
		public int		approvalStatus;					///< 送信時承認ステータス
		public short	allSendFlg;						///< 全員送信フラグ
	    /// <summary>
	    /// These two fields take the place of the receiveUserList in MenuNetMailSendListData.
	    /// </summary>
	    public int		receiveUserId;					///< 受信先ユーザー一意ID
	    public string	receiveUserName;				///< 受信先ユーザー名
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.メール受信先ユーザー情報
	 */
	public struct MenuNetMailUserData
	{
		public int		receiveUserId;					///< 受信先ユーザー一意ID
		public string	receiveUserName;				///< 受信先ユーザー名
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.プロフィール情報構造体
	 */
	public struct MenuNetProfileData
	{
		public string	userName;						///< ユーザー名
		/// <summary>
		/// The name says country, but the original comment describes it as a progress rate.
		/// </summary>
		public short	currentCountry;					///< 現在経過率
		public short	rankCategory;					///< 階級カテゴリ
		public int		honorPoint;						///< 名誉ポイント
		public short	rankOverFlag;					///< 階級上限フラグ
		public int		nextPoint;						///< 次の階級までのポイント
		public int		totalBattleNumberInvasion;		///< 総回数(侵攻)
		public int		totalBattleNumberDefense;		///< 総回数(防衛)
		public int		totalBossFindNumber;			///< ボス発見数
		public int		totalBossFinishNumber;			///< ボス撃破数
		public int		divisionId;						///< 部隊ID
		public string	divisionName;					///< 部隊名
		public short	divisionPostType;				///< 部隊役職ID
		public short	applyFlg;						///< 参加申請中フラグ
		public short	invitingFlg;					///< 勧誘中フラグ
		public int		score;							///< 合計スコア
		public string	profile;						///< プロフィール文
		public short	deckOpenStatus;					///< デッキ情報公開状態
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.ランキング情報 全てランキング
	 */
	public struct MenuNetRankingAllData
	{
		public int		rank;							///< 順位
		/// <summary>
		/// Holds either a user ID or a division ID, depending on which ranking is shown.
		/// </summary>
		public int		id;								///< ユーザーまたは部隊ID
		public string	name;							///< 名前
		public int		point;							///< ポイント
		public int		divisionId;						///< 部隊ID
		public string	divisionName;					///< 部隊名
		public short	rankCategory;					///< 階級カテゴリ
		public short	country;						///< 現在経過率
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.ランキング情報 エリア内
	 */
	public struct MenuNetRankingAreaData
	{
		public int		rank;							///< 順位
		public short	country;						///< 現在経過率
		public int		id;								///< ユーザーまたは部隊ID
		public string	name;							///< 名前
		public int		point;							///< ポイント
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.ランキング情報 アリーナランキング
	 */
	public struct MenuNetRankingArenaData
	{
		public int		rank;							///< 順位
		public int		id;								///< ユーザーまたは部隊ID
		public string	name;							///< 名前
		/// <summary>
		/// Arena points use LongInt, while the all and area rankings use int.
		/// </summary>
		public LongInt	point;							///< ポイント
		public int		divisionId;						///< 部隊ID
		public string	divisionName;					///< 部隊名
		public short	recruitingFlg;					///< 加入手続き中フラグ
		public short	rankCategory;					///< 階級カテゴリ
		public short	country;						///< 現在経過率
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.ランキング情報 アリーナ部隊ランキング
	 */
	public struct MenuNetRankingArenaDivisionData
	{
		public int		rank;							///< 順位
		public int		divisionId;						///< 部隊ID
		public string	divisionName;					///< 部隊名
		public int		id;								///< ユーザーまたは部隊ID
		public string	name;							///< 名前
		public short	rankCategory;					///< 階級カテゴリ
		public short	country;						///< 現在経過率
		public LongInt	point;							///< ポイント
		public short	recruitingFlg;					///< 加入手続き中フラグ
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.ランキング情報 エリア内部隊ランキング
	 */
	public struct MenuNetRankingDivisionAreaData
	{
		public int		rank;							///< 順位
		public short	currentCountry;					///< 現在経過率
		public int		divisionId;						///< 部隊ID
		public string	divisionName;					///< 部隊名
		public int		userId;							///< ユーザーID
		public string	userName;						///< ユーザー名
		public int		point;							///< ポイント
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.ランキング情報 部隊ランキング
	 */
	public struct MenuNetRankingDivisionData
	{
		public int		rank;							///< 順位
		public int		divisionId;						///< 部隊ID
		public string	divisionName;					///< 部隊名
		public int		userId;							///< ユーザーID
		public string	userName;						///< ユーザー名
		public short	rankCategory;					///< 階級カテゴリ
		public short	currentCountry;					///< 現在経過率
		/// <summary>
		/// Same as the arena rankings: LongInt, not int.
		/// </summary>
		public LongInt	point;							///< ポイント
		public short	recruitingFlg;					///< 加入手続き中フラグ
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.称号情報
	 */
	public struct MenuNetTitleData
	{
		public string	titleNameId;					///< 称号名ID
		/// <summary>
		/// The field name is spelled this way. Renaming it changes the member name that other code
		/// uses.
		/// </summary>
		public short	paramater;						///< パラメータ
		public short	count;							///< 個数
	};
	
	/**
	 * @~Japanese
	 * @brief OBSOLETE.称号履歴情報
	 */
	public struct MenuNetTitleHistoryData
	{
		public short	season;							///< シーズン終了時のシーズンID
		/// <summary>
		/// Also the time when the title history entry was added.
		/// </summary>
		public int		seasonEndDate;					///< シーズン終了日時(=称号履歴追加日時)
		public int		hp;								///< シーズン終了時HP
		public int		hpRanking;						///< シーズン終了時HPランキング
		/// <summary>
		/// Together with hpRanking, this gives a position out of a total, for example 12 out of
		/// 500.
		/// </summary>
		public int		hpRankingTotal;					///< シーズン終了時HPランキング総数
		public short	rankCategory;					///< シーズン終了時の階級カテゴリ
		public string	divisionName;					///< 部隊名
		public int		divisionRanking;				///< シーズン終了時の部隊ランキング
		public int		divisionRankingTotal;			///< シーズン終了時の部隊ランキング総数
		public int		totalBattleNumberInvasion;		///< シーズン終了時の総回数(侵攻)
		public int		totalBattleNumberDefense;		///< シーズン終了時の総回数(防衛)
		public int		totalBossFindNumber;			///< シーズン終了時のボス発見数
		public int		totalBossFinishNumber;			///< シーズン終了時のボス撃破数
		public int		totalBossMvpNumber;				///< シーズン終了時のボスMVP獲得数
		public MenuNetTitleData[]	titleList;			///< 称号リスト
	};
}
