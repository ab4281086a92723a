/// <summary>
/// Holds eleven public integer fields, all set to 0 by the constructor through Initialize, named
/// for message byte size, data offset, font, text alignment, anchor, default size, color, line
/// spacing, command count and word count.
/// </summary>
public class MessageHeaderData
{
    public int m_MsgByteSize;
    public int m_DataOfs;
    public int m_FontTypeId;
    public int m_TextHAlignId;
    public int m_TextVAlignId;
    public int m_TextAnchorId;
    public int m_FontDefaultDispSize;
    public int m_FontDefaultColor;
    public int m_LineSpace;
    public int m_CommandNum;
    public int m_WordNum;
    public MessageHeaderData() { Initialize(); }

    void Initialize()
    {
        m_MsgByteSize = 0;
        m_DataOfs = 0;
        m_FontTypeId = 0;
        m_TextHAlignId = 0;
        m_TextVAlignId = 0;
        m_TextAnchorId = 0;
        m_FontDefaultDispSize = 0;
        m_FontDefaultColor = 0;
        m_LineSpace = 0;
        m_CommandNum = 0;
        m_WordNum = 0;
    }
}
