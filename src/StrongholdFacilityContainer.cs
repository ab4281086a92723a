/*
 * Drives the container facility's menu on top of StrongholdFacilityBase, with a main view and a
 * level-up view. The main view lists stored facilities in a scroll list and shows storage time and
 * count. The level-up view compares current and next-level capacity and storage time. The
 * constructor registers every animation and score display hidden, and ChangeUISequence hides them
 * all before showing the set for the current sequence. Update refreshes numbers each frame and
 * rebuilds the rows and preview when the scroll selection changes; OnConstructionButton saves the
 * selection so GetSelectId can report its id after the sequence moves on.
 */
using UnityEngine;
using nsCAMP_EXTENSION;
using nsCommon;
using nsStronghold;

public class StrongholdFacilityContainer : StrongholdFacilityBase {
	//ビュー座標
	private const int FACILITY_VIEW_BASE_X = FACILITY_VIEW_X_1_2;
	private const int FACILITY_VIEW_BASE_Y = FACILITY_VIEW_Y_1_2;
	/// <summary>
	/// Preview position and scale for each facility footprint; bigger footprints get a smaller
	/// scale, e.g. 2x3 is drawn at 0.5 against 0.75 for 1x2, and all share y 350.
	/// </summary>
	private const int FACILITY_VIEW_X_1_2 = 675;
	private const int FACILITY_VIEW_Y_1_2 = 350;
	private const float FACILITY_VIEW_SIZE_1_2 = (0.75f);
	private const int FACILITY_VIEW_X_1_3 = 650;
	private const int FACILITY_VIEW_Y_1_3 = 350;
	private const float FACILITY_VIEW_SIZE_1_3 = (0.65f);
	private const int FACILITY_VIEW_X_2_2 = 690;
	private const int FACILITY_VIEW_Y_2_2 = 350;
	private const float FACILITY_VIEW_SIZE_2_2 = (0.6f);
	private const int FACILITY_VIEW_X_2_3 = 670;
	private const int FACILITY_VIEW_Y_2_3 = 350;
	private const float FACILITY_VIEW_SIZE_2_3 = (0.5f);

	/// <summary>
	/// Row i of the list puts its name at y = 248 + 56 * i, giving 248, 304 and 360;
	/// STORAGE_SELECT_COUNT is the number of visible rows and matches the three level animations
	/// and three level scores.
	/// </summary>
	private const int STORAGE_SELECT_ADD_Y = 56;
	private const int STORAGE_SELECT_COUNT = 3;

	private const int STORAGE_NAME_X = 330;
	private const int STORAGE_NAME_Y = 248;

	//アニメーション
	private enum eAnm {
		/// <summary>
		/// Indices into mAnmList; the first five slots are loaded in the constructor from mAnm and
		/// mAnmPack, while ANM_SELECT_FACILITY is created anew each time UpdateSelectFacility runs.
		/// </summary>
		ANM_CONSTRUCTION_BUTTON = 0,
		ANM_SIZE = 1,
		ANM_STORAGE_LV_1,
		ANM_STORAGE_LV_2,
		ANM_STORAGE_LV_3,
		ANM_SELECT_FACILITY,
		ANM_NUM,
	}
	private enum eBaseLabel {
		BASE_CONTAINER_STORAGE = 0,
		BASE_CONTAINER_LVUP = 1,
	}
	private enum eFacilitySize {
		FACILITY_SIZE_1_2 = 0,
		FACILITY_SIZE_1_3 = 1,
		FACILITY_SIZE_2_2 = 2,
		FACILITY_SIZE_2_3 = 3,
	}
	/// <summary>
	/// Handles returned by mFlashUI, indexed by eAnm; the ANM_SELECT_FACILITY slot stays 0 until
	/// the first selection, and UpdateSelectFacility treats 0 as "no preview yet".
	/// </summary>
	private int[] mAnmList;
	/// <summary>
	/// Paired by position with mAnmPack; with five entries each, they cover ANM_CONSTRUCTION_BUTTON
	/// through ANM_STORAGE_LV_3 only.
	/// </summary>
	private int[] mAnm = new int[]{
		6,
		8,
		7,
		7,
		7
	};
	private int[] mAnmPack = new int[]{
		47,
		48,
		48,
		48,
		48,
	};
	/// <summary>
	/// Labels played on the main UI base animation, indexed by eBaseLabel: one for the storage
	/// view, one for the level-up view.
	/// </summary>
	private short[] mBaseLabel = new short[]{
		FlashUI.LABEL_NONE_00 + 5,
		FlashUI.LABEL_NONE_00 + 10,
	};

