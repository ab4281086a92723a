/*
 * Builds a list dialog from a set of area ids, lets the user pick one area or cancel, and reports
 * the choice through one of two callbacks. The constructor instantiates the window prefab, and
 * Initialize must run before Setup or Open because it creates the scroll, message and cancel
 * button elements. Setup fills the scroll with one button per area id. A click stores the id (or
 * -1 for cancel) and closes the window. The window's close delegate, OnCloseButton, then calls the
 * enter or cancel callback based on that stored value.
 */
using UnityEngine;
using nsCommon;
using nsMsgEnum;

public class StrongholdAreaSelectDialog
{
    public delegate void CancelDelegate();
    public delegate void EnterDelegate(int _ariaId);

    private StrongholdAreaListElementImage m_ScrollBg;
    private StrongholdAreaListElementScroll m_scroll;
    private StrongholdAreaListElementMessage m_Message;
    /// <summary>
    /// -1 means no area was chosen, and isCancel and OnCloseButton both test for it. An area id of
    /// -1 would therefore be indistinguishable from a cancel.
    /// </summary>
    private int m_SelectAreaId;

    private StrongholdAreaListElementButton m_CancelButton;
    private StrongholdSelectDialogWindow m_DialogWindow;

    private EnterDelegate m_EnterDelegate;
    private CancelDelegate m_CancelDelegate;

    public StrongholdAreaSelectDialog()
    {
        // The window is created at construction, so m_DialogWindow exists before Initialize,
        // Destroy or any property is used.
        var dialogWindowObj = GameObject.Instantiate(Common.GetResources().Container(UnityResources.eType.DIALOG).Data(56).Obj) as GameObject;
        m_DialogWindow = dialogWindowObj.GetComponent<StrongholdSelectDialogWindow>();
    }

    public void Initialize()
    {
        m_DialogWindow.Initialize();


        m_SelectAreaId = -1;

        // ウィンドウのテクスチャを設定します
        m_DialogWindow.Window = StrongholdSelectDialogWindow.enWindow.L;

        // Every close, whatever triggered it, passes through OnCloseButton, and that is the only
        // place the enter and cancel callbacks fire.
        m_DialogWindow.SetCloseDelegate(new StrongholdSelectDialogWindow.CloseDelegate(OnCloseButton));

        // スクロールのアイテムの背景を作成
        Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG).Data((int)UnityResources.QUEST_SCROLL_DIALOG_ENUM.SCROLL_CELL_BASE).Load(string.Empty, -1);

