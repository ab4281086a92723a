/*
 * Shared gacha button animation labels, numbered upward from IDLE as zero.
 */
namespace nsGATSHA
{
	/// <summary>
	/// 	ガシャ共通ボタンのアニメーションラベル.
	/// </summary>
	static public class gacha2_anm_common
	{
		public enum TAG : short
		{
			IDLE,
			BT_A_NML,
			BT_A_ON,
			BT_A_TOUCH,
			BT_A_OFF,
		};
	}
}
