/*
 * Runs a slide-in global menu panel drawn with immediate-mode GUI over whichever scene enables it.
 * LateUpdate opens the panel when the host scene has enabled it and the open tab is tapped or
 * dragged. While open, LateUpdate steps a per-frame state machine, polls the banner request and
 * loads picture banners one at a time. OnGUI draws the tab, the board, up to ten navigation
 * buttons and a scrollable banner list, and turns clicks into step changes. Choosing another scene
 * fades out and parks in NEXT_WAIT until the host calls SetNextSceneReq; ContNextScene then loads
 * a scene and returns everything to INIT.
 */
using UnityEngine;

using nsCommon;

public class ComGMenu : MonoBehaviour
{
	/// <summary>
	/// For menu buttons, slot m (0 to 9) selects the value BASE_CAMP + m, so the order of the first
	/// ten values fixes what each button slot opens. The _ANOTHER values lie past index 9, so
	/// buttons never produce them; ContNextScene handles each one like its base scene.
	/// </summary>
	public enum eScene {
		NONE = -1,

		BASE_CAMP,
		CARD_DECK,
		CARD_SHOP,
		DIVISION,
		ARENA_TOP,
		WORLD_MAP,
		CARD_COMP, 
		CARD_STOCK, 
		MISSION, 
		CARD_LIST,
		CARD_COMP_RESULT,
		BASE_CAMP_ANOTHER,
		DIVISION_ANOTHER,
		MISSION_ANOTHER,
		CARD_STOCK_ANOTHER,
		CARD_SHOP_ANOTHER,
		ARENA_ANOTHER,
	};

	/// <summary>
	/// Closing runs INIT, START_ANIME, CONT_MAIN, END_ANIME, END_AFTER, FINISH, then back to INIT.
	/// Changing scene runs NEXT_ANIME and NEXT_WAIT, then NEXT_SCENE once the host asks for it.
	/// ContReadBannerPicData tests `&gt;= END_ANIME`, so this declaration order matters: END_ANIME
	/// and every value after it stop new picture loads.
	/// </summary>
	enum eStepMain
	{
		INIT,
		START_ANIME,
		CONT_MAIN,
		END_ANIME,
		END_AFTER,
		FINISH,

		NEXT_ANIME,
		NEXT_WAIT,
		NEXT_SCENE,

		NUM
	}

	/// <summary>
	/// Each value indexes m_GuiSkin.customStyles, so this order must match the skin's custom style
	/// list.
	/// </summary>
	enum eSkinList
	{
		BUTTON_FINISH,
		BUTTON_1,
		BUTTON_2,
		BUTTON_3,
		BUTTON_4,
		BUTTON_5,
		BUTTON_6,
		BUTTON_7,
		BUTTON_8,
		BANNER_TEXT,
		BANNER_PIC_CUR,
		BUTTON_9,
		BUTTON_10,

		NUM,
	};

	
	/// <summary>
	/// START_RAG_FRAME is the number of frames the host's use flag must stay on before the tab
	/// reacts or is drawn. START_ANIME_FRAME is the length of both the slide-in and the slide-out.
	/// </summary>
	const int START_RAG_FRAME = 6;
	const int START_ANIME_FRAME = 6;
	const int END_AFTER_FREEZE_FRAME = 12;
	
	/// <summary>
	/// Column indices of m_BannerData. TYPE1 holds an eBannerType1 display kind, TYPE2 an
	/// eBannerType2 action, and SUB2 the pack number for JUMP_PACK rows.
	/// </summary>
	enum eBannerData
	{
		TYPE1 = 0,
		TYPE2,
		SUB2,

		NUM,
	}

	/// <summary>
	/// Column indices of m_BannerStData. TYPE1 holds the page address for WEB rows. TYPE2 holds the
	/// banner string: the label of a text banner, or the image source passed to the loader for a
	/// picture banner.
	/// </summary>
	enum eBannerStData
	{
		TYPE1 = 0,
		TYPE2,

		NUM,
	}

	/// <summary>
	/// Drawing stops at the first NONE row, so banner rows must be filled from row 0 with no gaps.
	/// </summary>
	enum eBannerType1
	{
		NONE = 0,
		TEXT,
		PIC,

		NUM
	}

	/// <summary>
	/// NONE doubles as "nothing selected" in m_SelBannerType2.
	/// </summary>
	enum eBannerType2
	{
		WEB = 0,
		JUMP_PACK,
		NONE,

		NUM
	}

	const int BANNER_MAX = 8;
	const int BANNER_PIC_SIZE_W = 250;
	const int BANNER_PIC_SIZE_H = 105;
	const int BANNER_TEXT_SIZE_W = 280;
	const int BANNER_TEXT_SIZE_H = 44;

	/// <summary>
	/// Banner list layout. The visible window is 416 pixels tall, at (32, 32). Each text banner
	/// takes 44 pixels and each picture 105, and each banner adds a 12-pixel gap. Three pictures
	/// and two texts give 3*117 + 2*56 - 12 = 451 pixels, which is taller than 416, so scrolling
	/// turns on with a maximum offset of 35.
	/// </summary>
	const int BANNER_BLANK_H = 12;
	const int BANNER_RANGE_H = 416;
	const int BANNER_RANGE_POS_X = 32;
	const int BANNER_RANGE_POS_Y = 32;
	const int BANNER_SCR_POS_X = 305;
	const float BANNER_SCR_WHEEL_RATE = 30.0f;
	const int BANNER_SCR_TOUCH_RATE = 10;

