/*
 * Runs the stronghold item dialogs as a state machine driven by Update. It covers using, buying
 * and selling items, receiving rewards, boss-appearance tickets and boss rank-up choices. Callers
 * start a flow with OpenDialog or one of the OpenDialog* helpers, which fill the mItem* fields,
 * build a common menu window or another dialog, and pick an eSequence state. Update must then run
 * every frame: it reads the pressed button from the shared MenuDialog_Base result,
 * StrongholdCharge or the area-select dialog, queues server requests and records an eResult.
 * Follow-up windows go through SetNextDialog, which holds one pending type in CLOSE_WAIT until the
 * window has closed and the network queue has drained; callers poll Result and IsClosed to learn
 * the outcome.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 拠点交易・使用ダイアログ制御.
/// </summary>
/////////////////////////////////////////////////////////////////////////////
public class StrongholdItemDialog
{
	//! ダイアログタイプ
	public enum eDialogType
	{
		/// <summary>
		/// The values below are the dialog kinds OpenDialog can build. INVALID also serves as the
		/// empty value of mNextDialogType, meaning no follow-up dialog is queued.
		/// </summary>
		INVALID = 0,											//!< 無効
		/// <summary>
		/// AMMO_S, AMMO, FUEL_S and FUEL are also the dialogs GetWarningDialogType reopens when a
		/// use fails, so the reopened window shows why the item cannot be used right now.
		/// </summary>
		AMMO_S,													//!< 弾薬[小]補給
		AMMO,													//!< 弾薬補給
		FUEL_S,													//!< 燃料[小]補給
		FUEL,													//!< 燃料補給
		AMMO_MAX_UP,											//!< 弾薬貯蔵量アップ
		FUEL_MAX_UP,											//!< 燃料貯蔵量アップ
		FOOD_UP,												//!< 食料産出量アップ
		STEEL_UP,												//!< 鉄鋼産出量アップ
		RAGNITE_UP,												//!< ラグナイト産出量アップ
		BUILD_ADD,												//!< 施設建造キューアップ
		BUILD_COMPLETE,											//!< 施設建造短縮
		BUILD_REDUCTION,										//!< 施設建造時間短縮
		CARD_ADD,												//!< カード保管庫収容枠アップ
		AMMO_WARNING,											//!< 弾薬貯蔵量超過警告
		FUEL_WARNING,											//!< 燃料貯蔵量超過警告
		BUILD_ADD_WARNING,										//!< 施設建造キュー最大警告
		CARD_ADD_WARNING,										//!< カードパック最大警告
		CARD_ADD_POOL_WARNING,									//!< カードを破棄して受取りを行うか警告
		BUILD_ADD_ERROR,										//!< 施設建造キュー追加エラー
		REWARD_ERROR_CARD,										//!< 報酬受取りカードパックアイテムエラー
		REWARD_ERROR_CARD_POOL,									//!< 報酬受取りカードパックエラー
		REWARD_ERROR_ITEM,										//!< 報酬受取り私有アイテムエラー
		REWARD_ERROR_RESOURCE,									//!< 報酬受取り資材エラー
		REWARD_ERROR_TICKET,									//!< 報酬受取りチケットエラー
		REWARD_ERROR_ITEM_TICKET,								//!< 報酬受取り私有アイテムチケットエラー
		AMMO_MAX_UP_ERROR,										//!< 弾薬貯蔵量超過エラー
		FUEL_MAX_UP_ERROR,										//!< 燃料貯蔵量超過エラー
		RESOURCE_UP_ERROR,										//!< 資源貯蔵量超過エラー
		BOSSTICKETUSE,											//!< ボス出現チケット使用
		/// <summary>
		/// The leading underscore marks the second step of BOSSTICKETUSE. BOSSTICKETUSE only sends
		/// the ticket-info requests, and this type builds the visible window once the
		/// BOSSTICKETINFO_CONTACT state sees the network queue empty.
		/// </summary>
		_BOSSTICKETUSE,											//!< ボス出現チケット使用
		BOSSTICKETBUYUSE,										//!< ボス出現チケット購入＆使用
		BOSSTICKETUSEAREASELECT,								//!< ボス出現チケットエリア選択
		BOSSTICKETBUYUSEAREASELECT,								//!< ボス出現チケット購入＆エリア選択
		BOSSTICKETUSECOMPLATE,									//!< ボス出現チケット使用完了
		BOSSTICKETUSEBOSSMAXERR_BUYUSE,							//!< ボス出現チケット購入＆使用　ボス出現超過エラー
		BOSSTICKETUSEBOSSMAXERR,								//!< ボス出現チケット使用　ボス出現超過エラー
		BOSSTICKETUSEBUYFAILURE01,								//!< ボス出現チケット購入＆使用　購入失敗01
		BOSSTICKETUSEBUYFAILURE02,								//!< ボス出現チケット購入＆使用　購入失敗02
		BOSSTICKETUSEFAILURE,									//!< ボス出現チケット使用　失敗
		BOSSRANKUP_INREADINESS_SELECT,							//!< ボスランクアップ　遭遇待機選択
		BOSSRANKUP_INREADINESS_ENTER,							//!< ボスランクアップ　遭遇待機開始
		BOSSRANKUP_CHANGEHALFBATTLE_SELECT,						//!< ボスランクアップ　後半部変更選択
		BOSSRANKUP_CHANGEHALFBATTLE_ENTER,						//!< ボスランクアップ　後半部変更開始
		BOSSRANKUP_NOTICE_ENTER,								//!< ボスランクアップ　速報開始
		/// <summary>
		/// This is the second step of BOSSRANKUP_NOTICE_ENTER, opened by the
		/// BOSSRANKUP_NOTICE_ENTER_CONTACT state after the notice requests have been processed.
		/// </summary>
		_BOSSRANKUP_NOTICE_ENTER,								//!< ボスランクアップ　速報開始
		CARD_MOVE,												//!< カード保管庫移動
		BUY_SALE_ERROR,											//!< 商品販売終了エラー
		BUY_DAY_LIMIT_ERROR,									//!< 商品販売期間エラー
		GP,														//!< GP不足
		TP,														//!< TP不足
		DCT,													//!< DCT不足
		ST,														//!< ST不足
		ITEM_HAD,												//!< 要アイテムなし
		ITEM_MAX,												//!< 要アイテム数上限超え
		BUY_USE,												//!< 課金アイテム購入・使用
		USE_COMPLETE,											//!< 課金アイテム使用完了
		BUY_USE_COMPLETE,										//!< 課金アイテム購入・使用完了
		BUY,													//!< 課金アイテム購入
		BUY_ONLY_COMPLETE,										//!< 課金アイテム購入のみ完了
		BUY_COMPLETE,											//!< 課金アイテム購入完了
		BUY_COMPLETE_2,											//!< 課金アイテム購入完了（数量あり）
		BETA_TEST,												//!< ベータテスト中は購入できないダイアログ
		SELL,													//!< 売却
		SELL_COMPLETE,											//!< 売却完了
		/// <summary>
		/// OpenDialog never builds a common window for GP_CHARGE. It hands this type to
		/// OpenDialogGpBuy before doing anything else.
		/// </summary>
		GP_CHARGE,												//!< GP購入
		GP_USE,													//!< GP支払い確認
		CARD_BUYNUM_OVER,										//!< カード購入枚数が上限を超えている

		/// <summary>
		/// SetDialogHugeBossDefeat queues this type through SetNextDialog when another dialog is
		/// still showing.
		/// </summary>
		HUGEBOSSDEFEAT,											//!< 超ボスを倒した後の超ボス殲滅ダイアログ	
	}

	//! 結果
	public enum eResult
	{
		/// <summary>
		/// INVALID means the flow has not finished yet; the other three values are set by Update
		/// when a flow ends.
		/// </summary>
		INVALID = 0,											//!< 無効
		COMPLETE,												//!< 完了
		FORCE,													//!< 強制
		CANCEL,													//!< キャンセル
		/// <summary>
		/// Every alias from here on has the value of INVALID, so comparing Result with NONE, IDLE,
		/// STAY, CLOSE, EXEC or NON is the same as testing for INVALID. The enum has only four
		/// distinct values.
		/// </summary>
		NONE	= INVALID,
		IDLE	= INVALID,
		STAY	= INVALID,
		CLOSE	= INVALID,
		EXEC	= INVALID,
		NON		= INVALID,
	}

	//! sequence
	private enum eSequence
	{
		/// <summary>
		/// WAIT is the idle state in which Update does nothing; IsClosed reports true only here.
		/// </summary>
		WAIT,													//!< 待機
		/// <summary>
		/// Entered through SetNextDialog or after a result is recorded. Update then waits for the
		/// window to close and for the network queue to drain before opening the queued dialog or
		/// returning to WAIT.
		/// </summary>
		CLOSE_WAIT,												//!< クローズ待機
		OK,														//!< OK
		WARNING,												//!< 警告
		WARNING_USE,											//!< 警告 OK＆使用
		USE,													//!< 確認 はい、いいえ
		/// <summary>
		/// BUY_USE expects one of three buttons (buy-and-use, buy-only, cancel), unlike USE and
		/// BUY, which expect yes or no.
		/// </summary>
		BUY_USE,												//!< 確認 購入・使用/購入のみ
		BUY,													//!< 確認 はい、いいえ
		GP,														//!< 確認 GP購入 キャンセル
		GP_CHARGE,												//!< GP購入
		ITEM_SELECT,											//!< アイテム選択
		SELL,													//!< 確認 はい、いいえ
		/// <summary>
		/// RECV ends the flow with FORCE on yes, while RECV_2 chains to a second confirmation; the
		/// team/private labels come from the original comments.
		/// </summary>
		RECV,													//!< 確認 はい、いいえ team
		RECV_2,													//!< 確認 はい、いいえ private
		COMPLETE,												//!< 完了 OK
		YES_NO,													//!< 確認 はい、いいえ

		/// <summary>
		/// From here on the states mostly poll the network queue or the area-select dialog, not
		/// MenuDialog_Base, so the window they wait on may not be the common menu.
		/// </summary>
		BOSSTICKETINFO_CONTACT,									//!< ボス出現チケット情報取得
		BOSSTICKETUSE,											//!< ボス出現チケット使用
		BOSSTICKETBUYUSE,										//!< ボス出現チケット購入&使用
		BOSSTICKETAREASELECT,									//!< ボス出現チケットエリア選択
		BOSSTICKETAREASELECTBUYUSE,								//!< ボス出現チケット購入＆エリア選択
		BOSSTICKETAREASELECTBUYEMPTYAREA,						//!< ボス出現チケット購入＆エリア空きが無い
		BOSSTICKETAREASELECT_WAIT,								//!< ボス出現チケットエリア選択待ち
		BOSSTICKETAREASELECTBUYUSE_WAIT,						//!< ボス出現チケット購入＆エリア選択待ち
		BOSSTICKETBOSSMAXERR_BUYUSE,							//!< ボス出現チケット購入＆使用　ボス出現可能数エラー
		BOSSRANKUP_INREADINESS_SELECT,							//!< ボスランクアップ　遭遇待機選択
		BOSSRANKUP_CHANGEHALFBATTLE_SELECT,						//!< ボスランクアップ　後半部変更選択
		BOSSRANKUP_NOTICE_ENTER_CONTACT,						//!< ボスランクアップ　速報通信
	}

	private eDialogType mDialogType;					//!< ダイアログタイプ
	private eSequence mSequence;						//!< シークエンス

	/// <summary>
	/// Single slot for the dialog to show after the current window closes; SetNextDialog overwrites
	/// it, so only the latest request survives. CLOSE_WAIT resets it to INVALID once consumed or
	/// replaced by an error dialog.
	/// </summary>
	private eDialogType mNextDialogType;				//!< 次ダイアログタイプ

	/// <summary>
	/// Outcome exposed through Result. Opening helpers reset it to INVALID, and Update sets
	/// COMPLETE, FORCE or CANCEL when the flow ends.
	/// </summary>
	private eResult mResult;							//!< 結果

	/// <summary>
	/// Item or product id the current flow acts on. The opening helpers set it, some OpenDialog
	/// cases overwrite it with a fixed item, and Update sends it with the use, buy and sell
	/// requests.
	/// </summary>
	private int mItemId;								//!< アイテムID
	private int mItemIdInt;
	private string mItemName;							//!< アイテム名
	/// <summary>
	/// Price shown in messages and compared against the user's GP or DCT. In the BUY flow with a GP
	/// confirmation step it is multiplied by the chosen amount once, so it then holds a total
	/// rather than a unit price.
	/// </summary>
	private int mItemPrice;								//!< アイテム価格

	/// <summary>
	/// Selects between the two sell confirmation messages. OpenDialogSell sets it to false before
	/// use.
	/// </summary>
	private bool mItemEquip;							//!< アイテムが装備品ならtrue

	/// <summary>
	/// True only while OpenDialogUse is running. OpenDialog reads it to show a plain use
	/// confirmation instead of a buy offer. If OpenDialog defers the dialog through SetNextDialog,
	/// the flag has already been reset when the dialog is built later from Update.
	/// </summary>
	private bool mForItemMenu;							//!< アイテムメニューから開いたならtrue

	/// <summary>
	/// Step of the GP spending confirmation in the BUY flow. 0 means buy directly, 1 means the
	/// amount window is showing and a GP_USE confirmation must come next, and 2 means that
	/// confirmation is on screen. OpenDialogBuy sets 1 when the product's buyCurrency is 1.
	/// </summary>
	private int mUseGpConfilmStep;

	/// <summary>
	/// Area picker for boss-appearance tickets. Update polls its isOpen, isCancel and AreaID fields
	/// instead of MenuDialog_Base.
	/// </summary>
	private StrongholdAreaSelectDialog		m_AreaSelectDialog;

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public StrongholdItemDialog()
	{
		// 初期化
		m_AreaSelectDialog = new StrongholdAreaSelectDialog();

		// The area-select dialog is created and initialised once per instance and reused by every
		// boss-ticket flow until Destroy releases it.
		m_AreaSelectDialog.Initialize();
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 結果取得.
	/// </summary>
	/// <returns>結果.</returns>
	/////////////////////////////////////////////////////////////////////////
    public eResult Result
    {
        // Read it after the flow has left its dialogs; while a window is open it stays INVALID.
        get { return mResult; }
    }

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 初期化.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
    public void Init()
    {
		// 特になし
    }

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 破棄.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
    public void Destroy()
    {
		// The null check and the reset below make a second call to Destroy do nothing.
		if (m_AreaSelectDialog != null)
		{
			// 破棄
			m_AreaSelectDialog.Destroy ();
			m_AreaSelectDialog = null;
		}
    }

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 更新.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void Update()
	{
		// Each state checks its own input source. When no input has arrived, the state is left
		// unchanged, so the same check repeats next frame.
		switch (mSequence)
		{
			case eSequence.WAIT:
			{
				break;
			}

			case eSequence.CLOSE_WAIT:
			{
				// Two conditions must hold: MenuDialog_Base must report the window fully closed,
				// and the network queue must be empty. Both are needed so that the follow-up
				// dialog sees the replies to the requests just sent, such as an updated item count
				// or an error code.
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE){ 
					if (nsStronghold.ComStronghold.NetMain.GetQueCount () == 0) {
						// A server error takes priority over the queued dialog. For example,
						// RecvResult 181 opens AMMO_MAX_UP_ERROR, clears RecvResult and drops the
						// pending USE_COMPLETE. A result of 0, or any code OpenDialogError does
						// not map, falls through to the queued dialog.
						if (OpenDialogError (nsStronghold.ComStronghold.RecvResult)) {
							nsStronghold.ComStronghold.RecvResult = 0;
							mNextDialogType = StrongholdItemDialog.eDialogType.INVALID;
						} else if (mNextDialogType != StrongholdItemDialog.eDialogType.INVALID) {
							OpenDialog (mNextDialogType);
							mNextDialogType = StrongholdItemDialog.eDialogType.INVALID;
						} else {
							// With nothing queued and no error, the flow is over and IsClosed
							// becomes true.
							mSequence = eSequence.WAIT;
						}
					}
				}
				break;
			}

			case eSequence.OK:
			case eSequence.WARNING:
			{
				// Any button ends these informational windows with CANCEL, including the
				// purchase-only completion window, which uses the OK state.
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					mResult = eResult.CANCEL;
					mSequence = eSequence.CLOSE_WAIT;
				}
				break;
			}

			case eSequence.WARNING_USE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// PRESS_LIMIT comes from the LIMIT button the card-storage warnings add, and
					// it leads to the storage-expansion dialog. Every other button cancels.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_LIMIT)
					{
						SetNextDialog(eDialogType.CARD_ADD);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.USE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
					{
						// Usability is checked again at the moment of confirmation, because the
						// storage level or construction queue may have changed while the window
						// was open.
						if (CheckItemUse(mItemId))
						{
							// The use request is queued before the resource refresh, so the
							// refreshed values reflect the item just used.
							nsStronghold.ComStronghold.NetMain.SendNetItemUse(mItemId);
							nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

							// Build-time items change facilities and quests, so those lists and
							// the division data are requested as well. Other items only need the
							// resource refresh.
							if(CheckItemBuildReducation(mItemId))
							{
								nsStronghold.ComStronghold.NetMain.SendNetFacilityList();
								nsStronghold.ComStronghold.NetMain.SendNetUnderConstList();
								nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();

								//コンバート処理のリクエスト
								ComDivision.NetMain.SendReqGetUserDivision();
							}

							// USE_COMPLETE is shown only after CLOSE_WAIT sees the queue empty;
							// its OpenDialog case also deducts the item locally.
							SetNextDialog(eDialogType.USE_COMPLETE);
						}
						else
						{
							// When the item can no longer be used, its own item dialog is
							// reopened. For example, a full ammo store turns AMMO_RECOVERY into
							// AMMO, whose case then shows the store-full warning.
							SetNextDialog(GetWarningDialogType(mItemId));
						}
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.BUY_USE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// Buy-and-use and buy-only share the currency check below; only cancel skips
					// it.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL)
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
					else
					{
						nsStronghold.TabProductInfo pDat = nsStronghold.ComStronghold.GetProductData(mItemId);
						// A buyCurrency of 2 makes the product cost DCT, and any other value, or
						// no product data at all, falls to the GP path below. The balance is
						// checked before looking at which buy button was pressed, so both buttons
						// show the same shortage dialog.
						if(pDat != null && pDat.buyCurrency == 2)
						{
							if (mItemPrice > nsCommon.ComUser.ComUserGetDCT())
							{
								SetNextDialog(eDialogType.DCT);
							}
							else
							{
								if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_USE)
								{
									if (CheckItemUse(mItemId))
									{
										// The DCT path plays the OK sound and does not request a
										// GP refresh, while the GP path below plays the buy sound
										// and does.
										nsStronghold.ComStronghold.Sound.PlaySeOK ();

										// Buy is queued before use, so the server has the item in
										// stock when the use request arrives.
										nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId);
										nsStronghold.ComStronghold.NetMain.SendNetItemUse(mItemId);
										nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

										if(CheckItemBuildReducation(mItemId))
										{
											nsStronghold.ComStronghold.NetMain.SendNetFacilityList();
											nsStronghold.ComStronghold.NetMain.SendNetUnderConstList();
											nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();

											//コンバート処理のリクエスト
											ComDivision.NetMain.SendReqGetUserDivision();
										}

										SetNextDialog(eDialogType.BUY_USE_COMPLETE);
									}
									else
									{
										SetNextDialog(GetWarningDialogType(mItemId));
									}
								}
								else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_ONLY)
								{
									// Buy-only adds the item to the personal list and skips the
									// usability check, because nothing is used yet.
									nsStronghold.ComStronghold.Sound.PlaySeOK ();

									nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId);
									nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
									nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
									SetNextDialog(eDialogType.BUY_ONLY_COMPLETE);
								}
							}
						} else {
						// Price equal to the balance is allowed; only a higher price opens the GP
						// shortage dialog, which offers the charge screen.
						if (mItemPrice > nsCommon.ComUser.ComUserGetGP())
						{
							SetNextDialog(eDialogType.GP);
						}
						else
						{
							if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_USE)
							{
								if (CheckItemUse(mItemId))
								{
									nsStronghold.ComStronghold.Sound.PlaySeBuy ();

									nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId);
									nsStronghold.ComStronghold.NetMain.SendNetItemUse(mItemId);
									nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
									// GP is refreshed because this purchase spent it; the DCT path
									// above does not request it.
									nsStronghold.ComStronghold.NetMain.SendNetGetGp();

									if(CheckItemBuildReducation(mItemId))
									{
										nsStronghold.ComStronghold.NetMain.SendNetFacilityList();
										nsStronghold.ComStronghold.NetMain.SendNetUnderConstList();
										nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();

										//コンバート処理のリクエスト
										ComDivision.NetMain.SendReqGetUserDivision();
									}

									SetNextDialog(eDialogType.BUY_USE_COMPLETE);
								}
								else
								{
									SetNextDialog(GetWarningDialogType(mItemId));
								}
							}
							else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_ONLY)
							{
								nsStronghold.ComStronghold.Sound.PlaySeBuy ();

								nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId);
								nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
								nsStronghold.ComStronghold.NetMain.SendNetGetGp();
								nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
								SetNextDialog(eDialogType.BUY_ONLY_COMPLETE);
							}
						}
						}
					}
				}
				break;
			}

			case eSequence.BUY:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// PRESS_BUY comes from the amount window opened by OpenDialogBuy, and
					// PRESS_YES comes from the GP_USE confirmation and from the BUY dialog built
					// by OpenDialog.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY ||
						MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
					{
						// First press from the amount window when the product is paid in GP:
						// instead of buying, the flow moves on to the spending confirmation.
						if (mUseGpConfilmStep == 1)
						{
							mUseGpConfilmStep = 2;
							// The unit price becomes a total once. For example, a unit price of
							// 150 with ItemAmount 4 shows 600 in GP_USE. Step 2 keeps the next
							// press from multiplying again.
							mItemPrice = MenuDialogItemAmount.ItemAmount * mItemPrice;
							SetNextDialog(eDialogType.GP_USE);
						}
						else
						{
							// Reached when no confirmation step is needed (step 0) or after the
							// GP_USE confirmation (step 2); the step is cleared for the next flow.
							mUseGpConfilmStep = 0;

							nsStronghold.ComStronghold.Sound.PlaySeBuy();

							// The amount is read from the static MenuDialogItemAmount state the
							// amount window left behind, so that window must have run before this
							// press.
							nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId, MenuDialogItemAmount.ItemAmount);
							nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
							nsStronghold.ComStronghold.NetMain.SendNetGetGp();
							nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
							// The completion window with a count is used only for more than one
							// item; exactly one item shows the plain completion message.
							if (MenuDialogItemAmount.ItemAmount > 1)
							{
								SetNextDialog(eDialogType.BUY_COMPLETE_2);
							}
							else
							{
								SetNextDialog(eDialogType.BUY_COMPLETE);
							}
						}
					}
					else
					{
						// Any other press cancels and clears the confirmation step, so a later
						// purchase starts from 0 again.
						mUseGpConfilmStep = 0;
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.GP:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// Only PRESS_BUY_POINT opens the charge flow, through OpenDialog's GP_CHARGE
					// shortcut; any other button cancels.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_POINT)
					{
						SetNextDialog(eDialogType.GP_CHARGE);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.GP_CHARGE:
			{	
				// The charge screen reports through StrongholdCharge, not MenuDialog_Base; this
				// state waits until it returns something other than INVALID.
				if (StrongholdCharge.Result != StrongholdCharge.eResult.INVALID)
				{
					if (StrongholdCharge.Result == StrongholdCharge.eResult.PRESS_RETURN)
					{	
						// Leaving the charge screen refreshes GP and ends the flow directly in
						// WAIT, without CLOSE_WAIT.
						nsStronghold.ComStronghold.NetMain.SendNetGetGp();

						mResult = eResult.CANCEL;
						mSequence = eSequence.WAIT;

					}
					else  if (StrongholdCharge.Result == StrongholdCharge.eResult.ERROR)
					{		
						// A charge error fades the screen out and switches to the logout scene
						// with the arguments given. The sequence stays in GP_CHARGE afterwards.
						GUIFader.StartFadeOut(0f);						
						nsCommon.Common.SetLogoutScene(0, 10000);
					}
				}

				break;
			}

			case eSequence.ITEM_SELECT:
			{
				// The item-select window reports its own result and the chosen id; the id and its
				// name are stored before branching so that every branch uses them.
				if (MenuDialogItemSelect.SelectResult != MenuDialogItemSelect.eSelectResult.INVALID)
				{
					mItemId = (int)MenuDialogItemSelect.SelectItemId;
					mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);

					switch (MenuDialogItemSelect.SelectResult)
					{
						case MenuDialogItemSelect.eSelectResult.USE:
						{
							// Same use path as the USE state, but started straight from the item
							// list without a yes/no window.
							if (CheckItemUse(mItemId))
							{
								nsStronghold.ComStronghold.NetMain.SendNetItemUse(mItemId);
								nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();

								if(CheckItemBuildReducation(mItemId))
								{
									nsStronghold.ComStronghold.NetMain.SendNetFacilityList();
									nsStronghold.ComStronghold.NetMain.SendNetUnderConstList();
									nsStronghold.ComStronghold.NetMain.SendNetGetQuestList();

									//コンバート処理のリクエスト
									ComDivision.NetMain.SendReqGetUserDivision();
								}

								SetNextDialog(eDialogType.USE_COMPLETE);
							}
							else
							{
								SetNextDialog(GetWarningDialogType(mItemId));
							}
							break;
						}

						case MenuDialogItemSelect.eSelectResult.BUY:
						{
							// 課金アイテム購入・使用ダイアログを開く
							OpenDialogItemBuyUse(mItemId);
							break;
						}

						case MenuDialogItemSelect.eSelectResult.CANCEL:
						{
							// Cancelling the list ends the flow in WAIT immediately, skipping
							// CLOSE_WAIT.
							mResult = eResult.CANCEL;
							mSequence = eSequence.WAIT;
							break;
						}
					}
				}
				break;
			}

			case eSequence.SELL:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// The sell amount also comes from MenuDialogItemAmount, set either by the
					// amount window or left from its last use.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK ||
						MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
					{
						nsStronghold.ComStronghold.NetMain.SendNetItemSell(mItemId, MenuDialogItemAmount.ItemAmount);
						nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
						// SELL_COMPLETE deducts the sold amount locally and picks a singular or
						// plural message from the same amount.
						SetNextDialog(eDialogType.SELL_COMPLETE);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.RECV:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// FORCE tells the caller to take the reward despite the over-limit warning; no
					// request is sent here.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
					{
						mResult = eResult.FORCE;
					}
					else
					{
						mResult = eResult.CANCEL;
					}
					mSequence = eSequence.CLOSE_WAIT;
				}
				break;
			}

			case eSequence.RECV_2:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// A yes here does not finish the flow but shows the item over-limit window,
					// which uses RECV, so taking both item and ticket rewards needs two
					// confirmations.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
					{
						SetNextDialog(eDialogType.REWARD_ERROR_ITEM);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.COMPLETE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// Any button counts as acknowledgement, so every completion window ends with
					// COMPLETE.
					mResult = eResult.COMPLETE;
					mSequence = eSequence.CLOSE_WAIT;
				}
				break;
			}


			case eSequence.YES_NO:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// Used by the GP confirmation opened through OpenDialogGpUseConfilm and by the
					// card-pool warning; the caller decides what to do with COMPLETE.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
					{
						mResult = eResult.COMPLETE;
					}
					else
					{
						mResult = eResult.CANCEL;
					}
					mSequence = eSequence.CLOSE_WAIT;

				}
				break;
			}

			case eSequence.BOSSTICKETINFO_CONTACT:
			{
				// Waits for the personal item list and ticket info requested by the BOSSTICKETUSE
				// case, then builds the real window from that data.
				if(nsStronghold.ComStronghold.NetMain.GetQueCount() <= 0 ){
					OpenDialog(eDialogType._BOSSTICKETUSE);
				}
				break;
			}

			//! ボス出現チケット
			case eSequence.BOSSTICKETUSE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_USE)
					{
						// The ticket check fails when the boss space reported in BossTicketInfo is
						// 0, which leads to the boss-limit error instead of area selection.
						if (CheckItemUse(nsStronghold.ItemData.eItemId.BOSSTICKET))
						{
							SetNextDialog(eDialogType.BOSSTICKETUSEAREASELECT);
						}
						else
						{
							SetNextDialog(eDialogType.BOSSTICKETUSEBOSSMAXERR);
						}
					}
					else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUYGP)
					{
						SetNextDialog(eDialogType.BOSSTICKETBUYUSE);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.BOSSTICKETAREASELECTBUYUSE:
			{
				// The area picker is polled until it closes; isCancel then tells whether an area
				// was chosen.
				if(m_AreaSelectDialog.isOpen == false)
				{
					if(m_AreaSelectDialog.isCancel == false)
					{
						// The ticket purchase is queued before the use request that carries the
						// chosen AreaID, and the next state waits for both replies.
						nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId);
						nsStronghold.ComStronghold.NetMain.SendUseBossTicket(m_AreaSelectDialog.AreaID);
						mSequence = eSequence.BOSSTICKETAREASELECTBUYUSE_WAIT;
					}
					else
					{
						// Cancelling the picker after choosing to buy shows the purchase-failure
						// window, not a plain cancel.
						SetNextDialog(eDialogType.BOSSTICKETUSEBUYFAILURE01);
					}
				}
				break;

			}

			case eSequence.BOSSTICKETAREASELECTBUYEMPTYAREA:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// The no-free-area window leads to the same purchase-failure window once it is
					// acknowledged.
					SetNextDialog(eDialogType.BOSSTICKETUSEBUYFAILURE01);
				}
				break;
			}

			//! ボス出現チケット購入＆エリア選択待ち
			case eSequence.BOSSTICKETAREASELECTBUYUSE_WAIT:
			{
				if(nsStronghold.ComStronghold.NetMain.GetQueCount() <= 0 ){
					// RecvResult holds the code of the last reply. A non-zero code queues the
					// failure window, but CLOSE_WAIT first passes the code to OpenDialogError, so
					// a code it maps replaces the failure window and is cleared there.
					if(nsStronghold.ComStronghold.RecvResult != 0)
					{
						SetNextDialog(eDialogType.BOSSTICKETUSEBUYFAILURE02);
					}
					else{
						// After success the event battle, chance battle, resource, GP and item
						// data are refreshed so the new boss and the spent ticket or GP show up
						// before the completion window.
						nsStronghold.ComStronghold.SendNetEventBattleInfo();
						nsStronghold.ComStronghold.NetMain.SendNetChanceBattleList();
						nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
						nsStronghold.ComStronghold.NetMain.SendNetGetGp();
						nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
						SetNextDialog(eDialogType.BOSSTICKETUSECOMPLATE);
					}
				}
				break;
			}


			case eSequence.BOSSTICKETAREASELECT:
			{
				if(m_AreaSelectDialog.isOpen == false)
				{
					// Without a purchase only the use request is sent. Cancelling here ends the
					// flow with CANCEL, unlike the buy variant above.
					if(m_AreaSelectDialog.isCancel == false)
					{
						nsStronghold.ComStronghold.NetMain.SendUseBossTicket(m_AreaSelectDialog.AreaID);
						mSequence = eSequence.BOSSTICKETAREASELECT_WAIT;
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			//! ボス出現チケット使用＆エリア選択待ち
			case eSequence.BOSSTICKETAREASELECT_WAIT:
			{
				if(nsStronghold.ComStronghold.NetMain.GetQueCount() <= 0 ){
					if(nsStronghold.ComStronghold.RecvResult != 0)
					{
						// A failed use shows its own failure window; the success branch below
						// requests the same refreshes as the buy variant.
						SetNextDialog(eDialogType.BOSSTICKETUSEFAILURE);
					}
					else{
						nsStronghold.ComStronghold.SendNetEventBattleInfo();
						nsStronghold.ComStronghold.NetMain.SendNetChanceBattleList();
						nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
						nsStronghold.ComStronghold.NetMain.SendNetGetGp();
						nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
						SetNextDialog(eDialogType.BOSSTICKETUSECOMPLATE);
					}
				}
				break;
			}

			case eSequence.BOSSTICKETBUYUSE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_USE)
					{
						// Price comes from mItemPrice, which the BOSSTICKETUSE case set from the
						// regular ticket's price; a shortage leads to the GP charge offer.
						if (mItemPrice > nsCommon.ComUser.ComUserGetGP())
						{
							SetNextDialog(eDialogType.GP);
						}
						else
						{
							// The boss-space check comes before the area picker, so a full boss
							// list shows the limit error that then leads to the purchase-failure
							// window.
							if (CheckItemUse(nsStronghold.ItemData.eItemId.BOSSTICKET))
							{
								SetNextDialog(eDialogType.BOSSTICKETBUYUSEAREASELECT);
							}
							else
							{
								SetNextDialog(eDialogType.BOSSTICKETUSEBOSSMAXERR_BUYUSE);
							}
						}
					}
					else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_ONLY)
					{
						// Buying without using skips the boss-space check and only refreshes GP,
						// resources and the item list.
						if (mItemPrice > nsCommon.ComUser.ComUserGetGP())
						{
							SetNextDialog(eDialogType.GP);
						}
						else
						{
							nsStronghold.ComStronghold.Sound.PlaySeOK ();

							nsStronghold.ComStronghold.NetMain.SendNetItemBuy(mItemId);
							nsStronghold.ComStronghold.NetMain.SendNetResourceInfo();
							nsStronghold.ComStronghold.NetMain.SendNetGetGp();
							nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
							SetNextDialog(eDialogType.BUY_ONLY_COMPLETE);
						}
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}


			case eSequence.BOSSTICKETBOSSMAXERR_BUYUSE:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					// After the limit error in the buy variant, the flow always ends on the
					// purchase-failure window.
					SetNextDialog(eDialogType.BOSSTICKETUSEBUYFAILURE01);
				}
				break;
			}

			//! ボスランクアップ　遭遇待機選択
			case eSequence.BOSSRANKUP_INREADINESS_SELECT:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
					{
						// Readiness is requested first, and the event battle info and detail are
						// then requested so the entered state is visible when the flow ends.
						nsStronghold.ComStronghold.NetMain.SendSetInReadiness();
						nsStronghold.ComStronghold.SendNetEventBattleInfo();
						nsStronghold.ComStronghold.SendNetEventBattleDetail();
						SetNextDialog(eDialogType.BOSSRANKUP_INREADINESS_ENTER);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			//! ボスランクアップ　後半部変更
			case eSequence.BOSSRANKUP_CHANGEHALFBATTLE_SELECT:
			{
				if (MenuDialog_Base.Result != MenuDialog_Base.eResult.INVALID)
				{
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_OK)
					{
						// The half-battle type is toggled between 1 and 2 by sending the other
						// value. For example, a current type of 1 sends 2.
						if(nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1)
						{
							nsStronghold.ComStronghold.NetMain.SendChangeHalfBattle(2);
						}
						else if(nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 2)
						{
							nsStronghold.ComStronghold.NetMain.SendChangeHalfBattle(1);
						}
						else
						{
							// Any other type only logs, but the refresh requests and the entered
							// window below still go ahead.
							nsCommon.ComDebugLog.LogError("It can not be battle type!");
						}
						nsStronghold.ComStronghold.SendNetEventBattleInfo();
						nsStronghold.ComStronghold.SendNetEventBattleDetail();
						SetNextDialog(eDialogType.BOSSRANKUP_CHANGEHALFBATTLE_ENTER);
					}
					else
					{
						mResult = eResult.CANCEL;
						mSequence = eSequence.CLOSE_WAIT;
					}
				}
				break;
			}

			case eSequence.BOSSRANKUP_NOTICE_ENTER_CONTACT:
			{
				// Waits for the notice and refresh requests sent by the BOSSRANKUP_NOTICE_ENTER
				// case, then shows the notice window.
				if(nsStronghold.ComStronghold.NetMain.GetQueCount() <= 0 ){
					OpenDialog(eDialogType._BOSSRANKUP_NOTICE_ENTER);
				}
				break;
			}
		}
	}

	//! エラーに対応したダイアログを開く
	public bool OpenDialogError (int errorCode)
	{
		// Maps a server result code to an error window and returns whether a window was opened.
		// Code 0 and unmapped codes return false and open nothing, which CLOSE_WAIT uses to fall
		// back to the queued dialog.
		bool result = true;
		switch (errorCode) {
			case 0:		// 通信エラー
				result = false;
				break;
			case 146:	// 資材貯蔵量超過エラー
				// The opened window replaces the current flow; since OpenDialog itself may defer,
				// the window appears once the previous one has closed.
				OpenDialog (StrongholdItemDialog.eDialogType.RESOURCE_UP_ERROR);
				break;
			case 181:	// 弾薬貯蔵量超過エラー
				OpenDialog (StrongholdItemDialog.eDialogType.AMMO_MAX_UP_ERROR);
				break;
			case 182:	// 燃料貯蔵量超過エラー
				OpenDialog (StrongholdItemDialog.eDialogType.FUEL_MAX_UP_ERROR);
				break;
			case 407:	// 商品販売終了エラー
				OpenDialog(StrongholdItemDialog.eDialogType.BUY_SALE_ERROR);
				// A sale-ended error also requests the shop tab list again, so the ended product
				// can drop out of the list.
				nsStronghold.ComStronghold.NetMain.SendNetItemGetTabList();
				break;
			case 408:	// 商品販売期間エラー
				OpenDialog(StrongholdItemDialog.eDialogType.BUY_DAY_LIMIT_ERROR);
				break;
			default:
				result = false;
				break;
		}

		return result;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 報酬受取りエラーに対応したダイアログを開く.
	/// </summary>
	/// <returns>結果.</returns>
	/// <param name="errorCode">エラーコード.</param>
	/////////////////////////////////////////////////////////////////////////
	public bool OpenDialogRewardError(int errorCode)
	{
		// Same pattern as OpenDialogError for reward-receiving codes: true when a window was
		// opened, false for any other code, including 0.
		bool result = true;

		switch(errorCode)
		{
			// Codes 142 and 143 both lead to the item over-limit window.
			case 142:		// 報酬私有アイテムエラー
			case 143:		// 報酬私有アイテムエラー2
				OpenDialog(StrongholdItemDialog.eDialogType.REWARD_ERROR_ITEM);
				break;

			case 210:		// 報酬カードエラー
				OpenDialog(StrongholdItemDialog.eDialogType.REWARD_ERROR_CARD);
				break;

			case 236:		// 報酬チケットエラー
				OpenDialog(StrongholdItemDialog.eDialogType.REWARD_ERROR_TICKET);
				break;

			case 237:		// 報酬アイテム数、チケット数両方エラー
				OpenDialog(StrongholdItemDialog.eDialogType.REWARD_ERROR_ITEM_TICKET);
				break;

			case 238:		// 報酬カードプールエラー
				OpenDialog(StrongholdItemDialog.eDialogType.REWARD_ERROR_CARD_POOL);
				break;

			case 401:	// 報酬資材エラー
				OpenDialog(StrongholdItemDialog.eDialogType.REWARD_ERROR_RESOURCE);
				break;

			default:
				result = false;
				break;
		}

		return result;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 使用ダイアログを開く.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogUse(int itemId)
	{
		// The flag is only true while this method runs, so OpenDialog sees it solely for a dialog
		// built in this call.
		mForItemMenu = true;

		// The item id picks the dialog type. An id with no case here opens nothing, and the flag
		// is simply reset.
		switch ((nsStronghold.ItemData.eItemId)itemId)
		{
			case nsStronghold.ItemData.eItemId.AMMO_RECOVERY_S:						// 弾薬補給
				OpenDialog(StrongholdItemDialog.eDialogType.AMMO_S);
				break;

			case nsStronghold.ItemData.eItemId.AMMO_RECOVERY:						// 弾薬補給
				OpenDialog(StrongholdItemDialog.eDialogType.AMMO);
				break;

			case nsStronghold.ItemData.eItemId.FUEL_RECOVERY_S:						// 燃料補給
				OpenDialog(StrongholdItemDialog.eDialogType.FUEL_S);
				break;

			case nsStronghold.ItemData.eItemId.FUEL_RECOVERY:						// 燃料補給
				OpenDialog(StrongholdItemDialog.eDialogType.FUEL);
				break;

			case nsStronghold.ItemData.eItemId.AMMO_MAX_UP_3:						// 弾薬貯蔵量アップ 3日
				// For the timed storage, production and storage-move items, mItemId is set to a
				// fixed value before opening, because those OpenDialog cases read mItemId without
				// setting it. The recovery, build and card cases set mItemId themselves.
				mItemId = 5;
				OpenDialog(StrongholdItemDialog.eDialogType.AMMO_MAX_UP);
				break;

			case nsStronghold.ItemData.eItemId.AMMO_MAX_UP_7:						// 弾薬貯蔵量アップ 7日
				mItemId = 6;
				OpenDialog(StrongholdItemDialog.eDialogType.AMMO_MAX_UP);
				break;

			case nsStronghold.ItemData.eItemId.AMMO_MAX_UP_30:						// 弾薬貯蔵量アップ 30日
				mItemId = 7;
				OpenDialog(StrongholdItemDialog.eDialogType.AMMO_MAX_UP);
				break;

			case nsStronghold.ItemData.eItemId.FUEL_MAX_UP_3:						// 燃料貯蔵量アップ 3日
				mItemId = 8;
				OpenDialog(StrongholdItemDialog.eDialogType.FUEL_MAX_UP);
				break;

			case nsStronghold.ItemData.eItemId.FUEL_MAX_UP_7:						// 燃料貯蔵量アップ 7日
				mItemId = 9;
				OpenDialog(StrongholdItemDialog.eDialogType.FUEL_MAX_UP);
				break;

			case nsStronghold.ItemData.eItemId.FUEL_MAX_UP_30:						// 燃料貯蔵量アップ 30日
				mItemId = 10;
				OpenDialog(StrongholdItemDialog.eDialogType.FUEL_MAX_UP);
				break;

			case nsStronghold.ItemData.eItemId.BUILD_MAX_UP:						// 施設建造キューアップ
				OpenDialog(StrongholdItemDialog.eDialogType.BUILD_ADD);
				break;

			case nsStronghold.ItemData.eItemId.BUILD_COMPLETE:						// 施設建造短縮
				OpenDialog(StrongholdItemDialog.eDialogType.BUILD_COMPLETE);
				break;

			case nsStronghold.ItemData.eItemId.BUILD_15_MIN:						// 施設建造時間短縮 15分
			case nsStronghold.ItemData.eItemId.BUILD_30_MIN:						// 施設建造時間短縮 30分
			case nsStronghold.ItemData.eItemId.BUILD_3_HOUR:						// 施設建造時間短縮 3時間
			case nsStronghold.ItemData.eItemId.BUILD_6_HOUR:						// 施設建造時間短縮 6時間
			case nsStronghold.ItemData.eItemId.BUILD_12_HOUR:						// 施設建造時間短縮 12時間
				// The time-reduction items keep the passed id, so the BUILD_REDUCTION window and
				// later use request refer to the exact item chosen.
				mItemId = itemId;
				OpenDialog(StrongholdItemDialog.eDialogType.BUILD_REDUCTION);
				break;

			case nsStronghold.ItemData.eItemId.FOOD_UP_3:							// 食料産出量アップ 3日
				mItemId = 101;
				OpenDialog(StrongholdItemDialog.eDialogType.FOOD_UP);
				break;

			case nsStronghold.ItemData.eItemId.FOOD_UP_7:							// 食料産出量アップ 7日
				mItemId = 102;
				OpenDialog(StrongholdItemDialog.eDialogType.FOOD_UP);
				break;

			case nsStronghold.ItemData.eItemId.FOOD_UP_30:							// 食料産出量アップ 30日
				mItemId = 103;
				OpenDialog(StrongholdItemDialog.eDialogType.FOOD_UP);
				break;

			case nsStronghold.ItemData.eItemId.STEEL_UP_3:							// 鉄鋼産出量アップ 3日
				mItemId = 104;
				OpenDialog(StrongholdItemDialog.eDialogType.STEEL_UP);
				break;

			case nsStronghold.ItemData.eItemId.STEEL_UP_7:							// 鉄鋼産出量アップ 7日
				mItemId = 105;
				OpenDialog(StrongholdItemDialog.eDialogType.STEEL_UP);
				break;

			case nsStronghold.ItemData.eItemId.STEEL_UP_30:							// 鉄鋼産出量アップ 30日
				mItemId = 106;
				OpenDialog(StrongholdItemDialog.eDialogType.STEEL_UP);
				break;

			case nsStronghold.ItemData.eItemId.RAGNITE_UP_3:						// ラグナイト産出量アップ 3日
				mItemId = 107;
				OpenDialog(StrongholdItemDialog.eDialogType.RAGNITE_UP);
				break;

			case nsStronghold.ItemData.eItemId.RAGNITE_UP_7:						// ラグナイト産出量アップ 7日
				mItemId = 108;
				OpenDialog(StrongholdItemDialog.eDialogType.RAGNITE_UP);
				break;

			case nsStronghold.ItemData.eItemId.RAGNITE_UP_30:						// ラグナイト産出量アップ 30日
				mItemId = 109;
				OpenDialog(StrongholdItemDialog.eDialogType.RAGNITE_UP);
				break;

			case nsStronghold.ItemData.eItemId.CARD_MAX_UP:							// カード保管庫収容枠アップ
				OpenDialog(StrongholdItemDialog.eDialogType.CARD_ADD);
				break;

			case nsStronghold.ItemData.eItemId.BOSSTICKET:							// ボス出現チケット
				mItemId = (int)nsStronghold.ItemData.eItemId.BOSSTICKET;
				OpenDialog(StrongholdItemDialog.eDialogType.BOSSTICKETUSE);
				break;
			case nsStronghold.ItemData.eItemId.BOSSTICKET_EVENT:					// ボス出現イベントチケット
				// The event ticket's id is stored here, but the BOSSTICKETUSE case in OpenDialog
				// sets mItemId to the regular ticket when it runs, so name and price come from the
				// regular ticket.
				mItemId = (int)nsStronghold.ItemData.eItemId.BOSSTICKET_EVENT;
				OpenDialog(StrongholdItemDialog.eDialogType.BOSSTICKETUSE);
				break;

			case nsStronghold.ItemData.eItemId.MOVE_STOCK_3:						// カード保管庫移動 3日
				mItemId = 110;
				OpenDialog(StrongholdItemDialog.eDialogType.CARD_MOVE);
				break;

			case nsStronghold.ItemData.eItemId.MOVE_STOCK_7:						// カード保管庫移動 7日
				mItemId = 111;
				OpenDialog(StrongholdItemDialog.eDialogType.CARD_MOVE);
				break;

			case nsStronghold.ItemData.eItemId.MOVE_STOCK_30:						// カード保管庫移動 30日
				mItemId = 112;
				OpenDialog(StrongholdItemDialog.eDialogType.CARD_MOVE);
				break;
		}

		// Reset right after the call so later dialogs opened from other places build the
		// buy-or-use variant.
		mForItemMenu = false;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 課金アイテム購入＆使用時の警告ダイアログ.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogItemBuyUse(nsStronghold.ItemData.eItemId itemId)
	{
		// The id is stored before the lookup so the BUY_USE window and the requests Update sends
		// refer to it even when no product data is found.
		mItemId = (int)itemId;

		nsStronghold.TabProductInfo pDat = nsStronghold.ComStronghold.GetProductDataFromItemId(itemId);
		// Without product data the name and price from the previous flow stay in place; the
		// BUY_USE case then treats the product as GP-paid.
		if(pDat != null)
		{
			mItemName = pDat.productName;
			mItemPrice = pDat.price;
		}

		OpenDialog(StrongholdItemDialog.eDialogType.BUY_USE);
	}

	public void OpenDialogItemBuyUse(int itemId)
	{
		// Integer overload that casts the id and delegates.
		OpenDialogItemBuyUse((nsStronghold.ItemData.eItemId) itemId);
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 課金アイテム購入＆支払いGP確認ダイアログ.
	/// </summary>
	/// <param name="name">アイテム名.</param>
	/// <param name="gp">支払いGP.</param>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogGpUseConfilm(string name, int gp)
	{
		// The name and price given here are shown as-is. The GP_USE window becomes a plain YES_NO
		// when mUseGpConfilmStep is 0, and a BUY step otherwise.
		mItemName = name;
		mItemPrice = gp;
		OpenDialog (StrongholdItemDialog.eDialogType.GP_USE);
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 交易ダイアログを開く.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogBuy(int itemId)
	{
		// Opens the amount window for a shop purchase rather than a common menu, and reads name
		// and unit price from product data.
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		mItemId = itemId;
		mItemName = nsStronghold.ComStronghold.GetProductName(mItemId);
		mItemPrice = nsStronghold.ComStronghold.GetProductPrice(mItemId);
		mUseGpConfilmStep = 0;
		// The confirmation step starts at 0 and becomes 1 only for products whose buyCurrency is
		// 1. Those purchases pass through the GP_USE confirmation in Update before the buy request
		// is sent.
		if(nsStronghold.ComStronghold.GetProductData(mItemId).buyCurrency == 1)
		{
			mUseGpConfilmStep = 1;
		}

		mResult = eResult.INVALID;

		// The amount window is created first, and the component is then cast to
		// MenuDialogItemAmount, so MenuDialog_Base must hold that window right after
		// InstanceItemAmount.
		MenuDialogItemAmount.InstanceItemAmount();
		var menu = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
		menu.Initialize (MenuDialogItemAmount.eMode.ITEM_BUY, itemId);

		// BUY is set directly, without OpenDialog, so the deferral check and the menu sounds there
		// do not apply here.
		mSequence = eSequence.BUY;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 売却ダイアログを開く.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogSell(int itemId)
	{
		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		mItemId = itemId;
		mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
		mItemPrice = nsStronghold.ComStronghold.GetItemSellPrice(mItemId);
		// Set to false here because the equip case is handled in the amount window; both branches
		// below open the same amount window.
		mItemEquip = false;	// 個数選択で行うのでここはfalse

		mResult = eResult.INVALID;

		// A sell price of 0 opens the SELL dialog instead, whose case shows the cannot-sell
		// warning because mItemPrice is 0.
		if (mItemPrice == 0)
		{
			OpenDialog(StrongholdItemDialog.eDialogType.SELL);
		}
		else if (mItemEquip)
		{
			MenuDialogItemAmount.InstanceItemAmount();
			var menu = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
			menu.Initialize (MenuDialogItemAmount.eMode.ITEM_SELL, itemId);

			mSequence = eSequence.SELL;
		}
		else
		{
			// The amount window sets ItemAmount, which the SELL state and SELL_COMPLETE read
			// later.
			MenuDialogItemAmount.InstanceItemAmount();
			var menu = (MenuDialogItemAmount)MenuDialog_Base.GetComponent();
			menu.Initialize (MenuDialogItemAmount.eMode.ITEM_SELL, itemId);

			mSequence = eSequence.SELL;
		}
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 資金不足
	/// </summary>
	/// <param name="name"></param>
	/////////////////////////////////////////////////////////////////////////
	public void OpenLackDialog(string name)
	{
		mItemName = name;
		// Shows the ST shortage message with the given name filled in.
		OpenDialog(StrongholdItemDialog.eDialogType.ST);
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// GP購入ダイアログを開く.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogGpBuy()
	{
		// iOS and other phones open the in-app charge screen; any other platform opens the payment
		// page through HttpAdrData and ends with CANCEL at once, leaving the sequence unchanged.
		if (nsCommon.Common.CheckIos()) {

			OpenGpCharge ();

		} else if (nsCommon.Common.CheckPhone()) {

			OpenGpCharge ();

		} else {
			HttpAdrData.SetOpenWindowPayment ();
			mResult = eResult.CANCEL;
		}

	}


	void OpenGpCharge ()
	{
		// The result is cleared and the charge screen created and initialised before GP_CHARGE is
		// set, so Update only polls a screen that already exists.
		mResult = eResult.INVALID;

		StrongholdCharge.Instance();
		var charge = StrongholdCharge.GetComponent();
		charge.Initialize();

		mSequence = eSequence.GP_CHARGE;
	}


	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 施設建造短縮用ダイアログを開く.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogBuildTime()
	{
		mResult = eResult.INVALID;

		// The build-time picker is an item-select window in BUILD_TIME mode; the chosen item goes
		// through the ITEM_SELECT state in Update.
		MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_ITEM_SELECT);
		var menu = (MenuDialogItemSelect)MenuDialog_Base.GetComponent();
		menu.Initialize(MenuDialogItemSelect.eMode.BUILD_TIME);

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		mSequence = eSequence.ITEM_SELECT;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 弾薬補給用ダイアログを開く.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogAmmoRecovery()
	{
		mResult = eResult.INVALID;

		// Same item-select window in ammo recovery mode; the recovery and warning variants differ
		// only in mode and sound.
		MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_ITEM_SELECT);
		var menu = (MenuDialogItemSelect)MenuDialog_Base.GetComponent();
		menu.Initialize(MenuDialogItemSelect.eMode.AMMO_RECOVERY);

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		mSequence = eSequence.ITEM_SELECT;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 燃料補給用ダイアログを開く.
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogFuelRecovery()
	{
		mResult = eResult.INVALID;

		MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_ITEM_SELECT);
		var menu = (MenuDialogItemSelect)MenuDialog_Base.GetComponent();
		menu.Initialize(MenuDialogItemSelect.eMode.FUEL_RECOVERY);

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		mSequence = eSequence.ITEM_SELECT;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 弾薬補給用ダイアログを開く.(警告)
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogAmmoRecoveryWarning()
	{
		mResult = eResult.INVALID;

		MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_ITEM_SELECT);
		var menu = (MenuDialogItemSelect)MenuDialog_Base.GetComponent();
		menu.Initialize(MenuDialogItemSelect.eMode.AMMO_RECOVERY_WARNING);

		// The warning variants play the warning sound instead of the menu-open sound.
		nsStronghold.ComStronghold.Sound.PlaySeWarning();

		mSequence = eSequence.ITEM_SELECT;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 燃料補給用ダイアログを開く.(警告)
	/// </summary>
	/////////////////////////////////////////////////////////////////////////
	public void OpenDialogFuelRecoveryWarning()
	{
		mResult = eResult.INVALID;

		MenuDialog_Base.Instance(nsResource.DialogResource.eType.SCRIPT_OBJ_ITEM_SELECT);
		var menu = (MenuDialogItemSelect)MenuDialog_Base.GetComponent();
		menu.Initialize(MenuDialogItemSelect.eMode.FUEL_RECOVERY_WARNING);

		nsStronghold.ComStronghold.Sound.PlaySeWarning();

		mSequence = eSequence.ITEM_SELECT;
	}

	/// <summary>
	/// ダイアログを開く.
	/// </summary>
	/// <param name="type">ダイアログタイプ種別.</param>
	/// 
	public void OpenDialog (eDialogType type)
	{
		// GP_CHARGE goes to the platform charge path and never builds a common window.
		if (type == eDialogType.GP_CHARGE) {
			OpenDialogGpBuy ();
			return;
		}

		mResult = eResult.INVALID;

		// Only when no other window has an unread result (MenuDialog_Base reports CLOSE or
		// INVALID) is the dialog built now. Otherwise the type is queued and shown by CLOSE_WAIT
		// after that window closes.
		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE ||
		              MenuDialog_Base.Result == MenuDialog_Base.eResult.INVALID) {

		} else {
			SetNextDialog(type);
			return ;
		}

		MenuDialogCommon menu = null;

		// These four types do not build a common window here. BOSSTICKETUSE and
		// BOSSRANKUP_NOTICE_ENTER only send requests, and the two area-select types either open
		// the area picker or build their own window, so menu stays null for them.
		if(type != eDialogType.BOSSTICKETUSE &&
		   type != eDialogType.BOSSRANKUP_NOTICE_ENTER &&
		   type != eDialogType.BOSSTICKETUSEAREASELECT &&
		   type != eDialogType.BOSSTICKETBUYUSEAREASELECT) {
			MenuDialog_Base.Instance();
			menu = (MenuDialogCommon)MenuDialog_Base.GetComponent();
			// MuteSEFlag is held true while the window is set up and cleared at the end, after
			// this method has played its own sound.
			menu.MuteSEFlag = true;
			menu.Initialize();
		}

		// Set by warning cases that keep a YES/NO or buy layout, so the warning sound plays even
		// though the sequence is not WARNING.
		bool warningSe = false;

		switch (type)
		{
			// 資源補給・貯蔵量拡張

			case eDialogType.AMMO_S:													// 弾薬補給 小
				// Each resource case sets the item, looks up its name and price, and then decides
				// between a warning, a use confirmation and a buy offer.
				mItemId = (int)nsStronghold.ItemData.eItemId.AMMO_RECOVERY_S;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// Checks run in order: a full store, then no remaining uses, then the
				// confirmation. For example, when current ammo equals the maximum, only the OK
				// warning is shown whatever the use count.
				if (nsStronghold.ComStronghold.GetAmmoCurrent() == nsCommon.ComUser.ComUserGetAmmoMax())
				{
					// 貯蔵量がMAXなら使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_2);
					mSequence = eSequence.WARNING;
				}
				else if (nsStronghold.ComStronghold.SupplyAmmoUseNum == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_1);
					mSequence = eSequence.WARNING;
				}
				else
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
					mSequence = eSequence.USE;
				}
				break;

			case eDialogType.AMMO:														// 弾薬補給
				mItemId = (int)nsStronghold.ItemData.eItemId.AMMO_RECOVERY;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// The full-size item adds two branches after the warnings. From the item menu it
				// shows a plain confirmation; elsewhere it offers use when items are held and a GP
				// buy offer otherwise.
				if (nsStronghold.ComStronghold.GetAmmoCurrent() == nsCommon.ComUser.ComUserGetAmmoMax())
				{
					// 貯蔵量がMAXなら使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_2);
					mSequence = eSequence.WARNING;
				}
				else if (nsStronghold.ComStronghold.SupplyAmmoMaxUseNum == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_1);
					mSequence = eSequence.WARNING;
				}
				else if(mForItemMenu)
				{
					// アイテム画面からは使用確認
					SetDialogUseConfilm(menu);
				}
				else if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.AMMO_RECOVERY) > 0)
				{
					// The message shows how many of the item are held.
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_1, nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					// With none in stock the window switches to the GP layout and offers
					// buy-and-use, buy-only or cancel at mItemPrice.
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_1, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}			
				break;

			case eDialogType.FUEL_S:													// 燃料補給 小
				mItemId = (int)nsStronghold.ItemData.eItemId.FUEL_RECOVERY_S;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsStronghold.ComStronghold.GetFuelCurrent() == nsCommon.ComUser.ComUserGetFuelMax())
				{
					// 貯蔵量がMAXなら使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_2);
					mSequence = eSequence.WARNING;
				}
				else if (nsStronghold.ComStronghold.SupplyFuelUseNum == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_1);
					mSequence = eSequence.WARNING;
				}
				else
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
					mSequence = eSequence.USE;
				}			
				break;

			case eDialogType.FUEL:														// 燃料補給
				mItemId = (int)nsStronghold.ItemData.eItemId.FUEL_RECOVERY;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsStronghold.ComStronghold.GetFuelCurrent() == nsCommon.ComUser.ComUserGetFuelMax())
				{
					// 貯蔵量がMAXなら使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_2);
					mSequence = eSequence.WARNING;
				}
				else if (nsStronghold.ComStronghold.SupplyFuelMaxUseNum == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_1);
					mSequence = eSequence.WARNING;
				}
				else if(mForItemMenu)
				{
					// アイテム画面からは使用確認
					SetDialogUseConfilm(menu);
				}
				else if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.FUEL_RECOVERY) > 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_2, nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_2, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}			
				break;

			// Storage and production boosts rely on mItemId set earlier by OpenDialogUse; their
			// window always asks for a plain use confirmation.
			case eDialogType.AMMO_MAX_UP:												// 弾薬貯蔵量アップ
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
				mSequence = eSequence.USE;
				break;

			case eDialogType.FUEL_MAX_UP:												// 燃料貯蔵量アップ
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
				mSequence = eSequence.USE;
				break;

			// 生産量アップ

			case eDialogType.FOOD_UP:													// 食料産出量アップ
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// A production boost still running blocks another one of the same kind; for
				// example, any remaining food boost time above 0 shows the warning.
				if (nsStronghold.ComStronghold.GetFoodItemTimeCurrent () > 0) {
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage (nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_6);
					mSequence = eSequence.WARNING;
				} else {
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
					mSequence = eSequence.USE;
				}
				break;

			case eDialogType.STEEL_UP:													// 鉄鋼産出量アップ
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsStronghold.ComStronghold.GetSteelItemTimeCurrent () > 0) {
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage (nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_6);
					mSequence = eSequence.WARNING;
				} else {
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
					mSequence = eSequence.USE;
				}
				break;

			case eDialogType.RAGNITE_UP:												// ラグナイト産出量アップ
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsStronghold.ComStronghold.GetRagniteItemTimeCurrent () > 0) {
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage (nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_6);
					mSequence = eSequence.WARNING;
				} else {
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
					mSequence = eSequence.USE;
				}
				break;

			// 建設系

			case eDialogType.BUILD_ADD:													// 施設建造キューアップ
				mItemId = (int)nsStronghold.ItemData.eItemId.BUILD_MAX_UP;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// Use is blocked when the construction queue size already equals the system
				// maximum.
				if (nsStronghold.ComStronghold.ConstructionQueMax == nsStronghold.ComStronghold.GetSystemConstructionQueueMax())
				{
					// 建造量がMAXなら使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_3);
					mSequence = eSequence.WARNING;
				}
				else if(mForItemMenu)
				{
					// アイテム画面からは使用確認
					SetDialogUseConfilm(menu);
				}
				else if(nsStronghold.ComStronghold.GetItemCount(mItemId) > 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_4, nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_4, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}			
				break;

			case eDialogType.BUILD_COMPLETE:											// 施設建造短縮
				mItemId = (int)nsStronghold.ItemData.eItemId.BUILD_COMPLETE;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// Completing construction needs at least one queued building; an empty queue shows
				// the warning.
				if (nsStronghold.ComStronghold.ConstructionQueCount == 0)
				{
					// 建造キューが無ければ使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_5);
					mSequence = eSequence.WARNING;
				}
				else if(mForItemMenu)
				{
					// アイテム画面からは使用確認
					SetDialogUseConfilm(menu);
				}
				else if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.BUILD_COMPLETE) > 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_3, nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_3, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}			
				break;

			case eDialogType.BUILD_REDUCTION:											// 施設建造時間短縮
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// The time-reduction window shows a warning on an empty queue and a confirmation
				// from the item menu. When neither applies, no buttons are added and the sequence
				// is not changed here.
				if (nsStronghold.ComStronghold.ConstructionQueCount == 0)
				{
					// 建造キューが無ければ使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_5);
					mSequence = eSequence.WARNING;
				}
				else if(mForItemMenu)
				{
					SetDialogUseConfilm(menu);
				}			
				break;


			// カード保管庫収容枠アップ

			case eDialogType.CARD_ADD:													// カード保管庫収容枠アップ
				mItemId = (int)nsStronghold.ItemData.eItemId.CARD_MAX_UP;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// Card storage growth is blocked once the user's limit reaches the system maximum.
				if (nsCommon.ComUser.ComUserGetCardMaxNum() >= nsStronghold.ComStronghold.GetSystemCardMaxNumMax())
				{
					// パック数がMAXなら使用不可
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_4);
					mSequence = eSequence.WARNING;
				}
				else if(mForItemMenu)
				{
					// アイテム画面からは使用確認
					SetDialogUseConfilm(menu);
				}
				else if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.CARD_MAX_UP) > 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_5, nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_5, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}			
				break;

			case eDialogType.AMMO_WARNING:
				mItemId = (int)nsStronghold.ItemData.eItemId.AMMO_RECOVERY;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				// Unlike the AMMO case, this warning variant never checks whether the store is
				// full or whether it was opened from the item menu, and it always plays the
				// warning sound.
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsStronghold.ComStronghold.SupplyAmmoMaxUseNum == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_1_1);
					mSequence = eSequence.WARNING;
				}
				else if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.AMMO_RECOVERY) > 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_1_2,
						nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_1_2, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}
				break;

			case eDialogType.FUEL_WARNING:
				mItemId = (int)nsStronghold.ItemData.eItemId.FUEL_RECOVERY;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsStronghold.ComStronghold.SupplyFuelMaxUseNum == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_1_2);
					mSequence = eSequence.WARNING;
				}
				else if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.FUEL_RECOVERY) > 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(
						nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_2_2,
						nsStronghold.ComStronghold.GetItemCount(mItemId));
					mSequence = eSequence.USE;
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
					menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_2_2, mItemPrice);
					mSequence = eSequence.BUY_USE;
				}			
				break;

			case eDialogType.BUILD_ADD_WARNING:											// 施設建造キュー追加警告
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_BUILD_QUEUE_MAX);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.CARD_ADD_WARNING:											// カード保管庫パック拡張警告
				mItemId = (int)nsStronghold.ItemData.eItemId.CARD_MAX_UP;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsCommon.ComUser.ComUserGetCardMaxNum() >= nsStronghold.ComStronghold.GetSystemCardMaxNumMax())
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_MAX_OVER2);
					mSequence = eSequence.WARNING;
				}
				else
				{
					// Below the card maximum, the LIMIT button is offered so the user can go on to
					// expand storage; the WARNING_USE state turns that press into the CARD_ADD
					// dialog.
					menu.AddButton(MenuDialog_Base.eButtonType.LIMIT);
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_MAX_OVER);
					mSequence = eSequence.WARNING_USE;
				}
				break;

			case eDialogType.CARD_ADD_POOL_WARNING:										// カード保管庫パック報酬所持枚数超過警告
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_MAX_OVER3);
				// YES_NO lets the caller read COMPLETE or CANCEL to decide whether to discard
				// cards and take the reward.
				mSequence = eSequence.YES_NO;
				break;

			// No window content is set here; menu is still created and the sound check below runs
			// with the current sequence.
			case eDialogType.BUILD_ADD_ERROR:											// 施設建造キュー追加エラー
				break;

			case eDialogType.REWARD_ERROR_CARD:											// カード保管庫報酬受取り枚数超過エラー
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				if (nsCommon.ComUser.ComUserGetCardMaxNum() >= nsStronghold.ComStronghold.GetSystemCardMaxNumMax())
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_CARD_2);
					mSequence = eSequence.WARNING;
				}
				else
				{
					menu.AddButton(MenuDialog_Base.eButtonType.LIMIT);
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_CARD);
					mSequence = eSequence.WARNING_USE;
				}
				break;

			case eDialogType.REWARD_ERROR_CARD_POOL:									// カードプール報酬受取り枚数超過エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_CARD_3);
				mSequence = eSequence.OK;
				break;

			case eDialogType.REWARD_ERROR_ITEM:											// 報酬受取り私有アイテム数超過エラー
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				// The message gets the item limit and one more than it. For example, a limit of
				// 200 passes 200 and 201.
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_ITEM, nsStronghold.ComStronghold.GetSystemItemMaxNum(), nsStronghold.ComStronghold.GetSystemItemMaxNum() + 1);
				mSequence = eSequence.RECV;
				break;

			case eDialogType.REWARD_ERROR_RESOURCE:										// 資材報酬受取り枚数超過エラー
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_RESOURCE);
				mSequence = eSequence.RECV;
				break;

			case eDialogType.REWARD_ERROR_TICKET:										// チケット報酬受取り枚数超過エラー
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_TICKET);
				mSequence = eSequence.RECV;
				break;

			case eDialogType.REWARD_ERROR_ITEM_TICKET:									// アイテム数、チケット数両方超過エラー
				warningSe = true;
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_MESSAGE_RECV_REWARD_OVER_TICKET);
				// Shares the ticket message with REWARD_ERROR_TICKET but uses RECV_2, so a yes
				// leads to the item over-limit window as a second step.
				mSequence = eSequence.RECV_2;
				break;

			case eDialogType.AMMO_MAX_UP_ERROR:											// 弾薬貯蔵量超過エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_4);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.FUEL_MAX_UP_ERROR:											// 燃料貯蔵量超過エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_4);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.RESOURCE_UP_ERROR:											// 資材貯蔵量超過エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_6);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.BOSSTICKETUSE:												// ボス出現チケット
				mItemId = (int)nsStronghold.ItemData.eItemId.BOSSTICKET;
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);

				// Both requests are queued and the window is built later by _BOSSTICKETUSE, once
				// BOSSTICKETINFO_CONTACT sees the queue empty.
				nsStronghold.ComStronghold.NetMain.SendNetItemGetPersonalList();
				nsStronghold.ComStronghold.NetMain.SendGetBossTicketInfo();

				mSequence = eSequence.BOSSTICKETINFO_CONTACT;
				break;

			case eDialogType._BOSSTICKETUSE:
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// Remaining uses are the limit minus the uses so far, clamped at 0; for example, a
				// limit of 3 with 5 used gives -2, shown as 0.
				int LeftUseCts = (nsStronghold.ComStronghold.BossTicketInfo.limitUseCount - nsStronghold.ComStronghold.BossTicketInfo.userUseCount);
				if(LeftUseCts < 0 ){LeftUseCts = 0;}
				// The USE button is added disabled when no uses remain or when neither regular nor
				// event tickets are held. After it, the buy button is disabled when availableGP is
				// 0, and cancel is always enabled.
				if(LeftUseCts <= 0 || ( nsStronghold.ComStronghold.GetItemCount((int)nsStronghold.ItemData.eItemId.BOSSTICKET) <= 0 && nsStronghold.ComStronghold.GetItemCount((int)nsStronghold.ItemData.eItemId.BOSSTICKET_EVENT) <= 0 ) )
				{
					menu.AddButton(MenuDialog_Base.eButtonType.USE,false);
				}
				else
				{
					menu.AddButton(MenuDialog_Base.eButtonType.USE);
				}

				//gpチェック
				if( nsStronghold.ComStronghold.BossTicketInfo.availableGP == 0 ){
					menu.AddButton(MenuDialog_Base.eButtonType.BUYGP,false);
				}else{
					menu.AddButton(MenuDialog_Base.eButtonType.BUYGP);
				}

				menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);

				// When event tickets are held, the message also shows their count next to the
				// remaining uses and regular tickets.
				if(nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.BOSSTICKET_EVENT) > 0){
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_8_EVENT,LeftUseCts,nsStronghold.ComStronghold.GetItemCount(mItemId),nsStronghold.ComStronghold.GetItemCount(nsStronghold.ItemData.eItemId.BOSSTICKET_EVENT));
				}else{
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_8,LeftUseCts,nsStronghold.ComStronghold.GetItemCount(mItemId));
				}
				mSequence = eSequence.BOSSTICKETUSE;
				break;

			case eDialogType.BOSSTICKETUSEAREASELECT:	//ボス出現チケットエリア選択開く
			case eDialogType.BOSSTICKETBUYUSEAREASELECT://ボス出現チケット購入＆エリア選択開く
				// With no battle area, or a null list, a common window is built here, since this
				// type skipped the one above. The buy variant goes to the empty-area state, which
				// ends on the purchase-failure window; the use variant just shows OK.
				if(nsStronghold.ComStronghold.BossTicketInfo.battleAreaList == null ||
				   nsStronghold.ComStronghold.BossTicketInfo.battleAreaList.Length <= 0){
					MenuDialog_Base.Instance();
					menu = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					menu.MuteSEFlag = true;
					menu.Initialize();
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_11);
					if(type == eDialogType.BOSSTICKETBUYUSEAREASELECT)
					{
						mSequence = eSequence.BOSSTICKETAREASELECTBUYEMPTYAREA;
					}
					else
					{
						mSequence = eSequence.OK;
					}
				}
				else
				{
					// The area ids are copied from battleAreaList in order into the array the
					// picker is set up with.
					int[] AreaIds = new int[nsStronghold.ComStronghold.BossTicketInfo.battleAreaList.Length];					
					for(int i = 0;i < nsStronghold.ComStronghold.BossTicketInfo.battleAreaList.Length;i++){
						AreaIds[i] = nsStronghold.ComStronghold.BossTicketInfo.battleAreaList[i].areaId;
					}

					// Setup must come before Open; the picker's state is then polled by the
					// area-select states in Update.
					m_AreaSelectDialog.Setup(AreaIds);
					m_AreaSelectDialog.Open();

					if(type == eDialogType.BOSSTICKETBUYUSEAREASELECT)
					{
						mSequence = eSequence.BOSSTICKETAREASELECTBUYUSE;
					}
					else
					{
						mSequence = eSequence.BOSSTICKETAREASELECT;
					}
				}
				break;


			case eDialogType.BOSSTICKETBUYUSE:											// ボス出現チケット購入＆使用
				// Here the remaining count is compared without clamping, so any value of 0 or
				// below disables buy-and-use; buy-only is disabled when availableGP is 0.
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
				//使用制限チェック
				if( (nsStronghold.ComStronghold.BossTicketInfo.limitUseCount - nsStronghold.ComStronghold.BossTicketInfo.userUseCount) <= 0 )
				{
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE,false);
				}
				else
				{
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
				}

				//gpチェック
				if( nsStronghold.ComStronghold.BossTicketInfo.availableGP == 0 ){
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY,false);
				}else{
					menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
				}

				menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_8, nsStronghold.ComStronghold.GetItemPrice(mItemId) );
				mSequence = eSequence.BOSSTICKETBUYUSE;
				break;

			case eDialogType.BOSSTICKETUSECOMPLATE:										// ボス出現チケット使用完了
			{
					// The area name comes from row bossAreaId, column 0 of the area name table,
					// using the boss info returned by the ticket use.
					string BossAreaName = nsMAP_PARAM.AreaNameImport.m_AreaNameStr[(int)nsStronghold.ComStronghold.UseBossTicket.bossInfo.bossAreaId, 0];
	
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_10,
						BossAreaName,
						nsStronghold.ComStronghold.UseBossTicket.bossInfo.bossName 
					);
				mSequence = eSequence.COMPLETE;
				break;
			}

			case eDialogType.BOSSTICKETUSEBOSSMAXERR_BUYUSE:						// ボス出現チケット購入＆使用：ボス出現超過エラー
			case eDialogType.BOSSTICKETUSEBOSSMAXERR:									// ボス出現チケット使用：ボス出現超過エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_7);
				// The buy variant goes to a state that ends on the purchase-failure window; the
				// plain variant just shows OK.
				if(type == eDialogType.BOSSTICKETUSEBOSSMAXERR_BUYUSE)
				{
					mSequence = eSequence.BOSSTICKETBOSSMAXERR_BUYUSE;
				}
				else
				{
					mSequence = eSequence.OK;
				}
				break;

			case eDialogType.BOSSTICKETUSEBUYFAILURE01:									// ボス出現チケット購入＆使用：購入失敗01
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_8);
				mSequence = eSequence.OK;
				break;

			case eDialogType.BOSSTICKETUSEBUYFAILURE02:									// ボス出現チケット購入＆使用：購入失敗02
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_9);
				mSequence = eSequence.OK;
				break;

			case eDialogType.BOSSTICKETUSEFAILURE:										// ボス出現チケット使用失敗
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_10);
				mSequence = eSequence.OK;
				break;

			case eDialogType.BOSSRANKUP_INREADINESS_SELECT:								// ボスランクアップ　遭遇待機選択
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
				menu.AddCheckBox(nsCommon.Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_INREADINESS_CHECKBOX));
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_INREADINESS_SELECT);
				mSequence = eSequence.BOSSRANKUP_INREADINESS_SELECT;
				break;

			case eDialogType.BOSSRANKUP_INREADINESS_ENTER:								// ボスランクアップ　遭遇待機開始
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_INREADINESS_ENTER);
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.BOSSRANKUP_CHANGEHALFBATTLE_SELECT:						// ボスランクアップ　後半部変更選択
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
				// The select window names the half battle the player would switch to: the late
				// half when the current type is 1, the first half otherwise.
				if(nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1){
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_CHANGEHALFBATTLE_SELECT, nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleName);
				}else{
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_CHANGEHALFBATTLE_SELECT, nsStronghold.ComStronghold.EventBattleInfo.firstHalfBattleName);
				}
				mSequence = eSequence.BOSSRANKUP_CHANGEHALFBATTLE_SELECT;
				break;

			case eDialogType.BOSSRANKUP_CHANGEHALFBATTLE_ENTER:							// ボスランクアップ　後半部変更開始
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				// Shown after the switch request, so here type 1 names the first half and other
				// values name the late half, the reverse of the select window.
				if(nsStronghold.ComStronghold.EventBattleInfo.currentHalfBattleType == 1){
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_CHANGEHALFBATTLE_ENTER, nsStronghold.ComStronghold.EventBattleInfo.firstHalfBattleName);
				}else{
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_CHANGEHALFBATTLE_ENTER, nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleName);
				}
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.BOSSRANKUP_NOTICE_ENTER:									// ボスランクアップ　速報開始
				// Only the requests are queued here; _BOSSRANKUP_NOTICE_ENTER shows the window
				// after BOSSRANKUP_NOTICE_ENTER_CONTACT sees the queue empty.
				nsStronghold.ComStronghold.NetMain.SendSetLateHalfBattleNotice();
				nsStronghold.ComStronghold.SendNetEventBattleInfo();
				nsStronghold.ComStronghold.SendNetEventBattleDetail();
				mSequence = eSequence.BOSSRANKUP_NOTICE_ENTER_CONTACT;
				break;

			case eDialogType._BOSSRANKUP_NOTICE_ENTER:									// ボスランクアップ　速報開始
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BOSSRANKUP_NOTICE_ENTER, nsStronghold.ComStronghold.EventBattleInfo.lateHalfBattleName);
				mSequence = eSequence.COMPLETE;
				break;

				case eDialogType.CARD_MOVE:													// カード保管庫移動
				mItemName = nsStronghold.ComStronghold.GetItemName(mItemId);
				mItemPrice = nsStronghold.ComStronghold.GetItemPrice(mItemId);
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// Any remaining storage-move time blocks another move item and shows the warning.
				if (nsStronghold.ComStronghold.GetCardStockMoveTime() > 0) {
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage (nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_WARNING_6);
					mSequence = eSequence.WARNING;
				} else {
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
					mSequence = eSequence.USE;
				}
				break;

			// BUYNACK関係の処理
			case eDialogType.BUY_SALE_ERROR:											// 商品販売終了エラー
				// The purchase error windows below only inform; OpenDialogError opens them from
				// server codes.
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_SALE_END);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.BUY_DAY_LIMIT_ERROR:										// 商品販売期間エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_DAY_LIMIT);
				mSequence = eSequence.WARNING;
				break;

			// 交易

			case eDialogType.GP:														// GP不足
				// The GP shortage window offers the charge screen through BUY_POINT, handled by
				// the GP state.
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
				menu.AddButton(MenuDialog_Base.eButtonType.BUY_POINT);
				menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_LACK_GP);
				mSequence = eSequence.GP;
				break;

			case eDialogType.TP:														// TP不足
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_LACK_TP);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.DCT:														// DCT不足
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_LACK_DCT);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.ST:														// ST不足
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_LACK_ST, mItemName);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.ITEM_HAD:													// 要アイテムなし
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_HAVE);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.ITEM_MAX:													// 要アイテム数上限超え
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_MAX);
				mSequence = eSequence.WARNING;
				break;

			case eDialogType.BUY_USE:													// 課金アイテム購入・使用
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
				menu.AddButton(MenuDialog_Base.eButtonType.BUY_ONLY);
				menu.AddButton(MenuDialog_Base.eButtonType.CANCEL);

				nsStronghold.TabProductInfo pDat = nsStronghold.ComStronghold.GetProductDataFromItemId(mItemId);
				// DCT-priced products keep the normal window and message 6; all others, including
				// missing product data, switch to the GP window with message 7.
				if(pDat != null && pDat.buyCurrency == 2)
				{
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_6, mItemName, mItemPrice);
				}
				else
				{
					menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_BUY_7, mItemName, mItemPrice);
				}

				mSequence = eSequence.BUY_USE;
				break;

			case eDialogType.USE_COMPLETE:												// 課金アイテム使用完了
				// The item is deducted locally before the message. mItemId 0 skips the deduction.
				if (mItemId != 0)
				{
					nsStronghold.ComStronghold.UseItem(mItemId);
				}

				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_COMPLETE_1, mItemName);
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.BUY_USE_COMPLETE:											// 課金アイテム購入・使用完了
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_COMPLETE_2, mItemName);
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.BUY:														// 課金アイテム購入
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_BUY_CONFILM, mItemName);
				// This BUY window skips the GP confirmation step, so the yes press sends the
				// purchase with the current ItemAmount.
				mUseGpConfilmStep = 0;
				mSequence = eSequence.BUY;
				break;

			case eDialogType.BUY_ONLY_COMPLETE:											// 課金アイテム購入のみ完了
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_COMPLETE, mItemName);
				// Purchase-only completion ends through the OK state and so gives CANCEL rather
				// than COMPLETE.
				mSequence = eSequence.OK;
				break;

			case eDialogType.BUY_COMPLETE:												// 課金アイテム購入完了
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_COMPLETE, mItemName);
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.BUY_COMPLETE_2:											// 課金アイテム購入完了（数量あり）
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				// The count shown is the static ItemAmount from the amount window.
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_COMPLETE_2, mItemName, MenuDialogItemAmount.ItemAmount);
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.BETA_TEST:												// β版：購入できないダイアログ
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_GP_BETA_TEST);
				mSequence = eSequence.WARNING;
				break;

			// 売却

			case eDialogType.SELL:														// 売却
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				// A sell price of 0 shows the cannot-sell warning; otherwise the message depends
				// on mItemEquip, with both using the SELL state.
				if (mItemPrice == 0)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.OK);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SELL_ITEM_WARNING);
					mSequence = eSequence.WARNING;
				}
				else if (mItemEquip)
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SELL_ITEM_CONFILM_2, mItemName, mItemPrice);
					mSequence = eSequence.SELL;
				}
				else
				{
					menu.AddButton(MenuDialog_Base.eButtonType.YES);
					menu.AddButton(MenuDialog_Base.eButtonType.NO);
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SELL_ITEM_CONFILM_1, mItemName, mItemPrice);
					mSequence = eSequence.SELL;
				}
				break;

			case eDialogType.SELL_COMPLETE:												// 売却完了
				// The sold amount is deducted locally, again skipped when mItemId is 0, and the
				// same amount picks the message.
				if (mItemId != 0)
				{
					nsStronghold.ComStronghold.UseItem(mItemId, MenuDialogItemAmount.ItemAmount);
				}

				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				if (MenuDialogItemAmount.ItemAmount == 1)
				{
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SELL_ITEM_COMPLETE, mItemName);
				}
				else
				{
					menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_SELL_ITEM_COMPLETE_2, mItemName, MenuDialogItemAmount.ItemAmount);
				}
				mSequence = eSequence.COMPLETE;
				break;

			case eDialogType.GP_USE:													// GP消費確認
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
				menu.AddButton(MenuDialog_Base.eButtonType.YES);
				menu.AddButton(MenuDialog_Base.eButtonType.NO);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_GP_CONFILM, mItemName, mItemPrice);
				// With step 0 this is a standalone confirmation whose answer the caller reads from
				// Result. Otherwise it is the second step of the shop purchase, and the BUY state
				// sends the request on yes.
				if(mUseGpConfilmStep == 0)
				{
					mSequence = eSequence.YES_NO;
				}
				else
				{
					mSequence = eSequence.BUY;
				}
				break;

			case eDialogType.CARD_BUYNUM_OVER:													// 課金アイテム購入時のカード枚数超過エラー
				menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				menu.AddButton(MenuDialog_Base.eButtonType.OK);
				menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_MAX_OVER4);
				mSequence = eSequence.WARNING;
				break;
		}

		// The warning sound plays for warning states or flagged cases. Otherwise the menu sound
		// plays, except for GP_USE, which is silent.
		if (mSequence == eSequence.WARNING || mSequence == eSequence.WARNING_USE || warningSe)
		{
			nsStronghold.ComStronghold.Sound.PlaySeWarning();
		}
		else if (type != eDialogType.GP_USE)
		{
			nsStronghold.ComStronghold.Sound.PlaySeMenuOn();
		}

		// menu is null for the types that built no common window, so only created windows have the
		// flag cleared.
		if(menu != null){
			menu.MuteSEFlag = false;
		}

	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// ボス殲滅時のダイアログの表示
	/// </summary>
	/// <param name="cmdArgs"></param>
	public void SetDialogHugeBossDefeat(params object[] cmdArgs)
	{
		// Builds the boss-defeat window directly instead of through OpenDialog, with the same
		// deferral rule when another window still has an unread result.
		mResult = eResult.INVALID;


		if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE ||
		              MenuDialog_Base.Result == MenuDialog_Base.eResult.INVALID) {

		} else {
			SetNextDialog(eDialogType.HUGEBOSSDEFEAT);
			return ;
		}

		MenuDialogCommon menu = null;
		MenuDialog_Base.Instance();
		menu = (MenuDialogCommon)MenuDialog_Base.GetComponent();
		menu.MuteSEFlag = true;
		menu.Initialize();
		menu.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
		menu.AddButton(MenuDialog_Base.eButtonType.OK);

		// Two arguments fill the point-break message and one fills the break message; any other
		// count leaves the window without a message. The window ends through COMPLETE.
		if( cmdArgs.Length == 2)
		{
			menu.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_MESSAGE_POINT_BREAK,cmdArgs[0],cmdArgs[1]);
		}
		else if( cmdArgs.Length == 1)
		{
			menu.SetMessage (nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_MESSAGE_BREAK,cmdArgs[0]);
		}

		mSequence = eSequence.COMPLETE;

		nsStronghold.ComStronghold.Sound.PlaySeMenuOn();

		menu.MuteSEFlag = false;
	}

	/// <summary>
	/// Shared by the OpenDialog cases opened from the item menu: adds yes and no, asks to confirm
	/// using mItemName, and sets USE so Update sends the use request on yes.
	/// </summary>
	private void SetDialogUseConfilm(MenuDialogCommon dialog)
	{
		dialog.AddButton(MenuDialog_Base.eButtonType.YES);
		dialog.AddButton(MenuDialog_Base.eButtonType.NO);
		dialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_USE_ITEM_CONFILM, mItemName);
		mSequence = eSequence.USE;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// アイテム使用可能かどうかのチェック.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/// <returns>チェック結果 true=可.</returns>
	/////////////////////////////////////////////////////////////////////////
	private bool CheckItemUse(nsStronghold.ItemData.eItemId itemId)
	{
		// Only the listed items have a precondition; any other id, including the event boss
		// ticket, counts as usable.
		switch (itemId)
		{
			case nsStronghold.ItemData.eItemId.AMMO_RECOVERY_S:					// 弾薬補給(小)
			case nsStronghold.ItemData.eItemId.AMMO_RECOVERY:					// 弾薬補給
				// Recovery items are blocked only when the current amount equals the maximum.
				if (nsStronghold.ComStronghold.GetAmmoCurrent() == nsCommon.ComUser.ComUserGetAmmoMax())
				{
					// 貯蔵量がMAXなら使用不可
					return false;
				}
				break;

			case nsStronghold.ItemData.eItemId.FUEL_RECOVERY_S:					// 燃料補給(小)
			case nsStronghold.ItemData.eItemId.FUEL_RECOVERY:					// 燃料補給
				if (nsStronghold.ComStronghold.GetFuelCurrent() == nsCommon.ComUser.ComUserGetFuelMax())
				{
					// 貯蔵量がMAXなら使用不可
					return false;
				}
				break;

			case nsStronghold.ItemData.eItemId.BUILD_COMPLETE:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_15_MIN:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_30_MIN:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_3_HOUR:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_6_HOUR:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_12_HOUR:					// 施設建造時間短縮
				// All construction-related items need at least one building in the queue.
				if (nsStronghold.ComStronghold.ConstructionQueCount == 0)
				{
					// 建造キューが無ければ使用不可
					return false;
				}
				break;
			case nsStronghold.ItemData.eItemId.BOSSTICKET:
				// The regular boss ticket needs a free boss space in the last fetched
				// BossTicketInfo, so that info must have been requested first.
				if (nsStronghold.ComStronghold.BossTicketInfo.existencBossSpace == 0)
				{
					// 空き枠が無ければ使用不可
					return false;
				}
				break;

		}

		// 使用可能
		return true;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// アイテム使用可能かどうかのチェック.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/// <returns>チェック結果 true=可.</returns>
	/////////////////////////////////////////////////////////////////////////
	private bool CheckItemUse(int itemId)
	{
		// Integer overload that casts the id and delegates.
		return CheckItemUse((nsStronghold.ItemData.eItemId)itemId);
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 施設建造時間に関わるアイテムかのチェック.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/// <returns>チェック結果 true=施設建造.</returns>
	/////////////////////////////////////////////////////////////////////////
	private bool CheckItemBuildReducation(nsStronghold.ItemData.eItemId itemId)
	{
		// True for BUILD_COMPLETE and the five time-reduction items; Update then also refreshes
		// facility, construction, quest and division data.
		bool result = false;
		switch (itemId)
		{
			case nsStronghold.ItemData.eItemId.BUILD_COMPLETE:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_15_MIN:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_30_MIN:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_3_HOUR:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_6_HOUR:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_12_HOUR:					// 施設建造時間短縮
				result = true;
				break;
		}
		return result;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 施設建造時間に関わるアイテムかのチェック.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/// <returns>チェック結果 true=施設建造.</returns>
	/////////////////////////////////////////////////////////////////////////
	private bool CheckItemBuildReducation(int itemId)
	{
		return CheckItemBuildReducation((nsStronghold.ItemData.eItemId)itemId);
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 警告ダイアログタイプを取得.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/// <returns>警告ダイアログタイプ.</returns>
	/////////////////////////////////////////////////////////////////////////
	private eDialogType GetWarningDialogType(nsStronghold.ItemData.eItemId itemId)
	{
		// Picks the dialog that explains why an item could not be used. Ids without a case, such
		// as the storage boosts, fall back to AMMO.
		eDialogType type = eDialogType.AMMO;

		switch (itemId)
		{
			case nsStronghold.ItemData.eItemId.AMMO_RECOVERY_S:						// 弾薬補給
			case nsStronghold.ItemData.eItemId.AMMO_RECOVERY:						// 弾薬補給
				type = eDialogType.AMMO;
				break;

			case nsStronghold.ItemData.eItemId.FUEL_RECOVERY_S:						// 燃料補給
			case nsStronghold.ItemData.eItemId.FUEL_RECOVERY:						// 燃料補給
				type = eDialogType.FUEL;
				break;

			case nsStronghold.ItemData.eItemId.BUILD_COMPLETE:					// 施設建造時間短縮
				type = eDialogType.BUILD_COMPLETE;
				break;

			case nsStronghold.ItemData.eItemId.BUILD_15_MIN:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_30_MIN:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_3_HOUR:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_6_HOUR:					// 施設建造時間短縮
			case nsStronghold.ItemData.eItemId.BUILD_12_HOUR:					// 施設建造時間短縮
				type = eDialogType.BUILD_REDUCTION;
				break;
		}

		return type;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 警告ダイアログタイプを取得.
	/// </summary>
	/// <param name="itemId">アイテムID.</param>
	/// <returns>警告ダイアログタイプ.</returns>
	/////////////////////////////////////////////////////////////////////////
	private eDialogType GetWarningDialogType(int itemId)
	{
		// Integer overload that casts the id and delegates.
		return GetWarningDialogType((nsStronghold.ItemData.eItemId)itemId);
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 連続ダイアログで表示するダイアログタイプを設定.
	/// </summary>
	/// <param name="type">ダイアログタイプ.</param>
	/////////////////////////////////////////////////////////////////////////
	private void SetNextDialog(eDialogType type)
	{
		// Moving to CLOSE_WAIT is what makes Update open the stored type once the current window
		// has closed and the network queue has drained.
		mNextDialogType = type;
		mSequence = eSequence.CLOSE_WAIT;
	}

	/////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// ダイアログが閉じ終わったかを取得.
	/// </summary>
	/// <returns>取得結果.</returns>
	/////////////////////////////////////////////////////////////////////////
	public bool IsClosed()
	{
		// True only in WAIT; CLOSE_WAIT and every dialog state count as still open.
		return mSequence == eSequence.WAIT;
	}
}
