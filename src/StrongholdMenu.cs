/*
 * Builds and drives a ten-slot stronghold menu. The slots form a two-column grid, with a return
 * button, a backdrop, a draggable copy of a slot and two status icons, all held as FlashUI handles
 * in mAnmList. InitButton registers each slot with the four labels of the button type stored for
 * it in ComStronghold.MenuButtonType and greys out slots whose feature is locked. Once the
 * tutorial is over, Update turns a long press on a slot into a drag of that slot's copy.
 * ChangeMenu then swaps the pressed slot's type with the ComStronghold.MainRbButtonType entry
 * picked by ChangeRbButtonIndex. OpenUI shows everything and then places the icons.
 */
using UnityEngine;
using nsGUI;

public class StrongholdMenu
{
	/// <summary>
	/// Slot i sits at X = 79 + 328*(i%2), Y = 48 + 80*(i/2), giving two columns of five rows. Slot
	/// 3 lands at (407, 128) and slot 8 at (79, 368). The constructor, Update and both icon methods
	/// all rebuild positions from these constants.
	/// </summary>
	private const int MENU_BUTTON_X = 79;
	private const int MENU_BUTTON_Y = (48);
	private const int MENU_BUTTON_ADD_X = 328;
	private const int MENU_BUTTON_ADD_Y = 80;
	private const int RETURN_BUTTON_X = 736;
	private const int RETURN_BUTTON_Y = 416;
	
	/// <summary>
	/// A press becomes a drag only once mTouchButtonFrame exceeds this, which is the 31st
	/// consecutive Update with the touch held on the same slot.
	/// </summary>
	private const int DRAG_DOWN_FRAME = 30;
	
	private FlashUI mFlashUI;
	/// <summary>
	/// Handles returned by FlashUI.SetData, indexed by eAnm; Destroy clears every entry.
	/// </summary>
	private int[] mAnmList;
	
	private enum eAnm
	{
		ANM_MENU_1 = 0,
		ANM_MENU_2 = 1,
		ANM_MENU_3 = 2,
		ANM_MENU_4 = 3,
		ANM_MENU_5 = 4,
		ANM_MENU_6 = 5,
		ANM_MENU_7 = 6,
		ANM_MENU_8 = 7,
		ANM_MENU_9 = 8,
		ANM_MENU_10 = 9,
		ANM_RETURN = 10,
		ANM_BLACK = 11,
		ANM_ICON = 12,
		ANM_ICON_2 = 13,
		ANM_CHANGE_MENU = 14,
		
		/// <summary>
		/// ANM_NUM sizes mAnmList, and SetDrawFlag relies on ANM_CHANGE_MENU being the last entry
		/// before it.
		/// </summary>
		ANM_NUM = 15,
	}
	
	/// <summary>
	/// The slot being timed for a long press. It starts at 0, so slot 0 is tracked before any other
	/// slot is touched.
	/// </summary>
	private int mTouchButtonIndex;
	private int mTouchButtonFrame;
	
	//----------------------------------------------------------------
	private Vector2 mMoveStartPos;
	/// <summary>
	/// Offset from the slot's origin to the grab point, so the dragged copy keeps the finger at the
	/// same spot inside it.
	/// </summary>
	private Vector2 mMoveSubPos;
	
	/// <summary>
	/// True from the long press until the touch is released. While it is set, Update only moves the
	/// copy and tests no slots.
	/// </summary>
	private bool mIsMenuChangeSequence;
	private bool mIsMenuChange;
	
	private int mChangeMenuIndex;
	private nsStronghold.ComStronghold.eMenuButtonType mChangeMenuType;
	
	/// <summary>
	/// Index into ComStronghold.MainRbButtonType, set from outside; -1 makes ChangeMenu do nothing.
	/// </summary>
	private int mChangeRbButtonIndex;
	
