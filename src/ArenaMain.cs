/*
 * Runs the arena screen as a sequence machine over four views: top list, detail, rewards and
 * record history. The current, next and previous sequence live in static fields of
 * nsStronghold.ComArena, so views such as ArenaRecord request a change through changeNextSequence
 * instead of calling this class. Each frame Update first applies any pending change, then updates
 * only the active view, then decides whether the global menu may be shown. Start must run before
 * Update, because the views are created there.
 */
using UnityEngine;

//==========================================================================
public class ArenaMain
{
  private ArenaTop      mTop;
  private ArenaDetial   mDetail;
  private ArenaReward   mRewardInfo;
  private ArenaRecord   mRecord;

  //==========================================================================
  public ArenaMain()
  {

  }

	//!< start
	public void Start()
	{
    // ArenaRecord builds its UI in its constructor, while ArenaReward stays empty until OpenUI
    // runs on entering REWARD.
    mTop            = new ArenaTop();            
    mDetail         = new ArenaDetial();        
    mRewardInfo     = new ArenaReward();         
    mRecord         = new ArenaRecord();         
	}

	//!< destroy
	public void Destroy()
	{
    //!< top
    if( mTop != null )
    {
      mTop.Destroy();
      mTop = null;
    }

    //!< detail
    if (mDetail != null)
    {
      mDetail.Destroy();
      mDetail = null;
    }

    //!< record
    if( mRecord != null )
    {
      mRecord.Destroy();
      mRecord = null;
    }

    nsCommon.Common.SetGMenuUse(false); 
	}

	//!< update
	public void Update()
	{
    ComGMenu.eScene globalMenuScene = ComGMenu.eScene.ARENA_ANOTHER;
    // Switched off every frame so that globalMenuCheck must re-enable it; REWARD is not in its
    // list and so runs without the menu.
    nsCommon.Common.SetGMenuUse(false);


    //!< シーケンスチェック
    checkSequence();

    // checkSequence has already run, so a change requested earlier is applied and the newly shown
    // view gets its first Update in this same frame.
    switch( nsStronghold.ComArena.Seq ) 
    {
      case nsStronghold.ComArena.eSequence.MAIN:
        globalMenuScene = ComGMenu.eScene.ARENA_TOP;
        mTop.Update();
        break;
      case nsStronghold.ComArena.eSequence.DETAIL:
        mDetail.Update();
        break;
      case nsStronghold.ComArena.eSequence.REWARD:
        mRewardInfo.Update();
        // The return request is acted on only after all card images have loaded, and it leads to
        // DETAIL rather than MAIN.
        if( mRewardInfo.AssetBundleLoad() == true )
        {
          if (mRewardInfo.NextUISequence == ArenaReward.eNextUISequence.MAIN)
          {
            nsStronghold.ComArena.changeNextSequence(nsStronghold.ComArena.eSequence.DETAIL);
          }
        }
        break;
      case nsStronghold.ComArena.eSequence.RECORD:
        mRecord.Update();
        break;
    }
  
    globalMenuCheck(globalMenuScene);
	}

  //==========================================================================

  private void globalMenuCheck(ComGMenu.eScene _globalMenu_scene)
  {
    //!< info 表示中でなければ
    if (!nsCommon.Common.InfoDialog.IsOpened())
    {
      if (nsStronghold.ComArena.Seq == nsStronghold.ComArena.eSequence.MAIN ||
          nsStronghold.ComArena.Seq == nsStronghold.ComArena.eSequence.DETAIL ||
          nsStronghold.ComArena.Seq == nsStronghold.ComArena.eSequence.RECORD)
      {
        nsCommon.Common.SetGMenuUse(true, _globalMenu_scene);
      }
    }

    //!< オープン時
    if (nsCommon.Common.ChkGMenu())
    {
      // Buttons are disabled while the menu is open only once no request is queued and the fade-in
      // has ended.
      if (nsStronghold.ComStronghold.NetMain.GetQueCount() <= 0 && GUIFader.IsEndFadeIn())
        nsStronghold.ComStronghold.Button.SetButtonEnableAll(false);
    }
    //!< クローズ時
    if (nsCommon.Common.ChkGMenuFinish())
    {
      nsStronghold.ComStronghold.Button.SetButtonEnableAll(true);
    }

    //!< 次シーンが policy_base のシーンに遷移したいなら
    if (nsCommon.Common.ChkGMenuNextSceneWait())
    {
      nsMenu.MenuData.NextScene = nsMenu.MenuData.eScene.NONE;
      nsMenu.MenuData.RootScene = nsMenu.MenuData.eScene.NONE;
      nsMenu.MenuData.PrevScene = nsMenu.MenuData.eScene.NONE;

      //!< SEQ_CHG
      nsStronghold.ComArena.Transition = nsStronghold.ComArena.eSequence.GLOBAL_MENU;

      //!< このままクローズしてはならぬものには準備が必要い
      switch (nsStronghold.ComArena.Seq)
      {
        case nsStronghold.ComArena.eSequence.MAIN:
          break;
        case nsStronghold.ComArena.eSequence.DETAIL:
          break;
        case nsStronghold.ComArena.eSequence.REWARD:
          // Only the reward view is torn down before leaving through the global menu; the others
          // are left as they are.
          mRewardInfo.Destroy();
          break;
        case nsStronghold.ComArena.eSequence.RECORD:
          break;
      }
    }
  }

