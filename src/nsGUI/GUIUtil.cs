/*
 * Wraps Unity immediate-mode GUI calls for three uses: buttons that ignore clicks until the
 * GUIFader fade-in has ended and play a chosen sound effect on a click, a pull-down list of up to
 * 64 strings, and a drag-scrollable view. GuiUtil keeps static state: a delegate table bound to
 * the shared sound object, the selected sound type and an on/off flag. Every Button overload reads
 * this state. PullDownGUI derives its rectangles from a base position in SetBasePos, and its
 * Update draws and handles input on each GUI pass. ScrollGUI eases a target scroll position toward
 * the touch drag, and its callers must pair Begin with End.
 */
using UnityEngine;

public static class GuiUtil
{
  /// <summary>
  /// Indexed by (int)m_SeType, so the table order must match the enum: DEFAULT plays SetWindowOn,
  /// MENU_OFF plays SetWindowOff and BUTTON plays SetButtonTouch; NUM equals the entry count.
  /// </summary>
  private static PlaySeFunc[] m_SePlayFuncList = null;
  private delegate void PlaySeFunc();
  public enum eSeType
  {
    DEFAULT = 0,
    MENU_OFF,
    BUTTON,
    NUM
  }
  private static eSeType m_SeType;
  /// <summary>
  /// Both Initialize and OnDestroy reset this to true; PlayButtonPushSeFlag can set it to false to
  /// mute click sounds.
  /// </summary>
  public static bool m_IsPlayButtonPushSe = true;
  //---------------------------------------------------------------------------------------------------------------
  // 当クラスは static class にして、static constructor で初期化する。
  // But, 当クラスのメソッドはノベルエンジンでは呼ばれないのでOK.
  //---------------------------------------------------------------------------------------------------------------
  static GuiUtil()
  {
    // Runs Initialize on first use of the class, so the delegate table exists before any Button
    // call indexes it.
    Initialize();
  }
  //-----------------------------------------------
  // デフォルトの初期化処理
  //-----------------------------------------------
  public static void Initialize()
  {
    // Because of this null check, repeated calls keep the existing delegates. After OnDestroy, a
    // call rebinds them to whatever GetComSound returns at that moment.
    if (m_SePlayFuncList == null)
    {
      m_SePlayFuncList = new PlaySeFunc[]{
        nsCommon.Common.GetComSound().SetWindowOn,
        nsCommon.Common.GetComSound().SetWindowOff,
        nsCommon.Common.GetComSound().SetButtonTouch
      };
    }
    m_SeType = eSeType.DEFAULT;
    m_IsPlayButtonPushSe = true ;
  }
  //-----------------------------------------------
  // 終了処理
  //-----------------------------------------------
  public static void OnDestroy()
  {
    if (m_SePlayFuncList != null)
    {
      // After this, Initialize must run again before a sound-playing click, because Button indexes
      // the table directly.
      m_SePlayFuncList = null;
    }
    m_SeType = eSeType.DEFAULT;
    m_IsPlayButtonPushSe = true ;
  }
  //-----------------------------------------------
  //GUI関数共通処理
  //-----------------------------------------------
  public static void DrawTexture(int x, int y, Texture2D normal)
  {
    // Draws the texture at its native pixel size, with its top-left corner at (x, y).
    GUI.DrawTexture(new Rect(x, y, normal.width, normal.height), normal);
  }
  public static bool EnableButton(int x, int y, Texture2D normal, Texture2D hover, bool enable)
  {
    // A fresh style with no text: the normal and hover textures give the whole appearance, and the
    // rect takes the normal texture's size.
    GUIStyle gs = new GUIStyle();
    gs.normal.background = normal;
    gs.hover.background = hover;
    {
      // When enable is false, Unity draws the button greyed out and ignores clicks on it.
      GUI.enabled = enable;
      // Goes through GuiUtil.Button, so fade gating and the click sound apply here too.
      if (Button( new Rect(x, y, normal.width, normal.height),string.Empty, gs))
      {
        return true;
      }
      GUI.enabled = true;
    }
    return false;
  }
  public static bool EnableButton(int x, int y, Texture2D normal, Texture2D hover, Texture2D off, bool enable)
  {
    GUIStyle gs = new GUIStyle();
    // The disabled state draws only the off texture, so it takes no clicks and plays no sound. The
    // off texture uses its own size, which may differ from the normal one.
    if (enable)
    {
      gs.normal.background = normal;
      gs.hover.background = hover;
      if (Button( new Rect(x, y, normal.width, normal.height), string.Empty, gs))
      {
        return true;
      }
    }
    else
    {
      GUI.DrawTexture(new Rect(x, y, off.width, off.height), off);
    }
    return false;
  }

