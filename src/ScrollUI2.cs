/*
 * Drives a vertical list scroller built from five FlashUI animation handles: a base, a scroll box
 * (thumb), an up arrow, a down arrow and a selection cursor. The constructor registers the handles
 * and picks per-type offsets and sizes, and SetPos turns these into absolute positions. Update
 * runs once per frame. It clamps mScrollIndex to the contents, sizes and places the thumb, and
 * turns touches, drags, arrow presses and the mouse wheel into changes of mScrollIndex and
 * mSelectIndex. Callers supply counts through SetContentsCount and SetContentsViewCount and read
 * back ScrollIndex and SelectIndex; Destroy releases the handles.
 */
using nsCOMMON_SCRL;
using nsQUEST;
using System;
using UnityEngine;
using nsCommon;

class ScrollUI2
{
	/// <summary>
	/// Slot indices into mAnmList and mAnm/mAnmBoss; ANM_NUM equals the five slots the loops walk
	/// with a literal 5.
	/// </summary>
	private enum eAnm
	{
		ANM_BASE = 0,
		ANM_SCROLL_BOX = 1,
		ANM_ARROW_UP = 2,
		ANM_ARROW_DOWN = 3,
		ANM_SELECT = 4,
		ANM_NUM = 5
	}

	/// <summary>
	/// Arrow states for SetArrowAnime, each mapped to entries of mUpArrowLabel or mDownArrowLabel.
	/// </summary>
	private enum eArrowAnm
	{
		ARROW_WAIT,
		ARROW_SELECT,
		ARROW_INVISIBLE
	}

	/// <summary>
	/// Besides choosing the constructor layout, the value indexes mBaseLabel and mScrollBoxLabel,
	/// which hold one entry per member (twelve), so a new member needs an entry in both arrays.
	/// </summary>
	public enum eScrollType
	{
		SCROLL_AREA_5,
		SCROLL_CONTAINER,
		SCROLL_PROFILE,
		SCROLL_QUEST,
		SCROLL_QUEST_CHANCE,
		SCROLL_QUEST_NORMAL,
		SCROLL_WORLD_SEL,
		SCROLL_DIV_MEM_LIST,
		SCROLL_CHEER,
		SCROLL_DECK,
		SCROLL_ARENA_MAIN,
		SCROLL_ARENA_REWARD
	}

	/// <summary>
	/// Decides what is drawn and how input is hit-tested: the BAR_ONLY kinds test a rectangle left
	/// of the thumb, while the others test each visible row through mScrollListHit.
	/// </summary>
	public enum eScrollViewType
	{
		BAR_ONLY,
		BAR_ONLY_FULL,
		ARROW,
		SELECT,
		ARROW_SELECT
	}

	private const int SCROLL_FRAME = 6;

	private const int DRAG_SCROLL_THREASHOLD = 10;

	private const int DEFAULT_DRAG_ADD_Y = 50;

	private const int SCROLL_CONTAINER_BASE_X = 286;

	private const int SCROLL_CONTAINER_BASE_Y = 227;

	private const int SCROLL_CONTAINER_BOX_X = 300;

	private const int SCROLL_CONTAINER_BOX_Y = 4;

	private const int SCROLL_CONTAINER_BOX_HEIGHT = 162;

	private const int SCROLL_CONTAINER_SELECT_X = 0;

	private const int SCROLL_CONTAINER_SELECT_Y = 0;

	private const int SCROLL_CONTAINER_SELECT_ADD = 56;

	private const int SCROLL_AREA_5_BASE_X = 28;

	private const int SCROLL_AREA_5_BASE_Y = 92;

	private const int SCROLL_AREA_5_UP_ARROW_X = 132;

	private const int SCROLL_AREA_5_UP_ARROW_Y = -6;

	private const int SCROLL_AREA_5_DOWN_ARROW_X = 132;

	private const int SCROLL_AREA_5_DOWN_ARROW_Y = 304;

	private const int SCROLL_AREA_5_BOX_X = 298;

	private const int SCROLL_AREA_5_BOX_Y = 24;

	private const int SCROLL_AREA_5_BOX_HEIGHT = 278;

	private const int SCROLL_AREA_5_SELECT_X = 0;

	private const int SCROLL_AREA_5_SELECT_Y = 19;

	private const int SCROLL_AREA_5_SELECT_ADD = 56;

	private const int SCROLL_QUEST_NORMAL_BASE_X = 714;

	private const int SCROLL_QUEST_NORMAL_BASE_Y = 201;

	private const int SCROLL_QUEST_NORMAL_BOX_X = 0;

	private const int SCROLL_QUEST_NORMAL_BOX_Y = 0;

	private const int SCROLL_QUEST_NORMAL_BOX_HEIGHT = 163;

	private const int SCROLL_PROFILE_BASE_X = 753;

	private const int SCROLL_PROFILE_BASE_Y = 141;

	private const int SCROLL_PROFILE_BOX_X = 753;

	private const int SCROLL_PROFILE_BOX_Y = 141;

	private const int SCROLL_PROFILE_BOX_HEIGHT = 240;

	private const int SCROLL_PROFILE_SELECT_ADD = 32;

	private const int SCROLL_WORLD_SEL_BASE_X = 67;

	private const int SCROLL_WORLD_SEL_BASE_Y = 75;

	private const int SCROLL_WORLD_SEL_UP_ARROW_X = 195;

	private const int SCROLL_WORLD_SEL_UP_ARROW_Y = 2;

