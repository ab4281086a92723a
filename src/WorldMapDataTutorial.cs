/// <summary>
/// ワールドマップのチュートリアル段階 : ComWorldMap.GetTutoBattle1State() と比べる値
/// </summary>
public static class WorldMapDataTutorial
{
	public static class eTutorialState
	{
		/// <summary>
		/// Aliases NOW_BATTLE1_CLEAR so callers compare without naming ComWorldMap's enum.
		/// </summary>
		public const ComWorldMap.eTutoBattle1State WORLDMAP_BATTLE = ComWorldMap.eTutoBattle1State.NOW_BATTLE1_CLEAR;	//戦闘1クリアまでは報酬を出さない
	}
}
