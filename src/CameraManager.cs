/*
 * Drives the battle's main camera from a list of preset cameras. SelectCamera copies a preset's
 * transform and lens settings onto the main camera. Start letterboxes the viewport to a fixed
 * aspect and, on the object named root_cam, disables either the boss camera root or itself. Update
 * then moves the camera by the current mode. Normal and boss battles keep the selected preset in
 * separate fields, chosen by the static boss type; CameraModeFollow and CameraModeLookAt read Mode
 * and the target objects from here, and child 0 plays the staged camera clips.
 */
using UnityEngine;
using nsArmy;
using nsCommon;

public class CameraManager : MonoBehaviour
{
	/// <summary>
	/// Multiplied by a damping value to give the fraction of the remaining gap closed each frame;
	/// with a damping of 3 the fraction is 0.1.
	/// </summary>
	public const float	CAMERA_INTER	= 0.033333335f;	// 補間係数.
	/// <summary>
	/// Used both for letterboxing in Start and as the fixed aspect forced on the main camera in
	/// SelectCamera.
	/// </summary>
	private const float	BASE_ASPECT		= 1.6666666f;	// 基準アスペクト比.

	// エディタから取得する変数.
	public Camera[]	cameraList;		// カメラインスタンスリスト.
	/// <summary>
	/// Read once in Start to choose the first preset.
	/// </summary>
	public	int		selectCameraNo;	// cameraListのインデックス.
	public	float	zoomDamping;	// ズーム時の倍率.
	public LinerParam		linerParam;		// リニア補間時のパラメータ.
	public ShakeParam		shakeParam;		// シェイク時のパラメータ.

	// ステージ情報ボス
	private static DefArmy.eBossCharaType bossType;

	// 便利クラス.
	private CameraModeFollow cameraModeFollow;
	
	// カメラタイプ.
	public enum eType
	{
		/// <summary>
		/// Each value is also a cameraList index, since SelectCamera casts the index straight into
		/// this enum in normal battles.
		/// </summary>
		START_INIT,			// 出撃初期化.
		START,				// 出撃.
		SIDE,				// 横向き.
		POTENTIAL_INIT,		// ポテンシャル初期化.
		POTENTIAL,			// ポテンシャル中.
		ATTACK,				// 攻撃演出.
		SUB_INIT,			// 部下出現初期化.
		SUB,				// 部下出現時.
		RESULT,				// 戦闘終了時.
		RESULT_BOSS_ECHIDNA_B0,	// 戦闘終了:ボス撃破.
		RESULT_BOSS_ECHIDNA_B1,	// 戦闘終了:ボス撃破.
		RESULT_BOSS_ECHIDNA_B2,	// 戦闘終了:ボス撃破.
		RESULT_BOSS_ECHIDNA_B3,	// 戦闘終了:ボス撃破.
		POTE_BOSS_B0,					// ボスポテンシャル演出.
		POTE_BOSS_B1,					// ボスポテンシャル演出.
		POTE_BOSS_B2,					// ボスポテンシャル演出.
		POTE_BOSS_B3,					// ボスポテンシャル演出.
		SIDE_BOSS,					// ボス対戦時演出時.
		ATTACK_BOSS,				// ボス攻撃演出.
		RESULT_BOSS_GERBIL_B0,		// 戦闘終了:ボス撃破.
		RESULT_BOSS_GERBIL_B1,		// 戦闘終了:ボス撃破.
		RESULT_BOSS_GERBIL_B2,		// 戦闘終了:ボス撃破.
		RESULT_BOSS_GERBIL_B3,		// 戦闘終了:ボス撃破.
	};