  public static eSeType SeType
  {
    // Write-only. The value must stay below NUM because it indexes m_SePlayFuncList.
    set { m_SeType = value; }
  }
  private static bool IsEnableSe(bool hRet)
  {
    // A sound plays only when all three hold: the click registered, the fade-in has ended and the
    // flag is on.
    if (hRet && GUIFader.IsEndFadeIn() && m_IsPlayButtonPushSe)
    {
      return true;
    }
    return false;
  }
  public static bool Button(Rect position, Texture image, GUIStyle style)
  {
    bool ret = false ;
    // During a fade the button is still drawn so the layout stays visible, but its result is
    // dropped and the method returns false.
    if (GUIFader.IsEndFadeIn())
    {
      ret = GUI.Button(position, image, style);
    }
    else
    {
      GUI.Button(position, image, style);
    }
    if (IsEnableSe(ret))
    {
      // Calls the sound chosen by SeType. For example, with SeType set to BUTTON, index 2 plays
      // SetButtonTouch.
      m_SePlayFuncList[(int)m_SeType]();
    }
    return ret;
  }
  public static bool Button(Rect position, Texture image)
  {
    bool ret = false ;
    if (GUIFader.IsEndFadeIn())
    {
      ret = GUI.Button(position, image);
    }
    else
    {
      GUI.Button(position, image);
    }
    if (IsEnableSe(ret))
    {
      m_SePlayFuncList[(int)m_SeType]();
    }
    return ret ;
  }
  public static bool Button(Rect position, GUIContent content)
  {
    bool ret = false;
    if (GUIFader.IsEndFadeIn())
    {
      ret = GUI.Button(position, content);
    }
    else
    {
      GUI.Button(position, content);
    }
    if (IsEnableSe(ret))
    {
      m_SePlayFuncList[(int)m_SeType]();
    }
    return ret ;
  }
  public static bool Button(Rect position, string text, GUIStyle style)
  {
    bool ret = false ;
    if (GUIFader.IsEndFadeIn())
    {
      ret = GUI.Button(position, text, style);
    }
    else
    {
      GUI.Button(position, text, style);
    }
    if (IsEnableSe(ret))
    {
      m_SePlayFuncList[(int)m_SeType]();
    }
    return ret ;
  }
  public static bool Button(Rect position, string text)
  {
    bool ret = false ;
    if (GUIFader.IsEndFadeIn())
    {
      ret = GUI.Button(position, text);
    }
    else
    {
      GUI.Button(position, text);
    }
    if (IsEnableSe(ret))
    {
      m_SePlayFuncList[(int)m_SeType]();
    }
    return ret ;
  }
  public static bool Button(Rect position, GUIContent content, GUIStyle style)
  {
    bool ret = false ;
    if (GUIFader.IsEndFadeIn())
    {
      ret = GUI.Button(position, content, style);
    }
    else
    {
      GUI.Button(position, content, style);
    }
    if (IsEnableSe(ret))
    {
      m_SePlayFuncList[(int)m_SeType]();
    }
    return ret ;
  }
  /// <summary>
  /// Sizes the button to the content as measured by the style. With a null style the size stays
  /// zero, so Unity gets a 0×0 rect. This method skips fade gating and sound.
  /// </summary>
  public static bool StretchButton(float luX, float luY, GUIContent content, GUIStyle style)
  {
    bool ret = false;
    Vector2 size = Vector2.zero;
    if (null != style)
    {
      size = style.CalcSize(content);
      ret = GUI.Button(new Rect(luX, luY, size.x, size.y), content, style);
    }
    else
    {
      ret = GUI.Button(new Rect(luX, luY, size.x, size.y), content);
    }
    return ret;
  }
  /// <summary>
  /// Returns text cut to fit the width of viewRect, with "..." added. Example: 10 characters
  /// measure 200 px in a 150 px view, so rectDx = -50, oneTxtW = 200/10+1 = 21, tgtCount = 150/21-1
  /// = 6, and the first six characters are kept.
  /// </summary>
  public static string IsOverViewRect(string text, Rect viewRect, GUIStyle style, bool bMulti)
  {
    string txt = text.Clone() as string;
    Vector2 txtSize = style.CalcSize(new GUIContent(text));
    int rectDx = (int)(viewRect.width - txtSize.x);
    if (rectDx < 0)
    {
      // The average character width is rounded up by one, which keeps tgtCount on the short side.
      int oneTxtW = (int)txtSize.x/text.Length + 1;
      int tgtCount = ((int)txtSize.x + rectDx)/ oneTxtW - 1;
      txt = txt.Substring(0, tgtCount) ;
      // Line breaks are removed only from truncated text.
      txt = txt.Replace("\r", string.Empty).Replace("\n", string.Empty);
      txt += "...";
    }
    // In multi mode "..." is appended even when the text fits. On an exact fit the last character
    // is dropped first, so "abc" becomes "ab...". Text that was already truncated is left
    // unchanged.
    if (bMulti)
    {
      if (rectDx == 0)
      {
        txt = txt.Substring(0, txt.Length - 1);
        txt += "...";
      }
      else if (rectDx > 0)
      {
        txt += "...";
      }
    }
    return txt;
  }
  public static bool PlayButtonPushSeFlag
  {
    // Write-only. Setting false mutes click sounds until Initialize or OnDestroy turns them back
    // on.
    set { m_IsPlayButtonPushSe = value; }
  }
}

