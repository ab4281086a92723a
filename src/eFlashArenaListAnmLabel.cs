/// <summary>
/// アリーナ画面のアニメ番号と画像 ID
/// </summary>
public enum eFlashArenaListAnmLabel
{
	ARENA_RECORD_INFO_BASE	= (int)nsARENA.arena_anm_data.eARENA_ANM_DATA.ANM_ID_ARN_BASE,	// 成績のベース( arn_base )

	// 報酬枠の画像と置き換え先( イベント情報画面 StrongholdEventInfo と同じ画像 )
	EVENT_BASE				= nsImageNameDefine.ImageNameData.NAME_000_IMAGE_A_2_FLOOR_2,
	ARENA_REWARD_SAGERU		= 4145,		// アイテム
	ARENA_REWARD_MONEY		= 4144,		// マネー
	ARENA_REWARD_FR			= 4143,		// フレンドリンク
}
