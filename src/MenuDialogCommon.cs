/*
 * Builds and runs a modal dialog drawn with Unity's immediate-mode GUI. Initialize loads the
 * textures, creates the three GuiMessage blocks and resets the result and fade state.
 * SetDialogType picks the window and border art, and the Add* methods and SetMessage* methods fill
 * in buttons, an optional text field, an optional check box and the text. Start then chooses the
 * draw delegate from the button count. Each frame, Update moves the fade alpha and passes on for
 * one frame any click that OnGUI recorded. OnGUI draws the backdrop, the return button and the
 * centred window group. Call Initialize before everything else, and add buttons before SetMessage
 * and before Start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using nsCommon;
using nsMsgEnum;

public class MenuDialogCommon : MenuDialog_Base
{
	/// <summary>
	/// Maximum length passed to GUI.TextField in DrawDialog; with the default of 8, input stops at
	/// eight characters.
	/// </summary>
	public int 入力BOX最大文字数 = 8;
	/// <summary>
	/// Return button position in the coordinates set by Common.SetupResolutionForGUI, outside the
	/// window group. With no value assigned, both default to 0.
	/// </summary>
	public float 戻るボタンX;
	public float 戻るボタンY;
	/// <summary>
	/// Text field rectangle, relative to the window group's top-left corner. SetInputFieldRect
	/// overwrites all four values. DrawDialog also uses 入力BOX領域_幅 as the width of the check box
	/// label.
	/// </summary>
	public  float 入力BOX領域_X = 94;
	public  float 入力BOX領域_Y = 56;
	public  float 入力BOX領域_幅 = 260;
	public  float 入力BOX領域_高さ = 60;

	/// <summary>
	/// Check box rectangles. The _M values are used for every dialog type except WINDOW_L, which
	/// uses the _L values. The 当たり rectangle is a second, unstyled toggle that shares bToggle, so a
	/// click anywhere in that larger area flips the box too.
	/// </summary>
	public  float CheckBOX領域_X = 94;
	public  float CheckBOX領域_Y_M = 94;
	public  float CheckBOX領域_Y_L = 176;
	public  float CheckBOX領域_幅 = 26;
	public  float CheckBOX領域_高さ = 26;
	public  float CheckBOX領域当たり_X = 100;
	public  float CheckBOX領域当たり_Y_M = 66;
	public  float CheckBOX領域当たり_Y_L = 148;
	public  float CheckBOX領域当たり_幅 = 64;
	public  float CheckBOX領域当たり_高さ = 61;


	/// <summary>
	/// Y offsets handed to GuiMessage.SetMessage. SetMessage chooses among them from the dialog
	/// type, the input-field and check-box flags, and whether any button has been added at the time
	/// of the call.
	/// </summary>
	public  int  入力BOX_メッセージ領域_Y = 25;
	public  int  CheckBOX_メッセージ領域_Y_M = 63;
	public  int  CheckBOX_メッセージ領域_Y_L = 101;
	public  int  WindowS_メッセージ領域_Y = 105;
	public  int  WindowS_B_メッセージ領域_Y = 73;
	public  int  WindowM_メッセージ領域_Y = 105;
	public  int  WindowM_B_メッセージ領域_Y = 73;
	public  int  WindowL_メッセージ領域_Y = 143;
	public  int  WindowL_B_メッセージ領域_Y = 111;
	/// <summary>
	/// WINDOW_LL places msg at this fixed X/Y, while msg2 and msg3 are centred horizontally on the
	/// LL window width.
	/// </summary>
	public  int  WindowLL_メッセージX = 37;
	public  int  WindowLL_メッセージY = 65;
	public  int  WindowLL_メッセージ領域_Y = 40;
	public  int  WindowLL_B_メッセージ領域_Y = 40;

	/// <summary>
	/// Button positions inside the window group. The 1 fields are used when exactly one button
	/// exists, the 2_n fields when two exist and the 3_n fields when three exist; n is the button's
	/// index in buttonInfoList plus one. WINDOW_S has no three-button layout, so three buttons on a
	/// WINDOW_S draw none.
	/// </summary>
	public  float WindowS_ボタン1_X = 130;
	public  float WindowS_ボタン1_Y = 132;
	public  float WindowS_ボタン2_1_X = 45;
	public  float WindowS_ボタン2_1_Y = 132;
	public  float WindowS_ボタン2_2_X = 215;
	public  float WindowS_ボタン2_2_Y = 132;
	public  float WindowM_ボタン1_X = 242;
	public  float WindowM_ボタン1_Y = 132;
	public  float WindowM_ボタン2_1_X = 78;
	public  float WindowM_ボタン2_1_Y = 132;
	public  float WindowM_ボタン2_2_X = 264;
	public  float WindowM_ボタン2_2_Y = 132;
	public  float WindowM_ボタン3_1_X = 34;
	public  float WindowM_ボタン3_1_Y = 132;
	public  float WindowM_ボタン3_2_X = 170;
	public  float WindowM_ボタン3_2_Y = 132;
	public  float WindowM_ボタン3_3_X = 306;
	public  float WindowM_ボタン3_3_Y = 132;
	public  float WindowL_ボタン1_X = 170;
	public  float WindowL_ボタン1_Y = 208;
	public  float WindowL_ボタン2_1_X = 78;
	public  float WindowL_ボタン2_1_Y = 208;
	public  float WindowL_ボタン2_2_X = 264;
	public  float WindowL_ボタン2_2_Y = 208;
	public  float WindowL_ボタン3_1_X = 34;
	public  float WindowL_ボタン3_1_Y = 208;
	public  float WindowL_ボタン3_2_X = 170;
	public  float WindowL_ボタン3_2_Y = 208;
	public  float WindowL_ボタン3_3_X = 306;
	public  float WindowL_ボタン3_3_Y = 208;
	public  float WindowLL_ボタン1_X = 258;
	public  float WindowLL_ボタン1_Y = 336;
	public  float WindowLL_ボタン2_1_X = 167;
	public  float WindowLL_ボタン2_1_Y = 336;
	public  float WindowLL_ボタン2_2_X = 362;
	public  float WindowLL_ボタン2_2_Y = 336;
	public  float WindowLL_ボタン3_1_X = 122;
	public  float WindowLL_ボタン3_1_Y = 336;
	public  float WindowLL_ボタン3_2_X = 258;
	public  float WindowLL_ボタン3_2_Y = 336;
	public  float WindowLL_ボタン3_3_X = 394;
	public  float WindowLL_ボタン3_3_Y = 336;


	/// <summary>
	/// Static, so every instance reads and writes the same string, and Initialize on any instance
	/// clears it. DrawDialog writes the text field's value here on every GUI pass.
	/// </summary>
	private static string inputText;
	public static string InputText { get { return inputText; } }


	/// <summary>
	/// Set in Start and cleared in OnDestroy. SetDialogType treats a non-null value as a sign that
	/// the dialog is already built and refuses to change the type.
	/// </summary>
	protected System.Func<eResult> delegateOnGUI;
	/// <summary>
	/// Up to three text blocks, created once in Initialize and drawn in the order msg, msg2, msg3
	/// by both draw delegates.
	/// </summary>
	protected GuiMessage msg;
	protected GuiMessage msg2;
	protected GuiMessage msg3;
	/// <summary>
	/// Uniform scale taken from Common.ResolScaleRatio in Start; BeginGroup applies it around the
	/// window's centre.
	/// </summary>
	private Vector2 resoScale;
	/// <summary>
	/// Buttons in the order AddButton was called. The count selects the layout, and the index
	/// selects the slot. Initialize does not clear this list.
	/// </summary>
	protected List<ButtonInfo> buttonInfoList = new List<ButtonInfo>();
	private string strCheckBox;

	private GUIStyle styleReturnButton;
	private bool bReturnButton;

	/// <summary>
	/// Feature flags set by AddInputField and AddCheckBox; Initialize does not reset them. bToggle
	/// is the check box state and starts false. While the check box is shown and unticked, the
	/// first button is disabled.
	/// </summary>
	private bool bInputField;
	private bool bCheckBox;
	private bool bToggle;
	/// <summary>
	/// Suppresses only the window-open sound in Initialize and the close sound of the return
	/// button. PlaySeResult and the check box sound ignore this flag. Set it before Initialize to
	/// silence the open sound.
	/// </summary>
	private bool bMuteSE;
	public  bool MuteSEFlag
	{
		get
		{
			return this.bMuteSE;
		}
		set
		{
			this.bMuteSE = value;
		}
	}

	/// <summary>
	/// Slots in textureList. NUM sizes the array. The member order does not follow the resource
	/// indices: OK_BTN loads entry 16, while YES_BTN loads entry 12.
	/// </summary>
	private enum enTexture
	{
		NONE = -1,
		BACKGROUND,
		WINDOW_A,
		WINDOW_B,
		WINDOW_C,
		WINDOW_D,
		WINDOW_GP,
		WINDOW_BORDER_A,
		WINDOW_BORDER_B,
		WINDOW_BORDER_C,
		WINDOW_BORDER_D,
		RETURN_BTN,
		RETURN_BTN_HOV,
		OK_BTN,
		OK_BTN_HOV,
		CANCEL_BTN,
		CANCEL_BTN_HOV,
		YES_BTN,
		YES_BTN_HOV,
		NO_BTN,
		NO_BTN_HOV,
		BUY_BTN,
		BUY_BTN_HOV,
		BUYONLY_BTN,
		BUYONLY_BTN_HOV, 
		BUYPOINT_BTN,
		BUYPOINT_BTN_HOV,
		BUYUSE_BTN,
		BUYUSE_BTN_HOV,
		LIMIT_BTN,
		LIMIT_BTN_HOV,
		FUEL_1_BTN,
		FUEL_1_BTN_HOV,
		FUEL_2_BTN,
		FUEL_2_BTN_HOV,
		FUEL_3_BTN,
		FUEL_3_BTN_HOV,
		SEARCH_NAME_BTN,
		SEARCH_NAME_BTN_HOV,
		SEARCH_RANK_BTN,
		SEARCH_RANK_BTN_HOV,
		HANGAME_ID_BTN,
		HANGAME_ID_BTN_HOV,
		SMART_PHONE_BTN,
		SMART_PHONE_BTN_HOV,
		DECK_CLOSE_BTN,
		DECK_CLOSE_BTN_HOV,
		DECK_DIVISION_BTN,
		DECK_DIVISION_BTN_HOV,
		DECK_OPEN_BTN,
		DECK_OPEN_BTN_HOV,
		USE_BTN,	//アイテムパネル
		USE_BTN_HOV,
		BUYGP_BTN,
		BUYGP_BTN_HOV,
		
		NUM
	}
	protected Texture2D[] textureList;

	/// <summary>
	/// Controls the full-screen backdrop. Initialize sets it to true, so SetBGDraw(false) only
	/// lasts if it is called after Initialize.
	/// </summary>
	private bool bBGDraw;

	/// <summary>
	/// One added button: its normal, hover and active backgrounds, whether it accepts clicks, and
	/// the eResult returned when it is clicked.
	/// </summary>
	protected struct ButtonInfo
	{
		public GUIStyle style;
		public bool isEnable;
		public eResult result;
	}


	/// <summary>
	/// Style whose background SetDialogType sets; DrawDialog stretches it into a one-pixel-high
	/// divider line.
	/// </summary>
	private GUIStyle windowBorder;


	public void Initialize()
	{
		// The array is rebuilt on every call. Each entry comes from the DIALOG resource container
		// by fixed index, except the last four, which come from ITEM_SELECT_DIALOG. The cast with
		// 'as' leaves a slot null if the loaded object is not a Texture2D.
		this.textureList = new Texture2D[(int)enTexture.NUM];
		this.textureList[(int)enTexture.BACKGROUND    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(0).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_A      ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(1).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_B      ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(2).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_C      ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(3).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_D      ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(4).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_GP     ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(5).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_BORDER_A] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(6).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_BORDER_B] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(7).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_BORDER_C] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(8).Obj as Texture2D;
		this.textureList[(int)enTexture.WINDOW_BORDER_D] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(9).Obj as Texture2D;
		this.textureList[(int)enTexture.RETURN_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(10).Obj as Texture2D;
		this.textureList[(int)enTexture.RETURN_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(11).Obj as Texture2D;
		this.textureList[(int)enTexture.OK_BTN        ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(16).Obj as Texture2D;
		this.textureList[(int)enTexture.OK_BTN_HOV    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(17).Obj as Texture2D;
		this.textureList[(int)enTexture.CANCEL_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(18).Obj as Texture2D;
		this.textureList[(int)enTexture.CANCEL_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(19).Obj as Texture2D;
		this.textureList[(int)enTexture.YES_BTN       ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(12).Obj as Texture2D;
		this.textureList[(int)enTexture.YES_BTN_HOV   ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(13).Obj as Texture2D;
		this.textureList[(int)enTexture.NO_BTN        ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(14).Obj as Texture2D;
		this.textureList[(int)enTexture.NO_BTN_HOV    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(15).Obj as Texture2D;
		this.textureList[(int)enTexture.BUY_BTN       ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(20).Obj as Texture2D;
		this.textureList[(int)enTexture.BUY_BTN_HOV   ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(21).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYONLY_BTN   ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(22).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYONLY_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(23).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYPOINT_BTN  ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(24).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYPOINT_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(25).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYUSE_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(26).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYUSE_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(27).Obj as Texture2D;
		this.textureList[(int)enTexture.LIMIT_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(28).Obj as Texture2D;
		this.textureList[(int)enTexture.LIMIT_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(29).Obj as Texture2D;
		this.textureList[(int)enTexture.FUEL_1_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(30).Obj as Texture2D;
		this.textureList[(int)enTexture.FUEL_1_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(31).Obj as Texture2D;
		this.textureList[(int)enTexture.FUEL_2_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(32).Obj as Texture2D;
		this.textureList[(int)enTexture.FUEL_2_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(33).Obj as Texture2D;
		this.textureList[(int)enTexture.FUEL_3_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(34).Obj as Texture2D;
		this.textureList[(int)enTexture.FUEL_3_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(35).Obj as Texture2D;
		this.textureList[(int)enTexture.SEARCH_NAME_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(36).Obj as Texture2D;
		this.textureList[(int)enTexture.SEARCH_NAME_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(37).Obj as Texture2D;
		this.textureList[(int)enTexture.SEARCH_RANK_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(38).Obj as Texture2D;
		this.textureList[(int)enTexture.SEARCH_RANK_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(39).Obj as Texture2D;
		this.textureList[(int)enTexture.HANGAME_ID_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(40).Obj as Texture2D;
		this.textureList[(int)enTexture.HANGAME_ID_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(41).Obj as Texture2D;
		this.textureList[(int)enTexture.SMART_PHONE_BTN    ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(42).Obj as Texture2D;
		this.textureList[(int)enTexture.SMART_PHONE_BTN_HOV] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(43).Obj as Texture2D;
		this.textureList[(int)enTexture.DECK_CLOSE_BTN     ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(44).Obj as Texture2D;
		this.textureList[(int)enTexture.DECK_CLOSE_BTN_HOV ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(45).Obj as Texture2D;
		this.textureList[(int)enTexture.DECK_DIVISION_BTN     ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(46).Obj as Texture2D;
		this.textureList[(int)enTexture.DECK_DIVISION_BTN_HOV ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(47).Obj as Texture2D;
		this.textureList[(int)enTexture.DECK_OPEN_BTN      ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(48).Obj as Texture2D;
		this.textureList[(int)enTexture.DECK_OPEN_BTN_HOV  ] = Common.GetResources().Container(UnityResources.eType.DIALOG).Data(49).Obj as Texture2D;
		this.textureList[(int)enTexture.USE_BTN            ] = Common.GetResources().Container(UnityResources.eType.ITEM_SELECT_DIALOG).Data(5).Obj as Texture2D;
		this.textureList[(int)enTexture.USE_BTN_HOV        ] = Common.GetResources().Container(UnityResources.eType.ITEM_SELECT_DIALOG).Data(6).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYGP_BTN          ] = Common.GetResources().Container(UnityResources.eType.ITEM_SELECT_DIALOG).Data(8).Obj as Texture2D;
		this.textureList[(int)enTexture.BUYGP_BTN_HOV      ] = Common.GetResources().Container(UnityResources.eType.ITEM_SELECT_DIALOG).Data(9).Obj as Texture2D;


		// The styles and messages are created only when null, so a second Initialize keeps them.
		// The return button style therefore keeps the textures from the first call, even though
		// textureList is reloaded.
		if(styleReturnButton == null)
		{
			styleReturnButton = new GUIStyle();
			styleReturnButton.normal.background = this.textureList[ (int)enTexture.RETURN_BTN     ];
			styleReturnButton.hover .background = this.textureList[ (int)enTexture.RETURN_BTN_HOV ];
			styleReturnButton.active.background = this.textureList[ (int)enTexture.RETURN_BTN_HOV ];
		}
		if(windowBorder == null)
		{
			windowBorder = new GUIStyle();
		}
		if(msg == null)
		{
			msg = new GuiMessage();
		}
		if(msg2 == null)
		{
			msg2 = new GuiMessage();
		}
		if(msg3 == null)
		{
			msg3 = new GuiMessage();
		}

		// Clears the latched click state, so the dialog reports NO_CHANGE until a control is
		// pressed. It also empties the shared input text and the check box label.
		result = eResult.NO_CHANGE;
		pressResult = eResult.NO_CHANGE;
		isPressUpdateResult = false;
		bReturnButton = false;
		inputText = string.Empty;
		strCheckBox = string.Empty;

		// Starts the fade-in that Update drives. Controls stay disabled until OnGUI sees the fade
		// reach IDLE.
		fadeState = eFadeState.OPEN;
		bGuiEnabled = false;

		this.bBGDraw = true;

		if( !this.bMuteSE){
			//メニューダイアログのopenSE
			Common.GetComSound().SetWindowOn();
		}
	}


	/// <summary>
	/// Needs Initialize first, because it reads textureList and windowBorder. WINDOW_GP uses its
	/// own window texture with border B and is then stored as WINDOW_M, so all later size, message
	/// and button logic uses the M layout. An unrecognised type logs an error and is stored
	/// unchanged, and the later type checks then match none of their branches.
	/// </summary>
	public void SetDialogType(eDialogType dialogType)
	{
		if(delegateOnGUI != null)
		{
			Common.DebugLogWarning("このダイアログは既に生成されている");
			return;
		}

		if(dialogType == eDialogType.WINDOW_S)
		{
			guiSkin.box.normal.background = textureList[(int)enTexture.WINDOW_A];
			windowBorder.normal.background = textureList[(int)enTexture.WINDOW_BORDER_A];
		}
		else if(dialogType == eDialogType.WINDOW_M)
		{
			guiSkin.box.normal.background = textureList[(int)enTexture.WINDOW_B];
			windowBorder.normal.background = textureList[(int)enTexture.WINDOW_BORDER_B];
		}
		else if(dialogType == eDialogType.WINDOW_L)
		{
			guiSkin.box.normal.background = textureList[(int)enTexture.WINDOW_C];
			windowBorder.normal.background = textureList[(int)enTexture.WINDOW_BORDER_C];
		}
		else if(dialogType == eDialogType.WINDOW_LL)
		{
			guiSkin.box.normal.background = textureList[(int)enTexture.WINDOW_D];
			windowBorder.normal.background = textureList[(int)enTexture.WINDOW_BORDER_D];
		}
		else if(dialogType == eDialogType.WINDOW_GP)
		{
			guiSkin.box.normal.background = textureList[(int)enTexture.WINDOW_GP];
			windowBorder.normal.background = textureList[(int)enTexture.WINDOW_BORDER_B];
			dialogType = eDialogType.WINDOW_M;
		}
		else
		{
			Common.DebugLogError("ダイアログタイプの指定が無効");
		}

		this.dialogType = dialogType;
	}


	/// <summary>
	/// Appends a button through SetButtonInfo. A disabled button is still drawn but cannot be
	/// clicked. Because Start and SetMessage read the button count, call this before both.
	/// </summary>
	public void AddButton(eButtonType buttonType, bool _enable)
	{
		this.SetButtonInfo(buttonType, _enable);
	}
	public void AddButton(eButtonType buttonType)
	{
		this.AddButton(buttonType, true);
	}

	/// <summary>
	/// Shows the return button in OnGUI. Clicking it closes the dialog with PRESS_RETURN.
	/// </summary>
	public void AddReturnButton()
	{
		bReturnButton = true;
	}

	public void AddInputField()
	{
		bInputField = true;
	}

    /// <summary>
    /// Overrides the default text field rectangle; the values are used in window-group coordinates.
    /// </summary>
    public void SetInputFieldRect(Rect rect) {
        入力BOX領域_X = rect.x;
        入力BOX領域_Y = rect.y;
        入力BOX領域_幅 = rect.width;
        入力BOX領域_高さ = rect.height;
    }

	/// <summary>
	/// Sets the message Y used by SetMessage when the input field is enabled on a WINDOW_M or
	/// WINDOW_L dialog with buttons.
	/// </summary>
	public void SetInputFieldMsgPos(int posY){
		入力BOX_メッセージ領域_Y = posY;
	}

	/// <summary>
	/// Enables the check box and sets its label. Until the box is ticked, the first button stays
	/// disabled.
	/// </summary>
	public void AddCheckBox(string comment)
	{
		bCheckBox = true;
		strCheckBox = comment;
	}

	public void SetMessage(string msg)
	{
	}
	/// <summary>
	/// Places msg according to the current type and state. For example, on WINDOW_M with an input
	/// field and at least one button, Y is 入力BOX_メッセージ領域_Y (25 by default). With no buttons, Y is
	/// WindowM_メッセージ領域_Y (105), whatever the flags. X is half the window width, except on
	/// WINDOW_LL.
	/// </summary>
	public void SetMessage(MsgEnumData.eMsgNum msgId, params object[] cmdArgs)
	{
		if(dialogType == eDialogType.WINDOW_S)
		{
			if(buttonInfoList.Count > 0)
			{
				msg.SetMessage(msgId, WindowS_全体_幅/2, WindowS_B_メッセージ領域_Y, cmdArgs);
			}
			else
			{
				msg.SetMessage(msgId, WindowS_全体_幅/2, WindowS_メッセージ領域_Y, cmdArgs);
			}
		}
		else if(dialogType == eDialogType.WINDOW_M)
		{
			// The input field takes priority over the check box when both are enabled. The chosen
			// value is only used when buttons exist.
			int num;
			if(bInputField)
			{
				num =  入力BOX_メッセージ領域_Y;
			}
			else if(bCheckBox)
			{
				num = CheckBOX_メッセージ領域_Y_M;
			}
			else
			{
				num = WindowM_B_メッセージ領域_Y;
			}
			if(buttonInfoList.Count > 0)
			{
				msg.SetMessage(msgId, WindowM_全体_幅/2, num, cmdArgs);
			}
			else
			{
				msg.SetMessage(msgId, WindowM_全体_幅/2, WindowM_メッセージ領域_Y, cmdArgs);
			}
		}
		else if(dialogType == eDialogType.WINDOW_L)
		{
			int num;
			if(bInputField)
			{
				num =  入力BOX_メッセージ領域_Y;
			}
			else if(bCheckBox)
			{
				num = CheckBOX_メッセージ領域_Y_L;
			}
			else
			{
				num = WindowL_B_メッセージ領域_Y;
			}

			if(buttonInfoList.Count > 0)
			{
				msg.SetMessage(msgId, WindowL_全体_幅/2, num, cmdArgs);
			}
			else
			{
				msg.SetMessage(msgId, WindowL_全体_幅/2, WindowL_メッセージ領域_Y, cmdArgs);
			}
		}
		else if(dialogType == eDialogType.WINDOW_LL)
		{
			// On WINDOW_LL, msg goes to the same fixed point whether or not buttons exist.
			if(buttonInfoList.Count > 0)
			{
				msg.SetMessage(msgId, WindowLL_メッセージX, WindowLL_メッセージY, cmdArgs);
			}
			else
			{
				msg.SetMessage(msgId, WindowLL_メッセージX, WindowLL_メッセージY, cmdArgs);
			}
		}
	}
	/// <summary>
	/// Only WINDOW_LL dialogs position msg2; calls on other types do nothing.
	/// </summary>
	public void SetMessage2(MsgEnumData.eMsgNum msgId, params object[] cmdArgs)
	{

		if(dialogType == eDialogType.WINDOW_LL)
		{
			if(buttonInfoList.Count > 0)
			{
				msg2.SetMessage(msgId, WindowLL_全体_幅/2, WindowLL_B_メッセージ領域_Y, cmdArgs);
			}
			else
			{
				msg2.SetMessage(msgId, WindowLL_全体_幅/2, WindowLL_メッセージ領域_Y, cmdArgs);
			}
		}
	}

	/// <summary>
	/// Takes a raw string rather than a message id and acts only on WINDOW_LL. Without buttons, it
	/// places the text 49 below the message Y and also sets line spacing, an RGB colour of 62, 39,
	/// 11, left alignment and an upper-centre anchor. With buttons, it sets the position only.
	/// </summary>
	public void SetMessage3(string hMsg, params object[] cmdArgs)
	{

		if(dialogType == eDialogType.WINDOW_LL)
		{
			if(buttonInfoList.Count > 0)
			{
				msg3.SetMessage(hMsg, WindowLL_全体_幅/2, WindowLL_B_メッセージ領域_Y);
			}
			else
			{
				msg3.SetMessage(hMsg, WindowLL_全体_幅/2, WindowLL_メッセージ領域_Y + 49);
				msg3.SetLineSpace(WindowLL_行間);
				msg3.SetMsgColor( 62, 39, 11 );
				msg3.SetMsgAlign( UnityEngine.TextAlignment.Left );
				msg3.SetMsgAnchor( UnityEngine.TextAnchor.UpperCenter );
			}
		}
	}

	/// <summary>
	/// These anchor and align setters act directly on the GuiMessage. SetMessage3's no-button
	/// branch sets its own anchor and alignment, so call SetMessage3Anchor and SetMessage3Align
	/// after SetMessage3 for them to take effect.
	/// </summary>
	public void SetMessageAnchor(TextAnchor anchor)
	{
		msg.SetMsgAnchor(anchor);
	}

	public void SetMessage2Anchor(TextAnchor anchor)
	{
		msg2.SetMsgAnchor(anchor);
	}

	public void SetMessage3Anchor(TextAnchor anchor)
	{
		msg3.SetMsgAnchor(anchor);
	}

	public void SetMessage3Align(TextAlignment align)
	{
		msg3.SetMsgAlign(align);
	}

	/// <summary>
	/// Uses MonoBehaviour.Invoke to call CloseDialogFade by name after closeTime seconds, without
	/// any button press.
	/// </summary>
	public void SetAutoCloseTime(float closeTime)
	{
		Invoke("CloseDialogFade", closeTime);
	}


	/// <summary>
	/// Unity calls this once before the first Update. The draw delegate is fixed here from the
	/// button count at that moment, so buttons added later do not change which delegate runs.
	/// </summary>
	virtual public void Start()
	{
		resoScale = new Vector2(Common.ResolScaleRatio, Common.ResolScaleRatio);

		if(buttonInfoList.Count > 0)
		{
			delegateOnGUI = new Func<eResult>(DrawDialog);
		}
		else
		{
			delegateOnGUI = new Func<eResult>(DrawDialog_NoButton);
		}
	}

	
	/// <summary>
	/// Moves alpha by deltaTime/fadeTime each frame. For example, with a fadeTime of 0.5 at 60
	/// frames per second, each step is about 0.033, so the fade takes about 30 frames. Alpha is
	/// then clamped to 0 or 1, and the state returns to IDLE.
	/// </summary>
	virtual public void Update()
	{
		if(fadeState == eFadeState.IDLE)
		{
		}
		else if(fadeState == eFadeState.OPEN)
		{
			alpha += Time.deltaTime/fadeTime;
			if(alpha > 1.0f)
			{
				alpha = 1.0f;
				fadeState = eFadeState.IDLE;
			}
		}
		else if(fadeState == eFadeState.CLOSE)
		{
			alpha -= Time.deltaTime/fadeTime;
			if(alpha < 0.0f)
			{
				alpha = 0.0f;
				fadeState = eFadeState.IDLE;
			}
		}
		
		
		
		// Turns a click recorded in OnGUI into a one-frame result. The next Update sets result
		// back to NO_CHANGE. A PRESS_RETURN written directly by OnGUI lasts only until this
		// component's next Update.
		if(isPressUpdateResult == true)
		{
			result = pressResult;
			isPressUpdateResult = false;
		}
		else
		{
			result = eResult.NO_CHANGE;
		}

	}

	
	virtual public void OnGUI()
	{
		// Draws at depth 5 and tints everything with the fade alpha, so the backdrop, window and
		// controls fade together.
		GUI.depth = 5;
		
		GUI.skin = guiSkin;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
	
		if(this.bBGDraw == true)
		{
			// Drawn before Common.SetupResolutionForGUI, so it covers the screen in raw
			// Common.ScreenWidth by Common.ScreenHeight coordinates.
			GUI.DrawTexture(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), this.textureList[(int)enTexture.BACKGROUND]);
		}
		// Controls accept input only while no fade is running, so clicks during fade-in or
		// fade-out are ignored. The button methods restore GUI.enabled from this value.
		bGuiEnabled = (fadeState == eFadeState.IDLE);
		GUI.enabled = bGuiEnabled;
		Common.SetupResolutionForGUI();
		
		// The return button uses the resolution matrix, not the scaled window group, so 戻るボタンX/Y
		// are screen-layout coordinates.
		if(bReturnButton)
		{
			Texture2D tex = this.textureList[(int)enTexture.RETURN_BTN];
			if(GUI.Button(new Rect(戻るボタンX, 戻るボタンY, tex.width, tex.height), string.Empty, styleReturnButton))
			{
				if( !this.bMuteSE){
					//戻るボタンをクリック時のcloseSE
					Common.GetComSound().SetWindowOff();
				}
				StartCoroutine("CloseDialogFade");
				result = eResult.PRESS_RETURN;
			}
		}
		// Resets the matrix so that BeginGroup's ScaleAroundPivot starts from an unscaled state
		// rather than stacking on the resolution setup.
		GUI.matrix = Matrix4x4.identity;
		
		BeginGroup();

		if(delegateOnGUI != null)
		{
			// After a return press, the delegate still runs so the window keeps drawing, but its
			// result is discarded, so a button click in the same pass cannot replace PRESS_RETURN.
			if(result != eResult.PRESS_RETURN)
			{
				eResult pressRsl = delegateOnGUI(); 
				if(pressRsl != eResult.NO_CHANGE)
				{
					pressResult = pressRsl;
					isPressUpdateResult = true;
				}
			}
			else
			{
				delegateOnGUI();
			}
		}
		// Closes the group that BeginGroup opened. Clearing the skin afterwards keeps this
		// dialog's skin from affecting other OnGUI code.
		EndGroup();

		
		GUI.skin = null;

	}

	public virtual void OnDestroy() 
	{
		// 戻るボタン以外を押した結果が入り続けているので、無理やり更新する
		result = eResult.CLOSE;
		// With the delegate null, OnGUI draws only the backdrop, the return button and the empty
		// window box.
		delegateOnGUI = null;
	}


	/// <summary>
	/// Delegate for dialogs with no buttons. It only draws the three messages and never reports a
	/// click, so within this class such a dialog closes only through the return button or
	/// SetAutoCloseTime.
	/// </summary>
	private eResult DrawDialog_NoButton()
	{
		msg.DrawGuiMsg();
		msg2.DrawGuiMsg();
		msg3.DrawGuiMsg();	
		
		return eResult.NO_CHANGE;
	}


	/// <summary>
	/// Delegate for dialogs with buttons. It draws the messages, the optional text field and check
	/// box, and the divider line, then hands off to the layout method for the current type. It
	/// returns the clicked button's result, or NO_CHANGE.
	/// </summary>
	private eResult DrawDialog()
	{
		float window_width = 0;
		float window_height = 0;


		if(dialogType == eDialogType.WINDOW_S)
		{
			window_width = WindowS_全体_幅;
			window_height = WindowS_全体_高さ;
		}
		else if(dialogType == eDialogType.WINDOW_M)
		{
			window_width = WindowM_全体_幅;
			window_height = WindowM_全体_高さ;
		}
		else if(dialogType == eDialogType.WINDOW_L)
		{
			window_width = WindowL_全体_幅;
			window_height = WindowL_全体_高さ;
		}
		else if(dialogType == eDialogType.WINDOW_LL)
		{
			window_width = WindowLL_全体_幅;
			window_height = WindowLL_全体_高さ;
		}

		msg.DrawGuiMsg();
		msg2.DrawGuiMsg();
		msg3.DrawGuiMsg();

		// 入力部ボックスのみ
		if(bInputField)
		{
			// The field's return value is written back on every pass. This is how InputText
			// follows what the user types, cut off at 入力BOX最大文字数.
			inputText = GUI.TextField(new Rect(入力BOX領域_X, 入力BOX領域_Y, 入力BOX領域_幅, 入力BOX領域_高さ), inputText, 入力BOX最大文字数);
		}

		// チョイス部ボックスのみ
		if(bCheckBox)
		{
			// WINDOW_L uses the _L rows for both the visible box and the hit area. Every other
			// type uses the _M rows.
			float cy = CheckBOX領域_Y_M;
			float cay = CheckBOX領域当たり_Y_M;
			if(dialogType == eDialogType.WINDOW_L)
			{
				cy = CheckBOX領域_Y_L;
				cay = CheckBOX領域当たり_Y_L;
			}
			// The same bToggle goes through two toggles in turn. The first is the visible skinned
			// box, and the second is an invisible area with an empty style. A click in either
			// flips the value, and the second call receives the first call's result.
			bToggle = GUI.Toggle(new Rect(CheckBOX領域_X, cy, CheckBOX領域_幅, CheckBOX領域_高さ), bToggle, string.Empty);

			bToggle = GUI.Toggle(new Rect(CheckBOX領域当たり_X, cay, CheckBOX領域当たり_幅, CheckBOX領域当たり_高さ), bToggle, string.Empty, new GUIStyle());
			// GUI.changed is true when a control has changed during this GUI pass, which here
			// means chiefly either toggle. This plays the check box sound, even when sounds are
			// muted.
			if(GUI.changed == true)
			{
				Common.GetComSound().SetCheckBox();
			}

			// The label starts 4 to the right of the box. With the defaults, X is 94 + 26 + 4 =
			// 124, and the width is the 260 borrowed from the input box.
			GUI.Label(new Rect(CheckBOX領域_X + CheckBOX領域_幅 + 4, cy, 入力BOX領域_幅, CheckBOX領域_高さ), strCheckBox);
		}

		if(dialogType != eDialogType.WINDOW_LL)
		{
			// A one-pixel line across the full window width, 境界線_オフセット_Y above the bottom.
			// WINDOW_LL dialogs skip it.
			GUI.Box(new Rect(0, window_height - 境界線_オフセット_Y, window_width, 1), new GUIContent(), windowBorder);
		}
		eResult pressRsl = eResult.NO_CHANGE; 
		if(dialogType == eDialogType.WINDOW_S)
		{
			pressRsl = DrawDialogButton_WindowS();
		}
		else if(dialogType == eDialogType.WINDOW_M)
		{
			pressRsl = DrawDialogButton_WindowM();
		}
		else if(dialogType == eDialogType.WINDOW_L)
		{
			pressRsl = DrawDialogButton_WindowL();
		}
		else if(dialogType == eDialogType.WINDOW_LL)
		{
			pressRsl = DrawDialogButton_WindowLL();
		}

		return pressRsl;
	}


	/// <summary>
	/// Handles one or two buttons. Any other count draws nothing and returns NO_CHANGE. The first
	/// button is disabled when its own flag is off or an unticked check box is shown. Later buttons
	/// check only bGuiEnabled and their own flag, so the check box gates only index 0. A click
	/// plays that button's sound, starts CloseDialogFade and returns its result at once, skipping
	/// any buttons after it.
	/// </summary>
	private eResult DrawDialogButton_WindowS()
	{
		if(buttonInfoList.Count == 1)
		{
			// GUI.enabled is only ever switched off here, so a running fade (bGuiEnabled false)
			// keeps the button disabled even when this condition is false.
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowS_ボタン1_X, WindowS_ボタン1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			// Restores the pass-wide enabled state after the single button, so later GUI calls in
			// OnGUI are not left disabled.
			GUI.enabled = bGuiEnabled;
		}
		else if(buttonInfoList.Count == 2)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowS_ボタン2_1_X, WindowS_ボタン2_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			// Combining with bGuiEnabled keeps the fade-time lockout while applying the second
			// button's own flag. This also undoes any disabling done for the first button.
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowS_ボタン2_2_X, WindowS_ボタン2_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
		}
		
		
		return eResult.NO_CHANGE;
		
	}


	/// <summary>
	/// Same scheme as the WINDOW_S method, but it also supports three buttons, placed at 3_1, 3_2
	/// and 3_3 from left to right. Counts above three draw nothing.
	/// </summary>
	private eResult DrawDialogButton_WindowM()
	{
		if(buttonInfoList.Count == 1)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowM_ボタン1_X, WindowM_ボタン1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled;
		}
		else if(buttonInfoList.Count == 2)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowM_ボタン2_1_X, WindowM_ボタン2_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowM_ボタン2_2_X, WindowM_ボタン2_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
		}
		else if(buttonInfoList.Count == 3)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowM_ボタン3_1_X, WindowM_ボタン3_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowM_ボタン3_2_X, WindowM_ボタン3_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[2].isEnable;
			if(GUI.Button(new Rect(WindowM_ボタン3_3_X, WindowM_ボタン3_3_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[2].style))
			{
				PlaySeResult( buttonInfoList[2].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[2].result;
			}
		}

		return eResult.NO_CHANGE;
	
	}


	/// <summary>
	/// WINDOW_L version of the same one-to-three button layout, with the button row at the WindowL
	/// Y values (208 by default).
	/// </summary>
	private eResult DrawDialogButton_WindowL()
	{
		if(buttonInfoList.Count == 1)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowL_ボタン1_X, WindowL_ボタン1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled;
		}
		else if(buttonInfoList.Count == 2)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowL_ボタン2_1_X, WindowL_ボタン2_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowL_ボタン2_2_X, WindowL_ボタン2_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
		}
		else if(buttonInfoList.Count == 3)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowL_ボタン3_1_X, WindowL_ボタン3_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowL_ボタン3_2_X, WindowL_ボタン3_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[2].isEnable;
			if(GUI.Button(new Rect(WindowL_ボタン3_3_X, WindowL_ボタン3_3_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[2].style))
			{
				PlaySeResult( buttonInfoList[2].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[2].result;
			}
		}

		return eResult.NO_CHANGE;

	}


	/// <summary>
	/// WINDOW_LL version of the same layout, using the WindowLL positions (row at 336 by default).
	/// </summary>
	private eResult DrawDialogButton_WindowLL()
	{
		if(buttonInfoList.Count == 1)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowLL_ボタン1_X, WindowLL_ボタン1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled;
		}
		else if(buttonInfoList.Count == 2)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowLL_ボタン2_1_X, WindowLL_ボタン2_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowLL_ボタン2_2_X, WindowLL_ボタン2_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
		}
		else if(buttonInfoList.Count == 3)
		{
			if((bCheckBox == true && bToggle == false) || buttonInfoList[0].isEnable == false )
			{
				GUI.enabled = false;
			}
			if(GUI.Button(new Rect(WindowLL_ボタン3_1_X, WindowLL_ボタン3_1_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
			{
				PlaySeResult( buttonInfoList[0].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[0].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[1].isEnable;
			if(GUI.Button(new Rect(WindowLL_ボタン3_2_X, WindowLL_ボタン3_2_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
			{
				PlaySeResult( buttonInfoList[1].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[1].result;
			}
			GUI.enabled = bGuiEnabled && buttonInfoList[2].isEnable;
			if(GUI.Button(new Rect(WindowLL_ボタン3_3_X, WindowLL_ボタン3_3_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[2].style))
			{
				PlaySeResult( buttonInfoList[2].result );
				StartCoroutine("CloseDialogFade");
				return buttonInfoList[2].result;
			}
		}
		
		return eResult.NO_CHANGE;
		
	}


	/// <summary>
	/// Centres the window on the screen, then scales it about its own centre so it stays centred at
	/// any ratio. For example, a 960 by 640 screen and a 340 by 180 window give a rect at (310,
	/// 230), and with a ratio of 2 the window grows outward from (480, 320). Inside the group,
	/// coordinates are relative to the window's top-left corner. The box is drawn with the guiSkin
	/// box background chosen in SetDialogType.
	/// </summary>
	protected void BeginGroup()
	{
		float window_width = 0;
		float window_height = 0;

		if(dialogType == eDialogType.WINDOW_S)
		{
			window_width = WindowS_全体_幅;
			window_height = WindowS_全体_高さ;
		}
		else if(dialogType == eDialogType.WINDOW_M)
		{
			window_width = WindowM_全体_幅;
			window_height = WindowM_全体_高さ;
		}
		else if(dialogType == eDialogType.WINDOW_L)
		{
			window_width = WindowL_全体_幅;
			window_height = WindowL_全体_高さ;
		}
		else if(dialogType == eDialogType.WINDOW_LL)
		{
			window_width = WindowLL_全体_幅;
			window_height = WindowLL_全体_高さ;
		}

		Rect rct = new Rect(Common.ScreenWidth/2 - window_width * 0.5f, Common.ScreenHeight/2 - window_height * 0.5f, window_width, window_height);
		GUIUtility.ScaleAroundPivot(resoScale, rct.center);
		GUI.BeginGroup(rct);
		GUI.Box(new Rect(0, 0, window_width, window_height), string.Empty);
	}

	/// <summary>
	/// Must pair with each BeginGroup call in the same GUI pass. Unity's GUI requires balanced
	/// BeginGroup and EndGroup calls.
	/// </summary>
	protected void EndGroup()
	{
		GUI.EndGroup();
	}

	/// <summary>
	/// Maps a button type to the result it returns and its textures. Hover and active share the
	/// _HOV texture, so a pressed button looks the same as a hovered one. An unlisted type logs an
	/// error but is still appended, with a style that has no backgrounds and a result left at the
	/// enum's default value.
	/// </summary>
	private void SetButtonInfo(eButtonType buttonType, bool _enable)
	{
		ButtonInfo bi;
		bi = new ButtonInfo();
		GUIStyle style = new GUIStyle();

		switch(buttonType)
		{
		case eButtonType.OK:
			bi.result = eResult.PRESS_OK;
			style.normal.background = this.textureList[(int)enTexture.OK_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.OK_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.OK_BTN_HOV ];
			break;

		case eButtonType.CANCEL:
			bi.result = eResult.PRESS_CANCEL;
			style.normal.background = this.textureList[(int)enTexture.CANCEL_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.CANCEL_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.CANCEL_BTN_HOV ];
			break;
		
		case eButtonType.YES:
			bi.result = eResult.PRESS_YES;
			style.normal.background = this.textureList[(int)enTexture.YES_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.YES_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.YES_BTN_HOV ];
			break;

		case eButtonType.NO:
			bi.result = eResult.PRESS_NO;
			style.normal.background = this.textureList[(int)enTexture.NO_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.NO_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.NO_BTN_HOV ];
			break;

		case eButtonType.BUY:
			bi.result = eResult.PRESS_BUY;
			style.normal.background = this.textureList[(int)enTexture.BUY_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.BUY_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.BUY_BTN_HOV ];
			break;
		case eButtonType.BUY_ONLY:
			bi.result = eResult.PRESS_BUY_ONLY;
			style.normal.background = this.textureList[(int)enTexture.BUYONLY_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.BUYONLY_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.BUYONLY_BTN_HOV ];
			break;
		case eButtonType.BUY_POINT:
			bi.result = eResult.PRESS_BUY_POINT;
			style.normal.background = this.textureList[(int)enTexture.BUYPOINT_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.BUYPOINT_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.BUYPOINT_BTN_HOV ];
			break;
		case eButtonType.BUY_USE:
			bi.result = eResult.PRESS_BUY_USE;
			style.normal.background = this.textureList[(int)enTexture.BUYUSE_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.BUYUSE_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.BUYUSE_BTN_HOV ];
			break;

		case eButtonType.LIMIT:
			bi.result = eResult.PRESS_LIMIT;
			style.normal.background = this.textureList[(int)enTexture.LIMIT_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.LIMIT_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.LIMIT_BTN_HOV ];
			break;

		case eButtonType.FUEL_1:
			bi.result = eResult.PRESS_FUEL_1;
			style.normal.background = this.textureList[(int)enTexture.FUEL_1_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.FUEL_1_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.FUEL_1_BTN_HOV ];
			break;
		case eButtonType.FUEL_2:
			bi.result = eResult.PRESS_FUEL_2;
			style.normal.background = this.textureList[(int)enTexture.FUEL_2_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.FUEL_2_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.FUEL_2_BTN_HOV ];
			break;
		case eButtonType.FUEL_3:
			bi.result = eResult.PRESS_FUEL_3;
			style.normal.background = this.textureList[(int)enTexture.FUEL_3_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.FUEL_3_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.FUEL_3_BTN_HOV ];
			break;

		case eButtonType.SEARCH_NAME:
			bi.result = eResult.PRESS_SEARCH_NAME;
			style.normal.background = this.textureList[(int)enTexture.SEARCH_NAME_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.SEARCH_NAME_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.SEARCH_NAME_BTN_HOV ];
			break;
		case eButtonType.SEARCH_RANK:
			bi.result = eResult.PRESS_SEARCH_RANK;
			style.normal.background = this.textureList[(int)enTexture.SEARCH_RANK_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.SEARCH_RANK_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.SEARCH_RANK_BTN_HOV ];
			break;

		case eButtonType.HANGAME_ID:
			bi.result = eResult.PRESS_HANGAME_ID;
			style.normal.background = this.textureList[(int)enTexture.HANGAME_ID_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.HANGAME_ID_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.HANGAME_ID_BTN_HOV ];
			break;

		case eButtonType.SMART_PHONE:
			bi.result = eResult.PRESS_SMART_PHONE;
			style.normal.background = this.textureList[(int)enTexture.SMART_PHONE_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.SMART_PHONE_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.SMART_PHONE_BTN_HOV ];
			break;

		case eButtonType.DECK_CLOSE:
			bi.result = eResult.PRESS_DECK_CLOSE;
			style.normal.background = this.textureList[(int)enTexture.DECK_CLOSE_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.DECK_CLOSE_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.DECK_CLOSE_BTN_HOV ];
			break;

		case eButtonType.DECK_DIVISION:
			bi.result = eResult.PRESS_DECK_DIVISION;
			style.normal.background = this.textureList[(int)enTexture.DECK_DIVISION_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.DECK_DIVISION_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.DECK_DIVISION_BTN_HOV ];
			break;
		case eButtonType.DECK_OPEN:
			bi.result = eResult.PRESS_DECK_OPEN;
			style.normal.background = this.textureList[(int)enTexture.DECK_OPEN_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.DECK_OPEN_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.DECK_OPEN_BTN_HOV ];
			break;
		case eButtonType.USE:
			bi.result = eResult.PRESS_USE;
			style.normal.background = this.textureList[(int)enTexture.USE_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.USE_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.USE_BTN_HOV ];
			break;	
		case eButtonType.BUYGP:
			bi.result = eResult.PRESS_BUYGP;
			style.normal.background = this.textureList[(int)enTexture.BUYGP_BTN     ];
			style.hover.background  = this.textureList[(int)enTexture.BUYGP_BTN_HOV ];
			style.active.background = this.textureList[(int)enTexture.BUYGP_BTN_HOV ];
			break;
							
		default:
			nsCommon.ComDebugLog.LogError("not button type " + buttonType);
			break;
		}

		bi.style = style;




		// The enable flag is fixed when the button is added, and nothing in this class changes it
		// afterwards.
		bi.isEnable = _enable;

		// Appending sets the button's index, and the index decides its slot and whether the check
		// box gates it (index 0 only).
		buttonInfoList.Add(bi);
	}

	/// <summary>
	/// Chooses the click sound for a result. CANCEL and NO play the cancel sound, and the other
	/// listed results play the OK sound. BUY, BUY_ONLY, BUY_POINT and BUY_USE are not listed and
	/// play nothing here. bMuteSE is not checked.
	/// </summary>
	private void PlaySeResult(eResult resultType)
	{
		if(resultType == eResult.PRESS_OK)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_CANCEL)
		{
			Common.GetComSound().SetCancel();
		}
		else if(resultType == eResult.PRESS_YES)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_NO)
		{
			Common.GetComSound().SetCancel();
		}
		else if(resultType == eResult.PRESS_LIMIT)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_FUEL_1)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_FUEL_2)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_FUEL_3)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_SEARCH_NAME)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_SEARCH_RANK)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_HANGAME_ID)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_SMART_PHONE)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_RETURN)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_DECK_CLOSE)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_DECK_DIVISION)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_DECK_OPEN)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_USE)
		{
			Common.GetComSound().SetOk();
		}
		else if(resultType == eResult.PRESS_BUYGP)
		{
			Common.GetComSound().SetOk();
		}
	}

	/// <summary>
	/// Turns the full-screen backdrop on or off. Call it after Initialize, because Initialize sets
	/// the backdrop back on.
	/// </summary>
	public void SetBGDraw( bool bgDraw){
		this.bBGDraw = bgDraw;
	}
	
}