/// <summary>
/// Usage order: construct with the visible row count, set the widths, AddItem, then SetBasePos,
/// then call Update inside OnGUI every frame.
/// </summary>
public class PullDownGUI
{
  private static readonly int DEFAULT_TEXT_FIELD_WIDTH = 40 ;
  private static readonly int DEFAULT_RELATIVE_MENU_BUTTON_POSX = 5;
  private static readonly int DEFAULT_RELATIVE_ITEMMENU_POSY = 30;
  /// <summary>
  /// Fixed capacity of the name array. AddItem ignores items past this count without any error.
  /// </summary>
  private static readonly int ITEM_MAX = 64 ;
  private Vector2 m_BasePos;
  private Vector2 m_ItemPos;
  private Vector2 m_VScrollBarPos;
  private Vector2 m_OpenButtonPos;
  private Rect m_TopBox;
  private Rect m_BottomBox;
  private int m_TextFieldWidth;
  private int m_ItemLineSpace;
  private int m_ItemNum;
  private int m_DispNum;
  private int m_ItemButtonHei;
  private int m_OpenButtonWidth;
  private float m_VScrollBarValue;
  private int m_RelativeTopBoxPosX;
  private int m_RelativeTopBoxPosY;
  private int m_RelativeBottomBoxPosY;
  private int m_RelativItemPosY;
  private int m_RelativeOpenButtonPosX;
  private string[] m_ItemNameList;
  private string m_SelectItemName;
  private bool m_IsOpen;
  /// <summary>
  /// hDispNum is the number of rows shown before a scrollbar appears. Unused slots hold the
  /// placeholder "NoItem".
  /// </summary>
  public PullDownGUI(int hDispNum)
  {
    m_ItemNum = 0;
    m_DispNum = hDispNum;
    m_IsOpen = false;
    m_BasePos.x = 0;
    m_BasePos.y = 0;
    m_SelectItemName = string.Empty ; 
    m_TextFieldWidth = DEFAULT_TEXT_FIELD_WIDTH ;
    m_RelativeOpenButtonPosX = DEFAULT_RELATIVE_MENU_BUTTON_POSX ;
    m_RelativItemPosY = DEFAULT_RELATIVE_ITEMMENU_POSY ;
    m_ItemNameList = new string[ITEM_MAX] ;
    for (int ii = 0 ; ii < ITEM_MAX ; ii++)
    {
      m_ItemNameList[ii] = "NoItem" ;
    }
    m_ItemLineSpace = 0 ;
    m_ItemButtonHei = 20;
    m_OpenButtonWidth = 60 ;
    m_RelativeTopBoxPosX = -5;
    m_RelativeTopBoxPosY = -3 ;
    m_RelativeBottomBoxPosY = -5 ;
    SetBasePos((int)m_BasePos.x, (int)m_BasePos.y) ;
    SetItemLineSpace(5) ;
  }

