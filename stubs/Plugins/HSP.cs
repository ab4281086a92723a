// Stands in for the HSP platform SDK (sign-in, billing, item delivery and its web views).
// Sign-in signs in the member number of GAME_MEMBER_NO (not signed in when it is unset) and gives
// a new ticket for each sign-in. Billing answers unpaid: Purchase reports failure unless a test
// sets HSPPayment.PurchaseSucceeds. Both log their calls ("[HSP] Purchase ID unpaid"). Item
// delivery has nothing to deliver. The web views show nothing.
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

	private string m_Ticket;
	private long m_MemberNo;

	// GAME_MEMBER_NO の会員でサインインする（未設定なら未ログイン）
	public void Login(bool manual, HSPLoginHandler handler)
	{
		long memberNo;
		bool ok = long.TryParse(System.Environment.GetEnvironmentVariable("GAME_MEMBER_NO"), out memberNo) && memberNo > 0;
		if (ok)
		{
			m_MemberNo = memberNo;
			m_Ticket = System.Guid.NewGuid().ToString("N");
		}
		Debug.Log("[HSP] Login " + (ok ? "member " + memberNo : "not signed in"));
		if (handler != null) handler.OnLogin(new HSPResult(ok));
	}

	public void Suspend(HSPSuspendHandler handler)
	{
		if (handler != null) handler.OnSuspend(new HSPResult(true));
	}

	// 未ログインならチケットも会員番号もない
	public string GetTicket() { return m_Ticket; }

	public long GetMemberNo() { return m_MemberNo; }
}

public static class HSPPayment
{
	// 課金は未払い。テストだけが true にできる
	public static bool PurchaseSucceeds = false;

	public static void Purchase(string productId, HSPPurchaseHandler handler)
	{
		Debug.Log("[HSP] Purchase " + productId + (PurchaseSucceeds ? " paid" : " unpaid"));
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
