/*
 * Shows a modal item picker for three kinds of items: build-time shorteners, ammo recovery and
 * fuel recovery. LoadResource must run before Initialize, which fills the texture list and chooses
 * the mode. Unity's Start then builds the text lines from current item counts, and OnGUI draws the
 * rows and buttons every frame. The first Use, Buy or Cancel press stores the choice in the static
 * SelectResult and SelectItemId, starts the closing fade and disables every button. Update drives
 * the fade-in and fade-out by changing alpha, which OnGUI applies to GUI.color.
 */
using UnityEngine;

public class MenuDialogItemSelect : MenuDialog_Base
{
	// ダイアログの位置
	private const int DIALOG_D_X = 88;
	private const int DIALOG_D_Y = 40;

	// アイコン全体の位置
	private const int USE_BUTTON_X = 470;
	private const int BUY_BUTTON_X = 590;
	private const int BUTTON_Y = 67;
	/// <summary>
	/// Row step for the build-time layout. Row i puts its text at ITEM_MESSAGE_Y + i*79 and its
	/// buttons at BUTTON_Y + i*79, so row 2 has text at 86+158=244 and buttons at 67+158=225.
	/// </summary>
	private const int Y_ADD = 79;

	private const int CANCEL_BUTTON_X = 346;
	private const int CANCEL_BUTTON_Y = 376;

	private const int SEPARATOR_A_X = 98;
	private const int SEPARATOR_A_Y = 135;

	private const int SEPARATOR_D_X = 90;
	private const int SEPARATOR_D_Y = 372;

	// メッセージの位置
	private const int ITEM_MESSAGE_Y = 86;
	private const int ITEM_NAME_X = 145;
	private const int ITEM_MESSAGE_X = 370;

	private const int ITEM_AMOUNT_X = 410;
	private const int ITEM_MESSAGE_2_X = 410;

	// 回復ダイアログ用
	private const int E_DIALOG_X = 88;
	private const int E_DIALOG_Y = 85;

	private const int E_SEPARATOR_X = 88;
	private const int E_SEPARATOR_Y_1 = 138;
	private const int E_SEPARATOR_Y_2 = 233;
	private const int E_SEPARATOR_Y_3 = 328;

	private const int E_WARNING_X = 401;
	private const int E_WARNING_Y = 110;

	private const int E_ITEM_NAME_X = 125;
	private const int E_ITEM_MESSAGE_X = 366;

	private const int E_ITEM_AMOUNT_X = 409;
	private const int E_ITEM_MESSAGE_2_X = 409;

	private const int E_ITEM_Y = 162;
	private const int E_ITEM_Y_2 = 192;
	private const int E_MESSAGE_ADD_Y = 95;
	private const int E_BUTTON_Y = 156;

	private const int E_CANCEL_BUTTON_Y = 332;

	/// <summary>
	/// Use counts above this value are printed as "--". A count of exactly 99 is still printed as a
	/// number.
	/// </summary>
	private const int ITEM_USE_COUNT_INFINITY = 99;

	// 画像
	private Texture2D[] mTextureList;

	// メッセージ
	private GuiMessage[] mMessage;

	/// <summary>
	/// Set only in Initialize. Start and OnGUI both switch on it, so Initialize must run before
	/// Unity calls Start.
	/// </summary>
	private eMode mMode;

	// アイテムリスト
	private nsStronghold.ItemData.eItemId[] mItemList;

	public enum eMode
	{
		BUILD_TIME = 0,
		AMMO_RECOVERY,
		FUEL_RECOVERY,
		AMMO_RECOVERY_WARNING,
		FUEL_RECOVERY_WARNING,
	}

	public enum eSelectResult
	{
		INVALID = 0,
		USE,		// アイテム使用
		BUY,		// 購入
		CANCEL,		// キャンセル
	}

	public enum ePriceType
	{
		GP = 0,
		DCT
	}

