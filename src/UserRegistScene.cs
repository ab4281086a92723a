/*
 * Debug screen that collects a player name, faction and tutorial choice, registers the player
 * through UserRegistMain, then moves on to the debug start menu. Pressing OK in OnGUI only raises
 * a request flag. Update then calls the registration check once per frame; the first call starts
 * the request, and later calls report eWAIT until a result arrives. On eCOMPLETE a second flag
 * takes over, which either jumps straight to the menu or first polls a tutorial-state update until
 * it completes. The phone branch and the other branch draw the same controls with English or
 * Japanese labels.
 */
using UnityEngine;

public class UserRegistScene : MonoBehaviour 
{

	/// <summary>
	/// Fetched from the same GameObject in Awake, so a DbAccess component must be attached
	/// alongside this one.
	/// </summary>
	private DbAccess 					m_DbAccess;
	private nsSystem.UserRegistMain 	m_RegistMain;
	private string 						m_UserName;
	private int 						m_UserId;
	private int 						m_WorldNo;
	private short 						m_Nationality;
	/// <summary>
	/// Set by the OK button and cleared by any final result; while it is true, Update polls
	/// registration every frame.
	/// </summary>
	private bool 						m_RegistReqFlg;
	private bool 						m_TutoSkipFlg;
	/// <summary>
	/// Set when registration completes; it drives the tutorial step in Update until the scene
	/// changes.
	/// </summary>
	private bool 						m_TutoReqFlg;
	private nsSystem.UserRegistMain.eRegistStat 	m_RegistStat;

	void Awake()
	{
		m_DbAccess 						= GetComponent<DbAccess>();
		m_RegistMain 					= new nsSystem.UserRegistMain(m_DbAccess);
		m_RegistReqFlg 					= false;
		m_TutoReqFlg 					= false;
		m_RegistStat 					= nsSystem.UserRegistMain.eRegistStat.eNONE;
		// Stored as a short, but compared with and cycled through eNationality values cast to int.
		m_Nationality 					= (int)nsCommon.eNationality.RANDOM;
		m_UserId						= 0;
		m_UserName						= "YourName";
		m_WorldNo						=1;
		// Defaults to skipping the tutorial; the Tutorial button toggles it.
		m_TutoSkipFlg					= true;
        
	}

	void Start() 
	{
        
	}

	void Update() 
	{
		if(m_RegistReqFlg) {
            // Uses the account ID when one is present and falls back to the stored debug ID
            // otherwise; either one is passed as the same argument.
            if (nsCommon.ComUser.ComUserGetAccId() != null)
            {
                // The out parameter is written on every call. UserRegistMain reads the other
                // arguments only on its first call, when it stores them and sends the request.
                m_RegistStat =m_RegistMain.UserRegistMainChkRegistUserName(out m_UserId, m_UserName, nsCommon.ComUser.ComUserGetAccId(), m_WorldNo, m_Nationality);
            }
            else
            {
                m_RegistStat =m_RegistMain.UserRegistMainChkRegistUserName(out m_UserId, m_UserName, nsCommon.ComUser.ComUserGetPrivilixId(), m_WorldNo, m_Nationality);
            }
            switch (m_RegistStat)
            {
                // eWAIT leaves m_RegistReqFlg set, so the next frame polls again.
                case nsSystem.UserRegistMain.eRegistStat.eWAIT:
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eCOMPLETE:
                    nsCommon.Common.DebugLog("UserID : " + m_UserId);
                    // Raising the tutorial flag while clearing the request flag hands control to
                    // the block below in this same frame.
                    m_TutoReqFlg = true;
                    m_RegistReqFlg = false;
                    break;
                // Each failure clears the request flag and leaves m_RegistStat at the failure
                // value, so OnGUI keeps showing it.
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_OTHER:
                    nsCommon.Common.DebugLog("その他異常終了");
                    m_RegistReqFlg = false;
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_ALREADY:
                    nsCommon.Common.DebugLog("既に名前使用済み");
                    m_RegistReqFlg = false;
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_NATIONAL:
                    nsCommon.Common.DebugLog("所属国指定異常");
                    m_RegistReqFlg = false;
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_IMPROPER:
                    nsCommon.Common.DebugLog("名前が不適切");
                    m_RegistReqFlg = false;
                    break;
            }
		}


		if (m_TutoReqFlg)
		{
		    // When the tutorial is chosen, the tutorial number is set and the scene changes
		    // immediately with no server call.
		    if (m_TutoSkipFlg == false)
		    {
		        nsCommon.ComTutorial.SetTutoNo(nsCommon.ComTutorial.eTutoNo.eHELLO_WORLD);
		        nsCommon.Common.ChangeScene("DebugStartMenu");
		    }
		    else
		    {
		        nsCommon.ComTutorial.SetTutoNo(nsCommon.ComTutorial.eTutoNo.eTUTO_END2);
		        // The update request is polled every frame. Until it reports eCOMP the flag stays
		        // set, so this branch runs again next frame and sets the same tutorial number
		        // again.
		        if (nsCommon.Common.GetComNet().ComNetSetTutorialUpdateDbAccessReq() == nsNet.ComNetMain.eAccessStep.eCOMP)
		        {
		            m_TutoReqFlg = false;
		            nsCommon.Common.ChangeScene("DebugStartMenu");
		        }

		    }

			
		}

	}


