/*
 * Shows the battle interface frame and the battle-start and order titles as FlashUI parts.
 * Battle2Disp2dHudInitAll resets the handles. The coroutine waits for the BATTLE_PNG bundle,
 * builds the three parts, sets their priorities and then asks the play main to advance its step.
 * Until then the per-frame method does nothing; afterwards it drives visibility from the play step
 * and its frame counter. Battle2Disp2dHudEndAll frees the parts and stops the per-frame work.
 */
using System.Collections;
using nsCommon;
using nsAssetBundle;
using nsBTL2_INTERFACE;

namespace nsBattle2
{
	/// <summary>
	/// バトル中のHUD(インターフェース)表示.
	/// </summary>
	public class Battle2Disp2dHud
	{
		/*---------------------------------------------------------*/
		/* コンスト */
		/*---------------------------------------------------------*/
		private const short	PRI_BASE	= 3;
		private const short	PRI_TITLE	= 4;

		private enum eParts
		{
			eBASE = 0,		/* インターフェース枠 */
			eSTART,			/* 戦闘開始タイトル */
			eORDER,			/* オーダータイトル */
			eNUM			/* 総数 */
		}

		/*---------------------------------------------------------*/
		/* クラス変数 */
		/*---------------------------------------------------------*/
		private FlashUI				m_FlashUI;
		private Battle2PlayMain		m_PlayMain;
		/// <summary>
		/// Part handles indexed by eParts; -1 means the part is not built.
		/// </summary>
		private int[]				m_Parts = new int[(int)eParts.eNUM];
		private bool				m_DataFlg;		/* データ読み込み済み */

		public Battle2Disp2dHud(FlashUI flash_ui, Battle2Disp2dMain disp_main, Battle2PlayMain play_main)
		{
			m_FlashUI = flash_ui;
			m_PlayMain = play_main;
		}

		/***************************************/
		/* 初期化								*/
		/***************************************/
		public void Battle2Disp2dHudInitAll()
		{
			for ( int i=0; i<(int)eParts.eNUM; i++ )
			{
				m_Parts[i] = -1;
			}
			m_DataFlg = false;
		}

		/***************************************/
		/* 2Dデータ読み込み(コルーチン)			*/
		/* 読み込みが終わったら次のステップへ		*/
		/***************************************/
		public IEnumerator Battle2Disp2dHudInitDataAll()
		{
			// The read request is polled once per frame, yielding in between, until it reports 1
			// (read); the parts are built only after that.
			while ( ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BATTLE_PNG)) != 1 )
			{
				yield return null;
			}

			int pack = (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_BT2_INT_PACK;
			m_Parts[(int)eParts.eBASE]	= m_FlashUI.SetData((int)btl2_interface_anm_data.eBTL2_INTERFACE_ANM_DATA.ANM_ID_BT2_INT_BASE, btl2_interface_anm_data.AnmList, pack, false);
			m_Parts[(int)eParts.eSTART]	= m_FlashUI.SetData((int)btl2_interface_anm_data.eBTL2_INTERFACE_ANM_DATA.ANM_ID_BT2_INT_START, btl2_interface_anm_data.AnmList, pack, false);
			m_Parts[(int)eParts.eORDER]	= m_FlashUI.SetData((int)btl2_interface_anm_data.eBTL2_INTERFACE_ANM_DATA.ANM_ID_BT2_INT_ORDER, btl2_interface_anm_data.AnmList, pack, false);
			m_FlashUI.SetPri(m_Parts[(int)eParts.eBASE], PRI_BASE);
			m_FlashUI.SetPri(m_Parts[(int)eParts.eSTART], PRI_TITLE);
			m_FlashUI.SetPri(m_Parts[(int)eParts.eORDER], PRI_TITLE);
			m_DataFlg = true;

			// The step advances only once the parts exist, so the per-frame code never sees a HUD
			// step without its parts.
			m_PlayMain.Battle2PlayMainAddPlayStepReq();
		}

		/***************************************/
		/* 毎フレームの処理						*/
		/***************************************/
		public void Battle2Disp2dHudContMain()
		{
			if ( !m_DataFlg )
			{
				return;
			}
			eBattle2PlayStep step = m_PlayMain.Battle2PlayMainGetPlayStep();
			// The frame counter is compared for equality with each title's start frame, so each
			// title starts on that one frame of its step. The frame part is drawn from
			// eDIR_BATTLE_START1 up to but not including eDIR_RESULT1, which relies on the enum
			// order.
			int frame = m_PlayMain.Battle2PlayMainGetCntPlayStep();

			// 演出中だけ枠を出す
			m_FlashUI.SetDrawFlag(m_Parts[(int)eParts.eBASE], step >= eBattle2PlayStep.eDIR_BATTLE_START1 && step < eBattle2PlayStep.eDIR_RESULT1);

			if ( step == eBattle2PlayStep.eDIR_BATTLE_START1 && frame == Battle2Data.DIR2D_BATTLE_START_TITLE )
			{
				m_FlashUI.SetDrawFlag(m_Parts[(int)eParts.eSTART], true);
				m_FlashUI.PlayAnimeOnce(m_Parts[(int)eParts.eSTART]);
			}
			if ( (step == eBattle2PlayStep.eDIR_ORDER1 || step == eBattle2PlayStep.eDIR_ORDER2) && frame == Battle2Data.DIR2D_ORDER_TITLE )
			{
				m_FlashUI.SetDrawFlag(m_Parts[(int)eParts.eORDER], true);
				m_FlashUI.PlayAnimeOnce(m_Parts[(int)eParts.eORDER]);
			}
			// 再生し終わったタイトルは消す
			for ( int i=(int)eParts.eSTART; i<(int)eParts.eNUM; i++ )
			{
				// The frame part is left out of this loop. A title that was started is hidden as
				// soon as its one-shot animation stops playing.
				if ( m_FlashUI.GetDrawFlag(m_Parts[i]) && !m_FlashUI.IsAnimePlaying(m_Parts[i]) )
				{
					m_FlashUI.SetDrawFlag(m_Parts[i], false);
				}
			}
		}

		/***************************************/
		/* 終了									*/
		/***************************************/
		public void Battle2Disp2dHudEndAll()
		{
			for ( int i=0; i<(int)eParts.eNUM; i++ )
			{
				// Each handle is reset to -1 and m_DataFlg cleared, so the per-frame method stops
				// using the freed parts until the data is loaded again.
				m_FlashUI.ClearData(m_Parts[i]);
				m_Parts[i] = -1;
			}
			m_DataFlg = false;
		}
	}
}
