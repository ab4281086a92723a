/*
 * Drives the deck manager scene's loading and running as a step machine polled once per frame
 * through DeckManagerMainContMain. Each call first adopts any requested step, then runs that
 * step's handler. A handler either waits, or moves the request to the next eMainStep value once
 * its work is done. The scene type, set in the constructor, decides which network and load steps
 * do real work; the others pass straight through. The sound controller is shared with the 2D
 * display, and it is updated on every call whatever the step.
 */
using UnityEngine;

namespace nsCommon
{
    public class DeckManagerMain
    {
        private DeckManagerSound m_Sound;
        private DeckManagerDisp2dMain m_Disp2d;
        private DeckManagerNet m_Net;
        private eMainStep m_MainStep;
        /// <summary>
        /// Requested step, adopted at the start of the next DeckManagerMainContMain call, so a
        /// handler that advances it only switches steps on the following frame.
        /// </summary>
        private eMainStep m_MainStepReq;
        /// <summary>
        /// Deck slot cursor (0 to 4) for texture loading; it persists across frames so loading
        /// resumes where it stopped.
        /// </summary>
        private int m_CardTexLoadNo;
        /// <summary>
        /// Next deck index to load after the main deck; it starts at -1 and is incremented before
        /// use.
        /// </summary>
        private int m_ReadDeckNo;
        /// <summary>
        /// Main deck number; -1 until the first deck load fills it through its out parameter.
        /// </summary>
        private int m_MainDeckNo;
        private bool m_CardCollectionFlg;
        private bool m_DeckReadOnlyFlg;
        private bool m_ArenaDeckFlg;
        private int m_ArenaId;