	// カメラモード.
	public enum eTypeBoss
	{
		/// <summary>
		/// In boss battles SelectCamera casts the index into this enum instead, so these values
		/// also index cameraList.
		/// </summary>
		START_INIT_A,		// 出撃初期化.
		START_A,			// 出撃.
		SIDE,				// 横向き.
		POTENTIAL_INIT_A,	// ポテンシャル初期化.
		POTENTIAL_A,		// ポテンシャル中.
		POTENTIAL_INIT_B,	// ポテンシャル初期化.
		POTENTIAL_B,		// ポテンシャル中.
		ATTACK,				// 攻撃演出.
		SUB_INIT,			// 部下出現初期化.
		SUB,				// 部下出現時.
	};
	
	// カメラモード.
	public enum eMode
	{
		IDLE,				// 固定.
		FOLLOW,				// 対象に追従.
		LOOK_AT,			// 対象の方向を見る.
		LINER_INTER,		// カメラをリニアに対象に追従.
		ZOOM,				// ズームインアウト
		TRANSLATE,			// カメラをスムーズに追従
		TYPE_NUM
	};

	// 振動ザニメーション種類
	public enum eAnimType
	{
		SHAKE_LARGE	= 0,
		SHAKE_SMALL	= 1 ,
		TYPE_NUM
	};

	/// <summary>
	/// Holds the preset index for normal battles, while cameraTypeBoss holds it for boss battles;
	/// code that needs the index picks one by the static boss type.
	/// </summary>
	private eType		cameraType;		// カメラの現在のタイプ.
	private eTypeBoss	cameraTypeBoss;	// ボスカメラの現在のタイプ.
	
	// 制御情報.
	private eMode		mode;

	// トランスフォーム.
	private Transform	trsCamera = null;	// カメラ変更中、常にメインカメラが入るように.

	/// <summary>
	/// LINER_INTER and TRANSLATE read its position every frame, so it must be set before switching
	/// to those modes.
	/// </summary>
	private Transform	target;			// 補間処理対象のポーズ.
	/// <summary>
	/// Created in Awake only when absent and destroyed in OnDestroy; being static, one instance's
	/// destruction clears it for all instances.
	/// </summary>
	private static GameObject invTarget;	// 反転処理対象のポーズ.
	private static GameObject lookAtTarget;	// どこを見るかのポーズ.
	
	// アニメーションプレーヤー.
	private AnimationControl animPlayer = null;

	/// <summary>
	/// Divides the step in Translate, so a larger value slows the approach.
	/// </summary>
	public float translateSpeedSec	= 1f;	// 1秒間で移動する距離

	// パラメータ.
	private float	tgtZoom;		// ズーム時の目的の画角.
	
	// カメラアスペクト比調整.
	private	float	aspectRatio;	// 現在の解像度から求めたアスペクト比.
	private Rect	viewPort;		// カメラのビューポート.

	// チームB側の反転カメラ処理.
	private bool bTeamBPreTrans;
	
	// シェイク情報.
	private bool	bShake;		// シェイク中かどうか.
	/// <summary>
	/// Never reset, so Shake carries its sign alternation over from one shake run to the next.
	/// </summary>
	private int		shakeCount;	// シェイク回数.

	// エディタから取得するスタティック変数.
	[System.Serializable]
	public class LinerParam
	{
		public float	positionDamping;	// 位置の追従速度.
		public float	rotationDamping;	// 回転の追従速度.
		public float	fovDamping;			// 画角の追従速度.
	}
	
	[System.Serializable]
	public class ShakeParam
	{
		public float	intervalTime;	// シェイク間隔.
		public Vector3	range;			// シェイク範囲.
	}

	public eType Type
	{
		get { return cameraType; }
		set { cameraType = value; }
	}

	public eTypeBoss TypeBoss
	{
		get { return cameraTypeBoss; }
		set { cameraTypeBoss = value; }
	}

	public eMode Mode
	{
		get { return mode; }
		set { mode = value; }
	}

	public Transform Target
	{
		get { return target; }
		set { target = value; }
	}

	public Transform InvertTarget
	{
		get { return invTarget.transform; }
	}

