/*
 * Drives the facility panel for the facility types listed in OpenUI's switch, reusing the shared
 * base UI and choosing texts and number formats from the facility type. OpenUI fills the message
 * ids, display signs and delete/storage flags, then calls base.OpenUI. ChangeUISequence later
 * reads those same fields to pick a layout animation and to draw the effect numbers for the main
 * or level-up screen. The message fields also act as switches: a slot left at COM_ARG counts as
 * absent. OpenUI therefore has to run for a facility before its sequence changes, or the drawing
 * reflects whatever facility was opened last.
 */
using UnityEngine;

public class StrongholdFacilityDefault : StrongholdFacilityBase
{
	/// <summary>
	/// Set per facility in OpenUI and read only by ChangeUIDefaultMain, which adds a delete button
	/// when this is true and a storage button when mAbleStorage is true; warehouse, synthesis and
	/// control types clear both.
	/// </summary>
	private bool mAbleDelete = false;
	private bool mAbleStorage = false;
	
	// パラメータ表示符号
	private short mParamDispSign1 = 0;
	/// <summary>
	/// The three signs are passed as the last argument of DrawEffectScore for effect slots 1 to 3.
	/// A case in OpenUI that does not assign one leaves the value from the previous call;
	/// mParamDispSign3, for example, is assigned only in the warehouse case.
	/// </summary>
	private short mParamDispSign2 = 0;
	private short mParamDispSign3 = 0;

	// ベースラベル
	private short[] mBaseLabel = new short[]{
		(short)eBaseLabel.BASE_COMMON_1,	
		(short)eBaseLabel.BASE_COMMON_2,	
		(short)eBaseLabel.BASE_COMMON_3,	
		6,	
	};
	
	// ベースラベル
	private enum eBaseLabel
	{
		/// <summary>
		/// Indexes into mBaseLabel. The first three pick the main-screen layout by how many effect
		/// notes are set, and BASE_COMMON_LVUP (index 3) picks the level-up layout, which maps to
		/// the value 6 in mBaseLabel.
		/// </summary>
		BASE_COMMON_1 = 0,
		BASE_COMMON_2,
		BASE_COMMON_3,
		BASE_COMMON_LVUP,
	}
	
	// ボタン
	private short[] mMenuButtonDefaultLabel = new short[]
	{
		45, 46, 47, 48, 49,
	};
	
