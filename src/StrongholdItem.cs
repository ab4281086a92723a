/// <summary>
/// アイテム画面。所持している継続アイテム（ComStronghold.PersonalItem）を名前と所持数で並べる。
/// 一覧は開いた時と UpdateListForce で作り直す。
/// </summary>
public class StrongholdItem
{
	/// <summary>
	/// Polled through NextUISequence; the return button sets MAIN and the global menu sets
	/// GLOBALMENU.
	/// </summary>
	public enum eNextUISequence
	{
		UISEQUENCE_INVALID = 0,
		UISEQUENCE_MAIN,
		UISEQUENCE_GLOBALMENU,
	}

	private const int RETURN_BUTTON_X = 736;
	private const int RETURN_BUTTON_Y = 416;

	// 一覧の位置と行数
	private const int LIST_X = 120;
	private const int LIST_Y = 80;
	private const int LIST_ADD_Y = 32;
	/// <summary>
	/// Limits the number of Message objects and shown rows; row y is LIST_Y + LIST_ADD_Y * line.
	/// </summary>
	private const int LIST_MAX = 10;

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
	// ゲージのダイアログが開いている間は止める
	private bool mIsStop;

	public StrongholdItem()
	{
		mFlashUI = nsCommon.Common.RefFlashUI();
		mAnmList = new int[(int)eAnm.ANM_NUM];
		mAnmList[(int)eAnm.ANM_BG] = mFlashUI.SetData(1, nsCOMMON.common_anm_data.AnmList, 146, false);
		mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], RETURN_BUTTON_X, RETURN_BUTTON_Y);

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
		// While stopped, Update leaves global menu use and button enabling untouched, so the
		// dialog keeps control of them.
		if (mIsStop)
		{
			return;
		}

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
		// Opening clears any stop left from before, so the screen always starts running.
		mIsStop = false;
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
		nsCommon.Common.SetGMenuUse(false);
	}

	/// <summary>
	/// 所持アイテムの一覧を作り直す。所持数が 0 のものは出さない
	/// </summary>
	public void UpdateListForce()
	{
		nsStronghold.StrongholdNetParamItemGetPersonalList personal = nsStronghold.ComStronghold.PersonalItem;
		int line = 0;
		// If there is no personal data or item list, the loop is skipped and every row is hidden
		// below.
		if (personal != null && personal.personalItemList != null)
		{
			// The limit applies to shown rows, not list entries, so skipped items use no row; [A
			// x2, B x0, C x5] gives row 0 = A and row 1 = C.
			for (int i = 0; i < personal.personalItemList.Length && line < LIST_MAX; i++)
			{
				nsStronghold.PersonalItemInfo item = personal.personalItemList[i];
				if (item.possessionNum <= 0)
				{
					continue;
				}
				// The text reads like "Name x3".
				mMessageList[line].SetMessage(item.itemName + " x" + item.possessionNum, LIST_X, LIST_Y + LIST_ADD_Y * line);
				mMessageList[line].SetMsgAnchor(UnityEngine.TextAnchor.UpperLeft);
				mMessageList[line].SetDrawFlag(true);
				line++;
			}
		}
		for (; line < LIST_MAX; line++)
		{
			mMessageList[line].SetDrawFlag(false);
		}
	}

	/// <summary>
	/// 止めたらtrue。止まっている時はfalse
	/// </summary>
	public bool ExternalStop()
	{
		// ExternalStop and ExternalReStart return whether the state changed, so a caller can
		// restart only when its own stop returned true.
		if (mIsStop)
		{
			return false;
		}
		mIsStop = true;
		return true;
	}

	/// <summary>
	/// 動かし直したらtrue。止まっていない時はfalse
	/// </summary>
	public bool ExternalReStart()
	{
		if (!mIsStop)
		{
			return false;
		}
		mIsStop = false;
		return true;
	}

	private void OnReturnButton()
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOff();
		// Plays the menu-off sound and asks the caller to return to the main screen.
		mNextUISequence = eNextUISequence.UISEQUENCE_MAIN;
	}
}