	/// <summary>
	/// Rows 0 and 1 are the area where a tap opens the menu or a drag starts (x 0..25, y 184..298).
	/// Rows 2 and 3 are the area a drag must reach to open it (x 32..96, y 140..340).
	/// </summary>
	int[,] m_OpenTabRange = new int[,]{ {0, 25}, {184, 298}, {32, 96}, {140, 340} };		//x1, x2, y1, y2
	/// <summary>
	/// The close tab works the other way: a drag starts near the right edge (x 784..800) and closes
	/// the menu on reaching x 704..768.
	/// </summary>
	int[,] m_CloseTabRange = new int[,]{ {784,800}, {216,290}, {704,768}, {152,354} };		//x1, x2, y1, y2

	public GUISkin m_GuiSkin = null;
	public Texture2D m_TexBoardMain = null;
	public Texture2D m_TexOpenTab = null;

	/// <summary>
	/// Indexed by the count of pictures loaded so far (m_BannerPicNum), not by banner row; the k-th
	/// picture row uses slot k.
	/// </summary>
	private ComNetImageLoad[] m_ImageLoader;
	eStepMain m_StepMain = eStepMain.INIT;
	eScene m_NextScene;
	eScene m_NowScene;

	/// <summary>
	/// A pending banner choice. m_SelBannerType2 is NONE when nothing is chosen, and the end of
	/// ContDispMenuMain acts on the choice.
	/// </summary>
	eBannerType2 m_SelBannerType2;
	string[,] m_BannerStData;
	int[,] m_BannerData;
	int m_CntStep;
	int m_CntUseScene;
	int m_BannerRangeH;
	int m_BannerNum;
	/// <summary>
	/// The next banner row the picture loader will inspect; every row below it has been handled.
	/// </summary>
	int m_BannerPicLoadNo;
	int m_BannerPicNum;
	int m_SelBannerNo;
	/// <summary>
	/// Scroll offset in pixels, clamped to 0..m_BannerScPosMax by ContBannerScroll.
	/// </summary>
	int m_BannerScPos;
	int m_BannerScPosMax;
	int m_BannerScDragOldY;
	int m_BannerScDragSpeed;
	int m_MenuOffsetX;
	int m_ScrBarDragStartY;
	float m_BannerScSize;

	/// <summary>
	/// m_UseSceneFlg is set by the host through SetUseSceneFlg; m_UseFlg is true while the menu is
	/// open.
	/// </summary>
	bool m_UseSceneFlg;
	bool m_UseSceneFlgOld;
	bool m_UseFlg;
	bool m_InputFlg;
	bool m_AccessBannerFlg;
	bool m_BannerPicLoadFlg;
	/// <summary>
	/// m_BannerDragFlg1 marks a list drag in progress. m_BannerDragFlg2 stays true while the list
	/// is moving, and banner clicks are ignored then, so a flick is not taken as a tap.
	/// </summary>
	bool m_BannerDragFlg1;
	bool m_BannerDragFlg2;
	bool m_OpenTabDragFlg;
	bool m_CloseTabDragFlg;
	bool m_ScrBarTouchFlg;
	bool m_ScrBarDragFlg;

	public ComGMenu()
	{
	}

	void	Awake()
	{
		// The arrays are allocated once here; each opening reuses them through InitStart.
		m_ImageLoader	=	new ComNetImageLoad[BANNER_MAX];
		m_BannerData	=	new int[BANNER_MAX,(int)eBannerData.NUM];
		m_BannerStData	=	new string[BANNER_MAX,(int)eBannerStData.NUM];
		m_NextScene	=	eScene.NONE;
		m_NowScene	=	eScene.NONE;
		m_CntUseScene	=	0;
		m_BannerRangeH	=	0;
		m_BannerNum	=	0;
		m_BannerPicLoadNo	=	0;
		m_BannerPicNum	=	0;
		m_UseSceneFlg	=	false;
		m_UseSceneFlgOld	=	false;
		m_UseFlg	=	false;
		m_InputFlg	=	false;
		m_AccessBannerFlg	=	false;
		m_BannerPicLoadFlg	=	false;
		m_BannerDragFlg1	=	false;
		m_BannerDragFlg2	=	false;
		
		// リセット
		SetMainStep(eStepMain.INIT);
	}
	
	// Use this for initialization
	void	Start()
	{
	}


	void	LateUpdate()
	{	
		if(!Common.GetProgOpenNo(Common.PROG_OPEN_GMENU)) {
			return;
		}
	
		// The counter restarts whenever the host flag changes or is off, so it counts frames since
		// the host last enabled the menu.
		if(m_UseSceneFlgOld != m_UseSceneFlg || !m_UseSceneFlg) {
			m_CntUseScene = 0;
		}

		m_UseSceneFlgOld = m_UseSceneFlg;
		if(m_UseSceneFlg) Common.AddCount(ref m_CntUseScene, 1);
		
		// While closed, only the tab is polled. While open, the step machine runs first; the
		// banner request is then polled until it answers, and after that pictures load until every
		// counted row has been inspected.
		if(!m_UseFlg) {
			m_UseFlg = ChkMenuOpen();
			// 使用直前になったら準備
			if(m_UseFlg) {
				InitStart();
			}
		}
		else {
			ContUseMain();
			if(!m_AccessBannerFlg) {
				// バナー取得結果
				m_AccessBannerFlg = ContAccessBannerData();
			}
			else if(m_BannerPicLoadNo < m_BannerNum) {
				// バナー画像読込
				ContReadBannerPicData();
			}
		}
	}
	