	//テキスト
	private int[] mScore = new int[]{
		1277, //保管時間
		1235,
		1236,
		1237, //保管数
		1238, //資源保管数
		1240,
		1241, //資源保管数Lvup
		1279, //保管時間
		1242,
		1243,
		1278, //保管時間Lvup
		1244,
		1245,
		1239, //施設レベル
		1239,
		1239,
	};
	/// <summary>
	/// Order must match mScore entry by entry; the thirteen entries before SC_STORAGE_LEVEL_1 hang
	/// on the main UI animation, and the last three hang on the per-row level animations.
	/// </summary>
	private enum eScore {
		SC_STORAGE_HOUR = 0,
		SC_STORAGE_MIN,
		SC_STORAGE_SEC,
		SC_STORAGE_CURRENT,
		SC_STORAGE_MAX,
		SC_STORAGE_MAX_CURRENT,
		SC_STORAGE_MAX_NEXT_LV,
		SC_STORAGE_TIME_HOUR_CURRENT,
		SC_STORAGE_TIME_MIN_CURRENT,
		SC_STORAGE_TIME_SEC_CURRENT,
		SC_STORAGE_TIME_HOUR_NEXT_LV,
		SC_STORAGE_TIME_MIN_NEXT_LV,
		SC_STORAGE_TIME_SEC_NEXT_LV,
		SC_STORAGE_LEVEL_1,
		SC_STORAGE_LEVEL_2,
		SC_STORAGE_LEVEL_3,
		SC_NUM,
	}
	/// <summary>
	/// Score handles indexed by eScore, all created in the constructor and released in Destroy.
	/// </summary>
	private int[] mScoreList;
	/// <summary>
	/// One message per visible row, holding that row's facility name.
	/// </summary>
	private Message[] mFacilityNameList;

	/// <summary>
	/// Read in groups of five by InitButtonMain; with five entries there is exactly one button, and
	/// only entries 1 to 4 are passed as its labels.
	/// </summary>
	private short[] mMenuButtonLabel = new short[]{
		FlashUI.LABEL_NONE_00 + 45,
		FlashUI.LABEL_NONE_00 + 46,
		FlashUI.LABEL_NONE_00 + 47,
		FlashUI.LABEL_NONE_00 + 48,
		FlashUI.LABEL_NONE_00 + 49
	};
	private ScrollUI2 mScrollUI;
	/// <summary>
	/// Size-frame labels played on ANM_SIZE, indexed by eFacilitySize.
	/// </summary>
	private short[] mFacilitySizeLabel = new short[]{
		FlashUI.LABEL_NONE_00 + 0,
		FlashUI.LABEL_NONE_00 + 1,
		FlashUI.LABEL_NONE_00 + 2,
		FlashUI.LABEL_NONE_00 + 3
	};

	private int mSelectPos;
	/// <summary>
	/// Scroll index captured when the construction button is pressed; GetSelectId reads it, so
	/// scrolling afterwards does not change the reported id.
	/// </summary>
	private int mSelectFacilityIndex;