	private const int SCROLL_WORLD_SEL_DOWN_ARROW_X = 195;

	private const int SCROLL_WORLD_SEL_DOWN_ARROW_Y = 200;

	private const int SCROLL_WORLD_SEL_SELECT_X = 7;

	private const int SCROLL_WORLD_SEL_SELECT_Y = 27;

	private const int SCROLL_WORLD_SEL_BOX_X = 397;

	private const int SCROLL_WORLD_SEL_BOX_Y = 31;

	private const int SCROLL_WORLD_SEL_SELECT_ADD = 56;

	private const int SCROLL_WORLD_SEL_BOX_HEIGHT = 166;

	private const int SCROLL_DIV_MEM_LIST_BOX_HEIGHT = 179;

	private const int SCROLL_DECK_SEL_BASE_X = 38;

	private const int SCROLL_DECK_SEL_BASE_Y = 12;

	private FlashUI mFlashUI;

	/// <summary>
	/// Handles returned by FlashUI.SetData, indexed by eAnm; every draw, position and hit call goes
	/// through them.
	/// </summary>
	private int[] mAnmList;

	private ScrollUI2.eScrollType mScrollType;

	private ScrollUI2.eScrollViewType mScrollViewType;

	/// <summary>
	/// ScrollUp and ScrollDown move the index only on every mScrollFrame-th call, which sets the
	/// repeat rate of a held press.
	/// </summary>
	private int mScrollFrame;

	/// <summary>
	/// Signed count of paced calls, negative for ScrollUp and positive for ScrollDown; Update sets
	/// it back to 0 when a frame passes without it changing.
	/// </summary>
	private int mScrollCounter;

	private int mScrollCounterOld;

	/// <summary>
	/// Row within the visible window, from 0 to mContentsViewCount - 1; added to mScrollIndex to
	/// give the item index.
	/// </summary>
	private int mSelectIndex;

	/// <summary>
	/// Index of the first visible item, kept by Update within 0..max(mContentsCount -
	/// mContentsViewCount, 0) at the upper end.
	/// </summary>
	private int mScrollIndex;

	/// <summary>
	/// Rows per paced step and multiplier for wheel input; 4000 on the full-bar types makes each
	/// step reach an end of the list.
	/// </summary>
	private int mScrollWheelSpeed;

	/// <summary>
	/// Set when a touch starts on the list area and cleared only when the touch ends; while set it
	/// blocks thumb dragging and track clicks.
	/// </summary>
	private bool mBaseDragFlag;

	private bool mScrollBoxDragFlag;

	private bool mScrollWheelBlockReq;

	/// <summary>
	/// Y at which the current drag was anchored; ScrollDragForce moves it by one step per row
	/// scrolled, so leftover finger travel carries over.
	/// </summary>
	private float mDragDownY;

	private int mContentsCount;

	private int mContentsViewCount;

	private Vector2 mBasePos;

	private Vector2 mUpArrowPos;

	private Vector2 mDownArrowPos;

	private Vector2 mSelectBasePos;

	private Vector2 mScrollBoxPos;

	/// <summary>
	/// Row pitch in pixels: used to place the cursor under a row and as the finger travel per row
	/// in a list drag.
	/// </summary>
	private float mSelectAddY;

	/// <summary>
	/// Full track height; the thumb takes a share of it that matches the visible fraction of the
	/// contents.
	/// </summary>
	private float mScrollBoxHeight;

	private Vector2 mRelativeUpArrowPos;

	private Vector2 mRelativeDownArrowPos;

	private Vector2 mRelativeSelectBasePos;

	private Vector2 mRelativeScrollBoxPos;

	/// <summary>
	/// Hit ids checked with CheckClickHitPos2 against the base animation (track) and the thumb
	/// animation; SCROLL_QUEST_CHANCE uses its own ids.
	/// </summary>
	private int mScrollAreaHit;

	private int mScrollBoxHit;

	private short mScrollBoxLabelStart;

	private short mScrollBoxLabelEnd;

	/// <summary>
	/// Label played on the base animation, indexed by eScrollType.
	/// </summary>
	private short[] mBaseLabel = new short[]
	{
		0,
		1,
		6,
		3,
		0,
		5,
		10,
		2,
		7,
		8,
		8,
		8
	};

	/// <summary>
	/// End label of the thumb's range for PlayPerFrameFromLabel, indexed by eScrollType.
	/// </summary>
	private short[] mScrollBoxLabel = new short[]
	{
		9,
		1,
		8,
		6,
		1,
		2,
		3,
		4,
		7,
		10,
		10,
		10
	};

	/// <summary>
	/// Animation ids passed to SetData for each eAnm slot from common_scrl_anm_data.
	/// </summary>
	private int[] mAnm = new int[]
	{
		1,
		4,
		3,
		2,
		5
	};

	/// <summary>
	/// Replacement ids for SCROLL_QUEST_CHANCE; the first two are looked up in quest_anm_data, the
	/// rest in common_scrl_anm_data.
	/// </summary>
	private int[] mAnmBoss = new int[]
	{
		9,
		10,
		3,
		2,
		5
	};

	/// <summary>
	/// Per-row hit ids. Update indexes this by visible row for the row-tested view types, so those
	/// views need mContentsViewCount of at most its five entries.
	/// </summary>
	private int[] mScrollListHit = new int[]
	{
		3093,
		3094,
		3095,
		3096,
		3097
	};

