using nsCOMMON;
namespace nsITEM_PARAM{

	/**
	 * @~Japanese
	 * @brief 効果タイプ.
	 * @date	2011/2/9
	 */
	public enum eItemEffType : int
	{
		/// <summary>
		/// The values are implicit and run from 0 upward, so inserting a member renumbers every
		/// member after it.
		/// </summary>
		eNONE		= 0,	///< なし
		eEXP_UP,			///< 経験値増加
		eHP_UP,				///< HP増加
		eAP_UP,				///< AP増加
		eATT_POW_UP,		///< 攻撃力増加
		eAVOID_UP,			///< 回避増加
		eDEF_POW_UP,		///< 防御力増加
		eSEARCH_UP,			///< 探索増加
		eATT_DIS_UP,		///< 攻撃距離増加
		eATT_PER_UP,		///< 行動順増加
		eCOMPOSE_UP,		///< 合成増加
		/// <summary>
		/// Equals the number of effect types before it, which is 11. Keep it last so it can size
		/// tables or bound loops.
		/// </summary>
		eITEM_EFF_TYPE_NUM	///< 種類数
	};

	/**
	 * @~Japanese
	 * @brief 売却タイプ.
	 * @date	2011/2/9
	 */
	public enum eItemSaleType : int
	{
		/// <summary>
		/// Values are implicit: not for sale is 0, DCT is 1 and GP is 2.
		/// </summary>
		eNOT_SALE = 0,			///< 売却不可
	  	eDCT,					///< DCTで売却
	  	eGP,					///< GPで売却

	  	/// <summary>
	  	/// Equals 3, the number of sale types. It must stay last.
	  	/// </summary>
	  	eITEM_SALE_TYPE_NUM,	///< 売却タイプ数
	};
}