  /// <summary>
  /// Recomputes every dependent rect from the base position. With the defaults at (0,0): the open
  /// button sits at x = 40+5 = 45, the top box is (-5,-3) and 40+5+60+10 = 115 wide, 26 high, and
  /// the items start at y = 30.
  /// </summary>
  public void SetBasePos(int hPosX, int hPosY)
  {
    m_BasePos.x = hPosX;
    m_BasePos.y = hPosY;
    m_ItemPos.x = m_BasePos.x ;
    m_ItemPos.y = m_BasePos.y + m_RelativItemPosY;
    m_VScrollBarPos.x = m_BasePos.x + m_TextFieldWidth + m_RelativeOpenButtonPosX;
    m_VScrollBarPos.y = m_BasePos.y + m_RelativItemPosY ;
    m_OpenButtonPos.x = m_BasePos.x + m_TextFieldWidth + m_RelativeOpenButtonPosX;
    m_OpenButtonPos.y = m_BasePos.y;
    m_TopBox.x = m_BasePos.x + m_RelativeTopBoxPosX ;
    m_TopBox.y = m_BasePos.y + m_RelativeTopBoxPosY ;
    m_TopBox.width = m_TextFieldWidth + m_RelativeOpenButtonPosX + m_OpenButtonWidth - (m_RelativeTopBoxPosX*2);
    m_TopBox.height = 20 - (m_RelativeTopBoxPosY * 2);
    m_BottomBox.x = m_ItemPos.x + m_RelativeTopBoxPosX;
    m_BottomBox.y = m_ItemPos.y + m_RelativeTopBoxPosY ;
    m_BottomBox.width = m_TopBox.width ;
    // Covers min(item count, DispNum) rows plus padding. Example: height 20, space 5, 3 items and
    // DispNum 5 give 25*3+10 = 85.
    if (m_ItemNum < m_DispNum)
    {
      m_BottomBox.height = ((m_ItemButtonHei + m_ItemLineSpace) * m_ItemNum) - (m_RelativeBottomBoxPosY * 2);
    }
    else
    {
      m_BottomBox.height = ((m_ItemButtonHei + m_ItemLineSpace) * m_DispNum) - (m_RelativeBottomBoxPosY * 2);
    }
  }
  /// <summary>
  /// Converts the mouse Y from bottom-origin screen space to top-origin GUI space, then hit-tests
  /// the open list box. The wheel scrolls only while the pointer is over the list.
  /// </summary>
  private bool IsScrollMenu()
  {
    float fMousePosX = Input.mousePosition.x;
    float fMousePosY = nsCommon.Common.ScreenHeight - Input.mousePosition.y;
    if (fMousePosX < m_BottomBox.x) return false;
    if (fMousePosY < m_BottomBox.y) return false;
    if (fMousePosX > (m_BottomBox.x + m_BottomBox.width)) return false;
    if (fMousePosY > (m_BottomBox.y + m_BottomBox.height)) return false;
    return true;
  }
  public void AddItem(System.Object hItem)
  {
    if (m_ItemNum >= ITEM_MAX)
    {
      return;
    }
    // Stores ToString at add time, so later changes to the object do not show in the list.
    m_ItemNameList[m_ItemNum] = hItem.ToString() ;
    m_ItemNum ++;
    if (m_ItemNum < m_DispNum)
    {
      m_BottomBox.height = ((m_ItemButtonHei + m_ItemLineSpace) * m_ItemNum) - (m_RelativeTopBoxPosY * 2);
    }
    else
    {
      m_BottomBox.height = ((m_ItemButtonHei + m_ItemLineSpace) * m_DispNum) - (m_RelativeTopBoxPosY * 2);
    }
  }

