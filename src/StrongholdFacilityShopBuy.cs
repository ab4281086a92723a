/// <summary>
/// 商店の購入画面。今買える商品（ComStronghold.CurrentShopData の各タブ）を名前と値段で並べる。
/// 戻るボタンで商店の画面へ戻る。
/// </summary>
public class StrongholdFacilityShopBuy
{
	/// <summary>
	/// Polled by the caller through NextUISequence; INVALID means stay on this screen, and OpenUI
	/// resets it to INVALID.
	/// </summary>
	public enum eNextUISequence
	{
		UISEQUENCE_INVALID = 0,
		UISEQUENCE_FACILITY,
		UISEQUENCE_GLOBALMENU,
	}

	private const int RETURN_BUTTON_X = 736;
	private const int RETURN_BUTTON_Y = 416;

	// 一覧の位置と行数
	private const int LIST_X = 120;
	private const int LIST_Y = 80;
	private const int LIST_ADD_Y = 32;
	/// <summary>
	/// Limits both the number of Message objects and the rows shown; row y is LIST_Y + LIST_ADD_Y *
	/// line, so row 3 sits at 80 + 96 = 176.
	/// </summary>
	private const int LIST_MAX = 10;

	/// <summary>
	/// ANM_NUM sizes mAnmList, so new animations must go before it for the loops in Destroy, OpenUI
	/// and CloseUI to cover them.
	/// </summary>
	private enum eAnm
	{
		ANM_BG = 0,
		ANM_RETURN,

		ANM_NUM,
	}

	private FlashUI mFlashUI;
	private int[] mAnmList;
	private Message[] mMessageList;
	private eNextUISequence mNextUISequence;

	public StrongholdFacilityShopBuy()
	{
		mFlashUI = nsCommon.Common.RefFlashUI();
		mAnmList = new int[(int)eAnm.ANM_NUM];
		mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData(1, nsCOMMON.common_anm_data.AnmList, 146, false);
		mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], RETURN_BUTTON_X, RETURN_BUTTON_Y);

		// The rows are created hidden once and reused; UpdateListForce fills and shows them.
		mMessageList = new Message[LIST_MAX];
		for (int i = 0; i < mMessageList.Length; i++)
		{
			mMessageList[i] = new Message();
			mMessageList[i].SetDrawFlag(false);
		}
	}

	public eNextUISequence NextUISequence
	{
		get { return mNextUISequence; }
	}

	public void Destroy()
	{
		for (int i = 0; i < mAnmList.Length; i++)
		{
			mFlashUI.ClearData(mAnmList[i]);
		}
		for (int i = 0; i < mMessageList.Length; i++)
		{
			mMessageList[i].Release();
		}
	}

	public void Update()
	{
		// Global menu use is switched on every frame. While the menu is open, all stronghold
		// buttons are disabled, and GLOBALMENU is reported once the menu is waiting to change
		// scene. After the menu closes, the buttons are enabled again.
		nsCommon.Common.SetGMenuUse(true, StrongholdScene.s_GMenuScene_Another);
		if (nsCommon.Common.ChkGMenu())
		{
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
			if (nsCommon.Common.ChkGMenuNextSceneWait())
			{
				mNextUISequence = eNextUISequence.UISEQUENCE_GLOBALMENU;
			}
		}
		else if (!nsStronghold.ComStronghold.Button.GetButtonEnableAll())
		{
			nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
		}
	}

	public void OpenUI()
	{
		// Reset first so a result left over from the last visit does not fire at once.
		mNextUISequence = eNextUISequence.UISEQUENCE_INVALID;
		for (int i = 0; i < mAnmList.Length; i++)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], true);
		}
		nsStronghold.ComStronghold.Button.Init();
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], (int)cnst_CAMP_EXTENDS_SOUSA.BTN_MODORU, new StrongholdButton.ButtonDelegate(OnReturnButton), 1, 2, 3, 4);
		UpdateListForce();
	}

	public void CloseUI()
	{
		for (int i = 0; i < mAnmList.Length; i++)
		{
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}
		for (int i = 0; i < mMessageList.Length; i++)
		{
			mMessageList[i].SetDrawFlag(false);
		}
		// Update turns global menu use back on each frame, so this only holds while Update is not
		// running.
		nsCommon.Common.SetGMenuUse(false);
	}

	/// <summary>
	/// 商品の一覧を作り直す（人気・注目・玄人・使えそうの順）
	/// </summary>
	private void UpdateListForce()
	{
		nsStronghold.ComStronghold.BuildShopData();
		nsStronghold.StrongholdNetParamProductGetTabList shop = nsStronghold.ComStronghold.CurrentShopData;
		nsStronghold.TabProductInfo[][] tabList = { shop.popularItemList, shop.saleItemList, shop.classicItemList, shop.usefulItemList };
		int line = 0;
		// line counts rows across all tabs, so with 6 popular and 6 sale products only the first 4
		// sale products fit in the 10 rows.
		for (int tab = 0; tab < tabList.Length; tab++)
		{
			if (tabList[tab] == null)
			{
				continue;
			}
			// 買えない商品は後ろに null で詰められている
			for (int i = 0; i < tabList[tab].Length && tabList[tab][i] != null && line < LIST_MAX; i++)
			{
				nsStronghold.TabProductInfo product = tabList[tab][i];
				// Any currency other than CURRENCY_GP is shown as DCT.
				string currency = (product.buyCurrency == nsStronghold.TabProductInfo.CURRENCY_GP) ? "GP" : "DCT";
				// The price is followed by the currency with no space, for example "Name  120GP".
				mMessageList[line].SetMessage(product.productName + "  " + product.price + currency, LIST_X, LIST_Y + LIST_ADD_Y * line);
				mMessageList[line].SetMsgAnchor(UnityEngine.TextAnchor.UpperLeft);
				mMessageList[line].SetDrawFlag(true);
				line++;
			}
		}
		// Hides rows left over from a longer earlier list.
		for (; line < LIST_MAX; line++)
		{
			mMessageList[line].SetDrawFlag(false);
		}
	}

	private void OnReturnButton()
	{
		// Plays the menu-off sound and asks the caller to go back to the facility screen.
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		mNextUISequence = eNextUISequence.UISEQUENCE_FACILITY;
	}
}
