/*
 * Loads and drives the boss-side units of a battle. After Initialize and SetBossCharacterType,
 * StartLoad runs a coroutine that calls one load-step delegate per frame, chosen by the integer
 * value of loadStep, until bLoad becomes true. The steps request asset bundles for team 1 units
 * whose arm value is 9, wait for their models, wait for the shadow and sound resources, and then
 * create a CharacterTank for each live slot of team 1. Unit data comes from Battle2PlayMain, and
 * weapon ids are mapped to body, weapon and shadow types through the DefArmy tables. Once loading
 * is done, Exec passes per-frame updates to the created characters, and GetScreenPos projects
 * their positions to the screen.
 */
using UnityEngine;
using nsCommon;
using nsResource;
using nsCharacter;


// このクラスの役割
//   ・Battle2PlayMain が実行に必要な関数の提供
public class CharacterBossManager : MonoBehaviour
{
	/// <summary>
	/// Step delegates indexed by (int)loadStep; the order of entries is the order the load runs in,
	/// so inserting or reordering them changes which step each enum value selects.
	/// </summary>
	private System.Action[] dlgLoadStepList;
	/// <summary>
	/// Because the delegate array starts with the download step, each value selects the step after
	/// its name: INIT (0) runs the download, DOWNLOAD (1) the model wait, CHARA (2) shadows, SHADOW
	/// (3) sounds and SOUND_OBJ (4) the final instancing, which sets bLoad and so ends the loop.
	/// </summary>
	private enum eLoadStep
	{
		INIT,
		DOWNLOAD,
		CHARA,
		SHADOW,
		SOUND_OBJ,
		END,

		STEP_NUM,
	}

	/// <summary>
	/// Character per team-1 slot, indexed by slot number; the load code fills only slots 0 to 4,
	/// and Exec and GetScreenPos skip null entries.
	/// </summary>
	private ICharacter[] charaList = new ICharacter[13];
	/// <summary>
	/// Per-slot flag set once a boss model has finished loading, so later frames of LoadStep_Chara
	/// count that slot without calling LoadFromAssetBundle again.
	/// </summary>
	private bool[] bLoadCompCharaList = new bool[13];


	private GameObject objRoot;
	private nsBattle2.Battle2PlayMain playMain;
	private SetUnitPoint unitPoint;
	
	/// <summary>
	/// Set by StartLoad when no boss is chosen, or by LoadStep_End after instancing; it ends the
	/// Load loop and gates Exec.
	/// </summary>
	private bool bLoad;
	private eLoadStep loadStep;
	private nsArmy.DefArmy.eBossCharaType bossType;	// 読み込みたいボスの種類
	

	// 一斉ダウンロードステップ
	private int downloadStep;

	// ユニットの総数
	private int totalUnitNum;

	/// ---------------------------------------------
	/// ゲームループ前に呼び出す関数（コンストラクタの代わり）
	/// ---------------------------------------------
	public void Awake()
	{
		dlgLoadStepList = new System.Action[] 
		{ 
			LoadStep_DownloadBundle,
			LoadStep_Chara,
			LoadStep_Shadow,
			LoadStep_SoundObj,
			LoadStep_End,
		};
		// Parent object handed to every character through SetRootObject; Release destroys it.
		if ( objRoot == null )
		{
			objRoot = new GameObject("rootBoss");
		}
	}

	// プレイ情報のポインタを設定
	public void Initialize( nsBattle2.Battle2PlayMain refPlayMain )
	{
		//-----------
		// 変数初期化
		//-----------
		playMain	= refPlayMain;
		// Resetting these lets the component load again: Load resumes at the download step and
		// requests the bundles again.
		bLoad		= false;
		downloadStep = 0;
		loadStep		= eLoadStep.INIT;
		// TYPE_NUM means no boss; unless SetBossCharacterType supplies another value, StartLoad
		// skips loading.
		bossType		= nsArmy.DefArmy.eBossCharaType.TYPE_NUM;

		// ポイントの座標が必要なので取得しておく
		unitPoint	= GameObject.Find ("UnitPoint_BS01").GetComponent<SetUnitPoint>();

		for ( int cnt = 0; cnt < 13; ++cnt )
		{
			bLoadCompCharaList[cnt] = false;
		}
	}

	/// -------------------------------
	/// 読み込むNPCバトルの種類を設定
	/// -------------------------------
	public void SetBossCharacterType( nsArmy.DefArmy.eBossCharaType type )
	{
		bossType = type;

		if ( bossType != nsArmy.DefArmy.eBossCharaType.TYPE_NUM )
		{
			Common.DebugLog("▼BOSS▼ Battle Type: " + bossType );
		}
	}

