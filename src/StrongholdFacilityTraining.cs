/// <summary>
/// 訓練所の画面。能力の上昇値を出し、レベルアップ画面では今の値と次のレベルの値を並べる。
/// 値は TRAINING_GET_EFFECT で FacilityTraining に入る。
/// </summary>
public class StrongholdFacilityTraining : StrongholdFacilityBase
{
	// ベースラベル（camp_extension の BASE_BASE_00 / BASE_BASE_10）
	private short[] mBaseLabel = new short[]{ 0, 6, };

	// ボタン（レベルアップのみ）
	private short[] mMenuButtonLabel = new short[]
	{
		45, 46, 47, 48, 49,
	};

	/// <summary>
	/// Sets all six effect and level-up message IDs to INVALID.
	/// </summary>
	public StrongholdFacilityTraining()
	{
		mMessageEffectTitle = nsMsgEnum.MsgEnumData.eMsgNum.INVALID;
		mMessageEffectNote1 = nsMsgEnum.MsgEnumData.eMsgNum.INVALID;
		mMessageEffectNote2 = nsMsgEnum.MsgEnumData.eMsgNum.INVALID;
		mMessageEffectNote3 = nsMsgEnum.MsgEnumData.eMsgNum.INVALID;
		mMessageLvupTitle1  = nsMsgEnum.MsgEnumData.eMsgNum.INVALID;
		mMessageLvupTitle2  = nsMsgEnum.MsgEnumData.eMsgNum.INVALID;
	}

	public override void InitButtonMain()
	{
		base.InitButtonMain();

		// There is a single button: hit area 0, labels 46 to 49, and index 0 is passed to
		// OnMenuButton.
		nsStronghold.ComStronghold.Button.AddButtonIndex(
			mAnmBaseList[(int)eAnmBase.ANM_MENU_BUTTON],
			mMenuButtonHit[0],
			new StrongholdButton.ButtonIndexDelegate(OnMenuButton), 0,
			mMenuButtonLabel[1],
			mMenuButtonLabel[2],
			mMenuButtonLabel[3],
			mMenuButtonLabel[4]
		);
	}

	public override void ChangeUISequence(eUISequence nextSequence)
	{
		base.ChangeUISequence(nextSequence);

		// If the facility is not a FacilityTraining, the method returns after the base change
		// without playing animations or drawing values.
		nsStronghold.FacilityTraining training = mFacility as nsStronghold.FacilityTraining;
		if(training == null)	return;

		switch(mUISequence)
		{
		case eUISequence.UISEQUENCE_MAIN:
			mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BASE], mBaseLabel[0]);
			// ADD_SIGN1 is passed with each training value.
			DrawEffectScore(eScoreBase.SC_EFFECT_1, training.IncreaseParam, ScoreDisp.ADD_SIGN1);
			break;
		case eUISequence.UISEQUENCE_LVUP:
			mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BASE], mBaseLabel[1]);
			DrawEffectScore(eScoreBase.SC_EFFECT_CURRENT_1, training.IncreaseParam, ScoreDisp.ADD_SIGN1);
			// At maximum level only the current value is shown; the next-level value is drawn only
			// while more levels remain.
			if(training.IsLevelMax() == false)	DrawEffectScore(eScoreBase.SC_EFFECT_LVUP_1, training.IncreaseNext, ScoreDisp.ADD_SIGN1);
			break;
		}
	}

	public override void OpenUI(nsStronghold.FacilityBase facility)
	{
		mMessageFacilityNote = nsStronghold.FacilityData.GetFacilityText(facility.Type);
		mMessageMenuNote     = mMessageFacilityNote;
		base.OpenUI(facility);
	}
}