	/// <summary>
	/// Static, so the caller can still read the outcome after this component is destroyed.
	/// Initialize resets it to INVALID. All buttons are enabled only while it is INVALID, so only
	/// the first press in a dialog's life is recorded.
	/// </summary>
	private static eSelectResult mSelectResult;
	public static eSelectResult SelectResult
	{
		get { return mSelectResult; }
	}

	/// <summary>
	/// Set to the pressed row's item on USE or BUY. On CANCEL it keeps the INVALID value set by
	/// Initialize.
	/// </summary>
	private static nsStronghold.ItemData.eItemId mSelectItemId;
	public static nsStronghold.ItemData.eItemId SelectItemId
	{
		get { return mSelectItemId; }
	}

	// 初期化
	public void Initialize(eMode mode)
	{
		mMode = mode;
		// Starting in OPEN makes Update fade alpha in from its current value before UpdateMain
		// runs.
		result = eResult.NO_CHANGE;
		fadeState = eFadeState.OPEN;
		mSelectResult = eSelectResult.INVALID;
		mSelectItemId = nsStronghold.ItemData.eItemId.INVALID;

		// Textures are read from the ITEM_SELECT_DIALOG container. mTextureList is later indexed
		// by the same eType values, so list position i must match eType value i.
		nsResource.UnityResourceBase resources = nsCommon.Common.GetResources().Container(UnityResources.eType.ITEM_SELECT_DIALOG);

		// 使用する画像を取得
		System.Collections.Generic.List<Texture2D> texList = new System.Collections.Generic.List<Texture2D>();
		// Assumes ItemSelectDialogResource.eType indices line up with the container's data order and that
		// LoadResource has already run; otherwise the cast yields null entries.
		for (short i = 0; i < (short)nsResource.ItemSelectDialogResource.eType.TYPE_NUM; i++)
		{
			texList.Add( resources.Data(i).Obj as Texture2D );
		}
		// OnGUI and both draw methods index this array directly, so OnGUI needs Initialize to have
		// run first.
		mTextureList = texList.ToArray();
	}

	// リソースロード
	public static void LoadResource()
	{
		for (short i = 0; i < (short)nsResource.ItemSelectDialogResource.eType.TYPE_NUM; i++)
		{
			// Walks the same eType index range that Initialize reads, so each entry Initialize
			// fetches has had Load called on it beforehand.
			nsCommon.Common.GetResources().Container(UnityResources.eType.ITEM_SELECT_DIALOG).Data(i).Load(string.Empty, -1);
		}
	}

	// プレハブインスタンス
	public static GameObject InstanceItemSelect()
	{
		// Only the first call instantiates the FILTER prefab from the DIALOG container. Later
		// calls return the same obj until Unity's null check reports it destroyed.
		if (obj == null)
		{
			obj = Instantiate(nsCommon.Common.GetResources().Container(UnityResources.eType.DIALOG).Data((short)UnityResources.eDIALOG.FILTER).Obj) as GameObject;
		}

		return (GameObject)obj;
	}

	// 指定時間後にダイアログを閉じる関数を呼ぶ
	public void SetAutoCloseTime(float closeTime)
	{
		// Invoke looks up CloseDialog by name on this component when the delay expires, so
		// renaming that method silently stops the auto-close.
		Invoke("CloseDialog", closeTime);
	}