  /// <summary>
  /// Unlike SetItemLineSpace and SetItemHeight, this setter re-runs the layout. Set those two
  /// before SetBasePos or AddItem for their values to take effect.
  /// </summary>
  public void SetTextFieldWidth(int hWidth)
  {
    m_TextFieldWidth = hWidth;
    SetBasePos((int) m_BasePos.x, (int) m_BasePos.y) ;
  }

  public void SetRelativeOpenButtonPosX(int hPosX)
  {
    m_RelativeOpenButtonPosX = hPosX ;
    SetBasePos((int)m_BasePos.x, (int)m_BasePos.y);
  }

  public void SetItemLineSpace(int hLineSpace)
  {
    m_ItemLineSpace = hLineSpace;
  }

  public void SetItemHeight(int hHeight)
  {
    m_ItemButtonHei = hHeight;
  }

  /// <summary>
  /// Uses GUI calls, so it must run inside OnGUI. The open state persists across frames in
  /// m_IsOpen.
  /// </summary>
  public void Update()
  {
    int kymHeight = 20;
    GUI.Box(m_TopBox, string.Empty) ;
    GUI.TextField(new Rect(m_BasePos.x, m_BasePos.y, m_TextFieldWidth, kymHeight), m_SelectItemName);
    string kymButtonTxt = "<<";
    if (m_IsOpen)
    {
      kymButtonTxt = ">>";
    }
    if (GUI.Button(new Rect(m_OpenButtonPos.x, m_OpenButtonPos.y, m_OpenButtonWidth, kymHeight ), kymButtonTxt))
    {
      m_IsOpen = !m_IsOpen;
    }
    if (m_IsOpen)
    {
      float fAxis = 0.0f ;
      if (IsScrollMenu())
      {
        // Wheel up (positive axis) moves the first visible index back by one item, and wheel down
        // moves it forward by one.
        fAxis = Input.GetAxis("Mouse ScrollWheel");
        if (fAxis > 0f)
        {
          m_VScrollBarValue -= 1.0f ;
        }
        else 
        {
          if (fAxis < 0f)
          {
            m_VScrollBarValue += 1.0f ;
          }
        }
        m_VScrollBarValue = nsCommon.Common.Clamp(m_VScrollBarValue, 0, m_ItemNum - 1) ;
      }
      GUI.Box(m_BottomBox, string.Empty) ;
      int kymStartItemNo = 0;
      int kymRoopCount = 0;
      // When every item fits, no scrollbar is drawn and the list always starts at item 0.
      if (m_ItemNum < m_DispNum)
      {
        kymStartItemNo = 0 ;
        m_VScrollBarValue = 0;
        kymRoopCount = m_ItemNum ;
      }
      else
      {
        // The thumb spans DispNum of the 0..ItemNum range. The value is truncated to the first
        // shown index, so with 10 items and DispNum 4 a value of 6.7 shows items 6 to 9.
        m_VScrollBarValue = GUI.VerticalScrollbar(new Rect(m_VScrollBarPos.x, m_VScrollBarPos.y, 30, m_DispNum * (m_ItemButtonHei + m_ItemLineSpace)), m_VScrollBarValue, m_DispNum, 0, m_ItemNum) ;
        kymStartItemNo = (int) m_VScrollBarValue ;
        kymRoopCount = m_DispNum ;
      }
      for (int ii = 0 ; ii < kymRoopCount ; ii++)
      {
        if (GUI.Button(new Rect(m_ItemPos.x, m_ItemPos.y + (ii * (m_ItemButtonHei + m_ItemLineSpace)), m_TextFieldWidth, m_ItemButtonHei),m_ItemNameList[kymStartItemNo + ii]))
        {
          // Choosing an item copies its name into the text field and closes the list.
          m_SelectItemName = m_ItemNameList[kymStartItemNo + ii] ;
          m_IsOpen = false;
        }
      }
    }
  }
}

