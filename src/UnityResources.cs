/*
 * A MonoBehaviour registry that maps each eType value to one resource table, so a caller reaches
 * an asset in two steps: Container(type) picks the table, then that table's Data(id) picks the
 * entry. The resources array is positional, so its order must match eType exactly. A new table
 * needs its enum member and its array element at the same position, before TYPE_NUM. The nested
 * enums give other names for ids inside particular tables.
 */
using UnityEngine;

public class UnityResources : MonoBehaviour
{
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
		// 共通フォントは部隊応援ダイアログの表にある( CommonFont )
		COMMON_FONT = DIVISION_CHEER_DIALOG,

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

		/// <summary>
		/// This is the count of tables, 26. COMMON_FONT repeats 19 instead of taking a new slot, so
		/// CARD_PACK_OPEN_INFO continues at 20 and TYPE_NUM equals the resources array length.
		/// </summary>
		TYPE_NUM
	}

	/// <summary>
	/// Index i holds the table for eType value i; for example (int)eType.CHARGE is 21, and element
	/// 21 is ChargeResource. The field initializer builds a fresh set of tables for each component
	/// instance.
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
	/// This does not clear any entry's cached object, and entries that still hold one keep that
	/// asset referenced, so an entry's own Release has to run first if its asset should be
	/// unloaded.
	/// </summary>
	public void Release()
	{
		// 不要なアセットを開放
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Casts the enum to int and indexes the array, so TYPE_NUM or any value outside 0 to 25 throws
	/// IndexOutOfRangeException. COMMON_FONT returns the same table as DIVISION_CHEER_DIALOG.
	/// </summary>
	public nsResource.UnityResourceBase Container( eType type ) { return this.resources[(int)type]; }

	// 以下、各表の番号を別名で引くための列挙

	// DIALOG の表
	public enum DIALOG_ENUM {
		/// <summary>
		/// Each alias copies an id from the named table's own eType, so it can be cast to short and
		/// passed to that table's Data.
		/// </summary>
		SMALL_BUTTON_NO_1 = (int)nsResource.DialogResource.eType.BUTTON_NO,
		SMALL_BUTTON_NO_2 = (int)nsResource.DialogResource.eType.BUTTON_NO_HOV,
	}
	public enum eDIALOG {
		FILTER = (int)nsResource.DialogResource.eType.SCRIPT_OBJ_ITEM_SELECT,
	}

	// QUEST_SCROLL_DIALOG の表( エリア選択 )
	public enum QUEST_SCROLL_DIALOG_ENUM {
		SCROLL_CELL_BASE = (int)nsResource.QuestScrollDialogResource.eType.AREASELECT_BG,
		SCROLL_CELL_FRAME = (int)nsResource.QuestScrollDialogResource.eType.AREASELECT_BTN,
		SCROLL_CELL_GRAB_FRAME = (int)nsResource.QuestScrollDialogResource.eType.AREASELECT_BTN_HOV,
	}

	// ITEM_AMOUNT_DIALOG の表
	public enum eItemAmount {
		/// <summary>
		/// This equals the entry count of ItemAmountDialogResource, so it is not a valid index into
		/// that table.
		/// </summary>
		DEF_MAX = (int)nsResource.ItemAmountDialogResource.eType.TYPE_NUM,
	}

	// DIVISION_CHEER_DIALOG の表。NUM までがテクスチャ、NUM と NUM+1 がスクリプトオブジェクト
	public class DivisionCheerDialog {
		public enum eObject {
			BG = (int)nsResource.DivisionCheerDialogResource.eType.BG_BLACK,
			DIALOG = (int)nsResource.DivisionCheerDialogResource.eType.BG,
			COMPLETE_DIALOG = (int)nsResource.DivisionCheerDialogResource.eType.BG_COMPLETE,
			BUTTON_SEND = (int)nsResource.DivisionCheerDialogResource.eType.BUTTON_SEND,
			BUTTON_SEND_ON = (int)nsResource.DivisionCheerDialogResource.eType.BUTTON_SEND_HOV,
			BUTTON_CLOSE = (int)nsResource.DivisionCheerDialogResource.eType.BUTTON_CANCEL,
			BUTTON_CLOSE_ON = (int)nsResource.DivisionCheerDialogResource.eType.BUTTON_CANCEL_HOV,
			BUTTON_OK = (int)nsResource.DivisionCheerDialogResource.eType.BUTTON_OK,
			BUTTON_OK_ON = (int)nsResource.DivisionCheerDialogResource.eType.BUTTON_OK_HOV,
			CHECK_OFF = (int)nsResource.DivisionCheerDialogResource.eType.CHECK_BOX,
			CHECK_ON = (int)nsResource.DivisionCheerDialogResource.eType.CHECK_BOX_ON,
			COMMENT_INPUT_NORMAL = (int)nsResource.DivisionCheerDialogResource.eType.INPUT_BOX,
			COMMENT_INPUT_HOVER = (int)nsResource.DivisionCheerDialogResource.eType.INPUT_BOX_HOV,
			SEPARATOR = (int)nsResource.DivisionCheerDialogResource.eType.SEPARATOR,
			NUM = (int)nsResource.DivisionCheerDialogResource.eType.SCRIPT_OBJ,
		}
	}

	// COMMON_FONT の表
	public class CommonFont {
		public enum eObject {
			/// <summary>
			/// The id is read from DivisionCheerDialogResource's table, which matches COMMON_FONT
			/// sharing that table's slot in the outer array.
			/// </summary>
			TTF = (int)nsResource.DivisionCheerDialogResource.eType.FONT_OBJ,
		}
	}
}