	void	OnGUI()
	{
		if(!Common.GetProgOpenNo(Common.PROG_OPEN_GMENU)) {
			return;
		}

		Common.SetupResolutionForGUI();
		ContDispMenuMain();
	}

	/// <summary>
	/// Reports false while the menu feature is locked, whatever m_UseFlg holds.
	/// </summary>
	public	bool	GetMenuUseFlg() {

		if(!Common.GetProgOpenNo(Common.PROG_OPEN_GMENU)) {
			return(false);
		}

		return(m_UseFlg);
	}

	/// <summary>
	/// Turning the flag off keeps m_NowScene, so the last scene set is remembered.
	/// </summary>
	public	void	SetUseSceneFlg(bool fg1, eScene scene)
	{
		m_UseSceneFlg	= fg1;
		if(fg1) {
			m_NowScene	=	scene;
		}
	}

	public	bool	ChkFinish() {

		if(m_StepMain == eStepMain.FINISH) return true;
		return false;
	}

	public	bool	ChkNextSceneWait() {

		if(m_StepMain == eStepMain.NEXT_WAIT) return true;
		return false;
	}

	/// <summary>
	/// Accepted from any step. The next LateUpdate then runs ContNextScene.
	/// </summary>
	public	void	SetNextSceneReq() {

		SetMainStep(eStepMain.NEXT_SCENE);
	}

	public	eScene	GetNextScene()
	{
		return(m_NextScene);
	}

	/// <summary>
	/// Every step change restarts m_CntStep. ContUseMain adds one before its switch, so the first
	/// frame of a step sees 1.
	/// </summary>
	void	SetMainStep(eStepMain step)
	{
		m_StepMain = step;
		m_CntStep = 0;
	}

	public	int		GetCntStep()
	{
		return(m_CntStep);
	}


	/// <summary>
	/// The menu opens only if the host has enabled it for at least START_RAG_FRAME frames, no fade
	/// is running and the tutorial has ended.
	/// </summary>
	bool	ChkMenuOpen()
	{

		if(!m_UseSceneFlg || m_CntUseScene < START_RAG_FRAME || GUIFader.ChkFade() || !nsCommon.ComTutorial.ChkTutoEnd())
			return(false);

		if(ChkOpenTabTouch()) {
			Common.GetComSound().SetWindowOn();
			return(true);
		}
		
		return(false);
	}
	
	/// <summary>
	/// The x range includes its lower bound and excludes its upper one; the y range is the reverse.
	/// </summary>
	public bool ChkOpenTabRange(int x1, int y1) {
		if(	x1 >= m_OpenTabRange[0, 0] && x1 < m_OpenTabRange[0, 1] &&
		   	y1 > m_OpenTabRange[1, 0] && y1 <= m_OpenTabRange[1, 1]) return(true);
		return(false);
	}
	
	/// <summary>
	/// A position reported by GetTouchPos2d with its flag true inside the tab opens the menu at
	/// once. Otherwise a touch inside the tab arms a drag, which opens the menu once it reaches the
	/// target area. Leaving the y band cancels the drag; moving outside only the x range keeps it
	/// armed.
	/// </summary>
	public bool	ChkOpenTabTouch()
	{
		short x, y;

		if(Common.GetTouchPos2d(out x, out y, true) && ChkOpenTabRange(x, y)) {
			return(true);
		}
		// ドラッグしての出現は手動
		if(!m_OpenTabDragFlg) {
			if(Common.GetTouchPos2d(out x, out y, false) && ChkOpenTabRange(x, y)) {
					m_OpenTabDragFlg = true;
			}
		}
		else {
			Common.GetTouchPos2d(out x, out y, false);
			if(x >= (m_OpenTabRange[2, 0]) && x < (m_OpenTabRange[2, 1] ) && 
		   		y > m_OpenTabRange[3, 0] && y <= m_OpenTabRange[3, 1]) return(true);
			else if( y <= m_OpenTabRange[3, 0] || y > m_OpenTabRange[3, 1]) m_OpenTabDragFlg = false;
		}
		return(false);
	}
	
	/// <summary>
	/// A drag-only copy of the open-tab logic for the right-hand close tab; a plain tap never
	/// closes the menu here.
	/// </summary>
	bool	ChkCloseTabTouch() {

		short	x,y;
		if(!m_CloseTabDragFlg) {
			if(Common.GetTouchPos2d(out x, out y, false) && x >= m_CloseTabRange[0, 0] && x < m_CloseTabRange[0, 1] && y > m_CloseTabRange[1, 0] &&
			   y <= m_CloseTabRange[1, 1]) {
					m_CloseTabDragFlg = true;
			}
		}
		else {
			Common.GetTouchPos2d(out x, out y, false);
			if(x >= (m_CloseTabRange[2, 0]) && x < (m_CloseTabRange[2, 1] ) && 
		    	y > m_CloseTabRange[3, 0] && y <= m_CloseTabRange[3, 1]) return(true);
			else if( y <= m_CloseTabRange[3, 0] || y > m_CloseTabRange[3, 1])	m_CloseTabDragFlg = false;
		}
		return(false);
	}
	
	public bool	ChkOpenTabCursor() {
		short x, y;
		Common.GetMousePos2d(out x, out y);
		if(ChkOpenTabRange(x, y)) return(true);
		return(false);
	}
	
