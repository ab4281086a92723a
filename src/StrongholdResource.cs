/*
 * Keeps nine Message lines for the stronghold panel and rebuilds their text on every Update from
 * ComStronghold and ComUser values. Four flags decide visibility: resource, point, unread and the
 * shop-only GP flag. ApplyDrawFlag reapplies them after each text change. The unread touch results
 * are recomputed in each Update and hold for that frame only. CloseUI clears them and blocks
 * touching until InitButton runs. Touching a resource line during the resource-touch tutorial step
 * marks that step clear.
 */
using UnityEngine;
using nsCommon;
using nsStronghold;

/// <summary>
/// 要塞の物資表示。食料・鉄鋼・ラグナイト（今の量/上限）とデュカート、GP・TP、未読のメール・応援・スレッド数を出す。
/// 未読の行はタッチでき、押されたフレームだけ IsTouch～Button が true になる。
/// </summary>
public class StrongholdResource
{
	/// <summary>
	/// The loops use the ranges WOOD..DUCAT and MAIL..THREAD, so new members must keep those ranges
	/// contiguous.
	/// </summary>
	private enum eMessage
	{
		MSG_WOOD = 0,
		MSG_STEEL,
		MSG_RAGNITE,
		MSG_DUCAT,
		MSG_GP,
		MSG_TP,
		MSG_MAIL,
		MSG_CHEER,
		MSG_THREAD,

		MSG_NUM,
	}

	// 未読の行の位置
	private const int UNREAD_X = 80;
	private const int UNREAD_Y = 460;
	/// <summary>
	/// The unread lines sit at x = 80, 210 and 340.
	/// </summary>
	private const int UNREAD_ADD_X = 130;

	private Message[] mMessageList;
	private bool mIsResourceDraw;
	private bool mIsPointDraw;
	private bool mIsShopBuyGpDraw;
	private bool mIsUnreadDraw;
	/// <summary>
	/// False from construction, because the constructor calls CloseUI, until InitButton runs.
	/// </summary>
	private bool mIsButtonEnable;

	private bool mIsTouchMailButton;
	private bool mIsTouchCheerButton;
	private bool mIsTouchThreadButton;

	public StrongholdResource()
	{
		mMessageList = new Message[(int)eMessage.MSG_NUM];
		for (int i = 0; i < mMessageList.Length; i++)
		{
			mMessageList[i] = new Message();
		}
		// Starts with every line hidden, touching disabled and all touch flags false.
		CloseUI();
	}

	public bool IsTouchMailButton{
		get{return mIsTouchMailButton;}
	}
	public bool IsTouchCheerButton{
		get{return mIsTouchCheerButton;}
	}
	public bool IsTouchThreadButton{
		get{return mIsTouchThreadButton;}
	}

	public void Destroy()
	{
		for (int i = 0; i < mMessageList.Length; i++)
		{
			mMessageList[i].Release();
		}
	}