	public StrongholdFacilityDefault()
	{
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Destroy()
	{
		base.Destroy();
	}
	public override void Update()
	{
		base.Update();

		// Both cases are empty, so per-frame work is only what base.Update does.
		switch(mUISequence)
		{
		case eUISequence.UISEQUENCE_MAIN: 	break;
		case eUISequence.UISEQUENCE_LVUP:	break;
		}
	}
	
	public override void OnGUI()
	{
		base.OnGUI();
	}
	

	/// <summary>
	/// The switch reads mUISequence after base.ChangeUISequence, so it acts on whatever sequence
	/// the base call leaves set. Sequences other than MAIN and LVUP get no extra drawing here.
	/// </summary>
	public override void	ChangeUISequence(eUISequence nextSequence)
	{
		base.ChangeUISequence(nextSequence);

		switch(mUISequence)
		{
		case eUISequence.UISEQUENCE_MAIN: 	ChangeUIDefaultMain();		break;
		case eUISequence.UISEQUENCE_LVUP:	ChangeUIDefaultLevelUp();	break;
		}
	}
	
	public override void		OpenUI(nsStronghold.FacilityBase facility)
	{
		// Swaps a texture in animation mAnmBaseList[5], the same animation InitButtonMain attaches
		// the menu buttons to.
		mFlashUI.ReplaceImageTex(mAnmBaseList[5], 1122, 1122);
		
		// 倉庫 工作室 作戦指令室は削除も格納も出来ない
		switch(facility.Type)
		{
		case nsStronghold.eFacilityType.FACILITY_WAREHOUSE:
		case nsStronghold.eFacilityType.FACILITY_SYNTHESIS:
		case nsStronghold.eFacilityType.FACILITY_CONTROL:	mAbleDelete = false;	mAbleStorage = false;		break;
		default:											mAbleDelete = true;		mAbleStorage = true;		break;
		}
		
		// COM_ARG marks a note or level-up title as unused, and each case below fills only the
		// slots it needs. Resetting all five here stops slots from a previously opened facility
		// from showing. For example, the warehouse sets note 3; without this reset, a later ammo
		// depot would keep it and get the three-row layout.
		mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
		mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
		mMessageEffectNote3 = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
		
		mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
		mMessageLvupTitle2 = nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG;
		
		// Types without a case here, such as FACILITY_SYNTHESIS, keep the facility, menu and
		// effect-title ids and the signs from the previous call; only the COM_ARG resets above
		// apply to them.
		switch(facility.Type)
		{
		//--------------------------------------------------
		// 司令室
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_CONTROL:
			
			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_CONTROL;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_CONTROL;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_HOME;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_HOME_1;
			mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_HOME_2;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_HOME_1;
			mMessageLvupTitle2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_HOME_2;
			
			// Two effect rows, the first with sign 3 and the second with 0; mParamDispSign3 is
			// left as it was.
			mParamDispSign1 = 3;
			mParamDispSign2 = 0;
			
			break;

		//--------------------------------------------------
		// 倉庫
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_WAREHOUSE:

			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_WAREHOUSE;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_WAREHOUSE;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_WAREHOUSE;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_WAREHOUSE_1;
			mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_WAREHOUSE_2;
			mMessageEffectNote3 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_WAREHOUSE_3;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_WAREHOUSE;
			
			// Warehouse is the only case that fills all three notes and mParamDispSign3, so it is
			// the only type for which ChangeUIDefaultMain chooses BASE_COMMON_3.
			mParamDispSign1 = 0;
			mParamDispSign2 = 0;
			mParamDispSign3 = 0;
			
			break;

		//--------------------------------------------------
		// 分隊舎
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_DIVISION:

			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_DIVISION;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_DIVISION;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_DIVISION;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_DIVISION_1;
			mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_DIVISION_2;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_DIVISION_1;
			mMessageLvupTitle2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_DIVISION_2;
			
			mParamDispSign1 = 3;
			mParamDispSign2 = 14;
			
			break;

		//--------------------------------------------------
		// 制圧室
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_SUPPRESSION:
			
			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_SUPPRESSION;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_SUPPRESSION;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_SUPPRESSION;
			// Only note 1 is set, so the main screen uses BASE_COMMON_1 and draws slot 1 alone.
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_SUPPRESSION;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_SUPPRESSION;
			
			mParamDispSign1 = 14;
			
			break;

		//--------------------------------------------------
		// 弾薬庫
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_AMMO:

			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_AMMO;
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_AMMO;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_AMMO;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_AMMO_1;
			mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_AMMO_2;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_AMMO_1;
			mMessageLvupTitle2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_AMMO_2;
			
			mParamDispSign1 = 3;
			mParamDispSign2 = 14;
			
			break;

		//--------------------------------------------------
		// ポテンシャル室
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_POTENTIAL:
			
			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_POTENTIAL;
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_POTENTIAL;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_POTENTIAL;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_POTENTIAL_1;
			// Two notes, both with sign 14, although the main screen draws EffectParam0 into both
			// slots for this type.
			mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_POTENTIAL_2;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_POTENTIAL;
			
			mParamDispSign1 = 14;
			mParamDispSign2 = 14;
			
			break;

		//--------------------------------------------------
		// 地下掩蔽壕 
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_BUNKER:
			
			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_BUNKER;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_BUNKER;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_BUNKER;
			// The bunker puts its _2 messages in slot 1, and both screens match this by drawing
			// EffectParam1 (and NextPlan.Param1) in slot 1 for this type.
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_BUNKER_2;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_BUNKER_2;
			
			mParamDispSign1 = 14;
			
			break;

		//--------------------------------------------------
		// 通信室
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_SIGNAL:
			
			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_SIGNAL;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_SIGNAL;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_SIGNAL;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_SIGNAL;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_SIGNAL;
			
			mParamDispSign1 = 14;
			
			break;

		//--------------------------------------------------
		// 転送所
		//--------------------------------------------------
		case nsStronghold.eFacilityType.FACILITY_TP:

			mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_TP;
			
			mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_TP;
			
			mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TITLE_TP;
			mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_TP;
			
			mMessageLvupTitle1 = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_TP;
			
			mParamDispSign1 = 3;
			
			break;
		}
		
		// Called last, so every field above is already set for this facility when the base
		// implementation runs.
		base.OpenUI(facility);
	}
	
	public override void		CloseUI()
	{
		base.CloseUI();
	}

	public override	void	InitButtonMain()
	{
		base.InitButtonMain();
		
		// Labels are read in groups of five, one group per button. Five entries give one button:
		// i=0 uses hit area mMenuButtonHit[0] and entries 1 to 4 as its labels, and OnMenuButton
		// receives i.
		for(int i=0;i < mMenuButtonDefaultLabel.Length/5;i++)
		{
			int k = i*5;
			
			nsStronghold.ComStronghold.Button.AddButtonIndex(
				mAnmBaseList[5],
				mMenuButtonHit[i],
				new StrongholdButton.ButtonIndexDelegate(OnMenuButton), i,
				mMenuButtonDefaultLabel[k+1],
				mMenuButtonDefaultLabel[k+2],
				mMenuButtonDefaultLabel[k+3],
				mMenuButtonDefaultLabel[k+4]
			);
		}
	}
    
	/// <summary>
	/// Builds the main screen. The layout label follows the highest effect note that is not
	/// COM_ARG: note 3 gives BASE_COMMON_3, else note 2 gives BASE_COMMON_2, else BASE_COMMON_1. So
	/// the warehouse gets three rows and the signal room one. Delete and storage buttons come last,
	/// per the flags from OpenUI.
	/// </summary>
	private void ChangeUIDefaultMain()
	{
		//--------------------------------------------------
		// 効果説明とバフ説明
		//--------------------------------------------------
		if(mMessageEffectNote3 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)
			mFlashUI.PlayAnimeOnce(mAnmBaseList[2],mBaseLabel[(int)eBaseLabel.BASE_COMMON_3]);
		else if(mMessageEffectNote2 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)
			mFlashUI.PlayAnimeOnce(mAnmBaseList[2],mBaseLabel[(int)eBaseLabel.BASE_COMMON_2]);
		else
			mFlashUI.PlayAnimeOnce(mAnmBaseList[2],mBaseLabel[(int)eBaseLabel.BASE_COMMON_1]);

		// Bunker draws only slot 1, from EffectParam1. Potential draws slots 1 and 2. Every other
		// type draws slot N from EffectParam(N-1) with sign N, and only for notes that are set.
		if(		mFacility.Type == nsStronghold.eFacilityType.FACILITY_BUNKER)		DrawEffectScore(eScoreBase.SC_EFFECT_1, mFacility.EffectParam1, (int)mParamDispSign1);
		else if(mFacility.Type == nsStronghold.eFacilityType.FACILITY_POTENTIAL)	
		{
			// ポテンシャル室は固定値表示に
			DrawEffectScore(eScoreBase.SC_EFFECT_1, mFacility.EffectParam0, (int)mParamDispSign1);
			// Slot 2 repeats EffectParam0 and mParamDispSign1, so both rows show the same value.
			DrawEffectScore(eScoreBase.SC_EFFECT_2, mFacility.EffectParam0, (int)mParamDispSign1);
		}
		else
		{
			// Example for the ammo depot: notes 1 and 2 are set, so slot 1 shows EffectParam0 with
			// sign 3 and slot 2 shows EffectParam1 with sign 14, while slot 3 is skipped.
			if(mMessageEffectNote1 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)	DrawEffectScore(eScoreBase.SC_EFFECT_1,	mFacility.EffectParam0, (int)mParamDispSign1);
			if(mMessageEffectNote2 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)	DrawEffectScore(eScoreBase.SC_EFFECT_2, mFacility.EffectParam1, (int)mParamDispSign2);
			if(mMessageEffectNote3 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)	DrawEffectScore(eScoreBase.SC_EFFECT_3, mFacility.EffectParam2, (int)mParamDispSign3);
		}
		
		// Both flags are false for warehouse, synthesis and control, so those panels get neither
		// button.
		if(mAbleDelete == true)		AddDeleteButton();
		if(mAbleStorage == true)	AddStorageButton();
	}
	
	// 施設レベルアップメニュー選択時
	private void ChangeUIDefaultLevelUp()
	{
		// The level-up screen always uses BASE_COMMON_LVUP, then draws current values and, unless
		// IsLevelMax is true, the next-plan values beside them.
		mFlashUI.PlayAnimeOnce(mAnmBaseList[2],mBaseLabel[(int)eBaseLabel.BASE_COMMON_LVUP]);

		// The bunker reads Param1 on both sides, consistent with its slot-1 texts, and NextPlan is
		// read only when the level is not at max.
		if(mFacility.Type == nsStronghold.eFacilityType.FACILITY_BUNKER)
		{
			DrawEffectScore(eScoreBase.SC_EFFECT_CURRENT_1, mFacility.EffectParam1, (int)mParamDispSign1);
			if(mFacility.IsLevelMax()==false)
			{
				DrawEffectScore(eScoreBase.SC_EFFECT_LVUP_1, mFacility.NextPlan.Param1, (int)mParamDispSign1);
			}
		}
		else
		{
			// Each row pair is drawn only when its level-up title is set. With both titles set
			// (control, division, ammo), rows 1 and 2 appear; with only title 1 (for example
			// warehouse), row 2 stays blank.
			if(mMessageLvupTitle1 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)
			{
				DrawEffectScore(eScoreBase.SC_EFFECT_CURRENT_1, mFacility.EffectParam0, (int)mParamDispSign1);
				if(mFacility.IsLevelMax()==false)	DrawEffectScore(eScoreBase.SC_EFFECT_LVUP_1, mFacility.NextPlan.Param0, (int)mParamDispSign1);
			}

			if(mMessageLvupTitle2 != nsMsgEnum.MsgEnumData.eMsgNum.COM_ARG)
			{
				DrawEffectScore(eScoreBase.SC_EFFECT_CURRENT_2, mFacility.EffectParam1, (int)mParamDispSign2);
				if(mFacility.IsLevelMax()==false)	DrawEffectScore(eScoreBase.SC_EFFECT_LVUP_2, mFacility.NextPlan.Param1, (int)mParamDispSign2);
			}
		}
	}
}
