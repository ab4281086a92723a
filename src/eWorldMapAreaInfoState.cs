/// <summary>
/// 占領ゲージのラベル (自国/敵国 × 西/東 の開始と終了)
/// </summary>
public enum eWorldMapAreaInfoState
{
	FROM_WEST_MY = 0,
	TO_WEST_MY,
	FROM_WEST_ENEMY,
	TO_WEST_ENEMY,
	FROM_EAST_MY,
	TO_EAST_MY,
	FROM_EAST_ENEMY,
	TO_EAST_ENEMY,
}
