/*
 * Decides which screen follows the pre-quest UI for a stronghold. Open resets the state, then each
 * Update in the main sequence reads a shared static warning flag and sets the next sequence to
 * either the warning effect or the boss familiar details. Callers poll NextUISequence to learn the
 * choice.
 */
using UnityEngine;

/// <summary>
/// 拠点クエスト前UI進行クラス
/// </summary>
public class StrongholdPreQuest
{
    #region enum
	/// <summary>
	/// ＵＩ進行シーケンス
	/// </summary>
	public enum eNextUISequence
    {
        /// <summary>
        /// Open sets this value, so it means that Update has not yet chosen a screen.
        /// </summary>
        UISEQUENCE_INVALID,
        UISEQUENCE_WARNING, // 警告展開演出
        UISEQUENCE_QUEST, // ボス使い魔詳細へ
   }
    #endregion

#region inner class/strcut
#endregion

    /********************
	 * コンストラクタ
	 ********************/
    #region constructor/destructor
    public StrongholdPreQuest()
	{
	}
	~StrongholdPreQuest()
	{
	}
    #endregion
    /***********************
    	 * 外部クラス用関数
    	 ***********************/
    #region public method
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
	{
		eUISequence l_NowUISequence;
		
		l_NowUISequence = m_UISequence;
		switch( l_NowUISequence) {
		  // The choice is made only in MAIN. Before Open the field holds UISEQUENCE_OPEN, so
		  // Update changes nothing.
		  case eUISequence.UISEQUENCE_MAIN:
		  	
		  	// Only the value 1 leads to the warning. Any other value, such as 0 or 2, goes to the
		  	// quest.
		  	if (nsStronghold.ComStronghold.HugeBossAppearNotice.warningFlag == 1)
		  	{
		  		m_NextUISequence = eNextUISequence.UISEQUENCE_WARNING;
		  	}
		  	else
		  	{
		  		m_NextUISequence = eNextUISequence.UISEQUENCE_QUEST; // ボス使い魔詳細へ
		  	}
		  	break;
		  default :
		  	break;
		}
	}

    /// <summary>
    /// シーケンス取得
    /// </summary>
    public eNextUISequence NextUISequence
    {
        get
        {
            // Reads INVALID between Open and the first Update.
            return m_NextUISequence;
        }
    }

    /// <summary>
    /// ＵＩ非表示
    /// </summary>
    public void CloseUI()
    {
    }

    /// <summary>
    ///　開く
    /// </summary>
    public void Open()
    {
        m_NextUISequence = eNextUISequence.UISEQUENCE_INVALID;
        // Update must run after this line before NextUISequence holds a real choice.
        m_UISequence = eUISequence.UISEQUENCE_MAIN;
    }
    #endregion
    /***********************
     * protectedクラス用関数
     ***********************/
    #region protected method
    #endregion

    /***********************
     * 列挙型
     ***********************/
    #region private enum
    /// <summary>
    /// ＵＩメインシーケンス
    /// </summary>
    public enum eUISequence
    {
        UISEQUENCE_OPEN, // 出現中
        UISEQUENCE_MAIN, // ユーザ操作用メインループ
    }
    #endregion

    /***********************
	 * メンバ変数
	 ***********************/
    #region private member
    private eNextUISequence m_NextUISequence; // 次のＵＩのシーケンス
    private eUISequence m_UISequence;	// ＵＩのシーケンス
    #endregion
}