	public StrongholdFacilityContainer()
	{
		//アニメ
		mAnmList = new int[(int)eAnm.ANM_NUM];
		mScoreList = new int[(int)eScore.SC_NUM];
		// Runs over mAnm.Length (five), not ANM_NUM, so ANM_SELECT_FACILITY is not loaded here;
		// each animation is stopped and put at menu priority.
		for (int i = 0; i < mAnm.Length; i++) {
			mAnmList[i] = mFlashUI.SetData(mAnm[i], camp_extension_anm_data.AnmList, mAnmPack[i], false);
			mFlashUI.StopAnime(mAnmList[i]);
			mFlashUI.SetPri(mAnmList[i], ComStronghold.PRI_FACILITY_MENU);
		}

		//テキスト
		for (int i = 0; i < (int)eScore.SC_STORAGE_LEVEL_1; i++) {
			// These scores attach to the shared main UI animation, so they appear and move with
			// the base screen.
			mScoreList[i] = mFlashUI.SetScoreData(mAnmBaseList[(int)eAnmBase.ANM_MAIN_UI],
							mScore[i],
							0);
		}
		// Level scores attach to their own row animations, so each number follows its row.
		mScoreList[(int)eScore.SC_STORAGE_LEVEL_1] = mFlashUI.SetScoreData(
			mAnmList[(int)eAnm.ANM_STORAGE_LV_1], mScore[(int)eScore.SC_STORAGE_LEVEL_1], 0);
		mScoreList[(int)eScore.SC_STORAGE_LEVEL_2] = mFlashUI.SetScoreData(
			mAnmList[(int)eAnm.ANM_STORAGE_LV_2], mScore[(int)eScore.SC_STORAGE_LEVEL_2], 0);
		mScoreList[(int)eScore.SC_STORAGE_LEVEL_3] = mFlashUI.SetScoreData(
			mAnmList[(int)eAnm.ANM_STORAGE_LV_3], mScore[(int)eScore.SC_STORAGE_LEVEL_3], 0);

		// Minutes and seconds are padded to two digits, e.g. 5 minutes shows as 05 next to the
		// hour.
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_STORAGE_MIN], 2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_CURRENT], 2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_NEXT_LV], 2);

		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_STORAGE_SEC], 2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_CURRENT], 2);
		mFlashUI.SetScoreDigitsFix(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_NEXT_LV], 2);

		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_STORAGE_LEVEL_1], 0);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_STORAGE_LEVEL_2], 0);
		mFlashUI.SetScoreSide(mScoreList[(int)eScore.SC_STORAGE_LEVEL_3], 0);

		// Row animations sit at x 504, spaced 56 apart like the name rows.
		mFlashUI.SetPos(
			mAnmList[(int)eAnm.ANM_STORAGE_LV_1],
			504f,
			246f);
		mFlashUI.SetPos(
			mAnmList[(int)eAnm.ANM_STORAGE_LV_2],
			504f,
			302f);
		mFlashUI.SetPos(
			mAnmList[(int)eAnm.ANM_STORAGE_LV_3],
			504f,
			358f);

		// Every score starts hidden; ChangeUIContainerMain, UpdateScrollArea and
		// ChangeUIContainerLevelUp turn on only the ones their view needs.
		for (int i = 0; i < (int)eScore.SC_NUM; i++) {
			mFlashUI.SetScorePri(mScoreList[i], ComStronghold.PRI_FACILITY_MENU);
			mFlashUI.SetScoreSpaceSize(
				mScoreList[i],
				14);
			mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
		}

		//テキスト
		mFacilityNameList = new Message[STORAGE_SELECT_COUNT];
		for (int i = 0; i < mFacilityNameList.Length; i++) {
			mFacilityNameList[i] = new Message();
		}

		//ScrollUI
		mScrollUI = new ScrollUI2(ScrollUI2.eScrollType.SCROLL_CONTAINER);
		mScrollUI.SetPri(ComStronghold.PRI_FACILITY_MENU);

		// Message ids handed to the base class for the facility note, menu note and level-up
		// titles.
		mMessageFacilityNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_CONTAINER;
		mMessageMenuNote = nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_LVUP_CONTAINER;
		mMessageLvupTitle1 =
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_CONTAINER_1;
		mMessageLvupTitle2 =
			nsMsgEnum.MsgEnumData.eMsgNum.MSG_FACILITY_EFFECT_LVUP_CONTAINER_2;
	}

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Releases every animation, score and message this screen created, after the base class cleans
	/// up its own.
	/// </summary>
	public override void Destroy()
	{
		base.Destroy();
		for (int i = 0; i < mAnmList.Length; i++) {
			mFlashUI.ClearData(mAnmList[i]);
		}
		for (int i = 0; i < mScoreList.Length; i++) {
			mFlashUI.ClearScoreData(mScoreList[i]);
		}
		for (int i = 0; i < mFacilityNameList.Length; i++) {
			mFacilityNameList[i].Release();
		}
	}

	/// <summary>
	/// Base update runs first so the shared sequence state is current before this screen reads
	/// mUISequence.
	/// </summary>
	public override void Update()
	{
		//ベース共通設定用
		base.Update();

		//施設ごと
		FacilityContainer _info =
			mFacility as FacilityContainer;

		switch (mUISequence) {
		case eUISequence.UISEQUENCE_MAIN:

			// While buttons are globally disabled, scroll input and the number refresh are both
			// skipped for the frame.
			if (!ComStronghold.Button.GetButtonEnableAll()) {
				break;
			}
			// Selection is compared before and after the scroll update so rows and preview are
			// rebuilt only on a change, not every frame.
			int _prevIndex = mScrollUI.SelectIndex;
			mScrollUI.Update();

			//アセット選択
			if (_info.StorageList != null &&
				_info.StorageList.Length > 0 &&
				_prevIndex != mScrollUI.SelectIndex) {
				UpdateScrollArea();
				UpdateSelectFacility(mScrollUI.SelectIndex);
			}

			// StorageTime is in seconds and split here, e.g. 3725 gives 1 hour, 2 minutes, 5
			// seconds.
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_HOUR], _info.StorageTime / 3600);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_MIN], (_info.StorageTime / 60) % 60);
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_SEC], _info.StorageTime % 60);

			// A null list is shown as zero stored items.
			if (_info.StorageList != null) {
				mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_CURRENT], _info.StorageList.Length);
			} else {
				mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_CURRENT], 0);
			}
			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_MAX], _info.StorageMax);
			break;
		case eUISequence.UISEQUENCE_LVUP:
			// The level-up view is reapplied every frame so its numbers follow the facility's
			// current values.
			ChangeUIContainerLevelUp();
			break;
		}
	}

	/// <summary>
	/// Rebuilds the large preview for StorageList[index], whose index must be valid; the old
	/// preview animation is freed and a new one is made for the entry's type and a rank derived
	/// from its level.
	/// </summary>
	public void UpdateSelectFacility(int index)
	{
		FacilityContainer _info =
			mFacility as FacilityContainer;

		var _param = FacilityData.GetParamFacility(
						(eFacilityType)_info.StorageList[index].type);

		int _rank = FacilityData.GetRank(_info.StorageList[index].level);
		if (mAnmList[(int)eAnm.ANM_SELECT_FACILITY] != 0) {
			mFlashUI.ClearData(mAnmList[(int)eAnm.ANM_SELECT_FACILITY]);
		}
		mAnmList[(int)eAnm.ANM_SELECT_FACILITY] =
			FacilityAnm.SetData(_param.mType, _rank);

		FacilityAnm.PlayAnimeL(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], _param.mType, _rank);
	
		mFlashUI.ReplaceImageHide(
			mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
			FacilityAnm.GetNameDummyL(_param.mType, _rank));
		mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], true);
		mFlashUI.SetPri(mAnmList[(int)eAnm.ANM_SELECT_FACILITY], ComStronghold.PRI_FACILITY_MENU);

		// A side of 1 is tested before a side of 2; e.g. 3x1 lands in the 1x3 branch and 2x3 in
		// the 2x3 branch, while a footprint with no side of 1 or 2 gets no size frame, position or
		// scale call.
		if (_param.mSize.x == 1 || _param.mSize.y == 1) {
			if (_param.mSize.x == 3 || _param.mSize.y == 3) {
				mFlashUI.PlayAnimeOnce2(
					mAnmList[(int)eAnm.ANM_SIZE],
					mFacilitySizeLabel[(int)eFacilitySize.FACILITY_SIZE_1_3]);
				mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_X_1_3,
					FACILITY_VIEW_Y_1_3);
				mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_SIZE_1_3,
					FACILITY_VIEW_SIZE_1_3);
			} else {
				mFlashUI.PlayAnimeOnce2(
					mAnmList[(int)eAnm.ANM_SIZE],
					mFacilitySizeLabel[(int)eFacilitySize.FACILITY_SIZE_1_2]);
				mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_X_1_2,
					FACILITY_VIEW_Y_1_2);
				mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_SIZE_1_2,
					FACILITY_VIEW_SIZE_1_2);
			}
		} else if (_param.mSize.x == 2 || _param.mSize.y == 2) {
			if (_param.mSize.x == 3 || _param.mSize.y == 3) {
				mFlashUI.PlayAnimeOnce2(
					mAnmList[(int)eAnm.ANM_SIZE],
					mFacilitySizeLabel[(int)eFacilitySize.FACILITY_SIZE_2_3]);
				mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_X_2_3,
					FACILITY_VIEW_Y_2_3);
				mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_SIZE_2_3,
					FACILITY_VIEW_SIZE_2_3);
			} else {
				mFlashUI.PlayAnimeOnce2(
					mAnmList[(int)eAnm.ANM_SIZE],
					mFacilitySizeLabel[(int)eFacilitySize.FACILITY_SIZE_2_2]);
				mFlashUI.SetPos(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_X_2_2,
					FACILITY_VIEW_Y_2_2);
				mFlashUI.SetScale(mAnmList[(int)eAnm.ANM_SELECT_FACILITY],
					FACILITY_VIEW_SIZE_2_2,
					FACILITY_VIEW_SIZE_2_2);
			}
		}

		// The construction button is disabled when the chosen entry is already under construction
		// or the construction queue is full; the button texture is swapped between the two given
		// ids to match.
		if (ComStronghold.IsUnderConstruction(_info.StorageList[index].id) ||
			ComStronghold.ConstructionQueCount == ComStronghold.ConstructionQueMax) {
			ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CONSTRUCTION_BUTTON], false);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_CONSTRUCTION_BUTTON],
				1132, 1149);
		} else {
			ComStronghold.Button.SetButtonEnable(mAnmList[(int)eAnm.ANM_CONSTRUCTION_BUTTON], true);
			mFlashUI.ReplaceImageTex(mAnmList[(int)eAnm.ANM_CONSTRUCTION_BUTTON],
				1132, 1132);
		}
	}

	public override void OnGUI()
	{
		//ベース共通設定用
		base.OnGUI();
	}

	/// <summary>
	/// Adds one menu button per group of five labels, then the construction button, which calls
	/// OnConstructionButton.
	/// </summary>
	public override void InitButtonMain()
	{
		base.InitButtonMain();
		int _buttonNum = mMenuButtonLabel.Length / 5;

		for (int i = 0; i < _buttonNum; i++) {
			int _baseIndex = i * 5;
			ComStronghold.Button.AddButtonIndex(
				mAnmBaseList[(int)eAnmBase.ANM_BUTTON],
				mMenuButtonHit[i],
				OnMenuButton,
				i, //ボタンインデックス
				mMenuButtonLabel[_baseIndex + 1],
				mMenuButtonLabel[_baseIndex + 2],
				mMenuButtonLabel[_baseIndex + 3],
				mMenuButtonLabel[_baseIndex + 4]);
		}
		ComStronghold.Button.AddButton(
			mAnmList[(int)eAnm.ANM_CONSTRUCTION_BUTTON],
			1134, //アニメーションアセット
			OnConstructionButton, //ボタンを押したときのコールバック
			1,
			2,
			3,
			4);

	}

	/// <summary>
	/// Saves the current selection and requests the position-select sequence, which the controller
	/// reads through GetNextUISequence.
	/// </summary>
	public void OnConstructionButton()
	{
		mSelectFacilityIndex = mScrollUI.SelectIndex;
		mNextUISequence = eNextUISequence.UISEQUENCE_SELECT_POS;
	}

	/// <summary>
	/// Looks up the id using the index saved at press time.
	/// </summary>
	public override int GetSelectId()
	{
		FacilityContainer _info =
			mFacility as FacilityContainer;
		return _info.StorageList[mSelectFacilityIndex].id;
	}

	/// <summary>
	/// Hides every animation, score, name row and the scroll list first, so each view starts from a
	/// blank state and only shows its own parts.
	/// </summary>
	public override void ChangeUISequence(eUISequence nextSequence)
	{
		base.ChangeUISequence(nextSequence);

		for (int i = 0; i < (int)eAnm.ANM_NUM; i++) {
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}

		for (int i = 0; i < mScoreList.Length; i++) {
			mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
		}

		for (int i = 0; i < mFacilityNameList.Length; i++) {
			mFacilityNameList[i].SetDrawFlag(false);
		}
		mScrollUI.CloseUI();

		switch (mUISequence) {
		case eUISequence.UISEQUENCE_MAIN:
			ChangeUIContainerMain();
			break;
		case eUISequence.UISEQUENCE_LVUP:
			ChangeUIContainerLevelUp();
			break;
		}
	}

	//保管庫処理
	private void ChangeUIContainerMain()
	{
		// The five main scores are shown before the null check, so they stay visible even when the
		// facility is not a container and the list is never opened.
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_HOUR], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_MIN], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_SEC], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_CURRENT], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_MAX], true);

		FacilityContainer _info =
			mFacility as FacilityContainer;
		if (_info == null) {
			return;
		}

		// The scroll list is opened and updated before its contents count is set.
		mScrollUI.OpenUI();
		mScrollUI.Update();

		mFlashUI.PlayAnimeOnce2(mAnmBaseList[(int)eAnmBase.ANM_MAIN_UI], mBaseLabel[(int)eBaseLabel.BASE_CONTAINER_STORAGE]);

		// With entries present, the first entry is selected, the preview and rows are built, and
		// the size frame and construction button are shown; an empty list shows neither.
		if (_info.StorageList != null && _info.StorageList.Length > 0) {
			mScrollUI.SetContentsCount(_info.StorageList.Length);
			UpdateSelectFacility(0);
			UpdateScrollArea();
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_SIZE], true);
			mFlashUI.SetDrawFlag(mAnmList[(int)eAnm.ANM_CONSTRUCTION_BUTTON], true);
		} else {
			mScrollUI.SetContentsCount(0);
		}

		// Adds the base class delete button after the main view is set up.
		AddDeleteButton();
	}

	private void UpdateScrollArea()
	{
		FacilityContainer _info =
			mFacility as FacilityContainer;

		// Row i shows StorageList[ScrollIndex + i]; rows past the end of the list are skipped,
		// e.g. with 2 entries only rows 0 and 1 are filled.
		for (int i = 0; i < STORAGE_SELECT_COUNT; i++) {
			if (_info.StorageList.Length > mScrollUI.ScrollIndex + i) {
				mFacilityNameList[i].SetMessage(
					FacilityData.GetFacilityName((eFacilityType)_info.StorageList[mScrollUI.ScrollIndex + i].type),
					STORAGE_NAME_X,
					STORAGE_NAME_Y + STORAGE_SELECT_ADD_Y * i);
				mFacilityNameList[i].SetDrawFlag(true);
				// Name text colour as RGBA components, left-aligned from the top-left anchor.
				mFacilityNameList[i].SetMsgColor(75, 53, 29, 255);
				mFacilityNameList[i].SetMsgAlign(TextAlignment.Left);
				mFacilityNameList[i].SetMsgAnchor(TextAnchor.UpperLeft);

				mFlashUI.SetDrawFlag(mAnmList[i + (int)eAnm.ANM_STORAGE_LV_1], true);

				mFlashUI.SetScoreDrawFlag(mScoreList[i + (int)eScore.SC_STORAGE_LEVEL_1], true);
				// The level number is written into the score on the same row as the name.
				mFlashUI.SetScoreNumber(mScoreList[i + (int)eScore.SC_STORAGE_LEVEL_1], _info.StorageList[mScrollUI.ScrollIndex + i].level);
			}
		}
	}

	//コンテナ施設のレベルアップ設定を行う
	//保管可能時間表示
	private void ChangeUIContainerLevelUp()
	{
		//施設ごと
		FacilityContainer _info =
			mFacility as FacilityContainer;

		// Switches the base screen to the level-up layout before filling its numbers.
		mFlashUI.PlayAnimeOnce(mAnmBaseList[(int)eAnmBase.ANM_MAIN_UI], mBaseLabel[(int)eBaseLabel.BASE_CONTAINER_LVUP]);

		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_MAX_CURRENT], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_HOUR_CURRENT], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_CURRENT], true);
		mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_CURRENT], true);

		// Current capacity and time, with time split into hours, minutes and seconds like the main
		// view.
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_MAX_CURRENT], _info.StorageMax);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_TIME_HOUR_CURRENT], (_info.StorageTime / 3600));
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_CURRENT], (_info.StorageTime / 60) % 60);
		mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_CURRENT], _info.StorageTime % 60);

		// At max level the next-level capacity and time are hidden, since there is no next level
		// to show.
		if (mFacility.IsLevelMax()) {
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_MAX_NEXT_LV], false); //資源保管容量
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_HOUR_NEXT_LV], false); //保管可能時間_[時]
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_NEXT_LV], false); //保管可能時間_[分]
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_NEXT_LV], false); //保管可能時間_[秒]
		} else {
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_MAX_NEXT_LV], true); //資源保管数
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_HOUR_NEXT_LV], true); //保管可能時間_[時]
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_NEXT_LV], true); //保管可能時間_[分]
			mFlashUI.SetScoreDrawFlag(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_NEXT_LV], true); //保管可能時間_[秒]

			mFlashUI.SetScoreNumber(mScoreList[(int)eScore.SC_STORAGE_MAX_NEXT_LV], _info.NextStorageMax);
			mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_STORAGE_TIME_HOUR_NEXT_LV], (_info.NextStorageTime / 3600), 0);
			mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_STORAGE_TIME_MIN_NEXT_LV], (_info.NextStorageTime / 60) % 60, 0);
			mFlashUI.SetScoreNumberAddMark(mScoreList[(int)eScore.SC_STORAGE_TIME_SEC_NEXT_LV], _info.NextStorageTime % 60, 0);
		}
	}

	/// <summary>
	/// Calls Update right after the base opens the screen so numbers are filled before the first
	/// regular frame.
	/// </summary>
	public override void OpenUI(FacilityBase facility)
	{
		base.OpenUI(facility);
		Update();
	}

	/// <summary>
	/// Hides everything this screen drew, the same set that ChangeUISequence clears.
	/// </summary>
	public override void CloseUI()
	{
		base.CloseUI();

		for (int i = 0; i < (int)eAnm.ANM_NUM; i++) {
			mFlashUI.SetDrawFlag(mAnmList[i], false);
		}

		for (int i = 0; i < mScoreList.Length; i++) {
			mFlashUI.SetScoreDrawFlag(mScoreList[i], false);
		}

		for (int i = 0; i < mFacilityNameList.Length; i++) {
			mFacilityNameList[i].SetDrawFlag(false);
		}
		mScrollUI.CloseUI();
	}
}
