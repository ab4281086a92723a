/*
 * Runs a frame-driven state machine for expanding storage with the STOCK_ITEM_TYPE item, either
 * using an owned one or buying one with GP first. ComDisp2dCardStockItemSetStartReq arms it,
 * ComDisp2dCardStockItemContMain must then be called once per frame to advance it, and
 * ComDisp2dCardStockItemChkControl reports whether it is still running. All state is static: the
 * current step plus a per-step frame counter. Dialogs and server requests are polled frame by
 * frame, and a failed server request fades out and moves to the logout scene.
 */
using System;
using nsCommon;
using nsStronghold;
using nsNet;

namespace nsCommon
{
	internal static class ComDisp2dCardStockItem
	{
		////////////////////////////////////////////////////////////////////////
		// アイテム:倉庫拡張
		////////////////////////////////////////////////////////////////////////
		//　倉庫のタイプ
		public const ItemData.eItemId	STOCK_ITEM_TYPE = ItemData.eItemId.MOVE_STOCK_3;
		// 進行中？
		private static eStep m_MainStep = eStep.NONE;
		// 進行時間
		private static int m_CntMainStep = 0;
		// ステータス
		private static bool m_StockCompFg = false;

		public enum eStep : int
		{
			NONE = 0,
			INIT_START = 1,
			GET_GP = 2,
			SHOP = 3,
			WAIT_BUY1_A = 4,
			WAIT_BUY2_A = 5,
			WAIT_BUY1_B = 6,
			WAIT_BUY2_B = 7,
			WAIT_BUY1_C = 8,
			WAIT_BUY2_C = 9,
			GP_SHORTAGE = 10,
			GP_BUY = 11,
			WAIT_GP = 12,
			USE_ITEM = 13,
			WAIT_ITEM = 14,
			AFTER_ITEM = 15,
			NUM = 16,
		}
		////////////////////////////////////////////////////////////////////////
		// 倉庫拡張
		////////////////////////////////////////////////////////////////////////
		private static void ComDisp2dCardStockItemSetMainStep(eStep step)
		{
			// アイテム:倉庫拡張処理 ０％
			m_MainStep = step;
			// ContMain increments the counter before its switch, so after this reset each new step
			// sees 1 on its first frame, which is when SHOP and USE_ITEM build their dialogs.
			m_CntMainStep = 0;
		}
		/// <summary>
		/// Overwrites any step in progress and restarts at INIT_START with the counter reset.
		/// </summary>
		public static void ComDisp2dCardStockItemSetStartReq()
		{
			// 呼出し側で排他処理を行うこと
			ComDisp2dCardStockItemSetMainStep(eStep.INIT_START);
		}
		public static bool ComDisp2dCardStockItemChkControl()
		{
			// アイテム:倉庫拡張処理中か？
			if (m_MainStep == eStep.NONE) {
				return false;
			} else {
				return true;
			}
		}
		/// <summary>
		/// Returns false only when idle; on the frame a step moves to NONE it still returns true,
		/// and the next call returns false.
		/// </summary>
		public static bool ComDisp2dCardStockItemContMain()
		{
			// アイテム:倉庫拡張処理中か？
			if (m_MainStep == eStep.NONE) {
				return false;
			}
			// 進行時間を加算
			Common.AddCount(ref m_CntMainStep, 1);

			string strPrice;
			string strItemBonus;
			int iRetCode;
			int iOwnItemCount = ComStronghold.GetItemCount(STOCK_ITEM_TYPE);
			int iItemPrice = ComStronghold.GetProductPrice((int)STOCK_ITEM_TYPE);
			switch (m_MainStep) {
			case eStep.INIT_START:
				// 倉庫拡張確認
				m_StockCompFg = false;
				// A positive move time ends the run at once without a dialog. Otherwise, an owned
				// count of zero takes the purchase path and any other count goes to the use
				// dialog.
				if (ComStronghold.GetCardStockMoveTime() > 0) {
					ComDisp2dCardStockItemSetMainStep(eStep.NONE);
				}
				// 所有チェック
				else if (iOwnItemCount == 0) {
					// 所有していない場合
					ComDisp2dCardStockItemSetMainStep(eStep.GET_GP);
				} else {
					// 所有している場合
					ComDisp2dCardStockItemSetMainStep(eStep.USE_ITEM);
				}
				break;
			// These three steps share one GP request and differ only on completion: GET_GP goes to
			// SHOP, WAIT_BUY1_C ends the run, and WAIT_BUY2_C goes to USE_ITEM.
			case eStep.GET_GP:
			case eStep.WAIT_BUY1_C:
			case eStep.WAIT_BUY2_C:
				// 消費GP取得
				switch (Common.GetComNet().ComNetGetGp(out iRetCode)) {
				// eWAIT keeps the step, so the same request is polled again next frame. In every
				// server step, a result other than eWAIT or eCOMP fades out and logs out with
				// iRetCode.
				case nsNet.ComNetMain.eAccessStep.eWAIT:
					break;
				case nsNet.ComNetMain.eAccessStep.eCOMP:
					// 倉庫拡張
					if (m_MainStep == eStep.WAIT_BUY1_C) {
						ComDisp2dCardStockItemSetMainStep(eStep.NONE);
					} else if (m_MainStep == eStep.WAIT_BUY2_C) {
						ComDisp2dCardStockItemSetMainStep(eStep.USE_ITEM);
					} else {
						ComDisp2dCardStockItemSetMainStep(eStep.SHOP);
					}
					break;
				default:
					GUIFader.StartFadeOut(0.0f);
					Common.SetLogoutScene(0, iRetCode);
					break;
				}
				break;
			case eStep.SHOP:
				//購入画面
				if (m_CntMainStep == 1) {
					// The dialog is built only on the first frame of the step; later frames just
					// poll MenuDialog_Base.Result.
					strItemBonus = ComStronghold.GetProductName((int)STOCK_ITEM_TYPE);
					strPrice = iItemPrice.ToString();

					MenuDialog_Base.Instance();
					MenuDialogCommon scriptMenuDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					scriptMenuDialog.Initialize();
					scriptMenuDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_GP);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.BUY_USE);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.BUY);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					scriptMenuDialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_STOCK_IN_BUY,
						new Object[] { strItemBonus, strPrice });
					Common.GetComSound().SetWarning();
				}
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_USE) {
					// Both buy buttons compare the price with the user's GP before any request is
					// sent. For example, a price of 500 against 300 GP leads to GP_SHORTAGE.
					if (iItemPrice > ComUser.ComUserGetGP()) {
						// GPショート
						ComDisp2dCardStockItemSetMainStep(eStep.GP_SHORTAGE);
					} else {
						// 拡張して使う
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_BUY2_A);
					}
				} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY) {
					if (iItemPrice > ComUser.ComUserGetGP()) {
						// GPショート
						ComDisp2dCardStockItemSetMainStep(eStep.GP_SHORTAGE);
					} else {
						// 拡張する
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_BUY1_A);
					}
				} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL) {
					// Cancel writes the step directly, so the counter is not reset until the next
					// start request.
					m_MainStep = eStep.NONE;
				}
				break;
			// The buy chain runs A (buy one item), then B (fetch the personal item list), then C
			// (fetch GP). The 1 or 2 in the step name is kept through the chain so that C knows
			// whether to stop or go on to use the item.
			case eStep.WAIT_BUY1_A:
			case eStep.WAIT_BUY2_A:
				// 倉庫拡張
				switch (Common.GetComNet().ComNetSetItemBuy(out iRetCode,
															(int)STOCK_ITEM_TYPE, 1)) {
				case nsNet.ComNetMain.eAccessStep.eWAIT:
					break;
				case nsNet.ComNetMain.eAccessStep.eCOMP:
					if (m_MainStep == eStep.WAIT_BUY1_A) {
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_BUY1_B);
					} else {
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_BUY2_B);
					}
					break;
				default:
					GUIFader.StartFadeOut(0.0f);
					Common.SetLogoutScene(0, iRetCode);
					break;
				}
				break;
			case eStep.WAIT_BUY1_B:
			case eStep.WAIT_BUY2_B:
				// 所持アイテムリスト取得
				switch (Common.GetComNet().ComNetGetPersonalItemList(out iRetCode)) {
				case nsNet.ComNetMain.eAccessStep.eWAIT:
					break;
				case nsNet.ComNetMain.eAccessStep.eCOMP:
					if (m_MainStep == eStep.WAIT_BUY1_B) {
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_BUY1_C);
					} else {
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_BUY2_C);
					}
					break;
				default:
					GUIFader.StartFadeOut(0.0f);
					Common.SetLogoutScene(0, iRetCode);
					break;
				}
				break;
			case eStep.GP_SHORTAGE:
				// しばらくしてから
				if (m_CntMainStep < 15) {
					break;
				}
				// The counter counts ContMain calls in this step, so the dialog appears on the
				// 15th call and its result is polled only from then on.
				if (m_CntMainStep == 15) {
					MenuDialog_Base.Instance();
					MenuDialogCommon scriptMenuDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					scriptMenuDialog.Initialize();
					scriptMenuDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.BUY_POINT);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					scriptMenuDialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_BUY_ITEM_LACK_GP,
															new Object[] { });
					Common.GetComSound().SetWarning();
				}
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_BUY_POINT) {
					ComDisp2dCardStockItemSetMainStep(eStep.GP_BUY);
				} else if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL) {
					ComDisp2dCardStockItemSetMainStep(eStep.NONE);
				}
				break;
			case eStep.GP_BUY:
				// しばらくしてから
				if (m_CntMainStep < 15) {
					break;
				}
				if (m_CntMainStep == 15) {
					// On iOS or a phone, the charge screen opens and WAIT_GP waits on it;
					// elsewhere a payment window opens and the run ends at once.
					if (Common.CheckIos()) {
						ComDisp2dCardStockItemContGpCharge();
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_GP);
					} else if (Common.CheckPhone()) {
						ComDisp2dCardStockItemContGpCharge();
						ComDisp2dCardStockItemSetMainStep(eStep.WAIT_GP);
					} else {
						// EＭＢＥＤ
						HttpAdrData.SetOpenWindowPayment();
						ComDisp2dCardStockItemSetMainStep(eStep.NONE);
					}
				}
				break;
			case eStep.WAIT_GP:
				// Any other result keeps waiting. An error logs out with a fixed code instead of a
				// server return code.
				if (StrongholdCharge.Result == StrongholdCharge.eResult.PRESS_RETURN) {
					ComDisp2dCardStockItemSetMainStep(eStep.NONE);
				} else if (StrongholdCharge.Result == StrongholdCharge.eResult.ERROR) {
					GUIFader.StartFadeOut(0.0f);
					Common.SetLogoutScene(0, 10000);
				}
				break;
			case eStep.USE_ITEM:
				//使用確認
				if (m_CntMainStep == 1) {
					// Here strPrice holds the owned count, not a price: owning 2 passes the
					// product name and the string 2 to the message.
					strItemBonus = ComStronghold.GetProductName((int)STOCK_ITEM_TYPE);
					strPrice = iOwnItemCount.ToString();

					MenuDialog_Base.Instance();
					MenuDialogCommon scriptMenuDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					scriptMenuDialog.Initialize();
					scriptMenuDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.YES);
					scriptMenuDialog.AddButton(MenuDialog_Base.eButtonType.CANCEL);
					scriptMenuDialog.SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_STOCK_IN_USE,
						new Object[] { strItemBonus, strPrice });
					Common.GetComSound().SetWarning();
				}
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
					// アイテム使用
					ComDisp2dCardStockItemSetMainStep(eStep.WAIT_ITEM);
				} else if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_CANCEL) {
					ComDisp2dCardStockItemSetMainStep(eStep.NONE);
				}
				break;
			// Uses one STOCK_ITEM_TYPE item with 0 as the last argument. The run ends only after
			// the resource request in AFTER_ITEM completes.
			case eStep.WAIT_ITEM:
				// アイテム使用
				switch (Common.GetComNet().ComNetSetItemUse(out iRetCode, 
															(int)STOCK_ITEM_TYPE, 0)) {
				case nsNet.ComNetMain.eAccessStep.eWAIT:
					break;
				case nsNet.ComNetMain.eAccessStep.eCOMP:
					ComDisp2dCardStockItemSetMainStep(eStep.AFTER_ITEM);
					break;
				default:
					GUIFader.StartFadeOut(0.0f);
					Common.SetLogoutScene(0, iRetCode);
					break;
				}
				break;
			case eStep.AFTER_ITEM:
				// リソース情報取得
				switch (Common.GetComNet().ComNetGetResourceInfo(out iRetCode)) {
				case nsNet.ComNetMain.eAccessStep.eWAIT:
					break;
				case nsNet.ComNetMain.eAccessStep.eCOMP:
					ComDisp2dCardStockItemSetMainStep(eStep.NONE);
					break;
				default:
					GUIFader.StartFadeOut(0.0f);
					Common.SetLogoutScene(0, iRetCode);
					break;
				}
				break;
			}
			return true;
		}
		/// <summary>
		/// Creates and initializes the StrongholdCharge screen whose Result WAIT_GP then polls.
		/// </summary>
		private static void ComDisp2dCardStockItemContGpCharge()
		{
			StrongholdCharge.Instance();
			StrongholdCharge scriptStrongholdCharge = StrongholdCharge.GetComponent();
			scriptStrongholdCharge.Initialize();
		}
	}
}
