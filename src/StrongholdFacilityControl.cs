/*
 * Owns one instance of each facility menu screen, all created up front and destroyed together.
 * OpenUI picks the screen for the facility's type, and Update, OnGUI, CloseUI and the two queries
 * then forward to that screen. Before any OpenUI, these calls do nothing or return
 * UISEQUENCE_INVALID and -1.
 */
using nsCommon;
using nsStronghold;

public class StrongholdFacilityControl {
	private FacilityBase mFacility;

	/// <summary>
	/// Screen currently receiving forwarded calls; null until OpenUI.
	/// </summary>
	StrongholdFacilityBase mUIFacility;

	StrongholdFacilityDefault mUIDefault;
	StrongholdFacilitySynthesis mUISynthesis;
	StrongholdFacilityTerminal mUITerminal;
	StrongholdFacilityTraining mUITraining;
	StrongholdFacilityShop mUIShop;
	StrongholdFacilityContainer mUIContainer;

	public StrongholdFacilityControl()
	{
		mUIDefault = new StrongholdFacilityDefault();
		mUISynthesis = new StrongholdFacilitySynthesis();
		mUITerminal = new StrongholdFacilityTerminal();
		mUITraining = new StrongholdFacilityTraining();
		mUIShop = new StrongholdFacilityShop();
		mUIContainer = new StrongholdFacilityContainer();
	}

	public void Start()
	{
	}

	/// <summary>
	/// Destroys all six screens, not just the active one.
	/// </summary>
	public void Destroy()
	{
		mUIDefault.Destroy();
		mUISynthesis.Destroy();
		mUITerminal.Destroy();
		mUITraining.Destroy();
		mUIShop.Destroy();
		mUIContainer.Destroy();
	}

	public void Update()
	{
		if (mUIFacility == null) {
			return;
		}
		mUIFacility.Update();
	}

	public void OnGUI()
	{
		if (mUIFacility == null) {
			return;
		}
		mUIFacility.OnGUI();
	}

	//UI ON

	public void OpenUI(FacilityBase facility)
	{
		mFacility = facility;

		// Four types map directly; other types go to the training screen when
		// ComStronghold.IsFacilityTraining says so, and to the default screen otherwise.
		switch (mFacility.Type) {
		case eFacilityType.FACILITY_TERMINAL:
			mUIFacility = mUITerminal;
			break;
		case eFacilityType.FACILITY_SYNTHESIS:
			mUIFacility = mUISynthesis;
			break;
		case eFacilityType.FACILITY_SHOP:
			mUIFacility = mUIShop;
			break;
		case eFacilityType.FACILITY_CONTAINER:
			mUIFacility = mUIContainer;
			break;
		default:
			if (ComStronghold.IsFacilityTraining(mFacility.Type)) {
				mUIFacility = mUITraining;
			} else {
				mUIFacility = mUIDefault;
			}
			break;
		}

		mUIFacility.OpenUI(facility);
ComDebugLog.Log("OpenFacility:" + facility.Id);
	}

	//UI OFF

	public void CloseUI()
	{
		if (mUIFacility == null) {
			return;
		}
		mUIFacility.CloseUI();
	}

	public StrongholdFacilityBase.eNextUISequence GetNextUISequence()
	{
		if (mUIFacility == null) {
			// With no screen opened, callers get UISEQUENCE_INVALID and -1 from GetSelectId.
			return StrongholdFacilityBase.eNextUISequence.UISEQUENCE_INVALID;
		}
		return mUIFacility.NextUISequence;
	}

	public int GetSelectId()
	{
		if (mUIFacility == null) {
			return -1;
		}
		return mUIFacility.GetSelectId();
	}
}
