using nsCommon;
using nsNetBase;

namespace nsWorldNet
{
	 //全国情勢取得
	public class WorldNetWarCondition : ComNetBaseParam
	{
		/// <summary>
		/// Reply for the nationwide war situation.
		/// </summary>
		public int country;		//地方の勢力
		public int	dct;	//勢力別戦況
		public int tp;	//戦況得点
	}
}
