/*
 * Runs the network matching screen frame by frame. Awake builds the matching main with one of two
 * send parameter lists. It builds the 2D display only when neither the chance-battle flag nor the
 * boss-battle flag is set, and Start and OnDestroy init and end that display under the same
 * checks. Update starts the request on its first frame, then polls the matching main each frame.
 * Its status and error code lead to the battle scene, to a cancel dialog that returns to
 * "Stronghold", or to a fade-out and logout. ChBattleCancelDialog keeps its state in m_ChCancelFrm
 * across calls.
 */
using UnityEngine;
using nsResource;
using nsCommon;
using nsBattle2;
using nsMsgEnum;

//	マッチング画面の制御
public class Battle2NetMatchingScene : MonoBehaviour
{
	private DbAccess m_DbAccess;					//	DBアクセスクラス

	/// <summary>
	/// Created in Awake for every mode and polled once per frame by Update.
	/// </summary>
	Battle2NetMatchingMain m_MatchingMain;			//	通信ﾏｯﾁﾝｸﾞﾒｲﾝ
	/// <summary>
	/// Stays null for chance and boss battles; every use is guarded by the same two flag checks or
	/// lies in the branch reached only when both flags are off.
	/// </summary>
	Battle2NetMatchingDisp2dMain m_Disp2dMain;		//	通信ﾏｯﾁﾝｸﾞ表示ﾒｲﾝ

	int m_MatchingReqCnt;							//	通信ﾏｯﾁﾝｸﾞﾘｸｴｽﾄｶｳﾝﾀ
	int m_ChCancelFrm;								//	チャレンジバトルキャンセル画面の表示フレーム

