/*
 * Shows a card-pack purchase confirmation dialog with a yes/no choice. Start routes drawing to
 * DrawDialogPackBuy, and OnGUI calls it each GUI pass inside the dialog group, keeping its return
 * value in result. OpenDialogPackBuy must run before the first draw, because it creates msgSub,
 * sets both messages and adds the two buttons that the draw method reads.
 */
using UnityEngine;
using nsCommon;
using nsResource;
using nsMsgEnum;

public class MenuDialogArmInfo : MenuDialogCommon
{
    /// <summary>
    /// These values match the literal cases 0, 1 and 2 in the termType switch of OpenDialogPackBuy.
    /// </summary>
    const short                                     TERMS_TYPE_TP   = 0;
    const short                                     TERMS_TYPE_GP   = 1;
    const short                                     TERMS_TYPE_ST   = 2;

    public const float                  WINDOW_PACK_BUY_CONFILM_Y_X = 78;
    public const float                  WINDOW_PACK_BUY_CONFILM_Y_Y = 100;
    public const float                  WINDOW_PACK_BUY_CONFILM_N_X = 264;
    public const float                  WINDOW_PACK_BUY_CONFILM_N_Y = 100;

    public const int                    MSG_Y = 50;
    public const int                    MSG_SUB_Y = 180;
    
    /// <summary>
    /// Null until OpenDialogPackBuy creates it; DrawDialogPackBuy dereferences it on every pass.
    /// </summary>
    private GuiMessage                  msgSub = null;

    public override void Start()
    {
        delegateOnGUI = DrawDialogPackBuy;
    }

    public override void OnGUI()
    {
        GUI.depth = 5;
        GUI.skin = guiSkin;

        // Covers the whole screen with the first texture before resolution scaling is applied, so
        // it is drawn in raw screen coordinates.
        GUI.DrawTexture(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), textureList[0]);

        Common.SetupResolutionForGUI();

        BeginGroup();

        if(delegateOnGUI != null)
        {
            result = delegateOnGUI();
        }

        EndGroup();

        // Clearing the skin keeps it from carrying over to other OnGUI code that runs after this
        // dialog.
        GUI.skin = null;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public static GameObject InstanceArmInfo()
    {
        return Instance(DialogResource.eType.SCRIPT_OBJ_ARM_INFO);
    }

    public void OpenDialogPackBuy(int packId, int termType, params object[] cmdArgs)
    {
        Initialize();

        SetDialogType(eDialogType.WINDOW_L);

        msgSub = new GuiMessage();
        MsgEnumData.eMsgNum[] id = new MsgEnumData.eMsgNum[]
                                    { MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_BASIC, 
                                    MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_CHARA_G, 
                                    MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_CHARA_S, 
                                    MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_CHARA_SET, 
                                    MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_SPECIAL_G, 
                                    MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_SPECIAL_S,
                                    MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_HELP_EVENT};
        // packId indexes the seven-entry array, so only 0 to 6 are valid; any other value throws
        // IndexOutOfRangeException.
        msgSub.SetMessage( id[packId], WindowL_全体_幅 / 2, MSG_SUB_Y, cmdArgs);

        // A termType outside 0 to 2 matches no case, so msg is left as it was before this call.
        switch(termType)
        {
            case 0:
                msg.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_CONFILM_TP, WindowL_全体_幅 / 2, MSG_Y, cmdArgs);
                break;
            case 1:
                msg.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_CONFILM_GP, WindowL_全体_幅 / 2, MSG_Y, cmdArgs);
                break;
            case 2:
                msg.SetMessage(MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_CONFILM_ST, WindowL_全体_幅 / 2, MSG_Y, cmdArgs);
                break;
        }
        
        AddButton(eButtonType.YES);
        AddButton(eButtonType.NO);
    }

    private eResult DrawDialogPackBuy()
    {
        msg.DrawGuiMsg();

        msgSub.DrawGuiMsg();

        eResult result = eResult.NO_CHANGE;

        // Because of the else-if, at most one button is handled per pass; either one starts the
        // fade-out and returns that button's stored result.
        if(GUI.Button(new Rect(WINDOW_PACK_BUY_CONFILM_Y_X, WINDOW_PACK_BUY_CONFILM_Y_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[0].style))
        {
            StartCoroutine("CloseDialogFade");
            result = buttonInfoList[0].result;
        }
        else
        if(GUI.Button(new Rect(WINDOW_PACK_BUY_CONFILM_N_X, WINDOW_PACK_BUY_CONFILM_N_Y, ボタン_幅, ボタン_高さ), new GUIContent(), buttonInfoList[1].style))
        {
            StartCoroutine("CloseDialogFade");
            result = buttonInfoList[1].result;
        }

       // NO_CHANGE is returned on every pass where neither button was clicked.
       return result;
    }


}