	public GameObject LookAtTarget
	{
		get { return lookAtTarget; }
		set { lookAtTarget = value; }
	}

	public float ZoomTarget
	{
		get { return tgtZoom; }
		set { tgtZoom = value; }
	}

	public float		GetCameraInter()
	{
		return CAMERA_INTER;
	}

	// ステージ情報ボス
	public void SetBossType(DefArmy.eBossCharaType type)
	{
		// The field is static and shared by every CameraManager, and Awake resets it to TYPE_NUM,
		// so Start only sees a boss type set after Awake and before Start.
		bossType = type;
	}

	public void SelectCamera( int type )
	{
		// Out-of-range or empty entries only log and leave the camera unchanged.
		if ( type >= cameraList.Length || type < 0 )
		{
			Common.DebugLogError( "カメラタイプが無効." );
			return;
		}

		if ( cameraList[type] == null )
		{
			Common.DebugLogError( "cameraList["+type+"] == null." );
			return;
		}

		// ステージ情報ボス
		if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
		{
			cameraType = (eType)type;
		}
		else
		{
			cameraTypeBoss = (eTypeBoss)type;
		}

		Camera camera = cameraList[type];

		// メインカメラとトランスフォーム、パラメータをコピー.
		Camera.main.transform.position		= camera.transform.position;
		Camera.main.transform.localScale	= camera.transform.localScale;
		Camera.main.transform.rotation		= camera.transform.rotation;

		Camera.main.clearFlags			= camera.clearFlags;
		Camera.main.backgroundColor		= camera.backgroundColor;
		Camera.main.cullingMask			= camera.cullingMask;
		
		Camera.main.farClipPlane		= camera.farClipPlane;
		Camera.main.nearClipPlane		= camera.nearClipPlane;
		Camera.main.depth				= camera.depth;

		Camera.main.orthographic		= camera.orthographic;
		
		Camera.main.fieldOfView			= camera.fieldOfView;
		Camera.main.orthographicSize	= camera.orthographicSize;

		// The aspect is forced to the base value whatever the preset holds; the viewport set in
		// Start keeps the picture from stretching.
		Camera.main.aspect				= BASE_ASPECT;
	}

	/// <summary>
	/// Unlike SelectCamera, only records the index, so later interpolation aims at that preset's
	/// field of view while the main camera stays where it is.
	/// </summary>
	public void SelectCameraType( int type )
	{
		if ( type >= cameraList.Length || type < 0 )
		{
			Common.DebugLogError( "カメラタイプが無効." );
			return;
		}
		
		if ( cameraList[type] == null )
		{
			Common.DebugLogError( "cameraList[" + type + "] == null." );
			return;
		}

		// ステージ情報ボス
		if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
		{
			cameraType = (eType)type;
		}
		else
		{
			cameraTypeBoss = (eTypeBoss)type;
		}
	}

	public void SetMode( int mode )
	{
		this.mode = (eMode)mode;
	}

	public void SetTarget( Transform tgt )
	{
		target = tgt;
	}

	public void SetZoom( float zoom )
	{
		tgtZoom = zoom;
	}

	public void StartShake( float sec )
	{
		// Shake runs at once and then every intervalTime seconds, until StopShake runs sec seconds
		// later.
		InvokeRepeating( "Shake", 0f, shakeParam.intervalTime );
		Invoke( "StopShake", sec );
	}

	public void StopShake()
	{
		CancelInvoke( "Shake" );
	}
	public void StopAnim()
	{
		if ( animPlayer != null )
		{
			animPlayer.Stop();
		}
	}
	public void ShakeAnimL()
	{
		if ( animPlayer != null )
		{
			animPlayer.PlayBlend( (int)eAnimType.SHAKE_LARGE );
		}
	}
	public void ShakeAnimS()
	{
		if ( animPlayer != null )
		{
			animPlayer.PlayBlend( (int)eAnimType.SHAKE_SMALL );
		}
	}