	//  初期化
	void  Awake()
	{
		m_DbAccess = GetComponent<DbAccess>();

		// The program-open flag decides which send parameter list the matching main is built with.
		if (Common.GetProgOpenNo(Common.PROG_OPEN_NEW_BATTLE_RESULT))
		{
			//	通信ﾏｯﾁﾝｸﾞﾒｲﾝ新規ｱﾒ用
			m_MatchingMain = new Battle2NetMatchingMain(m_DbAccess, Battle2NetMatchingMain.m_SendParamListNew);
		}
		else
		{
			//	通信ﾏｯﾁﾝｸﾞﾒｲﾝ旧ｱﾒ用
			m_MatchingMain = new Battle2NetMatchingMain(m_DbAccess, Battle2NetMatchingMain.m_SendParamListOld);
		}

		//	通信ﾏｯﾁﾝｸﾞ表示ﾒｲﾝ作成(ﾎﾞｽﾊﾞﾄﾙ以外)
		if(!Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg())
		{
			if(!Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
			{
				m_Disp2dMain = new Battle2NetMatchingDisp2dMain(m_MatchingMain);
			}
		}

		m_MatchingReqCnt = 0;
		m_ChCancelFrm = 0;

		//  ﾃﾞﾊﾞｯｸﾞ
		Battle2SettingMain.m_DebugNameSetFlg = false;
		Battle2SettingMain.m_DebugBigBossFlg = false;
	}

	//  初期化
	void  Start()
	{
		//	通信ﾏｯﾁﾝｸﾞ表示ﾒｲﾝの初期化(ﾎﾞｽﾊﾞﾄﾙ以外)
		if(!Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg())
		{
			if(!Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
			{
				m_Disp2dMain.Battle2NetMatchingDisp2dMainInitAll();
			}
		}
	}

	//  破棄
	void OnDestroy()
	{
		//	通信ﾏｯﾁﾝｸﾞ表示ﾒｲﾝ
		if(!Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg())
		{
			//	ﾎﾞｽﾊﾞﾄﾙ以外
			if(!Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
			{
				m_Disp2dMain.Battle2NetMatchingDisp2dMainEndAll();
			}
		}
	}

	//  更新
	void Update()
	{
		eJoinStat eMachingRet;
		bool bChangeSeneFlg = false;
		// -1 means no error; the branches below set it to 0 to send this frame into the fade-out
		// and logout block at the end of Update.
		int nStatusCode = -1;
		int errCode = 0;

		// Counts frames so the matching request is started only on the first Update; later frames
		// just poll.
		m_MatchingReqCnt++;

		//	通信ﾏｯﾁﾝｸﾞ要求
		if(m_MatchingReqCnt == 1)
		{
			m_MatchingMain.Battle2NetMatchingMainInitStart();
		}

		//	通信ﾏｯﾁﾝｸﾞﾒｲﾝ更新
		eMachingRet = m_MatchingMain.Battle2NetMatchingMainContMain();

		// Any of the three entry-success states stops the BGM and switches to the battle scene;
		// the flag makes the end of Update call the matching main's end-all, unless an error set
		// nStatusCode in the same frame.
		if(eMachingRet == eJoinStat.eENTRY1_SUCCESS ||
			eMachingRet == eJoinStat.eCH_ENTRY1_SUCCESS ||
			eMachingRet == eJoinStat.eBO_ENTRY1_SUCCESS)
		{
			//	ﾊﾞﾄﾙのため、ｼｰﾝを終了する
			if (Sound.GetInstance() != null)
			{
				Sound.GetInstance().StopBGM();	//	BGM停止
			}
			Common.ChangeScene("Battle");
			bChangeSeneFlg = true;
		}

		// On exit the type-1 dialog is shown and polled every frame; matching is ended and the
		// scene changed only once YES has been pressed.
		if(eMachingRet == eJoinStat.eEXIT)
		{
			//  ﾏｯﾁﾝｸﾞのｷｬﾝｾﾙ、ｴﾗｰ
			if(ChBattleCancelDialog(1))
			{
				//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
				m_MatchingMain.Battle2NetMatchingMainContEndAll();

				Common.ChangeScene("Stronghold");
			}
		}
		else
		{
			// Chance and boss battles have no display object, so this branch only reacts to error
			// codes and the chance cancel state.
			if(Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() ||
				Battle2SettingMain.Battle2SettingMainGetBossBattleFlg())
			{
				//ﾁｬﾚﾝｼﾞﾊﾞﾄﾙまたはﾎﾞｽﾊﾞﾄﾙのｷｬﾝｾﾙ画面
				if(m_MatchingMain.Battle2NetMatchingMainGetErrorCode() != 0)
				{
					//	ｴﾗｰ
					errCode = m_MatchingMain.Battle2NetMatchingMainGetErrorCode();

					// 327 shows message type 2 and 328 shows type 0; any other nonzero code takes
					// the logout path by setting nStatusCode to 0.
					if(errCode == 327)
					{
						//	一定の時間が経過してもﾀｲﾌﾟに合致するﾊﾟｰﾃｨが待機していなかったので、ﾏｯﾁﾝｸﾞをｷｬﾝｾﾙします
						if(ChBattleCancelDialog(2))
						{
							//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
							m_MatchingMain.Battle2NetMatchingMainContEndAll();

							Common.ChangeScene("Stronghold");
						}
					}
					else
					if(errCode == 328)
					{
						//ﾎﾞｽへの攻撃が殺到しているので、再度戦闘を開始してください
						if(ChBattleCancelDialog(0))
						{
							//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
							m_MatchingMain.Battle2NetMatchingMainContEndAll();

							Common.ChangeScene("Stronghold");
						}
					}
					else
					{
						//  戦闘準備のｴﾗｰ
						nStatusCode = 0;
					}
				}
				else
				{
					if(eMachingRet == eJoinStat.eCH_ENTRY1_CANCEL)
					{
						//ﾁｬﾚﾝｼﾞﾊﾞﾄﾙのｷｬﾝｾﾙ画面
						if(ChBattleCancelDialog(0))
						{
							//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
							m_MatchingMain.Battle2NetMatchingMainContEndAll();

							Common.ChangeScene("Stronghold");
						}
					}
				}
			}
			else
			{
				//	退場
				if(m_MatchingMain.Battle2NetMatchingMainGetErrorCode() == 302)
				{
					//  戦場に参加してくれた編成が離席したので戦闘を終了して下さい
					if(ChBattleCancelDialog(1))
					{
						//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
						m_MatchingMain.Battle2NetMatchingMainContEndAll();
						
						Common.ChangeScene("Stronghold");
					}
				}
				else
				{
					if(m_MatchingMain.Battle2NetMatchingMainGetErrorCode() != 0)
					{
						//	通信ﾏｯﾁﾝｸﾞのｴﾗｰ画面
						errCode = m_MatchingMain.Battle2NetMatchingMainGetErrorCode();
						nStatusCode = 0;
					}
					else
					{
						// In normal mode an entry-cancel state asks with message type 3 before
						// leaving.
						if(eMachingRet == eJoinStat.eENTRY1_CANCEL)
						{
							//ｷｬﾝｾﾙの確認
							if(ChBattleCancelDialog(3))
							{
								//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
								m_MatchingMain.Battle2NetMatchingMainContEndAll();

								Common.ChangeScene("Stronghold");
							}
						}
						else
						{
							//	通信ﾏｯﾁﾝｸﾞ表示ﾒｲﾝ更新(通信ﾏｯﾁﾝｸﾞ)
							m_Disp2dMain.Battle2NetMatchingDisp2dMainContMain();

							//	ｷｬﾝｾﾙﾎﾞﾀﾝが押された
							if(m_Disp2dMain.Battle2NetMatchingDisp2dMainGetSelectCancelFlg())
							{
								// The cancel button sets a common flag and changes scene at once,
								// with no dialog; bChangeSeneFlg then ends matching at the bottom
								// of Update.
								nsCommon.ComGame.SetMatchingCancelFlg(true);
								Common.ChangeScene("Stronghold");
								bChangeSeneFlg = true;
							}
						}
					}
				}
			}
		}
			
		//	ｴﾗｰ
		if(nStatusCode >= 0)
		{
			// The fast fade-out is requested on every frame while the error lasts. Logout is set
			// only on a frame when the fade reports it has finished.
			GUIFader.StartFadeOutFast();

			//	ﾌｪｰﾄﾞが終了しているなら、ﾛｸﾞｱｳﾄ処理
			if (GUIFader.IsEndFadeOut())
			{
				//  ﾛｸﾞｱｳﾄ処理
				Common.SetLogoutScene(nStatusCode, errCode);
			}
		}
		else if(bChangeSeneFlg)
		{
			//	ﾏｯﾁﾝｸﾞｷｬﾝｾﾙ要求
			m_MatchingMain.Battle2NetMatchingMainContEndAll();
		}
	}

	//  描画
	private void OnGUI()
	{
	}

	//----------------------------------------
	//  ﾁｬﾚﾝｼﾞﾊﾞﾄﾙｷｬﾝｾﾙ画面
	//      ｷｬﾝｾﾙ処理
	//----------------------------------------
	bool ChBattleCancelDialog(int tp1)
	{
		// The dialog is built and faded in only on the first call, because m_ChCancelFrm is never
		// reset. Later calls ignore tp1 and only poll the result, so the first message shown
		// stays.
		if(m_ChCancelFrm == 0)
		{
			MenuDialog_Base.Instance();
			MenuDialogCommon exitDialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
			exitDialog.Initialize();
			exitDialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_S);
			exitDialog.AddButton(MenuDialog_Base.eButtonType.YES);
				
			// tp1 picks the message: 0 and 2 are the chance-battle texts, 1 the battle text, 3 the
			// arena text; any other value leaves the message unset.
			if(tp1 == 0)
			{
				//  戦場がなくなったので戦闘を終了して下さい
				exitDialog.SetMessage(MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG1);
			}
			else
			if(tp1 == 1)
			{
				//  戦場に出席している編成に欠員が出たので戦闘を終了して下さい
				exitDialog.SetMessage(MsgEnumData.eMsgNum.MSG_BATTLE_CANCEL_DIALOG1);
			}
			else
			if(tp1 == 2)
			{
				//  一定の時間が経過しても戦場の候補が見つからなかったので、戦闘を終了して下さい
				exitDialog.SetMessage(MsgEnumData.eMsgNum.MSG_CH_BATTLE_CANCEL_DIALOG2);
			}
			else
			if(tp1 == 3)
			{
				exitDialog.SetMessage(MsgEnumData.eMsgNum.MSG_ARENA_DIALOG_NO_OPEN);
			}

			GUIFader.StartFadeInFast();
		}

		m_ChCancelFrm++;

		// Returns true on every call made while the result is YES, so each caller acts on the
		// first such frame.
		if(MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES)
		{
			return true;
		}

		return false;
	}
}