	// 初期開始
	void	InitStart()
	{
		int		i;

		m_NextScene	= eScene.NONE;
		m_SelBannerType2	=	eBannerType2.NONE;
		m_BannerRangeH	= 0;
		m_BannerNum	=	0;
		m_BannerPicLoadNo	=	0;
		m_BannerPicNum	=	0;
		m_SelBannerNo	=	-1;
		m_BannerScPos	=	0;
		m_BannerScPosMax	=	0;
		m_BannerScDragSpeed	=	0;
		
		m_AccessBannerFlg	=	false;
		m_BannerPicLoadFlg	=	false;
		m_BannerDragFlg1	=	false;
		m_BannerDragFlg2	=	false;

		m_CloseTabDragFlg	=	false;
		
		m_ScrBarTouchFlg	=	false;
		m_ScrBarDragFlg		=	false;
		
		for(i=0; i<BANNER_MAX; i++) {
			m_BannerData[i, (int)eBannerData.TYPE1]	=	0;
			// Loaders from an earlier opening that EndAll did not release are destroyed here. Only
			// TYPE1 is cleared, which hides old banners until SetBannerData refills them.
			if(m_ImageLoader[i] != null) {
				m_ImageLoader[i].Destroy();
			}
			m_ImageLoader[i]	=	null;
		}

		SetMainStep(eStepMain.START_ANIME);
	}
	
	// 終了
	void	EndAll()
	{		
		int		i;
		
		for(i=0; i<BANNER_MAX; i++) {
			if(m_ImageLoader[i] != null) {
 				m_ImageLoader[i].Destroy();
				m_ImageLoader[i] = null;
			}
		}
		
	}

	void ContUseMain()
	{	
		Common.AddCount(ref m_CntStep, 1);
		switch(m_StepMain) {
			case eStepMain.START_ANIME:
				// Cleared every frame of the slide-in, so a drag left over from opening cannot act
				// later.
				m_OpenTabDragFlg = false;
				// With START_ANIME_FRAME 6, frames 1 to 6 animate and frame 7 switches to
				// CONT_MAIN, which this switch leaves to OnGUI input.
				if(m_CntStep > START_ANIME_FRAME) {
					m_InputFlg = true;
					SetMainStep(eStepMain.CONT_MAIN);
				}
		  	break;
			case eStepMain.END_ANIME:
				m_InputFlg = false;
				if(m_CntStep > START_ANIME_FRAME) {
					SetMainStep(eStepMain.END_AFTER);
				}
			break;
			case eStepMain.END_AFTER:
				// Also waits until no picture load is in flight.
				if(m_CntStep > START_ANIME_FRAME && !m_BannerPicLoadFlg) {
					SetMainStep(eStepMain.FINISH);
				}
			break;
			// Clearing m_UseFlg sends LateUpdate back to polling the tab.
			case eStepMain.FINISH:
				m_UseFlg = false;
				SetMainStep(eStepMain.INIT);
			break;
			case eStepMain.NEXT_ANIME:
				// The fade starts only on the first frame of the step. The step then waits for the
				// fade-out to end and for any picture load to finish.
				if(m_CntStep == 1) {
					GUIFader.StartFadeOut();
				}
				if(GUIFader.IsEndFadeOut() && !m_BannerPicLoadFlg) {
					SetMainStep(eStepMain.NEXT_WAIT);
				}
			break;
			case eStepMain.NEXT_WAIT:
			break;
			case eStepMain.NEXT_SCENE:
				ContNextScene();
			break;
		}
	}

