/*
 * Debug MonoBehaviour that takes a card, works out which army, weapon and shadow resource entries
 * make up its unit model, loads the needed asset bundles step by step in a coroutine, then
 * instantiates the model and lets the user zoom and spin it. ReqModelLoad releases the previous
 * model, fills unitInfo and the head/body/weapon/shadow type fields, and starts the coroutine.
 * LoadingModel then calls one step from dlgLoadStepList per frame until LoadStep_End sets bLoad. A
 * step that is not ready returns without advancing loadStep, so it runs again next frame.
 * ArmyResource.eType.TYPE_NUM marks "no model" in every army type field, and the V fields hold an
 * optional second model that OnGUI can swap with the normal one.
 */
using UnityEngine;
using System.Collections;
using nsCharacter;
using nsResource;

/// <summary>
/// キャラクターモデルチェックスクリプト
/// </summary>
public class DebugCharaModelCheck : MonoBehaviour {

	// ボタンサイズ
	public int buttonV_Width;
	/// <summary>
	/// Together with buttonV_Width this sets the size of the toggle button that OnGUI places in the
	/// bottom-right corner of the screen.
	/// </summary>
	public int buttonV_Height;

	/// <summary> ユニットキャラクター </summary>
	private ICharacter chara;
	/// <summary> ユニットの頭のモデルID </summary>
	nsResource.ArmyResource.eType headType;
	/// <summary> ユニットの体のモデルID </summary>
	nsResource.ArmyResource.eType bodyType;
	/// <summary> ユニットの武器のモデルID </summary>
	nsResource.WeaponResource.eType weaponType;
	/// <summary> シャドウのタイプ </summary>
	nsResource.ShadowResource.eType shadowType;

	/// <summary> ユニットキャラクター(ヴァルキリーまたはオーウェン) </summary>
	private ICharacter charaV;
	/// <summary> ユニットの頭のモデルID(ヴァルキリーまたはオーウェン) </summary>
	nsResource.ArmyResource.eType headTypeV;
	/// <summary> ユニットの体のモデルID(ヴァルキリーまたはオーウェン) </summary>
	nsResource.ArmyResource.eType bodyTypeV;
	/// <summary> ユニットの武器のモデルID(ヴァルキリーまたはオーウェン) </summary>
	nsResource.WeaponResource.eType weaponTypeV;

	/// <summary> ヴァルキリーかどうかのフラグ </summary>
	private bool bValkyria;
	/// <summary> ヴァルキリーモデルを表示するかのフラグ </summary>
	private bool bDrawVal;

	/// <summary> オーウェンかどうか </summary>
	private bool bOpenFire;

	/// <summary>
	/// ユニット情報
	/// </summary>
	private struct UnitInfo {
		/// <summary>
		/// ReqModelLoad fills these fields from the card: belong is derived from charaNo and gender
		/// from charaId through ComCharaIdList, and the bundle-name builders read them again during
		/// loading.
		/// </summary>
		public int charaId;
		public int charaNo;
		public int armType;
		public int belong;
		public int gender;
		public int weapon;
	};

	/// <summary> ユニット情報 </summary>
	DebugCharaModelCheck.UnitInfo unitInfo;

	/// <summary>
	/// ロードステップ
	/// </summary>
	private enum eLoadStep {
		/// <summary>
		/// Each value is also the index of its handler in dlgLoadStepList, so this order must match
		/// the array built in Awake; STEP_NUM only counts the steps and has no handler.
		/// </summary>
		INIT = 0,
		DOWNLOAD,
		CHARA,
		WEAPON,
		SHADOW,
		END,
		STEP_NUM,
	};
	/// <summary> ロードステップテーブル </summary>
	private System.Action[] dlgLoadStepList;
	/// <summary> 現在のロードステップ </summary>
	private eLoadStep loadStep;

	/// <summary> 読み込みが完了しているか </summary>
	private bool bLoad;


	/// <summary> タッチ入力へのアクセス </summary>
	TouchInput input;

	/// <summary> ドラッグ操作時のラッチ用 </summary>
	int dragTrig;

	/// <summary> ドラッグ開始点 </summary>
	float lastPosX;

	/// <summary> 操作座標 </summary>
	float moveX;

	/// <summary> 回転速度 </summary>
	float rotSpeed;

	/// <summary> 拡大率 </summary>
	float scale;

	/// <summary> キャラ回転量 </summary>
	float charaRot;

	/// <summary>
	/// 初期化
	/// </summary>
	public void Awake()
	{
		// ロードテーブルを作成
		this.dlgLoadStepList = new System.Action[] {
			LoadStep_Init,
			LoadStep_DownloadBundle,
			LoadStep_Chara,
			LoadStep_Weapon,
			LoadStep_Shadow,
			LoadStep_End,
		};

		// Everything starts cleared, so Update and OnGUI do nothing until a ReqModelLoad has
		// finished loading.
		bLoad = false;
		bValkyria = false;
		bOpenFire = false;
		bDrawVal = false;
		loadStep = eLoadStep.INIT;
		
		// rotSpeed turns horizontal drag distance into degrees in CharaControl: a 50-unit move of
		// the input position in one frame adds 5 to moveX.
		rotSpeed = 0.1f;
		scale = 1.0f;

		// Kept so CharaControl can poll drag state and pointer position every frame.
		input = nsCommon.Common.GetTouchInput();

		// カメラを離す
		Camera.main.transform.position = new Vector3(15f, Camera.main.transform.position.y, Camera.main.transform.position.z);

		// The second-model types start as TYPE_NUM so the download and load steps skip them until
		// ReqModelLoad assigns real entries.
		bodyTypeV = ArmyResource.eType.TYPE_NUM;
		headTypeV = ArmyResource.eType.TYPE_NUM;
	}


