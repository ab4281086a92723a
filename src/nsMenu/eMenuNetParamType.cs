namespace nsMenu{
	/// <summary>
	/// Every member except TYPE_NUM has an explicit value, so a new entry does not shift existing
	/// numbers but must take the next unused value to keep the range contiguous.
	/// </summary>
	public enum eMenuNetParamType{
		
		/// <summary>
		/// Zero is the enum's default, so an unset field reads as DAMMY rather than as a real
		/// request.
		/// </summary>
		DAMMY = 0,

		// ランキング
		RANKING_GET_ALL = 1,			// ランキング取得 全体
		RANKING_GET_AREA = 2,			// ランキング取得 存在する地域のランキング
		RANKING_GET_DIVISION = 3,		// ランキング取得 存在する師団のランキング
		RANKING_GET_AREA_DIVISION = 4,	// ランキング取得 存在する地域のメンバーと存在する師団のメンバーのランキング
		RANKING_GET_ARENA = 5,			// ランキング取得 闘技場
		RANKING_GET_ARENA_DIVISION = 6,	// ランキング取得 師団対抗戦

		// メール
		MAIL_GET_UNREAD_MAIL_NUM = 7,		// 未読メール件数を取得			->unreadMailNum:整数
		MAIL_GET_RECV_LIST = 8,				// 受信リストを取得				->Mailの配列
		MAIL_GET_SEND_LIST = 9,				// 送信リストを取得				->Mailの配列
		MAIL_GET_BODY = 10,					// メール本文を取得				->メール本文
		MAIL_NEW = 11,						// 新規メール送信
		MAIL_JOIN_REQUEST = 12,				// 師団参加要請を送る
		MAIL_JOIN_REQUEST_CANCEL = 13,		// 加入要請を取り消す
		MAIL_JOIN_AUTH = 14,				// 参加承認
		MAIL_INVITE = 15,					// 勧誘
		MAIL_INVITE_CANCEL = 16,			// 招待のキャンセル
		MAIL_INVITE_AGREE = 17,				// 勧誘に許可

		MAIL_BANISH = 18,					// 除名処理
		MAIL_SET_STATE = 19,				// メール状態を設定
		MAIL_SET_BLACKLIST = 20,			// ブロックリスト設定
		MAIL_RELEASE_BLACKLIST = 21,		// ブロック解除
		MAIL_GET_BLACKLIST = 22,			// ブロックリスト取得					->ブロック配列

		MAIL_GET_PROTECT_NUM = 23,			// 保護期間中の件数を取得						->件数

		MAIL_GET_AUTO_SALLY_REWARD = 24,		// 自動出撃の報酬		->報酬配列
		MAIL_GET_AREA_REWARD = 25,			// 地域の報酬		->報酬配列
		MAIL_GET_ALL_REWARD = 26,			// 全報酬受取 ->報酬配列
		MAIL_GET_DIS_ADVANCE_REWARD = 27,	// 進撃報酬				->報酬配列
		MAIL_GET_LOGIN_REWARD = 28,			// ログイン報酬					->報酬配列
		MAIL_GET_BATTLE_EVENT_REWARD = 29,	// バトルイベント報酬				->報酬配列
		MAIL_GET_SEASON_REWARD = 30,			// シーズン報酬		->報酬配列
		MAIL_GET_CAPITULATION_REWARD = 31,	// 降伏報酬					->報酬配列
		MAIL_GET_ARENA_REWARD = 32,			// 闘技場報酬					->報酬配列
		MAIL_GET_HUGEBOSS_DEFEAT_REWARD = 33,	// 大型ボス撃破報酬	->報酬配列
		MAIL_GET_BOX_GACHA_REWARD = 34,		// ボックスガチャ報酬		->報酬配列

		MAIL_CHECK_SURVEY_LIMIT = 35,		// アンケートの制限時間チェック

			
		// プロフィール
		PROFILE_GET = 36,					// プロフィール取得					->プロフィール
		PROFILE_EDIT = 37,					// プロフィール編集
		PROFILE_TITLES = 38,				// プロフィールの称号リスト

		OLD_TITLES = 39,					// 過去の称号リスト
		
		// 師団
		DIVISION_APPOINT_POST = 40,			// 師団の役職任命
		DIVISION_CHECK_INVITE_AGREE = 41,	// 招待を受けたかどうかのチェック
		/// <summary>
		/// TYPE_NUM is 42, one past 41, and equals the entry count only while values stay
		/// contiguous from zero.
		/// </summary>
		TYPE_NUM							// タイプ数
	}
}
