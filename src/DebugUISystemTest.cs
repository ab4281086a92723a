/*
 * Test scene that builds a flash-UI tree and drives it through a small state machine. State 0
 * waits for the CMP_PNG bundle, then builds a root image with five buttons, a score display and a
 * message, and moves to state 1. State 1 updates the root each frame. State 2 is set by the OnGUI
 * return button, and it destroys the root and loads DebugStartMenu.
 */
using UnityEngine;
using nsCommon;

public class DebugUISystemTest : MonoBehaviour {
	private FlashUI flashUI;
	private UIImage m_RootUI;
	/// <summary>
	/// 0 means waiting to build, 1 means running, 2 means tearing down. OnGUI writes it and Update
	/// acts on it.
	/// </summary>
	private int state;
	private UIScore m_CheckNumUI;

	// Use this for initialization
	void Awake () {
	
		flashUI = Common.RefFlashUI();

		state = 0;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		switch( state )
		{
		case 0:
			// The tree is built only when the read request returns 1. Any other result retries on
			// the next frame.
			if( ComAssetBundle.ComAssetBundleContReadReq( nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.CMP_PNG ) ) == 1 )
			{
				m_RootUI = new UIImage();
				m_RootUI.Initialize(flashUI, 1, nsGATSHA.gatsha_anm_data.AnmList, 162);
				m_RootUI.PlayAnimeOnce( (short)nsGATSHA.gatsha_anm_data.TAG.IN_LOOP );
				
				UIButton	child = new UIButton();
				child.Initialize(flashUI, 19, nsGATSHA.gatsha_anm_data.AnmList, 162);
				// Each of the five buttons gets a different int here (1 to 5) and ButtonFunc as
				// its callback. ButtonFunc logs the int it receives.
				child.AddHitData((short)nsGATSHA.gacha2_anm_common.TAG.BT_A_ON, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_TOUCH, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_NML, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_OFF, 3990, 1, ButtonFunc);
				child.PlayAnimeOnce2((short)nsGATSHA.gacha2_anm_common.TAG.IDLE);
				m_RootUI.AddChild(child, 4066);

				child = new UIButton();
				child.Initialize(flashUI, 19, nsGATSHA.gatsha_anm_data.AnmList, 162);
				child.AddHitData((short)nsGATSHA.gacha2_anm_common.TAG.BT_A_ON, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_TOUCH, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_NML, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_OFF, 3990, 2, ButtonFunc);
				child.PlayAnimeOnce2((short)nsGATSHA.gacha2_anm_common.TAG.IDLE);
				m_RootUI.AddChild(child, 4067);

				child = new UIButton();
				child.Initialize(flashUI, 19, nsGATSHA.gatsha_anm_data.AnmList, 162);
				child.AddHitData((short)nsGATSHA.gacha2_anm_common.TAG.BT_A_ON, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_TOUCH, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_NML, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_OFF, 3990, 3, ButtonFunc);
				child.PlayAnimeOnce2((short)nsGATSHA.gacha2_anm_common.TAG.IDLE);
				m_RootUI.AddChild(child, 4068);

				child = new UIButton();
				child.Initialize(flashUI, 19, nsGATSHA.gatsha_anm_data.AnmList, 162);
				child.AddHitData((short)nsGATSHA.gacha2_anm_common.TAG.BT_A_ON, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_TOUCH, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_NML, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_OFF, 3990, 4, ButtonFunc);
				child.PlayAnimeOnce2((short)nsGATSHA.gacha2_anm_common.TAG.IDLE);
				m_RootUI.AddChild(child, 4069);

				child = new UIButton();
				child.Initialize(flashUI, 19, nsGATSHA.gatsha_anm_data.AnmList, 162);
				child.AddHitData((short)nsGATSHA.gacha2_anm_common.TAG.BT_A_ON, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_TOUCH, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_NML, (short)nsGATSHA.gacha2_anm_common.TAG.BT_A_OFF, 3990, 5, ButtonFunc);
				child.PlayAnimeOnce2((short)nsGATSHA.gacha2_anm_common.TAG.IDLE);
				m_RootUI.AddChild(child, 4070);

				// SCORE TEST
				UIScore checkNumUI = new UIScore();
				// The score display takes the root image as a direct argument instead of being
				// attached with AddChild.
				checkNumUI.Initialize( flashUI, m_RootUI, 3961);

				// MSG TEST
				UIMessage m_MessageUI = new UIMessage();
				m_MessageUI.Initialize();
				m_RootUI.AddChild(m_MessageUI, 3965);
				m_MessageUI.SetMessage(  nsMsgEnum.MsgEnumData.eMsgNum.MSG_MRC_RSL_BTL_PERIOD, "あいう","えお" );


				state = 1;
			}

			break;

		case 1:

			// The root's Update is called here once per frame in state 1.
			m_RootUI.Update();

			break;


		case 2:

			m_RootUI.Destroy();
			m_RootUI = null;

			// titleに戻る。
			Common.ChangeScene( "DebugStartMenu" );	

			break;
			
		}


	}

	public void ButtonFunc(int _unique_id )
	{
		Debug.Log("_unique_id: " + _unique_id );
	}


	void OnGUI() {

		if( GUI.Button(new Rect(220, 20, 200, 30), "Return Menu") )
		{
			// Only sets the state. Update does the teardown on its next run.
			state = 2;
		}
	}
}
