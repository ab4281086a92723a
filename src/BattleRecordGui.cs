/*
 * Holds the pair of GUI messages for one battle record row, the elapsed-day text and the event
 * text, and releases both together.
 */
using nsGUI;
/// <summary>
/// 戦歴グラフィック用パラメータ
/// </summary>
public class BattleRecordGui
{

    public GuiMessage m_DayMsg;       // 日付メッセージ
    public GuiMessage m_ContentMsg;   // 内容メッセージ

    public BattleRecordGui()
    {
        m_DayMsg = new GuiMessage();
        m_ContentMsg = new GuiMessage();
    }

    public void Release()
    {
        m_DayMsg.Release();
        m_ContentMsg.Release();
        m_DayMsg = null;
        m_ContentMsg = null;
    }
}