// ScrollGUI : スクロールする GUI
namespace nsGUI
{
  /// <summary>
  /// Per frame: call Update, then Begin (or Begin(bool)), draw the content, then End. Update moves
  /// scrollPos, and Begin passes it to Unity.
  /// </summary>
  public class ScrollGUI
  {
    public static readonly float SCROLL_BAR_PIXEL  = 16.0f;		//!< < スクロールバーを表示させる幅
    public static readonly float MOVE_SPEED        = 30.0f;		//!< < スクロールするスピード
    public static readonly float MOVE_STOP_RANGE   = 0.1f ;		//!< < 止める範囲
    public static readonly float MOVE_INERTIA      = 0.03f;	//!< < 移動の減衰値
    private TouchInput input;			//!< < エンドユーザーの入力状態を保持している
    private Rect viewArea;				//!< < 描画エリア
    private Rect contentArea;			//!< < スクロール領域エリア
    public Vector2 ScrollPos
    {
      set {scrollPos = value;}
      get {return scrollPos;}
    }
    private Vector2 scrollPos;			//!< < スクロールバーの位置
    private Color saveColor;			//!< < 色を保持
    private int dragTrig;				//!< < ドラッグが行われているか
    private float lastPosY;				//!< < ドラッグの最後の位置
    private float tgtPosY;				//!< < 移動目標位置
    private float moveY;				//!< < 移動
    private float scrollSpeed;			//!< < スクロール時の移動量
    private bool bDragScroll;			//!< < ドラッグスクロール可能か
    private bool bWheelScroll;			//!< < マウスホイールスクロールか
    private bool bDragReverse;			//!< < ドラッグ方向を反転するか
    private bool bDisableGUI;			//!< < GUIを無効化するか

    /// <summary>
    /// tgtPosY starts equal to the zero scroll position, so no easing happens before the first
    /// drag.
    /// </summary>
    public ScrollGUI()
    {
      this.input = nsCommon.Common.GetTouchInput();
      this.scrollSpeed = MOVE_SPEED;
      this.bDragScroll = true;
      this.bDragReverse = false;
      this.tgtPosY = this.scrollPos.y;
      this.saveColor = Color.white;
    }

    public bool DragScrollFlag
    {
      set { bDragScroll = value; }
      get { return bDragScroll; }
    }
    public bool DragReverseFlag
    {
      set { bDragReverse = value; }
      get { return bDragReverse; }
    }
    public Rect ViewArea
    {
      set { viewArea = value; }
      get { return viewArea; }
    }
    public Rect ContentArea
    {
      set { contentArea = value; }
      get { return contentArea; }
    }

    /** 描画エリア代入
	@param (x)		始点X位置.
	@param (y)		始点Y位置.
	@param (width)	幅.
	@param (height)	高さ.
	*/
    public void SetViewArea(float x, float y, float width, float height)
    {
      this.viewArea.x = x;
      this.viewArea.y = y;
      this.viewArea.width = width;
      this.viewArea.height = height;
    }

    /** スクロール領域エリア代入
	@param (x)		始点X位置.
	@param (y)		始点Y位置.
	@param (width)	幅.
	@param (height)	高さ.
	*/
    public void SetContentArea(float x, float y, float width, float height)
    {
      this.contentArea.x = x;
      this.contentArea.y = y;
      // Width is reduced by the scrollbar width so the content stays clear of the vertical bar.
      // For example, 400 becomes 384.
      this.contentArea.width = width - SCROLL_BAR_PIXEL;
      this.contentArea.height = height;	
    }

    /** スクロールバーの代入描画関数
	@param (luX)		始点X位置.
	@param (luY)		始点Y位置.
	*/
    public void SetFakeVerticalScrollbar(float luX, float luY)
    {
      // Only when the content fits in the view, a full-size bar is drawn so the bar's place is
      // filled even though nothing can scroll.
      if (viewArea.height >= contentArea.height)
      {
        GUI.VerticalScrollbar(new Rect(luX, luY, SCROLL_BAR_PIXEL, viewArea.height), 0.0f, 1.0f, 0.0f, 1.0f);
      }
    }
    /** スクロールバーの描画開始処理
	 @note 絶対にEnd()と対（つい）で使用する.
	*/
    public Vector2 Begin()
    {
      this.bDisableGUI = false;
      // Unity returns the position after scrollbar or wheel input, and storing it lets the next
      // Update ease from there.
      this.scrollPos = GUI.BeginScrollView(viewArea, scrollPos, this.contentArea);
      return this.scrollPos;
    }

