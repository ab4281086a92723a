/*
 * Shows a fading, scrollable list of user names as buttons. Picking a name stores its index in the
 * static SelectItemNo and closes the dialog, while the close button closes it and leaves the value
 * at -1. Initialize must run first to load the five textures and the name array and to reset the
 * selection. Positions and sizes come from the public fields, and Draw creates only the buttons
 * around the visible part of the list.
 */
using UnityEngine;
using nsCommon;
using nsGUI;

/// <summary>
/// スクロールのボタンリスト
/// </summary>
public class MenuDialogScrollButtonList : MenuDialog_Base
{
    /// <summary>
    /// Used both as the number of textures loaded and as the size of the window of rows that Draw
    /// creates.
    /// </summary>
    private const int ITEM_DRAW_NUM = 5;

    public int 閉じるボタンX;
    public int 閉じるボタンY;

    public int 背景X;
    public int 背景Y;

    public int スクロールエリアX;
    public int スクロールエリアY;
    public int スクロールエリア幅;
    public int スクロールエリア高さ;

    public int 項目ボタンX;
    public int 項目ボタンY;
    public int 項目ボタン幅;
    public int 項目ボタン高さ;

    public int 見出しX;
    public int 見出しY;
    
    public int フェイクバーX;
    public int フェイクバーY;

    private Texture2D[] textureList;

    private string[] userNameList;

    // スクロールGUI
    private ScrollGUI scrollGUI;

    private GUIStyle workStyle = new GUIStyle();

    /// <summary>
    /// Static, so the last choice stays readable after the dialog is destroyed; -1 means the dialog
    /// closed without a choice.
    /// </summary>
    private static int selectItemNo;
    
    /// <summary>
    /// プロパティ
    /// </summary>
    public static int SelectItemNo
    {
        get { return selectItemNo; }
    }

    /// <summary>
	/// 初期化
	/// </summary>
	public void Initialize(string[] argUserName)
	{
		// リソースから色々な画像を取ってくる
		int num = ITEM_DRAW_NUM;
		textureList = new Texture2D[num];
		for(int i=0; i<num; i++)
		{
			// Texture 0 is the full-screen backdrop, 1 the dialog background and 2 the heading; 3
			// and 4 are the close button's normal and hover images.
			textureList[i] = Common.GetResources().Container(UnityResources.eType.SCROLL_BUTTON_LIST_DIALOG).Data((short)i).Obj as Texture2D;
		}

        userNameList = argUserName;

        if (scrollGUI == null)
        {
            scrollGUI = new ScrollGUI();
        }


		// ダイアログの結果を未定に
		result = eResult.NO_CHANGE;

		// フェードインするように
		fadeState = eFadeState.OPEN;


        selectItemNo = -1;

        Common.GetComSound().SetWindowOn();
    }

    public virtual void Start()
    {
        
    }
	/// <summary>
	/// アップデート
	/// </summary>
	public virtual void Update()
	{
		if(fadeState == eFadeState.IDLE)
		{
            scrollGUI.Update();
		}
		else if(fadeState == eFadeState.OPEN)
		{	// フェードイン
			alpha += Time.deltaTime/fadeTime;
			if(alpha > 1.0f)
			{	// フェードイン終了
				alpha = 1.0f;
				fadeState = eFadeState.IDLE;
			}
		}
		else if(fadeState == eFadeState.CLOSE)
		{	// フェードアウト
			alpha -= Time.deltaTime/fadeTime;
			if(alpha < 0.0f)
			{	// フェードアウト終了
				alpha = 0.0f;
				fadeState = eFadeState.IDLE;
			}
		}
	}
	
	
	/// <summary>
	/// OnGUI
	/// </summary>
	public virtual void OnGUI()
	{		
  		//バグでつける空のStyle付ける
		GUI.skin.box.normal.background = null;
		
		GUI.skin = null;
		GUI.depth = 5;
		
		// フェード
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);

