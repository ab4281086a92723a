using UnityEngine;
using nsCommon;

namespace nsDebug
{
    /// <summary>
    /// デバッグ戻るのUI
    /// </summary>
    public class DebugMenuReturn
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DebugMenuReturn()
        {
        }

        /// <summary>
        /// デバッグメニューへ戻る
        /// </summary>
        public static void RequestReturn()
        {
            // Loads the scene by name; that scene must be in the build for the return to work.
            Common.ChangeScene("DebugStartMenu");
        }
    }
}