	public void StartLoad()
	{
		// With no boss type set, loading is reported complete at once and no characters are
		// created, so Exec finds only null slots.
		if (bossType == nsArmy.DefArmy.eBossCharaType.TYPE_NUM) 
		{
			bLoad = true;
			return;
		}
		// Runs as a coroutine so that each load step gets one call per frame.
		StartCoroutine ("Load");
	}
	public System.Collections.IEnumerator Load()
	{
		// Counts live units before the first step, because LoadStep_Chara compares its tally
		// against totalUnitNum.
		LoadStep_Init ();
		while (bLoad == false) 
		{
			// A step that is still waiting leaves loadStep unchanged and is called again on the
			// next frame.
			dlgLoadStepList[(int)loadStep]();
			yield return null;
		}
	}

	public bool IsLoadComplete()
	{
		return bLoad;
	}

	public void Release()
	{
		if ( objRoot != null )
		{
			// Only the root is destroyed; the charaList entries are not cleared.
			GameObject.Destroy( objRoot );
			objRoot = null;
		}
	}

	/// -----------------------------------------------------
	/// ゲームループ中に毎フレーム呼び出す関数
	///  - 全キャラクターの Exec を実行
	/// -----------------------------------------------------
	public void Exec()
	{
		// Nothing is updated until loading has finished.
		if( !bLoad )
		{
			return;
		}

		for (int ii = 0; ii < 13; ii++ ) 
		{
			if( charaList[ii] != null )
			{
				charaList[ii].Exec();
			}
		}
	}

	// カードのスクリーン座標を取得
	public void GetScreenPos( int index, out Vector2 screenPos )
	{
		// Zero is the result for an empty slot; index must be within 0 to 12 or the array access
		// throws.
		screenPos = Vector2.zero;

		if( charaList[index] == null )
		{
			return;
		}
		
		Transform trans = charaList[index].GetTransform();
		// WorldToScreenPoint returns a Vector3, and assigning it to a Vector2 keeps only x and y
		// and drops the depth.
		screenPos = Camera.main.WorldToScreenPoint(trans.position);
	}
	
	// カードのスクリーン座標を取得（オフセット指定）
	public void GetScreenPos( int index, float offsetY, out Vector2 screenPos )
	{
		screenPos = Vector2.zero;
		
		if( charaList[index] == null )
		{
			return;
		}
		
		Transform trans = charaList[index].GetTransform();
		// The offset is applied in world space before projection; for example, an offsetY of 2
		// samples a point two world units above the transform.
		Vector3 pos = new Vector3( trans.position.x, trans.position.y + offsetY, trans.position.z );
		screenPos = Camera.main.WorldToScreenPoint(pos);
	}

	private void LoadStep_Init()
	{
		BossResource.eType			bodyType	= BossResource.eType.TYPE_NUM;
		WeaponResource.eType		weaponType	= WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType		shadowType	= ShadowResource.eType.TYPE_NUM;

		// ----------------------------------------
		// ユニット情報作成
		// ----------------------------------------
		totalUnitNum = 0;
		// Counts team-1 slots 0 to 4 with a non-zero chara id; GetUnitDataToModelData returns
		// false only for id 0, so a slot whose weapon has no boss mapping still counts.
		for ( int ii=0; ii < 5; ++ii )
		{
			if ( GetUnitDataToModelData(1, ii, out bodyType, out weaponType, out shadowType) == false )
			{
				continue;
			}
			
			++totalUnitNum;
		}
	}

