using UnityEngine;

/// <summary>
/// Top-level catalogue. Container maps each eType to one resource container.
/// </summary>
public class UnityResources : MonoBehaviour
{
	/// <summary>
	/// Each value is an index into the resources array below, so the two lists must stay in the
	/// same order.
	/// </summary>
	public enum eType : int
	{
		// 戦闘
		BATTLE_ARMY = 0,
		BATTLE_BOSS,
		BATTLE_WEAPON,
		BATTLE_SHADOW,
		BATTLE_SOUND,

		// SEなど
		LOCALIZE_EFFECT,

		// メッセージウィンドウ
		MESSAGE,

		// メニュー
		MENU,

		// ダイアログはまとめた
		DIALOG,
		RANK_SORT_DIALOG,
		SCROLL_BUTTON_LIST_DIALOG,
		QUEST_SCROLL_DIALOG,
		ITEM_AMOUNT_DIALOG,
		ITEM_SELECT_DIALOG,

		// ワールドマップ
		WORLD_MAP,

		// ワールド選択
		WORLD,

		// デッキ一括編集
		DECK_MANAGER,

		// 部隊
		DIVISION,
		DIVISION_TEX,
		DIVISION_CHEER_DIALOG,

		// パック購入
		CARD_PACK_OPEN_INFO,

		// 課金
		CHARGE,

		// イベントダイアログ
		EVENT_DIALOG,

		// 画像DLL
		COM_NET_IMAGE_LOAD,

		// 邪教の館NPC会話表示
		MESSAGE_ADV_MESSAGE,

		// カードショップ
		CARDSHOP,

		TYPE_NUM
	}

	/// <summary>
	/// The order must match eType one-to-one. For example, CARDSHOP is the last value and needs the
	/// last element.
	/// </summary>
	private nsResource.UnityResourceBase[] resources = new nsResource.UnityResourceBase[]{ 
		new nsResource.ArmyResource(),
		new nsResource.BossResource(),
		new nsResource.WeaponResource(),
		new nsResource.ShadowResource(),
		new nsResource.BattleSoundResource(),
		new nsResource.LocalizeEffectResource(),

		new nsResource.MessageResources(),
		new nsResource.MenuResource(),

		new nsResource.DialogResource(),
		new nsResource.RankSimpleSortDialogResource(),
		new nsResource.ScrollButtonListDialogResource(),
		new nsResource.QuestScrollDialogResource(),
		new nsResource.ItemAmountDialogResource(),
		new nsResource.ItemSelectDialogResource(),

		new nsResource.WorldMapResource(),

		new nsResource.WorldResource(),

		new nsResource.DeckManagerResource(),

		new nsResource.DivisionResource(),
		new nsResource.DivisionTextureResource(),
		new nsResource.DivisionCheerDialogResource(),

		new nsResource.CardPackOpenInfoResource(),

		new nsResource.ChargeResource(),

		new nsResource.EventDialogResource(),

		new nsResource.ComNetImageLoadResource(),

		new nsResource.AdvMessageResources(),

		new nsResource.CardShopResource(),
	};

	void Awake()
	{
	}

	/// <summary>
	/// Unity unloads only assets with no remaining references, so entries should call Release
	/// first.
	/// </summary>
	public void Release()
	{
		// 不要なアセットを開放
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// TYPE_NUM or a larger value throws IndexOutOfRangeException.
	/// </summary>
	public nsResource.UnityResourceBase Container( eType type ) { return this.resources[(int)type]; }
}
