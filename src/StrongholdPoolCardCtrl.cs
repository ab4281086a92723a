/*
 * Keeps a local, sortable copy of the stronghold pool cards and sends lock, sell and take-out
 * requests for them. Start must run first: it creates the sorter and sets the sequence that Update
 * steps through on each call. Update requests the pool list and waits for it, then CardListCreate
 * wraps each card in an stCardData that keeps its own lock and check flags. Sort then builds
 * mDispList from the same wrapper objects through CardSortPoolList. The Send methods only stage
 * arrays in fields and set mSequence; Update sends pending lock changes first, then the sell or
 * move, and after either one it reloads the pool list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using nsCommon;
using nsNet;
using nsStronghold;

public class StrongholdPoolCardCtrl
{
	public delegate void EnterDelegate();

	/// <summary>
	/// Fills its fields from Sort's arguments so the Comparison methods can read the sort type,
	/// order and arm; the list reference is dropped again before Sort returns.
	/// </summary>
	public class CardSortPoolList
	{
		/// <summary>
		/// mCard is the card the comparisons read; mArg travels with it through the sort, and the
		/// outer Sort stores the stCardData wrapper there so it can rebuild its display list in
		/// sorted order.
		/// </summary>
		public class CardParamData
		{
			public Owner2Card mCard;
			public object mArg;
		}

		List<CardParamData> mCardList;
		eCardSort1 mType;
		eCardSort2 mOrder;
		eUnitArm mArm;

		public CardSortPoolList()
		{
		}

		/// <summary>
		/// Sorts _cardList in place with List.Sort. Each stat comparison falls back to the master
		/// id on ties. Arm types go to Journal_ARM instead, which can also remove entries from the
		/// caller's list. A type with no case leaves the list as it was.
		/// </summary>
		public void Sort(eCardSort1 _type, eCardSort2 _order, List<CardParamData> _cardList)
		{
			mCardList = _cardList;
			mType = _type;
			mOrder = _order;

			switch (mType)
			{
				case eCardSort1.eTOTAL_POW: mCardList.Sort(Comparison_Power); break;
				case eCardSort1.eRARE: mCardList.Sort(Comparison_Rare); break;
				case eCardSort1.eCLASS: mCardList.Sort(Comparison_Class); break;
				case eCardSort1.eCARD_LEVEL: mCardList.Sort(Comparison_CardLevel); break;
				case eCardSort1.eORDER_LEVEL: mCardList.Sort(Comparison_OrderLevel); break;
				case eCardSort1.ePOT_LEVEL: mCardList.Sort(Comparison_PotentialLevel); break;
				case eCardSort1.eCOST: mCardList.Sort(Comparison_Cost); break;
				case eCardSort1.eCARD_GET: mCardList.Sort(Comparison_GetCard); break;
				case eCardSort1.eORDER_NO: mCardList.Sort(Comparison_Order); break;
				case eCardSort1.ePOT_NO: mCardList.Sort(Comparison_PotentialNo); break;
				case eCardSort1.ePUBLIC: Journal_ARM(eUnitArm.ePUBLIC); break;
				case eCardSort1.eSCOUT: Journal_ARM(eUnitArm.eSCOUT); break;
				case eCardSort1.eTROOPER: Journal_ARM(eUnitArm.eTROOPER); break;
				case eCardSort1.eLANCER: Journal_ARM(eUnitArm.eLANCER); break;
				case eCardSort1.eENGINEER: Journal_ARM(eUnitArm.eENGINEER); break;
				case eCardSort1.eARMORTECH: Journal_ARM(eUnitArm.eARMORTECH); break;
				case eCardSort1.eSNIPER: Journal_ARM(eUnitArm.eSNIPER); break;
				case eCardSort1.eFENCER: Journal_ARM(eUnitArm.eFENCER); break;
				case eCardSort1.eTANK: Journal_ARM(eUnitArm.eTANK); break;
				case eCardSort1.eHEAVYARMOR: Journal_ARM(eUnitArm.eHEAVYARMOR); break;
				case eCardSort1.eV2: Journal_ARM(eUnitArm.eV2); break;
				case eCardSort1.eSUPPORTER: Journal_ARM(eUnitArm.eSUPPORTER); break;
			}

			// Releases the caller's list so the sorter does not hold it after returning.
			mCardList = null;
		}

		/// <summary>
		/// Tie-breaker for every other comparison. It always orders by master card parameter 0
		/// ascending, whatever mOrder is, and returns the raw result; mOrder is switched and then
		/// restored so the caller's order survives the call.
		/// </summary>
		int Comparison_CardMasterID(CardParamData x, CardParamData y)
		{
			int result;
			eCardSort2 old_order = mOrder;
			mOrder = eCardSort2.eASCENDING;
			int id_x = x.mCard.GetMasterCard().GetParam(0);
			int id_y = y.mCard.GetMasterCard().GetParam(0);

			if (id_x > id_y)
			{
				result = 1;
			}
			else if (id_x < id_y)
			{
				result = -1;
			}
			else
			{
				result = 0;
			}

			CheckOrder(result);
			mOrder = old_order;
			return result;
		}

		/// <summary>
		/// Total power is the primary key. For example, power 500 against 300 gives CheckOrder(1):
		/// ascending puts x after y, and any other order returns -1 and puts x first.
		/// </summary>
		int Comparison_Power(CardParamData x, CardParamData y)
		{
			int power_x = x.mCard.GetTotalPower();
			int power_y = y.mCard.GetTotalPower();

			if (power_x > power_y)
			{
				return CheckOrder(1);
			}
			else if (power_x < power_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		int Comparison_Rare(CardParamData x, CardParamData y)
		{
			// The key is the master unit's parameter 1 mapped through
			// CommonSortData.GetRareToSort, not the raw value.
			int rare_x = CommonSortData.GetRareToSort(x.mCard.GetMasterUnit().GetParam(1));
			int rare_y = CommonSortData.GetRareToSort(y.mCard.GetMasterUnit().GetParam(1));

			if (rare_x > rare_y)
			{
				return CheckOrder(1);
			}
			else if (rare_x < rare_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		int Comparison_Class(CardParamData x, CardParamData y)
		{
			int class_x = x.mCard.GetParam(11);
			int class_y = y.mCard.GetParam(11);

			if (class_x > class_y)
			{
				return CheckOrder(1);
			}
			else if (class_x < class_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		int Comparison_CardLevel(CardParamData x, CardParamData y)
		{
			int level_x = x.mCard.GetParam(1);
			int level_y = y.mCard.GetParam(1);

			if (level_x > level_y)
			{
				return CheckOrder(1);
			}
			else if (level_x < level_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		/// <summary>
		/// The order level (param 3) counts only while param 2 is above zero. A card with level 5
		/// and param 2 of 0 compares as level 0, ties with real level-0 cards, and then falls to
		/// the master id.
		/// </summary>
		int Comparison_OrderLevel(CardParamData x, CardParamData y)
		{
			int level_x = x.mCard.GetParam(3);
			int active_x = x.mCard.GetParam(2);
			if (active_x <= 0)
			{
				level_x = 0;
			}

			int level_y = y.mCard.GetParam(3);
			int active_y = y.mCard.GetParam(2);
			if (active_y <= 0)
			{
				level_y = 0;
			}

			if (level_x > level_y)
			{
				return CheckOrder(1);
			}
			else if (level_x < level_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		/// <summary>
		/// Same rule as the order level, using level param 5 gated by param 4.
		/// </summary>
		int Comparison_PotentialLevel(CardParamData x, CardParamData y)
		{
			int level_x = x.mCard.GetParam(5);
			int active_x = x.mCard.GetParam(4);
			if (active_x <= 0)
			{
				level_x = 0;
			}

			int level_y = y.mCard.GetParam(5);
			int active_y = y.mCard.GetParam(4);
			if (active_y <= 0)
			{
				level_y = 0;
			}

			if (level_x > level_y)
			{
				return CheckOrder(1);
			}
			else if (level_x < level_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		int Comparison_Cost(CardParamData x, CardParamData y)
		{
			int cost_x = x.mCard.GetParam(35);
			int cost_y = y.mCard.GetParam(35);

			if (cost_x > cost_y)
			{
				return CheckOrder(1);
			}
			else if (cost_x < cost_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		/// <summary>
		/// Orders by the card's long id from GetId.
		/// </summary>
		int Comparison_GetCard(CardParamData x, CardParamData y)
		{
			long get_x = x.mCard.GetId();
			long get_y = y.mCard.GetId();

			if (get_x > get_y)
			{
				return CheckOrder(1);
			}
			else if (get_x < get_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		int Comparison_Order(CardParamData x, CardParamData y)
		{
			int no_x = x.mCard.GetParam(2);
			int no_y = y.mCard.GetParam(2);

			if (no_x > no_y)
			{
				return CheckOrder(1);
			}
			else if (no_x < no_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		int Comparison_PotentialNo(CardParamData x, CardParamData y)
		{
			int no_x = x.mCard.GetParam(4);
			int no_y = y.mCard.GetParam(4);

			if (no_x > no_y)
			{
				return CheckOrder(1);
			}
			else if (no_x < no_y)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		/// <summary>
		/// A card of the selected arm (param 33 cast through short) ranks above one that is not.
		/// Journal_ARM uses this only for non-ascending orders, so CheckOrder negates the result
		/// and matching cards come first. Two matching cards return 0 with no master-id tie-break;
		/// two non-matching cards fall back to the master id.
		/// </summary>
		int Comparison_ARM(CardParamData x, CardParamData y)
		{
			eUnitArm arm_x = (eUnitArm)(short)x.mCard.GetParam(33);
			eUnitArm arm_y = (eUnitArm)(short)y.mCard.GetParam(33);

			if (arm_x == mArm)
			{
				if (arm_y != mArm)
				{
					return CheckOrder(1);
				}
				return CheckOrder(0);
			}
			else if (arm_y == mArm)
			{
				return CheckOrder(-1);
			}
			return Comparison_CardMasterID(x, y);
		}

		/// <summary>
		/// In ascending order this filters instead of ranking: it removes every card of another arm
		/// from the caller's list and sorts the rest by master id, so the display list then holds
		/// only that arm. Any other order keeps all cards and moves the matching ones to the front.
		/// </summary>
		private void Journal_ARM(eUnitArm _arm)
		{
			mArm = _arm;

			switch (mOrder)
			{
				case eCardSort2.eASCENDING:
					// 選択艦種のみにする
					if (mCardList != null)
					{
						for (int i = 0; i < mCardList.Count; ++i)
						{
							CardParamData data = mCardList[i];
							eUnitArm arm = (eUnitArm)(short)data.mCard.GetParam(33);
							if (arm != mArm)
							{
								mCardList.Remove(data);
								// Remove shifts later items down by one, so stepping i back keeps
								// the next card from being skipped. For example, after removing
								// index 2, the old index 3 is now at 2.
								--i;
							}
						}

						mCardList.Sort(Comparison_CardMasterID);
					}
					break;
				default:
					mCardList.Sort(Comparison_ARM);
					break;
			}
		}

		/// <summary>
		/// Only eASCENDING keeps the sign; any other order value negates it.
		/// </summary>
		int CheckOrder(int _result)
		{
			if (mOrder == eCardSort2.eASCENDING)
			{
				return _result;
			}
			else
			{
				return -_result;
			}
		}
	}

	/// <summary>
	/// Local selection state for one pool card. Setting either flag to true clears the other, so
	/// through these setters a card is never both locked and checked.
	/// </summary>
	public class stCardData
	{
		private Owner2Card mCard;
		private bool mbCheck;
		private bool mbLock;

		public Owner2Card Owner2Card
		{
			get
			{
				return mCard;
			}

			set
			{
				mCard = value;
			}
		}

		public bool IsLock {
			get
			{
				return mbLock;
			}
			set
			{
				mbLock = value;
				if (value == true)
				{
					mbCheck = false;
				}
			}
		}

		public bool IsCheck {
			get
			{
				return mbCheck;
			}
			set
			{
				mbCheck = value;
				if (value == true)
				{
					mbLock = false;
				}
			}
		}
	};

	enum eSequence
	{
		SEQUENCE_DURING,
		SEQUENCE_WAIT,
		SEQUENCE_RECVSELL,				// 売却レスポンス待ち
		SEQUENCE_SENDPOOLLIST,			// プールカード件数リクエスト送信
		SEQUENCE_RECVPOOLLIST,			// プールカードリストレスポンス待ち
		SEQUENCE_RECVTAKEOUT,			// プールカード移動待ち

		SEQUENCE_LOCKRECVWAIT,			// ロック・お気に入り送信
		SEQUENCE_LOCKRECVWAIT_SELL,		// ロック・お気に入り送信→売却
		SEQUENCE_LOCKRECVWAIT_TAKEOUT,	// ロック・お気に入り送信→移動

		SEQUENCE_NET_ERROR,
	};

	EnterDelegate mEnterDelegate;
	/// <summary>
	/// mCardList holds every pool card. mDispList holds the same stCardData objects, sorted and
	/// possibly filtered, so a flag changed through either list shows in both.
	/// </summary>
	List<stCardData> mCardList;			//!< カードデータ

	List<stCardData> mDispList;			//!< ソートリスト

	CardSortPoolList mSortProd;			//!< ソートプロダクト

	// ロックのみで送る用
	long[] mLockSendIdList;				//!< ロックの送信用Idリスト
	/// <summary>
	/// Parallel to mLockSendIdList: entry i is the new lock state for id i.
	/// </summary>
	bool[] mLockSendFlgList;			//!< ロックの送信用フラグリスト

	// 排出のみで送る用
	int mTakeOutNum;					//!< 排出枚数
	long[] mTakeOutCardList;			//!< 排出用カードリスト

	// 売却のみで送る用
	int mSellPrice;						//!< 売却値段
	long[] mSellCardList;				//!< 売却用カードリスト
	
	eSequence mSequence;					//!< パケットの状態


	/// コンストラクタ
	public StrongholdPoolCardCtrl()
	{

	}

	/// 開始
	public void Start()
	{
		// Sort uses mSortProd, so this has to run before the first Update that loads the list.
		mSortProd = new CardSortPoolList();
		mSequence = eSequence.SEQUENCE_DURING;
	}

	/// 初期化
	public void Setup()
	{
		
	}

	/// 破棄
	public void Destroy()
	{

	}

	/// 送信シーケンス
	public void Update()
	{
		// Each call moves at most one step. Network states are polled again on later calls until
		// they reach a result.
		switch (mSequence)
		{
			case eSequence.SEQUENCE_DURING:
				mSequence = eSequence.SEQUENCE_SENDPOOLLIST;
				break;
			case eSequence.SEQUENCE_WAIT:
				break;

			// カード売却
			case eSequence.SEQUENCE_RECVSELL:
				// The same staged array is resubmitted on every call until eCOMP or an error step;
				// any other step stays in this state. Success reloads the pool list.
				ComNetMain.eAccessStep step = Common.GetComNet().ComNetSetCardSellDbAccessReq(mSellCardList);
				if (step == ComNetMain.eAccessStep.eCOMP)
				{
					mSequence = eSequence.SEQUENCE_SENDPOOLLIST;
				}
				else
					if (step == ComNetMain.eAccessStep.eERROR || step == ComNetMain.eAccessStep.eFAILED || step == ComNetMain.eAccessStep.eMAINTE)
					{
						// mSellCardList is never empty here, because _SendSellCard rejects empty
						// id lists.
						ComDebugLog.Log("SellFailed! " + mSellCardList[0]);
						// phpとのアクセス不具合
						if (ComStronghold.Sound != null)
						{
							ComStronghold.Sound.Destroy();
						}
						// The fade starts at once; SEQUENCE_NET_ERROR waits for it to end before
						// logging out.
						GUIFader.StartFadeOut(0.0f);
						mSequence = eSequence.SEQUENCE_NET_ERROR;
					}
				break;

			// カード移動
			case eSequence.SEQUENCE_RECVTAKEOUT:
				// 移動終了
				if (ComStronghold.NetMain.GetQueCount() <= 0)
				{
					mSequence = eSequence.SEQUENCE_SENDPOOLLIST;
				}
				break;

			// プールカードリスト受信
			case eSequence.SEQUENCE_SENDPOOLLIST:
				{
					ComLoad.OwnerCardNumLoad(true);
					ComStronghold.NetMain.SendNetPoolNum();         // 件数通知
					ComStronghold.NetMain.SendNetPoolCardList();    // プールカードリスト通知
					mSequence = eSequence.SEQUENCE_RECVPOOLLIST;
				}
				break;
			case eSequence.SEQUENCE_RECVPOOLLIST:
				{
					// Stays in this state until OwnerCardNumLoad(true) returns 2, then also needs
					// a non-null PoolList and an empty NetMain queue before it builds the lists
					// and waits for input.
					if (ComLoad.OwnerCardNumLoad(true) != 2)
					{
						break;
					}

					// プールリストが入っていたら
					if (ComStronghold.PoolList != null && ComStronghold.NetMain.GetQueCount() == 0)
					{
						CardListCreate();
						mSequence = eSequence.SEQUENCE_WAIT;
					}
				}
				break;

			case eSequence.SEQUENCE_LOCKRECVWAIT:            // ロック・お気に入りレスポンス待ち
			case eSequence.SEQUENCE_LOCKRECVWAIT_SELL:       // ロック・お気に入りレスポンス待ち→売却
			case eSequence.SEQUENCE_LOCKRECVWAIT_TAKEOUT:    // ロック・お気に入りレスポンス待ち→移動
				{
					// Sends the staged lock ids and flags. On success the suffix of the state
					// picks the next step: the staged sell is sent, the staged move is sent, or
					// the controller waits. On any failure the staged sell or move is dropped and
					// the controller waits.
					ComNetMain.eAccessStep step2 = Common.GetComNet().ComNetSetCardGardListDbAccessReq(mLockSendIdList, mLockSendFlgList);
					switch (step2)
					{
						case ComNetMain.eAccessStep.eCOMP:
							if (mSequence == eSequence.SEQUENCE_LOCKRECVWAIT_SELL)
							{
								mSequence = eSequence.SEQUENCE_RECVSELL;
							}
							else
							if (mSequence == eSequence.SEQUENCE_LOCKRECVWAIT_TAKEOUT)
							{
								ComStronghold.NetMain.SendNetPoolMove(mTakeOutCardList);    // カード排出通知
								mSequence = eSequence.SEQUENCE_RECVTAKEOUT;
							}
							else
							{
								mSequence = eSequence.SEQUENCE_WAIT;
							}
							break;
						case ComNetMain.eAccessStep.eERROR:
						case ComNetMain.eAccessStep.eFAILED:
						case ComNetMain.eAccessStep.eMAINTE:
							// ロックに失敗した場合は、移動、売却できないため、WAIT状態へ
							mSequence = eSequence.SEQUENCE_WAIT;
							break;
					}
				}
				break;

			// エラー
			case eSequence.SEQUENCE_NET_ERROR:
				// フェードが終了したら
				if (GUIFader.IsEndFadeOut())
				{
					// The logout runs before the network calls are cancelled.
					Common.SetLogoutScene(0, -2);
					// ネットワーク関連のキャンセル処理
					Common.GetComNet().SetCancelAll();
				}
				break;
		}
	}

	// プールカード排出のメインアタック
	public bool SendTakeOutCheckCard()
	{
		// 送信前チェック
		List < long > list = new List<long>();
		foreach (stCardData card in mDispList)
		{
			if (card.IsCheck == false)
			{
				continue;
			}
			list.Add(card.Owner2Card.GetId());
		}

		return SendTakeOutCard(list);
	}

	// プールカード排出のメインアタック
	public bool _SendTakeOutCard(List<long> _idList)
	{
		// 送信前チェック
		if (_idList.Count <= 0)
		{
			return false;
		}
		// 移動枚数
		mTakeOutNum = _idList.Count;
		mTakeOutCardList = _idList.ToArray(); //送付先カードの指定

		return true;
	}

	// プールカード排出のメインアタック
	public bool SendTakeOutCard(List<long> _idList)
	{
		// 送信前チェック
		if (_SendLockCard())
		{
			//////////////////////////////////////////////////////
			// 移動とロックがある場合は、ロックと削除を送信してから処理。
			/////////////////////////////////////////////////////
			// 送信用データ入れる
			if (_SendTakeOutCard(_idList))
			{
				// ロックが変わっていたら送信
				mSequence = eSequence.SEQUENCE_LOCKRECVWAIT_TAKEOUT;
				return true;
			}
			mSequence = eSequence.SEQUENCE_LOCKRECVWAIT;
			return false;
		}
		/////////////////////////////////////////////////////////////////
		// 移動のみ
		/////////////////////////////////////////////////////////////////
		if (_SendTakeOutCard(_idList))
		{
			ComStronghold.NetMain.SendNetPoolMove(mTakeOutCardList);    // カード排出通知
			mSequence = eSequence.SEQUENCE_RECVTAKEOUT;
			return true;
		}

		return false;
	}

	// プールカード排出のメインアタック
	public bool SendTakeOutCard(long _id)
	{
		long[] sendIdList = new long[1];
		sendIdList[0] = _id;
		ComStronghold.NetMain.SendNetPoolMove(sendIdList);    // カード排出通知
		mSequence = eSequence.SEQUENCE_RECVTAKEOUT;
		return true;
	}

	//メインのプールカード売却
	public bool SendSellCheckCard()
	{
		// 送信前チェック
		List<long> list = new List<long>();
		foreach (stCardData card in mDispList)
		{
			if (card.IsCheck == false)
			{
				continue;
			}
			list.Add(card.Owner2Card.GetId());
		}

		return SendSellCard(list);
	}

	// 売却共通処理
	private bool _SendSellCard(List<long> _idList)
	{
		// 送信前チェック
		if (_idList.Count <= 0)
		{
			return false;
		}
		// 売却額取得
		int sellPrice = 0;
		foreach (long c_uniqueId in _idList)
		{
			//売却価格取得
			foreach (stCardData card in mCardList)
			{
				if (card.Owner2Card.GetId() == c_uniqueId)
				{
					sellPrice += card.Owner2Card.GetMasterCard().GetParam(12) * ComUser.ComUserGetCardSellPer() / 100;
				}
			}
		}
		mSellPrice = sellPrice;
		long[] sellCardList;
		sellCardList = _idList.ToArray(); //送付先カードの指定
		mSellCardList = sellCardList;

		return true;
	}

	/// <summary>
	/// Same flow as SendTakeOutCard(List): lock changes first, then the sell through
	/// SEQUENCE_LOCKRECVWAIT_SELL, or the sell alone through SEQUENCE_RECVSELL.
	/// </summary>
	public bool SendSellCard(List<long> _idList)
	{
		// 送信前チェック
		if (_SendLockCard())
		{
			if (_SendSellCard(_idList))
			{
				// ロックが変わっていたら送信
				mSequence = eSequence.SEQUENCE_LOCKRECVWAIT_SELL;
				return true;
			}
			mSequence = eSequence.SEQUENCE_LOCKRECVWAIT;
			return false;
		}
		if (_SendSellCard(_idList))
		{
			mSequence = eSequence.SEQUENCE_RECVSELL;
			return true;
		}

		return false;
	}

	// カードを売却
	public bool SendSellCard(long _id)
	{
		List<long> list = new List<long>();
		list.Add(_id);
		return SendSellCard(list);
	}

	// ロックを送信
	private bool _SendLockCard()
	{
		List<long> sendIdList = new List<long>();
		List<bool> sendFlagList = new List<bool>();
		foreach (stCardData card in mCardList)
		{
			if (card.IsLock == card.Owner2Card.GetRockFlg())
			{
				continue;
			}
			sendFlagList.Add(card.IsLock);
			sendIdList.Add(card.Owner2Card.GetId());
		}
		if (sendIdList.Count == 0)
		{
			return false;
		}

		// ロック用設定
		mLockSendIdList = sendIdList.ToArray();
		mLockSendFlgList = sendFlagList.ToArray();
		return true;
	}

	// ロックを送信
	public bool SendLockCard()
	{
		// ロックをするのみなら
		if (_SendLockCard())
		{
			mSequence = eSequence.SEQUENCE_LOCKRECVWAIT;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds mCardList from the latest pool data. Cards that are no longer in the pool are
	/// dropped, and a card found by id in the previous list keeps its local lock and check flags.
	/// </summary>
	private void CardListCreate()
	{
		//! 今までの動的確保を保存
		List <stCardData> olddata = mCardList;

		Owner2Card[] card_list = ComStronghold.CreatePoolListToOwner2Card();
		// カードデータ作成
		mCardList = new List<stCardData>();
		foreach (Owner2Card card in card_list)
		{
			stCardData _newcard = new stCardData();
			_newcard.Owner2Card = card;
			// A new card starts with its server lock state and unchecked.
			_newcard.IsLock = card.GetRockFlg();

			if (olddata != null)
			{
				foreach (stCardData daytyocard in olddata)
				{
					if (daytyocard.Owner2Card.GetId() == card.GetId())
					{
						// The setters never leave both old flags true, so copying lock and then
						// check reproduces them exactly.
						_newcard.IsLock = daytyocard.IsLock;
						_newcard.IsCheck = daytyocard.IsCheck;
						break;
					}
				}
			}

			mCardList.Add(_newcard);
		}

		//ソート
		Sort();
	}

	//! 指定カードをチェックする関数
	void RareAllMarking(int rare,bool _check)
	{
		foreach(stCardData Card in mCardList)
		{
			if(Card.Owner2Card.GetParam(34) != rare)
				continue;

			//!@　指定カードチェックした
			Card.IsCheck  = _check;
		}
	}
		
	//ソートした結果物を作る事。受け取る関数共通
	public void RareAllMarkingDispList(int rare,bool _check)
	{
			foreach(stCardData Card in mDispList)
			{
				if(Card.Owner2Card.GetParam(34) != rare)
					continue;
	
				//!@　指定カードチェックした
				Card.IsCheck  = _check;
			}
	}

	//! C 　UC 指定カードチェック
	//! ただし、MAXまでしか移動できないように制限をかける
	public void RareC_UC_RestFullCheck()
	{
		int ucum   = ComUser.ComUserGetCardNum();
		int luimax = ComUser.ComUserGetCardMaxNum();
		int rest   = luimax - ucum;
		int check  = GetCheckNumDispCard();
		int result = rest - check;
		foreach(stCardData sdat in mDispList)
		{
			//! もう入らないなら終了
			if(result <= 0)
				break;
		
			//! チェック済み
			if(sdat.IsCheck == true)
				continue;
			//! ロック済み
			if(sdat.IsLock == true)
				continue;
			//! プライベート
			eUnitArm star = (eUnitArm)(short)sdat.Owner2Card.GetParam(33);
			if(star == eUnitArm.ePUBLIC)
				continue;
			//! 民間艦、コロニー艦以外
			if(sdat.Owner2Card.GetMasterUnit().GetParam(1) != 0 &&
			   sdat.Owner2Card.GetMasterUnit().GetParam(1) != 1)
				continue;

			//! ここまできたらＯＫ
			//! １つ少なく
			result--;
			//! チェックをつけて終了
			sdat.IsCheck = true;
		}
	}
		
	/// チェックされているカード枚数取得
	public int GetCheckNum()
	{
		int num = 0;
		foreach(stCardData Card in mCardList)
		{
			if(Card.IsCheck)
			{
				num++;
			}
		}
		return num;
	}
	
	public int GetCheckNumDispCard()
	{
		int num = 0;
		foreach(stCardData Card in mDispList)
		{
			if(Card.IsCheck)
			{
				num++;
			}
		}
		return num;
	}

	/// ソート
	public void Sort()
	{
		List <CardSortPoolList.CardParamData> param_list = new List<CardSortPoolList.CardParamData>();

		for (int i = 0; i < mCardList.Count; ++i)
		{
			CardSortPoolList.CardParamData param = new CardSortPoolList.CardParamData();
			param.mCard	= mCardList[i].Owner2Card;
			param.mArg	= mCardList[i];
			param_list.Add(param);
		}

		eCardSort1 type;
		eCardSort2 order;

		int DeckManagerNo = 0; // プールソートはデッキマネージャー０を使用。
		type = (eCardSort1)DeckManagerSortDialog.GetSort1(DeckManagerNo, ComOption.GetCardSortType1(DeckManagerNo));
		order = (eCardSort2)ComOption.GetCardSortType2(DeckManagerNo);

		// ソート
		mSortProd.Sort(type, order, param_list);

		// 表示したいリストに登録
		mDispList = new List<stCardData>();
		for (int i = 0; i < param_list.Count; ++i)
		{
			CardSortPoolList.CardParamData param = param_list[i];
			mDispList.Add(param.mArg as stCardData);
		}
	}

	/// カードから指定のカードデータ取得
	public stCardData getCardDataFromUniqueId(long _uniqueId, List<stCardData> _cardList)
	{
		for (int i = 0; i < _cardList.Count; ++i)
		{
			if (_cardList[i].Owner2Card.GetId() == _uniqueId)
			{
				return _cardList[i];
			}
		}
		ComDebugLog.LogError("not card");
		return null;
	}

	/// チェック設定
	public void setCardCheckFromUniqueId(long _uniqueId, bool _bFlag)
	{
		stCardData cardData = getCardDataFromUniqueId(_uniqueId, mCardList);
		cardData.IsCheck = _bFlag;
	}

	/// ロック設定
	public void setCardLockFromUniqueId(long _uniqueId, bool _bFlag)
	{
		stCardData cardData = getCardDataFromUniqueId(_uniqueId, mCardList);
		cardData.IsLock = _bFlag;
	}

	public List<stCardData> CardList
	{
		get
		{
			return mCardList;
		}
	}

	public List<stCardData> DispList
	{
		get
		{
			return mDispList;
		}
	}

	public int SellPrice
	{
		get
		{
			return mSellPrice;
		}
	}

	public int TakeOutNum
	{
		get
		{
			return mTakeOutNum;
		}
	}

	/// <summary>
	/// _flgList is indexed like mDispList: a shorter array throws, and extra entries are ignored.
	/// Setting a check to true also clears that card's lock.
	/// </summary>
	public void setDispCardCheckFlg(bool[] _flgList)
	{
		for (int i = 0; i < mDispList.Count; ++i)
		{
			stCardData card = mDispList[i];
			card.IsCheck = _flgList[i];
		}
	}

	/// <summary>
	/// Same indexing as setDispCardCheckFlg; setting a lock to true clears that card's check.
	/// </summary>
	public void setDispCardLockFlg(bool[] _flgList)
	{
		for (int i = 0; i < mDispList.Count; ++i)
		{
			stCardData card = mDispList[i];
			card.IsLock = _flgList[i];
		}
	}

	/// <summary>
	/// A fresh array in display order; it shares the Owner2Card objects with the lists.
	/// </summary>
	public Owner2Card[] CreateDispOwner2Card()
	{
		List<Owner2Card> list = new List<Owner2Card>();
		foreach (stCardData card in mDispList)
		{
			list.Add(card.Owner2Card);
		}
		return list.ToArray();
	}

	/// <summary>
	/// True in every state except SEQUENCE_WAIT, including while loading and after a network error.
	/// </summary>
	public bool IsWaitInstruction
	{
		get
		{
			return !(mSequence == eSequence.SEQUENCE_WAIT);
		}
	}
}