	/// <summary>
	/// Draws the panel and handles all of its clicks. Clicks only change the step or record a
	/// selection, which LateUpdate and the end of this method then act on.
	/// </summary>
	void	ContDispMenuMain()
	{
		string	str;
		int		i, j, k, l, m, n;
		// Maps button slot m to its skin style. Slot m is column m / 5 and row m % 5 of two
		// columns of five.
		int[] button_no = new int[]{
			(int)eSkinList.BUTTON_1,
			(int)eSkinList.BUTTON_2,
			(int)eSkinList.BUTTON_3,
			(int)eSkinList.BUTTON_4,
			(int)eSkinList.BUTTON_9,
			(int)eSkinList.BUTTON_5,
			(int)eSkinList.BUTTON_6,
			(int)eSkinList.BUTTON_7,
			(int)eSkinList.BUTTON_8,
			(int)eSkinList.BUTTON_10,
			-1
		};
		int		banner_pos_x;
		int		picCnt	=	0;

		float scPos;
		bool finFlg;

		// The same gating as ChkMenuOpen, except that during a fade the panel stays drawn in the
		// scene-change steps, so it is visible while the screen fades out.
		if(!m_UseSceneFlg || m_CntUseScene < START_RAG_FRAME || !nsCommon.ComTutorial.ChkTutoEnd())
			return;

		if(GUIFader.ChkFade()) {
			if(m_StepMain == eStepMain.NEXT_ANIME || m_StepMain == eStepMain.NEXT_WAIT ||
			   m_StepMain == eStepMain.NEXT_SCENE
			){
			}
			else {
				return;
			}
		}

		GUI.skin = m_GuiSkin;
		GUI.depth = 3;

		// Horizontal slide offset. In START_ANIME at frame 3 it is -800 + 800*3/6 = -400; in
		// END_ANIME at frame 3 it is -400 too, reaching -800 at frame 6.
		m_MenuOffsetX = 0;
		if(m_StepMain == eStepMain.INIT || m_StepMain == eStepMain.END_AFTER || m_StepMain == eStepMain.FINISH) {
			m_MenuOffsetX = -800;
		}
		if(m_StepMain == eStepMain.START_ANIME) {
			m_MenuOffsetX = -800 + 800 * m_CntStep / START_ANIME_FRAME;
		}
		else if(m_StepMain == eStepMain.END_ANIME) {
			m_MenuOffsetX = - (800 * m_CntStep) / START_ANIME_FRAME;
		}

		// 開きタブ
		i = m_MenuOffsetX + 800;
		l = m_OpenTabRange[1, 0];
		GUI.DrawTexture(new Rect(i, l, 25, 120), m_TexOpenTab);
		
		if(!m_UseFlg) return;

		if(m_StepMain == eStepMain.END_AFTER) return;

		// メインボード
		i = 0 + m_MenuOffsetX;
		l = 0;
		GUI.DrawTexture(new Rect(i, l, 800, 480), m_TexBoardMain);

		i = 762 + m_MenuOffsetX;
		l = 196;
		// finFlg blocks every other click on the frame the menu is closed.
		finFlg = false;
		GUI.skin.button.normal.background = m_GuiSkin.customStyles[(int)eSkinList.BUTTON_FINISH].normal.background;		// ふつう
		GUI.skin.button.hover.background = m_GuiSkin.customStyles[(int)eSkinList.BUTTON_FINISH].hover.background;			// ホバー（マウスが上に乗ってるとき）
		GUI.skin.button.active.background = m_GuiSkin.customStyles[(int)eSkinList.BUTTON_FINISH].active.background;		// アクティブ（クリック中）
		if(GUI.Button(new Rect(i, l, 38, 100), string.Empty)) {
			if(m_InputFlg && m_StepMain == eStepMain.CONT_MAIN) {
				SetMainStep(eStepMain.END_ANIME);
				Common.GetComSound().SetCancel();
				finFlg = true;
			}
		}
		if(!finFlg && m_StepMain == eStepMain.CONT_MAIN && ChkCloseTabTouch()) {
			SetMainStep(eStepMain.END_ANIME);
			Common.GetComSound().SetWindowOff();
			finFlg = true;
		}

		for(j=0; j<2; j++) {
		for(i=0; i<5; i++) {

			m = j * 5 + i;

			// Columns sit at x 358 and 563 and rows every 76 pixels from y 47, all shifted by the
			// slide offset.
			n = 358 + m_MenuOffsetX + j * 205;
			l = 47 + i * 76;
			k = button_no[m];
			if(k < 0) continue;

			// 各グローバルメニューの出方を制御

			if(!Common.GetProgOpenNo(Common.PROG_OPEN_ARENA) && (
				k == (int)eSkinList.BUTTON_9)) {
					continue;
			}
			if(!Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)  && (
				k == (int)eSkinList.BUTTON_10)) {
					continue;
			}

			GUI.skin.button.normal.background = m_GuiSkin.customStyles[k].normal.background;		// ふつう
			GUI.skin.button.hover.background = m_GuiSkin.customStyles[k].hover.background;			// ホバー（マウスが上に乗ってるとき）
			GUI.skin.button.active.background = m_GuiSkin.customStyles[k].active.background;		// アクティブ（クリック中）
			if(GUI.Button(new Rect(n, l, 191, 60), string.Empty)) {
				if(m_StepMain == eStepMain.CONT_MAIN) m_NextScene = (eScene)((int)eScene.BASE_CAMP + m);
				// The target is recorded only while the main step is active. Input is refused while
				// the close tab is being dragged or after a close on this frame.
				if(m_CloseTabDragFlg || finFlg) continue;
				
				// Until the banner request has answered, a click only plays a warning. After that,
				// choosing the current scene just closes the menu, while any other scene starts
				// the fade-out.
				if(m_StepMain == eStepMain.CONT_MAIN) {
					if(!m_AccessBannerFlg) {
						Common.GetComSound().SetWarning();
					}
					else {
						if(m_NextScene == m_NowScene) {
							SetMainStep(eStepMain.END_ANIME);
						}
						else {
							SetMainStep(eStepMain.NEXT_ANIME);
						}
						Common.GetComSound().SetOk();
					}
				}
			}
		}}

		GUI.skin.button.normal.background = null;
		GUI.skin.button.hover.background = null;
		GUI.skin.button.active.background = null;
		// Scroll input is handled only when the content is taller than the window.
		if(m_BannerRangeH > BANNER_RANGE_H) {
			ContBannerScroll();
		}

		banner_pos_x = BANNER_RANGE_POS_X + m_MenuOffsetX;