	/// <summary>
	/// 毎フレーム更新処理
	/// </summary>
	public void Update()
	{
		// Models and transforms exist only after LoadStep_End, so control waits for bLoad.
		if ( !bLoad ) {
			return;
		}
		CharaControl();
	}

	/// <summary>
	/// モデルの開放
	/// </summary>
	public void ReleaseModel()
	{
		// The character is released first, then the asset bundles behind its head and body entries
		// are deleted; TYPE_NUM entries are skipped because no bundle was read for them.
		if ( chara != null ) {
			chara.Release();
			chara = null;
			// バンドル開放
			var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY );
			if ( headType != ArmyResource.eType.TYPE_NUM ) {
				nsCommon.ComAssetBundle.ComAssetBundleSetDelete( container.Data( (short)headType ).AssetData );
			}

			if ( bodyType != ArmyResource.eType.TYPE_NUM ) {
				nsCommon.ComAssetBundle.ComAssetBundleSetDelete( container.Data( (short)bodyType ).AssetData );
			}
			// 回転を初期化
			charaRot = 0f;
			// Scale is reset as well, so mouse-wheel zoom on the previous model does not carry
			// over to the next one.
			scale = 1.0f;
		}

		if ( charaV != null ) {
			charaV.Release();
			charaV = null;
			// バンドル開放
			var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY );
			if ( headTypeV != ArmyResource.eType.TYPE_NUM ) {
				nsCommon.ComAssetBundle.ComAssetBundleSetDelete( container.Data( (short)headTypeV ).AssetData );
			}
			if ( bodyTypeV != ArmyResource.eType.TYPE_NUM ) {
				nsCommon.ComAssetBundle.ComAssetBundleSetDelete( container.Data( (short)bodyTypeV ).AssetData );
			}
			// Clearing these hides the OnGUI toggle buttons and points CharaControl back at the
			// normal model.
			bValkyria = false;
			bDrawVal = false;
			bOpenFire = false;
		}
		// The types are reset even when no model existed, so a rejected request leaves no stale
		// entries for the load steps.
		bodyType = ArmyResource.eType.TYPE_NUM;
		headType = ArmyResource.eType.TYPE_NUM;

		bodyTypeV = ArmyResource.eType.TYPE_NUM;
		headTypeV = ArmyResource.eType.TYPE_NUM;
	}
	
	/// <summary>
	/// モデルのロードリクエスト処理
	/// </summary>
	/// <param name="cardData">カードデータ情報</param>
	public void ReqModelLoad( nsCommon.Owner2Card cardData )
	{
		// Releasing before validation means a rejected card still clears the current model.
		ReleaseModel();

		// Each early return below leaves the model released and starts no coroutine; bLoad keeps
		// its old value, but CharaControl stops because chara is now null.
		if ( cardData.GetParam( (int)nsCardParam2.ePrmNumber.CHARA_ID ) <= 0 ) {
			Debug.LogWarning( "キャラIDが無効のため要求は無効." );
			return;
		}

		if ( cardData.IsItemCard() ) {
			Debug.LogWarning( "アイテムカードのため要求は無効." );
			return;
		}
		
		// ユニット情報を取得
		unitInfo.charaId = cardData.GetCharaId();
		unitInfo.armType = cardData.GetParam( (int)nsCardParam2.ePrmNumber.ARMY_TYPE );
		if ( unitInfo.armType == (int)nsCommon.eUnitArm.eUNIT_ARM_NUM ) { // マスターモデルは需要なし
			return;
		}
		// belong is looked up by charaNo while gender is looked up by charaId.
		unitInfo.charaNo = cardData.GetParam( (int)nsCardParam2.ePrmNumber.CHARA_NO );
		unitInfo.belong = ComCharaIdList.ComCharaIdListGetBelong( unitInfo.charaNo );
		unitInfo.gender = ComCharaIdList.ComCharaTypeListGetMotionSex( unitInfo.charaId );
		unitInfo.weapon = cardData.GetParam( (int)nsCardParam2.ePrmNumber.WEAPON );

		// ヴァルキリー・オーウェンの初期化
		bValkyria = false;
		// Reset here because ReleaseModel only clears these flags when a second model existed.
		bOpenFire = false;

		// For tanks the weapon id on the card picks the body, weapon and shadow entries through
		// GetTankData.
		if ( unitInfo.armType == (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
			// 戦車専用モデルを取得
			GetTankData( unitInfo.weapon, out bodyType, out weaponType, out shadowType );
			// Tanks have no separate head, and TYPE_NUM makes the download, load and instance
			// steps skip it.
			headType = ArmyResource.eType.TYPE_NUM;
		} else {
			// 兵科モデルを取得
			GetArmyBodyType( unitInfo.charaId, unitInfo.charaNo, unitInfo.armType, unitInfo.belong, out bodyType );
			GetArmyHeadType( unitInfo.charaId, unitInfo.charaNo, unitInfo.belong, out headType );
			// 武器モデルを取得
			weaponType = GetUnitArmyTypeToWeaponType( (nsCommon.eUnitArm)unitInfo.armType, bodyType, unitInfo.weapon );
			// シャドウ取得
			shadowType = ShadowResource.eType.SHADOW_ARMY;

			// The key for the transform tables comes from the common chara id of charaNo, not from
			// unitInfo.charaId.
			string enumName = ComCharaIdList.ComCharaTypeListGetEnumName( ComCharaIdList.ComCharaIdListGetCharaId( unitInfo.charaNo ) );

			// ヴァルキリー取得
			if ( nsArmy.DefArmy.dictTransValkyriaBody.ContainsKey( enumName ) ) {
				// bValkyria becomes true only when the body, head and weapon lookups all succeed,
				// but bodyTypeV and headTypeV keep whatever was already assigned, and the load
				// steps still fetch those entries.
				bodyTypeV = nsArmy.DefArmy.dictTransValkyriaBody[enumName];

				if ( nsArmy.DefArmy.dictTransValkyriaHead.ContainsKey( enumName ) ) {
					headTypeV = nsArmy.DefArmy.dictTransValkyriaHead[enumName];
					
					if ( nsArmy.DefArmy.dictValkyria.ContainsKey( bodyTypeV ) ) {
						weaponTypeV = nsArmy.DefArmy.dictValkyria[bodyTypeV];
						bValkyria = true;
					}
				}
			}

			// オーウェン取得
			if ( nsArmy.DefArmy.dictTransOpenFireBody.ContainsKey( enumName ) ) {
				// When enumName is in both table sets, this block overwrites the second-model
				// types chosen above, and both bValkyria and bOpenFire can end up true.
				bodyTypeV = nsArmy.DefArmy.dictTransOpenFireBody[enumName];

				if ( nsArmy.DefArmy.dictTransOpenFireHead.ContainsKey( enumName ) ) {
					headTypeV = nsArmy.DefArmy.dictTransOpenFireHead[enumName];

					if ( nsArmy.DefArmy.dictOpenFire.ContainsKey( bodyTypeV ) ) {
						weaponTypeV = nsArmy.DefArmy.dictOpenFire[bodyTypeV];
						bOpenFire = true;
					}
				}
			}
		}

		// モデルのロード開始
		StartModelLoad();
	}

	/// <summary>
	/// モデルが読み込み完了しているか
	/// </summary>
	public bool IsLoadComplete()
	{
		// StartModelLoad sets this back to false, so it turns true only after LoadStep_End of the
		// most recent request.
		return bLoad;
	}


//-----------------------------------------------------------------------------
// 内部処理

	/// <summary>
	/// 描画
	/// </summary>
	private void OnGUI()
	{
		// ヴァルキリーボタン
		if ( bValkyria && bLoad ) {
			// The button sits in the bottom-right corner, and its label names the model that
			// pressing it will show.
			Rect button = new Rect( nsCommon.Common.ScreenWidth - buttonV_Width, nsCommon.Common.ScreenHeight - buttonV_Height, buttonV_Width, buttonV_Height );
			if ( GUI.Button( button, bDrawVal ? ("Normal") : ("Valkyria") ) == true ) {
				// bDrawVal also chooses which transform CharaControl rotates and scales.
				bDrawVal = !bDrawVal;
				
				if ( bDrawVal ) {
					// For tanks chara is a CharacterTank, so the CharacterArmy cast and its
					// visibility change are skipped.
					if ( unitInfo.armType != (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
						CharacterArmy armyChara = chara as CharacterArmy;
						armyChara.SetActiveFlag( false, false );
					}
					CharacterValkyria valChara = charaV as CharacterValkyria;
					valChara.SetActiveFlag( true, false );
				} else {
					if ( unitInfo.armType != (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
						CharacterArmy armyChara = chara as CharacterArmy;
						armyChara.SetActiveFlag( true, false );
					}
					CharacterValkyria valChara = charaV as CharacterValkyria;
					valChara.SetActiveFlag( false, false );
				}
			}
		}
		// オーウェンボタン
		if ( bOpenFire && bLoad ) {
			// Uses the same rectangle and the same bDrawVal as the Valkyria button.
			Rect button = new Rect( nsCommon.Common.ScreenWidth - buttonV_Width, nsCommon.Common.ScreenHeight - buttonV_Height, buttonV_Width, buttonV_Height );
			if ( GUI.Button( button, bDrawVal ? ("Normal") : ("OpenFire") ) == true ) {
				bDrawVal = !bDrawVal;

				// bOpenFire is only set on the non-tank path and charaV comes from
				// InstanceOpenFire, so these casts give a CharacterArmy and a CharacterValkyria.
				CharacterArmy normalChara = chara as CharacterArmy;
				CharacterValkyria opeChara = charaV as CharacterValkyria;

				if ( bDrawVal ) {
					normalChara.SetActiveFlag( false, false );
					opeChara.SetActiveFlag( true, false );
				} else {
					normalChara.SetActiveFlag( true, false );
					opeChara.SetActiveFlag( false, false );
				}
			}
		}
	}


///
///	キャラモデルのロード
///	
	/// <summary>
	/// モデルロード開始
	/// </summary>
	private void StartModelLoad()
	{
		// Rewinding to INIT and clearing bLoad restarts the whole step table for the new request.
		loadStep = eLoadStep.INIT;
		bLoad = false;
		// The string overload finds LoadingModel by name, so renaming that method breaks this call
		// without a compile error.
		StartCoroutine("LoadingModel");
	}

	/// <summary>
	/// ロードステップの制御用コルーチン
	/// </summary>
	private IEnumerator LoadingModel()
	{
		// Runs one step per frame; a step that returns without advancing loadStep repeats next
		// frame, so the loop keeps polling until LoadStep_End sets bLoad.
		while ( !bLoad ) {
			dlgLoadStepList[(int)loadStep]();
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void LoadStep_Init()
	{
		// The step advances only when all four reads report SUCCESS in the same call; any other
		// result returns, and next frame the sequence starts again from the first request.
		int result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.UNIT0 ) );
		if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
			return;
		}
		result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.UNIT1 ) );
		if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
			return;
		}
		result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.WEAPON ) );
		if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
			return;
		}
		result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.EFFECT ) );
		if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
			return;
		}
		loadStep += 1;
	}

	/// <summary>
	/// バンドルのダウンロード
	/// </summary>
	private void LoadStep_DownloadBundle()
	{
		// Same retry pattern as LoadStep_Init: any read that is not yet SUCCESS returns, and every
		// request is issued again next frame.
		int result = -1;
		string bundleName = string.Empty;

		// 戦車はボディのみダウンロードしてよい
		if ( unitInfo.armType == (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
			if ( bodyType != ArmyResource.eType.TYPE_NUM ) {
				GetBundleNameFromArmyResourceType( bodyType, out bundleName );
				result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( bundleName );
				if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
					return;
				}
			}
		} else {
			// Normal unit bundle names are rebuilt from unitInfo by the same builders used when
			// resolving the types, so those builders must stay in agreement.
			if ( headType != ArmyResource.eType.TYPE_NUM ) {
				GetArmyHeadBundleName( unitInfo.belong, unitInfo.charaId, out bundleName );
				result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( bundleName );
				if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
					return;
				}
			}
			if ( bodyType != ArmyResource.eType.TYPE_NUM ) {
				GetArmyBodyBundleName( unitInfo.belong, unitInfo.charaId, unitInfo.charaNo, unitInfo.armType, out bundleName );
				result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( bundleName );
				if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
					return;
				}
			}

			// ヴァルキリーまたはオーウェンのバンドル
			if ( headTypeV != ArmyResource.eType.TYPE_NUM ) {
				GetBundleNameFromArmyResourceType( headTypeV, out bundleName );
				result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( bundleName );
				if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
					return;
				}
			}
			if ( bodyTypeV != ArmyResource.eType.TYPE_NUM ) {
				GetBundleNameFromArmyResourceType( bodyTypeV, out bundleName );
				result = nsCommon.ComAssetBundle.ComAssetBundleContReadReq( bundleName );
				if ( result != (int)nsCommon.ComAssetBundle.eReadAssetBundle.SUCCESS ) {
					return;
				}
			}
		}

		loadStep += 1;
	}

	/// <summary>
	/// キャラリソースのロード
	/// </summary>
	private void LoadStep_Chara()
	{
		// A null from LoadFromAssetBundle means the asset is not ready; returning leaves loadStep
		// unchanged so the whole check repeats next frame, second model first and then the normal
		// one.
		bool bLoadComplete = false;
		var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY );
		if ( unitInfo.armType == (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
			if ( bodyType != ArmyResource.eType.TYPE_NUM ) {
				if ( container.Data( (short)bodyType ).LoadFromAssetBundle() == null ) {
					return;
				}
			}
			bLoadComplete = true;
		} else {
			// ヴァルキリーまたはオーウェン
			if ( headTypeV != ArmyResource.eType.TYPE_NUM ) {
				if ( container.Data( (short)headTypeV ).LoadFromAssetBundle() == null ) {
					return;
				}
			}
			if ( bodyTypeV != ArmyResource.eType.TYPE_NUM ) {
				if ( container.Data( (short)bodyTypeV ).LoadFromAssetBundle() == null ) {
					return;
				}
			}
			// 通常キャラ
			if ( headType != ArmyResource.eType.TYPE_NUM ) {
				if ( container.Data( (short)headType ).LoadFromAssetBundle() == null ) {
					return;
				}
			}
			if ( bodyType != ArmyResource.eType.TYPE_NUM ) {
				if ( container.Data( (short)bodyType ).LoadFromAssetBundle() == null ) {
					return;
				}
			}
			bLoadComplete = true;
		}
		if ( bLoadComplete ) {
			loadStep += 1;
		}
	}

	/// <summary>
	/// 武器リソースロード処理
	/// </summary>
	private void LoadStep_Weapon()
	{
		// Every weapon entry is loaded, not just weaponType. loadCount reaches TYPE_NUM only when
		// every Load in one call returns non-null; with ten types and one still null it stops at 9
		// and the step repeats.
		int loadCount = 0;
		var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_WEAPON );
		for ( int i=0; i < (int)WeaponResource.eType.TYPE_NUM; i++ ) {
			if ( container.Data( (short)i ).Load( "Bundles/weapon/", nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.WEAPON ) ) != null ) {
				loadCount++;
				if ( loadCount == (int)WeaponResource.eType.TYPE_NUM ) {
					loadStep += 1;
				}
			}
		}
	}

	/// <summary>
	/// シャドウリソースロード処理
	/// </summary>
	private void LoadStep_Shadow()
	{
		// Shadows load from a resource path without an asset bundle and advance with the same
		// all-entries-in-one-call count as the weapon step.
		int loadCount = 0;
		var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SHADOW );
		for ( int i=0; i < (int)ShadowResource.eType.TYPE_NUM; i++ ) {
			if ( container.Data( (short)i ).Load( "Models/efect/shadows/" ) != null ) {
				loadCount++;
				if ( loadCount == (int)ShadowResource.eType.TYPE_NUM ) {
					loadStep += 1;
				}
			}
		}
	}

	/// <summary>
	/// ロード完了
	/// </summary>
	private void LoadStep_End()
	{
		// キャラモデルを吐かせる
		InstanceCharacter();
		// ヴァルキ吐かせる
		if ( bValkyria ) {
			// The second models are built only when their flag was set in ReqModelLoad; each one
			// starts hidden.
			InstanceValkyria();
		}
		// オーウェン吐かせる
		if ( bOpenFire ) {
			InstanceOpenFire();
		}

		// Setting bLoad ends the LoadingModel loop and enables Update and the OnGUI buttons.
		bLoad = true;
	}


