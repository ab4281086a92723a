/*
 * Runs one battle scene from start to finish. Awake collects the manager components on the same
 * object and builds the play, 2D display and net-battle objects, all of which share the one play
 * object. Start initialises those parts with the boss type and stage id. Each frame, Update
 * advances the play state and drives its loading steps. It then runs the 2D and 3D managers and,
 * last, the net-battle processing. Once the play loop asks to exit, everything is released and the
 * next scene is chosen from the battle settings and flags.
 */
using UnityEngine;
using System;
using nsBattle2;
using nsArmy;

public class Battle2Main : MonoBehaviour
{
	/// <summary>
	/// The display, the net-battle object and every manager are built around this one play object,
	/// and its current play step decides what Update does each frame.
	/// </summary>
	private Battle2PlayMain		m_PlayMain;
	private Battle2NetBattleMain	m_NetBattleMain;

	private DbAccess			m_DbAccess;

    private Battle2Disp2dMain   m_Disp2dMain;
    private BgManager           m_BgMgr;
    private CharacterManager    m_CharaMgr;
    private CharacterBossManager    m_CharaBossMgr;
    private EffectManager       m_EffectMgr;

    /************************************************************/

	private bool	m_ExitReq;

    private int     m_DebugPage;

    /************************************************************/

    void Awake()
	{
        System.GC.Collect();

        m_BgMgr = this.GetComponent<BgManager>();
        m_CharaMgr = this.GetComponent<CharacterManager>();
        m_CharaBossMgr = this.GetComponent<CharacterBossManager>();
        m_EffectMgr = this.GetComponent<EffectManager>();

        // バトル管理インスタンス生成
		m_PlayMain = new Battle2PlayMain();

        // This must come after the play object is created, because the display takes it and the
        // character manager in its constructor.
        m_Disp2dMain= new Battle2Disp2dMain(m_PlayMain,m_CharaMgr);

        // DB更新インスタンス生成
		m_DbAccess	= this.GetComponent<DbAccess>();

        // ネットバトルイベント管理インスタンス生成
        m_NetBattleMain = new Battle2NetBattleMain(m_PlayMain,m_DbAccess);

        // Update does nothing further once this is true.
        m_ExitReq   = false;

        if(Battle2SettingMain.Battle2SettingMainGetDebugStartFlg() == false)
        {
            // Seeds the battle random sequence from the common counter, cast to int.
            Battle2Sub.SetRandSeed((int)nsCommon.Common.GetCount1());
        }
        else
        {
            Battle2Sub.SetRandSeed((int)nsCommon.Common.GetCount1());
        }
    }

    /************************************************************/
	
	void Start ()
    {
        // ネットバトルイベントリセット
        if(Battle2SettingMain.Battle2SettingMainGetDebugStartFlg() == false)
        {
            // Debug starts skip the net-battle reset.
            m_NetBattleMain.Battle2NetBattleMainInitAll();
        }

        // サウンドリソース確保
	    Sound.Initialize(16);

        // 画面系初期化
        m_Disp2dMain.Battle2Disp2dMainInitAll();

        // 背景管理インスタンス生成
        DefArmy.eBossCharaType bossType = DefArmy.eBossCharaType.TYPE_NUM;
        // The default of TYPE_NUM is replaced here by the settings result, and the same boss type
        // goes to the background and to both character managers.
        bossType = (DefArmy.eBossCharaType)(Battle2SettingMain.Battle2SettingMainChkBigBossBattle());
        m_BgMgr.Initialize(m_PlayMain, bossType);
        // The stage id is narrowed through short before it is cast to the stage enum.
        m_BgMgr.SetStageId((nsCommon.eBattleStageID)((short)m_PlayMain.Battle2PlayMainGetStageId()));

        // キャラ管理インスタンス生成
        m_CharaMgr.Initialize(m_PlayMain);
        m_CharaBossMgr.Initialize(m_PlayMain);

        // エフェクト管理インスタンス生成
        m_EffectMgr.Initialize();

        // ボスキャラ設定
        m_CharaMgr.SetBossCharacterType(bossType);
        m_CharaBossMgr.SetBossCharacterType(bossType);
    }

