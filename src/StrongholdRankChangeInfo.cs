/*
 * Shows a rank up or rank down notice with three FlashUI animations and two messages over a dark
 * backdrop. OpenUI builds everything, runs one Update and plays the menu-on sound. The caller then
 * calls Update each frame to fade in, wait for a tap, and fade out, and at zero alpha CloseUI
 * releases the animations and messages so IsClose turns true.
 */
using UnityEngine;
using nsCommon;
using nsCOMMON;
using nsMsgEnum;
using nsCAMP_AWARD;
using nsStronghold;

public class StrongholdRankChangeInfo
{
	private enum eAnm
	{
		BLACK,
		BG,
		NEXT,
		ANM_NUM,
	}

	private enum eMessage
	{
		USER_NAME,
		INFO,
		MSG_NUM,
	}

	private enum eSequence
	{
		FADE_IN,
		WAIT,
		FADE_OUT,
		END,
	}

	/// <summary>
	/// Fixed alpha step per Update call, not per second: fade-in goes 0.35, 0.7, 1.05 clamped to 1,
	/// so three calls in each direction.
	/// </summary>
	private const float FADE_SPEED = 0.35f;
	/// <summary>
	/// Scales the black backdrop so it peaks at 0.7 alpha while the rest reaches 1.
	/// </summary>
	private const float BLACK_ALPHA = 0.7f;
	private FlashUI mFlashUI;
	private int[] mAnmList;
	private Message[] mMessage;
	private float mAlpha;
	private eSequence mSequence;
	private bool mIsClose;

	public StrongholdRankChangeInfo()
	{
		// Starts closed, so IsClose is true until OpenUI runs.
		mIsClose = true;
	}

	public void Start()
	{
		mFlashUI = Common.RefFlashUI();
		mAnmList = new int[(int)eAnm.ANM_NUM];
		// 背景(黒)
		mAnmList[(int)eAnm.BLACK] = mFlashUI.SetData(7, common_anm_data.AnmList, 147);
		// 背景
		mAnmList[(int)eAnm.BG] = mFlashUI.SetData(0, camp_award_anm_data.AnmList, 39);
		// NEXT
		mAnmList[(int)eAnm.NEXT] = mFlashUI.SetData(0, common_anm_data.AnmList, 141, false);
		// アニメ開始
		mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BLACK], (short)0);
		// NEXT is created with drawing off and is shown only when the fade-in finishes.
		mFlashUI.PlayAnimeLoop(mAnmList[(int)eAnm.NEXT], (short)0, (short)1);
		// メッセージ
		mMessage = new Message[(int)eMessage.MSG_NUM];
		for(int i = 0; i < mMessage.Length; ++i)
		{
			mMessage[i] = new Message();
		}
		mMessage[(int)eMessage.USER_NAME].SetMessage(MsgEnumData.eMsgNum.COM_ARG, 400, 200, ComUser.ComUserGetUserName());
		mMessage[(int)eMessage.USER_NAME].SetDispSize(20);
		mMessage[(int)eMessage.USER_NAME].SetMsgAnchor(TextAnchor.UpperCenter);
		// A positive rankUp picks the up text, background frame 0 and the higher NEXT position;
		// zero or negative picks the down variant.
		if(ComStronghold.RankChangeInfo.rankUp > 0)
		{
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BG], (short)0);
			mMessage[(int)eMessage.INFO].SetMessage(MsgEnumData.eMsgNum.MSG_RANK_CHANGE_INFO_UP, 400, 233, ComGame.GetFameRankName(ComStronghold.RankChangeInfo.preRankCategory), ComGame.GetFameRankName(ComStronghold.RankChangeInfo.rankCategory));
			mFlashUI.SetPos(mAnmList[(int)eAnm.NEXT], 558f, 296f);
		}
		else
		{
			mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.BG], (short)1);
			mMessage[(int)eMessage.INFO].SetMessage(MsgEnumData.eMsgNum.MSG_RANK_CHANGE_INFO_DOWN, 400, 233, ComGame.GetFameRankName(ComStronghold.RankChangeInfo.preRankCategory), ComGame.GetFameRankName(ComStronghold.RankChangeInfo.rankCategory));
			mFlashUI.SetPos(mAnmList[(int)eAnm.NEXT], 558f, 263f);
		}
		mMessage[(int)eMessage.INFO].SetLineSpace(13);
		mFlashUI.SetPri(mAnmList[(int)eAnm.BLACK], 84);
		mFlashUI.SetPri(mAnmList[(int)eAnm.BG], 85);
		mFlashUI.SetPri(mAnmList[(int)eAnm.NEXT], 85);
		mAlpha = 0.0f;
		mFlashUI.SetAlpha(mAnmList[(int)eAnm.BLACK], mAlpha);
		mFlashUI.SetAlpha(mAnmList[(int)eAnm.BG], mAlpha);
		mSequence = eSequence.FADE_IN;
	}

	public void Destroy()
	{
		// The null checks let Destroy run when Start never ran or after an earlier Destroy.
		if(mAnmList != null)
		{
			for(int i = 0; i < mAnmList.Length; ++i)
			{
				mFlashUI.ClearData(mAnmList[i]);
			}
		}
		if(mMessage != null)
		{
			for(int i = 0; i < mMessage.Length; ++i)
			{
				mMessage[i].Release();
			}
		}
		mAnmList = null;
		mMessage = null;
	}

	public void Update()
	{
		switch(mSequence)
		{
		case eSequence.FADE_IN:
			mAlpha += FADE_SPEED;
			if(mAlpha >= 1.0f)
			{
				mAlpha = 1.0f;
				mSequence = eSequence.WAIT;
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.NEXT], true);
			}
			mFlashUI.SetAlpha(mAnmList[(int)eAnm.BLACK], mAlpha * BLACK_ALPHA);
			mFlashUI.SetAlpha(mAnmList[(int)eAnm.BG], mAlpha);
			break;
		case eSequence.WAIT:
			if(Common.GetTouchInput().GetTap() > 0)
			{
				ComStronghold.Sound.PlaySeMenuOff();
				mSequence = eSequence.FADE_OUT;
			}
			break;
		case eSequence.FADE_OUT:
			mAlpha -= FADE_SPEED;
			if(mAlpha <= 0.0f)
			{
				mAlpha = 0.0f;
				// Releases everything at zero alpha; END then does nothing, so no alpha is set on
				// released animations.
				CloseUI();
				mSequence = eSequence.END;
			}
			else
			{
				mFlashUI.SetAlpha(mAnmList[(int)eAnm.BLACK], mAlpha * BLACK_ALPHA);
				mFlashUI.SetAlpha(mAnmList[(int)eAnm.BG], mAlpha);
				mFlashUI.SetAlpha(mAnmList[(int)eAnm.NEXT], mAlpha);
			}
			break;
		case eSequence.END:
			break;
		}
	}

	public bool IsClose()
	{
		return mIsClose;
	}

	public void OpenUI()
	{
		Start();
		// Runs one Update right away, so the first visible frame is already at 0.35 alpha.
		Update();
		ComStronghold.Sound.PlaySeMenuOn();
		mIsClose = false;
	}

	public void CloseUI()
	{
		Destroy();
		mIsClose = true;
	}
}