	/// -------------------------------------------------
	/// アセットバンドルのダウンロードステップ
	///  - 使用するキャラクターをすべて事前ダウンロード
	///  - NPC ダウンロードを一番早く済ませる事で、
	///    開始を一番早くする
	/// -------------------------------------------------
	private void LoadStep_DownloadBundle()
	{
		BossResource.eType			bodyType	= BossResource.eType.TYPE_NUM;
		WeaponResource.eType		weaponType	= WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType		shadowType	= ShadowResource.eType.TYPE_NUM;

		int attackerId	= -1;
		int playerNo	= -1;
		int arm			= -1;

		int nRet = 0;
		string strBundleName = string.Empty;

		// Stage 0 issues the requests. A request that does not return 1 exits without advancing,
		// so the next frame runs the whole loop again from slot 0 and requests the earlier bundles
		// again.
		if ( downloadStep == 0 )
		{
			// ----------------------------------------
			// ユニット情報作成
			// ----------------------------------------
			for ( int ii=0; ii < 5; ++ii )
			{
				if ( GetUnitDataToModelData(1, ii, out bodyType, out weaponType, out shadowType) == false )
				{
					continue;
				}

				// 攻撃者のIDが0なら、生存していないのでスキップ
				attackerId = playMain.Battle2PlayMainGetCharaId( 1, ii );
				if( attackerId == 0 )
				{
					continue;
				}

				playerNo	= playMain.Battle2PlayMainGetCharaNo( 1, ii );
				if( playerNo == 0 )
				{
					continue;
				}

				arm = playMain.Battle2PlayMainGetArm( 1, ii );
				// Only units with arm value 9 and a mapped body type get a bundle request; other
				// units need no download here.
				if( arm == 9 )
				{
					// ----------------------------------------
					// バンドルのダウンロード要求
					// ----------------------------------------
					if( bodyType != BossResource.eType.TYPE_NUM )
					{
						GetBundleNameFromBossResourceType( bodyType, out strBundleName );
						nRet = ComAssetBundle.ComAssetBundleContReadReq( strBundleName );
						if( nRet != 1 )
						{
							return;
						}
					}
				}
			}

			// After the loop completes, downloadStep becomes 1, and the check below advances
			// loadStep in the same call.
			++downloadStep;
		}

		if ( downloadStep == 1 )
		{
			// 次のロードステップをセットして終了
			loadStep += 1;
		}
	}


	// キャラクターデータのロードステップ
	private void LoadStep_Chara()
	{
		// --------------------------------
		// モデルデータをロードしておく
		// --------------------------------
		BossResource.eType			bodyType	= BossResource.eType.TYPE_NUM;
		WeaponResource.eType		weaponType	= WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType		shadowType	= ShadowResource.eType.TYPE_NUM;
		
		// Boss container whose entries are looked up by body type.
		nsResource.UnityResourceBase BossTankRes = Common.GetResources().Container(UnityResources.eType.BATTLE_BOSS);

		int arm = -1;

		int count = 0;
		int attackerId = 0;

		for ( int ii=0; ii < 5; ++ii )
		{
			attackerId = playMain.Battle2PlayMainGetCharaId( 1, ii );
			if( attackerId == 0 )
			{
				continue;
			}

			// ----------------------------------------
			// ユニット情報作成
			// ----------------------------------------
			if( GetUnitDataToModelData(1, ii, out bodyType, out weaponType, out shadowType) == false )
			{
				continue;
			}

			arm = playMain.Battle2PlayMainGetArm(1, ii);

			if ( arm == 9 )
			{
				// The order of the checks matters: an unmapped body type or a slot already flagged
				// counts as done without touching the resource; otherwise a null from
				// LoadFromAssetBundle means the model is not ready yet.
				if( bodyType != BossResource.eType.TYPE_NUM && bLoadCompCharaList[ii] == false && BossTankRes.Data((short)bodyType).LoadFromAssetBundle() == null )
				{
					// ------------------------------
					// まだロードが完了していなければ、
					// 次のフレームで再度確認する
					// ------------------------------
				}
				else
				{
					bLoadCompCharaList[ii] = true;
					++count;
				}
			}
			else
			{
				// Units whose arm is not 9 need no boss model and count immediately.
				++count;
			}

			// The step advances once the tally reaches the count from LoadStep_Init; for example,
			// with three live units of which two are ready, count is 2 and the step runs again
			// next frame.
			if( count == totalUnitNum )
			{
				loadStep += 1;
			}
		}
	}

	// 影のロードステップ
	private void LoadStep_Shadow()
	{
		int num = 0;
		nsResource.UnityResourceBase resBase = Common.GetResources().Container(UnityResources.eType.BATTLE_SHADOW);
		string dir = "Models/efect/shadows/";
		// All 48 shadow entries are loaded from this folder on each call; the step advances only
		// when every one returns non-null in the same call, otherwise all are tried again next
		// frame.
		for ( int cnt = 0; cnt < 48; cnt++ )
		{
			if ( resBase.Data((short)cnt).Load( dir ) != null )
			{
				++num;
				if( num == 48 )
				{
					loadStep += 1;
				}
			}
		}
	}

	// サウンドオブジェクトのロードステップ
	private void LoadStep_SoundObj()
	{
		int num = 0;
		nsResource.UnityResourceBase resBase = Common.GetResources().Container(UnityResources.eType.BATTLE_SOUND);
		string	dir = "Models/prefab/soundset/";
		// Same rule as the shadow step, applied to three sound entries.
		for ( int cnt = 0; cnt < 3; cnt++ )
		{
			if ( resBase.Data((short)cnt).Load( dir ) != null )
			{
				++num;
				
				if( num == 3 )
				{
					loadStep += 1;
				}
			}
		}
	}

