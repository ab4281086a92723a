/*
 * Area ranking menu with no display logic of its own: every lifecycle and network hook is empty,
 * and the return button leads back to the area info screen.
 */
using UnityEngine;
using nsNetBase;
using nsMsgEnum;
using nsCommon;

public class WorldMapAreaRanking : WorldMapMenuBase
{
	public WorldMapAreaRanking()
	{
	}

	protected override void OnAwake()
	{
	}
	
	/// <summary>
	/// ReturnButton用コールバック
	/// </summary>
	public override void OnReturnButton()
	{
		Common.DebugLog("AreaRank return button");
		// The request uses the net area ID of the last selected area, the same ID that
		// WorldMapAreaInfo uses for name and terrain.
		ComWorldMap.NetMain.SendReqGetAreaInfo(ComWorldMap.GetLastSelectNetAreaId());
		SetNextSequence(ComWorldMap.eSeq.AREA_INFO, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
	}

	protected override void OnUpdate()
	{
	}
	
	protected override void OnEnableUpdate()
	{
	}
	
	protected override void OnDisableUpdate()
	{
	}

	/// <summary>
	/// ネットワークリプライ受信完了コールバック
	/// </summary>
	public override void OnNetRecvComplete()
	{
	}

	/// <summary>
	/// ネットワークエラーコールバック
	/// </summary>
	public override void OnNetError(ComNetBaseParam hParamBase)
	{
	}
}