	public void Update()
	{
		ParamResource current = ComStronghold.GetCurrentResource();
		ParamResource capacity = ComStronghold.ResourceCapacity;
		// Each resource line reads current over capacity, for example "120/500".
		SetLine(eMessage.MSG_WOOD,    current.mWood + "/" + capacity.mWood,       RectData.RECT_WOOD_LABEL);
		SetLine(eMessage.MSG_STEEL,   current.mSteel + "/" + capacity.mSteel,     RectData.RECT_STEEL_LABEL);
		SetLine(eMessage.MSG_RAGNITE, current.mRagnite + "/" + capacity.mRagnite, RectData.RECT_RAGNITE_LABEL);
		SetLine(eMessage.MSG_DUCAT,   ComUser.ComUserGetDCT().ToString(),         RectData.RECT_DUCAT_LABEL);
		SetLine(eMessage.MSG_GP, "GP " + ComUser.ComUserGetGP(), RectData.RectArrayPos(RectData.RECT_DUCAT_LABEL, 0, 1));
		SetLine(eMessage.MSG_TP, "TP " + ComUser.ComUserGetTP(), RectData.RectArrayPos(RectData.RECT_DUCAT_LABEL, 0, 2));

		mMessageList[(int)eMessage.MSG_MAIL].SetMessage("Mail " + ComStronghold.UnreadMailNum, UNREAD_X, UNREAD_Y);
		mMessageList[(int)eMessage.MSG_CHEER].SetMessage("Cheer " + ComStronghold.UnreadCheerNum, UNREAD_X + UNREAD_ADD_X, UNREAD_Y);
		mMessageList[(int)eMessage.MSG_THREAD].SetMessage("Thread " + ComStronghold.UnreadThreadNum, UNREAD_X + UNREAD_ADD_X * 2, UNREAD_Y);
		// 文字列を入れ直すと表示に戻るので、表示フラグをかけ直す
		ApplyDrawFlag();

		// 未読の行はボタンが使える間だけ押せる
		bool touch = mIsUnreadDraw && mIsButtonEnable && ComStronghold.Button.GetButtonEnableAll() && Common.ChkTouch(true);
		// The touch flags need four things: the unread lines shown, InitButton called, all buttons
		// enabled and a touch this frame. If any is missing, all three flags are false for this
		// frame. A hit check result of 0 or more counts as a hit.
		mIsTouchMailButton   = touch && mMessageList[(int)eMessage.MSG_MAIL].UpdateHitCheck() >= 0;
		mIsTouchCheerButton  = touch && mMessageList[(int)eMessage.MSG_CHEER].UpdateHitCheck() >= 0;
		mIsTouchThreadButton = touch && mMessageList[(int)eMessage.MSG_THREAD].UpdateHitCheck() >= 0;
		// Only one sound plays, even if more than one line reports a hit.
		if (mIsTouchMailButton || mIsTouchCheerButton || mIsTouchThreadButton)
		{
			ComStronghold.Sound.PlaySeButton();
		}

		// 物資の行を押すと、チュートリアルの物資タッチ（矢印が指す所）が済む
		bool touchResource = mIsResourceDraw && mIsButtonEnable && ComStronghold.Button.GetButtonEnableAll() && Common.ChkTouch(true);
		// The wood, steel, ragnite and ducat lines are checked only when a resource touch is
		// possible. Any hit clears the tutorial, but only at step SH1_RESOURCE_TOUCH.
		for (int i = (int)eMessage.MSG_WOOD; touchResource && i <= (int)eMessage.MSG_DUCAT; i++)
		{
			if (mMessageList[i].UpdateHitCheck() >= 0 && ComStronghold.Tutorial.Step == StrongholdTutorial.eTutorialStep.SH1_RESOURCE_TOUCH)
			{
				ComStronghold.Tutorial.IsClear = true;
			}
		}
	}

	private void SetLine(eMessage line, string text, Rect rect)
	{
		// The rectangle position is truncated to int, and the anchor is set again on each call.
		mMessageList[(int)line].SetMessage(text, (int)rect.x, (int)rect.y);
		mMessageList[(int)line].SetMsgAnchor(TextAnchor.UpperLeft);
	}

	/// <summary>
	/// メイン画面のボタンを作り直した時に呼ばれる。未読の行を押せるようにする
	/// </summary>
	public void InitButton()
	{
		mIsButtonEnable = true;
	}

	public void OpenUI()
	{
		SetResourceDrawFlag(true);
		SetPointDrawFlag(true);
		SetUnreadDrawFlag(true);
		// Running Update here fills the text at once instead of one frame later.
		Update();
	}

	public void CloseUI()
	{
		SetResourceDrawFlag(false);
		SetPointDrawFlag(false);
		SetUnreadDrawFlag(false);
		// Clearing the touch flags keeps a press from the last frame from reading true after
		// closing.
		mIsButtonEnable = false;
		mIsTouchMailButton = false;
		mIsTouchCheerButton = false;
		mIsTouchThreadButton = false;
	}

	public void SetResourceDrawFlag(bool isDraw)
	{
		mIsResourceDraw = isDraw;
		ApplyDrawFlag();
	}

	/// <summary>
	/// 商店の購入画面で出した GP もまとめて消える
	/// </summary>
	public void SetPointDrawFlag(bool isDraw)
	{
		mIsPointDraw = isDraw;
		// Resets the shop GP flag as well, so switching points on or off also ends the shop-only
		// GP display.
		mIsShopBuyGpDraw = false;
		ApplyDrawFlag();
	}

	/// <summary>
	/// 商店の購入画面では GP だけを出す
	/// </summary>
	public void SetShopBuyGpDrawFlag(bool isDraw)
	{
		mIsShopBuyGpDraw = isDraw;
		ApplyDrawFlag();
	}

	public void SetUnreadDrawFlag(bool isDraw)
	{
		mIsUnreadDraw = isDraw;
		ApplyDrawFlag();
	}

	private void ApplyDrawFlag()
	{
		for (int i = (int)eMessage.MSG_WOOD; i <= (int)eMessage.MSG_DUCAT; i++)
		{
			mMessageList[i].SetDrawFlag(mIsResourceDraw);
		}
		// GP shows with either flag; TP shows only with the point flag.
		mMessageList[(int)eMessage.MSG_GP].SetDrawFlag(mIsPointDraw || mIsShopBuyGpDraw);
		mMessageList[(int)eMessage.MSG_TP].SetDrawFlag(mIsPointDraw);
		for (int i = (int)eMessage.MSG_MAIL; i <= (int)eMessage.MSG_THREAD; i++)
		{
			mMessageList[i].SetDrawFlag(mIsUnreadDraw);
		}
	}
}