///
/// 戦車専用処理
/// 
	/// <summary>
	/// 戦車のモデルIDとバンドル名を取得
	/// </summary>
	/// <param name="weaponData">武器ID</param>
	/// <param name="tankType">戦車の種類</param>
	/// <param name="weaponType">武器の種類</param>
	/// <param name="shadowType">シャドウの種類</param>
	private void GetTankData( int weaponData, out ArmyResource.eType tankType, out WeaponResource.eType weaponType, out ShadowResource.eType shadowType )
	{
		// All outputs default to TYPE_NUM, so a weapon id missing from dictTankWeapon leaves the
		// body, weapon and shadow empty apart from the warning below.
		tankType = ArmyResource.eType.TYPE_NUM;
		weaponType = WeaponResource.eType.TYPE_NUM;
		shadowType = ShadowResource.eType.TYPE_NUM;

		if ( nsArmy.DefArmy.dictTankWeapon.ContainsKey( (nsCardParam2.WeaponDataImport.eWeaponId)weaponData ) ) {
			tankType = nsArmy.DefArmy.dictTankWeapon[(nsCardParam2.WeaponDataImport.eWeaponId)weaponData];
			// The weapon and shadow fall back to TYPE_NUM on their own when the tank type has no
			// entry in that table.
			if ( nsArmy.DefArmy.dictTankModel.ContainsKey( tankType ) ) {
				weaponType = nsArmy.DefArmy.dictTankModel[tankType];
			}
			if ( nsArmy.DefArmy.dictTankShadow.ContainsKey( tankType ) ) {
				shadowType = nsArmy.DefArmy.dictTankShadow[tankType];
			}
		} else {
			Debug.LogWarning( "戦車の武器 と 車体の種類が一致していません！カードパラメータの武器指定を見直してください." );
		}
	}


