using UnityEngine;

namespace nsStronghold
{
	/// <summary>
	/// プールカードのデータ
	/// </summary>
	public struct PoolCardData
	{
		/// <summary>
		/// Same layout as the owned-card reply minus result, so pool entries carry no success code
		/// to check.
		/// </summary>
		public LongInt		id;			/**<	カードID			*/
		public int			param00;	/**<	カードパラメーター00	*/
		public int			param01;	/**<	カードパラメーター01	*/
		public int			param02;	/**<	カードパラメーター02	*/
		public int			param03;	/**<	カードパラメーター03	*/
		public int			param04;	/**<	カードパラメーター04	*/
		public int			param05;	/**<	カードパラメーター05	*/
		public int			param06;	/**<	カードパラメーター06	*/
		public int			param07;	/**<	カードパラメーター07	*/
		public int			param08;	/**<	カードパラメーター08	*/
		public int			param09;	/**<	カードパラメーター09	*/
		public int			exp;		/**<	カード経験値		*/
		public int			cardTime;	/**<	獲得時間			*/
		/// <summary>
		/// Raw guard state; nothing here turns it into a lock flag.
		/// </summary>
		public int			gard;		/**<	守備状態			*/
	}
}