	void OnGUI() 
	{
		// Both buttons are checked first and return early, so the rest of the GUI is not drawn on
		// the frame a button is pressed.
		if(GUI.Button(new Rect(700,20,150,30),"Return Menu"))
		    {
				nsCommon.Common.ChangeScene("DebugStartMenu");
				return;
		    }


	    if(GUI.Button(new Rect(300,380,100,50),"OK"))
            {
				// Only raises the flag; the request itself is made from Update.
				m_RegistReqFlg = true;
				return;
		    }
	    

        if (nsCommon.Common.CheckPhone())
        {


            GUI.Label(new Rect(300, 100, 100, 30), "USER REGIST");


            GUI.Label(new Rect(200, 130, 300, 30), "PRIVILIX ID       : " + nsCommon.ComUser.ComUserGetPrivilixId());


            GUI.Label(new Rect(200, 170, 100, 30), "PLAYER NAME  ");
            // The text field limits player names to 8 characters.
            m_UserName = GUI.TextField(new Rect(350, 170, 300, 30), m_UserName, 8);



            GUI.Label(new Rect(200, 220, 100, 30), "National");
            string nation_str;

            // Any value other than WEST or EAST, including RANDOM, is labelled Random.
            if (m_Nationality == (int)nsCommon.eNationality.WEST)
            {
                nation_str = "West";
            }
            else if (m_Nationality == (int)nsCommon.eNationality.EAST)
            {
                nation_str = "East";
            }
            else
            {
                nation_str = "Random";
            }

            if (GUI.Button(new Rect(300, 220, 200, 30), nation_str))
            {
                // Steps forward through the nationality values and wraps back to WEST once past
                // RANDOM; for example, RANDOM + 1 becomes WEST.
                m_Nationality++;
                if (m_Nationality > (int)nsCommon.eNationality.RANDOM)
                {
                    m_Nationality = (int)nsCommon.eNationality.WEST;
                }
            }


            
            GUI.Label(new Rect(200, 270, 100, 30), "Tutorial");
            if (m_TutoSkipFlg == true)
            {
                if (GUI.Button(new Rect(300, 270, 200, 30), "Skip"))
                {
                    m_TutoSkipFlg = false;
                }

            }
            else
            {
                if (GUI.Button(new Rect(300, 270, 200, 30), "Play"))
                {
                    m_TutoSkipFlg = true;
                }

            }
            // The status label is drawn at y 200. Nothing is shown for eNONE, because no case
            // matches it.
            int sy = 200;
            switch (m_RegistStat)
            {
                case nsSystem.UserRegistMain.eRegistStat.eWAIT:
                    GUI.Label(new Rect(300, sy, 100, 30), "WAIT");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eCOMPLETE:
                    GUI.Label(new Rect(300, sy, 100, 30), "COMPLETE");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_OTHER:
                    GUI.Label(new Rect(300, sy, 100, 30), "FAILED OTHER");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_ALREADY:
                    GUI.Label(new Rect(300, sy, 100, 30), "NAME ALREADY");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_NATIONAL:
                    GUI.Label(new Rect(300, sy, 100, 30), "FAILED NATIONAL");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_IMPROPER:
                    GUI.Label(new Rect(300, sy, 100, 30), "NAME FAILED");
                    break;
            }
        }
        else
        {
            GUI.Label(new Rect(300, 80, 200, 30), "プレイヤー作成・登録");

            GUI.Label(new Rect(200, 130, 300, 30), "ハンゲームＩＤ   :   " + nsCommon.ComUser.ComUserGetPrivilixId());


            GUI.Label(new Rect(200, 170, 100, 30), "プレイヤー名");
            // Same 8-character limit as the phone branch, but the field starts at x 300 instead of
            // 350.
            m_UserName = GUI.TextField(new Rect(300, 170, 300, 30), m_UserName, 8);



            GUI.Label(new Rect(200, 220, 100, 30), "所属陣営");
            string nation_str;

            if (m_Nationality == (int)nsCommon.eNationality.WEST)
            {
                nation_str = "西軍";
            }
            else if (m_Nationality == (int)nsCommon.eNationality.EAST)
            {
                nation_str = "東軍";
            }
            else
            {
                nation_str = "ランダム";
            }

            if (GUI.Button(new Rect(300, 220, 200, 30), nation_str))
            {
                m_Nationality++;
                if (m_Nationality > (int)nsCommon.eNationality.RANDOM)
                {
                    m_Nationality = (int)nsCommon.eNationality.WEST;
                }
            }





            GUI.Label(new Rect(200, 270, 100, 30), "チュートリアル");
            if (m_TutoSkipFlg == true)
            {
                if (GUI.Button(new Rect(300, 270, 200, 30), "チュートリアルはスキップ"))
                {
                    m_TutoSkipFlg = false;
                }

            }
            else
            {
                if (GUI.Button(new Rect(300, 270, 200, 30), "チュートリアルからプレイ"))
                {
                    m_TutoSkipFlg = true;
                }

            }
            int sy = 200;
            switch (m_RegistStat)
            {
                case nsSystem.UserRegistMain.eRegistStat.eWAIT:
                    GUI.Label(new Rect(300, sy, 100, 30), "登録待ち (通信中)");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eCOMPLETE:
                    GUI.Label(new Rect(300, sy, 100, 30), "登録完了");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_OTHER:
                    GUI.Label(new Rect(300, sy, 100, 30), "その他異常終了");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_ALREADY:
                    GUI.Label(new Rect(300, sy, 100, 30), "既に名前使用済み");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_NATIONAL:
                    GUI.Label(new Rect(300, sy, 100, 30), "所属国指定異常");
                    break;
                case nsSystem.UserRegistMain.eRegistStat.eFAILED_IMPROPER:
                    GUI.Label(new Rect(300, sy, 100, 30), "名前が不適切");
                    break;
            }
        }
        // Shows m_WorldNo, which nothing on this screen changes from the value set in Awake.
        GUI.Label(new Rect(200, 320, 100, 30), "World");
        if (GUI.Button(new Rect(300, 320, 200, 30), "" + m_WorldNo))
        {
        }


	}
}