		GUI.DrawTexture(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), textureList[0]);

		// While a fade runs, GUI.enabled is false, so the list buttons, the scroll area and the
		// close button ignore input.
		bGuiEnabled = (fadeState == eFadeState.IDLE);
		GUI.enabled	= bGuiEnabled;

		// 解像度復旧（高さに合わせて幅を伸ばしてます）
		Common.SetupResolutionForGUI();
		
		// ダイアログの描画
		Draw();

	}
	
	/// <summary>
	/// 破棄時
	/// </summary>
	public virtual void OnDestroy()
	{
		// テクスチャを破棄
		int num = ITEM_DRAW_NUM;
		if(textureList != null)
		{
			for(int i=0; i<num; i++)
			{
				textureList[i] = null;
			}
			textureList = null;
		}

		// 結果を確定
		result = eResult.CLOSE;

		
		// Releases assets that are no longer referenced now that textureList has been dropped.
		UnityEngine.Resources.UnloadUnusedAssets();
	}


	/// <summary>
	/// ダイアログの描画
	/// </summary>
	private void Draw()
	{
		Texture2D tex = textureList[1];
		workStyle.normal.background = tex;
		workStyle.hover.background = null;
        // The background is drawn as a Box with workStyle so its texture appears at its own size;
        // hover is cleared so it does not change under the mouse.
        GUI.Box(new Rect(背景X, 背景Y, tex.width, tex.height), string.Empty, workStyle);

        tex = textureList[2];
        GUI.DrawTexture(new Rect(見出しX, 見出しY, tex.width, tex.height), tex);
		// スタイルを元に戻す
		GUI.skin = guiSkin;
		
		int userNum = userNameList.Length;
		// スクロールエリアの表示領域設定
		scrollGUI.SetViewArea(スクロールエリアX, スクロールエリアY, スクロールエリア幅, スクロールエリア高さ);
				
		// スクロールエリアの表示内容領域の大きさを設定
		scrollGUI.SetContentArea(スクロールエリアX, スクロールエリアY, スクロールエリア幅, userNum * 項目ボタン高さ);

		scrollGUI.SetFakeVerticalScrollbar(フェイクバーX, フェイクバーY);

		scrollGUI.Begin(GUI.enabled);

		
		// 最下項目まで行かないように
		float boxHeight = userNum * 項目ボタン高さ;
		// Row height is boxHeight / userNum, so startNum is the first row under the scroll offset.
		// For example, a row height of 40 and a scroll of 130 give 3, and rows 3 to 8 are drawn.
		int startNum = (int)(scrollGUI.ScrollPos.y / (boxHeight / userNum));
		int endNum = startNum + ITEM_DRAW_NUM + 1;

		if(userNum < ITEM_DRAW_NUM)
		{
			endNum = userNum;
		}
		else if(startNum > userNum - ITEM_DRAW_NUM-1)
		{
			// Keeps the window inside the list: with 10 users, a start of 7 is pulled back to 4,
			// and its end of 13 is clamped to 10 below.
			startNum = userNum - ITEM_DRAW_NUM-1;
		}
		
		if(startNum < 0)
		{
			startNum = 0;
		}
		
		if(endNum > userNum)
		{
			endNum = userNum;
		}
		
		// 項目ボタン
		for(int i = startNum; i < endNum; i++)
		{
		    // Each button is placed at its full-list position, so the scroll offset lines it up;
		    // only rows from startNum to endNum are created.
		    if(GUI.Button(new Rect(項目ボタンX, 項目ボタンY + i*項目ボタン高さ, 項目ボタン幅, 項目ボタン高さ), userNameList[i]))
		    {
		        Common.GetComSound().SetWindowOn();
		        // The index is stored before CloseDialog so that SelectItemNo is already set when
		        // the dialog closes.
		        selectItemNo = i;
				CloseDialog();	// ダイアログを閉じる
		    }
		}
		
		scrollGUI.End();
		
		// スタイルを元に戻す
		GUI.skin = null;
		
		// 閉じるボタン
		tex = textureList[3];
		// workStyle is shared: here it switches to the close button's images, and Draw sets it
		// back for the background on the next pass.
		workStyle.normal.background = textureList[3];
		workStyle.hover.background = textureList[4];
		
		// Closing here leaves selectItemNo at -1, so callers can tell it apart from a picked name.
		if(GUI.Button(new Rect(閉じるボタンX, 閉じるボタンY, tex.width, tex.height), string.Empty, workStyle))
		{
			Common.GetComSound().SetWindowOff();
			CloseDialog();	// ダイアログを閉じる
		}

	}
}
