// 【NOAH追加】 //
using UnityEngine;

/// <summary>
/// Unity calls Awake, Update and OnGUI on this component, and each returns at once, so attaching it
/// draws nothing and changes no state.
/// </summary>
public class DebugFont : MonoBehaviour
{
    public int guiDepth = -10;

    /// <summary>
    /// Returns immediately for any coordinates and message, so a caller gets no text on screen from
    /// this call.
    /// </summary>
    public static void DrawFont(int x, int y, string message)
    {
        return;
    }

    //------------------------------------------------------------------------------
    //  【関数】初期化.
    //------------------------------------------------------------------------------
    public void Awake()
    {
        return;         // リターン
    }

    //------------------------------------------------------------------------------
    //  【関数】更新.
    //------------------------------------------------------------------------------
    public void Update()
    {
        return;         // リターン
    }

    //------------------------------------------------------------------------------
    //  【関数】重複して描画.
    //------------------------------------------------------------------------------
    public void OnGUI()
    {
        return;         // リターン
    }
}