	/// <summary>
	/// Entries 0 and 1 bound the looping wait animation, 2 is the select label and 3 the hidden
	/// label.
	/// </summary>
	private short[] mUpArrowLabel = new short[]
	{
		0,
		1,
		2,
		3
	};

	private short[] mDownArrowLabel = new short[]
	{
		0,
		1,
		2,
		3
	};

	public int ScrollIndex
	{
		get
		{
			return this.mScrollIndex;
		}
	}

	/// <summary>
	/// Absolute item index; for example, with the first visible item at 3 and the cursor on row 1,
	/// this returns 4.
	/// </summary>
	public int SelectIndex
	{
		get
		{
			return this.mScrollIndex + this.mSelectIndex;
		}
	}

	public int ContentsViewCount
	{
		get
		{
			return this.mContentsViewCount;
		}
	}

	public int ContentsCount
	{
		get
		{
			return this.mContentsCount;
		}
	}

	/// <summary>
	/// Must be called while Common.RefFlashUI is available, since every handle is registered here.
	/// </summary>
	public ScrollUI2(ScrollUI2.eScrollType type)
	{
		this.mFlashUI = Common.RefFlashUI();
		this.mAnmList = new int[5];
		this.mScrollType = type;
		// SCROLL_QUEST_CHANCE loads base and thumb from quest data with different hit ids; all
		// other types share common scroll data.
		if (type != ScrollUI2.eScrollType.SCROLL_QUEST_CHANCE)
		{
			for (int i = 0; i < this.mAnmList.Length; i++)
			{
				this.mAnmList[i] = this.mFlashUI.SetData(this.mAnm[i], common_scrl_anm_data.AnmList, 150, false);
				// Stopped right after registration so nothing animates until a label is played
				// below or in Update.
				this.mFlashUI.StopAnime(this.mAnmList[i]);
			}
			this.mScrollBoxHit = 3101;
			this.mScrollAreaHit = 3098;
			this.mScrollBoxLabelStart = 0;
			this.mScrollBoxLabelEnd = this.mScrollBoxLabel[(int)this.mScrollType];
		}
		else
		{
			this.mAnmList[0] = this.mFlashUI.SetData(this.mAnmBoss[0], quest_anm_data.AnmList, 231, false);
			this.mAnmList[1] = this.mFlashUI.SetData(this.mAnmBoss[1], quest_anm_data.AnmList, 231, false);
			this.mAnmList[2] = this.mFlashUI.SetData(this.mAnmBoss[2], common_scrl_anm_data.AnmList, 150, false);
			this.mAnmList[3] = this.mFlashUI.SetData(this.mAnmBoss[3], common_scrl_anm_data.AnmList, 150, false);
			this.mAnmList[4] = this.mFlashUI.SetData(this.mAnmBoss[4], common_scrl_anm_data.AnmList, 150, false);
			for (int j = 0; j < this.mAnmList.Length; j++)
			{
				this.mFlashUI.StopAnime(this.mAnmList[j]);
			}
			this.mScrollBoxHit = 4559;
			this.mScrollAreaHit = 4560;
			this.mScrollBoxLabelStart = 0;
			this.mScrollBoxLabelEnd = this.mScrollBoxLabel[(int)this.mScrollType];
		}
		// Defaults that the switch below overrides per type.
		this.mScrollIndex = 0;
		this.mSelectIndex = 0;
		this.mContentsCount = 0;
		this.mSelectAddY = 50f;
		this.mScrollWheelSpeed = 1;
		this.mScrollFrame = 6;
		this.mScrollWheelBlockReq = false;
		this.mFlashUI.PlayAnimeOnce(this.mAnmList[4], (short)0);
		// Each case sets the relative offsets and mScrollViewType before calling SetPos, because
		// SetPos branches on the view type and adds these offsets.
		switch (type)
		{
		case ScrollUI2.eScrollType.SCROLL_AREA_5:
			// Visible rows equal the number of row hit ids, five.
			this.mContentsViewCount = this.mScrollListHit.Length;
			this.mRelativeUpArrowPos = new Vector2(132f, -6f);
			this.mRelativeDownArrowPos = new Vector2(132f, 304f);
			this.mRelativeSelectBasePos = new Vector2(0f, 19f);
			this.mRelativeScrollBoxPos = new Vector2(298f, 24f);
			this.mSelectAddY = 56f;
			this.mScrollBoxHeight = 278f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.ARROW_SELECT;
			this.SetPos(28f, 92f);
			break;
		case ScrollUI2.eScrollType.SCROLL_CONTAINER:
			this.mContentsViewCount = 3;
			this.mRelativeSelectBasePos = new Vector2(0f, 0f);
			this.mRelativeScrollBoxPos = new Vector2(300f, 4f);
			this.mSelectAddY = 56f;
			this.mScrollBoxHeight = 162f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.SELECT;
			this.SetPos(286f, 227f);
			break;
		case ScrollUI2.eScrollType.SCROLL_PROFILE:
			this.mContentsViewCount = 1;
			this.mRelativeScrollBoxPos = new Vector2(753f, 141f);
			this.mSelectAddY = 32f;
			this.mScrollBoxHeight = 240f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY;
			this.SetPos(753f, 141f);
			break;
		case ScrollUI2.eScrollType.SCROLL_QUEST:
			this.mContentsViewCount = 4;
			this.mRelativeSelectBasePos = new Vector2(0f, 0f);
			this.mRelativeScrollBoxPos = new Vector2(608f, 0f);
			this.mScrollBoxHeight = 219f;
			this.mSelectAddY = 54f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY;
			this.SetPos(100f, 145f);
			break;
		case ScrollUI2.eScrollType.SCROLL_QUEST_CHANCE:
			this.mContentsViewCount = 7;
			this.mRelativeScrollBoxPos = new Vector2(413f, 0f);
			this.mScrollBoxHeight = 184f;
			// Row pitch spreads the track over the visible rows, for example 184 / 7 ≈ 26.3
			// pixels.
			this.mSelectAddY = this.mScrollBoxHeight / (float)this.mContentsViewCount;
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY;
			this.SetPos(300f, 178f);
			break;
		// No view type is set here, so it keeps the field default BAR_ONLY, the first enum member.
		case ScrollUI2.eScrollType.SCROLL_QUEST_NORMAL:
			this.mContentsViewCount = 6;
			this.mRelativeScrollBoxPos = new Vector2(0f, 0f);
			this.mScrollBoxHeight = 163f;
			this.SetPos(714f, 201f);
			break;
		case ScrollUI2.eScrollType.SCROLL_WORLD_SEL:
			this.mContentsViewCount = 3;
			this.mRelativeUpArrowPos = new Vector2(195f, 2f);
			this.mRelativeDownArrowPos = new Vector2(195f, 200f);
			this.mRelativeSelectBasePos = new Vector2(7f, 27f);
			this.mRelativeScrollBoxPos = new Vector2(397f, 31f);
			this.mSelectAddY = 56f;
			this.mScrollBoxHeight = 166f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.ARROW_SELECT;
			this.mFlashUI.PlayAnimeOnce(this.mAnmList[4], (short)1);
			this.SetPos(67f, 75f);
			break;
		case ScrollUI2.eScrollType.SCROLL_DIV_MEM_LIST:
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY;
			this.mContentsViewCount = 4;
			this.mRelativeScrollBoxPos = new Vector2(640f, 0f);
			this.mScrollBoxHeight = 179f;
			this.mSelectAddY = this.mScrollBoxHeight / (float)this.mContentsViewCount;
			this.mFlashUI.PlayAnimeOnce(this.mAnmList[4], (short)1);
			this.SetPos(74f, 136f);
			break;
		case ScrollUI2.eScrollType.SCROLL_CHEER:
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY;
			this.mContentsViewCount = 3;
			this.mRelativeScrollBoxPos = new Vector2(600f, 0f);
			this.mScrollBoxHeight = 226f;
			this.mSelectAddY = this.mScrollBoxHeight / (float)this.mContentsViewCount;
			this.SetPos(114f, 138f);
			break;
		// No visible count is set here, so it stays 0 until SetContentsViewCount is called; frame
		// 1 with speed 4000 makes each paced step or wheel notch jump straight to an end.
		case ScrollUI2.eScrollType.SCROLL_DECK:
			this.mRelativeSelectBasePos = new Vector2(0f, 0f);
			this.mRelativeScrollBoxPos = new Vector2(608f, 0f);
			this.mScrollBoxHeight = 456f;
			this.mSelectAddY = 54f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY_FULL;
			this.SetPos(38f, 12f);
			this.mScrollWheelSpeed = 4000;
			this.mScrollFrame = 1;
			break;
		case ScrollUI2.eScrollType.SCROLL_ARENA_MAIN:
			this.mContentsViewCount = 4;
			this.mRelativeSelectBasePos = new Vector2(0f, 0f);
			this.mRelativeScrollBoxPos = new Vector2(608f, 0f);
			this.mScrollBoxHeight = 225f;
			this.mSelectAddY = 54f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY;
			this.SetPos(100f, 145f);
			break;
		case ScrollUI2.eScrollType.SCROLL_ARENA_REWARD:
			this.mRelativeSelectBasePos = new Vector2(0f, 0f);
			this.mRelativeScrollBoxPos = new Vector2(608f, 0f);
			this.mScrollBoxHeight = 456f;
			this.mSelectAddY = 54f;
			this.mScrollViewType = ScrollUI2.eScrollViewType.BAR_ONLY_FULL;
			this.SetPos(98f, 12f);
			this.mScrollWheelSpeed = 4000;
			this.mScrollFrame = 1;
			break;
		}
		// Played after SetPos so the base starts on the label chosen for this scroll type.
		this.mFlashUI.PlayAnimeOnce(this.mAnmList[0], this.mBaseLabel[(int)this.mScrollType]);
	}