    public Vector2 BeginNotWheelScroll()
    {
      this.bDisableGUI = false;
      // The returned position is not stored, so wheel or scrollbar changes made this frame are not
      // written back to scrollPos.
      return GUI.BeginScrollView(viewArea, scrollPos, this.contentArea);
    }

    /** スクロールバーの描画開始処理
	@param bGuiEnable	ドラッグ中にGUIを無効化するか.
	@note 絶対にEnd()と対（つい）で使用する.
	*/
    public Vector2 Begin(bool bGuiEnable)
    {
      this.bDisableGUI = bGuiEnable;
      this.scrollPos = GUI.BeginScrollView(viewArea, scrollPos, this.contentArea);
      // Called after BeginScrollView so the disabling applies to the scrolled contents drawn next.
      StopGUIProcessingDuringDrag(this.bDisableGUI);
      return this.scrollPos;
    }


    /** スクロールバーの描画終了処理
	@note 絶対にBegin(),Begin(bool)と対（つい）で使用する.
	*/
    public void End()
    {
      // Re-enables the GUI only when Begin(bool) asked for disabling, then restores the color
      // saved in StopGUIProcessingDuringDrag, or white if that never ran.
      GUI.EndScrollView();
      if (this.bDisableGUI)
      {
        GUI.enabled = true;
      }
      GUI.color = this.saveColor;
    }

    /** スクロールバーの更新処理
	@note GUI関数扱いなので、基本的にNGUIの毎描画関数内(OnGUI等)で呼び出すこと.
	*/
    public void Update()
    {
      DragScroll2() ;
    }

    /** スクロールバーの位置をリセット
	 */
    public void Reset()
    {
      // The target is zeroed along with the position so easing does not pull the view back.
      scrollPos.x = scrollPos.y = 0;
      tgtPosY = 0.0f;
    }
    /// <summary>
    /// Stops motion where the view currently is.
    /// </summary>
    public void ResetMove()
    {
      moveY = 0.0f;
      tgtPosY = scrollPos.y;
    }

    /** ドラッグ中にGUIを無効化する(Ive GUI操作時の誤操作防止用)
	@param bGuiDisable	ドラッグ中にGUIを無効化するかどうか
	@note GUI.BeginScrollView()やGUI.AbsoluteViewScrollTo()の時に呼ばないと効かない.
	*/
    public void StopGUIProcessingDuringDrag(bool bGuiDisable)
    {
      // Saved before any change so End can restore it.
      this.saveColor = GUI.color;
      if (input.GetDrag() > 0 && bGuiDisable)
      {
        GUI.enabled = false;
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a * 2);
      }
    }

