/*
 * While the manager is in LOOK_AT mode, turns the main camera toward the manager's Target each
 * frame, either by slerping part of the way or at once, optionally only about the vertical axis.
 * It runs in LateUpdate, which comes after every Update, so it acts after position changes made
 * there.
 */
using UnityEngine;

// ターゲットの方向を見る機能を制御する.
public class CameraModeLookAt : MonoBehaviour
{
	public	Transform	target;			// 目標オブジェクトのトランスフォーム.
	public	float		damping;		// 位置の追従速度.
	public	bool		smoothFlag;		// 補間を有効にする.
	public	bool		yAxisOnlyFlag;	// y軸回転のみを補間で見るように変更する.

	private CameraManager cameraMgr;

	private void Awake()
	{
		cameraMgr = GetComponent<CameraManager>();
	}

	private void LateUpdate()
	{
		if ( cameraMgr.Mode != CameraManager.eMode.LOOK_AT )
		{
			return;
		}

		// Takes the manager's Target, unlike CameraModeFollow, which uses the look-at object.
		target = cameraMgr.Target;

		if ( smoothFlag )
		{
			if( yAxisOnlyFlag )
			{
				Vector3 vec = target.position - Camera.main.transform.position;

				// Flattening the direction keeps the target rotation level, so only yaw is
				// interpolated.
				vec.y = 0;

				Quaternion tgtRot	= Quaternion.LookRotation( vec );
				// Each frame turns by the manager's fixed fraction times damping, so the turn
				// slows as it nears the target direction.
				Camera.main.transform.rotation	= Quaternion.Slerp( Camera.main.transform.rotation,
																 tgtRot,
																 cameraMgr.GetCameraInter() * damping );
			}
			else
			{
				Quaternion tgtRot	= Quaternion.LookRotation( target.position - Camera.main.transform.position );
				Camera.main.transform.rotation	= Quaternion.Slerp( Camera.main.transform.rotation,
																 tgtRot,
																 cameraMgr.GetCameraInter() * damping );
			}
		}
		else
		{
			if ( yAxisOnlyFlag )
			{
				Vector3 pos	= target.position;

				// Aims at the target's point at the camera's own height, so the camera turns about
				// the y axis and stays level.
				pos.y		= Camera.main.transform.position.y;
				
				Camera.main.transform.LookAt( pos );
			}
			else
			{
				Camera.main.transform.LookAt( target );
			}
		}
	}
}
