// Stands in for the HSP platform SDK (sign-in, billing, item delivery and its web views).
// Sign-in answers "not signed in". Billing answers unpaid: Purchase reports failure unless a test
// sets HSPPayment.PurchaseSucceeds. Item delivery has nothing to deliver. The web views show nothing.
using System.Collections.Generic;
using UnityEngine;

public class HSPResult
{
	private bool m_Success;

	public HSPResult(bool success) { m_Success = success; }

	public bool IsSuccess() { return m_Success; }

	public override string ToString() { return m_Success ? "HSPResult(success)" : "HSPResult(failure)"; }
}

public interface HSPLoginHandler { void OnLogin(HSPResult result); }
public interface HSPSuspendHandler { void OnSuspend(HSPResult result); }
public interface HSPPurchaseHandler { void OnPurchase(HSPResult result); }
public interface HSPItemDeliveryHandler { void OnItemDelivery(HSPResult result, long transactionId, List<HSPItemInfo> itemInfoList); }

public class HSPUnityPluginController : MonoBehaviour
{
}

public class HSPCore
{
	private static HSPCore m_Instance;

	public static void CreateInstance(int gameNo, string gameId, string version)
	{
		m_Instance = new HSPCore();
	}

	public static HSPCore GetInstance()
	{
		if (m_Instance == null) m_Instance = new HSPCore();
		return m_Instance;
	}

	// サインインは常に失敗（未ログイン）
	public void Login(bool manual, HSPLoginHandler handler)
	{
		if (handler != null) handler.OnLogin(new HSPResult(false));
	}

	public void Suspend(HSPSuspendHandler handler)
	{
		if (handler != null) handler.OnSuspend(new HSPResult(true));
	}

	// 未ログインなのでチケットも会員番号もない
	public string GetTicket() { return null; }

	public long GetMemberNo() { return 0; }
}

public static class HSPPayment
{
	// 課金は未払い。テストだけが true にできる
	public static bool PurchaseSucceeds = false;

	public static void Purchase(string productId, HSPPurchaseHandler handler)
	{
		if (handler != null) handler.OnPurchase(new HSPResult(PurchaseSucceeds));
	}
}

// 配布するアイテムがないので、これは作られない
public class HSPItemInfo
{
	public long GetItemSequence() { return 0; }
}

public static class HSPItemDelivery
{
	// 配布待ちアイテムはない
	public static void RequestItemDelivery(HSPItemDeliveryHandler handler)
	{
		if (handler != null) handler.OnItemDelivery(new HSPResult(true), 0, new List<HSPItemInfo>());
	}

	public static bool FinishItemDelivery(long transactionId, List<long> itemSequences)
	{
		return itemSequences == null || itemSequences.Count == 0;
	}
}

public class HSPUiUri
{
}

public static class HSPUiFactory
{
	public static HSPUiUri GetUiUri(string name) { return new HSPUiUri(); }
}

public class HSPUiLauncher
{
	private static HSPUiLauncher m_Instance = new HSPUiLauncher();

	public static HSPUiLauncher GetInstance() { return m_Instance; }

	public void Launch(HSPUiUri uri) { }

	public bool IsShow() { return false; }
}
