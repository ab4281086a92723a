/*
 * Edits a stored debug ID on an IMGUI screen. Awake loads the saved value, and OnGUI binds it to a
 * text field capped at 20 characters. OK writes the value back and saves options before returning
 * to the debug start menu.
 */
using UnityEngine;

public class DebugPrivilixIdMakeScene : MonoBehaviour
{
    string m_PrivilixId;

    void Awake()
    {
        m_PrivilixId = nsCommon.ComOption.GetPrivilixId();
    }

    				// Use this for initialization
    void Start()
    {

    }
    
    				// Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {

        // Return Menu leaves without calling SetPrivilixId, so any edits in the field are
        // discarded.
        if (GUI.Button(new Rect(700, 20, 150, 30), "Return Menu"))
        {
            nsCommon.Common.ChangeScene("DebugStartMenu");
            return;
        }

        if (GUI.Button(new Rect(300, 300, 100, 50), "OK"))
        {
            // ID登録する場合
            nsCommon.ComOption.SetPrivilixId(m_PrivilixId);
            // Options are saved right after the setter so the new value persists, and the return
            // stops the rest of this frame's GUI once the scene change is requested.
            nsCommon.ComOption.ComOptionContSave();
            nsCommon.Common.ChangeScene("DebugStartMenu");
            return;
        }


        if(nsCommon.Common.CheckPhone()){
            GUI.Label(new Rect(300, 100, 100, 30), "PRIVILIX ID MAKE");

            m_PrivilixId = GUI.TextField(new Rect(350, 130, 200, 30), m_PrivilixId, 20);
        }else{
            GUI.Label(new Rect(300, 100, 200, 30), "デバッグ用ハンゲームＩＤ作成");

            GUI.Label(new Rect(200, 130, 300, 30), "ハンゲームＩＤ  ");
            m_PrivilixId = GUI.TextField(new Rect(350, 130, 200, 30), m_PrivilixId, 20);
        }
    }
}