    // ドラッグでスクロールする処理
    private void DragScroll()
    {
      if (!bDragScroll) return;
      // The offset and scale map the GUI-space view rect into screen pixels for the hit test. The
      // rightmost SCROLL_BAR_PIXEL is excluded, so dragging the bar is not taken as a content
      // drag.
      float posDx = nsCommon.Common.m_GUIResolPosOffset.x;
      float posDy = nsCommon.Common.m_GUIResolPosOffset.y;
      float resolScale = nsCommon.Common.ResolScaleRatio;
      float touchPosX = this.input.GetPosition().x;
      float touchPosY = nsCommon.Common.ScreenHeight - this.input.GetPosition().y;
      float tmpMoveY = 0.0f;
      if( input.GetDrag() > 0 )
      {
        // タッチ開始時は移動をリセットする
        if (dragTrig == 0)
        {
          this.moveY = 0.0f;
        }
        dragTrig = input.GetDrag();
        // descriptionView内かどうか
        if ((this.viewArea.xMin + posDx) * resolScale <= touchPosX && touchPosX <= (this.viewArea.xMax + posDx) * resolScale - SCROLL_BAR_PIXEL && (this.viewArea.yMin + posDy) * resolScale <= touchPosY && touchPosY <= (this.viewArea.yMax + posDy) * resolScale)
        {
          // Raw screen Y grows upward, so an upward drag gives a positive delta. Example: 2 px at
          // speed 30 adds 60.
          tmpMoveY = (this.input.GetPosition().y - this.lastPosY) * this.scrollSpeed;
          this.moveY += this.bDragReverse ? -tmpMoveY : tmpMoveY;
        }
      }
      else
      {
        dragTrig = 0;
      }

      // マウスホイールが使われた時は移動をリセットする
      if (input.GetMouseWheel())
      {
        this.moveY = 0.0f;
      }

      if (this.moveY < -MOVE_STOP_RANGE || MOVE_STOP_RANGE < this.moveY)
      {
        this.scrollPos.y += this.moveY;
        // Example: 60 becomes 1.8 and then 0.054, which falls inside the stop range and is zeroed.
        this.moveY *= MOVE_INERTIA;

        // 一定値になったら移動を止める
        if (this.moveY > 0.0f)
        {
          if (this.moveY < MOVE_STOP_RANGE)
          {
            this.moveY = 0.0f;
          }
        }
        else if (this.moveY < 0.0f)
        {
          if (this.moveY > -MOVE_STOP_RANGE)
          {
            this.moveY = 0.0f;
          }
        }
      }

      // Updated on every call, even without a drag, so a new drag measures from a fresh position.
      this.lastPosY = this.input.GetPosition().y;
    }

    // ドラッグでスクロールする処理
    private void DragScroll2()
    {
      if (!bDragScroll) return;
      float posDx = nsCommon.Common.m_GUIResolPosOffset.x;
      float posDy = nsCommon.Common.m_GUIResolPosOffset.y;
      float resolScale = nsCommon.Common.ResolScaleRatio;
      float touchPosX = this.input.GetPosition().x;
      float touchPosY = nsCommon.Common.ScreenHeight - this.input.GetPosition().y;
      float tmpMoveY = 0.0f;
      if( input.GetDrag() > 0 )
      {
        if ((this.viewArea.xMin + posDx) * resolScale <= touchPosX && touchPosX <= (this.viewArea.xMax + posDx) * resolScale - SCROLL_BAR_PIXEL && (this.viewArea.yMin + posDy) * resolScale <= touchPosY && touchPosY <= (this.viewArea.yMax + posDy) * resolScale)
        {
          // The target is the current position plus the delta scaled by 30. Reverse mode flips the
          // sign.
          tmpMoveY = (this.input.GetPosition().y - this.lastPosY) * MOVE_SPEED;
          tmpMoveY = this.bDragReverse ? -tmpMoveY : tmpMoveY;
          tgtPosY = this.scrollPos.y + tmpMoveY;
        }
      }
      else if (input.GetTouch() > 0)
      {
        // A touch without a drag pins the target to the current position, which stops any glide.
        tgtPosY = this.scrollPos.y;
      }
      // After wheel input on the previous call, or a GUI change such as moving the scrollbar, the
      // target resyncs so easing does not undo that movement.
      if (bWheelScroll || GUI.changed)
      {
        tgtPosY = this.scrollPos.y;
      }
      // Moves 3% of the remaining gap per call. Example: a gap of 100 gives a step of 3, and any
      // gap under about 3.33 gives a step under 0.1, which is zeroed, so the view settles within
      // that distance of the target.
      float tmpDist = (tgtPosY - this.scrollPos.y) * MOVE_INERTIA;
      if (-MOVE_STOP_RANGE < tmpDist && tmpDist < MOVE_STOP_RANGE)
      {
        tmpDist = 0.0f;
      }
      this.scrollPos.y += tmpDist;
      if (this.scrollPos.y < 0.0f) this.scrollPos.y = 0.0f;
      this.lastPosY = this.input.GetPosition().y;
      // Stored for the next call's resync check.
      bWheelScroll = input.GetMouseWheel();
    }
  }
}
