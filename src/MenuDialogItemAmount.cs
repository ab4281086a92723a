/*
 * Runs a Unity immediate-mode GUI dialog where the player chooses how many card packs, shop items
 * or box-gacha packs to buy, or how many items to sell. LoadResource loads the container entries
 * that Initialize reads as textures. Initialize must run before Start, because Start reads the
 * mode and item id to work out two bounds from prices, balances, free card room and per-product
 * caps: the largest amount (mItemAmountMax) and the amount that fits in free card slots
 * (mItemAmountLimit). Update fades the dialog in and then lets UpdateMain rebuild the texts
 * whenever the amount changes. OnGUI draws the buttons, changes the amount and writes the pressed
 * button into the shared result; the chosen count is read through the static ItemAmount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using nsCommon;
using nsResource;
using nsStronghold;
using nsMsgEnum;

public class MenuDialogItemAmount : MenuDialog_Base {

	/**
	 * モード
	 */
	public enum eMode {
		CARD_PACK_BUY,	//! パック購入
		ITEM_BUY,		//! アイテム購入
		ITEM_SELL,		//! アイテム売却
		BOX_GACHA,		//! ボックスガチャ
	}

	// 購入・売却アイテム数上限
	private const int NORMAL_PACK_COUNT_MAX = 50;	//！ 通常パック数上限
	/// <summary>
	/// Caps friend packs, and other packs holding more than one card; single-card packs and normal
	/// packs use NORMAL_PACK_COUNT_MAX instead.
	/// </summary>
	private const int OTHER_PACK_COUNT_MAX = 10;	//！ 匠パック他数上限
	private const int GOLD_PACK_COUNT_MAX = 9;		//！ 匠パック数上限
	/// <summary>
	/// Codes matched against a card pack's termsType; BP is assigned directly in box-gacha mode.
	/// </summary>
	private const short CARD_PRICE_TYPE_TP = 0;		//! カード購入価格タイプ　TP
	private const short CARD_PRICE_TYPE_GP = 1;		//! カード購入価格タイプ　GP
	private const short CARD_PRICE_TYPE_ST = 2;		//! カード購入価格タイプ　交換チケット
	private const short CARD_PRICE_TYPE_BP = 3;		//! カード購入価格タイプ　BP
	/// <summary>
	/// Codes matched against a product's buyCurrency in item-buy mode only.
	/// </summary>
	private const short ITEM_PRICE_TYPE_GP = 1;		//! アイテム購入価格タイプ　GP
	private const short ITEM_PRICE_TYPE_DCT = 2;	//! アイテム購入価格タイプ　{dr}

	/// <summary>
	/// Indices used: 0 full-screen background, 1 dialog frame, 2–4 minus, 5–7 plus, 8–10 max in
	/// holdable mode, 11–13 max in remaining mode, 14–15 buy, 16–17 sell, 18–19 cancel, 20 count
	/// box.
	/// </summary>
	private Texture2D[] mTextureList;	//!< テクスチャリスト
	/// <summary>
	/// Slots: 0 price text, 1 chosen count, 2 item name, 3 count title.
	/// </summary>
	private GuiMessage[] mMessage;		//!< GuiMessage

	// ダイアログ情報
	private eMode mMode;					//!< ダイアログ種別
	/// <summary>
	/// Coordinates below DIALOG_HEIGHT are relative to the group opened in BeginGroup, not to the
	/// screen.
	/// </summary>
	public int DIALOG_X = 185;				//!< ダイアログＸ位置
	public int DIALOG_Y = 84;				//!< ダイアログＹ位置
	public int DIALOG_WIDTH = 432;			//!< ダイアログ幅
	public int DIALOG_HEIGHT = 314;			//!< ダイアログ高さ
	public int MINUS_BUTTON_X = 47;			//!< マイナスボタン位置X
	public int MINUS_BUTTON_Y = 109;			//!< マイナスボタン位置Y
	public int PLUS_BUTTON_X = 215;			//!< プラスボタン位置X
	public int PLUS_BUTTON_Y = 109;			//!< プラスボタン位置Y
	public int MAX_BUTTON_X = 287;			//!< 最大ボタン位置X
	public int MAX_BUTTON_Y = 109;			//!< 最大ボタン位置Y
	public int BUY_BUTTON_X = 61;			//!< 購入ボタン位置X
	public int BUY_BUTTON_Y = 239;			//!< 購入ボタン位置Y
	public int CANCEL_BUTTON_X = 247;		//!< 取消ボタン位置X
	public int CANCEL_BUTTON_Y = 239;		//!< 取消ボタン位置Y
	public int INPUT_BOX_X = 101;			//!< 入力ボックス位置X
	public int INPUT_BOX_Y = 113;			//!< 入力ボックス位置Y
	public int TITLE_X = 220;				//!< タイトル位置Ｘ
	public int TITLE_Y = 11;				//!< タイトル位置Ｙ
	public int COUNT_TITLE_X = 215;			//!< カウントタイトル位置Ｘ
	public int COUNT_TITLE_Y = 68;			//!< カウントタイトル位置Ｙ
	public int COUNT_X = 155;				//!< カウント位置Ｘ
	public int COUNT_Y = 124;				//!< カウント位置Ｙ
	public int PRICE_X = 471;				//!< 価格位置Ｘ
	public int PRICE_Y = 181;				//!< 価格位置Ｙ

	// 旧ダイアログ
	private int mItemId;					//!< アイテムＩＤ
	/// <summary>
	/// Starts at 0 while the amount starts at 1, so the first UpdateMain call always builds the
	/// texts.
	/// </summary>
	private int mItemAmountOld;				//!< アイテム数(旧)
	private string mItemName;				//!< アイテム名
	/// <summary>
	/// Static, so the last chosen amount is shared by all instances and stays readable through
	/// ItemAmount after the dialog object is gone.
	/// </summary>
	private static int mItemAmount;			//!< アイテム数
	/// <summary>
	/// Cards per purchased unit; free card room is divided by it to get how many units fit.
	/// </summary>
	private int mItemInAmount;				//!< 内蔵数
	private int mPriceType;					//!< 価格タイプ
	private int mPrice;						//!< 価格
	private int mPriceTotal;				//!< 合計価格
	private int mItemAmountMax;				//!< アイテム数最大数
	private int mItemAmountLimit;			//!< アイテム数保持可能数
	private string mPriceName;				//!< 支払い名
	/// <summary>
	/// Chooses what the max button does: 0 jumps to mItemAmountMax, 1 raises the amount to
	/// mItemAmountLimit.
	/// </summary>
	private int mMaxButtonMode;				//!< 最大ボタンモード	0:保持可能数　1:最大購入数

	// プロパティ宣言↓
	public static int ItemAmount { get { return mItemAmount; } }

	/**
	 * ダイアログ初期化
	 */
	public void Initialize(eMode mode, int itemId) {
		mMode = mode;
		mItemId = itemId;

		// Resets the shared result so a caller sees NO_CHANGE until a button in this dialog is
		// pressed.
		MenuDialog_Base.result = eResult.NO_CHANGE;
		fadeState = eFadeState.OPEN;

		UnityResourceBase container = nsCommon.Common.GetResources ().Container(UnityResources.eType.ITEM_AMOUNT_DIALOG);

		// リソース登録
		List<Texture2D> tmpList = new List<Texture2D> ();
		// Copies every entry up to DEF_MAX so the fixed indices used in Draw and BeginGroup
		// resolve.
		for (int i = 0; i < (int)UnityResources.eItemAmount.DEF_MAX; i++) {
			tmpList.Add (container.Data ((short)i).Obj as Texture2D);
		}
		mTextureList = tmpList.ToArray ();
	}

	// リソースロード
	public static void LoadResource() {
		for(short i = 0; i < (short)UnityResources.eItemAmount.DEF_MAX; i++) {
			UnityResourceBase container = nsCommon.Common.GetResources ().Container(UnityResources.eType.ITEM_AMOUNT_DIALOG);
			container.Data (i).Load ("", -1);
		}
	}

	// ダイアログインスタンス化
	public static GameObject InstanceItemAmount() {
		// Reuses the dialog object kept in obj and only instantiates the prefab when none exists
		// yet.
		if (obj == null) {
			obj = GameObject.Instantiate (nsCommon.Common.GetResources ().Container (UnityResources.eType.DIALOG).Data(54).Obj) as GameObject;
		}
		return obj;
	}

	/*
	 * 消滅時間を設定
	 */
	public void SetAutoCloseTime(float closeTime) {
		// Calls CloseDialog by name after closeTime seconds.
		Invoke("CloseDialog", closeTime);
	}

	/**
	 * 初期化
	 */
    virtual public void Start() {
		mMessage = new GuiMessage[4];
		for (int i = 0; i < 4; i++) {
			mMessage [i] = new GuiMessage ();
		}

		// アイテム情報取得
		mItemAmount = 1;		
		mItemInAmount = 1;
		mItemAmountOld = 0;
		switch(mMode) {
		case eMode.CARD_PACK_BUY:
			// カードパック購入情報取得
			nsStronghold.StrongholdNetCardPack cardPack = ComStronghold.GetCardPack (mItemId);
			mPrice = cardPack.termsValue;
			mPriceType = cardPack.termsType;
			mItemName = cardPack.name;
			mItemInAmount = cardPack.cardNumber;
			mPriceName = cardPack.termsName;
			// A first-purchase product allows exactly one unit.
			if (cardPack.firstFlg == 1) {
				// 初回商品
				mItemAmountMax = 1;
			} else {
				// 購入数制限を求める
				int cutVal = 0;
				// Integer division gives how many units the balance pays for, e.g. 950 TP at 100
				// each gives 9; any other price type leaves 0.
				switch(mPriceType) {
				case CARD_PRICE_TYPE_TP:
					cutVal = ComUser.ComUserGetTP()/mPrice;
					break;
				case CARD_PRICE_TYPE_GP:
					cutVal = ComUser.ComUserGetGP()/mPrice;
					break;
				case CARD_PRICE_TYPE_ST:
					cutVal = cardPack.termsPossession / mPrice;
					break;
				}
				int maxNum = 0;		// 入手可能数
				// Free card slots.
				maxNum = ComUser.ComUserGetCardMaxNum() - ComUser.ComUserGetCardNum();
				switch(mItemId) {
				case (int)ComStronghold.eCardPackType.NORMAL:
					mItemAmountMax = Math.Min(cutVal, NORMAL_PACK_COUNT_MAX);
					break;
				case (int)ComStronghold.eCardPackType.GOLD:
					mItemAmountMax = Math.Min(cutVal, GOLD_PACK_COUNT_MAX);
					break;
				case (int)ComStronghold.eCardPackType.FRIEND:
					mItemAmountMax = Math.Min(cutVal, OTHER_PACK_COUNT_MAX);
					break;
				default:
					if (mItemInAmount == 1) {
						mItemAmountMax = Math.Min(cutVal, NORMAL_PACK_COUNT_MAX);
					} else {
						mItemAmountMax = Math.Min(cutVal, OTHER_PACK_COUNT_MAX);
					}
					break;
				}
				// remainPurchaseNumber of -1 means no per-product limit.
				if (cardPack.remainPurchaseNumber != -1) {
					// 購入可能数制限あり
					mItemAmountMax = Math.Min(mItemAmountMax, (int)cardPack.remainPurchaseNumber);
				}
				// Units fitting in card slots alone, e.g. 25 free slots and 5 cards per pack give
				// 5, below a cap of 9.
				mItemAmountLimit = Math.Min (mItemAmountMax, maxNum / mItemInAmount);		// 購入可能最大集数

				// プール
				if (ComStronghold.PoolNum != null) {
					// Pool room replaces slot room when larger: capacity 100 and count 40 give 60,
					// so mItemAmountMax becomes min(9, 60/5) = 9 while the limit stays 5; the two
					// bounds drive the two max-button modes.
					maxNum = Math.Max (maxNum, ComStronghold.PoolNum.capacity - ComStronghold.PoolNum.count);	//　最大値を所持可能数を置き換え
				}
				mItemAmountMax = Math.Min(mItemAmountMax, maxNum / mItemInAmount);
				if (mItemAmountLimit > 0) {
					mMaxButtonMode = 1;
				}
			}
			break;
		case eMode.ITEM_BUY:
			// アイテム購入情報取得
			TabProductInfo productInfo = ComStronghold.GetProductData (mItemId);
			mItemName = productInfo.productName;
			mPrice = productInfo.price;
			mPriceType = productInfo.buyCurrency;
			// アイテム入手可能数を求める
			int maxAmount = ComStronghold.GetSystemItemMaxNum();
			foreach(TabProductItemInfo itemInfo in productInfo.itemList) {
				// Free room for this item, divided by how many of it one purchase gives: cap 99,
				// held 90, 3 per purchase allow 3 purchases.
				int amountVal = ComStronghold.GetSystemItemMaxNum() - ComStronghold.GetItemCount(itemInfo.itemId);
				// For item id 201, CardMaxUpItemAbleBuyCount also bounds the room.
				if (itemInfo.itemId == 201) {
					// 強化素材購入時 上限値を考慮
					amountVal = Math.Min(ComStronghold.CardMaxUpItemAbleBuyCount(), amountVal);
				}
				amountVal /= itemInfo.itemNumber;
				maxAmount = Math.Min (maxAmount, amountVal);
			}
			// 購入数制限を求める
			int maxCutVal = 0;
			// Currencies other than GP and DCT leave 0 here, which the final floor turns into 1.
			switch(mPriceType) {
			case ITEM_PRICE_TYPE_GP:
				maxCutVal = ComUser.ComUserGetGP()/mPrice;
				break;
			case ITEM_PRICE_TYPE_DCT:
				maxCutVal = ComUser.ComUserGetDCT()/mPrice;
				break;
			}
			mItemAmountMax = Math.Min (maxCutVal, maxAmount);
			// buyNumber of -1 means no per-product limit.
			if (productInfo.buyNumber != -1) {
				// 購入数制限
				mItemAmountMax = Math.Min(mItemAmountMax, productInfo.buyNumber);
			}
			break;
		case eMode.ITEM_SELL:
			// アイテム売却情報取得
			mItemName = ComStronghold.GetItemName(mItemId);
			mPrice = ComStronghold.GetItemSellPrice(mItemId);
			// Selling is bounded only by how many are held.
			mItemAmountMax = ComStronghold.GetItemCount(mItemId);
			break;
		case eMode.BOX_GACHA:
			// ボックスガチャ購入情報取得
			int boxGachaPoint = ComStronghold.BoxGachaInfo.boxGachaInfo.boxGachaUser.boxGachaPoint;
			mItemName = ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList[mItemId].cardPackName;
			mPriceType = CARD_PRICE_TYPE_BP;
			mPriceName = string.Empty;
			mPrice = ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList[mItemId].cardPackUnitPrice;
			mItemInAmount = ComStronghold.BoxGachaInfo.boxGachaInfo.cardPackList [mItemId].cardPackMaxBuyNum;
			int cutVal1 = 0;
			switch(mPriceType) {
			case CARD_PRICE_TYPE_BP:
				cutVal1 = boxGachaPoint/mPrice;
				break;
			}
			int maxNum1 = 0;		// 入手可能数
			maxNum1 = ComUser.ComUserGetCardMaxNum() - ComUser.ComUserGetCardNum();
			if (mItemInAmount == 1) {
				mItemAmountMax = Math.Min(cutVal1, NORMAL_PACK_COUNT_MAX);
			} else {
				mItemAmountMax = Math.Min(cutVal1, OTHER_PACK_COUNT_MAX);
			}
			mItemAmountLimit = Math.Min (mItemAmountMax, maxNum1 / mItemInAmount);		// 購入可能最大集数
			// プール
			if (ComStronghold.PoolNum != null) {
				maxNum1 = Math.Max (maxNum1, ComStronghold.PoolNum.capacity - ComStronghold.PoolNum.count);	//　最大値を所持可能数を置き換え
			}
			mItemAmountMax = Math.Min(mItemAmountMax, maxNum1 / mItemInAmount);
			if (mItemAmountLimit > 0) {
				mMaxButtonMode = 1;
			}
			// 現状1固定
			mItemAmountMax = 1;
			mItemAmountLimit = 1;
			break;
		}

		// Initial total for one unit; UpdateMain recomputes it whenever the amount changes.
		mPriceTotal = mPrice * mItemAmount;

		// Ensures one unit can always be chosen even when balance or room give 0; mItemAmountLimit
		// is not floored.
		if (mItemAmountMax < 1) {
			mItemAmountMax = 1;
		}

    }

	/**
	 * ダイアログ情報更新
	 */
    virtual public void Update () {
		// Input and text refresh only run once fading has settled; alpha moves by
		// deltaTime/fadeTime per frame, so a full fade takes fadeTime seconds.
		if (fadeState == eFadeState.IDLE) {
			UpdateMain ();
		} else if (fadeState ==eFadeState.OPEN) {
			alpha += Time.deltaTime / fadeTime;
			if (alpha > 1.0f) {
				alpha = 1.0f;
				fadeState = eFadeState.IDLE;
			}
		} else if (fadeState ==eFadeState.CLOSE) {
			alpha -= Time.deltaTime / fadeTime;
			if (alpha < 0.0f) {
				alpha = 0.0f;
				fadeState = eFadeState.IDLE;
			}
		}
    }

	/**
	 * ダイアログ情報更新
	 */
	public void UpdateMain() {
		// Draw changes the amount during OnGUI; the change is detected here on a later Update, so
		// texts lag by a frame.
		if (mItemAmountOld != mItemAmount) {
			mPriceTotal = mPrice * mItemAmount;

			mItemAmountOld = mItemAmount;
			switch(mMode) {
			case eMode.CARD_PACK_BUY:
				// The price text is picked by currency; the ST text also shows the ticket name.
				switch(mPriceType) {
				case CARD_PRICE_TYPE_TP:
					mMessage[0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_TP, PRICE_X, PRICE_Y, new object[]{ mPriceTotal.ToString() });
					break;
				case CARD_PRICE_TYPE_GP:
					mMessage[0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_GP, PRICE_X, PRICE_Y, new object[]{ mPriceTotal.ToString() });
					break;
				case CARD_PRICE_TYPE_ST:
					mMessage[0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_ST, PRICE_X, PRICE_Y, new object[]{ mPriceName, mPriceTotal.ToString() });
					break;
				}
				mMessage[3].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_BUY_PACK, COUNT_TITLE_X, COUNT_TITLE_Y, new object[]{ });
				break;
			case eMode.ITEM_BUY:
				switch(mPriceType) {
				case ITEM_PRICE_TYPE_GP:
					mMessage[0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_GP, PRICE_X, PRICE_Y, new object[]{ mPriceTotal.ToString() });
					break;
				case ITEM_PRICE_TYPE_DCT:
					mMessage[0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_DCT, PRICE_X, PRICE_Y, new object[]{ mPriceTotal.ToString() });
					break;
				}
				mMessage[3].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_BUY_ITEM, COUNT_TITLE_X, COUNT_TITLE_Y, new object[]{ });
				break;
			case eMode.ITEM_SELL:
				mMessage [0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_DCT, PRICE_X, PRICE_Y, new object[]{ mPriceTotal.ToString() });
				mMessage[3].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_SELL_ITEM, COUNT_TITLE_X, COUNT_TITLE_Y, new object[]{ });
				break;
			case eMode.BOX_GACHA:
				mMessage[0].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_PRICE_BP, PRICE_X, PRICE_Y, new object[]{ mPriceName, mPriceTotal.ToString() });
				mMessage[3].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_BUY_PACK, COUNT_TITLE_X, COUNT_TITLE_Y, new object[]{ });
				break;
			}

			// Count and name slots are shared by every mode.
			mMessage[1].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_COUNT, COUNT_X, COUNT_Y, new object[]{ mItemAmount.ToString() });
			mMessage[2].SetMessage (MsgEnumData.eMsgNum.MSG_ITEM_COUNT_DIALOG_NAME, TITLE_X, TITLE_Y, new object[]{ mItemName });

			// アンカー設定
			mMessage[0].SetMsgAnchor(TextAnchor.UpperCenter);
		}
	}

	/**
	 * Dialog描画
	 */
	virtual public void OnGUI() {
		GUI.skin = guiSkin;
		GUI.depth = 5;

		// 背景画像
		Texture2D BackPict = mTextureList[0];
		// The background is drawn before the fade alpha is put into GUI.color.
		GUI.DrawTexture(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), BackPict);

		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);

		Common.SetupResolutionForGUI ();
		BeginGroup ();
		Draw ();
		EndGroup ();
		GUI.skin = null;
	}

	/**
	 * Dialog破棄
	 */
    virtual public void OnDestroy() {
		// Any destruction, including one without a button press, reports CLOSE to the caller.
		MenuDialog_Base.result = eResult.CLOSE;
    }

	/**
	 * Dialog描画
	 */
	private void Draw() {

		// Everything starts enabled and the rules below only narrow it, except the pack-mode
		// max-button rule.
		bool minusButton = true;
		bool plusButton = true;
		bool maxButton = true;
		bool buyButton = true;
		bool cancelButton = true;

		// チュートリアル対応
		nsCommon.ComTutorial.eTutoNo tutoNo = nsCommon.ComTutorial.GetTutoNo();
		// During the card-get tutorial pack buying keeps the amount at 1; the remaining-count
		// branch below also turns max off again.
		if(tutoNo == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
			if(mMode == eMode.CARD_PACK_BUY) {
				minusButton = false;
				maxButton = false;
				plusButton = false;
			}

		}


		// Keeps the amount from going below 1.
		if (mItemAmount <= 1) {
			minusButton = false;
		}
		if (mItemAmount >= mItemAmountMax && mItemAmount >= mItemAmountLimit) {
			plusButton = false;
			maxButton = false;
		}
		// 最大値ボタンは上限値で
		if (mMode == eMode.CARD_PACK_BUY) {
			if (mMaxButtonMode == 0) {
				// 最大保持可能数が内蔵数を越えている場合はボタン有効
				if (mItemAmountLimit > 0) {
					maxButton = true;
				}
			} else {
				// 1パック以上の場合のみ有効
				if (mItemAmountMax > 0) {
					maxButton = true;
				}
			}
		}

		// マイナスボタン
		if (GuiUtil.EnableButton(MINUS_BUTTON_X, MINUS_BUTTON_Y, mTextureList[2], mTextureList[3], mTextureList[4], minusButton)) {
			// After lowering the amount, pack mode with more than one free slot, and box gacha
			// always, switch the max button to the remaining-count target.
			mItemAmount--;
			//　パック購入して　パック枠失って、最大値上昇のケースがある（ポイント充電ポップアップ）
			int PacMaxNum = ComUser.ComUserGetCardMaxNum() - ComUser.ComUserGetCardNum();
			if ((PacMaxNum > 1 && mMode == eMode.CARD_PACK_BUY) || mMode == eMode.BOX_GACHA) {
				mMaxButtonMode = 1;
			}
		}

		// プラスボタン
		if (GuiUtil.EnableButton(PLUS_BUTTON_X, PLUS_BUTTON_Y, mTextureList[5], mTextureList[6], mTextureList[7], plusButton)) {
			mItemAmount++;
			// Reaching mItemAmountMax switches the max button back to jumping to the overall
			// maximum.
			if (mItemAmount == mItemAmountMax) {
				mMaxButtonMode = 0;		// 購入数を越えるので、保持可能数ケースへ
			}
		}

		// 最大ボタン
		if (mItemAmountMax <= 1) {
			GuiUtil.EnableButton(MAX_BUTTON_X, MAX_BUTTON_Y, mTextureList[8], mTextureList[9], mTextureList[10], false);
		} else {
			if (mMaxButtonMode == 0) {
				// 最大保持可能数
				if (GuiUtil.EnableButton(MAX_BUTTON_X, MAX_BUTTON_Y, mTextureList[8], mTextureList[9], mTextureList[10], maxButton)) {
					// 最大値クリック
					if (mItemAmount < mItemAmountMax) {
						// パック購入ダイアログのみ入力数制限
						mItemAmount = mItemAmountMax;
						// In pack mode the button alternates: with max 9 and limit 5, a click here
						// gives 9 and switches to mode 1.
						if (mMode == eMode.CARD_PACK_BUY) {
							if (mItemAmountLimit > 0) {
								// 最大保持可能数が０以上の場合は残数ケース
								mMaxButtonMode = 1;
							}
						}
					}
				}
			} else {
				// 最大残数
				if (nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET) {
					maxButton = false;		// チュートリアルはしない
				}
				if (GuiUtil.EnableButton(MAX_BUTTON_X, MAX_BUTTON_Y, mTextureList[11], mTextureList[12], mTextureList[13], maxButton)) {
					// 最大値クリック
					mItemAmount = Math.Max(mItemAmount, mItemAmountLimit);
					if (mMode == eMode.CARD_PACK_BUY) {
						if (mItemAmountMax > 0) {
							// 購入可能数保持可能数は０以上の場合は購入数ケースへ
							mMaxButtonMode = 0;
						}
					}
				}
			}
		}

		// ボタン
		switch(mMode) {
			// Pack and box-gacha buying only report PRESS_BUY and leave the dialog open; closing
			// is left to the caller.
			case eMode.CARD_PACK_BUY:	// パック購入
			case eMode.BOX_GACHA:
				// 購入ボタン
				if (GuiUtil.EnableButton(BUY_BUTTON_X, BUY_BUTTON_Y, mTextureList[14], mTextureList[15], buyButton)) {
					result = eResult.PRESS_BUY;
				}
				break;
			case eMode.ITEM_BUY:
				if (GuiUtil.EnableButton(BUY_BUTTON_X, BUY_BUTTON_Y, mTextureList[14], mTextureList[15], buyButton)) {
					StartCoroutine("CloseDialogFade");
					result = eResult.PRESS_BUY;
				}
				break;
			case eMode.ITEM_SELL:
				// Selling uses its own textures and reports PRESS_OK instead of PRESS_BUY.
				if (GuiUtil.EnableButton(BUY_BUTTON_X, BUY_BUTTON_Y, mTextureList[16], mTextureList[17], buyButton)) {
					StartCoroutine("CloseDialogFade");
					result = eResult.PRESS_OK;
				}
				break;
		}

		// 取消ボタン
		if (GuiUtil.EnableButton(CANCEL_BUTTON_X, CANCEL_BUTTON_Y, mTextureList[18], mTextureList[19], cancelButton)) {
			// Starts the close fade and reports PRESS_CANCEL.
			StartCoroutine("CloseDialogFade");
			result = eResult.PRESS_CANCEL;
		}

		// 枠
		Texture2D inputBox = null;
		inputBox = mTextureList[20];
		GUI.DrawTexture(new Rect(INPUT_BOX_X, INPUT_BOX_Y, inputBox.width, inputBox.height), inputBox);

		// 文言
		for (int i = 0; i < mMessage.Length; i++) {
			mMessage [i].DrawGuiMsg ();
		}
	}

	/**
	 * Dialog開始地点設定
	 */
	protected void BeginGroup () {
		// Everything drawn until EndGroup is offset by DIALOG_X/DIALOG_Y and clipped to the dialog
		// size.
		GUI.BeginGroup(new Rect (DIALOG_X, DIALOG_Y, DIALOG_WIDTH, DIALOG_HEIGHT), mTextureList[1]);
	}

	/**
	 * Dialog終端地点設定
	 */
	protected void EndGroup () {
		// Must pair with BeginGroup in the same OnGUI call.
		GUI.EndGroup ();
	}
}