        // Load is called on the line above before Obj is read as a texture. Setup follows the same
        // order for the cell frame.
        Texture2D _Texture2D = Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG).Data((int)UnityResources.QUEST_SCROLL_DIALOG_ENUM.SCROLL_CELL_BASE).Obj as Texture2D;

        // The local variable shadows the field of the same name, and the next line copies it into
        // the field.
        var m_ScrollBg = new StrongholdAreaListElementImage();
        m_ScrollBg.Initialize(_Texture2D);
        this.m_ScrollBg = m_ScrollBg;
        this.m_DialogWindow.AddElement(m_ScrollBg, new Vector2(9f, 58f));

        // スクロール部分を作成
        var scroll = new StrongholdAreaListElementScroll();
        scroll.Initialize();
        // Size and ContentSize start out equal. Setup later replaces ContentSize with the summed
        // height of the list.
        scroll.Size = new Vector2(427, 133);
        scroll.ContentSize = new Vector2(427, 133);
        this.m_scroll = scroll;
        this.m_DialogWindow.AddElement(m_scroll, new Vector2(9f, 64f));

        // 説明を設定
        var message = new StrongholdAreaListElementMessage();
        message.Initialize();
        message.GetMessage().SetMessage(MsgEnumData.eMsgNum.MSG_ITEM_DIALOG_USE_9, 0, 0);
        this.m_Message = message;
        this.m_DialogWindow.AddElement(m_Message, new Vector2(226f, 35f));


        // キャンセルボタン
        m_CancelButton = new StrongholdAreaListElementButton();
        Texture2D texture2D = Common.GetResources().Container(UnityResources.eType.DIALOG).Data((int)UnityResources.DIALOG_ENUM.SMALL_BUTTON_NO_1).Obj as Texture2D;
        Texture2D texture2D2 = Common.GetResources().Container(UnityResources.eType.DIALOG).Data((int)UnityResources.DIALOG_ENUM.SMALL_BUTTON_NO_2).Obj as Texture2D;
        m_CancelButton.Initialize(texture2D, texture2D2);
        // Cancel passes null as its argument because OnCloseButton relies only on m_SelectAreaId
        // being -1.
        m_CancelButton.SetPushContactDelegate(new StrongholdAreaListElementButton.PushContactDelegate(this.OnCancelButton), null);
        m_CancelButton.SE = StrongholdAreaListElementButton.enSe.CANCEL;
        m_DialogWindow.AddElement(m_CancelButton, new Vector2(161f, 207f));
    }

    public void Destroy()
    {
        if (m_DialogWindow != null)
        {
            // Destroying the window's GameObject and nulling the field make a repeated call do
            // nothing.
            Object.Destroy(m_DialogWindow.gameObject);
            m_DialogWindow = null;
        }
    }

    /// <summary>
    /// Each element's height is its cell's ViewSize.y plus a 15 gap, and the trailing gap is
    /// removed at the end. For example, three cells 80 high give 3 × 95 = 285, minus 15 = 270. An
    /// empty list ends at a height of -15.
    /// </summary>
    public void Setup(int[] _areaIdList)
    {
        // スクロールの中身を破棄
        m_scroll.RemoveElementAll();

        // スクロール部分の隙間の高さ
        float changeSpaceHeight = 15.0f;
        // スクロールのサイズ
        Vector2 scrollSize = new Vector2(m_scroll.ContentSize.x, 0);

        // リストエレメントを作成
        foreach (var areaId in _areaIdList)
        {
            #region LayersInit
            StrongholdAreaListElementLayout scrollElement = new StrongholdAreaListElementLayout();

            Texture2D scrollCellFrame;
            {
                // Loaded on every pass of the loop before Obj is read, matching the pattern in
                // Initialize.
                Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG).Data((int)UnityResources.QUEST_SCROLL_DIALOG_ENUM.SCROLL_CELL_FRAME).Load(string.Empty, -1);
                scrollCellFrame = Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG).Data((int)UnityResources.QUEST_SCROLL_DIALOG_ENUM.SCROLL_CELL_FRAME).Obj as Texture2D;
            }

            Texture2D sCellFrameSelect;
            {
                sCellFrameSelect = Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG).Data((int)UnityResources.QUEST_SCROLL_DIALOG_ENUM.SCROLL_CELL_GRAB_FRAME).Obj as Texture2D;
            }

            StrongholdAreaListElementButton listElementCell = new StrongholdAreaListElementButton();
            listElementCell.Initialize(scrollCellFrame, sCellFrameSelect);
            {
                // The id is boxed as the button argument and cast back to int in OnAreaButton, so
                // the two types must match.
                int eventIndex = areaId;
                listElementCell.SetPushContactDelegate(new StrongholdAreaListElementButton.PushContactDelegate(this.OnAreaButton), eventIndex);
            }
            listElementCell.SE = StrongholdAreaListElementButton.enSe.OK;
            scrollElement.AddElement(listElementCell, new Vector2(12, 0));

            Vector2 layersViewSize = listElementCell.ViewSize;
            layersViewSize.y += changeSpaceHeight;
            scrollElement.Size = layersViewSize;

            #endregion

            #region EventInit

            // エリア名
            var aerName = new StrongholdAreaListElementMessage();
            // The name comes from the first column of AreaNameImport at row areaId, so each id
            // must fall within that table's first dimension.
            var m_AreaNameStr = nsMAP_PARAM.AreaNameImport.m_AreaNameStr[areaId, 0];
            aerName.GetMessage().SetMessage(m_AreaNameStr, 0, 0);
            
            scrollElement.AddElement(aerName, new Vector2(208, 20));

            #endregion

            m_scroll.AddElement(scrollElement);
            scrollSize.y += scrollElement.Size.y;
        }

        // 全体の高さから隙間の高さを引く
        scrollSize.y -= changeSpaceHeight;

        // Only the content height changes; the visible Size stays 427 by 133, and the scroll
        // covers the overflow.
        m_scroll.ContentSize = scrollSize;
    }

    public void Open()
    {
        // Resetting here keeps a previous pick from being reported again if the window is closed
        // without a new choice.
        m_SelectAreaId = -1;
        m_DialogWindow.Open();
    }

    public void Close()
    {
        m_DialogWindow.Close();
    }

    public bool isOpen
    {
        get
        {
            return m_DialogWindow.isOpen;
        }
    }

    public bool isCancel
    {
        get
        {
            return m_SelectAreaId == -1;
        }
    }


    public int AreaID
    {
        get
        {
            return m_SelectAreaId;
        }
    }

    private void OnAreaButton(object _arg)
    {
        int _id = (int)_arg;

        // The id is stored before Close so that OnCloseButton, run by the close, sees it and calls
        // the enter callback.
        m_SelectAreaId = _id;

        // ダイアログを閉じる
        m_DialogWindow.Close();
    }

    /// <summary>
    /// Closes without touching the selection, so the close reports whatever id is currently stored.
    /// </summary>
    private void OnEnterButton(object _arg)
    {
        // ダイアログを閉じる
        m_DialogWindow.Close();
    }

    private void OnCancelButton(object _arg)
    {

        m_SelectAreaId = -1;
        // ダイアログを閉じる
        m_DialogWindow.Close();
    }

    /// <summary>
    /// ダイアログを閉じた時の処理
    /// </summary>
    private void OnCloseButton()
    {
        // キャンセルなら
        if ( m_SelectAreaId == -1 )
        {   // キャンセルデリゲートを呼び出す
            // Both callbacks are optional; when one is unset, the close simply reports nothing.
            if ( m_CancelDelegate != null )
            {
                m_CancelDelegate();
            }
        }
        else
        {   // 決定デリゲートを呼び出す
            if (m_EnterDelegate != null)
            {
                m_EnterDelegate(m_SelectAreaId);
            }
        }
    }

    public void SetEnterDelegate( EnterDelegate _delegate)
    {
        m_EnterDelegate = _delegate;
    }

    public void SetCancelDelegate(CancelDelegate _delegate)
    {
        m_CancelDelegate = _delegate;
    }


}
