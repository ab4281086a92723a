/*
 * Each frame while the manager is in FOLLOW mode, places the main camera at a fixed offset in the
 * look-at object's local frame and turns it toward that object, either smoothly or at once. The
 * look-at object and the step fraction come from the CameraManager on the same GameObject.
 */
using UnityEngine;

public class CameraModeFollow : MonoBehaviour
{
	public	Transform	target;			// 目標オブジェクトのトランスフォーム.
	public	float		distance;		// ターゲットと自身の距離.
	public	float		height;			// ターゲットから見た自身の高さ.
	public	float		damping;		// 位置の追従速度.
	public	bool		smoothRotateFlag;// カメラの回転を対象の方向に補間で向くように.
	public	float		rotateDamping;	// 回転の追従速度.
	public	bool		invertFlag;		// カメラの反転 true = 表、 false = 裏 で変更してください.

	private CameraManager cameraMgr;

	private void Awake()
	{
		cameraMgr = GetComponent<CameraManager>();
	}

	private void Update()
	{
		if ( cameraMgr.Mode != CameraManager.eMode.FOLLOW )
		{
			return;
		}

		// Uses the manager's shared look-at object; for example, height 2, distance 5 and
		// invertFlag false put the camera at local (0, 2, -5), behind the object along its z axis.
		target = cameraMgr.LookAtTarget.transform;

		// ターゲットから見たカメラの位置情報.
		Vector3 tgtPose	= target.TransformPoint( 0, height, invertFlag ? distance : -distance );

		// スムーズな移動情報を取得.
		Camera.main.transform.position	= Vector3.Lerp( Camera.main.transform.position,
													tgtPose,
													cameraMgr.GetCameraInter() * damping );

		// 回転の補間.
		if ( smoothRotateFlag )
		{
			// スムーズな回転情報を取得.
			Quaternion tgtRot	= Quaternion.LookRotation( target.position - Camera.main.transform.position, target.up );
			Camera.main.transform.rotation	= Quaternion.Slerp( Camera.main.transform.rotation,
															 tgtRot,
															 cameraMgr.GetCameraInter() * rotateDamping );
		}
		else
		{
			// Snaps to face the object and uses the object's up as the camera's up, so the camera
			// rolls with it.
			Camera.main.transform.LookAt( target, target.up );
		}
	}
}