	/// <summary>
	/// BAR_ONLY kinds place both base and thumb animations at the thumb position and leave arrows
	/// and cursor where they are; other kinds position all five parts from their offsets.
	/// </summary>
	public void SetPos(float x, float y)
	{
		if (this.mScrollViewType == ScrollUI2.eScrollViewType.BAR_ONLY || this.mScrollViewType == ScrollUI2.eScrollViewType.BAR_ONLY_FULL)
		{
			this.mBasePos = new Vector2(x, y);
			this.mScrollBoxPos = this.mBasePos + this.mRelativeScrollBoxPos;
			this.mFlashUI.SetPos(this.mAnmList[0], this.mScrollBoxPos.x, this.mScrollBoxPos.y);
			this.mFlashUI.SetPos(this.mAnmList[1], this.mScrollBoxPos.x, this.mScrollBoxPos.y);
		}
		else
		{
			this.mBasePos = new Vector2(x, y);
			this.mUpArrowPos = this.mBasePos + this.mRelativeUpArrowPos;
			this.mDownArrowPos = this.mBasePos + this.mRelativeDownArrowPos;
			this.mSelectBasePos = this.mBasePos + this.mRelativeSelectBasePos;
			this.mScrollBoxPos = this.mBasePos + this.mRelativeScrollBoxPos;
			this.mFlashUI.SetPos(this.mAnmList[0], this.mBasePos.x, this.mBasePos.y);
			this.mFlashUI.SetPos(this.mAnmList[2], this.mUpArrowPos.x, this.mUpArrowPos.y);
			this.mFlashUI.SetPos(this.mAnmList[3], this.mDownArrowPos.x, this.mDownArrowPos.y);
			this.mFlashUI.SetPos(this.mAnmList[1], this.mScrollBoxPos.x, this.mScrollBoxPos.y);
			this.mFlashUI.SetPos(this.mAnmList[4], this.mSelectBasePos.x, this.mSelectBasePos.y);
		}
	}