		i = banner_pos_x;
		// The first banner starts at the window top minus the scroll offset.
		l = BANNER_RANGE_POS_Y - m_BannerScPos;
		for(j=0; j<BANNER_MAX; j++) {
			if(m_BannerData[j, (int)eBannerData.TYPE1] == (int)eBannerType1.TEXT) {
				// ドローしてクリック判定
				GUI.skin.button.normal.background = m_GuiSkin.customStyles[(int)eSkinList.BANNER_TEXT].normal.background;		// ふつう
				GUI.skin.button.hover.background = m_GuiSkin.customStyles[(int)eSkinList.BANNER_TEXT].hover.background;			// ホバー（マウスが上に乗ってるとき）
				GUI.skin.button.active.background = m_GuiSkin.customStyles[(int)eSkinList.BANNER_TEXT].active.background;		// アクティブ（クリック中）
				str	=	m_BannerStData[j, (int)eBannerStData.TYPE2];
				// Text buttons sit 15 pixels left of the column and are labelled with the banner
				// string.
				if(GUI.Button(new Rect(i-15, l, BANNER_TEXT_SIZE_W, BANNER_TEXT_SIZE_H), str)) {
					if(!m_CloseTabDragFlg && !finFlg && m_StepMain == eStepMain.CONT_MAIN) {
						if(m_SelBannerType2 == eBannerType2.NONE && !m_BannerDragFlg2) {
							m_SelBannerNo	= j;
							m_SelBannerType2	=	(eBannerType2)m_BannerData[j, (int)eBannerData.TYPE2];
							Common.GetComSound().SetOk();
						}
					}
				}
				l += BANNER_TEXT_SIZE_H + BANNER_BLANK_H;
			}
			else if(m_BannerData[j, (int)eBannerData.TYPE1] == (int)eBannerType1.PIC) {
				// 読み込んでいれば描く
				if(m_BannerPicLoadNo > j) {
					m_ImageLoader[picCnt].SetDrawFlag(true);
					m_ImageLoader[picCnt].SetPos(i, l);
					++picCnt;
				}
				
				// ドローしてクリック判定
				GUI.skin.button.normal.background = m_GuiSkin.customStyles[(int)eSkinList.BANNER_PIC_CUR].normal.background;		// ふつう
				GUI.skin.button.hover.background = m_GuiSkin.customStyles[(int)eSkinList.BANNER_PIC_CUR].hover.background;			// ホバー（マウスが上に乗ってるとき）
				GUI.skin.button.active.background = m_GuiSkin.customStyles[(int)eSkinList.BANNER_PIC_CUR].active.background;		// アクティブ（クリック中）
				// The clickable frame extends 6 pixels beyond the picture on every side.
				if(GUI.Button(new Rect(i-6, l-6, BANNER_PIC_SIZE_W+12, BANNER_PIC_SIZE_H+12), string.Empty)) {
					if(!m_CloseTabDragFlg && !finFlg && m_StepMain == eStepMain.CONT_MAIN) {
				  		if(m_SelBannerType2 == eBannerType2.NONE && !m_BannerDragFlg2) {
							m_SelBannerNo	= j;
							m_SelBannerType2	=	(eBannerType2)m_BannerData[j, (int)eBannerData.TYPE2];
							Common.GetComSound().SetOk();
						}
					}
				}
				
				l += BANNER_PIC_SIZE_H + BANNER_BLANK_H;
			}
			else {
				break;
			}
		}
		
		// スクロールバー
		if(m_BannerRangeH > BANNER_RANGE_H) {
			i = BANNER_SCR_POS_X + m_MenuOffsetX;
		  	// Shows the offset as a fraction of the content height with a thumb of m_BannerScSize.
		  	// The returned value is discarded; dragging is handled in ContBannerScroll.
		  	scPos	=	(float)m_BannerScPos / (float)m_BannerRangeH;
			GUI.VerticalScrollbar(
				new Rect(i, BANNER_RANGE_POS_Y, 16, BANNER_RANGE_H),
				scPos,
				m_BannerScSize,
				0.0f,
				1.0f
				);
		}
		
