/*
 * Groups two public integer constants: CARD_NUM at 0 and PARAM_NUM at 1.
 */
namespace nsCommon
{
	//===================
	// যেঠᜠी͜DĪ\
	//===================

	public class ComOwnerCardNum
	{
		public const int CARD_NUM = 0;//YNhܢJIߺ-1j
		public const int PARAM_NUM = 1;
	}
}