	/// <summary>
	/// Thirteen groups of four labels, one group per button type: type t uses entries 4t to 4t+3,
	/// so type 2 reads 11, 12, 13 and 14. The four go to AddButtonIndex as the slot's labels, and
	/// the fourth is also played on the drag copy.
	/// </summary>
	private short[] mMenuButtonLabel = new short[]{
		((short)1),
		((short)2),
		((short)3),
		((short)4),
		((short)6),
		((short)7),
		((short)8),
		((short)9),
		((short)11),
		((short)12),
		((short)13),
		((short)14),
		((short)16),
		((short)17),
		((short)18),
		((short)19),
		((short)21),
		((short)22),
		((short)23),
		((short)24),
		((short)26),
		((short)27),
		((short)28),
		((short)29),
		((short)31),
		((short)32),
		((short)33),
		((short)34),
		((short)36),
		((short)37),
		((short)38),
		((short)39),
		((short)41),
		((short)42),
		((short)43),
		((short)44),
		((short)46),
		((short)47),
		((short)48),
		((short)49),
		((short)51),
		((short)52),
		((short)53),
		((short)54),
		((short)56),
		((short)57),
		((short)58),
		((short)59),
		((short)61),
		((short)62),
		((short)63),
		((short)64),
	};

	//----------------------------------------------------------------
	public StrongholdMenu()
	{
		mFlashUI = nsCommon.Common.RefFlashUI();
		
		// Fifteen handles. Every slot and the drag copy load the same animation data, so the copy
		// can take on any slot type by label alone.
		mAnmList = new int[(int)eAnm.ANM_NUM];
		
		for (int i = 0; i < 10; i++) {
			mAnmList[i] = mFlashUI.SetData(0, nsCAMP_MENU.camp_menu_anm_data.AnmList, 131, false);
			mFlashUI.SetPos(mAnmList[i], (MENU_BUTTON_X + MENU_BUTTON_ADD_X * (i % 2)), (MENU_BUTTON_Y + MENU_BUTTON_ADD_Y * (i / 2)));
			mFlashUI.SetPri(mAnmList[i], 85);
		}
		
		mAnmList[(int)eAnm.ANM_RETURN] = mFlashUI.SetData(0, nsFORMATION_COMBTN.formation_comBtn_anm_data.AnmList, 154, false);
		mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_RETURN], RETURN_BUTTON_X, RETURN_BUTTON_Y);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_RETURN], 85);
		
		mAnmList[(int)eAnm.ANM_BLACK] = mFlashUI.SetData(7, nsCOMMON.common_anm_data.AnmList, 147, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_BLACK], 84);
		
		mAnmList[(int)eAnm.ANM_CHANGE_MENU] = mFlashUI.SetData(0, nsCAMP_MENU.camp_menu_anm_data.AnmList, 131, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_CHANGE_MENU], 85);
		
		// The quest icon is stopped and later changed by texture replacement; the second icon
		// stays playable so UpdateDivisionIcon can replay it.
		mAnmList[(int)eAnm.ANM_ICON] = mFlashUI.SetData(5, nsCAMP_MENU.camp_menu_anm_data.AnmList, 131, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_ICON], 85);
		mFlashUI.StopAnime(mAnmList[(int)eAnm.ANM_ICON]);
		
		mAnmList[(int)eAnm.ANM_ICON_2] = mFlashUI.SetData(5, nsCAMP_MENU.camp_menu_anm_data.AnmList, 131, false);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_ICON_2], 85);
	}
	
	//アニメ変更中か
	public bool IsMenuChangeSequence
	{
		get {
			return mIsMenuChangeSequence;
		}
	}
	
	//変更したか
	public bool IsMenuChange
	{
		get {
			return mIsMenuChange;
		}
		set {
			mIsMenuChange = value;
		}
	}
	
	public int ChangeRbButtonIndex
	{
		get {
			return mChangeRbButtonIndex;
		}
		set {
			mChangeRbButtonIndex = value;
		}
	}
	
	public nsStronghold.ComStronghold.eMenuButtonType ChangeMenuType
	{
		get {
			return mChangeMenuType;
		}
	}
	
	//----------------------------------------------------------------
	public void	Start()
	{
	}
	
	//----------------------------------------------------------------
	public void	Destroy()
	{
		for (int i = 0; i < mAnmList.Length; i++) {
			mFlashUI.ClearData(mAnmList[i]);
		}
	}
	
	//----------------------------------------------------------------
	public void Update()
	{	
		TouchInput touch = nsCommon.Common.GetTouchInput();
		
		
		//チュートリアルができていない場合はリターン
		if (!nsCommon.ComTutorial.ChkTutoEnd()) return ;

		
		if (mIsMenuChangeSequence) {
			if ((touch.GetTouch() > (0))) {
				mMoveStartPos.x = touch.GetPosition().x;
				// Touch Y is flipped against ScreenHeight to match the coordinates that SetPos and
				// the slot positions use.
				mMoveStartPos.y = nsCommon.Common.ScreenHeight - touch.GetPosition().y;
				
				// Subtracting the grab offset keeps the copy under the finger as it was at pickup.
				mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_CHANGE_MENU], (int)(mMoveStartPos.x - mMoveSubPos.x), (int)(mMoveStartPos.y - mMoveSubPos.y));
			}
			else {
				// Releasing ends the drag. The slots stay hidden, and mChangeMenuIndex and
				// mChangeMenuType keep the picked slot for ChangeMenu.
				mIsMenuChangeSequence = false;
			}
		}
		else {
			for (int i = 0; i < 10; i++) {
				// A slot counts as pressed only when the touch is inside its hit range and a touch
				// is down.
				enHitState nResult = mFlashUI.CheckClickHitPos(mAnmList[i], 2381);
				
				// The tracked slot adds one held frame per Update. Leaving the slot or lifting the
				// finger resets the count to zero, so the press must be continuous.
				if (i == mTouchButtonIndex) {
					if ((nResult == enHitState.eHIT_RANGE) && (touch.GetTouch() > (0))) {
						mTouchButtonFrame++;
						
						if (mTouchButtonFrame > DRAG_DOWN_FRAME) {
							mIsMenuChangeSequence = true;
							mChangeMenuIndex = i;
							mChangeMenuType = nsStronghold.ComStronghold.MenuButtonType[i];
							// Hides the real slots, the return button, the backdrop and both
							// icons, leaving only the drag copy, which is shown below.
							SetDrawFlag(false);
							
							mMoveStartPos = new Vector2(touch.GetPosition().x, nsCommon.Common.ScreenHeight - touch.GetPosition().y);
							// A grab at (100, 60) on slot 0, whose origin is (79, 48), gives an
							// offset of (21, 12). The copy is drawn at the touch minus that
							// offset, which is the slot origin at pickup.
							mMoveSubPos = new Vector2((int)(mMoveStartPos.x - (MENU_BUTTON_X + MENU_BUTTON_ADD_X * (i % 2))), (int)(mMoveStartPos.y - (MENU_BUTTON_Y + MENU_BUTTON_ADD_Y * (i / 2))));
							
							// Label 4t+3 of the slot's type t gives the copy that type's look.
							mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_CHANGE_MENU], mMenuButtonLabel[(int)mChangeMenuType * 4 + 3]);
							mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_CHANGE_MENU], (int)(mMoveStartPos.x - mMoveSubPos.x), (int)(mMoveStartPos.y - mMoveSubPos.y));
							mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHANGE_MENU], true);
						}
					}
					else {
						mTouchButtonFrame = 0;
					}
				}
				else {
					// Touching another slot makes it the tracked one and restarts the count from
					// zero.
					if ((nResult == enHitState.eHIT_RANGE) && (touch.GetTouch() > (0))) {
						mTouchButtonIndex = i;
						mTouchButtonFrame = 0;
					}
				}
			}
		}
	}
	
	//----------------------------------------------------------------
	public void ChangeMenu()
	{
		if (mChangeRbButtonIndex != -1) {
			// The two entries are swapped: the picked slot takes the target's type, and the target
			// takes the picked type. Nothing is redrawn here; the new labels appear only after
			// InitButton reads MenuButtonType again.
			nsStronghold.ComStronghold.MenuButtonType[mChangeMenuIndex] = nsStronghold.ComStronghold.MainRbButtonType[mChangeRbButtonIndex];
			nsStronghold.ComStronghold.MainRbButtonType[mChangeRbButtonIndex] = mChangeMenuType;
		}
	}
	
	//----------------------------------------------------------------
	public void	InitButton(StrongholdButton.ButtonIndexDelegate menuDelegate, StrongholdButton.ButtonDelegate returnDelegate)
	{
		// Labels are read from MenuButtonType at this call, so each slot's look follows the
		// current arrangement.
		nsStronghold.ComStronghold.Button.Init();
		for (int i = 0; i < 10; i++) {
			int nType = (int)nsStronghold.ComStronghold.MenuButtonType[i] * 4 ;
			nsStronghold.ComStronghold.Button.AddButtonIndex(mAnmList[i], 2381, menuDelegate, i, mMenuButtonLabel[nType],
										mMenuButtonLabel[nType + 1], mMenuButtonLabel[nType + 2],
										mMenuButtonLabel[nType + 3]);
		}
		
		nsStronghold.ComStronghold.Button.AddButton(mAnmList[(int)eAnm.ANM_RETURN], 3318, returnDelegate, 1, 2, 3, 4);
		
		//メール
		for (int i = 0; i < 10; i++) {
			// Each feature loop acts on the first slot holding that type and then stops; if no
			// slot holds it, nothing changes. Replacing a texture with itself restores the normal
			// art after an earlier greyed-out call.
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_MAIL) {
				if (!nsCommon.ComTutorial.ChkTutoEnd()) {
					// The slot's button is disabled, and two of its textures are swapped for
					// locked versions.
					nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[i], false);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2346, 2397);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2366, 2400);
				}
				else {
					mFlashUI.ReplaceImageTex(mAnmList[i], 2346, 2346);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2366, 2366);
				}
				
				break;
			}
		}


		//編成
		for (int i = 0; i < 10; i++) {
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_FORMATION) {
				// Formation is locked only during these three tutorial steps, not for the whole
				// tutorial.
				if (nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eCARD_GET ||			//カードGET(のみ)　はボタン操作できない
					nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eLEVEL_UP ||			//スキルレベルアップは軽減処理前にリターンで戻って再度開くとボタンが効かない
					nsCommon.ComTutorial.GetTutoNo() == nsCommon.ComTutorial.eTutoNo.eBATTLE1) {			//戦闘の場合
					nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[i], false);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2360, 2399);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2378, 2402);
				}
				else {
					mFlashUI.ReplaceImageTex(mAnmList[i], 2360, 2360);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2378, 2378);
				}
				
				break;
			}
		}
		
		//ギルド・部隊
		for (int i = 0; i < 10; i++) {
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_GUILD) {
				// Guild is locked before the tutorial ends, and also when the season-off flag is
				// set while the user has no division (an id below zero).
				if (!nsCommon.ComTutorial.ChkTutoEnd() || (nsCommon.ComUser.ComUserGetSeasonOffFlg() && ComDivision.GetMyDivisionId() < 0)) {
					nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[i], false);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2350, 2403);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2370, 2404);
				}
				else {
					mFlashUI.ReplaceImageTex(mAnmList[i], 2350, 2350);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2370, 2370);
				}
				
				break;
			}
		}
		
		//ランキング
		for (int i = 0; i < 10; i++) {
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_RANKING) {
				if (!nsCommon.ComTutorial.ChkTutoEnd()) {
					nsStronghold.ComStronghold.Button.SetButtonEnable(mAnmList[i], false);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2356, 2406);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2376, 2407);
				}
				else {
					mFlashUI.ReplaceImageTex(mAnmList[i], 2356, 2356);
					mFlashUI.ReplaceImageTex(mAnmList[i], 2376, 2376);
				}
				
				break;
			}
		}
		
		//ヘルプ
		for (int i = 0; i < 10; i++) {
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_HELP) {
				// Help is never locked; its textures are only reset to their normal art.
				mFlashUI.ReplaceImageTex(mAnmList[i], 2342, 2342);
				mFlashUI.ReplaceImageTex(mAnmList[i], 2362, 2362);
				
				break;
			}
		}
	}
	
	//----------------------------------------------------------------
	private void UpdateQuestIcon()
	{
		// Finds the slot holding the quest type. If no slot holds it, the icon keeps its last draw
		// state, which OpenUI has just set to hidden.
		int menuQuestIconIndex = -1;
		for (int i = 0; i < nsStronghold.ComStronghold.MenuButtonType.Length; i++) {
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_QUEST) {
				menuQuestIconIndex = i;
				break;
			}
		}
		
		if (menuQuestIconIndex != -1) {
			mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_ICON], (MENU_BUTTON_X + MENU_BUTTON_ADD_X * (menuQuestIconIndex % 2)), (MENU_BUTTON_Y + MENU_BUTTON_ADD_Y * (menuQuestIconIndex / 2)));
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ICON], true);
			
			nsStronghold.ComStronghold.eMissionStatus nResult = nsStronghold.ComStronghold.GetQuestMenuIconFlag();
			// Each listed status swaps one texture of the icon; any other status hides the icon
			// again.
			switch (nResult) {
			case nsStronghold.ComStronghold.eMissionStatus.NEW:
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ICON], 2394, 2394);
				break;
				
			case nsStronghold.ComStronghold.eMissionStatus.REWARD:
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ICON], 2394, 2395);
				break;
				
			case nsStronghold.ComStronghold.eMissionStatus.HELP:
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ICON], 2394, 2396);
				break;
			
			case nsStronghold.ComStronghold.eMissionStatus.EVENT:
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ICON], 2394, 2405);
				break;
				
			case nsStronghold.ComStronghold.eMissionStatus.HUGEBOSS:
				mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_ICON], 2394, 2410);
				break;
				
				
			default:
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ICON], false);
				break;
			}
		}
	}
	
	private void UpdateDivisionIcon()
	{
		int menuGuildIndex = -1;
		for (int i = 0; i < nsStronghold.ComStronghold.MenuButtonType.Length; i++) {
			if (nsStronghold.ComStronghold.MenuButtonType[i] == nsStronghold.ComStronghold.eMenuButtonType.MENU_GUILD) {
				menuGuildIndex = i;
				break;
			}
		}
		
		if (menuGuildIndex != -1) {
			mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_ICON_2], (MENU_BUTTON_X + MENU_BUTTON_ADD_X * (menuGuildIndex % 2)), (MENU_BUTTON_Y + MENU_BUTTON_ADD_Y * (menuGuildIndex / 2)));
			
			// The unread-thread icon over the guild slot replays from frame 0 on every OpenUI
			// while unread threads exist.
			if (nsStronghold.ComStronghold.UnreadThreadNum > 0) {
				mFlashUI.PlayAnimeOnce(mAnmList[(int)eAnm.ANM_ICON_2], (short)0);
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ICON_2], true);
			}
			else {
				mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ICON_2], false);
			}
		}
	}
	
	//----------------------------------------------------------------
	public void OpenUI()
	{
		// Order matters: SetDrawFlag hides both icons, and the two updaters then show only those
		// that apply.
		SetDrawFlag(true);
		UpdateQuestIcon();
		UpdateDivisionIcon();
	}
	
	//----------------------------------------------------------------
	public void CloseUI()
	{
		SetDrawFlag(false);
	}

	//----------------------------------------------------------------
	private void SetDrawFlag(bool isVisible)
	{
		//アイコン以外
		for (int i = 0; i < mAnmList.Length - 1; i++) {
			// The loop stops one short of the end, so ANM_CHANGE_MENU is left alone; it is shown
			// only by the drag start and SetDrawFlagMenuChange. The icons set here are forced
			// hidden just below.
			mFlashUI.SetDrawFlag(mAnmList[i], isVisible);
		}
		
		//アイコン
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ICON], false);
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_ICON_2], false);
	}
	
	//--
	public void SetDrawFlagMenuChange(bool isVisible)
	{
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CHANGE_MENU], isVisible);
	}
	
	//----------------------------------------------------------------
	public void	OnGUI()
	{
	}
}