    /************************************************************/
	
	void Update ()
    {
        // 終了リクエストが出ていたら抜ける
		if(m_ExitReq == true){
			// After the frame that called Battle2MainFinish, this early return keeps the release
			// and scene change from running again.
			return;
		}

        // それぞれの処理メイン
        m_ExitReq = m_PlayMain.Battle2PlayMainContMain();

        // While initial loading is pending, the frame ends after the load check, so no 2D, 3D or
        // net-battle step runs until the load is done.
        if(m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eWAIT_INIT_LOADING){
            // バトル管理クラスがロード待ちだったら

            if(m_Disp2dMain.Battle2Disp2dMainInitLoading() == true){
                // データロードが終わっていたら

                // 次のステップに進む
                m_PlayMain.Battle2PlayMainAddPlayStepReq();
            }

            return;
        }
        else if(m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eWAIT_LOAD_DATA2){
            // Both load helpers are called every frame while their step is active. Loads start
            // only when the step counter is zero, and the frame then carries on into normal
            // processing.
            StartDataLoad1();
        }
        else if(m_PlayMain.Battle2PlayMainGetPlayStep() == eBattle2PlayStep.eWAIT_LOAD_DATA3){
            StartDataLoad2();
        }

        // 2D系
        m_Disp2dMain.Battle2Disp2dMainContMain();

        // 3D系
        m_BgMgr.Exec();
        m_CharaMgr.Exec();
        m_CharaBossMgr.Exec();

        // ＤＢ管理(必ず最後に処理する事)
        if(nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BIG_BOSS) == true){// チャンスタイム対戦が開放している
            if(Battle2SettingMain.Battle2SettingMainGetChanceBattleChkFlg() == false){
                if(Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() == true){
                    m_NetBattleMain.Battle2NetBattleMainContMain(nsCommon.eBattleType.CHANCE);
                }
                else{
                    m_NetBattleMain.Battle2NetBattleMainContMain(nsCommon.eBattleType.NORMAL);
                }
            }
        }
        else{
            if(Battle2SettingMain.Battle2SettingMainGetChanceBattleChkFlg() == false){
                // ネットバトル用の処理
                m_NetBattleMain.Battle2NetBattleMainContMain(nsCommon.eBattleType.NORMAL);
            }
        }        

