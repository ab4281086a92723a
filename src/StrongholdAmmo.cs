/*
	StrongholdAmmo.cs
		弾薬ゲージ処理
*/

public class StrongholdAmmo : StrongholdGageBase
{
	private const int AMMO_GAGE_X = 616;								// ゲージX
	private const int AMMO_GAGE_Y = 166;								// ゲージY
	
	private const int WORLD_MAP_AMMO_GAGE_X = 430;						// ワールドマップ表示のゲージX
	private const int WORLD_MAP_AMMO_GAGE_Y = 0;						// ワールドマップ表示のゲージY
	
	private const int ITEM_MENU_AMMO_GAGE_X = 616;						// アイテムメニューのゲージX
	private const int ITEM_MENU_AMMO_GAGE_Y = 156;						// アイテムメニューのゲージY
	
	private const int AMMO_BUTTON_X = 120;								// 回復ボタンX
	private const int AMMO_BUTTON_Y = 4;								// 回復ボタンY
	
	private const short PRI_WORLD_MAP_AMMO = 8;							// ワールドマップ弾薬のプライオリティ
	
	/*
		ゲージ位置設定
	*/
	public void SetPos(eAmmoPos pos)
	{
		// Only the three listed positions are handled, and any other value leaves position and
		// priority unchanged. The stronghold and item menu layouts share X 616 and priority 81 and
		// differ only in Y (166 against 156).
		switch (pos)
		{
		case eAmmoPos.AMMO_POS_STRONGHOLD:
			SetPos(AMMO_GAGE_X, AMMO_GAGE_Y);
			SetPri(81);
			break;
		case eAmmoPos.AMMO_POS_WORLD_MAP:
			SetPos(WORLD_MAP_AMMO_GAGE_X, WORLD_MAP_AMMO_GAGE_Y);
			SetPri(PRI_WORLD_MAP_AMMO);
			break;
		case eAmmoPos.AMMO_POS_ITEM_MENU:
			SetPos(ITEM_MENU_AMMO_GAGE_X, ITEM_MENU_AMMO_GAGE_Y);
			SetPri(81);
			break;
		}
	}
	
	/*
		更新処理
	*/
	public override void Update()
	{
		// After the base update, every frame the gauge reads fresh values from ComStronghold and
		// ComUser. It then picks its colour pair: the info page uses 4/5, an item time under 86400
		// (one day in seconds, as the note says) uses 13/14, and 86400 or more uses 22/23.
		base.Update();
		
		//現在弾薬を取得
		int current = nsStronghold.ComStronghold.GetAmmoCurrent();
		
		//弾薬アイテムの効果時間設定
		SetEffectTime(nsStronghold.ComStronghold.GetAmmoItemTimeCurrent());
		
		//現在弾薬設定
		SetCurrentScore(current);
		
		//上限弾薬設定
		SetMaxScore(nsCommon.ComUser.ComUserGetAmmoMax());
		
		//回復時間設定
		SetRecoveryTime(nsStronghold.ComStronghold.GetAmmoRecoveryTime());
		
		//ゲージ色設定
		if (mPage == ePage.PAGE_INFO)
		{
			//普通
			SetGage(current, nsCommon.ComUser.ComUserGetAmmoMax(), 4, 5);
		}
		else if (nsStronghold.ComStronghold.GetAmmoItemTimeCurrent() < 86400)
		{
			//アイテムで増加
			SetGage(current, nsCommon.ComUser.ComUserGetAmmoMax(), 13, 14);
		}
		else
		{
			//アイテムで増加（１日以上）
			SetGage(current, nsCommon.ComUser.ComUserGetAmmoMax(), 22, 23);
		}
		
		//シーケンス設定
		switch (mSequence)
		{
		case eSequence.SEQUENCE_WAIT:			//待機中
			break;
		// The dialog state polls the shared item dialog every frame and closes as soon as its
		// Result is anything other than EXEC.
		case eSequence.SEQUENCE_DIALOG:		//回復ダイアログ停止中
			//ダイアログの結果が終了なら
			if (nsStronghold.ComStronghold.ItemDialog.Result != StrongholdItemDialog.eResult.EXEC)
			{
				CloseDialog();
			}
			break;
		}
	}
	
	/*
		回復ボタンが押された際に呼び出される関数（ダイアログ設定等）
	*/
	public override void OnRecoveryButton()
	{
		// The base handling runs first. Then the ammo recovery dialog opens on
		// ComStronghold.ItemDialog, the same object that the SEQUENCE_DIALOG case in Update polls.
		base.OnRecoveryButton();
		nsStronghold.ComStronghold.ItemDialog.OpenDialogAmmoRecovery();
	}
	
	/*
		弾薬ゲージ位置
	*/
	public enum eAmmoPos
	{
		/// <summary>
		/// The implicit values 0, 1 and 2 are only used through the SetPos switch.
		/// </summary>
		AMMO_POS_STRONGHOLD,		//砦
		AMMO_POS_WORLD_MAP,		//ワールドマップ
		AMMO_POS_ITEM_MENU,		//アイテムメニュー
	};
}