	// バルキリー交戦時のカメラアニメーション(こちらがa側).
	public void TransValkyriaAnim_A()
	{
		this.transform.GetChild( 0 ).animation.Play( "anim_cam_val01" );
	}
	// バルキリー交戦時のカメラアニメーション(こちらがb側).
	public void TransValkyriaAnim_B()
	{
		// The 180-degree turn about the up axis is applied once; bTeamBPreTrans keeps repeated
		// B-side calls from turning it back, and StopStageAnimAndReset clears it.
		if ( !bTeamBPreTrans )
		{
			this.transform.GetChild( 0 ).Rotate( Vector3.up, 180 );
			bTeamBPreTrans = true;
		}
		this.transform.GetChild( 0 ).animation.Play( "anim_cam_val01" );
	}
	// ユリアンバルキリー交戦時のカメラアニメーション(こちらがa側).
	public void TransValkyriaJulianaAnim_A()
	{
		this.transform.GetChild( 0 ).animation.Play( "anim_cam_EX02" );
	}
	// ユリアンバルキリー交戦時のカメラアニメーション(こちらがb側).
	public void TransValkyriaJulianaAnim_B()
	{
		if ( !bTeamBPreTrans )
		{
			this.transform.GetChild( 0 ).Rotate( Vector3.up, 180 );
			bTeamBPreTrans = true;
		}
		this.transform.GetChild( 0 ).animation.Play( "anim_cam_EX02" );
	}
	// 敵側オープンファイア時のカメラアニメーション(こちらがa側).
	public void TransOpenFireAnim_A()
	{
		this.transform.GetChild( 0 ).animation.Play( "anim_cam_EX01" );
	}
	// 敵側オープンファイア時のカメラアニメーション(こちらがb側).
	public void TransOpenFireAnim_B()
	{
		if ( !bTeamBPreTrans )
		{
			this.transform.GetChild( 0 ).Rotate( Vector3.up, 180 );
			bTeamBPreTrans = true;
		}
		// This B-side method plays a reversed clip, where the other B-side methods reuse the
		// A-side clip.
		this.transform.GetChild( 0 ).animation.Play( "anim_cam_EX01_rev" );
	}

	// カメラ演出:自動停止.
	public void StopStageAnim()
	{
		Transform atTrans = this.transform.GetChild( 0 );
		atTrans.animation.Stop();
	}
	
	// カメラ演出:自動停止及びリセット.
	public void StopStageAnimAndReset()
	{
		Transform atTrans = this.transform.GetChild( 0 );
		atTrans.animation.Stop();
		atTrans.localPosition = Vector3.zero;
		atTrans.localRotation = Quaternion.identity;
		bTeamBPreTrans = false;
	}

	// ボス演出
	public void PlayAnimBigBoss(int tp1, int tp2, int tp3)
	{
		// Indexed [tp1, tp2, tp3] with sizes 2, 4 and 2; both tp1 planes hold the same names, and
		// tp3 picks the plain or b clip, as the BIGBOSS constants at the end name.
		string[,,] anim_name_tbl =
		{
			{
				{ "anim_cam_BS01_start_00", "anim_cam_BS01_start_00b" },
				{ "anim_cam_BS01_start_01", "anim_cam_BS01_start_01b" },
				{ "anim_cam_BS01_start_02", "anim_cam_BS01_start_02b" },
				{ "anim_cam_BS01_start_03", "anim_cam_BS01_start_03b" },
			},
			{
				{ "anim_cam_BS01_start_00", "anim_cam_BS01_start_00b" },
				{ "anim_cam_BS01_start_01", "anim_cam_BS01_start_01b" },
				{ "anim_cam_BS01_start_02", "anim_cam_BS01_start_02b" },
				{ "anim_cam_BS01_start_03", "anim_cam_BS01_start_03b" },
			},
		};

		// The main camera's world transform and child 0 are reset before playing, so the clip
		// starts from a known origin.
		Camera.main.transform.position			= Vector3.zero;
		Camera.main.transform.localScale		= Vector3.one;
		Camera.main.transform.rotation			= Quaternion.identity;

		this.transform.GetChild( 0 ).animation.Stop();
		this.transform.GetChild( 0 ).localPosition	= Vector3.zero;
		this.transform.GetChild( 0 ).localRotation	= Quaternion.identity;
		this.transform.GetChild( 0 ).animation.Play( anim_name_tbl[tp1,tp2,tp3] );
	}

