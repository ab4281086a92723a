using UnityEngine;
using nsMenu;

/// <summary>
/// メニューウィンドウ基底クラス
/// </summary>
public class MenuWindow_Base : MonoBehaviour
{
	public GUISkin	guiSkin;

	protected MenuMain			refMenuMain;
	protected MenuNetMain		refMenuNetMain;
	protected MenuDisp2dMain	refDispMain;

	protected MenuData.eScene	prevScene;
	
	public void CloseWindow()
	{
		// This destroys the whole GameObject holding this window, not just the component.
		Object.Destroy(gameObject);
	}

	/// <summary>
	/// 各マネージャー値のセット
	/// menu_main.MenuControl()から呼び出し
	/// </summary>
	public void SetMenuControlRefer(MenuMain menuMain, MenuNetMain menuNetMain, MenuDisp2dMain dispMain)
	{
		// These references stay null until this method is called, so subclasses must not use them
		// before then.
		refMenuMain		= menuMain;
		refMenuNetMain	= menuNetMain;
		refDispMain		= dispMain;
	}
}
