/// <summary>
/// 物資集積所の画面。食料・鉄鋼・ラグナイトの各搬入所の産出量（1時間あたり）を出す。
/// 産出量は ComStronghold.SendNetFacilityDetail が要求した RESOURCE_DETAIL で各搬入所の EffectParam0 に入る。
/// </summary>
public class StrongholdFacilityTerminal : StrongholdFacilityBase
{
	// ベースラベル（camp_extension の BASE_TMN_00 / BASE_TMN_10）
	private short[] mBaseLabel = new short[]{ 3, 7, };

	/// <summary>
	/// Parallel to mResourceScore: the facility at index i is drawn into score slot i, so both
	/// arrays must stay the same length.
	/// </summary>
	private static readonly nsStronghold.eFacilityType[] mResourceFacility = {
		nsStronghold.eFacilityType.FACILITY_TERMINAL_WOOD,
		nsStronghold.eFacilityType.FACILITY_TERMINAL_STEEL,
		nsStronghold.eFacilityType.FACILITY_TERMINAL_RAGNITE,
	};
	private static readonly eScoreBase[] mResourceScore = {
		eScoreBase.SC_EFFECT_1,
		eScoreBase.SC_EFFECT_2,
		eScoreBase.SC_EFFECT_3,
	};

	// ボタン（レベルアップのみ）
	private short[] mMenuButtonLabel = new short[]
	{
		45, 46, 47, 48, 49,
	};

	public StrongholdFacilityTerminal()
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

		// There is a single button: hit area 0, labels 46 to 49 (45 is not passed), and
		// OnMenuButton receives index 0.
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

		switch(mUISequence)
		{
		// The MAIN screen plays base label 3, then draws the three outputs.
		case eUISequence.UISEQUENCE_MAIN:
			mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BASE], mBaseLabel[0]);
			// 搬入所が無い物資は出さない
			for(int i = 0; i < mResourceFacility.Length; i++)
			{
				// Each facility is looked up by type every time the screen changes. If one is
				// missing, its score slot is left as it was.
				nsStronghold.FacilityBase resource = nsStronghold.ComStronghold.GetFacility(mResourceFacility[i]);
				if(resource != null)	DrawEffectScore(mResourceScore[i], resource.EffectParam0, 0);
			}
			break;
		// The level-up screen only plays its animation; no output values are drawn here.
		case eUISequence.UISEQUENCE_LVUP:
			mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_BASE], mBaseLabel[1]);
			break;
		}
	}

	/// <summary>
	/// The notes are set before base.OpenUI runs.
	/// </summary>
	public override void OpenUI(nsStronghold.FacilityBase facility)
	{
		mMessageFacilityNote = nsStronghold.FacilityData.GetFacilityText(facility.Type);
		mMessageMenuNote     = mMessageFacilityNote;
		base.OpenUI(facility);
	}
}
