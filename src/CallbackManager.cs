/*
 * Nested handler classes receive the HSP SDK's callbacks. Login and suspend results are only
 * written to the debug log. A purchase result goes into MainController.m_ResultPurchaseCB. An item
 * delivery's result, transaction id and item list stay on the handler's own fields.
 */
using System.Collections.Generic;

/// <summary>
/// HSP SDKからのコールバック受け口
/// </summary>
public class CallbackManager
{
	// ログイン結果
	public class LoginCB : HSPLoginHandler
	{
		public void OnLogin(HSPResult result)
		{
			nsCommon.Common.DebugLog("CallbackManager.LoginCB " + result);
		}
	}

	// サスペンド結果
	public class SuspendCB : HSPSuspendHandler
	{
		public void OnSuspend(HSPResult result)
		{
			nsCommon.Common.DebugLog("CallbackManager.SuspendCB " + result);
		}
	}

	// 課金結果（MainController.ChkGpPayment が参照する）
	public class PurchaseCB : HSPPurchaseHandler
	{
		public void OnPurchase(HSPResult result)
		{
			// A later purchase overwrites the stored result, so only the latest one can be read.
			MainController.m_ResultPurchaseCB = result;
		}
	}

	// アイテム配布情報
	public class RequestItemDeliveryCB : HSPItemDeliveryHandler
	{
		public HSPResult			m_Result;
		public long					m_TransactionId;
		public List<HSPItemInfo>	m_ItemInfoList = new List<HSPItemInfo>();

		/// <summary>
		/// Each call replaces the previous delivery. The field keeps the list object passed in, not
		/// a new list.
		/// </summary>
		public void OnItemDelivery(HSPResult result, long transactionId, List<HSPItemInfo> itemInfoList)
		{
			m_TransactionId	= transactionId;
			m_ItemInfoList	= itemInfoList;
			m_Result		= result;
		}
	}
}
