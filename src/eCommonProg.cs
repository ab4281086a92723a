/// <summary>
/// 進行フラグ( Common.GetProgOpenNo のビット )
/// </summary>
public enum eCommonProg
{
	eCOMMON_PROG_LOOP_BATTLE = 0x200000,	// サブユニット演出を攻撃演出にまとめる
}
