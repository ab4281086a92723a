/// <summary>
/// アリーナのベース( arn_base )の NEW 画像 ID。表示行 0-3 の順は ArenaTop の ANM_NEW と同じ
/// </summary>
public enum eAnm_arena_anm_list
{
	ARENA_NEW			= 160,
	ARENA_NEW_RED		= 161,
	ARENA_NEW_BLUE		= 158,
	ARENA_NEW_YELLOW	= 159,
}
