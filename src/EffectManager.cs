/*
 * Spawns and tracks visual effects for a Unity battle scene: prefab effects picked by eType from
 * the public resources array, localized effects taken from a resource container, and bullet
 * effects reused from fixed pools. Initialize must run first; it tears down old state, fills seven
 * four-slot bullet pools and creates the tracking list. StartLoad then polls the localized
 * container each frame until all 24 entries load, and only after that does Update age and destroy
 * auto-delete effects. The Generate overloads instantiate an effect, record a copy of its settings
 * in listInstancedObj and attach a sound child to most types, while the Set... helpers wrap them,
 * often through coroutines that wait delayTime first. Effects are deleted by list index or by
 * GameObject instance ID, and list entries are never removed, so an index stays valid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Delayed spawns, delayed deletes and pool returns all run as coroutines on this component, so
/// deactivating or destroying its GameObject stops them.
/// </summary>
public class EffectManager : MonoBehaviour {
	/// <summary>
	/// Fixed step that Update subtracts from each auto-delete effect's life once per frame,
	/// whatever the real frame time; life 1.0 lasts 30 frames, which is one second only at 30 fps.
	/// </summary>
	public const float EFFECT_INTER = 1.0f / 30.0f; 
	
	/// <summary>
	/// Per-type settings. Generate copies delayTime, autoDelete, life and changeColor into a fresh
	/// record for each instance, so the shared entry in resources is never counted down.
	/// </summary>
	[System.Serializable] public class EffectResource {
		public string		name;
		public GameObject	obj;		//. オブジェクト
		public float		delayTime;	//. 遅延 [秒]
		public bool			autoDelete;	//. 自動で破棄するか
		/// <summary>
		/// For a tracked instance, the remaining time that Update counts down. For pooled bullets
		/// it is the number of seconds before the bullet returns to its pool, and SetBulletVal uses
		/// it as the Destroy delay.
		/// </summary>
		public float		life;		//. 自動で破棄するまでの [秒]
		/// <summary>
		/// Read only by InstanceDelayedFriend, as the tint applied for team B; localized effects
		/// get black.
		/// </summary>
		public Color		changeColor;//. 色変更
	};
	/// <summary>
	/// Values index the resources array, so its entries must follow this order. BULLET_BA through
	/// BULLET_V2 must stay contiguous because the pools index by type minus BULLET_BA, and IsBullet
	/// treats BULLET_BA through BULLET_VAL as one range.
	/// </summary>
	public enum eType {
		//. 友軍
		FRIEND_ARMY,	//. 援軍
		FRIEND_TANK,	//. 友軍戦車

		//. 弾
		BULLET_BA,			//. 弾:BA 
		BULLET_AS_DS,		//. 弾:AS_DS 
		BULLET_AT,			//. 弾:AT 
		BULLET_SU,			//. 弾:SU 
		BULLET_SP,			//. 弾:SP 
		BULLET_TANK_CANNON,	//. 弾:戦車砲 
		BULLET_V2,			//. 弾:V2 

		BULLET_VAL,			//. バルキリーメガボール
		
		//. 攻撃
		SMOKE_GROUND,	//. 地面
		SMOKE_TANK,		//. 戦車
		HIT_BULLET,		//. 被弾
		HIT_BULLET_CRITICAL,	//. 被弾:クリティカル
		HIT_SLASH,		//. 切り裂かれる
		HIT_TANK,		//. 戦車被弾
		
		//. オーラ
		AURA_VALKYRIA,	//. オーラ:ヴァルキリー

		//. ポテンシャル
		POTENTIAL_UP1,	//. ポテンシャル1
		POTENTIAL_UP2,	//. ポテンシャル2
		POTENTIAL_UP3,	//. ポテンシャル3
		POTENTIAL_UP1_TANK, 	//. ポテンシャル1戦車
		POTENTIAL_UP2_TANK, 	//. ポテンシャル2戦車
		POTENTIAL_UP3_TANK,	//. ポテンシャル3戦車

		//. 煙（戦車）
		SMOKE_TANK_RUN,

		//. オープンファイア
		AURA_OPEN_FIRE,//.待機アーラ
		HIT_OPEN_FIRE,//.消滅

		POTENTIAL_UP1_BIGBOSS, 	//. ポテンシャル1大型ボス
		POTENTIAL_UP2_BIGBOSS, 	//. ポテンシャル2大型ボス
		POTENTIAL_UP3_BIGBOSS,	//. ポテンシャル3大型ボス

		/// <summary>
		/// Count of the values above, not an effect type.
		/// </summary>
		TYPE_NUM,
	};
	/// <summary>
	/// Indexed by nsResource.LocalizeEffectResource.eType value, not by eType; the explosion and
	/// run helpers pass its autoDelete and life to the localized Generate.
	/// </summary>
	[System.Serializable] public class LocalizeEffectParam {
		public string name;
		public float delayTime;	//. 遅延 [秒]
		public bool autoDelete;	//. 自動で破棄するか
		public float life;		//. 自動で破棄するまでの [秒]
	}
	
	/// <summary>
	/// Indexed by (int)eType. An entry with no obj is only logged, and Instantiate is still called
	/// with it.
	/// </summary>
	public EffectResource[] resources;
	public LocalizeEffectParam[] localizeEffectParams;
	/// <summary>
	/// Every effect made by a Generate overload is appended here and never removed. DeleteEffect
	/// only nulls obj, so an index stays a stable handle, which DeleteDelayed relies on.
	/// </summary>
	private List<EffectResource> listInstancedObj;
	/// <summary>
	/// Set by Load once every localized entry has loaded; Update does nothing before that.
	/// </summary>
	private bool bLoad;
	/// <summary>
	/// Overwritten by every Generate and GenerateBullet call, including the pool fill in
	/// Initialize.
	/// </summary>
	private int lastInstanceId;//.最後に作ったインスタンスのID
	/// <summary>
	/// True from Release until the end of Initialize. It blocks the eType Generate overloads and
	/// the delayed-spawn coroutines, but not the localized Generate overloads or GenerateBullet.
	/// </summary>
	private bool bRelease;

	//. エフェクトバッファ.
	private const string SE_ATTACH_NODE = "soundset_efect(Clone)"; //. エフェクト側からBGMを鳴らしてる場合があるので.
	/// <summary>
	/// Bullets per pooled type; while all four of a type are out, further shots of that type are
	/// dropped.
	/// </summary>
	private const int POOL_SIZE = 0x04;

//========================================
	private struct BulletMemory
	{
		/// <summary>
		/// Used as a stack: slots below poolStac are null because those bullets are in flight, and
		/// slots from poolStac up hold idle ones.
		/// </summary>
		public EffectResource[] pool;
		/// <summary>
		/// One root per slot, created once. Bullets come back in any order, so rootObjList[i] need
		/// not be the parent of pool[i]; the code reaches a bullet's root through its transform
		/// parent.
		/// </summary>
		public GameObject[]		rootObjList;
		/// <summary>
		/// Number of bullets in flight, which is also the index of the next one to hand out; it
		/// ranges from 0 to POOL_SIZE.
		/// </summary>
		public int				poolStac;
	};
	/// <summary>
	/// One pool per type from BULLET_BA to BULLET_V2, seven in all.
	/// </summary>
	private BulletMemory[] listBulletMemory = new BulletMemory[ (int)eType.BULLET_V2-(int)eType.BULLET_BA+1];

	public float GetEffectInter()
	{
		return EFFECT_INTER;
	}

	/// <summary>
	/// The int-returning Set... helpers return this value.
	/// </summary>
	public int LastInstanceID{
		get{return lastInstanceId;}
	}

	//. 初期化.
	public void Initialize()
	{
		//. 解放.
		Release();
		
		//. メモリプール作成.
		CreateMemoryPool();
		
		//. ロ−ド.
		//.	ロードを行わないのは、リソースによってはResource.FindObjectsOfTypeAll<GameObject>();
		//.	のタイミングでロードしないと、一覧に出現しないから.
		//.
		listInstancedObj = new List<EffectResource>();
		// Cleared so that Update stays idle until Load completes again.
		bLoad = false;

		// Cleared only after CreateMemoryPool has run. GenerateBullet has no bRelease check, so
		// the pool fill works while the flag is still set by Release.
		bRelease = false;
	}
	
	//. ロード開始.
	public void StartLoad()
	{
		// Started by name; a call made after loading finishes returns at once because bLoad is
		// already true.
		StartCoroutine( "Load" );
	}
	
	//. Loading.
	public IEnumerator Load()
	{
		// Each pass recounts from zero over all 24 entries. Only a pass in which every entry
		// returns non-null sets bLoad and ends the coroutine; otherwise it waits a frame and
		// retries, calling Load again on entries that already loaded.
		while( !bLoad )
		{
			int loadedObjNum = 0;
 
			nsResource.UnityResourceBase resourceContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.LOCALIZE_EFFECT );
			for ( int idx = 0; idx < 24; idx ++ ) {
				if ( resourceContainer.Data( (short)idx ).Load( "Models/efect/languageJP/", nsAssetBundle.AssetBundleDef.GetTop(nsAssetBundle.AssetBundleDef.eDataTbl.EFFECT) ) != null ) {
				loadedObjNum ++;
				if( loadedObjNum == 24 ) {
					bLoad = true;
					yield break;
					}
				}
			}
			yield return null;
		}
	}
	
	//. ロード完了したか.
	public bool IsLoadComplete()
	{
		return this.bLoad;
	}

	//. 解放.
	public void Release()
	{
		// Set first, so Generate calls and delayed coroutines that run during or after teardown
		// produce nothing.
		bRelease = true;

		// Null before the first Initialize.
		if( listInstancedObj != null )
			for ( int cnt = 0; cnt < listInstancedObj.Count; cnt++ )
				DeleteEffect( cnt );

		ReleaseMemoryPool();
	}
	
	//. エフェクト破棄.
	public void DeleteEffect( int index )
	{
		// Out-of-range indices and entries that are already deleted are ignored, so deleting the
		// same index twice is harmless.
		if( listInstancedObj == null ) return;
		if( listInstancedObj.Count <= index ) return;
		if( listInstancedObj[index] == null ) return;
		if( listInstancedObj[index].obj == null ) return;
		
		// Animations on every descendant are stopped before the object is deactivated and
		// destroyed.
		DeleteEffect_StopAnim(listInstancedObj[index].obj.transform);
		
		listInstancedObj[index].obj.SetActiveRecursively( false );
		GameObject.Destroy( listInstancedObj[index].obj.gameObject );
		// The entry stays in the list with obj null, so its index still points at it.
		listInstancedObj[index].obj = null;
	}
	
	/// <summary>
	/// Depth-first walk that stops every Animation found on a descendant; the root's own Animation
	/// is not touched.
	/// </summary>
	void DeleteEffect_StopAnim(Transform parent)
	{
		for(int i=0,num=parent.GetChildCount(); i < num; i++)
		{
			Animation anim = parent.GetChild(i).animation;
			if(anim != null) anim.Stop();
			DeleteEffect_StopAnim(parent.GetChild(i));
		}
	}
	
	//. 現在表示してあるすべてのエフェクトを破棄.
	public void DeleteEffectAll()
	{
		if( listInstancedObj != null )
			for ( int cnt = 0; cnt < listInstancedObj.Count; cnt++ )
			{
				// Only auto-delete effects are removed; entries with autoDelete false stay alive.
				if ( listInstancedObj[cnt].autoDelete ) {
					DeleteEffect( cnt );
				}
			}
	}
	
	//. エフェクトIDから、エフェクトを破棄.
	public void DeleteEffectFromID( int id )
	{
		// Linear search by GameObject instance ID that skips deleted entries and removes only the
		// first match. An ID that is not in the list, such as a pooled bullet's, does nothing.
		for ( int cnt = 0; cnt < listInstancedObj.Count; cnt++ )
		{
			if( listInstancedObj[cnt].obj != null )
			{
				if( listInstancedObj[cnt].obj.GetInstanceID() == id )
				{
					DeleteEffect( cnt );
					break;
				}
			}
		}
	}

	/// <summary>
	/// Stops every ParticleEmitter under the effect so that existing particles can play out, then
	/// destroys the effect after deleteSecond seconds through DeleteDelayed, which finds it by list
	/// index.
	/// </summary>
	public void DeleteEffectFromID_OffEmit( int id, float deleteSecond )
	{
		for( int cnt = 0; cnt < listInstancedObj.Count; cnt++ )
		{
			if ( listInstancedObj[cnt].obj != null )
			{
				if ( listInstancedObj[cnt].obj.GetInstanceID() == id )
				{
					ParticleEmitter[] emitters = listInstancedObj[cnt].obj.GetComponentsInChildren<ParticleEmitter>();
					for( int jdx = 0; jdx < emitters.Length; jdx++ )
					{
						emitters[jdx].emit = false;
					}
					StartCoroutine( DeleteDelayed( cnt, deleteSecond ) );
					break;
				}
			}
		}
	}

	//. エフェクトIDから、エフェクトの位置に追従.
	public void EffectFromID_SetTrans( int id, Transform trans )
	{
		// Copies the target's world position once per call, so it must be called again to keep
		// following.
		for( int cnt = 0; cnt < listInstancedObj.Count; cnt++ )
		{
			if( listInstancedObj[cnt].obj != null )
			{
				if( listInstancedObj[cnt].obj.GetInstanceID() == id )
				{
					listInstancedObj[cnt].obj.transform.position = trans.position;
					break;
				}
			}
		}
	}

	/*//---- 友軍 ----*/
	//.エフェクトを取得.
	public EffectResource Generate( eType type )
	{
		// Returns null while released.
		if( bRelease ) return null;
		
		// Only logs; Instantiate below still runs with the missing prefab.
		if( resources[(int)type].obj == null ) nsCommon.Common.DebugLogError( "リソース[" + type + "]がセットされていません!" );
		
		GameObject obj = GameObject.Instantiate( resources[(int)type].obj ) as GameObject;
		lastInstanceId = obj.GetInstanceID();
		
		EffectResource p = new EffectResource();
		p.obj			= obj;
		p.delayTime		= resources[(int)type].delayTime;
		p.autoDelete	= resources[(int)type].autoDelete;
		p.life			= resources[(int)type].life;
		p.changeColor	= resources[(int)type].changeColor;
		this.listInstancedObj.Add( p );

		//. 爆発以外はエフェクトの発生音を割り当てる.
		if( !IsBullet(type) )
		{
			nsResource.UnityResourceBase soundContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SOUND );
			GameObject object1 = GameObject.Instantiate( soundContainer.Data( 1 ).Obj ) as GameObject;
			object1.transform.parent = p.obj.transform;
			object1.transform.localPosition = Vector3.zero;
			object1.transform.localRotation = Quaternion.identity;
		}

		return p;
	}
	//.エフェクトを取得.
	public EffectResource Generate( eType type, Vector3 initPos )
	{
		// Same as Generate(eType) but spawns at initPos with no rotation; the sound child is
		// created there and then reset to the effect's origin.
		if( bRelease ) return null;

		if( resources[(int)type].obj == null ) nsCommon.Common.DebugLogError( "リソース[" + type + "]がセットされていません!" );

		GameObject obj = GameObject.Instantiate( resources[(int)type].obj, initPos, Quaternion.identity ) as GameObject;
		lastInstanceId = obj.GetInstanceID();
		
		EffectResource p = new EffectResource();
		p.obj			= obj;
		p.delayTime		= resources[(int)type].delayTime;
		p.autoDelete	= resources[(int)type].autoDelete;
		p.life			= resources[(int)type].life;
		p.changeColor	= resources[(int)type].changeColor;
		this.listInstancedObj.Add( p );

		//. 爆発以外はエフェクトの発生音を割り当てる.
		if( !IsBullet(type) )
		{
			nsResource.UnityResourceBase soundContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SOUND );
			GameObject object1 = GameObject.Instantiate( soundContainer.Data( 1 ).Obj, initPos, Quaternion.identity ) as GameObject;
			object1.transform.parent = p.obj.transform;
			object1.transform.localPosition = Vector3.zero;
			object1.transform.localRotation = Quaternion.identity;
		}
		
		return p;
	}
	//.エフェクトを取得.
	public EffectResource Generate( eType type, Transform initPose )
	{
		// Uses the Transform's world position and rotation. A null Transform is logged and returns
		// null before anything is instantiated.
		if( bRelease ) return null;

		if( resources[(int)type].obj == null ) nsCommon.Common.DebugLogError( "リソース[" + type + "]がセットされていません!" );
		if( initPose == null ) {
			nsCommon.Common.DebugLog( this.resources[(int)type].name +"に指定されたTransformがnull." );
			return null;
		}

		GameObject obj = GameObject.Instantiate( resources[(int)type].obj, initPose.position, initPose.rotation ) as GameObject;
		lastInstanceId = obj.GetInstanceID();
		
		EffectResource p = new EffectResource();
		p.obj			= obj;
		p.delayTime		= resources[(int)type].delayTime;
		p.autoDelete	= resources[(int)type].autoDelete;
		p.life			= resources[(int)type].life;
		p.changeColor	= resources[(int)type].changeColor;
		this.listInstancedObj.Add( p );

		//. 爆発以外はエフェクトの発生音を割り当てる.
		if( !IsBullet(type) )
		{
			nsResource.UnityResourceBase soundContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SOUND );
			GameObject object1 = GameObject.Instantiate( soundContainer.Data( 1 ).Obj, initPose.position, initPose.rotation ) as GameObject;
			object1.transform.parent = p.obj.transform;
			object1.transform.localPosition = Vector3.zero;
			object1.transform.localRotation = Quaternion.identity;
		}

		return p;
	}
	//.エフェクトを取得.
	public EffectResource Generate( nsResource.LocalizeEffectResource.eType type, Vector3 initPos, bool bAutoDelete, float life )
	{
		// Localized variant: the prefab comes from the LOCALIZE_EFFECT container by
		// LocalizeEffectResource value, and there is no bRelease check. Delay is zero, colour is
		// black, autoDelete and life come from the caller, and a sound child is always attached.
		nsResource.UnityResourceBase resource = nsCommon.Common.GetResources().Container( UnityResources.eType.LOCALIZE_EFFECT );
		GameObject obj = GameObject.Instantiate( resource.Data( (short)type ).Obj, initPos, Quaternion.identity ) as GameObject;
		this.lastInstanceId = obj.GetInstanceID();
		
		EffectResource p = new EffectResource();
		p.obj			= obj;
		p.delayTime		= 0;
		p.autoDelete	= bAutoDelete;
		p.life			= life;
		p.changeColor	= Color.black;
		this.listInstancedObj.Add( p );

		//. エフェクトの発生音を割り当てる.
		nsResource.UnityResourceBase soundContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SOUND );
		GameObject seObj = GameObject.Instantiate( soundContainer.Data( 1 ).Obj, initPos, Quaternion.identity ) as GameObject;
		seObj.transform.parent = p.obj.transform;
		seObj.transform.localPosition = Vector3.zero;
		seObj.transform.localRotation = Quaternion.identity;

		return p;
	}
	//.エフェクトを取得.
	public EffectResource Generate( nsResource.LocalizeEffectResource.eType type, Transform initPose, bool bAutoDelete, float life )
	{
		nsResource.UnityResourceBase resource = nsCommon.Common.GetResources().Container( UnityResources.eType.LOCALIZE_EFFECT );
		// Transform form of the localized Generate; initPose is not checked for null here.
		GameObject obj = GameObject.Instantiate( resource.Data( (short)type ).Obj, initPose.position, initPose.rotation ) as GameObject;
		this.lastInstanceId = obj.GetInstanceID();
		
		EffectResource p = new EffectResource();
		p.obj			= obj;
		p.delayTime		= 0;
		p.autoDelete	= bAutoDelete;
		p.life			= life;
		p.changeColor	= Color.black;
		this.listInstancedObj.Add( p );
		
		//. エフェクトの発生音を割り当てる.
		nsResource.UnityResourceBase soundContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SOUND );
		GameObject seObj = GameObject.Instantiate( soundContainer.Data( 1 ).Obj, initPose.position, initPose.rotation ) as GameObject;
		seObj.transform.parent = p.obj.transform;
		seObj.transform.localPosition = Vector3.zero;
		seObj.transform.localRotation = Quaternion.identity;

		return p;
	}

	//. 弾を取得.
	public EffectResource GenerateBullet( eType type ) {
		// Used for the pool fill. It takes the resource settings but neither records the object in
		// listInstancedObj nor adds sound, so Update and the Delete methods never touch it.
		if( resources[(int)type].obj == null ) nsCommon.Common.DebugLogError( "リソース[" + type + "]がセットされていません!" );

		GameObject obj = GameObject.Instantiate( resources[(int)type].obj ) as GameObject;
		this.lastInstanceId = obj.GetInstanceID();

		EffectResource p = new EffectResource();
		p.obj			= obj;
		p.delayTime		= resources[(int)type].delayTime;
		p.autoDelete	= resources[(int)type].autoDelete;
		p.life			= resources[(int)type].life;
		p.changeColor	= resources[(int)type].changeColor;
		return p;
	}

	//.ポテンシャル1(15秒後に自分で消える。).
	public void SetPotentialUp1( Transform initPose )
	{
		// Spawned by InstanceDelayed after the type's delayTime; whether it is removed after life
		// depends on that resource's autoDelete.
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP1, initPose ) );
	}
	//.ポテンシャル2(15秒後に自分で消える。).
	public void SetPotentialUp2( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP2, initPose ) );
	}
	//.ポテンシャル3(15秒後に自分で消える。).
	public void SetPotentialUp3( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP3, initPose ) );
	}

	//.ポテンシャル1戦車(15秒後に自分で消える。).
	public void SetPotentialUp1Tank( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP1_TANK, initPose ) );
	}
	//.ポテンシャル2戦車(15秒後に自分で消える。).
	public void SetPotentialUp2Tank( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP2_TANK, initPose ) );
	}
	//.ポテンシャル3戦車(15秒後に自分で消える。).
	public void SetPotentialUp3Tank( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP3_TANK, initPose ) );
	}

	//.ポテンシャル1大型ボス(15秒後に自分で消える。).
	public void SetPotentialUp1BigBoss( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP1_BIGBOSS, initPose ) );
	}
	//.ポテンシャル2大型ボス(15秒後に自分で消える。).
	public void SetPotentialUp2BigBoss( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP2_BIGBOSS, initPose ) );
	}
	//.ポテンシャル3大型ボス(15秒後に自分で消える。).
	public void SetPotentialUp3BigBoss( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.POTENTIAL_UP3_BIGBOSS, initPose ) );
	}
	
	//.援軍エフェクトのセット.
	public void SetFriendArmy( Transform initPose, bool bTeamB )
	{
		// Friend effects use their own coroutine, which plays a named clip and recolours for team
		// B.
		StartCoroutine( this.InstanceDelayedFriend( eType.FRIEND_ARMY, initPose, bTeamB ) );
	}
	//.援軍戦車エフェクトのセット.
	public void SetFriendTank( Transform initPose, bool bTeamB )
	{
		StartCoroutine( this.InstanceDelayedFriend( eType.FRIEND_TANK, initPose, bTeamB ) );
	}

	//.弾:BAのセット.
	public void SetBulletBa( Transform initPose, bool bTeamB )
	{
		// Pooled shot with random spread; the root keeps the team flip.
		SetBullet( eType.BULLET_BA, initPose, false, true, bTeamB );
	}
	//.弾:AS_DSのセット.
	public void SetBulletAsDs( Transform initPose, bool bTeamB, bool bMachineGun )
	{
		// bMachineGun becomes bAffectParent, and when it is true the root takes initPose's
		// rotation, which drops the flip and the spread.
		SetBullet( eType.BULLET_AS_DS, initPose, bMachineGun, true, bTeamB );
	}
	//.弾:ATのセット.
	public void SetBulletAt( Transform initPose, bool bTeamB )
	{
		SetBullet( eType.BULLET_AT, initPose, false, true, bTeamB );
	}
	//.弾:SUのセット.
	public void SetBulletSu( Transform initPose, bool bTeamB )
	{
		SetBullet( eType.BULLET_SU, initPose, false, true, bTeamB );
	}
	//.弾:SPのセット.
	public void SetBulletSp( Transform initPose, bool bTeamB )
	{
		SetBullet( eType.BULLET_SP, initPose, false, true, bTeamB );
	}
	//.弾:戦車砲のセット.
	public void SetBulletTankCannon( Transform initPose, bool bTeamB )
	{
		// The tank cannon aligns fully with initPose, so the flip and the spread are overwritten.
		SetBullet( eType.BULLET_TANK_CANNON, initPose, true, true, bTeamB );
	}
	//.弾:戦車ショット.
	public void SetBulletTankGun( Transform initPose, bool bTeamB )
	{
		// Draws on the same AS_DS pool as SetBulletAsDs, so both share four bullets.
		SetBullet( eType.BULLET_AS_DS, initPose, true, true, bTeamB );
	}
	//.弾:バルキリー.
	public GameObject SetBulletVal( Transform initPose, bool bTeamB )
	{
		//.エフェクトを取得.
		EffectResource p = this.Generate( eType.BULLET_VAL, initPose);
		
		// Not pooled: a fresh root per shot carries the team flip, and the effect sits at its
		// local origin.
		GameObject root = new GameObject( "rootBullet" );
		if( bTeamB ) root.transform.Rotate( Vector3.up, 180.0f );
		
		p.obj.transform.parent = root.transform;
		p.obj.transform.localPosition = Vector3.zero;
		
		// Column 3 of the local-to-world matrix is initPose's world position.
		root.transform.position = initPose.localToWorldMatrix.GetColumn(3);
		
		//. ショットアニメ.
		p.obj.transform.GetChild(0).animation.Play();
		// Plays the Animation on the effect's first child, so the prefab needs one there.
		// Destroying the root after life seconds also destroys the effect, and its list entry then
		// reads as deleted.
		GameObject.Destroy( root, p.life ); //. エフェクトを破棄.
		
		return root;
	}
	
	//.弾:オープンファイアのセット.
	public void SetBulletOpenFire( Vector3 initPose, bool bTeamB )
	{
		this.StartCoroutine( this.InstanceDelayed( eType.HIT_OPEN_FIRE, initPose ) );
	}

	//.弾:V2.
	public void SetBulletV2( Transform initPose, bool bTeamB )
	{
		SetBullet( eType.BULLET_V2, initPose, false, true, bTeamB );
	}

	//.煙のセット.
	public void SetSmokeGround( Transform initPose )
	{
		StartCoroutine( this.InstanceDelayed( eType.SMOKE_GROUND, initPose ) );
	}
	//.煙のセット.
	public int SetSmokeTank( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayed( eType.SMOKE_TANK, initPose ) );
		// This is the new effect's ID only when SMOKE_TANK's delayTime is zero or less, because
		// then the coroutine reaches Generate before StartCoroutine returns; with a delay it is
		// the ID of whatever was generated before.
		return this.lastInstanceId;
	}
	//.煙のセット.
	public int SetSmokeTankRun( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayedToParent( eType.SMOKE_TANK_RUN, initPose ) );
		// Same timing rule as SetSmokeTank. The smoke is also parented to initPose, so it follows
		// it.
		return this.lastInstanceId;
	}

	//.被弾のセット.
	public void SetHitBullet( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayed( eType.HIT_BULLET, initPose ) );
	}
	//.被弾クリティカルのセット.
	public void SetHitBulletCritical( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayed( eType.HIT_BULLET_CRITICAL, initPose ) );
	}
	//.被弾切り裂かれるのセット.
	public void SetHitSlash( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayed( eType.HIT_SLASH, initPose ) );
	}
	//.戦車被弾のセット.
	public void SetHitTank( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayed( eType.HIT_TANK, initPose ) );
	}
	
	//.ヴァルキリーオーラのセット(回復).
	public int SetValkyriaAura( Transform initPose )
	{
		//.エフェクトを取得.
		StartCoroutine( this.InstanceDelayed( eType.AURA_VALKYRIA, initPose ) );
		// Same timing rule as SetSmokeTank, driven by AURA_VALKYRIA's delayTime.
		return this.lastInstanceId;
	}
	//オープンファイアーオーラ.
	public int SetOperFireAura(Transform initPose)
	{
		//.エフェクトを取得.
		base.StartCoroutine( this.InstanceDelayed( eType.AURA_OPEN_FIRE, initPose ) );
		// Same timing rule, driven by AURA_OPEN_FIRE's delayTime.
		return this.lastInstanceId;
	}

	//.爆発:小のセット.
	public GameObject SetExplosionS( Vector3 initPos )
	{
		// LocalizeEffectResource values index localizeEffectParams, so that array must follow the
		// order of that enum.
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.EXPLOSION_SMALL;
		// The returned object is the child named SE_ATTACH_NODE under the new effect, which is
		// where the localized Generate attaches the sound.
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		//.エフェクトを取得.
		EffectManager.EffectResource effect = this.Generate( type, initPos, param.autoDelete, param.life );
		// Plays only the root's Animation, and only when it has one.
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}

		//. 爆発で同じ音を再生すると、音が大きくなるから、ハンドルを返す.
		return effect.obj.transform.FindChild( SE_ATTACH_NODE ).gameObject;
	}

	//.爆発:大のセット.
	public GameObject SetExplosionL( Vector3 initPos )
	{
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.EXPLOSION_LARGE;
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		//.エフェクトを取得.
		EffectManager.EffectResource effect = this.Generate( type, initPos, param.autoDelete, param.life );
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}

		//. 爆発で同じ音を再生すると、音が大きくなるから、ハンドルを返す.
		return effect.obj.transform.FindChild( SE_ATTACH_NODE ).gameObject;
	}
	//.爆発:戦車のセット.
	public void SetExplosionTank( Vector3 initPos )
	{
		// Same steps as the explosion helpers above, but nothing is returned.
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.EXPLOSION_TANK;
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		EffectManager.EffectResource effect = this.Generate( type, initPos, param.autoDelete, param.life );
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
	}
	//.爆発:戦車大のセット.
	public void SetExplosionTankL( Vector3 initPos )
	{
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.EXPLOSION_TANK_L;
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		EffectManager.EffectResource effect = this.Generate( type, initPos, param.autoDelete, param.life );
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
	}
	
	
	//.走行エフェクト:ザー.
	public int SetRunArmyZa( Transform initPose )
	{
		// Spawned at initPose's position without its rotation, then parented to it. Unity keeps
		// the world pose when reparenting, so the effect follows from that spot.
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.RUN_ARMY_ZA;
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		//.エフェクトを取得.
		EffectManager.EffectResource effect = this.Generate( type, initPose.position, param.autoDelete, param.life );
		effect.obj.transform.parent = initPose;
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
		
		// Generate ran synchronously above, so this is the new effect's ID.
		return this.lastInstanceId;
	}
	//.走行エフェクト:キュラキュラ.
	public int SetRunTankKyura( Transform initPose )
	{
		// Same pattern as SetRunArmyZa, with the RUN_TANK_KYURA entry.
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.RUN_TANK_KYURA;
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		//.エフェクトを取得.
		EffectManager.EffectResource effect = this.Generate( type, initPose.position, param.autoDelete, param.life );
		effect.obj.transform.parent = initPose;
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
		
		return this.lastInstanceId;
	}
	//.走行エフェクト:ブロロ.
	public int SetRunTankBuroro( Transform initPose )
	{
		// Same pattern as SetRunArmyZa, with the RUN_TANK_BURORO entry.
		nsResource.LocalizeEffectResource.eType type = nsResource.LocalizeEffectResource.eType.RUN_TANK_BURORO;
		LocalizeEffectParam param = this.localizeEffectParams[(int)type];
		//.エフェクトを取得.
		EffectManager.EffectResource effect = this.Generate( type, initPose.position, param.autoDelete, param.life );
		effect.obj.transform.parent = initPose;
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
		
		return this.lastInstanceId;
	}

	//============================================================================.
	//. Method.
	//============================================================================.
	void	Awake()						{}
	void	Start()						{}
	void	Update()
	{
		// No aging happens before loading completes, so auto-delete effects created earlier wait
		// until then.
		if ( !bLoad ) return;

		//.. 自動的に破棄されるエフェクトを削除.
		for( int idx = 0; idx < listInstancedObj.Count; idx ++ ) {
			// Each frame removes one EFFECT_INTER from life; for example life 0.5 lasts about 15
			// frames, which is half a second at 30 fps.
			if ( listInstancedObj[idx].autoDelete )
			{
				listInstancedObj[idx].life -= EFFECT_INTER;
				// Deleted entries keep counting down, but DeleteEffect ignores them.
				if ( listInstancedObj[idx].life < 0 ) DeleteEffect( idx );
			}
		}
	}

	/// <summary>
	//. パフォーマンスの為に弾エフェクトは処理を独自化.
	/// </summary>

	private void CreateMemoryPool()
	{
		//. プレハブ取得.
		//.	MemoryPool対象のRoot要素はnullにしておく.
		eType[] bulletEffects =
		{
			eType.BULLET_BA,
			eType.BULLET_AS_DS,
			eType.BULLET_AT,
			eType.BULLET_SU,
			eType.BULLET_SP,
			eType.BULLET_TANK_CANNON,
			eType.BULLET_V2,
		};
		// bulletEffects maps a pool index to its type and must list BULLET_BA through BULLET_V2 in
		// enum order, to match the type-minus-BULLET_BA indexing used later.
		for( int cnt = 0; cnt < this.listBulletMemory.Length; cnt++ )
		{
			// Seven types of four each gives 28 bullets instantiated here.
			this.listBulletMemory[cnt].pool			= new EffectResource[POOL_SIZE];
			this.listBulletMemory[cnt].rootObjList	= new GameObject[POOL_SIZE];
			this.listBulletMemory[cnt].poolStac		= 0;
			
			for( int jdx = 0; jdx < this.listBulletMemory[cnt].pool.Length; jdx++ )
			{
				this.listBulletMemory[cnt].pool[jdx] = this.GenerateBullet( bulletEffects[cnt] );
				// Each bullet gets its own root, which SetBullet moves and rotates in place of the
				// bullet.
				this.listBulletMemory[cnt].rootObjList[jdx] = new GameObject( "rootBullet" );
				this.listBulletMemory[cnt].pool[jdx].obj.transform.parent = this.listBulletMemory[cnt].rootObjList[jdx].transform;
				// Roots start inactive, and no shown code reactivates them;
				// GetBulletFromMemoryPool activates the bullet itself.
				this.listBulletMemory[cnt].rootObjList[jdx].SetActiveRecursively( false );
			}
		}
	}

	private void ReleaseMemoryPool()
	{
		for( int cnt = 0; cnt < this.listBulletMemory.Length; cnt++ )
		{
			// pool is null before the first CreateMemoryPool, so a Release on a fresh manager
			// skips every type.
			if( this.listBulletMemory[cnt].pool == null ) continue;
			for( int jdx = 0; jdx < this.listBulletMemory[cnt].pool.Length; jdx++ )
			{
				// Destroying a root also destroys its bullet; the pool entries keep referring to
				// those destroyed bullets until CreateMemoryPool replaces the arrays.
				Destroy( this.listBulletMemory[cnt].rootObjList[jdx] );
				this.listBulletMemory[cnt].rootObjList[jdx] = null;
			}
		}
	}

	/// <summary>
	/// Pops the next idle bullet of the type, or returns null when all four are out.
	/// </summary>
	private EffectResource GetBulletFromMemoryPool( eType type, Transform initPose )
	{
		int index = (int)type - (int)eType.BULLET_BA;
		if( this.listBulletMemory[index].poolStac >= POOL_SIZE ) return null;
		EffectResource resource = this.listBulletMemory[index].pool[this.listBulletMemory[index].poolStac];
		
		Transform rootObjTran = resource.obj.transform;
		
		//. ターゲットに向けるため、回転を外す.
		rootObjTran.parent.rotation	= Quaternion.identity;
		rootObjTran.localPosition	= Vector3.zero;
		rootObjTran.rotation		= initPose.rotation;
		
		resource.obj.SetActiveRecursively( true );
		// Clears the slot and advances the stack; for example with poolStac 1, pool[1] is handed
		// out and poolStac becomes 2.
		this.listBulletMemory[index].pool[this.listBulletMemory[index].poolStac] = null;
		this.listBulletMemory[index].poolStac++;

		return resource;
	}

	/// <summary>
	/// Pushes a bullet back after delaySec: it is deactivated, poolStac drops and the bullet fills
	/// the freed top slot. Bullets of one type are interchangeable, so returning in any order
	/// works.
	/// </summary>
	private IEnumerator ReleaseBulletForMemoryPool( EffectResource effect, eType type, float delaySec )
	{
		yield return new WaitForSeconds( delaySec );
		// A bullet whose root was destroyed in the meantime is not pushed back.
		if( effect == null )			yield break;
		if( effect.obj == null )		yield break;

		effect.obj.SetActiveRecursively( false );
		int index = (int)type - (int)eType.BULLET_BA;
		this.listBulletMemory[index].poolStac--;
		this.listBulletMemory[index].pool[this.listBulletMemory[index].poolStac] = effect;
	}

	/// <summary>
	/// Fires one pooled bullet; when the pool is empty the shot is skipped without notice.
	/// </summary>
	private void SetBullet( eType type, Transform initPose, bool bAffectParent, bool bBlur, bool bTeamB )
	{
		EffectResource resource = this.GetBulletFromMemoryPool( type, initPose );
		if( resource == null ) return;
		// The parent is the root from CreateMemoryPool, and all placement below acts on that root.
		GameObject			rootObj		= resource.obj.transform.parent.gameObject;
		Transform			rootObjTran = rootObj.transform;

		//. ターゲットに向けるため、回転を外す.
		if( bTeamB )
			rootObjTran.Rotate( Vector3.up, 180.0f );

		// The bullet faces along its root. With bAffectParent the root then takes initPose's
		// rotation outright, discarding the flip and the spread.
		resource.obj.transform.localRotation	= Quaternion.identity;
		rootObjTran.position					= initPose.localToWorldMatrix.GetColumn(3);
		// Two separate insideUnitCircle samples give pitch and yaw offsets of up to 2 degrees
		// each, applied after the flip. Every caller in this class passes true.
		if( bBlur )
		{
			//. 弾にブレをつける.
			rootObjTran.rotation *= Quaternion.Euler(	Random.insideUnitCircle.x * 2.0f, Random.insideUnitCircle.y * 2.0f, 0.0f );
		}
		
		//. ダイレクトパターンの場合はRootの回転を放棄する.
		if( bAffectParent ) rootObjTran.rotation = initPose.rotation;

		// Plays the bullet's own Animation, then returns the bullet to the pool after its life
		// seconds.
		resource.obj.animation.Play();
		this.StartCoroutine( this.ReleaseBulletForMemoryPool( resource, type, resource.life ) );
	}
	
	//============================================================================.
	//. Coroutin.
	//============================================================================.
	
	//. エフェクトを指定時間後に発生させる.
	IEnumerator InstanceDelayed( eType type, Vector3 initPose )
	{
		// Ends at once when released. After the wait, Generate returns null if a release happened
		// meanwhile, and that case is checked below.
		if( bRelease ) { StopCoroutine( "InstanceDelayed" ); yield break; }
		
		//.待機時間設定.
		if( resources[(int)type].delayTime > 0.0f )
			yield return new WaitForSeconds( resources[(int)type].delayTime );
		
		//.エフェクトを取得.
		EffectResource effect = this.Generate( type, initPose );
		if( effect == null ) yield break;
		//.エフェクトの再生.
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
		
		yield break;
	}
	//============================================================================.
	//. Coroutin.
	//============================================================================.
	
	//. エフェクトを指定時間後に発生させる.
	IEnumerator InstanceDelayed( eType type, Transform initPose )
	{
		// initPose is checked for null only after the wait, so a target destroyed meanwhile skips
		// the effect quietly instead of reaching Generate's log.
		if( bRelease ) { StopCoroutine( "InstanceDelayed" ); yield break; }

		//.待機時間設定.
		if( resources[(int)type].delayTime > 0.0f )
			yield return new WaitForSeconds( resources[(int)type].delayTime );

		//.作成位置が設定されていないなら、エフェクトを表示しない.
		if( initPose == null ) yield break;	

		//.エフェクトを取得.
		EffectResource effect = this.Generate( type, initPose );
		if( effect == null ) yield break;
		//.エフェクトの再生.
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
		
		yield break;
	}
	
	//============================================================================.
	//. Coroutin.
	//============================================================================.
	
	//. エフェクトを指定時間後に発生させ、
	//. 指定した矩形の子要素として取り付ける.
	IEnumerator InstanceDelayedToParent( eType type, Transform initPose )
	{
		// Like InstanceDelayed, then parents the effect to initPose so that it moves with it.
		if( bRelease ) { StopCoroutine( "InstanceDelayedToParent" ); yield break; }
		

		//.待機時間設定.
		if( resources[(int)type].delayTime > 0.0f )
			yield return new WaitForSeconds( resources[(int)type].delayTime );
		

		//.作成位置が設定されていないなら、エフェクトを表示しない.
		if( initPose == null ) yield break;		
		
		//.エフェクトを取得.
		EffectResource effect = this.Generate( type, initPose );
		if( effect == null ) yield break;
		
		//.子要素として取り付ける.
		effect.obj.transform.parent = initPose;
		
		//.エフェクトの再生.
		if( effect.obj.animation != null )
		{
			effect.obj.animation.Play();
		}
		
		yield break;
	}
	
	//============================================================================.
	//. Coroutin.
	//============================================================================.
	//.友軍用.
	IEnumerator InstanceDelayedFriend( eType type, Transform initPose, bool bTeamB )
	{
		// Plays the clip named ef_ch_start instead of the default clip, so the prefab's Animation
		// must contain it.
		if( bRelease ) { StopCoroutine( "InstanceDelayedFriend" ); yield break; }
		
		//.待機時間設定.
		if( resources[(int)type].delayTime > 0.0f )
			yield return new WaitForSeconds( resources[(int)type].delayTime );
		
		//.作成位置が設定されていないなら、エフェクトを表示しない.
		if( initPose == null ) yield break;

		//.エフェクトを取得.
		EffectResource effect = this.Generate( type, initPose );
		if( effect == null ) yield break;
		
		//.エフェクトの再生.
		effect.obj.animation.Play( "ef_ch_start" );
		
		//. B陣営の場合は、色の赤青を逆転させてあげる.
		if( bTeamB )
		{
			// Every renderer under the effect gets changeColor as _TintColor; Renderer.material
			// gives each renderer its own material instance, so the prefab's material is left
			// unchanged.
			Renderer[] redererList = effect.obj.transform.GetComponentsInChildren<Renderer>();
			for( int cnt = 0; cnt < redererList.Length; cnt++ )
			{
				redererList[cnt].material.SetColor( "_TintColor", effect.changeColor );
			}
		}
		
		yield break;
	}
	/// <summary>
	/// Deletes by list index after the wait, which works because indices never shift.
	/// </summary>
	IEnumerator DeleteDelayed( int index, float deleteSecond )
	{
		yield return new WaitForSeconds( deleteSecond );
		DeleteEffect( index );
	}

	/// <summary>
	/// Inclusive enum range covering the seven pooled types plus BULLET_VAL.
	/// </summary>
	private bool IsBullet( eType type )
	{
		return (eType.BULLET_BA <= type && type <= eType.BULLET_VAL);
	}
}
