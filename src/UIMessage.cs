/*
 * Text element in the UIBase tree that wraps a Message object. SetMessage hands Message either a
 * message ID with replacement arguments or a raw string, together with the current position.
 * Setters store their value and call UpdateReq, and the draw flag follows the parent's visibility.
 * Initialize creates the Message, so it has to run before SetMessage or any visibility update.
 */
using UnityEngine;
using System.Security.Cryptography;
using nsMsgEnum;

/// <summary>
/// UI用Messageデータ
/// trans.nameにPositionなどの情報を使用しているので、認識しないmessageID指定使用したいときは調整必要
/// </summary>
public class UIMessage : UIBase
{
    private Message     m_message   = null;

    private string      m_message_str = null;           // 文字列で指定したときのMSG

    private MsgEnumData.eMsgNum m_eMsg;

    private Vector2     m_position  = Vector2.zero;

    private TextAlignment   m_TextAlignment;
    private TextAnchor      m_TextAnchor;

    public UIMessage() {}

    public override void Initialize()
    {
        base.Initialize();

        m_message   = new Message();

        m_position  = Vector2.zero;
    }

    public override void Destroy()
    {
        base.Destroy();
    }

    protected override void _Update()
    {
        base._Update();
    }

    // 表示のON/OFF
    protected override void UpdateVisible()
    {
        // The draw flag is set from isParentVisible before the base update runs.
        if( isParentVisible == true ){
            m_message.SetDrawFlag( true );
        }
        else{
            m_message.SetDrawFlag( false );
        }

        base.UpdateVisible();
    }

    // 押下状態
    protected override void UpdateEnable()
    {
        base.UpdateEnable();
    }

    // MessageIDでMessage指定
    // hArgs: 置換パラメータ Arg1...
    public void SetMessage( MsgEnumData.eMsgNum hMsgId, params object[] hArgs )
    {
        m_eMsg  = hMsgId;

        // The position is truncated to whole pixels. Unlike the string overload, this one does not
        // apply the current anchor or alignment.
        m_message.SetMessage( m_eMsg, (int)Position.x, (int)Position.y, hArgs );

        UpdateReq();
    }

    // 直接文字列で指定
    public void SetMessage( string hMsg )
    {
        m_message_str   = hMsg;

        // Anchor and alignment are read now, so set them before calling this overload.
        m_message.SetMessage( m_message_str, (int)Position.x, (int)Position.y );
        m_message.SetMsgAnchor( TextAnchor );
        m_message.SetMsgAlign( TextAlignment );

        UpdateReq();
    }


    // Position
    public Vector2  Position
    {
        get { return m_position; }
        // Message only receives the position inside SetMessage, so a new position reaches it at
        // the next SetMessage call.
        set
        {
            m_position  = value;
            UpdateReq();
        }
    }

    public Message MessageIns
    {
        get { return m_message; }
    }

    // TextAlignment
    public TextAlignment TextAlignment
    {
        get { return m_TextAlignment; }
        set
        {
            m_TextAlignment = value;
            UpdateReq();
        }
    }

    // TextAnchor
    public TextAnchor TextAnchor
    {
        get { return m_TextAnchor; }
        set
        {
            m_TextAnchor = value;
            UpdateReq();
        }
    }


}