	private void LoadStep_End()
	{
		// Guards against instancing twice if the step runs after loading has completed.
		if( bLoad )
		{
			return;
		}

		BossResource.eType			bodyType	= BossResource.eType.TYPE_NUM;
		WeaponResource.eType		weaponType	= WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType		shadowType	= ShadowResource.eType.TYPE_NUM;
		
		// ------------------------
		// キャラクターのインスタンス
		// ------------------------
		int indexMain = 0;
		int indexSub  = 0;
		int attackerId = 0;

		#region NPC
		for ( int ii=0; ii < 5; ++ii )
		{
			attackerId = playMain.Battle2PlayMainGetCharaId( 1, ii );
			if( attackerId == 0 )
			{
				continue;
			}

			// ----------------------------------------
			// ユニット情報作成
			// ----------------------------------------
			if( GetUnitDataToModelData(1, ii, out bodyType, out weaponType, out shadowType) == false )
			{
				continue;
			}

			// A new CharacterTank replaces whatever the slot held before InstanceCharacter sets it
			// up.
			charaList[ii] = new CharacterTank();
			InstanceCharacter( indexMain, indexSub, 1, ii, bodyType, weaponType, shadowType );

			// インデックスをカウントアップ
			if( ii < 5 )
			{
				// indexMain counts the instanced units in slot order and is passed on to
				// InstanceCharacter.
				indexMain++;
			}
			else
			{
				indexSub++;
			}
		}
		#endregion

		// Setting bLoad ends the Load coroutine loop and enables Exec.
		bLoad = true;
	}

	// --------------------------------
	// ユニットデータ取得
	// --------------------------------
	private bool GetUnitDataToModelData( int team, int index, out BossResource.eType bodyType, out WeaponResource.eType weaponType, out ShadowResource.eType shadowType )
	{
		// Returns false only for an empty slot; if the weapon has no boss mapping it still returns
		// true with TYPE_NUM outputs, which later steps treat as no body.
		int attackerId	= playMain.Battle2PlayMainGetCharaId( team, index );

		// 攻撃者のIDが0なら、生存していないのでスキップ
		if( attackerId == 0 )
		{
			bodyType	= BossResource.eType.TYPE_NUM;
			weaponType	= WeaponResource.eType.TYPE_NUM;
			shadowType	= ShadowResource.eType.TYPE_NUM;

			return false;
		}

		// --------------------------------
		// 武器情報
		// --------------------------------
		int weaponData		= playMain.Battle2PlayMainGetWeapon( team, index );

		GetTankData(weaponData, out bodyType, out weaponType, out shadowType);

		return true;
	}

	// 攻撃者の武器情報から車体情報を取得
	private void GetTankData( int weaponData, out BossResource.eType tankType, out WeaponResource.eType weaponType, out ShadowResource.eType shadowType )
	{
		tankType	= BossResource.eType.TYPE_NUM;
		weaponType	= WeaponResource.eType.TYPE_NUM;
		shadowType  = ShadowResource.eType.TYPE_NUM;
		
		// The weapon id selects the boss body type, and that type keys the weapon-model and shadow
		// tables; a missing model or shadow entry leaves that output at TYPE_NUM.
		if( nsArmy.DefArmy.dictBossWeapon.ContainsKey( (nsCardParam2.WeaponDataImport.eWeaponId)weaponData ) )
		{
			tankType	= nsArmy.DefArmy.dictBossWeapon[(nsCardParam2.WeaponDataImport.eWeaponId)weaponData];

			// 戦車情報
			if( nsArmy.DefArmy.dictBossModel.ContainsKey( tankType ) )
			{
				weaponType	= nsArmy.DefArmy.dictBossModel[tankType];
			}

			// 影情報
			if( nsArmy.DefArmy.dictBossShadow.ContainsKey( tankType ) )
			{
				shadowType	= nsArmy.DefArmy.dictBossShadow[tankType];
			}
		}
		else
		{
			Common.DebugLogError( "戦車の武器と車体の種類が一致していません." );
		}

		return;
	}

	// タンクの種類からバンドル名を取得
	private void GetBundleNameFromBossResourceType( BossResource.eType type, out string bundleName )
	{
		// The bundle name is the FileName of the boss resource entry for this body type.
		bundleName = Common.GetResources().Container(UnityResources.eType.BATTLE_BOSS).Data((short)type).FileName;
	}

