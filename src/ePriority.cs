/// <summary>
/// アニメーションのレイヤー( 0 は通常。大きいほど優先 )
/// </summary>
public enum ePriority
{
	KAMAE_LOOP = 1,		// 構えループ
	CORUTINE,			// 攻撃・被弾
	POWER,				// 吹っ飛び・ダウン
}
