/// <summary>
/// 対戦チーム( DefBattle2.BATTLE_TEAM_NO_A / B )
/// </summary>
public enum eBattle2Team
{
	eTEAM_1 = nsCommon.DefBattle2.BATTLE_TEAM_NO_A,
	eTEAM_2 = nsCommon.DefBattle2.BATTLE_TEAM_NO_B,
}
