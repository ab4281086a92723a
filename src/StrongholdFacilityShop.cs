/*
 * Drives the shop facility's panel, which adds seven number displays for the rank and the next
 * purchase time to the shared base UI. The constructor registers these displays once and fixes the
 * shop's message ids, and Destroy releases them. Every sequence change and CloseUI hide all seven;
 * only the main screen shows them again. The MENU_1 sequence sends the panel back to the main
 * screen and records a shop purchase as the next step.
 */
using UnityEngine;

public class StrongholdFacilityShop : StrongholdFacilityBase
{
	/// <summary>
	/// Handles returned by SetScoreData, indexed by eScore; created in the constructor and released
	/// in Destroy.
	/// </summary>
	private int[] mScoreList;

	private const int SHOP_ITEM_X			=  320;
	private const int SHOP_ITEM_Y			=  221;
	private const int SHOP_ITEM_ADD_Y		=  64;
	private const int SHOP_ITEM_COUNT		=  3;

	// ベースラベル
	private short[] mBaseLabel = new short[]{ 4, 6, };
	
	// アニメ
	private enum eAnm
	{
		ANM_NUM,
	}
	// ベースラベル
	private enum eBaseLabel
	{
		BASE_SHOP = 0,
		BASE_SHOP_LVUP,
	}
	// スコア
	private enum eScore
	{
		/// <summary>
		/// Order must match mScore: the constructor pairs eScore i with mScore[i], and SC_NUM (7)
		/// sizes both loops.
		/// </summary>
		SC_NEXT_TIME_YEAR	= 0,
		SC_NEXT_TIME_MONTH,
		SC_NEXT_TIME_DAY,
		SC_NEXT_TIME_HOUR,
		SC_NEXT_TIME_MIN,
		SC_NEXT_TIME_SEC,
		SC_ITEM_RANK,
		SC_NUM,
	};
	private int[] mScore = {
		1255,	1256,	1257,	1258,	1259,
		1260,	1261,
	};
	
	// ボタン
	private short[] mMenuButtonLabel = new short[]
	{
		35, 36, 37, 38, 39,
		40, 41, 42, 43, 44,
	};