  //!< セクエンスチェック
  private void checkSequence()
  {
    //!<リクエスト受付中は処理を行わない
    if (nsStronghold.ComArena.NextSeq == nsStronghold.ComArena.eSequence.NONE)
      return;

    //!<通信中の場合はリクエストが返ってきてから処理する
    if (nsStronghold.ComStronghold.NetMain.GetQueCount() > 0)
      return;

    //!< 前のシーケンスの終了処理
    switch(nsStronghold.ComArena.Seq)
    {
      // Reached only with a change pending and an empty network queue, so a transition waits for
      // replies. REWARD is destroyed and later rebuilt through CloseUI and OpenUI, while the
      // others only toggle visibility.
      case nsStronghold.ComArena.eSequence.MAIN:
        mTop.SetDrawFlag(false);
        break;
      case nsStronghold.ComArena.eSequence.DETAIL:
        mDetail.SetDrawFlag(false);
        break;
      case nsStronghold.ComArena.eSequence.REWARD:
        mRewardInfo.CloseUI();
        break;
      case nsStronghold.ComArena.eSequence.RECORD:
        mRecord.SetDrawFlag(false);
        break;
    }
  
    //!< 次のシーケンスの初期化
    switch(nsStronghold.ComArena.NextSeq)
    {
      case nsStronghold.ComArena.eSequence.MAIN:
        mTop.SetDrawFlag(true);
        break;
      case nsStronghold.ComArena.eSequence.DETAIL:
        mDetail.SetDrawFlag(true);
        break;
      case nsStronghold.ComArena.eSequence.REWARD:
        mRewardInfo.OpenUI();
        break;
      case nsStronghold.ComArena.eSequence.RECORD:
        mRecord.SetDrawFlag(true);
        break;
    }
  
    //!<  シーケンスの更新
    nsStronghold.ComArena.PrevSeq = nsStronghold.ComArena.Seq;
    nsStronghold.ComArena.Seq     = nsStronghold.ComArena.NextSeq;
    // Resetting NextSeq to NONE makes later frames return early until another change is requested.
    nsStronghold.ComArena.NextSeq = nsStronghold.ComArena.eSequence.NONE;
  }

  public void Open()
  {
    Start();
    // Update runs checkSequence at once, so the top view is visible when Open returns.
    nsStronghold.ComArena.NextSeq = nsStronghold.ComArena.eSequence.MAIN;
    Update();
  }

  public void OpenDetail()
  {
    Start();

    nsStronghold.ComArena.NextSeq = nsStronghold.ComArena.eSequence.DETAIL;
    mDetail.SetDrawFlag(true);
    mTop.SetDrawFlag(false);
    mDetail.Update();
    Update();
  }

  public void Close()
  {
    Destroy();
  }

  //!< draw
  public void OnGUI()
  {
    switch( nsStronghold.ComArena.Seq ) 
    {
      case nsStronghold.ComArena.eSequence.MAIN:
        break; 

      case nsStronghold.ComArena.eSequence.DETAIL:
        mDetail.OnGUI();
        break;

      case nsStronghold.ComArena.eSequence.RECORD:
        break; 
    }
  }
}
