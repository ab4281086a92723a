/// <summary>
/// 部隊の募集フラグ( recruitingFlg )
/// </summary>
public enum GUILD_RECRUIT_STATE
{
	SEEK = 1,		// 募集中
}