	public StrongholdFacilityShop()
	{
		mScoreList	= new int[(int)eScore.SC_NUM];
		// Each display is registered on animation mAnmBaseList[2] with priority 82, starts hidden
		// and gets spacing 13. The six time fields then get spacing 14 and fixed digit counts: 4
		// for the year and 2 for each other field.
		for(int i=0;i < (int)eScore.SC_NUM;i++)		{ mScoreList[i] = mFlashUI.SetScoreData(mAnmBaseList[2],mScore[i],0);		mFlashUI.SetScorePri(mScoreList[i],82);		mFlashUI.SetScoreDrawFlag(mScoreList[i],false);	mFlashUI.SetScoreSpaceSize(mScoreList[i],13);	}
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_NEXT_TIME_YEAR],	14);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_NEXT_TIME_MONTH],	14);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_NEXT_TIME_DAY],	14);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_NEXT_TIME_HOUR],	14);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_NEXT_TIME_MIN],	14);
		mFlashUI.SetScoreSpaceSize(mScoreList[(int)eScore.SC_NEXT_TIME_SEC],	14);

		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_NEXT_TIME_YEAR],	4);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_NEXT_TIME_MONTH],	2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_NEXT_TIME_DAY],	2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_NEXT_TIME_HOUR],	2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_NEXT_TIME_MIN],	2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_NEXT_TIME_SEC],	2);
		
		// Shop texts never change, so they are set once here rather than in OpenUI; only effect
		// note 1 and level-up title 1 are assigned.
		mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_SHOP;
		
		mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_SHOP;
		
		mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_SHOP;
		mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_SHOP;
		
		mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_SHOP_1;
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Destroy()
	{
		base.Destroy();
		// Releases each display handle after the base teardown.
		for(int i=0;i < (int)eScore.SC_NUM;i++)		{ mFlashUI.ClearScoreData(mScoreList[i]); }
	}
	public override void Update()
	{
		base.Update();
	}
	
	public override void OnGUI()
	{
		base.OnGUI();
	}

	public override	void	InitButtonMain()
	{
		base.InitButtonMain();
		
		// ボタン追加
		for(int i=0;i < mMenuButtonLabel.Length/5;i++)
		{
			// Ten labels give two buttons: i=0 uses entries 1 to 4, and i=1 uses entries 6 to 9.
			// Each uses mMenuButtonHit[i] as its hit area, and i is passed to OnMenuButton.
			int k = i*5;

			nsStronghold.ComStronghold.Button.AddButtonIndex(
				mAnmBaseList[5],
				mMenuButtonHit[i],
				new StrongholdButton.ButtonIndexDelegate(OnMenuButton), i,
				
				mMenuButtonLabel[k+1],
				mMenuButtonLabel[k+2],
				mMenuButtonLabel[k+3],
				mMenuButtonLabel[k+4]
			);
		}
	}
	
	public override void ChangeUISequence(eUISequence nextSequence)
	{
		base.ChangeUISequence(nextSequence);
		
		// スコアを消しておく
		for(int i=0;i < (int)eScore.SC_NUM;i++)		{ mFlashUI.SetScoreDrawFlag(mScoreList[i],false); }

		// Displays were all hidden just above, so any sequence without a case here leaves them
		// off.
		switch(mUISequence)
		{
		// For MENU_1, the nested ChangeUISequence call with MAIN redraws the main screen, and
		// mNextUISequence is set to SHOP_BUY only after that call returns.
		case eUISequence.UISEQUENCE_MAIN: 		ChangeUIShopMain();		break;
		case eUISequence.UISEQUENCE_LVUP:		ChangeUIShopLevelUp();	break;
			
		//--------------------------------------------------
		// 商店はUIを開きたくないのでメイン画面を開かせておく
		//--------------------------------------------------
		case eUISequence.UISEQUENCE_MENU_1:		ChangeUISequence(eUISequence.UISEQUENCE_MAIN);		mNextUISequence = eNextUISequence.UISEQUENCE_SHOP_BUY;
			break;
		}
	}
	
	//--------------------------------------------------
	// 商店購入物の更新時刻表示
	//--------------------------------------------------
	private void ChangeUIShopMain()
	{
		// Returns before touching the UI when the facility is not a FacilityShop, so the displays
		// stay hidden from the reset in ChangeUISequence.
		nsStronghold.FacilityShop shopData = mFacility as nsStronghold.FacilityShop;
		if(shopData == null)	return;
							
		mFlashUI.PlayAnimeOnce(mAnmBaseList[2],mBaseLabel[(int)eBaseLabel.BASE_SHOP]);
		
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_ITEM_RANK],true);

		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_NEXT_TIME_YEAR],	true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_NEXT_TIME_MONTH],	true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_NEXT_TIME_DAY],		true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_NEXT_TIME_HOUR],	true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_NEXT_TIME_MIN],		true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_NEXT_TIME_SEC],		true);

		// The rank display shows the facility's Level.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_ITEM_RANK],mFacility.Level);
		

		// NextPurchaseTime is converted by FromUnixTime, and each date and time component goes to
		// its own fixed-width display.
		System.DateTime time = nsCommon.Common.FromUnixTime(shopData.NextPurchaseTime);
		
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_NEXT_TIME_YEAR],	time.Year);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_NEXT_TIME_MONTH],	time.Month);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_NEXT_TIME_DAY],	time.Day);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_NEXT_TIME_HOUR],	time.Hour);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_NEXT_TIME_MIN],	time.Minute);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_NEXT_TIME_SEC],	time.Second);
	}

	// 施設レベルアップメニュー選択時
	public void ChangeUIShopLevelUp()
	{
		mFlashUI.PlayAnimeOnce(mAnmBaseList[2],mBaseLabel[(int)eBaseLabel.BASE_SHOP_LVUP]);

		// The current row shows Level. The next row, skipped at max level, shows
		// ConstructionLevel+1, so a ConstructionLevel of 2 shows 3; both use sign 0.
		DrawEffectScore(eScoreBase.SC_EFFECT_CURRENT_1, mFacility.Level, 0);
		if(mFacility.IsLevelMax()==false)	DrawEffectScore(eScoreBase.SC_EFFECT_LVUP_1, mFacility.ConstructionLevel+1, 0);
	}

	public override void		OpenUI(nsStronghold.FacilityBase facility)
	{

		// ボタン画像差し替え
		mFlashUI.ReplaceImageTex(mAnmBaseList[5], 1122, 1135);

		// Replaces the button texture in mAnmBaseList[5] before the base open; message fields are
		// not touched because the constructor set them.
		base.OpenUI(facility);
	}
	
	public override void		CloseUI()
	{
		// Hides all seven displays after the base close.
		base.CloseUI();

		// スコアを消しておく
		for(int i=0;i < (int)eScore.SC_NUM;i++)		{ mFlashUI.SetScoreDrawFlag(mScoreList[i],false); }
	}
}