        // The exit is handled after the whole frame has run, so the last frame's net-battle
        // processing still happens before release.
        if(m_ExitReq == true){
            Battle2MainFinish();
        }
    }

    /************************************************************/

    private void StartDataLoad1()
    {
        if(m_PlayMain.Battle2PlayMainGetCntPlayStep() == 0){
            // Starts the HUD data coroutine once, on the first count of this step. This method
            // does not request the next step itself.
            StartCoroutine(m_Disp2dMain.Battle2Disp2dMainGetDisp2dHud().Battle2Disp2dHudInitDataAll());
        }
    }
    private void StartDataLoad2()
    {
        // The 3D loads start once. The nested ifs below act as a single AND that is checked every
        // frame, so the step advances only when all four managers report completion.
        if(m_PlayMain.Battle2PlayMainGetCntPlayStep() == 0){
            m_EffectMgr.StartLoad();
            m_CharaMgr.StartLoad();
            m_CharaBossMgr.StartLoad();

            // ステージ背景設定
            m_BgMgr.StartLoad();

        }

        //　３Ｄデータ用ＬＯＡＤチェック
        if(m_BgMgr.IsLoadComplete())
        if(m_CharaMgr.IsLoadComplete())
        if(m_CharaBossMgr.IsLoadComplete())
        if(m_EffectMgr.IsLoadComplete())
        {

            // 次のステップに進む
            m_PlayMain.Battle2PlayMainAddPlayStepReq();
        }
    }

    /************************************************************/

    //----------------------------------
    // メイン画面終了条件
    //----------------------------------
    private void Battle2MainFinish()
    {
        // 3D
        m_CharaBossMgr.Release();
        // 3D managers are released first, then the 2D display, then the common resources.
        m_CharaMgr.Release();
        m_BgMgr.Release();
        m_EffectMgr.Release();

        // 2D
        m_Disp2dMain.Battle2Disp2dMainEndAll();

        nsCommon.Common.GetResources().Release();

        // フラッシュUI
        nsCommon.Common.RefFlashUI().ClearDataScene();

        // 画面切り替え
        if(Battle2SettingMain.Battle2SettingMainGetDebugStartFlg() == true){
            // Debug starts always go back to the debug menu.
            GUIFader.StartFadeIn();
            nsCommon.Common.ChangeScene("Battle2DebugMenu");
        }
        else if(nsCommon.Common.GetProgOpenNo(nsCommon.Common.PROG_OPEN_BATTLE_TO_MATCHING) == true){
            // 対戦/ボス挑戦/チャンス時間が行われていない
            bool tmpF2 = false;
            // Any non-negative new-battle value, or a set chance flag, blocks matching.
            if(Battle2SettingMain.Battle2SettingMainGetChanceBattleNew() >= 0L || Battle2SettingMain.Battle2SettingMainGetBossBattleNew() >= 0L || 
               Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() == true)
            {
                tmpF2 = true;
            }

            // 弾数チェック
            bool tmpF3 = false;
            if(ComWorldMap.NetGetAreaInfoDetail != null){
                int ammo2 = ComWorldMap.NetGetAreaInfoDetail.ammo;// 更新データ
                // The area's ammo is subtracted from the user's ammo and stored. For example, 10
                // held and 3 in the area stores 7, and 7 >= 3 sets tmpF3.
                int ammo = nsCommon.ComUser.ComUserGetAmmo() - ammo2;// 元のデータから減らす

                nsCommon.ComUser.ComUserSetAmmo(ammo);

                    if(ammo >= ammo2){
                        tmpF3 = true;
                    }
            }

            // イベント期間内
            bool tmpF4 = true;
            if(ComWorldMap.NetGetAreaInfo != null){
                long now = DateTime.Now.Ticks;

                // tmpF4 stays true when there is no area info. It turns false only when the
                // current local time is before the area end time converted from unix time.
                long endT = nsCommon.Common.FromUnixTime(ComWorldMap.NetGetAreaInfo.endTime).Ticks;
                
                if(now < endT){
                    tmpF4 = false;// イベント期間内
                }
            }


            // イベント開催中フラグ
            bool tmpF5 = false;
            if(Battle2SettingMain.Battle2SettingMainGetArenaBattleFlg() == true){
                tmpF5 = true;
            }

            // フラグチェック

            // ボス戦が起きていない
            if(Battle2SettingMain.Battle2SettingMainChkBigBossBattle() != 2){
                // Any big-boss result other than 2 also sets tmpF2, which blocks matching.
                tmpF2 = true;
            }

            // Matching needs all of these: no arena flag, tmpF2 clear, the ammo check passed, the
            // tutorial finished and tmpF4 false. Anything else goes to Stronghold.
            if(tmpF5 == false && tmpF2 == false && tmpF3 == true && nsCommon.ComTutorial.ChkTutoEnd() == true && tmpF4 == false){
                nsCommon.Common.ChangeScene("Battle2NetMatching");
            }
            else{
                nsCommon.Common.ChangeScene("Stronghold");
            }

        }
        else{
            // Without the battle-to-matching program open, the result is always Stronghold.
            nsCommon.Common.ChangeScene("Stronghold");
        }
    }

    /************************************************************/

    //----------------------------------
    // デバック用
    //----------------------------------
    void OnGUI()
    {
    }
}