        //--------------------------------------------------------
        // データロード用メソッド
        //--------------------------------------------------------
        public DeckManagerMain(DeckManagerDisp2dMain disp2d, DeckManagerScene.eSceneType type, DeckManagerNet net)
        {
            m_Disp2d= disp2d;
            m_Net= net;
            m_Sound = new DeckManagerSound();
            m_MainStepReq = eMainStep.eINIT_ALL;
            m_CardTexLoadNo = 0;
            m_ReadDeckNo = -1;
            m_MainDeckNo= -1;
            m_CardCollectionFlg = false;
			m_DeckReadOnlyFlg = false;
            // Card collection and card pack scenes share one flag; any other scene type leaves all
            // three flags false.
            if ( type == DeckManagerScene.eSceneType.eCARD_COLLECTION )
            {
                m_CardCollectionFlg = true;
            }
            else if ( type == DeckManagerScene.eSceneType.eCARD_PACK )
            {
                m_CardCollectionFlg = true;
            }
			else if ( type == DeckManagerScene.eSceneType.eDECK_READ_ONLY )
			{
				m_DeckReadOnlyFlg = true;
			}
            else if ( type== DeckManagerScene.eSceneType.eDECK_ARENA )
            {
                m_ArenaDeckFlg= true;
            }
            // The sound controller must exist before it is handed to the display, which is why it
            // is created above.
            m_Disp2d.DeckManagerDisp2dMainSetSound(m_Sound);
            DeckManagerMainSetMainStep(eMainStep.eINIT_ALL);
        }
        /// <summary>
        /// Returns true only while the step is eEND_ALL, which no handler advances past, so true is
        /// returned on every call from then on.
        /// </summary>
        public bool DeckManagerMainContMain()
        {
            bool ret_flg = false;
            // A request changed during a handler takes effect here on the next call, so every step
            // runs for at least one frame.
            if (m_MainStep != m_MainStepReq) { DeckManagerMainSetMainStep(m_MainStepReq); }

            switch (m_MainStep)
            {
                case eMainStep.eINIT_ALL:           DeckManagerMainInitAll();           break;      // カードデータのロード
                case eMainStep.eREAD_FLASH:         DeckManagerMainReadFlash();         break;
                case eMainStep.eGET_SERVER_DATA:    DeckManagerMainGetNetServerData();  break;      // ネットからサーバーの数値らを取得する
                case eMainStep.eGET_COST:           DeckManagerMainGetNetCost();        break;      // ネットからデッキのコストを取得する
                case eMainStep.eGET_CARD:           DeckManagerMainGetNetCard();        break;      //	ネットから所有カードを取得する
                case eMainStep.eGET_DECK_ALL:       DeckManagerMainGetNetDeckAll();     break;      //	ネットからデッキデータを取得する
                case eMainStep.eGET_COLLECT:        DeckManagerMainGetNetCollect();     break;      // ネットからカードコレクションを取得する
				case eMainStep.eGET_READ_ONLY:		DeckManagerMainGetReadOnly(); 		break;		// ネットから相手のデッキを取得する
                case eMainStep.eGET_DECK_ARENA:		DeckManagerMainGetDeckArena();		break;		// ネットからアリーナダンジョンの相手のデッキを取得する
                case eMainStep.eGET_ARENA_ALL_DATA: DeckManagerMainGetDeckArenaAllData(); break;
                // The display keeps updating while textures load, and this step advances only when
                // every deck slot is done.
                case eMainStep.eLOAD_CARD_TEX:
                    m_Disp2d.DeckManagerDisp2dMainContMain();
                    DeckManagerMainContCardTexLoad();      	// 読み込んだカードのテクスチャをロードする
                    break;      
                // Runs for a single frame: it starts the fade-in and moves straight on to
                // eCONT_MAIN.
                case eMainStep.eINIT_START:
                    m_Disp2d.DeckManagerDisp2dMainContMain();
                    GUIFader.StartFadeIn();
                    DeckManagerMainAddMainStepReq();
                    break;      // ディスプレイデータの初期化
                case eMainStep.eCONT_MAIN:
                    // The display returns true when it is finished, which moves the machine to
                    // eEND_ALL.
                    if (m_Disp2d.DeckManagerDisp2dMainContMain())
                    {
                        DeckManagerMainAddMainStepReq();
                    }
                    break;      // ディスプレイデータ制御
                case eMainStep.eEND_ALL:
                    ret_flg = true;
                    break;      // ディスプレイデータの終了
            }
            // Sound is updated on every frame, including the waiting steps.
            m_Sound.DeckManagerSoundContMain();
            return ret_flg;
        }
        /// <summary>
        /// Does all of its work in one frame: it fades the screen out, loads the sound data and the
        /// dialog meshes, and then advances.
        /// </summary>
        public void DeckManagerMainInitAll()
        {
            GUIFader.StartFadeOut(0);                   // 画面を薄くする
            m_Sound.DeckManagerSoundContDataLoad();     // サウンドの更新

            // ダイアログMeshリソースロード
            MenuDialog_Base.Load();

            DeckManagerMainAddMainStepReq();
        }
        public void DeckManagerMainReadFlash()
        {
            // The asset bundle read is polled each frame; the display is set up and the step
            // advanced only when the call returns 1, and any other value retries next frame.
            if (ComAssetBundle.ComAssetBundleContReadReq(nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.DECK_PNG)) == 1)
            {
                m_Disp2d.DeckManagerDisp2dMainInitAll();    // ディスプレイデータの初期化
                DeckManagerMainAddMainStepReq();            
            }
        }
        public void DeckManagerMainEndAll()
        {
            m_Sound.DeckManagerSoundContEndAll();           // サウンド制御の終了処理
            m_Disp2d.DeckManagerDisp2dMainEndAll();         // ディスプレイデータ制御の終了
        }
        public DeckManagerSound DeckManagerMainGetSound()
        {
            return m_Sound;
        }
        //--------------------------------------------------------
        // データロード アクセス用パブリック メソッド
        //--------------------------------------------------------
        private eMainStep DeckManagerMainGetMainStep()
        {
            return m_MainStep;
        }
        private void DeckManagerMainSetMainStep(eMainStep step)
        {
            m_MainStep = step;
        }
        public void DeckManagerMainSetMainStepReq(eMainStep step)
        {
            m_MainStepReq = step;
        }
        /// <summary>
        /// Advancing relies on the enum declaration order matching the load sequence; for example
        /// eGET_COST (3) becomes eGET_CARD (4).
        /// </summary>
        private void DeckManagerMainAddMainStepReq()
        {
            m_MainStepReq++;
        }
        /// <summary>
        /// Skipped for collection and read-only scenes. Otherwise it polls the network slot each
        /// frame: the first call sends and the slot moves to WAIT. When the slot reports COMPLETE,
        /// the net class also resets it to NONE, and this step advances. An error is returned once
        /// and also resets the slot, so this step stays put and sends again on the next frame.
        /// </summary>
        private void DeckManagerMainGetNetServerData()
        {
            if(m_CardCollectionFlg == true ){
                DeckManagerMainAddMainStepReq();
                return;
            }
            if ( m_DeckReadOnlyFlg == true )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
            DeckManagerNet.eAcStep eret;
            eret = m_Net.DeckManagerNetSetCardServerDataAccess();
            if ( eret != DeckManagerNet.eAcStep.COMPLETE )
            {
                return;
            }
            else
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
        }
        /// <summary>
        /// Same polling pattern as the server data step, here fetching the deck cost, and skipped
        /// for collection and read-only scenes.
        /// </summary>
        private void DeckManagerMainGetNetCost()
        {
            if ( m_CardCollectionFlg == true )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
            if ( m_DeckReadOnlyFlg == true )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
            DeckManagerNet.eAcStep eret;
            eret= m_Net.DeckManagerNetSetDeckCostAccess();
            if( eret != DeckManagerNet.eAcStep.COMPLETE )
            {
                return;
            }
            else
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
        }
        /// <summary>
        /// Skipped for collection and read-only scenes; the combined deck and card load is polled
        /// until it returns 2.
        /// </summary>
        private void DeckManagerMainGetNetCard()
        {
            if(m_CardCollectionFlg == true){
                DeckManagerMainAddMainStepReq();
                return;
            }
            if ( m_DeckReadOnlyFlg == true )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
            short eret = ComLoad.DeckAndCard2DataLoadAll(true);
            if ( eret != 2 )
            {
                return;
            }
            // カードに選択or未ロックチェックをいれる
            for ( short lp = 0; lp < ComUser.OWNER_CARD_MAX; lp++ )
            {
                if ( ComUser.ComUserGetOwner2Card(lp).GetRockFlg() == true )
                {
                    m_Disp2d.DeckManagerDisp2dMainSetCardRock(lp);
                }
            }
            DeckManagerMainAddMainStepReq();
        }
        /// <summary>
        /// The inverse of the other network steps: the card collection is fetched only in
        /// collection scenes.
        /// </summary>
        private void DeckManagerMainGetNetCollect()
        {
            if(m_CardCollectionFlg == false){
                DeckManagerMainAddMainStepReq();
                return;
            }
            DeckManagerNet.eAcStep eret;
            eret = m_Net.DeckManagerNetSetCardCollectionAccess();
            if ( eret != DeckManagerNet.eAcStep.COMPLETE )
            {
                return;
            }
            else
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
        }
        /// <summary>
        /// The first call loads with -1 and receives the main deck number. Later calls load
        /// m_ReadDeckNo, skipping the main deck, until three decks (0 to 2) are covered. Trace with
        /// main deck 1: -1 goes to 0; 0 goes to 1, which equals the main deck, so it goes to 2; 2
        /// goes to 3, which ends the loop and selects deck 1.
        /// </summary>
        private void DeckManagerMainGetNetDeckAll()
        {
            int eret = -1;
            if ( m_CardCollectionFlg == true )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
            if ( m_DeckReadOnlyFlg == true )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
            if ( m_MainDeckNo < 0 )
            {
                eret = ComLoad.DeckDataLoad(out m_MainDeckNo,-1);
            }
            else
            {
                int DuName;
                eret = ComLoad.DeckDataLoad(out DuName,m_ReadDeckNo);
            }
            // A result of 2 or 3 counts as one deck loaded; 1 copies the network error code into
            // the net object; other values keep waiting.
            if( (eret == 2) || ( eret == 3 ) )
            {
                m_ReadDeckNo++;
                if ( m_ReadDeckNo == m_MainDeckNo )
                {
                    m_ReadDeckNo++;     // メインデッキを飛ばす
                }
                if ( m_ReadDeckNo >= 3 )
                {
                    ComUser.ComUserSetSelectDeckNo(m_MainDeckNo);
                    DeckManagerMainAddMainStepReq();
                }
            }
            else if( eret== 1 )
            {
                m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());
            }
            return;
        }
		/// <summary>
		/// Runs only in read-only scenes; it drives the display's load of the other player's deck
		/// each frame.
		/// </summary>
		private void DeckManagerMainGetReadOnly()
		{
			if ( m_DeckReadOnlyFlg == false )
			{
				DeckManagerMainAddMainStepReq();
				return;
			}
			m_Disp2d.DeckManagerDisp2dMainContDeckReadOnlyLoadMain();
			if( m_Disp2d.DeckManagerDisp2dMainSetDeckLoadCompFlg() )
			{
				DeckManagerMainAddMainStepReq();
			}
			else
			{
				// On a network error it jumps straight to eINIT_START, bypassing the remaining
				// load steps, including texture loading.
				if ( m_Net.DeckManagerNetGetErrorCode() != 0 )
				{
					DeckManagerMainSetMainStepReq(eMainStep.eINIT_START);
				}
			}
		}
        /// <summary>
        /// Runs only in arena deck scenes and loads the deck for the current arena id. On result 1
        /// the error is recorded, and the step stays, so the load is called again next frame.
        /// </summary>
        private void DeckManagerMainGetDeckArena()
        {
            if (m_ArenaDeckFlg == false)
            {
                DeckManagerMainAddMainStepReq();
                return;
            }

            int eRet = ComLoad.ArenaDeckDataLoad(nsStronghold.ComArena.CurrentArenaId);

            if( eRet == 2 || eRet == 3 )
            {
                DeckManagerMainAddMainStepReq();
            }
            else if( eRet == 1 )
            {
                m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());
            }
        }

        private void DeckManagerMainGetDeckArenaAllData()
        {
            // This check uses the collection flag and the arena use-data flag, not the arena deck
            // flag, so it can run outside arena deck scenes.
            if (m_CardCollectionFlg == true || nsStronghold.ComArena.LoadArenaUseData == false )
            {
                DeckManagerMainAddMainStepReq();
                return;
            }

            int iRet = ComLoad.GetArenaDeckAllData();

            if(iRet == 2 || iRet == 3)
            {
                DeckManagerMainAddMainStepReq();
            }
            else if (iRet == 1)
            {
                m_Net.DeckManagerNetSetErrorCode(Common.GetComNet().ComNetGetErrorCode());
            }
        }

        /// <summary>
        /// Skipped for collection scenes, and it waits until the display reports the deck loaded.
        /// </summary>
        private void DeckManagerMainContCardTexLoad()
        {
            if (m_CardCollectionFlg == true)
            {
                DeckManagerMainAddMainStepReq();
                return;
            }
			if( !m_Disp2d.DeckManagerDisp2dMainSetDeckLoadCompFlg() )
			{
				return;
			}
            // Walks slots from the saved cursor to 5. A negative card number marks an empty slot,
            // which is skipped. A read-only deck takes its card from the display, and the player's
            // own deck looks it up by owner card number.
            while (true)
            {
                Owner2Card card;
                int card_no = m_Disp2d.DeckManagerDisp2dMainGetDeckCardNo( m_CardTexLoadNo );
                if ( card_no >= 0 )
                {
					if ( m_DeckReadOnlyFlg == true )
					{
						card = m_Disp2d.DeckManagerDisp2dMainGetReadOnlyCard(m_CardTexLoadNo);
					}
					else
					{
						card = ComUser.ComUserGetOwner2Card(card_no);
					}
					// A false return means the texture is still loading; returning without moving
					// the cursor retries this same slot next frame.
					if (!ComDisp2dCard.ComDisp2dCardContReadCharaTex(card.GetParam(32)))
                    {
                        return;     // テクスチャ読んでいる最中
                    }
                }
                m_CardTexLoadNo++;
                if (m_CardTexLoadNo >= 5)
                {
                    break;
                }
            }
            DeckManagerMainAddMainStepReq();
        }
        /// <summary>
        /// The declaration order is the load sequence that DeckManagerMainAddMainStepReq walks by
        /// incrementing, so a new step must be placed where it should run.
        /// </summary>
        public enum eMainStep : int
        {
            eINIT_ALL,		    // オールデータの初期化
            eREAD_FLASH,        // フラッシュデータのロード
            eGET_SERVER_DATA,	// サーバー情報を取得する
            eGET_COST,          // コストの情報を取得する
            eGET_CARD,      	// カードデータの初期化
            eGET_DECK_ALL,      // デッキデータを初期化する
            eGET_COLLECT,       // カードコレクションリストを取得する
			eGET_READ_ONLY,		// 相手のデッキを取得する
            eGET_DECK_ARENA,    // アリーナダンジョンの相手のデッキを取得する
            eGET_ARENA_ALL_DATA,// アリーナダンジョンの使用するカードなどを取得する
            eLOAD_CARD_TEX,     // 読み込んだカードのテクスチャをロードする
			eINIT_START,		// タイトルデータの初期化
			eCONT_MAIN,			// タイトル表示中
			eEND_ALL,			// タイトルデータの後片付け
            eNUM,

        }

    } // DeckManagerMain

} // nsCommon