	// カメラの反転をする.
	public void InvertCamera()
	{
		// 回転反転.
		Quaternion rot		= trsCamera.localRotation;
		// Mirrors the pose across the local XY plane: a yaw of 30 becomes 150 and a z of 5 becomes
		// -5, while x, pitch and roll stay.
		rot					= Quaternion.Euler( rot.eulerAngles.x, 180 - rot.eulerAngles.y, rot.eulerAngles.z );
		trsCamera.localRotation = rot;

		// 座標反転.
		Vector3 pos			= trsCamera.localPosition;
		float z				= -pos.z;
		pos					= new Vector3( pos.x, pos.y, z );
		trsCamera.localPosition	= pos;
	}
	
	// コンストラクタで指定した初期パースを180度反転させたトランスフォームを返す.
	public Transform InvertCamera( int camType )
	{
		// 回転反転.
		Quaternion rot		= cameraList[camType].transform.localRotation;
		rot					= Quaternion.Euler( rot.eulerAngles.x, 180 - rot.eulerAngles.y, rot.eulerAngles.z );
		// The rotation is written as world rotation but the position as local; invTarget is
		// created here with no parent, so the two coincide.
		invTarget.transform.rotation = rot;

		// 座標反転.
		Vector3 pos			= cameraList[camType].transform.localPosition;
		float z				= -pos.z;
		pos					= new Vector3( pos.x, pos.y, z );
		invTarget.transform.localPosition	= pos;

		return invTarget.transform;
	}

	// カメラの座標 or 親座標のセッター.
	public void SetPos( Vector3 pos )
	{
		// trsCamera is filled in by the first Update, so these setters expect to be called after
		// it.
		trsCamera.position = pos;
	}

	public void SetParentPos( Vector3 pos )
	{
		trsCamera.parent.position = pos;
	}

	// カメラの向く方向 のセッター.
	public void SetLookAtPos( Vector3 pos, Transform pose )
	{
		lookAtTarget.transform.position = pos;
		lookAtTarget.transform.rotation = pose.rotation;
	}

	// カメラ追従時のIsにアタッチされているScriptの値をメンバ変更する.
	public void InvertFollowLookAtPos( bool flag )
	{
		// Switches CameraModeFollow between placing the camera in front of or behind the look-at
		// object.
		cameraModeFollow.invertFlag = flag;
	}
	
	// Use this for initialization.
	void Awake()
	{
		// チームB側の反転カメラ処理.
		bTeamBPreTrans = false;

		// ステージ情報ボス
		bossType = DefArmy.eBossCharaType.TYPE_NUM;

		// プレイヤー.
		if (invTarget == null)
		{
			// Checked for null because the fields are static and another instance may already have
			// made them.
			invTarget = new GameObject("InvCamTgt");
		}
		if (lookAtTarget == null)
		{
			lookAtTarget = new GameObject("LookAtTgt");
		}
		
		// カメラアニメーションを乗っける
		animPlayer = GetComponent<AnimationControl>();
	}