	// 初期設定
	public virtual void Start()
	{
		// Runs before any GetItemCount or GetItemEnableBuy call in this dialog, both here and in
		// the draw methods.
		nsStronghold.ComStronghold.BuildShopData();

		switch (mMode)
		{
			case eMode.BUILD_TIME:
	    		// Four messages per row: name, label, count, label. Row i uses indices i*4 to
	    		// i*4+3, so row 2 uses 8 to 11.
	    		mMessage = new GuiMessage[5 * 4];
		        // クラス初期化
      			for (int i = 0; i < mMessage.Length; i++) {
            		mMessage[i] = new GuiMessage();
      			}

				mItemList = new nsStronghold.ItemData.eItemId[] {
					nsStronghold.ItemData.eItemId.BUILD_30_MIN,
					nsStronghold.ItemData.eItemId.BUILD_3_HOUR,
					nsStronghold.ItemData.eItemId.BUILD_6_HOUR,
					nsStronghold.ItemData.eItemId.BUILD_12_HOUR };

				for (int i = 0; i < mItemList.Length; i++) {
					int count = nsStronghold.ComStronghold.GetItemCount(mItemList[i]);
					// The item-name message IDs are consecutive, so adding i selects the name for
					// mItemList[i]. The item order here must match that message order.
					mMessage[i * 4 + 0].SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_COMPLETE_TIME_00 + i), ITEM_NAME_X, ITEM_MESSAGE_Y + i * Y_ADD);
					mMessage[i * 4 + 1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_1, ITEM_MESSAGE_X, ITEM_MESSAGE_Y + i * Y_ADD);
					mMessage[i * 4 + 2].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, ITEM_AMOUNT_X, ITEM_MESSAGE_Y + i * Y_ADD, count);
					mMessage[i * 4 + 3].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_2, ITEM_MESSAGE_2_X, ITEM_MESSAGE_Y + i * Y_ADD);
					// A zero stock count is tinted red. The Use button for that row is also
					// disabled in DrawBuildTime because itemNum is not above 0.
					if (count == 0)
					{
						mMessage[i * 4 + 2].SetMsgColor(0xE5, 0x00, 0x00);
					}
				}
				break;

			case eMode.AMMO_RECOVERY:
			case eMode.AMMO_RECOVERY_WARNING:
	    		// Each item takes seven messages (name, label, count, label, label, use count,
	    		// label), so two items need 14. The warning mode adds one warning line at index 0,
	    		// making 15.
	    		mMessage = new GuiMessage[mMode == eMode.AMMO_RECOVERY ? 14 : 15];
      			for (int i = 0; i < mMessage.Length; i++) {
            		mMessage[i] = new GuiMessage();
      			}

				mItemList = new nsStronghold.ItemData.eItemId[] {
					nsStronghold.ItemData.eItemId.AMMO_RECOVERY_S,
					nsStronghold.ItemData.eItemId.AMMO_RECOVERY };

				int[] ammoPriceSList = new int[] {
					nsStronghold.ComStronghold.SupplyAmmoUseNum,
					nsStronghold.ComStronghold.SupplyAmmoMaxUseNum };

				// Running write index across both items. It starts at 1 when the warning line was
				// added, so the item messages shift down one slot.
				int w = 0;
				if (mMode == eMode.AMMO_RECOVERY_WARNING)
				{
					mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_WARNING_1, E_WARNING_X, E_WARNING_Y);
				}

				for (int i = 0; i < mItemList.Length; i++) {
					int count = nsStronghold.ComStronghold.GetItemCount(mItemList[i]);
					mMessage[w++].SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_RECOVERY_NUM_00 + i), E_ITEM_NAME_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i);
					mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_1, E_ITEM_MESSAGE_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i);
					mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, E_ITEM_AMOUNT_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i, count);
					if (count == 0)
					{
						// w - 1 is the count message just written by the previous line.
						mMessage[w - 1].SetMsgColor(0xE5, 0x00, 0x00);
					}
					mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_2, E_ITEM_MESSAGE_2_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i);
					mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_3, E_ITEM_MESSAGE_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i);

					// Use counts above ITEM_USE_COUNT_INFINITY show "--" and are never tinted. For
					// example, 150 shows "--" while 0 shows 0 in red.
					if (ammoPriceSList[i] > ITEM_USE_COUNT_INFINITY)
					{
						mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, E_ITEM_AMOUNT_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i, "--");
					}
					else {
						mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, E_ITEM_AMOUNT_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i, ammoPriceSList[i]);
						if (ammoPriceSList[i] == 0)
						{
							mMessage[w - 1].SetMsgColor(0xE5, 0x00, 0x00);
						}
					}
					mMessage[w++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_4, E_ITEM_AMOUNT_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i);
				}
				break;

			case eMode.FUEL_RECOVERY:
			case eMode.FUEL_RECOVERY_WARNING:
	    		// Same 14/15 sizing as the ammo branch: seven messages per item plus an optional
	    		// warning line.
	    		mMessage = new GuiMessage[mMode == eMode.FUEL_RECOVERY ? 14 : 15];
      			for (int i = 0; i < mMessage.Length; i++) {
            		mMessage[i] = new GuiMessage();
      			}

				mItemList = new nsStronghold.ItemData.eItemId[] {
					nsStronghold.ItemData.eItemId.FUEL_RECOVERY_S,
					nsStronghold.ItemData.eItemId.FUEL_RECOVERY };

				int[] fuelPriceSList = new int[] {
					nsStronghold.ComStronghold.SupplyFuelUseNum,
					nsStronghold.ComStronghold.SupplyFuelMaxUseNum };

				int k = 0;
				if (mMode == eMode.FUEL_RECOVERY_WARNING)
				{
					mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_WARNING_2, E_WARNING_X, E_WARNING_Y);
				}

				for (int i = 0; i < mItemList.Length; i++) {
					int count = nsStronghold.ComStronghold.GetItemCount(mItemList[i]);
					// The + 2 offset skips the two ammo names at RECOVERY_NUM_00 and
					// RECOVERY_NUM_00 + 1, so the fuel items use the next two IDs.
					mMessage[k++].SetMessage((nsMsgEnum.MsgEnumData.eMsgNum)(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_RECOVERY_NUM_00 + 2 + i), E_ITEM_NAME_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i);
					mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_1, E_ITEM_MESSAGE_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i);
					mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, E_ITEM_AMOUNT_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i, count);
					if (count == 0)
					{
						mMessage[k - 1].SetMsgColor(0xE5, 0x00, 0x00);
					}
					mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_2, E_ITEM_MESSAGE_2_X, E_ITEM_Y + E_MESSAGE_ADD_Y * i);
					mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_3, E_ITEM_MESSAGE_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i);

					if (fuelPriceSList[i] > ITEM_USE_COUNT_INFINITY)
					{
						mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, E_ITEM_AMOUNT_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i, "--");
					}
					else {
						mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_AMOUNT, E_ITEM_AMOUNT_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i, fuelPriceSList[i]);
						if (fuelPriceSList[i] == 0)
						{
							mMessage[k - 1].SetMsgColor(0xE5, 0x00, 0x00);
						}
					}
					mMessage[k++].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_USE_DIALOG_MESSAGE_4, E_ITEM_AMOUNT_X, E_ITEM_Y_2 + E_MESSAGE_ADD_Y * i);
				}
				break;
		}
	}

	// 更新
	public virtual void Update()
	{
		switch (fadeState)
		{
			case eFadeState.IDLE:
				UpdateMain();
				break;
			case eFadeState.OPEN:
				// The fade advances in time, not frames: with a fadeTime of 0.5 s, alpha rises
				// about 2.0 per second and reaches 1 after roughly half a second at any frame
				// rate.
				alpha += Time.deltaTime / fadeTime;
				if (alpha > 1.0f)
				{
					alpha = 1.0f;
					fadeState = eFadeState.IDLE;
				}
				break;
			case eFadeState.CLOSE:
				alpha -= Time.deltaTime / fadeTime;
				if (alpha < 0.0f)
				{
					alpha = 0.0f;
					// After fading out, the state also becomes IDLE, so UpdateMain runs again with
					// alpha at 0.
					fadeState = eFadeState.IDLE;
				}
				break;
		}
	}

	/// <summary>
	/// Empty. Update calls it only in the IDLE state.
	/// </summary>
	public void UpdateMain()
	{
	}

	// 描画
	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.depth = 5;

		// The black backdrop is drawn in raw screen coordinates before SetupResolutionForGUI. The
		// dialog's constant positions below are drawn after that call.
		Texture2D buttonTex = mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BG_BLACK)];
		GUI.DrawTexture(new Rect(0, 0, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), buttonTex);
		// Everything drawn after this line uses the fade alpha. The backdrop above is drawn before
		// the alpha is applied.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);

		nsCommon.Common.SetupResolutionForGUI();

		switch (mMode)
		{
			case eMode.BUILD_TIME:
				DrawBuildTime();
				break;

			case eMode.AMMO_RECOVERY:
			case eMode.AMMO_RECOVERY_WARNING:
			case eMode.FUEL_RECOVERY:
			case eMode.FUEL_RECOVERY_WARNING:
				DrawRecovery();
				break;
		}

		// リセット
		GUI.skin = null;
	}

	// 破棄されたとき
	public virtual void OnDestroy()
	{
		// 変数初期化
		result = eResult.CLOSE;
	}

	// ---------------
	// 回復メニュー表示
	// ---------------
	private void DrawRecovery()
	{
		GuiUtil.DrawTexture(E_DIALOG_X, E_DIALOG_Y, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BG_E)]);

		for (int i = 0; i < mItemList.Length; i++)
		{
			int itemNum = nsStronghold.ComStronghold.GetItemCount(mItemList[i]);
			// Both flags also require no earlier choice, so a press greys out every button on
			// later frames while CloseDialogFade runs. The non-short-circuit & evaluates every
			// operand each frame.
			bool enableUse = (itemNum > 0) & (mSelectResult == eSelectResult.INVALID);
			bool enableBuy = nsStronghold.ComStronghold.GetItemEnableBuy(mItemList[i]) & (itemNum < nsStronghold.ComStronghold.GetSystemItemMaxNum()) & (mSelectResult == eSelectResult.INVALID);

			if (GuiUtil.EnableButton(USE_BUTTON_X, E_BUTTON_Y + E_MESSAGE_ADD_Y * i,
				mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_USE)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_USE_HOV)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_USE_OFF)], enableUse))
			{
				mSelectResult = eSelectResult.USE;
				mSelectItemId = mItemList[i];

				// Every choice, including Use and Buy, sets result to PRESS_CANCEL. The caller
				// tells the choices apart through SelectResult.
				StartCoroutine("CloseDialogFade");
				result = eResult.PRESS_CANCEL;
			}

			// Only the last row's buy button uses the DCT textures; every earlier row uses the GP
			// textures. With the two items here, the small recovery item gets GP and the full one
			// gets DCT.
			if (i < mItemList.Length - 1)
			{
				if (GuiUtil.EnableButton(BUY_BUTTON_X, E_BUTTON_Y + E_MESSAGE_ADD_Y * i,
					mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_GP)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_GP_HOV)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_GP_OFF)], enableBuy))
				{
					mSelectResult = eSelectResult.BUY;
					mSelectItemId = mItemList[i];

					StartCoroutine("CloseDialogFade");
					result = eResult.PRESS_CANCEL;
				}
			}
			else {
				if (GuiUtil.EnableButton(BUY_BUTTON_X, E_BUTTON_Y + E_MESSAGE_ADD_Y * i,
					mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_DCT)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_DCT_HOV)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_DCT_OFF)], enableBuy))
				{
					mSelectResult = eSelectResult.BUY;
					mSelectItemId = mItemList[i];

					StartCoroutine("CloseDialogFade");
					result = eResult.PRESS_CANCEL;
				}
			}
		}

		// Three fixed separators, 95 apart, matching E_MESSAGE_ADD_Y.
		GuiUtil.DrawTexture(E_SEPARATOR_X, E_SEPARATOR_Y_1, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.SEPARATOR_D)]);
		GuiUtil.DrawTexture(E_SEPARATOR_X, E_SEPARATOR_Y_2, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.SEPARATOR_D)]);
		GuiUtil.DrawTexture(E_SEPARATOR_X, E_SEPARATOR_Y_3, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.SEPARATOR_D)]);

		// Cancel follows the same rule as the other buttons and is enabled only until the first
		// choice.
		bool enableCancel = mSelectResult == eSelectResult.INVALID;
		if (GuiUtil.EnableButton(CANCEL_BUTTON_X, E_CANCEL_BUTTON_Y,
			mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_CANCEL)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_CANCEL_HOV)], enableCancel))
		{
			mSelectResult = eSelectResult.CANCEL;
			StartCoroutine("CloseDialogFade");
			result = eResult.PRESS_CANCEL;
		}

		// メッセージ
		for (int i = 0; i < mMessage.Length; i++) {
			// Text is drawn after the textures and buttons, so it renders over them.
			mMessage[i].DrawGuiMsg();
		}
	}

	// ------------
	// 時短表示
	// ------------
	private void DrawBuildTime()
	{
		// ダイアログ
		GuiUtil.DrawTexture(DIALOG_D_X, DIALOG_D_Y, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BG_D)]);

		for (int i = 0; i < mItemList.Length; i++)
		{
			int itemNum = nsStronghold.ComStronghold.GetItemCount(mItemList[i]);
			bool enableUse = (itemNum > 0) & (mSelectResult == eSelectResult.INVALID);
			// Buy requires the item to be purchasable and stock below the system maximum. For
			// example, if the maximum were 10, a count of 10 disables Buy while Use stays enabled.
			bool enableBuy = nsStronghold.ComStronghold.GetItemEnableBuy(mItemList[i]) & (itemNum < nsStronghold.ComStronghold.GetSystemItemMaxNum()) & (mSelectResult == eSelectResult.INVALID);

			// アイテム使用ボタン
			if (GuiUtil.EnableButton(USE_BUTTON_X, BUTTON_Y + Y_ADD * i,
				mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_USE)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_USE_HOV)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_USE_OFF)], enableUse))
			{
				mSelectResult = eSelectResult.USE;
				mSelectItemId = mItemList[i];

				StartCoroutine("CloseDialogFade");
				result = eResult.PRESS_CANCEL;
			}

			// 購入ボタン
			if (GuiUtil.EnableButton(BUY_BUTTON_X, BUTTON_Y + Y_ADD * i,
				mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_DCT)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_DCT_HOV)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_BUY_DCT_OFF)], enableBuy))
			{
				mSelectResult = eSelectResult.BUY;
				mSelectItemId = mItemList[i];

				StartCoroutine("CloseDialogFade");
				result = eResult.PRESS_CANCEL;
			}

			// 区切り線
			if (i < mItemList.Length - 1)
			{
				GuiUtil.DrawTexture(SEPARATOR_A_X, SEPARATOR_A_Y + Y_ADD * i, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.SEPARATOR_A)]);
			}
		}

		// ダイアログ区切り線
		GuiUtil.DrawTexture(SEPARATOR_D_X, SEPARATOR_D_Y, mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.SEPARATOR_D)]);

		// キャンセルボタン
		bool enableCancel = mSelectResult == eSelectResult.INVALID;
		if (GuiUtil.EnableButton(CANCEL_BUTTON_X, CANCEL_BUTTON_Y,
			mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_CANCEL)], mTextureList[(int)(nsResource.ItemSelectDialogResource.eType.BUTTON_CANCEL_HOV)], enableCancel))
		{
			mSelectResult = eSelectResult.CANCEL;
			StartCoroutine("CloseDialogFade");
			result = eResult.PRESS_CANCEL;
		}

		// メッセージ
		for (int i = 0; i < mMessage.Length; i++)
		{
			// Draws every element of mMessage, so the array length set in Start decides how many
			// messages are drawn.
			mMessage[i].DrawGuiMsg();
		}
	}
}