///
/// キャラ専用処理
/// 
	/// <summary>
	/// 体のデータを取得
	/// </summary>
	/// <param name="charaId">キャラID</param>
	/// <param name="charaNo">キャラ番号</param>
	/// <param name="armType">兵科</param>
	/// <param name="belong">所属</param>
	/// <param name="bodyType">ボディのモデルID</param>
	private void GetArmyBodyType( int charaId, int charaNo, int armType, int belong, out ArmyResource.eType bodyType )
	{
		// Builds a bundle name and returns the army entry whose FileName matches. For a non-common
		// male model with model number 123 this gives belongName + "_lk123_M_body_" +
		// armyBundleNameList[armType].
		bool isCommonModel =  ( ComCharaIdList.ComCharaIdListGetComModel( charaNo ) == (int)nsCommon.eCommonModel.COMMON );
		// Common models share model number "000" and are told apart by the letter suffix below
		// instead of by gender.
		string modelNumber = isCommonModel ? "000" : ComCharaIdList.ComCharaTypeListGetModNumber( charaId );
		int commonCharaId = ComCharaIdList.ComCharaIdListGetCharaId( charaNo );
		string enumName = ComCharaIdList.ComCharaTypeListGetEnumName( charaId );

		// 赤EXはモデル番号が特殊
		if ( commonCharaId == 40 && armType == (int)nsCommon.eUnitArm.eUNIT_ARM_EX ) {
			modelNumber = "642";
		}

		string bundleName = nsArmy.DefArmy.belongNameList[belong] + "_";
		bundleName = bundleName + "lk" + modelNumber + "_";

		// The first matching branch wins: a common model with belong 5 and enumName "CALAMITY"
		// gets "c_", because the belong test comes before the CALAMITY test.
		if ( isCommonModel && ( commonCharaId == 48 || enumName == "EMPIRE_COM" ) ) {			// 帝国関連
			bundleName += "a_";
		} else if ( isCommonModel && ( commonCharaId == 112 || enumName == "EMPIRE_LEADER" ) ) {
			bundleName += "b_";
		} else if ( isCommonModel && ( belong == 5 || enumName == "EMPIRE" ) ) {
			bundleName += "c_";
		} else if ( isCommonModel && ( commonCharaId == 114 || enumName == "CALAMITY" ) ) {	// エルドリッジ
			bundleName += "a_";
		} else if ( isCommonModel && ( commonCharaId == 113 || enumName == "REBEL_SOL" ) ) {	// 解放軍
			bundleName += "a_";
		} else if ( isCommonModel && enumName == "REBEL_SOL2" ) {
			bundleName += "b_";
		} else if ( ComCharaIdList.ComCharaTypeListGetMotionSex( charaId ) == (int)eMotionSex.eMOTION_SEX_M ) {	// 性別付加
			bundleName += "M_";
		} else {
			bundleName += "W_";
		}

		// 赤EXの追加
		if ( commonCharaId == 40 && armType == (int)nsCommon.eUnitArm.eUNIT_ARM_EX ) {
			bundleName += "body_EX";
		} else {
			bundleName = bundleName + "body_" + nsArmy.DefArmy.armyBundleNameList[armType];
		}

		// バンドル名から検索
		var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY );
		// Linear scan over every army entry; the first entry whose FileName matches supplies the
		// Id.
		for ( int i=0; i < (int)ArmyResource.eType.TYPE_NUM; i++ ) {
			if ( container.Data( (short)i ).FileName == bundleName ) {
				bodyType = (ArmyResource.eType)container.Data( (short)i ).Id;
				return;
			}
		}
		// When no entry matches, the body falls back to an entry offset from
		// BATTLE_ARMY_KUZUKAGO_M_BODY_0 by armType - 1: armType 1 maps to that entry itself and
		// armType 3 to the second entry after it.
		bodyType = ArmyResource.eType.TYPE_NUM;
		if ( bodyType == ArmyResource.eType.TYPE_NUM ) {
			Debug.LogWarning( bundleName + "は定義されていません！代わりに汎用モデルを生成します." );
			bodyType = ArmyResource.eType.BATTLE_ARMY_KUZUKAGO_M_BODY_0 + armType - 1;
		}
	}
	
	/// <summary>
	/// 頭のモデルデータを取得
	/// </summary>
	/// <param name="charaId">キャラID</param>
	/// <param name="charaNo">キャラ番号</param>
	/// <param name="belong">所属</param>
	/// <param name="headType">頭のモデルID</param>
	private void GetArmyHeadType( int charaId, int charaNo, int belong, out ArmyResource.eType headType )
	{
		// headType stays TYPE_NUM both for the five names listed below and when no entry matches,
		// so these units get no head bundle, load or instance.
		headType = ArmyResource.eType.TYPE_NUM;
		string bundleName = string.Empty;
		GetArmyHeadBundleName( belong, charaId, out bundleName );
		if (	bundleName == "T_lk000_M_head" ||
				bundleName == "K_lk000_M_head" ||
				bundleName == "H_lk000_M_head" ||
				bundleName == "H_lk639_M_head" ||
				bundleName == "H_lk644_M_head"
		) {
			return;
		}
		// 頭データの検索
		var container = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY );
		for ( int i=0; i < (int)ArmyResource.eType.TYPE_NUM; i++ ) {
			if ( container.Data( (short)i ).FileName == bundleName ) {
				headType = (ArmyResource.eType)container.Data( (short)i ).Id;
				return;
			}
		}
		Debug.LogWarning( "モデルのヘッドデータが存在していません. [" + bundleName + "]" );
	}


	/// <summary>
	/// 兵科と武器ダイナミックデータとモデルIDを変換して武器の種類を取得
	/// </summary>
	/// <param name="unitArmyType">体の種類</param>
	/// <param name="modelArmyType">モデルID</param>
	/// <param name="weaponData">武器ダイナミックデータ</param>
	/// <returns>武器の種類</returns>
	public WeaponResource.eType GetUnitArmyTypeToWeaponType( nsCommon.eUnitArm unitArmyType, ArmyResource.eType modelArmyType, int weaponData )
	{
		// ヴァルキリーの場合モデルでチェック
		if ( unitArmyType == nsCommon.eUnitArm.eUNIT_ARM_NUM ) {
			return nsArmy.DefArmy.dictValkyria[modelArmyType];
		}

		// インカの場合はモデルによって変わる
		if ( ArmyResource.eType.BATTLE_ARMY_XBATTLEARMY_A_M_BODY <= modelArmyType && modelArmyType <= ArmyResource.eType.BATTLE_ARMY_XBATTLEARMY_H_W_BODY ) {
			return nsArmy.DefArmy.dictImca[modelArmyType];
		}

		// ダイヤ(キメラリベリオンのボスモデル対応)
		if ( nsArmy.DefArmy.IsBossCharacter( modelArmyType ) ) {
			return WeaponResource.eType.TYPE_NUM;
		}

		return nsArmy.DefArmy.dictWeapon[(nsCardParam2.WeaponDataImport.eWeaponId)weaponData];
	}


	/// <summary>
	/// 兵科と性別から頭のバンドル名を取得
	/// </summary>
	/// <param name="belong">所属</param>
	/// <param name="charaId">キャラID</param>
	/// <param name="bundleName">バンドル名</param>
	private void GetArmyHeadBundleName( int belong, int charaId, out string bundleName )
	{
		// Head names always use the model number of charaId plus the gender letter, never "000",
		// giving the form compared in GetArmyHeadType, such as belongName + "_lk123_M_head".
		bundleName = nsArmy.DefArmy.belongNameList[belong] + "_";
		bundleName = bundleName + "lk" + ComCharaIdList.ComCharaTypeListGetModNumber( charaId ) + "_";
		if ( ComCharaIdList.ComCharaTypeListGetMotionSex( charaId ) == (int)eMotionSex.eMOTION_SEX_M ) {
			bundleName += "M_";
		} else {
			bundleName += "W_";
		}
		bundleName += "head";
	}

	/// <summary>
	/// 兵科から体名を取得
	/// </summary>
	/// <param name="belong">所属</param>
	/// <param name="charaId">キャラID</param>
	/// <param name="charaNo">キャラ番号</param>
	/// <param name="armType">兵科定数</param>
	/// <param name="bundleName">バンドル名</param>
	private void GetArmyBodyBundleName( int belong, int charaId, int charaNo, int armType, out string bundleName )
	{
		// Must follow the same rules as GetArmyBodyType: that method resolves bodyType from this
		// name, while the download step requests the bundle by this name. When GetArmyBodyType
		// falls back to the default body, this method still returns the unmatched name.
		bool isCommonModel =  ( ComCharaIdList.ComCharaIdListGetComModel( charaNo ) == (int)nsCommon.eCommonModel.COMMON );
		string modelNumber = isCommonModel ? "000" : ComCharaIdList.ComCharaTypeListGetModNumber( charaId );
		int commonCharaId = ComCharaIdList.ComCharaIdListGetCharaId( charaNo );
		string enumName = ComCharaIdList.ComCharaTypeListGetEnumName( charaId );

		// 赤EXはモデル番号が特殊
		if ( commonCharaId == 40 && armType == (int)nsCommon.eUnitArm.eUNIT_ARM_EX ) {
			modelNumber = "642";
		}

		bundleName = nsArmy.DefArmy.belongNameList[belong] + "_";
		bundleName = bundleName + "lk" + modelNumber + "_";

		if ( isCommonModel && ( commonCharaId == 48 || enumName == "EMPIRE_COM" ) ) {			// 帝国関連
			bundleName += "a_";
		} else if ( isCommonModel && ( commonCharaId == 112 || enumName == "EMPIRE_LEADER" ) ) {
			bundleName+="b_";
		} else if ( isCommonModel && ( belong == 5 || enumName == "EMPIRE" ) ) {
			bundleName+="c_";
		} else if ( isCommonModel && ( commonCharaId == 114 || enumName == "CALAMITY" ) ) {	// エルドリッジ
			bundleName+="a_";
		} else if ( isCommonModel && ( commonCharaId == 113 || enumName == "REBEL_SOL" ) ) {	// 解放軍
			bundleName+="a_";
		} else if ( isCommonModel && enumName == "REBEL_SOL2" ) {
			bundleName+="b_";
		} else if ( ComCharaIdList.ComCharaTypeListGetMotionSex( charaId ) == (int)eMotionSex.eMOTION_SEX_M ) {	// 性別付加
			bundleName += "M_";
		} else {
			bundleName += "W_";
		}

		// 赤EXの追加
		if ( commonCharaId == 40 && armType == (int)nsCommon.eUnitArm.eUNIT_ARM_EX ) {
			bundleName += "body_EX";
		} else {
			bundleName = bundleName + "body_" + nsArmy.DefArmy.armyBundleNameList[armType];
		}
	}

	/// <summary>
	/// モデルIDからバンドル名を取得
	/// </summary>
	/// <param name="type">モデルID</param>
	/// <param name="bundleName">バンドル名</param>
	private void GetBundleNameFromArmyResourceType( ArmyResource.eType type, out string bundleName )
	{
		// Returns the FileName stored on the army entry; used for the tank body and the
		// second-model bundles.
		bundleName = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)type ).FileName;
	}


	/// <summary>
	/// キャラクインスタンス生成
	/// </summary>
	private void InstanceCharacter()
	{
		// The class depends only on armType; later casts in OnGUI rely on this choice.
		if ( unitInfo.armType == (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
			chara = new CharacterTank();
		} else {
			chara = new CharacterArmy();
		}

		// キャラ体インスタンス生成
		Object bodyObject = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)bodyType ).Obj;
		// Without a body object, nothing is instantiated and chara keeps no models.
		if ( bodyObject == null ) {
			Debug.LogWarning( "モデルの生成に失敗. [BodyType:" + bodyType + "]" );
			return;
		}
		GameObject bodyModel = Instantiate( bodyObject ) as GameObject;
		GameObject headModel = null;
		GameObject weaponModel = null;

		// 兵科の場合は頭と武器もインスタンス
		if ( unitInfo.armType != (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
			// 頭作成
			if ( headType != ArmyResource.eType.TYPE_NUM ) {
				headModel = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)headType ).Obj ) as GameObject;
			}
			// 武器作成
			if ( weaponType != WeaponResource.eType.TYPE_NUM ) {
				weaponModel = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_WEAPON ).Data( (short)weaponType ).Obj ) as GameObject;
			}
		}
		// 影作成
		GameObject shadowModel = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SHADOW ).Data( (short)shadowType ).Obj ) as GameObject;

		chara.Initialize( bodyModel, headModel, 0, 0 );
		chara.SetWeapon( weaponModel, null, weaponType, -1 );
		chara.SetShadow( shadowModel );

		// Only tanks get their army type stored after setup.
		if ( unitInfo.armType == (int)nsCommon.eUnitArm.eUNIT_ARM_TANK ) {
			CharacterTank tank = (CharacterTank)chara;
			tank.ArmyType = bodyType;
		}
	}

	/// <summary>
	/// ヴァルキリークラスのインスタンス生成
	/// </summary>
	private void InstanceValkyria()
	{
		// Uses the normal unit's shadowType; the model is hidden right after setup so the normal
		// model shows until OnGUI swaps them.
		GameObject val_body = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)bodyTypeV ).Obj ) as GameObject;
		GameObject val_head = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)headTypeV ).Obj ) as GameObject;
		GameObject val_weapon = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_WEAPON ).Data( (short)weaponTypeV ).Obj) as GameObject;
		GameObject val_shadow = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SHADOW ).Data( (short)shadowType ).Obj ) as GameObject;


		charaV = new CharacterValkyria();
		charaV.Initialize( val_body, val_head, 0, 0 );
		charaV.SetWeapon( val_weapon, null, weaponType, -1 );
		charaV.SetShadow( val_shadow );

		CharacterValkyria val = charaV as CharacterValkyria;
		val.SetActiveFlag( false, false );
	}

	/// <summary>
	/// オーウェンインスタンス生成
	/// </summary>
	private void InstanceOpenFire()
	{
		// Built the same way as InstanceValkyria and also as a CharacterValkyria, so the OnGUI
		// casts work for both kinds of second model.
		GameObject val_body = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)bodyTypeV ).Obj ) as GameObject;
		GameObject val_head = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_ARMY ).Data( (short)headTypeV ).Obj ) as GameObject;
		GameObject val_weapon = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_WEAPON ).Data( (short)weaponTypeV ).Obj ) as GameObject;
		GameObject val_shadow = Instantiate( nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SHADOW ).Data( (short)shadowType ).Obj ) as GameObject;

		charaV = new CharacterValkyria();
		charaV.Initialize( val_body, val_head, 0, 0 );
		charaV.SetWeapon( val_weapon, null, weaponType, -1 );
		charaV.SetShadow( val_shadow );

		CharacterValkyria val = charaV as CharacterValkyria;
		val.SetActiveFlag( false, false );
	}



	/// <summary>
	/// キャラクター操作
	/// </summary>
	private void CharaControl()
	{
		// chara is null after ReleaseModel or a rejected request, even when bLoad is still true.
		if ( chara == null ) {
			return;
		}

		// 回転対象
		Transform trans = null;
		// The model picked by the OnGUI toggle is the one that receives zoom and rotation.
		if ( bDrawVal ) {
			trans = charaV.GetTransform();
		} else {
			trans =chara.GetTransform();
		}

		// 拡大縮小
		float scroll = Input.GetAxis( "Mouse ScrollWheel" );
		// Each wheel step changes scale by a fifth of its axis value: a scroll of 0.1 takes scale
		// from 1.0 to 1.02.
		scale += scroll * 0.2f;
		trans.localScale = new Vector3(scale, scale, scale);
		
		float nowX = 0.0f;
		// On the first frame of a drag moveX is cleared so earlier spin is dropped; after that
		// each frame adds the pointer movement since the previous frame times rotSpeed.
		if ( input.GetDrag() != 0 ) {
			if ( dragTrig == 0 ) {
				moveX = 0.0f;
			}
			dragTrig = input.GetDrag();
			nowX = ( input.GetPosition().x - lastPosX ) * rotSpeed;
			moveX += nowX;
		} else {
			dragTrig = 0;
		}
		// Gives spin inertia: charaRot is applied as this frame's turn in degrees, then both
		// values decay by 0.8. A single moveX of 5 turns 5, then 8, then 9.6 degrees before the
		// spin fades, and it snaps to zero below 0.01.
		charaRot += moveX;
		trans.Rotate( Vector3.up, charaRot );
		charaRot *= 0.8f;
		if ( -0.01f < charaRot && charaRot < 0.01f ) {
			charaRot = 0.0f;
		}
		moveX *= 0.8f;
		// Updated every frame, dragging or not, so the first frame of a drag measures from the
		// previous frame's position.
		lastPosX = input.GetPosition().x;
	}
}