	// --------------------------------
	// キャラクターのインスタンス
	// --------------------------------
	private void InstanceCharacter( int indexMain, int indexSub, int team, int cardIndex, BossResource.eType bodyType, WeaponResource.eType weaponType, ShadowResource.eType shadowType )
	{
		// --------------------------------
		// タンクのインスタンス
		// --------------------------------
		// タンク情報ページ
		nsResource.UnityResourceBase tankResText = Common.GetResources().Container(UnityResources.eType.BATTLE_BOSS);

		UnityEngine.Object objBoss		= tankResText.Data((short)bodyType).Obj;
		// Without a loaded boss object nothing is instantiated, and the rest of the setup is
		// skipped for this slot.
		if ( objBoss == null )
		{
			Common.DebugLogWarning("モデルの生成に失敗. [BodyType:"+bodyType+"]");
			return;
		}

		GameObject objBossTank		= GameObject.Instantiate( objBoss ) as GameObject;
		
		// 発射位置
		nsResource.UnityResourceBase shotFxText = Common.GetResources().Container( UnityResources.eType.LOCALIZE_EFFECT );
		LocalizeEffectResource.eType shotFxType = nsArmy.DefArmy.dictWeaponEffect[weaponType];

		GameObject objShotFxCharge	= null;

		// チャージエフェクト生成
		if( indexMain >= 0 )
		{
			// The charge effect is created whenever indexMain is non-negative.
			objShotFxCharge	= GameObject.Instantiate( shotFxText.Data((short)shotFxType).Obj ) as GameObject;
		}
		
		// 影
		GameObject objShadow = null;
		// 影生成
		if( shadowType != ShadowResource.eType.TYPE_NUM )
		{
			nsResource.UnityResourceBase shadowText = Common.GetResources().Container( UnityResources.eType.BATTLE_SHADOW );
			// A shadow is created only when the body type maps to a shadow type.
			objShadow = GameObject.Instantiate( shadowText.Data((short)shadowType).Obj ) as GameObject;
		}
		
		// メタルか金キャラか
		eUnitArm armType = (eUnitArm)playMain.Battle2PlayMainGetArm( team, cardIndex );
		
		// 初期化処理
		charaList[cardIndex].Initialize( objBossTank, null, team, cardIndex );
		charaList[cardIndex].SetWeapon( null, objShotFxCharge, weaponType, (int)bodyType );
		
		// 影
		charaList[cardIndex].SetShadow( objShadow );
		
		charaList[cardIndex].SetRefer( playMain, armType );
		
		// 親
		charaList[cardIndex].SetRootObject( objRoot );
		// Marks the character as a boss unit.
		charaList[cardIndex].BossCharaFlag = true;
		// -----------
		// 初期位置
		// -----------
		SetInitPos( indexMain, indexSub, team, cardIndex, armType );
	}

	// -------
	// 初期位置セット
	// -------
	private void SetInitPos( int indexMain, int indexSub, int team, int cardIndex, eUnitArm armType )
	{
		// Every boss unit is placed at teamB point 5, whatever its slot or indexMain.
		charaList[cardIndex].SetPos( unitPoint.teamB[5].point.position );
	}

	// ---------------------------------
	// リザルト用にキャラクターを集める
	// ---------------------------------
	private void ResetInitPos( int indexMain, int team, int cardIndex, eUnitArm armType )
	{
		// Uses the same point as SetInitPos.
		charaList[cardIndex].SetPos( unitPoint.teamB[5].point.position );
	}
	
	private void ResetMainUnitPosition( int team )
	{
		// index counts live slots in order; ResetInitPos does not read it.
		int index = 0;
		for ( int ii=0; ii < 5; ++ii )
		{
			int attackerId = playMain.Battle2PlayMainGetCharaId( team, ii );

			if( attackerId == 0 )
			{
				continue;
			}
			
			eUnitArm attackerArmType = (eUnitArm)playMain.Battle2PlayMainGetArm( team, ii );
			
			// 初期化処理
			ResetInitPos( index, team, ii, attackerArmType );

			++index;
		}
	}
	
	// 先頭フレームかどうか
	private bool IsFirstPlayFrame( int playFrame )
	{
		// True when playFrame is 0.
		return ( playFrame == 0 || ( playMain.Battle2PlayMainGetDirSkipNext() && playFrame == 0 ) );
	}

	// 次スキップ中かどうか
	private bool IsSkipPlayStep()
	{
		// Reads the play main's skip-next flag directly.
		return playMain.Battle2PlayMainGetDirSkipNext();
	}
}
