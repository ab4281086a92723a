/*
 * Carries one card entry of an owner's card list and copies it into a nsCommon.Owner2Card through
 * DataSet, which returns whether result was zero.
 */
namespace nsNet 
{
	///** 所有者カード一覧取得データ2	*/
	public struct ComNetOwner2Card
	{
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
		public int			gard;		/**<	守備状態			*/
		public int			result;
		
		public bool DataSet(ref nsCommon.Owner2Card adr)
		{
			adr.m_Id = (long)id;
			adr.m_Exp = exp;
			adr.m_CardTime = cardTime;
			// adr.m_Param must already hold at least ten elements, because values are stored by
			// index, with param00 going to slot 0.
			adr.m_Param[0] = param00;
			adr.m_Param[1] = param01;
			adr.m_Param[2] = param02;
			adr.m_Param[3] = param03;
			adr.m_Param[4] = param04;
			adr.m_Param[5] = param05;
			adr.m_Param[6] = param06;
			adr.m_Param[7] = param07;
			adr.m_Param[8] = param08;
			adr.m_Param[9] = param09;
			// Any nonzero gard, such as 1, sets m_RockFlg, and only 0 clears it.
			if( gard == 0 )adr.m_RockFlg = false;
			else adr.m_RockFlg = true;
			// All fields are copied into adr even when result is nonzero.
			return (result == 0);
		}
	}

}
