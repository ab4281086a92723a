/// <summary>
/// 工作室の画面。メニューボタンでデッキ管理のカード合成へ移る（StrongholdScene が UISEQUENCE_SYNTHESIS を受ける）。
/// </summary>
public class StrongholdFacilitySynthesis : StrongholdFacilityBase
{
	// ベースラベル（camp_extension の BASE_BASE_00 / BASE_BASE_10）
	private short[] mBaseLabel = new short[]{ 0, 6, };

	// ボタン（レベルアップ・合成の2つ）
	private short[] mMenuButtonLabel = new short[]
	{
		35, 36, 37, 38, 39,
		40, 41, 42, 43, 44,
	};

	/// <summary>
	/// Sets all six effect and level-up message IDs to INVALID.
	/// </summary>
	public StrongholdFacilitySynthesis()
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

		// Each button uses five label entries. Length/5 gives 2 buttons: button 0 uses 36 to 39
		// and button 1 uses 41 to 44. The first entry of each group is not passed.
		for(int i=0;i < mMenuButtonLabel.Length/5;i++)
		{
			int k = i*5;
			nsStronghold.ComStronghold.Button.AddButtonIndex(
				mAnmBaseList[(int)eAnmBase.ANM_MENU_BUTTON],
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

		// The base call has already updated mUISequence. For MENU_1, the nested call to MAIN plays
		// base label 0 before mNextUISequence is set to SYNTHESIS.
		switch(mUISequence)
		{
		case eUISequence.UISEQUENCE_MAIN:	mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BASE], mBaseLabel[0]);	break;
		case eUISequence.UISEQUENCE_LVUP:	mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BASE], mBaseLabel[1]);	break;

		// 合成はデッキ管理で行うので、画面はメインに戻してから移る
		case eUISequence.UISEQUENCE_MENU_1:	ChangeUISequence(eUISequence.UISEQUENCE_MAIN);	mNextUISequence = eNextUISequence.UISEQUENCE_SYNTHESIS;
			break;
		}
	}

	/// <summary>
	/// The facility text is assigned to both notes before base.OpenUI runs.
	/// </summary>
	public override void OpenUI(nsStronghold.FacilityBase facility)
	{
		mMessageFacilityNote = nsStronghold.FacilityData.GetFacilityText(facility.Type);
		mMessageMenuNote     = mMessageFacilityNote;
		base.OpenUI(facility);
	}
}