	private void Start()
	{
		// 特殊カメラ移動を制御するスクリプトを取得.
		cameraModeFollow = GetComponent<CameraModeFollow>();

		// 制御情報初期化.
		mode = eMode.IDLE;

		// アスペクト比計算.
		aspectRatio = (float)Common.ScreenWidth / (float)Common.ScreenHeight ;
		
		// カメラのビューポート調整.
		if ( aspectRatio < BASE_ASPECT )
		{
			// Example: a 1.5 screen gives size 1 - 1.5/1.6666666 = 0.1, so the view keeps full
			// width and 90% of the height, with 5% bars top and bottom.
			float size = 1.0f - aspectRatio / BASE_ASPECT;
			viewPort = new Rect( 0, size * 0.5f, 1f, 1f - size );
		}
		else if ( aspectRatio > BASE_ASPECT )
		{
			// The wider case adds side bars instead: a 2.0 screen gives size about 0.167, leaving
			// about 83% of the width, centred.
			float size = 1.0f - BASE_ASPECT / aspectRatio;
			viewPort = new Rect( size * 0.5f, 0, 1f - size, 1f );
		}
		else
		{
			viewPort	= Camera.main.rect;
		}
		
		Camera.main.rect = viewPort;

		// カメラ選択.
		SelectCamera( selectCameraNo );

		// 補間先が変えないように変数のコピーをしておく(値渡し).
		int num = (int)( (bossType == DefArmy.eBossCharaType.TYPE_NUM) ?
											cameraType : (eType)cameraTypeBoss );
		// The boss value is cast to eType only to reach its integer; the result indexes cameraList
		// either way.
		tgtZoom	= cameraList[num].fieldOfView;

		// Only the root_cam instance decides which of the two camera roots stays active; other
		// instances stop here.
		if (transform.name != "root_cam") return;

		// カメラプレファブ自身から命令するメソッド.
		Transform trans = GameObject.Find("root_cam_boss").transform;

		// Without a boss the boss camera root is turned off; with one, this root is turned off
		// after its SoundObject is moved under the boss root's main camera, so the sound object
		// stays active.
		if ( bossType == DefArmy.eBossCharaType.TYPE_NUM )
		{
			// ボスカメラ削除.
			trans.gameObject.SetActiveRecursively(false);
		}
		else
		{
			// Soundオブジェクトだけは、親を付け替える
			transform.FindChild("animobj/Main Camera/SoundObject").parent = trans.FindChild("animobj/Main Camera");

			// カメラ削除.
			transform.gameObject.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame.
	void Update()
	{
		// カメラのビューポート調整.
		Camera.main.rect = viewPort;

		// 参照が変わるので.
		if ( trsCamera == null )
		{
			trsCamera = Camera.main.transform;
		}

		// モード別処理.
		if( mode == eMode.LINER_INTER )
		{
			// Only these three modes are driven here; FOLLOW and LOOK_AT are handled by the helper
			// components, and IDLE leaves the camera to its animations.
			LinerInterpolation();
		}
		else if( mode == eMode.ZOOM )
		{
			Zoom();
		}
		else if ( mode == eMode.TRANSLATE )
		{
			// Translate's step fraction is the distance clamped to 1..2, times frame time, over
			// translateSpeedSec: 5 units away at 0.02 s per frame and speed 1 gives 2 × 0.02 =
			// 0.04.
			Translate();
		}
	}

	void OnDestroy()
	{
		// 破棄処理.
		if (lookAtTarget != null)
		{
			GameObject.Destroy(lookAtTarget);
			lookAtTarget = null;
		}
		if (invTarget != null)
		{
			GameObject.Destroy(invTarget);
			invTarget = null;
		}
	}

	// カメラをリニア補間で追従.
	private void LinerInterpolation()
	{
		// ステージ情報ボス
		int num = (int)( (bossType == DefArmy.eBossCharaType.TYPE_NUM) ?
															 cameraType : (eType)cameraTypeBoss );

		// Each frame closes a fixed fraction of the remaining gap, so motion slows near the target
		// and never quite lands on it.
		trsCamera.position	= Vector3.Lerp( trsCamera.position, 
											target.position,
											CAMERA_INTER * linerParam.positionDamping );

		trsCamera.rotation	= Quaternion.Slerp( trsCamera.rotation,
												target.rotation,
												CAMERA_INTER * linerParam.rotationDamping );

		// The field of view heads for the selected preset's value, not for tgtZoom.
		Camera.main.fieldOfView	= Mathf.Lerp( Camera.main.fieldOfView,
											cameraList[num].fieldOfView,
											CAMERA_INTER * linerParam.fovDamping );
	}

	// ズーム.
	private void Zoom()
	{
		// Uses zoomDamping with the same fixed-fraction scheme, so the zoom also eases in.
		Camera.main.fieldOfView = Mathf.Lerp( Camera.main.fieldOfView,
											  tgtZoom,
											  CAMERA_INTER * zoomDamping );
	}

	// スムーズな移動.
	private void Translate()
	{
		// カメラの位置とターゲットの位置の差
		float dis = Vector3.Distance( trsCamera.position, target.position );

		// カメラの移動量補正
		dis = Mathf.Clamp( dis, 1.0f, 2.0f );

		// カメラを1秒間でdisの距離移動させる
		trsCamera.position = Vector3.Lerp(	trsCamera.position, 
											target.position,
											dis * Time.deltaTime / translateSpeedSec );
	}
	
	// 振動.
	private void Shake()
	{
		// Trace: with range r and shakeCount starting at 0, the calls add r, -r, -r, r, r, and so
		// on, so the angle is back at its start after every second call, while the field keeps the
		// last sign.
		shakeParam.range	= (shakeCount % 2 == 0) ? shakeParam.range : -shakeParam.range;

		Vector3 range		= shakeParam.range;
		trsCamera.localEulerAngles	+= range;
		shakeCount++;
	}

	// キャラ管理(CharacterManager)が使うカメラ番号( cameraList のインデックス )とモード.
	public const int	BATTLE_DIRECTION_CAMERA_INDEX_00	= 0;
	public const int	BATTLE_DIRECTION_CAMERA_INDEX_02	= 2;
	public const int	BATTLE_DIRECTION_CAMERA_INDEX_03	= 3;
	public const int	BATTLE_DIRECTION_CAMERA_INDEX_04	= 4;
	public const int	BATTLE_DIRECTION_CAMERA_INDEX_15	= 15;
	public const int	CAMERA_TYPE_BATTLE_START	= (int)eType.START;
	public const int	CAMERA_TYPE_ORDER2			= (int)eType.SIDE;
	public const int	CAMERA_TYPE_ORDER_B2		= (int)eType.SIDE_BOSS;
	public const int	CAMERA_TYPE_VALKYRIA_A		= (int)eType.POTENTIAL;
	/// <summary>
	/// Add the boss part number: part n reaches POTE_BOSS_Bn, so part 2 gives index 15.
	/// </summary>
	public const int	CAMERA_TYPE_VALKYRIA_B		= (int)eType.POTE_BOSS_B0;	// ＋ボスの部位番号.
	public const int	CAMERA_TYPE_POTENTIAL_A		= (int)eType.POTENTIAL;
	public const int	CAMERA_TYPE_POTENTIAL_B		= (int)eType.POTE_BOSS_B0;	// ＋ボスの部位番号.
	public const int	CAMERA_TYPE_ATTACK			= (int)eType.ATTACK;
	public const int	CAMERA_TYPE_ATTACK_B		= (int)eType.ATTACK_BOSS;
	public const int	CAMERA_TYPE_SUB_UNIT1		= (int)eType.SUB;
	public const int	CAMERA_MODE_DIRECTION		= (int)eMode.LINER_INTER;	// 目標へ補間.
	public const int	CAMERA_MODE_CUSTOMIZE		= (int)eMode.IDLE;			// アニメーションまかせ.
	public const int	CAMERA_BIGBOSS_ANIM_INDEX_UNION		= 0;	// PlayAnimBigBoss の tp3.
	public const int	CAMERA_BIGBOSS_ANIM_INDEX_OPPONENT	= 1;
}
