/*
 * Number display in the UIBase tree, backed by a score slot in FlashUI. Initialize registers the
 * slot under the parent image and dot ID and keeps the returned ID for every later FlashUI call.
 * It also adds this element as a child of the parent. Setters store values and call UpdateReq.
 * _Update pushes the number, spacing and side to FlashUI, and Destroy clears the slot before the
 * base cleanup.
 */
using UnityEngine;
using System.Security.Cryptography;
using nsMsgEnum;

/// <summary>
/// UI用Scoreデータ
/// trans.nameにPositionなどの情報を使用しているので、認識しないmessageID指定使用したいときは調整必要
/// </summary>
public class UIScore : UIBase
{
    private FlashUI     m_flashUI   = null;
    private int         m_flash_id  = 0;

    private int         m_spaceSize = 0;
    private int         m_scoreDisp = 0;

    private int         m_number    = 0;

    public UIScore() {}

    public void Initialize( FlashUI _flashUI, UIImage _parent, int _dot_id, int _number, int _spaceSize, int _scoreDisp )
    {
        base.Initialize();

        m_flashUI   = _flashUI;
        m_number    = _number;
        // The returned ID is the only handle to the slot and is used by every later FlashUI call.
        m_flash_id  = m_flashUI.SetScoreData( _parent.FlashID, _dot_id, m_number );

        m_spaceSize = _spaceSize;   // 間隔サイズ
        m_scoreDisp = _scoreDisp;   // 0:RIGHT 1:LEFT

        // 間隔の初期化
        m_flashUI.SetScoreSpaceSize(m_flash_id, m_spaceSize);

        // 右詰め/左づめ の初期化
        m_flashUI.SetScoreSide(m_flash_id, (short)m_scoreDisp);

        _parent.AddChild( this );
    }

    // Dot画像そのまま
    public void Initialize( FlashUI _flashUI, UIImage _parent, int _dot_id )
    {
        // Defaults: number 0, spacing 16 and display type 1.
        Initialize( _flashUI, _parent, _dot_id, 0, 16, 1 );
    }


    public override void Destroy()
    {
        m_flashUI.ClearScoreData(m_flash_id);

        base.Destroy();
    }

    public int FlashID
    {
        get { return m_flash_id; }
    }

    protected override void _Update()
    {
        // All three values are sent again on each update, so a setter's change reaches FlashUI at
        // the next _Update.
        m_flashUI.SetScoreNumber( m_flash_id, m_number );

        // 間隔の初期化
        m_flashUI.SetScoreSpaceSize(m_flash_id, m_spaceSize);
        // 右詰め/左づめ の初期化
        m_flashUI.SetScoreSide(m_flash_id, (short)m_scoreDisp);

        base._Update();

    }

    // 表示のON/OFF
    protected override void UpdateVisible()
    {
        // Slot visibility follows isParentVisible.
        if( isParentVisible == true ){
            m_flashUI.SetScoreDrawFlag( m_flash_id, true );
        }
        else{
            m_flashUI.SetScoreDrawFlag( m_flash_id, false );
        }

        base.UpdateVisible();
    }

    // 押下状態
    protected override void UpdateEnable()
    {
        base.UpdateEnable();
    }

    // Number
    public int Number
    {
        get{ return m_number; }
        set
        {
            m_number    = value;
            UpdateReq();
        }
    }

    // Space
    public int  SpaceSize
    {
        get{ return m_spaceSize; }
        set
        {
            m_spaceSize = value;
            UpdateReq();
        }
    }

    // Score拡張方向（左か右か
    public int  ScoreDispType
    {
        get{ return m_scoreDisp; }
        set
        {
            m_scoreDisp = value;
            UpdateReq();
        }
    }
}