		// 読み込み終了で遷移
		if(m_StepMain == eStepMain.CONT_MAIN) {
			// A web choice opens its page and clears the selection, so another banner can be
			// chosen.
			if(m_SelBannerType2 == eBannerType2.WEB) {
				HttpAdrData.SetOpenWindowPage(m_BannerStData[m_SelBannerNo, (int)eBannerStData.TYPE1]);
				m_SelBannerType2	=	eBannerType2.NONE;
			}
			else if(m_SelBannerType2 == eBannerType2.JUMP_PACK) {
				// A pack jump always fades out to the shop, even from the shop itself. The
				// selection is kept, but the step has left CONT_MAIN, so it does not fire again.
				m_NextScene = eScene.CARD_SHOP;
				StrongholdCardShop.SetPackPageReqest(m_BannerData[m_SelBannerNo, (int)eBannerData.SUB2]);
				SetMainStep(eStepMain.NEXT_ANIME);
			}
		}
	}

	/// <summary>
	/// Updates m_BannerScPos from the wheel, from list drags and from the scrollbar, then applies a
	/// decaying speed and clamps the result.
	/// </summary>
	void	ContBannerScroll()
	{
		float		scPos;
		short 		touchX, touchY;
		int			modY, sclY1, sclY2;
		int			sclBarMode	=	-1;	// -1 = no , 0 = up, 1 = down, 2 = bar
		bool		dragFlg	=	false;
		bool		touchFlg	=	false;
		
		// ホイール
		scPos = Input.GetAxis("Mouse ScrollWheel");
		if(scPos != 0) {
			// A wheel value of 0.1 moves the list 3 pixels toward its top.
			m_BannerScPos -= (int)(scPos * BANNER_SCR_WHEEL_RATE);
		}
		
		// タッチ
		if(!m_BannerDragFlg1 && !m_ScrBarTouchFlg) {
			// A list drag starts only from a touch left of the scrollbar, and only while
			// GetCntTouchStart() is at most 3.
			if(Common.GetTouchPos2d(out touchX, out touchY, false) && Common.GetCntTouchStart() <= 3 &&
			   touchX < BANNER_SCR_POS_X
			){
				m_BannerScDragOldY = touchY;
				m_BannerScDragSpeed = 0;
				m_BannerDragFlg1 = true;
				dragFlg = true;
			}
		}
		else {
			if(Common.GetTouchPos2d(out touchX, out touchY, false)) {
				// The speed is the finger's movement on this frame, so releasing after a swipe
				// keeps the list gliding.
				modY = touchY - m_BannerScDragOldY;
				m_BannerScDragSpeed = modY;
				m_BannerScDragOldY = touchY;
				dragFlg = true;
			}
		}
		
		// スクロールバー
		if(Common.GetTouchPos2d(out touchX, out touchY, false) && 
		   touchY > BANNER_RANGE_POS_Y && touchY < BANNER_RANGE_POS_Y + BANNER_RANGE_H
		){
			touchFlg = true;
			if(touchX > BANNER_SCR_POS_X + m_MenuOffsetX && touchX <= BANNER_SCR_POS_X + m_MenuOffsetX + 16) {
				scPos = (float)m_BannerScPos / (float)m_BannerRangeH;
				sclY1 = BANNER_RANGE_POS_Y + (int)(BANNER_RANGE_H * scPos);
				sclY2 = sclY1 + (int)(BANNER_RANGE_H * m_BannerScSize);
				
				if(touchY < sclY1) sclBarMode = 0;
				else if(touchY > sclY2) sclBarMode = 1;
				else sclBarMode = 2;
			}
		}

		// Holding above or below the thumb pages by 10 pixels per frame. Dragging the thumb moves
		// the list by the finger's pixel movement, without scaling by the content ratio. Touching
		// somewhere else ends paging, and leaving the window band ends a thumb drag.
		if(m_ScrBarTouchFlg) {
			if(m_ScrBarDragFlg) {
				if((sclBarMode < 0 && !touchFlg)) {
					m_BannerScDragSpeed = 0;
					m_ScrBarTouchFlg = false;
					m_ScrBarDragFlg = false;
				}
				else {
					m_BannerScDragSpeed = -(touchY - m_ScrBarDragStartY);
					m_ScrBarDragStartY = touchY;
				}
			}
			else if(sclBarMode == 0) {
				m_BannerScDragSpeed = BANNER_SCR_TOUCH_RATE;
			}
			else if(sclBarMode == 1) {
				m_BannerScDragSpeed = -BANNER_SCR_TOUCH_RATE;
			}
			else {
				m_ScrBarTouchFlg = false;
			}
		}
		else if(!m_ScrBarTouchFlg && !m_BannerDragFlg1) {
			if(sclBarMode == 0) {
				m_ScrBarTouchFlg = true;
			}
			else if(sclBarMode == 1) {
				m_ScrBarTouchFlg = true;
			}
			else if(sclBarMode == 2) {
				m_ScrBarDragStartY = touchY;
				m_ScrBarTouchFlg = true;
				m_ScrBarDragFlg = true;
			}
		}
		
		if(m_BannerScDragSpeed != 0) {
			m_BannerScPos -= m_BannerScDragSpeed;
			// The speed decays to 8/10 each frame with integer division: 10, 8, 6, 4, 3, 2, 1, 0.
			// Negative speeds shrink toward zero in the same way.
			m_BannerScDragSpeed = (m_BannerScDragSpeed * (BANNER_SCR_TOUCH_RATE-2)) / BANNER_SCR_TOUCH_RATE;
			m_BannerDragFlg2 = true;
		}
		else if(!dragFlg) {
			m_BannerDragFlg1 = false;
			m_BannerDragFlg2 = false;
		}
		
		if(m_BannerScPos < 0) m_BannerScPos = 0;
		if(m_BannerScPos > m_BannerScPosMax) m_BannerScPos = m_BannerScPosMax;
	}
	
	//グローバルメニューバナー情報取得結果
	bool	ContAccessBannerData()
	{
		// WAIT returns false, so LateUpdate polls again next frame. Any other result returns true,
		// which also unlocks the menu buttons. Only COMP measures the rows; other results leave
		// the counts at InitStart's zeros, so nothing loads.
		switch(Common.GetComNet().ComNetGetGMenuBanner()) {
			case nsNet.ComNetMain.eAccessStep.eWAIT:
			break;
			case nsNet.ComNetMain.eAccessStep.eCOMP: {
				int			i;
				
				m_BannerNum = 0;
				m_BannerRangeH = 0;
				for(i=0; i<BANNER_MAX; i++) {
					if(m_BannerData[i, (int)eBannerData.TYPE1] == (int)eBannerType1.TEXT){
						m_BannerRangeH += (BANNER_TEXT_SIZE_H+BANNER_BLANK_H);
						++m_BannerNum;
					}
					else if(m_BannerData[i, (int)eBannerData.TYPE1] == (int)eBannerType1.PIC){
						m_BannerRangeH += (BANNER_PIC_SIZE_H+BANNER_BLANK_H);
						++m_BannerNum;
					}
				}
				if(m_BannerRangeH > 0) {
					// Drops the gap after the last banner. With 451 pixels the thumb size is
					// 416/451 ≈ 0.92 and the maximum offset is 35.
					m_BannerRangeH -= BANNER_BLANK_H;
					m_BannerScSize = ((float)BANNER_RANGE_H / (float)m_BannerRangeH);
					m_BannerScPosMax = m_BannerRangeH - BANNER_RANGE_H;
				}
				return(true);
			}
			default:
				return(true);
		}
		
		return(false);
	}
	
	/// <summary>
	/// Fills rows from 0 in list order. A type1 of 0 makes a text row and any other value a picture
	/// row; a type2 of 0 makes a web row and any other value a pack jump. A list longer than
	/// BANNER_MAX throws IndexOutOfRangeException, and int.Parse throws FormatException if a pack
	/// row's address is not an integer.
	/// </summary>
	public void SetBannerData(nsNet.ComNetGMenu dt1)
	{
		int i;
		int maxNum = dt1.bannerList.Length;
		for(i=0; i<maxNum; i++) {
			if(dt1.bannerList[i].type1 == 0) {
				m_BannerData[i, (int)eBannerData.TYPE1]	=	(int)eBannerType1.TEXT;
			}
			else {
				m_BannerData[i, (int)eBannerData.TYPE1]	=	(int)eBannerType1.PIC;
			}
			m_BannerStData[i, (int)eBannerStData.TYPE2]	=	dt1.bannerList[i].type1str;
			
			if(dt1.bannerList[i].type2 == 0) {
				m_BannerData[i, (int)eBannerData.TYPE2]	=	(int)eBannerType2.WEB;
				m_BannerStData[i, (int)eBannerStData.TYPE1]	=	dt1.bannerList[i].webAdr;
			}
			else {
				m_BannerData[i, (int)eBannerData.TYPE2]	=	(int)eBannerType2.JUMP_PACK;
				m_BannerData[i, (int)eBannerData.SUB2]	=	int.Parse(dt1.bannerList[i].webAdr);
			}
		}
	}

	// バナー画像読込
	void	ContReadBannerPicData()
	{
		if(!m_BannerPicLoadFlg) {
			if(m_StepMain >= eStepMain.END_ANIME) return;
			
			for(int i=m_BannerPicLoadNo; i<BANNER_MAX; i++) {
				if(m_BannerData[i, (int)eBannerData.TYPE1] == (int)eBannerType1.PIC) break;
				m_BannerPicLoadNo++;
			}
			if(m_BannerPicLoadNo >= BANNER_MAX) return;
			// The loader receives the banner string as its source.
			m_ImageLoader[m_BannerPicNum] = ComNetImageLoad.Instance();
			m_ImageLoader[m_BannerPicNum].Initialize(m_BannerStData[m_BannerPicLoadNo, (int)eBannerStData.TYPE2]);
			m_BannerPicLoadFlg	=	true;
		}
		else {
			if(m_ImageLoader[m_BannerPicNum] != null) {
				if(m_ImageLoader[m_BannerPicNum].IsAccessComplete()) {
					if(m_ImageLoader[m_BannerPicNum].IsSuccees()) {
						m_BannerPicLoadNo++;
		  				++m_BannerPicNum;
					}
					else {
						// A failed load leaves both counters unchanged, so the next call starts
						// the same row again in the same slot.
						m_ImageLoader[m_BannerPicNum].Destroy();
						m_ImageLoader[m_BannerPicNum] = null;
					}
					m_BannerPicLoadFlg = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Resets the stronghold flow, then loads a scene only when crossing between two groups. From a
	/// deck, composition, list or composition-result scene, Stronghold targets set
	/// GlobalMenuSelectScene and load "Stronghold". From any other scene, deck, composition or list
	/// targets load "DeckManager" in the matching mode. Other pairs load nothing here, but the menu
	/// still ends.
	/// </summary>
	void ContNextScene()
	{
		nsStronghold.ComStronghold.FlowReset();

		switch(m_NextScene) {
			case eScene.BASE_CAMP:
			case eScene.BASE_CAMP_ANOTHER:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
						nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.BASE_CAMP;
						Common.ChangeScene("Stronghold");
			}
			break;
			case eScene.CARD_DECK:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
			}
			else {
				DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eDECK_MANAGER);
				Common.ChangeScene("DeckManager");
			}
			break;
			case eScene.CARD_SHOP:
			case eScene.CARD_SHOP_ANOTHER:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
						nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.CARD_SHOP;
						Common.ChangeScene("Stronghold");
			}
			break;
			case eScene.DIVISION:
			case eScene.DIVISION_ANOTHER:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
						nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.DIVISION;
						Common.ChangeScene("Stronghold");
			}
			break;
			case eScene.WORLD_MAP:
			if(	m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
				m_NowScene == eScene.CARD_COMP_RESULT)
			{
				nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.WORLD_MAP;
				Common.ChangeScene("Stronghold");
			}
			break;
			case eScene.CARD_COMP:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
			}
			else {
				DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_COMPO);
				Common.ChangeScene("DeckManager");
			}
			break;
			case eScene.CARD_LIST:
				if(Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)) {
					if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
							m_NowScene == eScene.CARD_COMP_RESULT) {
					}
					else {
						DeckManagerScene.SetSceneType(DeckManagerScene.eSceneType.eCARD_LIST);
						Common.ChangeScene("DeckManager");
					}
				}
			break;
			case eScene.CARD_STOCK:
			case eScene.CARD_STOCK_ANOTHER:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
						nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.CARD_STOCK;
						Common.ChangeScene("Stronghold");
			}
			break;
			case eScene.MISSION:
			case eScene.MISSION_ANOTHER:
			if(		m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
					m_NowScene == eScene.CARD_COMP_RESULT) {
						nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.MISSION;
						Common.ChangeScene("Stronghold");
			}
			break;
			case eScene.ARENA_TOP:
			case eScene.ARENA_ANOTHER:
			if(	m_NowScene == eScene.CARD_DECK || m_NowScene == eScene.CARD_COMP || m_NowScene == eScene.CARD_LIST ||
				m_NowScene == eScene.CARD_COMP_RESULT)
			{
				nsStronghold.ComStronghold.GlobalMenuSelectScene = eScene.ARENA_TOP;
				Common.ChangeScene("Stronghold");
			}
			break;
		}

		EndAll();
   		m_UseFlg = false;
		SetMainStep(eStepMain.INIT);
	}

}