	public void Start()
	{
	}

	/// <summary>
	/// Clears every handle; the object must not be updated or shown afterwards.
	/// </summary>
	public void Destroy()
	{
		for (int i = 0; i < this.mAnmList.Length; i++)
		{
			this.mFlashUI.ClearData(this.mAnmList[i]);
		}
	}

	/// <summary>
	/// Per-frame input and drawing; mScrollIndex and mSelectIndex are captured before input so the
	/// end can tell whether only the cursor moved.
	/// </summary>
	public void Update()
	{
		short num;
		short num2;
		Common.GetTouchPos2d(out num, out num2);
		Vector2 vector = new Vector2((float)num, (float)num2);
		// With no contents, arrows and cursor are hidden; the cursor is shown again only for the
		// SELECT kinds.
		if (this.mContentsCount == 0)
		{
			this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_UP, ScrollUI2.eArrowAnm.ARROW_INVISIBLE);
			this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_DOWN, ScrollUI2.eArrowAnm.ARROW_INVISIBLE);
			this.mFlashUI.SetDrawFlag(this.mAnmList[4], false);
		}
		else
		{
			switch (this.mScrollViewType)
			{
			case ScrollUI2.eScrollViewType.SELECT:
			case ScrollUI2.eScrollViewType.ARROW_SELECT:
				this.mFlashUI.SetDrawFlag(this.mAnmList[4], true);
				break;
			}
		}
		// Resetting the counter when no paced scroll happened last frame means a new hold waits a
		// full mScrollFrame calls again.
		if (this.mScrollCounter == this.mScrollCounterOld)
		{
			this.mScrollCounter = 0;
		}
		this.mScrollCounterOld = this.mScrollCounter;
		// Clamps after a shrink of the contents, for example 10 items, 4 visible and index 8 gives
		// 6.
		if (this.mScrollIndex + this.mContentsViewCount > this.mContentsCount)
		{
			this.mScrollIndex = Math.Max(this.mContentsCount - this.mContentsViewCount, 0);
		}
		float num3 = 1f;
		float num4 = this.mScrollBoxHeight;
		float num5 = this.mScrollBoxPos.y;
		int num6 = this.mSelectIndex;
		int num7 = this.mScrollIndex;
		// Thumb size and top: with 4 of 20 visible, ratio 0.2 and track 219 give a 43.8-pixel
		// thumb; index 8 of a possible 16 puts its top 219 × 0.8 × 8 / 16 = 87.6 below the track
		// top. The 0.05 floor keeps the thumb at least 5% of the track.
		if (this.mContentsCount > this.mContentsViewCount)
		{
			num3 = (float)this.mContentsViewCount / (float)this.mContentsCount;
			if (num3 < 0.05f)
			{
				num3 = 0.05f;
			}
			num4 = this.mScrollBoxHeight * num3;
			num5 = this.mScrollBoxPos.y + this.mScrollBoxHeight * ((1f - num3) * (float)this.mScrollIndex / (float)(this.mContentsCount - this.mContentsViewCount));
		}
		// The ratio num3 and the thumb's label range go to PlayPerFrameFromLabel, then the thumb
		// is moved to the computed top.
		this.mFlashUI.PlayPerFrameFromLabel(this.mAnmList[1], this.mScrollBoxLabelStart, this.mScrollBoxLabelEnd, num3);
		this.mFlashUI.SetPos(this.mAnmList[1], (int)this.mScrollBoxPos.x, (int)num5);
		// A touch that is not yet a drag decides what a later drag will move; releasing the touch
		// clears both drag flags.
		if (!Common.GetDrag())
		{
			if (!Common.GetTouch())
			{
				this.mBaseDragFlag = false;
				this.mScrollBoxDragFlag = false;
			}
			switch (this.mScrollViewType)
			{
			case ScrollUI2.eScrollViewType.BAR_ONLY:
			case ScrollUI2.eScrollViewType.BAR_ONLY_FULL:
				// The hit rectangle runs from the base's left edge to the thumb's left edge and
				// down one track height.
				if (Common.GetTouch() && this.mBasePos.x <= vector.x && vector.x < this.mScrollBoxPos.x && this.mBasePos.y <= vector.y && vector.y < this.mBasePos.y + this.mScrollBoxHeight)
				{
					this.mBaseDragFlag = true;
					this.mDragDownY = vector.y;
				}
				break;
			case ScrollUI2.eScrollViewType.ARROW:
			case ScrollUI2.eScrollViewType.SELECT:
			case ScrollUI2.eScrollViewType.ARROW_SELECT:
				// Rows past the end of the contents are skipped; a CheckClickHitPos touch picks
				// the row and moves the cursor, and a CheckClickHitPos2 touch anchors a list drag
				// instead.
				for (int i = 0; i < this.mContentsViewCount; i++)
				{
					if (this.mScrollIndex + i < this.mContentsCount)
					{
						enHitState enHitState = this.mFlashUI.CheckClickHitPos(this.mAnmList[0], this.mScrollListHit[i]);
						if (enHitState == enHitState.eHIT_TOUCH)
						{
							this.mSelectIndex = i;
							this.mFlashUI.SetPos(this.mAnmList[4], (int)this.mSelectBasePos.x, (int)(this.mSelectBasePos.y + (float)i * this.mSelectAddY));
						}
						else
						{
							enHitState = this.mFlashUI.CheckClickHitPos2(this.mAnmList[0], this.mScrollListHit[i]);
							if (enHitState == enHitState.eHIT_TOUCH)
							{
								this.mBaseDragFlag = true;
								this.mDragDownY = vector.y;
							}
						}
					}
				}
				break;
			}
			// The thumb is only grabbed when the touch did not already start a list drag.
			if (!this.mBaseDragFlag && this.mFlashUI.CheckClickHitPos2(this.mAnmList[1], this.mScrollBoxHit) == enHitState.eHIT_TOUCH)
			{
				this.mScrollBoxDragFlag = true;
				this.mDragDownY = vector.y;
			}
		}
		else if (this.mBaseDragFlag)
		{
			// A list drag steps one row per row pitch and reverses direction, so the content
			// follows the finger.
			this.ScrollDragForce(this.mSelectAddY, true);
		}
		else if (this.mScrollBoxDragFlag && this.mContentsCount > this.mContentsViewCount)
		{
			// One row per pixel of free track: track 219 with a 43.8 thumb and 16 possible
			// positions gives 175.2 / 16 ≈ 10.95 pixels.
			float scrollDiv = (this.mScrollBoxHeight - num4) / (float)(this.mContentsCount - this.mContentsViewCount);
			this.ScrollDragForce(scrollDiv, false);
		}
		// A click on the track above the thumb pages up and one below its bottom edge pages down,
		// paced by ScrollUp/ScrollDown.
		if (!this.mBaseDragFlag && !this.mScrollBoxDragFlag && this.mFlashUI.CheckClickHitPos2(this.mAnmList[0], this.mScrollAreaHit) == enHitState.eHIT_TOUCH)
		{
			if (vector.y < num5)
			{
				this.ScrollUp();
			}
			else if (num5 + this.mScrollBoxHeight * num3 < vector.y)
			{
				this.ScrollDown();
			}
		}
		// When the contents exactly fill the view, the index checks below hide both arrows,
		// because the index is 0 and also equals the last index.
		if (this.mContentsCount < this.mContentsViewCount)
		{
			this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_UP, ScrollUI2.eArrowAnm.ARROW_INVISIBLE);
			this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_DOWN, ScrollUI2.eArrowAnm.ARROW_INVISIBLE);
		}
		else
		{
			enHitState enHitState2 = this.mFlashUI.CheckClickHitPos(this.mAnmList[2], 3099);
			enHitState enHitState3 = this.mFlashUI.CheckClickHitPos(this.mAnmList[3], 3100);
			if (this.mScrollIndex == 0)
			{
				this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_UP, ScrollUI2.eArrowAnm.ARROW_INVISIBLE);
			}
			else if (enHitState2 == enHitState.eHIT_RANGE)
			{
				this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_UP, ScrollUI2.eArrowAnm.ARROW_SELECT);
				if (Common.GetTouch())
				{
					this.ScrollUp();
				}
			}
			else if (enHitState2 == enHitState.eHIT_TOUCH)
			{
				// Steps one row unless the paced counter has already gone six calls upward.
				if (-this.mScrollCounter < 6)
				{
					this.ScrollUpForce();
				}
			}
			else
			{
				this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_UP, ScrollUI2.eArrowAnm.ARROW_WAIT);
			}
			// The down arrow hides once the last page is shown.
			if (this.mScrollIndex == this.mContentsCount - this.mContentsViewCount)
			{
				this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_DOWN, ScrollUI2.eArrowAnm.ARROW_INVISIBLE);
			}
			else if (enHitState3 == enHitState.eHIT_RANGE)
			{
				this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_DOWN, ScrollUI2.eArrowAnm.ARROW_SELECT);
				if (Common.GetTouch())
				{
					this.ScrollDown();
				}
			}
			else if (enHitState3 == enHitState.eHIT_TOUCH)
			{
				if (this.mScrollCounter < 6)
				{
					this.ScrollDownForce();
				}
			}
			else
			{
				this.SetArrowAnime(ScrollUI2.eAnm.ANM_ARROW_DOWN, ScrollUI2.eArrowAnm.ARROW_WAIT);
			}
		}
		// Unity's mouse wheel axis; a positive value scrolls toward the top.
		float axis = Input.GetAxis("Mouse ScrollWheel");
		// A block request ignores the wheel for this one frame and is then cleared.
		if (this.mScrollWheelBlockReq)
		{
			axis = 0f;
			this.mScrollWheelBlockReq = false;
		}
		if (axis != 0f)
		{
			bool flag = false;
			switch (this.mScrollViewType)
			{
			case ScrollUI2.eScrollViewType.BAR_ONLY:
			{
				short num8;
				short num9;
				// BAR_ONLY tests the mouse position, not the touch position, against the same
				// rectangle used for touches.
				Common.GetMousePos2d(out num8, out num9);
				if (this.mBasePos.x <= (float)num8 && (float)num8 < this.mScrollBoxPos.x && this.mBasePos.y <= (float)num9 && (float)num9 < this.mBasePos.y + this.mScrollBoxHeight)
				{
					flag = true;
				}
				break;
			}
			case ScrollUI2.eScrollViewType.BAR_ONLY_FULL:
				flag = true;
				break;
			case ScrollUI2.eScrollViewType.ARROW:
			case ScrollUI2.eScrollViewType.SELECT:
			case ScrollUI2.eScrollViewType.ARROW_SELECT:
				// Row views take the wheel only while the pointer is in range of a visible row.
				for (int j = 0; j < this.mContentsViewCount; j++)
				{
					if (this.mFlashUI.CheckClickHitPos(this.mAnmList[0], this.mScrollListHit[j]) == enHitState.eHIT_RANGE)
					{
						flag = true;
						break;
					}
				}
				break;
			}
			if (flag)
			{
				if (axis > 0f)
				{
					this.ScrollUpWheel(axis);
				}
				else if (axis < 0f)
				{
					this.ScrollDownWheel(axis);
				}
			}
		}
		// The sound plays only when the cursor row changed while the scroll index stayed the same
		// in this frame.
		if (num6 != this.mSelectIndex && num7 == this.mScrollIndex)
		{
			Common.GetComSound().SetCheckBox();
		}
	}

	/// <summary>
	/// Converts finger travel from mDragDownY into whole-row steps of scrollDiv pixels each. For
	/// example, with scrollDiv 56, anchor 100 and finger at 230, it takes two steps and leaves the
	/// anchor at 212. The Force calls stop at the list ends, but the anchor still advances.
	/// </summary>
	private void ScrollDragForce(float scrollDiv, bool isReverse)
	{
		short num;
		short num2;
		Common.GetTouchPos2d(out num, out num2);
		float num3 = (float)num2;
		float num4 = num3 - this.mDragDownY;
		while (num4 < -scrollDiv)
		{
			if (isReverse)
			{
				this.ScrollDownForce();
			}
			else
			{
				this.ScrollUpForce();
			}
			this.mDragDownY -= scrollDiv;
			num4 = num3 - this.mDragDownY;
		}
		while (num4 > scrollDiv)
		{
			if (isReverse)
			{
				this.ScrollUpForce();
			}
			else
			{
				this.ScrollDownForce();
			}
			this.mDragDownY += scrollDiv;
			num4 = num3 - this.mDragDownY;
		}
	}

	private void ScrollUp()
	{
		this.mScrollCounter--;
		// Negated so the modulo stays positive; with mScrollFrame 6 the index moves on the 6th,
		// 12th, … call of a hold.
		if (-this.mScrollCounter % this.mScrollFrame == 0)
		{
			this.mScrollIndex -= this.mScrollWheelSpeed;
			if (this.mScrollIndex < 0)
			{
				this.mScrollIndex = 0;
			}
		}
	}

	private void ScrollDown()
	{
		this.mScrollCounter++;
		if (this.mScrollCounter % this.mScrollFrame == 0)
		{
			this.mScrollIndex += this.mScrollWheelSpeed;
			// Clamped to the last page, or to 0 when the contents fit in the view.
			if (this.mScrollIndex > this.mContentsCount - this.mContentsViewCount)
			{
				this.mScrollIndex = Math.Max(this.mContentsCount - this.mContentsViewCount, 0);
			}
		}
	}

	/// <summary>
	/// Moves one row with no pacing and stops at the top.
	/// </summary>
	private void ScrollUpForce()
	{
		if (this.mScrollIndex > 0)
		{
			this.mScrollIndex--;
		}
	}

	/// <summary>
	/// Moves one row with no pacing; it cannot move when the contents fit in the view.
	/// </summary>
	private void ScrollDownForce()
	{
		if (this.mScrollIndex < this.mContentsCount - this.mContentsViewCount)
		{
			this.mScrollIndex++;
		}
	}

	private void ScrollUpWheel(float speed)
	{
		// Rows = speed × axis × 10, truncated: speed 1 and axis 0.1 give 1 row, while axis 0.05
		// gives 0.
		this.mScrollIndex -= (int)((float)this.mScrollWheelSpeed * speed * 10f);
		if (this.mScrollIndex < 0)
		{
			this.mScrollIndex = 0;
		}
	}

	private void ScrollDownWheel(float speed)
	{
		this.mScrollIndex += (int)((float)this.mScrollWheelSpeed * -speed * 10f);
		if (this.mScrollIndex > this.mContentsCount - this.mContentsViewCount)
		{
			this.mScrollIndex = Math.Max(this.mContentsCount - this.mContentsViewCount, 0);
		}
	}

	/// <summary>
	/// Wait loops between the first two labels; select and hidden each play their label once.
	/// </summary>
	private void SetArrowAnime(ScrollUI2.eAnm anm, ScrollUI2.eArrowAnm arrowAnm)
	{
		short[] array;
		if (anm == ScrollUI2.eAnm.ANM_ARROW_UP)
		{
			array = this.mUpArrowLabel;
		}
		else
		{
			array = this.mDownArrowLabel;
		}
		switch (arrowAnm)
		{
		case ScrollUI2.eArrowAnm.ARROW_WAIT:
			this.mFlashUI.PlayAnimeLoop2(this.mAnmList[(int)anm], array[0], array[1]);
			break;
		case ScrollUI2.eArrowAnm.ARROW_SELECT:
			this.mFlashUI.PlayAnimeOnce2(this.mAnmList[(int)anm], array[2]);
			break;
		case ScrollUI2.eArrowAnm.ARROW_INVISIBLE:
			this.mFlashUI.PlayAnimeOnce2(this.mAnmList[(int)anm], array[3]);
			break;
		}
	}

	/// <summary>
	/// Shows every part, resets both indices, then hides the parts the view type does not use and
	/// puts the cursor on row 0.
	/// </summary>
	public void OpenUI()
	{
		for (int i = 0; i < 5; i++)
		{
			this.mFlashUI.SetDrawFlag(this.mAnmList[i], true);
		}
		this.mScrollIndex = 0;
		this.mSelectIndex = 0;
		switch (this.mScrollViewType)
		{
		case ScrollUI2.eScrollViewType.BAR_ONLY:
		case ScrollUI2.eScrollViewType.BAR_ONLY_FULL:
			this.mFlashUI.SetDrawFlag(this.mAnmList[2], false);
			this.mFlashUI.SetDrawFlag(this.mAnmList[3], false);
			this.mFlashUI.SetDrawFlag(this.mAnmList[4], false);
			break;
		case ScrollUI2.eScrollViewType.ARROW:
			this.mFlashUI.SetDrawFlag(this.mAnmList[4], false);
			break;
		case ScrollUI2.eScrollViewType.SELECT:
			this.mFlashUI.SetDrawFlag(this.mAnmList[2], false);
			this.mFlashUI.SetDrawFlag(this.mAnmList[3], false);
			this.mFlashUI.SetPos(this.mAnmList[4], (int)this.mSelectBasePos.x, (int)(this.mSelectBasePos.y + (float)this.mSelectIndex * this.mSelectAddY));
			break;
		case ScrollUI2.eScrollViewType.ARROW_SELECT:
			this.mFlashUI.SetPos(this.mAnmList[4], (int)this.mSelectBasePos.x, (int)(this.mSelectBasePos.y + (float)this.mSelectIndex * this.mSelectAddY));
			break;
		}
	}

	public void CloseUI()
	{
		for (int i = 0; i < 5; i++)
		{
			this.mFlashUI.SetDrawFlag(this.mAnmList[i], false);
		}
	}

	/// <summary>
	/// All five parts get the same draw priority.
	/// </summary>
	public void SetPri(short pri)
	{
		for (int i = 0; i < 5; i++)
		{
			this.mFlashUI.SetPri(this.mAnmList[i], pri);
		}
	}

	/// <summary>
	/// No clamping here; the next Update pulls mScrollIndex back inside the new count.
	/// </summary>
	public void SetContentsCount(int num)
	{
		this.mContentsCount = num;
	}

	/// <summary>
	/// Values below 1 become 1.
	/// </summary>
	public void SetContentsViewCount(int num)
	{
		if (num < 1)
		{
			num = 1;
		}
		this.mContentsViewCount = num;
	}

	/// <summary>
	/// Not clamped here; a value past the last page is pulled back by the next Update.
	/// </summary>
	public void SetScrollIndex(int num)
	{
		this.mScrollIndex = num;
	}

	public void InitSelectIndex()
	{
		this.mSelectIndex = 0;
		this.mFlashUI.SetPos(this.mAnmList[4], (int)this.mSelectBasePos.x, (int)this.mSelectBasePos.y);
	}

	/// <summary>
	/// Fraction of the scrollable range, truncated: 20 items, 4 visible and 0.5 give index 8.
	/// </summary>
	public void SetScrollIndexPer(float per)
	{
		this.mScrollIndex = (int)((float)(this.mContentsCount - this.mContentsViewCount) * per);
	}

	public float GetScrollIndexPer()
	{
		// Inverse of SetScrollIndexPer, for example index 8 of 16 gives 0.5.
		return (float)this.mScrollIndex / (float)(this.mContentsCount - this.mContentsViewCount);
	}

	public void ReplaceImageTex(bool isEvent)
	{
		// Has an effect only for SCROLL_QUEST_CHANCE; isEvent maps each image id to itself,
		// otherwise to a different id.
		if (this.mScrollType != ScrollUI2.eScrollType.SCROLL_QUEST_CHANCE)
		{
			return;
		}
		if (isEvent)
		{
			this.mFlashUI.ReplaceImageTex(this.mAnmList[0], 4557, 4557);
			this.mFlashUI.ReplaceImageTex(this.mAnmList[0], 4555, 4555);
			this.mFlashUI.ReplaceImageTex(this.mAnmList[1], 4556, 4556);
		}
		else
		{
			this.mFlashUI.ReplaceImageTex(this.mAnmList[0], 4557, 4574);
			this.mFlashUI.ReplaceImageTex(this.mAnmList[0], 4555, 4575);
			this.mFlashUI.ReplaceImageTex(this.mAnmList[1], 4556, 4573);
		}
	}

	public void SetScrollWheelBlockReq()
	{
		// Makes the next Update ignore the wheel once.
		this.mScrollWheelBlockReq = true;
	}
}
