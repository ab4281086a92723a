/*
 * Runs the battle characters of both teams, steered by the battle's play-main object. Initialize
 * hands it that object, StartLoad starts a coroutine that runs one load step per frame, and Exec
 * is then called each frame but does nothing until loading has set bLoad. Loading counts units and
 * collects transformation models, downloads asset bundles with resumable retries, and loads army,
 * weapon, shadow and sound resources. It then builds a CharacterArmy or CharacterTank for each
 * usable team and card slot and places it on the scene's unit points. Each Exec drives cameras,
 * fades and explosions for the current play step, runs every character, and spawns a
 * CharacterValkyria the first time a character raises its transformation flag. bossType must be
 * set after Initialize, which resets it; it decides whether team B's main slots are skipped and
 * which camera set is used.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using nsBattle2;
using nsCharacter;
using nsArmy;
using nsResource;
using nsCommon;
using nsCardParam2;
using nsAssetBundle;

/// <summary>
/// Awake and Start find scene objects named BattleScene and root_cam, and Initialize finds the unit
/// point object, all by name. These objects must exist before those calls run, because
/// GameObject.Find returns null when nothing matches and the GetComponent call chained on it then
/// throws.
/// </summary>
public class CharacterManager : MonoBehaviour
{
	/// <summary>
	/// The numeric value of loadStep indexes dlgLoadStepList directly, and that array begins with
	/// the download step. So INIT runs LoadStep_DownloadBundle, DOWNLOAD runs LoadStep_Chara, and
	/// so on, until SOUND_OBJ runs LoadStep_End. Each step function advances by incrementing
	/// loadStep, so the members must stay contiguous and in this order.
	/// </summary>
	private enum eLoadStep
	{
		INIT = 0,
		DOWNLOAD,
		CHARA,
		WEAPON,
		SHADOW,
		SOUND_OBJ,
		END,
		STEP_NUM
	}
	
	public const int BATTLE_FADE_FRAME = 4;
	public const string TAG_TEAM_A = "Battle_TeamA";
	public const string TAG_TEAM_B = "Battle_TeamB";
	
	public int subUnitStanceFrame;
	public int subUnitStanceFrameRangeMin;
	public int subUnitStanceFrameRangeMax;
	
	public int subUnitAttackStartFrame;
	public int subUnitAttackFrameRangeMin;
	public int subUnitAttackFrameRangeMax;
	
	public int mainUnitOrderFrameRangeMin;
	public int mainUnitOrderFrameRangeMax;

	/// <summary>
	/// Frame of a transformation play step at which MoveCamera starts a white fade-out.
	/// valkyriaFadeInSec is that fade's length in seconds, and it also sets, counted at 30 frames
	/// per second, how many frames later the camera jumps onto the spawned Valkyria.
	/// </summary>
	public int valkyriaFadeStartFrame;
	public float valkyriaFadeInSec;
	
	/// <summary>
	/// Used in place of the valkyria pair above whenever the play step's change form is OPEN_FIRE.
	/// </summary>
	public int openFireFadeStartFrame;
	public float openFireFadeInSec;
	
	public float 技甲兵スイングSE遅延秒;
	public float ふっとび着地SE遅延秒;
	#region private
	
	/// <summary>
	/// Rebuilt on every Exec from the characters whose valkyria flag is currently set, so it only
	/// describes the current frame.
	/// </summary>
	private List<CharacterArmy> listReservedValkyriaArmy;
	/// <summary>
	/// Spawned transformation characters in spawn order. Exec runs each of them every frame,
	/// MoveCamera indexes into it by focus number, and only Release frees them.
	/// </summary>
	private List<CharacterValkyria> listCharaValkyria;
	/// <summary>
	/// Filled as a side effect of GetValkyriaData during LoadStep_Init. Being sets, they let units
	/// that share a transformation model download and load that model only once.
	/// </summary>
	private HashSet<ArmyResource.eType> listReservedValkyriaBody;
	private HashSet<ArmyResource.eType> listReservedValkyriaHead;
	/// <summary>
	/// Indexed [team, cardIndex]. Card indices below ON_FIELED_CHAR_MAX are main units and the rest
	/// are sub units. A slot stays null when the unit has no chara id or no model data.
	/// </summary>
	private ICharacter[,] charaList = new ICharacter[2, ComCharaParam.ON_FIELED_CHAR_MAX_EX];
	/// <summary>
	/// Marks units whose models were found loaded, so later LoadStep_Chara calls count them without
	/// asking the resource container again.
	/// </summary>
	private bool[,] bLoadCompCharaList = new bool[2, ComCharaParam.ON_FIELED_CHAR_MAX_EX];
	/// <summary>
	/// Filled in Awake and indexed by loadStep inside Load.
	/// </summary>
	private Action[] dlgLoadStepList;
	/// <summary>
	/// Created in Awake if absent, handed to every character through SetRootObject, and destroyed
	/// in Release.
	/// </summary>
	private GameObject objRoot;
	private Battle2PlayMain playMain;
	private CameraManager cameraMgr;
	private EffectManager effectMgr;
	private SetUnitPoint unitPoint;
	/// <summary>
	/// Set only by LoadStep_End. It ends the Load loop and is the gate Exec checks before doing
	/// anything.
	/// </summary>
	private bool bLoad = false;
	private eLoadStep loadStep = eLoadStep.INIT;
	/// <summary>
	/// Written at the end of Exec, so during MoveCamera it still holds the previous frame's play
	/// step. That is how the camera code tells whether it continues from an earlier sequence.
	/// </summary>
	private eBattle2PlayStep playStepOld = 0;
	/// <summary>
	/// TYPE_NUM means an ordinary two-team battle. Any other value means a boss battle, in which
	/// every loop skips team 1's main card slots.
	/// </summary>
	private DefArmy.eBossCharaType bossType = DefArmy.eBossCharaType.TYPE_NUM;
	/// <summary>
	/// Download sub-stage from 0 to 4. It persists between frames, so a request that is not yet
	/// successful is retried at the same stage on the next call.
	/// </summary>
	private int downloadStep = 0;
	/// <summary>
	/// Number of units LoadStep_Init found with usable model data. LoadStep_Chara compares its
	/// per-frame count against it.
	/// </summary>
	private int totalUnitNum = 0;
	private int valkyriaUnitNum = 0;
	/// <summary>
	/// Rows are teams. Initialize sets entries to -1, Exec stores a Valkyria stack number per
	/// transforming card, and MoveCamera reads an entry to pick the listCharaValkyria element the
	/// camera follows.
	/// </summary>
	private int[,] valkyriaFocusUnitNoList;
	/// <summary>
	/// Set when LoadStep_End builds any sub-unit character. It switches the attack cameras to the
	/// custom sub-unit camera and enables the fade-out at attack-start frame 86.
	/// </summary>
	private bool bSubUnitAttack = false;
	/// <summary>
	/// Tracks whether the skip request from play-main was already seen. This lets the
	/// transformation camera code react once, on the frame the request first appears.
	/// </summary>
	private bool bSkip = false;
	/// <summary>
	/// Once set, PlaySeDelayed drops every SE that reaches its play point. Only Start clears it.
	/// </summary>
	private bool bCancelDelaySe = false;
	/// <summary>
	/// Team and card where the last unit-bundle request failed. The next download call resumes from
	/// here instead of from team 0, card 0.
	/// </summary>
	private int reloadTeamIndex;
	private int reloadCardIndex;
	/// <summary>
	/// True while a big-boss opening camera animation plays. MoveCamera stops that animation as
	/// soon as the play step leaves both opening steps.
	/// </summary>
	private bool bBigBossStartDir;
	
	#endregion
	
	/**********************************************************************//**
	 * SE再生処理
	 * 
	 * オーバーロード
	 * 
	 * @param seObj 発生させるSEのゲームオブジェクト
	 * @param seType SEリストに定義されている列挙
	 * @param teamNo チーム番号
	 * @param cardIndex カード番号
	 * @param delaySec SE再生遅延秒指定
	 * **************************************************************************/
	public void PlaySe(GameObject seObj, Battle2PlaySound.eSeList seType, int teamNo, int cardIndex)
	{
		// StartCoroutine runs the coroutine synchronously up to its first yield, so with zero
		// delay the SE is handed to the sound system before PlaySe returns.
		this.StartCoroutine(PlaySeDelayed(seObj, seType, teamNo, cardIndex, 0f));
	}
	public void PlaySe(GameObject seObj, Battle2PlaySound.eSeList seType, int teamNo, int cardIndex, float delaySec)
	{
		this.StartCoroutine(PlaySeDelayed(seObj, seType, teamNo, cardIndex, delaySec));
	}

	/// <summary>
	/// Waits only for a positive delay, then plays the SE on seObj for the given team and card
	/// unless delayed SEs have been cancelled.
	/// </summary>
	public IEnumerator PlaySeDelayed(GameObject seObj, Battle2PlaySound.eSeList seType,
 										int teamNo, int cardIndex, float delaySec)
	{
		if (delaySec > 0)
		{
			yield return new WaitForSeconds(delaySec);
		}
		// Checked after the wait, so an SE whose timer was already running is still dropped when a
		// cancel arrives. Because the flag stays set until Start, every later call is dropped as
		// well, zero-delay ones included.
		if (bCancelDelaySe)
		{
			yield break;
		}
		// Team and card numbers are narrowed to short for the sound interface. Values outside the
		// short range would wrap.
		playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(seObj, seType, (short)teamNo, (short)cardIndex);
	}

	/// <summary>
	/// Called by MoveCamera on result-screen frame 4, so SEs scheduled during the battle do not
	/// sound over the result.
	/// </summary>
	public void CancelDelayedSePlaying()
	{
		bCancelDelaySe = true;
	}
	
	/// <summary>
	/// Clears the looping SE registered for this team and card.
	/// </summary>
	public void StopLoopSe(int teamNo, int cardIndex)
	{
		playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetLoopSeClear( ( short )teamNo, ( short )cardIndex );
	}
	
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					Awake関数						
	 * ロード処理用の関数をセット
	 **************************************************************************/
	public void Awake()
	{
		// Order must match eLoadStep as described there. Load indexes this array with loadStep, so
		// a missing or reordered entry runs the wrong step or throws IndexOutOfRangeException.
		dlgLoadStepList =
			new Action[]
		{
			this.LoadStep_DownloadBundle ,
			this.LoadStep_Chara ,
			this.LoadStep_Weapon ,
			this.LoadStep_Shadow,
			this.LoadStep_SoundObj,
			this.LoadStep_End,
		};
		
		// Only created when absent, so a reference assigned before Awake is kept.
		if (objRoot == null)
		{
			objRoot = new GameObject("rootCharacter");
		}
		effectMgr = GameObject.Find("BattleScene").GetComponent<EffectManager>();
		
		// Capacity 0 keeps the empty lists from reserving storage until units actually transform.
		listReservedValkyriaArmy = new List<CharacterArmy>(0);
		listCharaValkyria = new List<CharacterValkyria>();
		listReservedValkyriaBody = new HashSet<ArmyResource.eType>();
		listReservedValkyriaHead = new HashSet<ArmyResource.eType>();
		
		// Allocated once. Initialize refills it with -1 at the start of each battle.
		if (valkyriaFocusUnitNoList == null)
		{
			// The row length is ON_FIELED_CHAR_MAX_EX, because Exec writes by card index up to
			// ON_FIELED_CHAR_MAX_EX.
			valkyriaFocusUnitNoList = new int[2, ComCharaParam.ON_FIELED_CHAR_MAX_EX];
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					Start関数						
	 * **************************************************************************/
	public void Start()
	{
		// Re-enables delayed SEs that an earlier result sequence cancelled.
		bCancelDelaySe = false;
		cameraMgr = GameObject.Find("root_cam").GetComponent<CameraManager>();
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					Initialize関数						
	 * @param refPlayMain Battle2PlayMainのメソッドを利用する為必要
	 * **************************************************************************/
	public void Initialize(Battle2PlayMain refPlayMain)
	{
		// Must come before StartLoad and Exec, since every load step and frame update queries
		// playMain.
		playMain = refPlayMain;
		
		bLoad = false;
		downloadStep = 0;
		loadStep = eLoadStep.INIT;
		// Resetting bossType here means SetBossCharacterType has to be called after Initialize,
		// and before StartLoad, for the boss layout to apply.
		bossType = DefArmy.eBossCharaType.TYPE_NUM;
		
		// ユニットポイントをセット
		if (playMain.Battle2PlayMainChkBigBossBattle())
		{
			// A big-boss battle takes its unit points from a differently named scene object.
			// SetInitPos, ResetInitPos, SetSquat, MoveEffect and GetUnitPoint all read the one
			// chosen here.
			unitPoint = GameObject.Find("UnitPoint_BS01").GetComponent<SetUnitPoint>();
		}
		else
		{
			unitPoint = GameObject.Find("UnitPoint").GetComponent<SetUnitPoint>();
		}
		
		// Clears per-battle skip, download-resume and boss-camera state so a second battle starts
		// from the beginning.
		bSkip = false;
		reloadTeamIndex = 0;
		reloadCardIndex = 0;
		bBigBossStartDir = false;
		
		// -1 marks no focused Valkyria for each main slot of each team.
		for (int t = 0; t < 2; t++)
		{
			for (int valkyriaNum = 0; valkyriaNum < ComCharaParam.ON_FIELED_CHAR_MAX; valkyriaNum++)
			{
				valkyriaFocusUnitNoList[t, valkyriaNum] = -1;
			}
		}
		// Clearing these makes LoadStep_Chara check every unit's models again in the new battle.
		for (int team = 0; team < 2; team++)
		{
			for (int card = 0; card < ComCharaParam.ON_FIELED_CHAR_MAX_EX; card++)
			{
				bLoadCompCharaList[team, card] = false;
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * ボスキャラクター種類セット
	 * 
	 * @param	type	キャラクタータイプ
	 * **************************************************************************/
	public void SetBossCharacterType(DefArmy.eBossCharaType type)
	{
		// Only affects loading and layout when called between Initialize and StartLoad, because
		// both read bossType.
		bossType = type;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					ロードを開始
	 * **************************************************************************/
	public void StartLoad()
	{
		// Started by name, so renaming Load breaks this call without a compile error.
		StartCoroutine("Load");
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					ロード関数
	 * **************************************************************************/
	public IEnumerator Load()
	{
		// Runs once, synchronously, before the first frame step. It sets totalUnitNum and fills
		// the reserved Valkyria model sets that the download and chara steps depend on.
		LoadStep_Init(); 
		
		// One step function per frame. A step that cannot finish returns without advancing
		// loadStep and simply runs again on the next frame.
		while (!bLoad)
		{
			dlgLoadStepList[(int)loadStep]();
			yield return null;
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * ロードが完了しているか。
	 * 
	 * @return	ロードが完了したか。
	 * **************************************************************************/
	public bool IsLoadComplete()
	{
		return bLoad;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					削除,開放等
	 * **************************************************************************/
	public void Release()
	{
		// Releases the spawned transformation characters before the list is emptied, so none of
		// them is left holding scene objects.
		for (int i = 0; i < listCharaValkyria.Count; i++)
		{
			listCharaValkyria[i].Release();
		}
		
		listCharaValkyria.Clear();
		// Capacity 0 also drops the list's backing storage.
		listCharaValkyria.Capacity = 0;
		listReservedValkyriaArmy.Clear();
		listReservedValkyriaArmy.Capacity = 0;
		
		for (int team = 0; team < 2; team++)
		{
			for (int cardIndex = 0; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX_EX; cardIndex++)
			{
				// Empty slots, where no unit was built, are skipped. Released characters stay in
				// the array.
				if (charaList[team, cardIndex] != null)
				{
					charaList[team, cardIndex].Release();
				}
			}
		}
		
		if (objRoot != null)
		{
			// Unity's Destroy takes effect at the end of the frame, so objRoot is cleared at once
			// to stop further use of the dying object.
			Destroy(objRoot);
			objRoot = null;
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					Update関数
	 * @warning　Play　本体に移す為，未使用
	 * **************************************************************************/
	public void Update()
	{
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					Exec関数
	 * **************************************************************************/
	public void Exec()
	{
		//ロード完了しているか
		if (!bLoad)
		{
			// Before loading completes the characters and unit points are not set up, so nothing
			// runs.
			return;
		}
		
		eBattle2PlayStep playStep = playMain.Battle2PlayMainGetPlayStep();	//演出シーケンス取得
		int playFrame = playMain.Battle2PlayMainGetCntPlayStep();						//演出フレーム数

		// Camera and effects are driven before the characters run, using the play step and frame
		// count that play-main reports for this frame.
		MoveCamera(playStep, playFrame);	//カメラの制御
		
		MoveEffect(playStep, playFrame);	//エフェクトの制御
		
		CharacterArmy character = null;
		// Emptied and rebuilt every frame, so it lists exactly the characters whose valkyria flag
		// is set right now.
		listReservedValkyriaArmy.Clear();
		listReservedValkyriaArmy.Capacity = 0;
		int valkyriaStackNum = 0;

		for (int team = 0; team < 2; team++)
		{
			for (int cardIndex = 0; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX_EX; cardIndex++)
			{
				// In a boss battle team 1's main slots hold no built characters, so they are
				// skipped, matching the loading loops.
				if ((bossType != DefArmy.eBossCharaType.TYPE_NUM) && (team == 1) && (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX))
				{
					continue;
				}

				if (charaList[team, cardIndex] != null)
				{
					charaList[team, cardIndex].Exec();
					
					if (charaList[team, cardIndex].GetValkyriaFlag())
					{
						character = charaList[team, cardIndex] as nsCharacter.CharacterArmy;
						listReservedValkyriaArmy.Add(character);
						// Stack numbers count transforming characters in scan order, team 0 first.
						// For example, if team 0 card 2 and team 1 card 0 are both transforming,
						// they are stored as 0 and 1.
						valkyriaFocusUnitNoList[team, cardIndex] = valkyriaStackNum++;
					}
				}
			}
		}
		
		for (int valkyriaNum = 0; valkyriaNum < listReservedValkyriaArmy.Count; valkyriaNum++)
		{
			// ValkyriaTransFlag is set right after spawning. A character stays in the reserved
			// list on every frame of its transformation but gets exactly one Valkyria, placed at
			// its current position.
			if (!listReservedValkyriaArmy[valkyriaNum].ValkyriaTransFlag)
			{
				InstanceValkyria(listReservedValkyriaArmy[valkyriaNum].GetTransform().position, listReservedValkyriaArmy[valkyriaNum].TeamNo, listReservedValkyriaArmy[valkyriaNum].CardIndex);
				listReservedValkyriaArmy[valkyriaNum].ValkyriaTransFlag = true;
			}
		}
		
		for (int valkyriaNum = 0; valkyriaNum < listCharaValkyria.Count; valkyriaNum++)
		{
			// Spawned Valkyrias run every frame from creation until Release, whether or not their
			// army character still has the flag set.
			listCharaValkyria[valkyriaNum].Exec();
		}
		
		playStepOld = playStep;
	}
	
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					スクリーン位置を取得戦闘HUD等に使用
	 * 
	 * @param	team				チーム番号						
	 * @param	index				カード番号
	 * 
	 * @return	スクリーン座標取得
	 * **************************************************************************/
	public void GetScreenPos(int team, int index, out Vector2 screenPos)
	{
		// Returns zero when the slot holds no character. An index outside the array still throws
		// IndexOutOfRangeException.
		screenPos = Vector2.zero;
		if (charaList[team, index] == null)
		{
			return;
		}
		Transform transform = charaList[team, index].GetTransform();
		// WorldToScreenPoint returns a Vector3. The implicit conversion to Vector2 keeps x and y
		// in pixels and drops the depth.
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					スクリーン位置を取得戦闘HUD等に使用
	 * 
	 * @param	team				チーム番号
	 * @param	index				カード番号
	 * @param	offsetY				y高さ
	 * 
	 * @return	スクリーン座標取得
	 * **************************************************************************/
	public void GetScreenPos(int team, int index, float offsetY, out Vector2 screenPos)
	{
		screenPos = Vector2.zero;
		if (charaList[team, index] == null)
		{
			return;
		}
		Transform transform = charaList[team, index].GetTransform();
		// Raises only the world y before projecting, for example to anchor a HUD element above the
		// model's feet.
		Vector3 pos = new Vector3(transform.position.x, transform.position.y + offsetY, transform.position.z);
		screenPos = Camera.main.WorldToScreenPoint(pos);
	}
	//--------------------------------------------------------------------------
	
	public DefArmy.eBossCharaType GetBossCharaType()
	{
		return bossType;
	}
	//--------------------------------------------------------------------------
	
	#region　非公開メソッド
	
	/**********************************************************************//**
	 * 					ロード前準備
	 * 同じキャラクター,被らないモデルのチェック
	 * **************************************************************************/
	private void LoadStep_Init()
	{
		// These are only out targets. Their values are overwritten by the calls below.
		ArmyResource.eType bodyType = ArmyResource.eType.TYPE_NUM;
		ArmyResource.eType headType = ArmyResource.eType.TYPE_NUM;
		WeaponResource.eType weaponType = WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType shadowType = ShadowResource.eType.TYPE_NUM;
		
		// Reset so that calling Load again does not add to the previous battle's count.
		totalUnitNum = 0;
		
		//--------------------------------------------------------------------------
		// 総合ユニット数を取得
		//--------------------------------------------------------------------------
		for (int team = 0; team < 2; team++)
		{
			for (int cardIndex = 0; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX_EX; cardIndex++)
			{
				if ((bossType != DefArmy.eBossCharaType.TYPE_NUM) && (team == 1) && (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX))
				{
					continue;
				}
				
				// Called for its side effect of adding this unit's transformation body and head
				// types to the reserved sets. Its out values are immediately overwritten by the
				// next call.
				GetValkyriaData(team, cardIndex, out bodyType, out headType, out weaponType, out shadowType);
				// A unit counts only when it has a chara id, a chara number and resolved model
				// data. LoadStep_Chara applies the same test, so the two counts can meet.
				if (!GetUnitDataToModelData(team, cardIndex, out bodyType, out headType, out weaponType, out shadowType))
				{
					continue;
				}
				
				totalUnitNum++;
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					ダウンロード関数
	 * **************************************************************************/
	private void LoadStep_DownloadBundle()
	{
		ArmyResource.eType bodyType = ArmyResource.eType.TYPE_NUM;
		ArmyResource.eType headType = ArmyResource.eType.TYPE_NUM;
		WeaponResource.eType weaponType = WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType shadowType = ShadowResource.eType.TYPE_NUM;
		
		int charaId = -1;
		int charaNo = -1;
		int armType = -1;
		int belong = -1;
		int dlState = 0;
		string assetPath = string.Empty;
		
		//--------------------------------------------------------------------------
		// 技甲兵共通データ
		//--------------------------------------------------------------------------
		if (downloadStep == 0)
		{
			// Each stage is an if, not an else-if, so a successful stage falls through to the next
			// within the same call. A non-success code returns, and the same stage is requested
			// again next frame.
			dlState = ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.UNIT0));
			if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
			{
				return;
			}

			downloadStep++;
		}
		
		//--------------------------------------------------------------------------
		// 技甲兵共通データ2
		//--------------------------------------------------------------------------
		if (downloadStep == 1)
		{
			dlState = ComAssetBundle.ComAssetBundleContReadReq(AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.UNIT1));
			if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
			{
				return;
			}

			downloadStep++;
		}
		
		//--------------------------------------------------------------------------
		// ヴァルキリアモデル
		//--------------------------------------------------------------------------
		if (downloadStep == 2)
		{
			// If any request here is not yet successful, the next frame requests both sets again
			// from their first element, repeating requests that already succeeded. Types equal to
			// TYPE_NUM are skipped.
			foreach (ArmyResource.eType type in listReservedValkyriaHead)
			{
				if (type == ArmyResource.eType.TYPE_NUM)
				{
					continue;
				}
				
				GetBundleNameFromArmyResourceType(type, out assetPath);
				
				dlState = ComAssetBundle.ComAssetBundleContReadReq(assetPath);
				if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
				{
					return;
				}
			}
			
			foreach (ArmyResource.eType type in listReservedValkyriaBody)
			{
				if (type == ArmyResource.eType.TYPE_NUM)
				{
					continue;
				}
				
				GetBundleNameFromArmyResourceType(type, out assetPath);

				dlState = ComAssetBundle.ComAssetBundleContReadReq(assetPath);
				if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
				{
					return;
				}
			}
			
			// Reached only after every head and body bundle returned success in this call.
			downloadStep++;
		}

		//--------------------------------------------------------------------------
		// 技甲兵
		//--------------------------------------------------------------------------
		if (downloadStep == 3)
		{
			// Resumes where the previous call stopped. For example, a failure at team 1, card 3 is
			// stored, so the next call starts at team 1, card 3 and skips team 0 entirely.
			int teamIndex = reloadTeamIndex;
			int cardStart = reloadCardIndex;
			
			while (teamIndex < 2)
			{
				for (int cardIndex = cardStart; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX_EX; cardIndex++)
				{
					//ボス戦以下スキップ
					if ((bossType != DefArmy.eBossCharaType.TYPE_NUM) && (teamIndex == 1) && (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX))
					{
						continue;
					}
					
					// Units without model data get no bundle, the same rule LoadStep_Init used
					// when counting.
					if (!GetUnitDataToModelData(teamIndex, cardIndex, out bodyType, out headType, out weaponType, out shadowType))
					{
						continue;
					}

					charaId = playMain.Battle2PlayMainGetCharaId(teamIndex, cardIndex);
					if (charaId == 0)
					{
						continue;
					}
					
					charaNo = playMain.Battle2PlayMainGetCharaNo(teamIndex, cardIndex);
					if (charaNo == 0)
					{
						continue;
					}
					
					armType = playMain.Battle2PlayMainGetArm(teamIndex, cardIndex);

					// A tank needs only its body bundle, named by the resource entry's FileName.
					if (armType == (int)eUnitArm.eTANK)
					{
						// 戦車
						if (bodyType != ArmyResource.eType.TYPE_NUM)
						{
							GetBundleNameFromArmyResourceType(bodyType, out assetPath);
							
							dlState = ComAssetBundle.ComAssetBundleContReadReq(assetPath);
							if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
							{
								// Stores the failing position so the next frame retries this unit
								// first, instead of requesting every earlier bundle again.
								reloadTeamIndex = teamIndex;
								reloadCardIndex = cardIndex;
								return;
							}
						}
					}
					else
					{
						//キャラ別の技甲兵モデルをロード
						belong = playMain.Battle2PlayMainGetCharaBelong(teamIndex, cardIndex);

						// The head bundle name comes from belong and charaId, and the body name
						// from GetArmyBodyBundleName. These must equal the resource FileName
						// values that GetArmyHeadType and GetArmyBodyType resolve, or the loaded
						// bundle will not supply the chosen model.
						if (headType != ArmyResource.eType.TYPE_NUM)
						{
							GetArmyHeadBundleName(belong, charaId, out assetPath);
							
							dlState = ComAssetBundle.ComAssetBundleContReadReq(assetPath);
							if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
							{
								reloadTeamIndex = teamIndex;
								reloadCardIndex = cardIndex;
								return;
							}
						}
						
						if (bodyType != ArmyResource.eType.TYPE_NUM)
						{
							GetArmyBodyBundleName(belong, charaId, charaNo, armType, out assetPath);
							
							dlState = ComAssetBundle.ComAssetBundleContReadReq(assetPath);
							if (dlState != ErrorCode.ERR_CODE_SUCCESSED)
							{
								reloadTeamIndex = teamIndex;
								reloadCardIndex = cardIndex;
								return;
							}
						}
					}
				}

				// The resume card index applies only to the team where the failure happened. Every
				// later team starts at card 0.
				cardStart = 0;
				teamIndex++;
			}
			
			downloadStep++;
		}

		//--------------------------------------------------------------------------
		// ダウンロード完了
		//--------------------------------------------------------------------------
		if (downloadStep == 4)
		{
			// Advances to the chara step. downloadStep stays at 4, so this stage is not repeated.
			loadStep++;
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					 ロードは,バラバラ
	 * ロードステップ:キャラ関連
	 * **************************************************************************/
	private void LoadStep_Chara()
	{
		ArmyResource.eType bodyType = ArmyResource.eType.TYPE_NUM;
		ArmyResource.eType headType = ArmyResource.eType.TYPE_NUM;
		WeaponResource.eType weaponType = WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType shadowType = ShadowResource.eType.TYPE_NUM;
		
		// Body and head models of both army and transformation characters live in the BATTLE_ARMY
		// container.
		UnityResourceBase container = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY);
		
		int armType = -1;
		int loadedUnitNum = 0;
		int loadedValkyriaBodyNum = 0;
		int loadedValkyriaHeadNum = 0;
		int charaId = 0;
		
		// Counted afresh on every call. LoadFromAssetBundle is asked again each frame until it
		// returns a non-null object.
		foreach (ArmyResource.eType model in listReservedValkyriaBody)
		{
			if (container.Data((short)model).LoadFromAssetBundle() != null)
			{
				loadedValkyriaBodyNum++;
			}
		}

		foreach (ArmyResource.eType model in listReservedValkyriaHead)
		{
			if (container.Data((short)model).LoadFromAssetBundle() != null)
			{
				loadedValkyriaHeadNum++;
			}
		}
		
		//--------------------------------------------------------------------------
		// ユニットデータ　→　モデルデータ
		//--------------------------------------------------------------------------
		for (int team = 0; team < 2; team++)
		{
			for (int cardIndex = 0; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX_EX; cardIndex++)
			{
				if ((bossType != DefArmy.eBossCharaType.TYPE_NUM) && (team == 1) && (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX))
				{
					continue;
				}
				
				charaId = playMain.Battle2PlayMainGetCharaId(team, cardIndex);
				if (charaId == 0)
				{
					continue;
				}
				
				if (!GetUnitDataToModelData(team, cardIndex, out bodyType, out headType, out weaponType, out shadowType))
				{
					continue;
				}
				
				armType = playMain.Battle2PlayMainGetArm(team, cardIndex);
				if (armType == (int)eUnitArm.eTANK)
				{
					// Once a unit is flagged, the short-circuit skips the container call. A
					// TYPE_NUM body needs no loading and counts at once.
					if (bodyType != ArmyResource.eType.TYPE_NUM && bLoadCompCharaList[team, cardIndex] == false &&
					    container.Data((short)bodyType).LoadFromAssetBundle() == null)
					{
						continue;
					}
					
					bLoadCompCharaList[team, cardIndex] = true;
					loadedUnitNum++;
				}
				else
				{
					// Head first, then body. If either is not loaded yet, this unit is left
					// unflagged and retried next frame.
					if (headType != ArmyResource.eType.TYPE_NUM && bLoadCompCharaList[team, cardIndex] == false &&
					    container.Data((short)headType).LoadFromAssetBundle() == null)
					{
						continue;
					}
					
					if (bodyType != ArmyResource.eType.TYPE_NUM && bLoadCompCharaList[team, cardIndex] == false &&
					    container.Data((short)bodyType).LoadFromAssetBundle() == null)
					{
						continue;
					}
					
					bLoadCompCharaList[team, cardIndex] = true;
					loadedUnitNum++;
				}
				
				//--------------------------------------------------------------------------
				// 全モデルロード終了したらロードステップを進める
				//--------------------------------------------------------------------------
				if (loadedUnitNum == totalUnitNum && loadedValkyriaBodyNum == listReservedValkyriaBody.Count &&
				    loadedValkyriaHeadNum == listReservedValkyriaHead.Count)
				{
					loadStep++;
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					武器関連をロード
	 * ロードステップ:武器関連
	 * **************************************************************************/
	private void LoadStep_Weapon()
	{
		// Loads every weapon type the enum defines, not only those the units use. The step
		// advances only when all of them return non-null within one call.
		int loadNum = 0;
		int loadMax = (int)WeaponResource.eType.TYPE_NUM;
		UnityResourceBase reources = Common.GetResources().Container(UnityResources.eType.BATTLE_WEAPON);
		// The weapon bundle's top entry is passed to Load, while the shadow and sound steps pass
		// -1 instead.
		int strAssetBundleTop = AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.WEAPON);
		string path = "Models/weapon/";
		
		for (int i = 0; i < loadMax; i++)
		{
			if (reources.Data((short)i).Load(path, strAssetBundleTop) != null)
			{
				loadNum++;
				if (loadNum == loadMax)
				{
					loadStep++;
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					影用モデルをロード
	 * ロードステップ:影関連
	 * **************************************************************************/
	private void LoadStep_Shadow()
	{
		int loadNum = 0;
		// Same counting rule as the weapon step, over every shadow type.
		int loadMax = (int)ShadowResource.eType.TYPE_NUM;
		UnityResourceBase reources = Common.GetResources().Container(UnityResources.eType.BATTLE_SHADOW);
		string path = "Models/efect/shadows/";
		
		for (int i = 0; i < loadMax; i++)
		{
			if (reources.Data((short)i).Load(path, -1) != null)
			{
				loadNum++;
				if (loadNum == loadMax)
				{
					loadStep++;
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	void LoadStep_SoundObj()
	{
		int loadNum = 0;
		// One sound object is loaded for each sound set.
		int loadMax = (int)BattleSoundResource.eType.TYPE_NUM;
		// Same counting rule, over every entry of the battle sound container.
		UnityResourceBase reources = Common.GetResources().Container(UnityResources.eType.BATTLE_SOUND);
		string path = "Models/prefab/soundset/";
		
		for (int i = 0; i < loadMax; i++)
		{
			if (reources.Data((short)i).Load(path, -1) != null)
			{
				loadNum++;
				if (loadNum == loadMax)
				{
					loadStep++;
				}
			}
		}
	}
	
	/**********************************************************************//**
	 * 					ロード完了
	 * ロードステップ:ロード完了
	 * 立ち位置,配置セット
	 * **************************************************************************/
	private void LoadStep_End()
	{
		// Guards against building the characters twice if this step runs again after loading
		// finished.
		if (bLoad)
		{
			return;
		}
		
		ArmyResource.eType bodyType = ArmyResource.eType.TYPE_NUM;
		ArmyResource.eType headType = ArmyResource.eType.TYPE_NUM;
		WeaponResource.eType weaponType = WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType shadowType = ShadowResource.eType.TYPE_NUM;
		
		int charaId = 0;
		
		for (int team = 0; team < 2; team++)
		{
			// Position indices are counted per team. mainIndex numbers the main units' unit points
			// and subIndex the sub units'.
			int mainIndex = 0;
			int subIndex = 0;
			
			for (int cardIndex = 0; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX_EX; cardIndex++)
			{
				if ((bossType != DefArmy.eBossCharaType.TYPE_NUM) && (team == 1) && (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX))
				{
					continue;
				}
				
				charaId = playMain.Battle2PlayMainGetCharaId(team, cardIndex);
				if (charaId == 0)
				{
					continue;
				}
				
				if (!GetUnitDataToModelData(team, cardIndex, out bodyType, out headType, out weaponType, out shadowType))
				{
					continue;
				}

				// The body type decides the character class. The slot must be filled before
				// InstanceCharacter, which works on charaList[team, cardIndex].
				if (DefArmy.IsTank(bodyType))
				{
					charaList[team, cardIndex] = new CharacterTank();
					if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
					{
						// A tank takes no numbered point, because SetInitPos places it on the
						// fixed tank point. The decrement here cancels the increment below. For
						// example, with main cards army, tank, army, the armies get indices 0 and
						// 1 and the tank is passed 0.
						mainIndex--;
					}
					else
					{
						subIndex--;
					}
				}
				else
				{
					charaList[team, cardIndex] = new CharacterArmy();
				}
				
				// Creates the models, wires them into the character and places it on its unit
				// point.
				InstanceCharacter(mainIndex, subIndex, team, cardIndex, bodyType, headType, weaponType, shadowType);
				
				if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
				{
					mainIndex++;
				}
				else
				{
					subIndex++;
					
					// Any built sub unit turns on the sub-unit attack camera and fade handling.
					bSubUnitAttack = true;
				}
			}
		}
		
		// Ends the Load loop and lets Exec run from the next call.
		bLoad = true;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * ヴァルキリアモデルデータを取得
	 * 
	 * @param	team				チーム番号
	 * @param	index				カード番号
	 * @param	bodyType			車体モデルタイプを取得する為の参照渡し
	 * @param	headType			頭部モデルタイプを取得する為の参照渡し
	 * @param	weaponType			武器モデルタイプを取得する為の参照渡し
	 * @param	shadowType			影モデルタイプを取得するための参照渡し
	 * 
	 * @return	取得できたか
	 * **************************************************************************/
	private bool GetValkyriaData(int team, int index, out ArmyResource.eType bodyType, out ArmyResource.eType headType, out WeaponResource.eType weaponType, out ShadowResource.eType shadowType)
	{
		// Defaults stay in place when the unit has no transformation model. Callers then get false
		// and TYPE_NUM values.
		bodyType = ArmyResource.eType.TYPE_NUM;
		headType = ArmyResource.eType.TYPE_NUM;
		weaponType = WeaponResource.eType.TYPE_NUM;
		shadowType = ShadowResource.eType.TYPE_NUM;
		
		int charaNo = playMain.Battle2PlayMainGetCharaNo(team, index);
		int charaBelong = playMain.Battle2PlayMainGetCharaBelong(team, index);
		// The lookup key is the enum name of the chara id mapped from charaNo. All transformation
		// dictionaries in DefArmy are keyed by that name.
		string enumStr = ComCharaIdList.ComCharaTypeListGetEnumName(ComCharaIdList.ComCharaIdListGetCharaId(charaNo));
		
		if (DefArmy.dictTransValkyriaBody.ContainsKey(enumStr))
		{		
			bodyType = DefArmy.dictTransValkyriaBody[enumStr];
			// The R faction uses a separate body for this one transformation.
			if (bodyType == ArmyResource.eType.T_ALIASSE_VAL && charaBelong == (int)eUnitBelong.eR)
			{
				bodyType = ArmyResource.eType.R_ALIASSE_VAL;	// 陣営がRの時は違うモデルを使う
			}
			if (DefArmy.dictTransValkyriaHead.ContainsKey(enumStr))
			{
				headType = DefArmy.dictTransValkyriaHead[enumStr];
				// Returns true only if the body also has a weapon in dictValkyria. Otherwise
				// control falls through to the open-fire lookup below.
				if (DefArmy.dictValkyria.ContainsKey(bodyType))
				{
					weaponType = DefArmy.dictValkyria[bodyType];
					shadowType = ShadowResource.eType.SHADOW_ARMY;
					listReservedValkyriaBody.Add(bodyType);
					listReservedValkyriaHead.Add(headType);
					return true;
				}				
			}
			else if (DefArmy.dictValkyria.ContainsKey(bodyType))
			{
				weaponType = DefArmy.dictValkyria[bodyType];
				shadowType = ShadowResource.eType.SHADOW_ARMY;
				listReservedValkyriaBody.Add(bodyType);
				return true;
			}	
		}
		// Open-fire forms are tried when no transformation entry matched, or when the matched one
		// had no weapon. They need body, head and weapon entries all present.
		if (DefArmy.dictTransOpenFireBody.ContainsKey(enumStr))
		{
			bodyType = DefArmy.dictTransOpenFireBody[enumStr];
			if (DefArmy.dictTransOpenFireHead.ContainsKey(enumStr))
			{
				headType = DefArmy.dictTransOpenFireHead[enumStr];
				if (DefArmy.dictOpenFire.ContainsKey(bodyType))
				{
					weaponType = DefArmy.dictOpenFire[bodyType];
					shadowType = ShadowResource.eType.SHADOW_ARMY;
					listReservedValkyriaBody.Add(bodyType);
					listReservedValkyriaHead.Add(headType);
					return true;
				}
			}
		}
		return false;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					ユニット情報を各モデル情報に変換
	 * 
	 * @param	team				チーム番号
	 * 
	 * @param	index				カード番号
	 * @param	bodyType			車体モデルタイプを取得する為の参照渡し
	 * @param	headType			頭部モデルタイプを取得する為の参照渡し
	 * @param	weaponType			武器モデルタイプを取得する為の参照渡し
	 * @param	shadowType			影モデルタイプを取得するための参照渡し
	 * 
	 * @retval	true				ユニット情報を,モデル情報に変換成功
	 * @retval	false				ユニット情報を,モデル情報に変換失敗
	 * **************************************************************************/
	private bool GetUnitDataToModelData(int team, int index, out ArmyResource.eType bodyType, out ArmyResource.eType headType, out WeaponResource.eType weaponType, out ShadowResource.eType shadowType)
	{
		// A chara id or chara number of 0 marks an empty slot. All outputs are then TYPE_NUM, and
		// false makes callers skip the slot.
		int charaId = playMain.Battle2PlayMainGetCharaId(team, index);
		if (charaId == 0)
		{
			bodyType = ArmyResource.eType.TYPE_NUM;
			headType = ArmyResource.eType.TYPE_NUM;
			weaponType = WeaponResource.eType.TYPE_NUM;
			shadowType = ShadowResource.eType.TYPE_NUM;
			return false;
		}
		
		int charaNo = playMain.Battle2PlayMainGetCharaNo(team, index);
		if (charaNo == 0)
		{
			bodyType = ArmyResource.eType.TYPE_NUM;
			headType = ArmyResource.eType.TYPE_NUM;
			weaponType = WeaponResource.eType.TYPE_NUM;
			shadowType = ShadowResource.eType.TYPE_NUM;
			return false;
		}
		
		int armType = playMain.Battle2PlayMainGetArm(team, index);
		if (armType == (int)eUnitArm.eTANK)
		{
			//--------------------------------------------------------------------------
			// 戦車
			//--------------------------------------------------------------------------
			int weaponData = playMain.Battle2PlayMainGetWeapon(team, index);
			
			// The tank body, weapon and shadow all follow from the weapon data id alone.
			GetTankData(weaponData, out bodyType, out weaponType, out shadowType);
			// Tanks have no head model.
			headType = ArmyResource.eType.TYPE_NUM;
		}
		else
		{
			int belong = playMain.Battle2PlayMainGetCharaBelong(team, index);
			
			// Body and head are resolved by building file names and matching them against the
			// BATTLE_ARMY resource entries.
			GetArmyBodyType(charaId, charaNo, armType, belong, out bodyType);
			GetArmyHeadType(charaId, charaNo, belong, out headType);
			
			int weaponData = playMain.Battle2PlayMainGetWeapon(team, index);

			weaponType = GetUnitArmyTypeToWeaponType((eUnitArm)armType, bodyType, weaponData);
			
			// Every non-tank unit uses the army shadow.
			shadowType = ShadowResource.eType.SHADOW_ARMY;
		}
		
		return true;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					戦車情報取得
	 * 
	 * 戦車の情報を取得するもの
	 * 技甲兵と違い　情報を取得するのに　複雑な手続きが必要なかったので
	 * 関数として分けました。
	 * 
	 * @param	weaponData			ユニット情報の武器データ
	 * @param	tankType			戦車の情報を格納する参照渡し
	 * @param	weaponType			武器の情報を格納する参照渡し
	 * @param	shadowType			影の情報を格納する参照渡し
	 * **************************************************************************/
	private void GetTankData(int weaponData, out ArmyResource.eType tankType, out WeaponResource.eType weaponType, out ShadowResource.eType shadowType)
	{
		tankType = ArmyResource.eType.TYPE_NUM;
		weaponType = WeaponResource.eType.TYPE_NUM;
		shadowType = ShadowResource.eType.TYPE_NUM;
		
		// If the weapon id has no tank entry, only an error is logged. All outputs stay TYPE_NUM,
		// and GetUnitDataToModelData still reports success for the unit.
		if (DefArmy.dictTankWeapon.ContainsKey((WeaponDataImport.eWeaponId)weaponData))
		{
			tankType = DefArmy.dictTankWeapon[(WeaponDataImport.eWeaponId)weaponData];
			// Weapon and shadow are filled independently, so a tank type missing from either table
			// keeps TYPE_NUM for that part.
			if (DefArmy.dictTankModel.ContainsKey(tankType))
			{
				weaponType = DefArmy.dictTankModel[tankType];
			}
			if (DefArmy.dictTankShadow.ContainsKey(tankType))
			{
				shadowType = DefArmy.dictTankShadow[tankType];
			}
		}
		else
		{
			Common.DebugLogError("戦車の武器と車体の種類が一致していません.");
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					技甲兵車体モデルタイプ取得
	 * 
	 * ユニット情報から車体モデルのファイル名を組み立て,
	 * 一致するモデルタイプを取得する。
	 * 
	 * @param	charaId				ユニット情報　キャラクターID
	 * @param	charaNo				ユニット情報　キャラクター番号
	 * @param	armType				ユニット情報　技甲兵タイプ
	 * @param	belong				ユニット情報　陣営
	 * @param	bodyType			車体データを格納する参照渡し
	 * **************************************************************************/
	private void GetArmyBodyType(int charaId, int charaNo, int armType, int belong, out ArmyResource.eType bodyType)
	{
		// A zero from GetComModel selects the shared model number 000 instead of the character's
		// own model number.
		bool isCom = ComCharaIdList.ComCharaIdListGetComModel(charaNo) == 0;
		
		string strModelNo = isCom ? "000" : ComCharaIdList.ComCharaTypeListGetModNumber(charaId);												// モデル番号
		int comCharaId = ComCharaIdList.ComCharaIdListGetCharaId(charaNo);																				// ユニットNo
		
		// Chara id 40 on the EX arm overrides the model number and, below, the body suffix, giving
		// a name of the form <belong>_lk642_<variant>body_EX.
		if (comCharaId == 40 && armType == ( int )eUnitArm.eEX )
		{
			strModelNo = "642" ;
		}		
		
		string typeStr = ComCharaIdList.ComCharaTypeListGetEnumName(charaId);																			// 指定名
		
		//--------------------------------------------------------------------------
		// 各キャラの固有モデルが被っていない場合はキャラナンバーで判断
		//--------------------------------------------------------------------------
		string typeStrTemp = DefArmy.belongNameList[belong] + "_";
		// The name is assembled as belong name, then lk plus model number, then a variant part,
		// then the body part, with underscores between them.
		typeStrTemp = typeStrTemp + "lk" + strModelNo + "_";
		
		// Variant letters apply only to shared 000 models, and the first matching test wins. For
		// example, a shared model with belong 5 that matches neither earlier test gets c_. Own
		// models fall to the M_ or W_ motion-sex part.
		if (isCom && (comCharaId == (int)eUnitName.e009_NPCUNIT0001_CHAR01 || typeStr == "EMPIRE_COM"))
		{
			typeStrTemp = typeStrTemp + "a_";
		}
		else if (isCom && (comCharaId == (int)eUnitName.e025_NPCUNIT0005_CHAR10 || typeStr == "EMPIRE_LEADER"))
		{
			typeStrTemp = typeStrTemp + "b_";
		}
		else if (isCom && (belong == 5 || typeStr == "EMPIRE"))
		{
			typeStrTemp = typeStrTemp + "c_";
		}
		else if (isCom && (comCharaId == (int)eUnitName.e057_NPCUNIT0010_CHAR02 || typeStr == "CALAMITY"))
		{
			typeStrTemp = typeStrTemp + "a_";
		}
		else if (isCom && (comCharaId == (int)eUnitName.e074_NPCUNIT0013_CHAR03 || typeStr == "REBEL_SOL"))
		{
			typeStrTemp = typeStrTemp + "a_";
		}
		else if (isCom && typeStr == "REBEL_SOL2")
		{
			typeStrTemp = typeStrTemp + "b_";
		}
		else
		{
			if (ComCharaIdList.ComCharaTypeListGetMotionSex(charaId) == (int)eMotionSex.eMOTION_SEX_M)
			{
				typeStrTemp = typeStrTemp + "M_";
			}
			else
			{
				typeStrTemp = typeStrTemp + "W_";
			}
		}
		if (comCharaId == 40 && armType == ( int )eUnitArm.eEX )
		{
			typeStrTemp += "body_EX";
		}
		else
		{
			typeStrTemp = typeStrTemp + "body_";
			// The arm type indexes armyBundleNameList, so it must be within that list's range.
			typeStrTemp = typeStrTemp + DefArmy.armyBundleNameList[armType];
		}
		
		UnityResourceBase resource = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY);
		// Linear search over every army resource entry. The first entry whose FileName equals the
		// built name supplies the type through its Id.
		for (int i = 0; i < (int)ArmyResource.eType.TYPE_NUM; i++)
		{
			if (resource.Data((short)i).FileName == typeStrTemp)
			{
				bodyType = (ArmyResource.eType)resource.Data((short)i).Id;
				return;
			}
		}
		
		bodyType = ArmyResource.eType.TYPE_NUM;
		//判定出来なかったケース
		if (bodyType == ArmyResource.eType.TYPE_NUM)
		{
			Common.DebugLogWarning(typeStrTemp + "は定義されていません！代わりに汎用モデルを生成します.");
			// The fallback takes the generic model at an offset from LK302_M_NORMAL_ATT by arm
			// type. For example, arm type 1 gives LK302_M_NORMAL_ATT itself and arm type 3 the
			// entry two after it, so the enum must keep those models contiguous in arm order.
			bodyType = (ArmyResource.eType)((int)ArmyResource.eType.LK302_M_NORMAL_ATT + armType - 1);
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					技甲兵車体モデルタイプ取得
	 * 
	 * @param	strArmyType			車体モデルタイプの名前
	 * @return	車体モデルタイプ
	 * **************************************************************************/
	private static ArmyResource.eType GetArmyResourceTypeFromString(string strArmyType)
	{
		// Enum.Parse throws ArgumentException when the string names no member of
		// ArmyResource.eType.
		return (ArmyResource.eType)System.Enum.Parse(typeof(ArmyResource.eType), strArmyType);
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					技甲兵頭部モデルタイプ取得
	 * 
	 * @param	charaId				ユニット情報　キャラクターID
	 * @param	charaNo				ユニット情報　キャラクター番号
	 * @param	belong				ユニット情報　陣営
	 * @param	headType			頭部データを格納する参照渡し
	 * **************************************************************************/
	private void GetArmyHeadType(int charaId, int charaNo, int belong, out ArmyResource.eType headType)
	{
		headType = ArmyResource.eType.TYPE_NUM;
		
		string typeStr = string.Empty;
		// Reuses the head bundle name as the resource file name to look up.
		GetArmyHeadBundleName(belong, charaId, out typeStr);
		
		// These five names mean the unit has no head model. headType stays TYPE_NUM, so loading
		// and instancing skip the head.
		if (typeStr == "T_lk000_M_head" ||
		    typeStr == "K_lk000_M_head" ||
		    typeStr == "H_lk000_M_head" ||
		    typeStr == "H_lk639_M_head" ||
		    typeStr == "H_lk644_M_head")
		{
			return;
		}
		
		//--------------------------------------------------------------------------
		// モデルタイプ判定
		//--------------------------------------------------------------------------
		UnityResourceBase resource = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY);
		// Same FileName search as the body. An unmatched name leaves TYPE_NUM and only logs a
		// warning.
		for (int i = 0; i < (int)ArmyResource.eType.TYPE_NUM; i++)
		{
			if (resource.Data((short)i).FileName == typeStr)
			{
				headType = (ArmyResource.eType)resource.Data((short)i).Id;
				return;
			}
		}

		//--------------------------------------------------------------------------
		// 判定出来なかったケース
		// 装飾品武装で使う可能性があるので、ログだけ残しておく
		//--------------------------------------------------------------------------
		Common.DebugLogWarning("モデルのヘッドデータが存在していません. [" + typeStr + "]");
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					技甲兵の情報によって武器のモデルを切り分ける
	 * 
	 * ユニット情報から受け取った情報を調整して武器モデルを出力
	 * 
	 * @param	unitArmyType		ユニットから受信した技甲兵タイプ
	 * @param	modelArmyType		モデル情報の車兵タイプ
	 * @param	weaponData			ユニット情報　武器データ
	 * 
	 * @return	切り分けた後の武器モデルタイプ
	 * **************************************************************************/
	public WeaponResource.eType GetUnitArmyTypeToWeaponType(eUnitArm unitArmyType, ArmyResource.eType modelArmyType, int weaponData)
	{
		//ヴァルキリアは技甲兵と区別したい為
		if (unitArmyType == eUnitArm.eUNIT_ARM_NUM)
		{
			// An arm value of eUNIT_ARM_NUM marks a transformation character. The dictionary
			// indexer throws KeyNotFoundException if the body has no entry.
			return DefArmy.dictValkyria[modelArmyType];
		}
		else if ((int)ArmyResource.eType.PLAYER_M_BOSS_CAT_IMCA <= (int)modelArmyType && (int)modelArmyType <= (int)ArmyResource.eType.PLAYER_W_BOSS_DOG_IMCA)
		{
			// The range test relies on the boss IMCA body types lying contiguously in the enum
			// between these two members.
			return DefArmy.dictImca[modelArmyType];
		}
		
		// Ordinary units take their weapon model from the weapon data id. A missing id throws
		// KeyNotFoundException.
		return DefArmy.dictWeapon[(WeaponDataImport.eWeaponId)weaponData];
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					ここから下は遅れてロードされるもの
	 * 
	 * 技甲兵　頭部モデルバンドル名取得
	 * 
	 * @param	belong				ユニット情報　陣営
	 * @param	charaId				ユニット情報　キャラクターID
	 * @param	bundleName			バンドル名を格納する参照渡し
	 * **************************************************************************/
	private void GetArmyHeadBundleName(int belong, int charaId, out string bundleName)
	{
		// Unlike the body name, the head name always uses the character's own model number and has
		// no variant letters. The result has the form <belong>_lk<model>_M_head or _W_head.
		bundleName = DefArmy.belongNameList[belong] + "_";
		bundleName = bundleName + "lk" + ComCharaIdList.ComCharaTypeListGetModNumber(charaId) + "_";
		if (ComCharaIdList.ComCharaTypeListGetMotionSex(charaId) == (int)eMotionSex.eMOTION_SEX_M)
		{
			bundleName = bundleName + "M_";
		}
		else
		{
			bundleName = bundleName + "W_";
		}
		bundleName = bundleName + "head";
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					技甲兵　車体モデルバンドル名取得
	 * 
	 * @param	belong				ユニット情報　陣営
	 * @param	charaId				ユニット情報　キャラクターID
	 * @param	charaNo				ユニット情報　キャラクター番号
	 * @param	armType				ユニット情報　技甲兵タイプ
	 * @param	bundleName			バンドル名を格納する参照渡し
	 * **************************************************************************/
	private void GetArmyBodyBundleName(int belong, int charaId, int charaNo, int armType, out string bundleName)
	{
		// Builds the same string as GetArmyBodyType. The two must stay identical, or the
		// downloaded bundle and the resolved body type point at different models.
		bool isCom = ComCharaIdList.ComCharaIdListGetComModel(charaNo) == 0;
		string strModelNo = isCom ? "000" : ComCharaIdList.ComCharaTypeListGetModNumber(charaId);												// モデル番号
		int comCharaId = ComCharaIdList.ComCharaIdListGetCharaId(charaNo);																				// ユニットNo
		string typeStr = ComCharaIdList.ComCharaTypeListGetEnumName(charaId);																			// 指定名
		
		if (comCharaId == 40 && armType == ( int )eUnitArm.eEX )
		{
			strModelNo = "642" ;
		}
		
		bundleName = DefArmy.belongNameList[belong] + "_";
		bundleName = bundleName + "lk" + strModelNo + "_";
		if (isCom && (comCharaId == (int)eUnitName.e009_NPCUNIT0001_CHAR01  || typeStr == "EMPIRE_COM"))
		{
			bundleName = bundleName + "a_";
		}
		else if (isCom && (comCharaId == (int)eUnitName.e025_NPCUNIT0005_CHAR10  || typeStr == "EMPIRE_LEADER"))
		{
			bundleName = bundleName + "b_";
		}
		else if (isCom && (belong == 5  || typeStr == "EMPIRE"))
		{
			bundleName = bundleName + "c_";
		}
		else if (isCom && (comCharaId == (int)eUnitName.e057_NPCUNIT0010_CHAR02  || typeStr == "CALAMITY"))
		{
			bundleName = bundleName + "a_";
		}
		else if (isCom && (comCharaId == (int)eUnitName.e074_NPCUNIT0013_CHAR03  || typeStr == "REBEL_SOL"))
		{
			bundleName = bundleName + "a_";
		}
		else if (isCom && typeStr == "REBEL_SOL2")
		{
			bundleName = bundleName + "b_";
		}
		else
		{
			if (ComCharaIdList.ComCharaTypeListGetMotionSex(charaId) == (int)eMotionSex.eMOTION_SEX_M)
			{
				bundleName = bundleName + "M_";
			}
			else
			{
				bundleName = bundleName + "W_";
			}
		}
		
		if (comCharaId == 40 && armType == ( int )eUnitArm.eEX )
		{
			bundleName += "body_EX";
		}
		else
		{
			bundleName = bundleName + "body_";
			bundleName = bundleName + DefArmy.armyBundleNameList[armType];
		}
	}
	//--------------------------------------------------------------------------
	
	private void GetBundleNameFromArmyResourceType(ArmyResource.eType type, out string bundleName)
	{
		// The resource entry's FileName doubles as its asset bundle name.
		bundleName = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY).Data((short)type).FileName;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					インスタンス関連
	 * 
	 * 引数で受け取った各モデルタイプを技甲兵として生成
	 * 
	 * @param	indexMain			メインユニットの配置番号
	 * @param	indexSub			サブユニットの配置番号
	 * @param	team				チーム番号
	 * @param	cardIndex			カード番号(初期化に利用する)
	 * @param	bodyType			車体モデルタイプ
	 * @param	headType			頭部モデルタイプ
	 * @param	weaponType			武器モデルタイプ
	 * @param	shadowType			影モデルタイプ
	 * **************************************************************************/
	private void InstanceCharacter(int indexMain, int indexSub, int team, int cardIndex, ArmyResource.eType bodyType, ArmyResource.eType headType, WeaponResource.eType weaponType, ShadowResource.eType shadowType)
	{
		UnityEngine.Object prefab = null;
		GameObject objBody = null;
		GameObject objHead = null;
		GameObject objWeapon = null;
		GameObject objWeaponEffect = null;
		GameObject objShadow = null;
		
		UnityResourceBase resources = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY);
		
		// A missing body prefab aborts the whole unit, so no head, weapon or shadow is created.
		// The slot keeps the character object LoadStep_End created.
		prefab = resources.Data((short)bodyType).Obj;
		
		if (prefab == null)
		{
			Common.DebugLogWarning("モデルの生成に失敗. [BodyType:" + bodyType + "]");
			return;
		}
		
		objBody = Instantiate(prefab) as GameObject;
		//対象が技甲兵の場合は頭部,武器のインスタンス処理を行う
		if (!DefArmy.IsTank(bodyType))
		{
			// Head and weapon models are instantiated only for non-tank bodies. Either is skipped
			// when its type is TYPE_NUM.
			resources = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY);
			if (headType != ArmyResource.eType.TYPE_NUM)
			{
				prefab = resources.Data((short)headType).Obj;
				objHead = Instantiate(prefab) as GameObject;
			}
			
			resources = Common.GetResources().Container(UnityResources.eType.BATTLE_WEAPON);
			if (weaponType != WeaponResource.eType.TYPE_NUM)
			{
				prefab = resources.Data((short)weaponType).Obj;
				objWeapon = Instantiate(prefab) as GameObject;
			}
		}
		
		// The weapon effect is created for tanks too, whenever a weapon type exists.
		// dictWeaponEffect must contain that weapon type or the indexer throws.
		if (weaponType != WeaponResource.eType.TYPE_NUM)
		{
			LocalizeEffectResource.eType type = DefArmy.dictWeaponEffect[weaponType];
			resources = Common.GetResources().Container(UnityResources.eType.LOCALIZE_EFFECT);
			prefab = resources.Data((short)type).Obj;

			objWeaponEffect = Instantiate(prefab) as GameObject;
		}
		
		resources = Common.GetResources().Container(UnityResources.eType.BATTLE_SHADOW);
		prefab = resources.Data((short)shadowType).Obj;
		
		// The shadow is always instantiated from shadowType.
		objShadow = Instantiate(prefab) as GameObject;
				
		eUnitArm armType = (eUnitArm)playMain.Battle2PlayMainGetArm(team, cardIndex);
		
		//戦車のモデルチェックを行い,アームタイプを書き換え
		if (armType == eUnitArm.eTANK)
		{
			// For tanks, the resolved body type is written into the character before Initialize
			// runs.
			CharacterTank tank = (CharacterTank)charaList[team, cardIndex];
			tank.ArmyType = bodyType;
		}
		
		// Models, weapon, shadow, references and root are set in this order. Only after that is
		// the unit positioned.
		charaList[team, cardIndex].Initialize(objBody, objHead, team, cardIndex);
		charaList[team, cardIndex].SetWeapon(objWeapon, objWeaponEffect, weaponType, -1);
		charaList[team, cardIndex].SetShadow(objShadow);
		charaList[team, cardIndex].SetRefer(playMain, armType);
		charaList[team, cardIndex].SetRootObject(objRoot);
		
		if (DefArmy.IsBossCharacter(bodyType))
		{
			charaList[team, cardIndex].BossCharaFlag = true;
		}
		
		// Every case places the unit with SetInitPos and then sets its crouch with SetSquat.
		if (bossType == DefArmy.eBossCharaType.TYPE_NUM || team == 0)
		{
			SetInitPos(indexMain, indexSub, team, cardIndex, armType);
			SetSquat(indexMain, indexSub, team, cardIndex, bodyType);
		}
		else if (cardIndex >= ComCharaParam.ON_FIELED_CHAR_MAX)
		{
			SetInitPos(indexMain, indexSub, team, cardIndex, armType);
			SetSquat(indexMain, indexSub, team, cardIndex, bodyType);
		}
		else
		{
			SetInitPos(indexMain, indexSub, team, cardIndex, armType);
			SetSquat(indexMain, indexSub, team, cardIndex, bodyType);
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * バトル開始演出のヴァルキリアインスタンス
	 * 
	 * @param	initPos				初期位置
	 * @param	team				チーム番号
	 * @param	cardIndex			カード番号
	 * **************************************************************************/
	private void InstanceValkyria(Vector3 initPos, int team, int cardIndex)
	{
		ArmyResource.eType bodyType = ArmyResource.eType.TYPE_NUM;
		ArmyResource.eType headType = ArmyResource.eType.TYPE_NUM;
		WeaponResource.eType weaponType = WeaponResource.eType.TYPE_NUM;
		ShadowResource.eType shadowType = ShadowResource.eType.TYPE_NUM;
		
		// Re-resolves the transformation models. The reserved sets are hash sets, so adding the
		// same types again changes nothing.
		GetValkyriaData(team, cardIndex, out bodyType, out headType, out weaponType, out shadowType);

		UnityResourceBase resource = Common.GetResources().Container(UnityResources.eType.BATTLE_ARMY);
		// Body, weapon, effect and shadow are instantiated without TYPE_NUM checks, so the unit's
		// transformation data must resolve all of them.
		GameObject objBody = Instantiate(resource.Data((short)bodyType).Obj) as GameObject;
		GameObject objHead = null;
		
		if (headType != ArmyResource.eType.TYPE_NUM)
		{
			objHead = Instantiate(resource.Data((short)headType).Obj) as GameObject;
		}
		
		resource = Common.GetResources().Container(UnityResources.eType.BATTLE_WEAPON);
		GameObject objWeapon = Instantiate(resource.Data((short)weaponType).Obj) as GameObject;
		
		LocalizeEffectResource.eType type = DefArmy.dictWeaponEffect[weaponType];
		resource = Common.GetResources().Container(UnityResources.eType.LOCALIZE_EFFECT);
		GameObject objWeaponEffect = Instantiate(resource.Data((short)type).Obj) as GameObject;
		
		resource = Common.GetResources().Container(UnityResources.eType.BATTLE_SHADOW);
		GameObject objShadow = Instantiate(resource.Data((short)shadowType).Obj) as GameObject;
		
		CharacterValkyria valkyria = new CharacterValkyria();
		valkyria.Initialize(objBody, objHead, team, cardIndex);
		valkyria.SetWeapon(objWeapon, objWeaponEffect, weaponType, -1);
		valkyria.SetShadow(objShadow);
		valkyria.SetRefer(playMain, (eUnitArm.eUNIT_ARM_NUM));
		valkyria.SetRootObject(objRoot);
		
		// Starts at the army character's position and hidden. MoveCamera later reads its transform
		// to aim the camera.
		valkyria.SetPos(initPos);
		valkyria.SetActiveFlag(false, false);
		
		// Spawn order here is the index space for the focus numbers MoveCamera uses.
		listCharaValkyria.Add(valkyria);
	}
	//--------------------------------------------------------------------------
	
	#endregion
	
	#region　セット処理メソッド
	
	/**********************************************************************//**
	 * 					初期配置をセット
	 * 
	 * @param	team				チーム番号
	 * @param	cardIndex			カード番号
	 * @param	armType				技甲兵タイプ
	 * **************************************************************************/
	private void SetInitPos(int indexMain, int indexSub, int team, int cardIndex, eUnitArm armType)
	{
		//チームA
		if (team == 0)
		{
			//メインユニットは一軍、二軍で差異があるが,常に固定
			if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
			{
				if (armType == eUnitArm.eTANK)
				{
					// A team A main tank always goes to unit point 5, starting 40 units back along
					// z. It enters from there onto the point.
					Vector3 vec = unitPoint.teamA[5].point.position - new Vector3(0.0f, 0.0f, 40.0f);
					charaList[team, cardIndex].SetPos(vec);
					
					CharacterTank character = charaList[team, cardIndex] as nsCharacter.CharacterTank;
					character.SetEnteringPos(vec, unitPoint.teamA[5].point.position);
				}
				else
				{
					// Team A main units also start 40 back along z and are given an entering path
					// onto their numbered point.
					Vector3 vec = unitPoint.teamA[indexMain].point.position - new Vector3(0.0f, 0.0f, 40.0f);
					charaList[team, cardIndex].SetPos(vec);
					
					CharacterArmy character = charaList[team, cardIndex] as nsCharacter.CharacterArmy;
					character.SetEnteringPos(vec, unitPoint.teamA[indexMain].point.position);
				}
			}
			else
			{
				if (armType == eUnitArm.eTANK)
				{
					// Sub tanks always use sub point 8, while other sub units use their sub index.
					charaList[team, cardIndex].SetPos(unitPoint.teamASub[8].point.position);
				}
				else {
					charaList[team, cardIndex].SetPos(unitPoint.teamASub[indexSub].point.position);
				}
			}
		}
		//チームB
		else if (team == 1)
		{
			//メインユニットは一軍、二軍で差異があるが,常に固定
			if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
			{
				if (armType == eUnitArm.eTANK)
				{
					// Team B units are placed directly on their points with no entering path.
					charaList[team, cardIndex].SetPos(unitPoint.teamB[5].point.position);
				}
				else
				{
					CharacterArmy character = charaList[team, cardIndex] as nsCharacter.CharacterArmy;
					character.SetPos(unitPoint.teamB[indexMain].point.position);
				}
			}
			else
			{
				if (armType == eUnitArm.eTANK)
				{
					charaList[team, cardIndex].SetPos(unitPoint.teamBSub[8].point.position);
				}
				else {
					charaList[team, cardIndex].SetPos(unitPoint.teamBSub[indexSub].point.position);
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					初期配置をリセット
	 * 
	 * @param	team				チーム番号
	 * @param	cardIndex			カード番号
	 * @param	armType				技甲兵タイプ
	 * **************************************************************************/
	private void ResetInitPos(int indexMain, int team, int cardIndex, eUnitArm armType)
	{
		//チームA
		if (team == 0)
		{
			//メインユニットは一軍、二軍で差異があるが,常に固定
			if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
			{
				// Puts main units straight back onto their points without the entering offset. Sub
				// units are not touched.
				if (armType == eUnitArm.eTANK)
				{
					charaList[team, cardIndex].SetPos(unitPoint.teamA[5].point.position);
				}
				else
				{
					charaList[team, cardIndex].SetPos(unitPoint.teamA[indexMain].point.position);
				}
			}
		}
		//チームB
		else if (team == 1)
		{
			// In a boss battle team B's main slots hold no characters, so nothing is reset for
			// them.
			if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX && bossType == DefArmy.eBossCharaType.TYPE_NUM)
			{
				if (armType == eUnitArm.eTANK)
				{
					charaList[team, cardIndex].SetPos(unitPoint.teamB[5].point.position);
				}
				else
				{
					charaList[team, cardIndex].SetPos(unitPoint.teamB[indexMain].point.position);
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					しゃがむ設定
	 * 
	 * @param	team				チーム番号
	 * @param	cardIndex			カード番号
	 * @param	modelType			モデルタイプ
	 * **************************************************************************/
	private void SetSquat(int indexMain, int indexSub, int team, int cardIndex, ArmyResource.eType modelType)
	{
		//戦車はしゃがまない
		if (DefArmy.IsTank(modelType))
		{
			return;
		}
		
		// Crouching comes from the squatFlag of the unit point the unit was placed on, looked up
		// with the same main or sub index as placement.
		CharacterArmy character = charaList[team, cardIndex] as nsCharacter.CharacterArmy;
		
		//味方しゃがみ判定
		if (team == 0)
		{
			if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
			{
				if (unitPoint.teamA[indexMain].squatFlag)
				{
					character.SetSquat();
				}
			}
			else
			{
				if (unitPoint.teamASub[indexSub].squatFlag)
				{
					character.SetSquat();
				}
			}
		}
		//敵しゃがみ判定
		else if (team == 1)
		{
			if (cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX)
			{
				if (unitPoint.teamB[indexMain].squatFlag)
				{
					character.SetSquat();
				}
			}
			else
			{
				if (unitPoint.teamBSub[indexSub].squatFlag)
				{
					character.SetSquat();
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					カメラ操作用フレーム制御
	 * 
	 * @param	playStep			演出シーケンス
	 * @param	playFrame			演出フレーム数
	 * **************************************************************************/
	private void MoveCamera(eBattle2PlayStep playStep, int playFrame)
	{
		// Transformation fade timing defaults to the valkyria values. The transformation cases
		// switch to the open-fire values for OPEN_FIRE forms.
		int fadeStartFrame = valkyriaFadeStartFrame;
		float fadeInSec = valkyriaFadeInSec;
		int cameraIndex = 0;
		
		int bossCameraIndex = 0;
		if (bossType != DefArmy.eBossCharaType.TYPE_NUM)
		{
			// The boss part number is 1-based, so part 1 gives offset 0 to the boss camera indices
			// used below.
			bossCameraIndex = Battle2SettingMain.Battle2SettingMainSetBossPartsNo() - 1;
		}
		
		// Ends the big-boss opening animation on the first frame after both opening steps are
		// over.
		if (playStep != eBattle2PlayStep.eDIR_BATTLE_START_B && playStep != eBattle2PlayStep.eDIR_BATTLE_START2 && bBigBossStartDir == true)
		{
			cameraMgr.StopStageAnim();
			bBigBossStartDir = false;
		}
		
		switch (playStep)
		{
			//--------------------------------------------------------------------------
			//バトル開始演出
			//--------------------------------------------------------------------------
		case eBattle2PlayStep.eINIT_START:
			// Sets up the direction camera on the first frame of the initial step.
			if (playFrame == 0)
			{
				cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_00);
				cameraMgr.SetTarget(cameraMgr.cameraList[(int)cameraMgr.Type].transform);
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
			}
			break;
		case eBattle2PlayStep.eDIR_BATTLE_START_B://バトルBGM再生とボスキャラ出現演出
			// Passing playFrame - 1 makes this fire on frame 1 of the step, not frame 0.
			if (IsFirstPlayFrame(playFrame - 1))
			{
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
				cameraMgr.PlayAnimBigBoss(Battle2SettingMain.Battle2SettingMainGetBossType(), bossCameraIndex, CameraManager.CAMERA_BIGBOSS_ANIM_INDEX_UNION);
				bBigBossStartDir = true;
			}
			break;
		case eBattle2PlayStep.eDIR_BATTLE_START1://バトル開始演出自陣視点
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_BATTLE_START);
				cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_BATTLE_START].transform);
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				GUIFader.StartFadeInFast();
			}	
			break;
		case eBattle2PlayStep.eDIR_BATTLE_START2://バトル開始演出敵陣視点
			if (IsFirstPlayFrame(playFrame))
			{
				//対人
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					//カメラの初期設定
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_00);
					// Team B's view in a normal battle is the mirrored start camera. InvertCamera
					// flips it and returns the target used below.
					cameraMgr.InvertCamera();
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_BATTLE_START);
					cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_BATTLE_START));
				}
				else
				{
					cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
					cameraMgr.PlayAnimBigBoss(Battle2SettingMain.Battle2SettingMainGetBossType(), bossCameraIndex, CameraManager.CAMERA_BIGBOSS_ANIM_INDEX_OPPONENT);
					bBigBossStartDir = true;
				}
				
				// When the step is being skipped, team 0's main units are snapped back onto their
				// points.
				if (IsSkipPlayStep())
				{
					ResetMainUnitPosition(0);
				}
				
				// Alpha is forced to 1 so the fade-in always starts from a full cover.
				GUIFader.SetAlpha(1.0f);
				GUIFader.StartFadeIn();
			}
			break;
			//----------------------------------------------------------------------
			//オーダー演出
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_ORDER1:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				//対人
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					// Both order steps share the same camera, with a boss variant.
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ORDER2);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ORDER2].transform);
				}
				else
				{
					//対ボス
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ORDER_B2);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ORDER_B2].transform);
				}
				GUIFader.StartFadeInFast();
			}
			break;
		case eBattle2PlayStep.eDIR_ORDER2:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				//対人
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ORDER2);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ORDER2].transform);
				}
				else
				{
					//対ボス
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ORDER_B2);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ORDER_B2].transform);
				}
				GUIFader.StartFadeInFast();
			}
			break;
			//--------------------------------------------------------------------------
			//勝敗演出
			//--------------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_RESULT1:
			if (IsFirstPlayFrame(playFrame))
			{
				// Frame 0 of the result fades out. The camera swap waits until frame 4, behind the
				// fade.
				GUIFader.StartFadeOutFast();
			}
			else if (playFrame == 4)
			{
				//カメラの初期設定
				cameraMgr.StopStageAnim();
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
				
				int mvp_no = Battle2SettingMain.Battle2SettingMainGetWinTeamNo();
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					// Camera 8 is used in normal battles and when my team wins a boss battle. A
					// boss loss uses 9 against ZETAGOTH and 19 otherwise, then adds the part
					// offset. For example, losing to another boss type at part 2 gives 19 + 1 =
					// 20.
					cameraIndex = 8;
				}
				else
				{
					if (mvp_no == Battle2SettingMain.Battle2SettingMainGetMyTeamNo())
					{
						cameraIndex = 8;
					}
					else if (bossType == DefArmy.eBossCharaType.ZETAGOTH)
					{
						cameraIndex = 9;
					}
					else
					{
						cameraIndex = 19;
					}
					
					cameraIndex += bossCameraIndex;
				}
				
				cameraMgr.StopStageAnimAndReset();
				cameraMgr.SelectCamera(cameraIndex);
				
				//ちょっぴりリプレイ時のカメラ反転
				if (Battle2SettingMain.Battle2SettingMainGetChanceBattleFlg() &&  mvp_no != Battle2SettingMain.Battle2SettingMainGetMyTeamNo())
				{
					// In a chance battle the view is mirrored when my team did not win.
					cameraMgr.InvertCamera();
				}
				
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					cameraMgr.SetTarget(cameraMgr.cameraList[(int)cameraMgr.Type].transform);
				}
				else
				{
					cameraMgr.SetTarget(cameraMgr.cameraList[(int)cameraMgr.TypeBoss].transform);
				}
				
				// Both teams' main units return to their points, and battle effects and pending
				// delayed SEs are cleared for the result.
				ResetMainUnitPosition(0);
				ResetMainUnitPosition(1);
				
				// バトル終了時のエフェクト(土煙とか煙) 非表示
				effectMgr.Release();
				CancelDelayedSePlaying();
			}
			else if (playFrame == 5)
			{
				GUIFader.StartFadeInFast();
				
			}
			break;
		case eBattle2PlayStep.eDIR_RESULT2:
		case eBattle2PlayStep.eDIR_RESULT3:
			break;
			//--------------------------------------------------------------------------
			//ヴァルキリア変身演出
			//--------------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_VALKYRIA1_A:
		case eBattle2PlayStep.eDIR_VALKYRIA2_A:
		case eBattle2PlayStep.eDIR_VALKYRIA3_A:
		case eBattle2PlayStep.eDIR_VALKYRIA4_A:
		case eBattle2PlayStep.eDIR_VALKYRIA5_A:
			//チーム1
			{
				// The distance of the step from eDIR_VALKYRIA1_A is the 0-based transformation
				// order passed to play-main. This relies on the five team-1 steps being contiguous
				// in the enum.
				nsCommon.eChangeForm transType = (nsCommon.eChangeForm)playMain.Battle2PlayMainChkNeedDirAttackValkyria((int)eBattle2Team.eTEAM_1, (int)playStep - (int)eBattle2PlayStep.eDIR_VALKYRIA1_A);
				int charaId = playMain.Battle2PlayMainGetChangeFormCharaId((int)eBattle2Team.eTEAM_1, (int)playStep - (int)eBattle2PlayStep.eDIR_VALKYRIA1_A);
				// Only records the skip request's edge for team 1. The team-2 case also retargets
				// the camera on that edge.
				if (playMain.Battle2PlayMainGetDirSkipReq1() && !bSkip)
				{
					bSkip = true;
				}
				else if (!playMain.Battle2PlayMainGetDirSkipReq1() && bSkip)
				{
					bSkip = false;
				}
				
				if (transType == nsCommon.eChangeForm.OPEN_FIRE)
				{
					fadeStartFrame = openFireFadeStartFrame;
					fadeInSec = openFireFadeInSec;
				}
				
				if (IsFirstPlayFrame(playFrame))
				{
					//カメラの初期設定
					cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
					
					//直前もヴァルキリア演出のときはカメラを切り替えない
					if (playStepOld < eBattle2PlayStep.eDIR_VALKYRIA1_A || eBattle2PlayStep.eDIR_VALKYRIA5_A < playStepOld)
					{
						// The camera is switched and faded in only when the previous step was not
						// another team-1 transformation, so back-to-back transformations keep one
						// shot.
						cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_02);
						GUIFader.SetAlpha(1.0f);
						GUIFader.StartFadeIn();
					}
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_VALKYRIA_A].transform);
				}
				else if (playFrame == fadeStartFrame)
				{
					// The frame branches are else-if, so fadeStartFrame must be above 0 to fire,
					// and each frame triggers at most one action.
					GUIFader.SetColor(GUIFader.eColor.WHITE);
					GUIFader.StartFadeOut(fadeInSec);
				}
				else if (playFrame == (fadeStartFrame + (int)(fadeInSec * 30.0f)))
				{
					// The jump frame is the fade start plus the fade length at 30 frames per
					// second. For example, a start frame of 60 with 0.5 seconds gives frame 75.
					cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
					// The entry read must be a valid listCharaValkyria index. The -1 that
					// Initialize stores would make the list indexer throw
					// ArgumentOutOfRangeException.
					int focusNo = valkyriaFocusUnitNoList[(int)eBattle2Team.eTEAM_1, (int)playStep - (int)eBattle2PlayStep.eDIR_VALKYRIA1_A];
					cameraMgr.SetParentPos(listCharaValkyria[focusNo].GetTransform().position);
					
					if (transType == nsCommon.eChangeForm.OPEN_FIRE)
					{
						cameraMgr.TransOpenFireAnim_A();
					}
					else if (charaId == (int)eUnitName.e040_NPCUNIT0008_CHAR12)
					{
						cameraMgr.TransValkyriaJulianaAnim_A();
					}
					else
					{
						cameraMgr.TransValkyriaAnim_A();
					}
					GUIFader.StartFadeIn();
				}
				else if (playFrame == 245)
				{
					// At frame 245 the stage animation stops and a fast fade-out begins.
					cameraMgr.StopStageAnim();
					GUIFader.StartFadeOutFast();
				}
				else if (playFrame > 245 && GUIFader.IsEndFadeOut())
				{
					// Runs on each frame after 245 for which the fader reports the fade-out
					// finished, switching to the follow-up camera and fading back in.
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_03);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_VALKYRIA_A].transform);
					GUIFader.StartFadeInFast();
				}
			}
			break;
		case eBattle2PlayStep.eDIR_VALKYRIA1_B:
		case eBattle2PlayStep.eDIR_VALKYRIA2_B:
		case eBattle2PlayStep.eDIR_VALKYRIA3_B:
		case eBattle2PlayStep.eDIR_VALKYRIA4_B:
		case eBattle2PlayStep.eDIR_VALKYRIA5_B:
			//チーム2
			{
				// Mirror of the team-1 case using eDIR_VALKYRIA1_B as the base. It relies on the
				// five team-2 steps being contiguous.
				nsCommon.eChangeForm transType = ( nsCommon.eChangeForm )playMain.Battle2PlayMainChkNeedDirAttackValkyria((int)eBattle2Team.eTEAM_2, (int)playStep - (int)eBattle2PlayStep.eDIR_VALKYRIA1_B);
				int charaId = playMain.Battle2PlayMainGetChangeFormCharaId((int)eBattle2Team.eTEAM_2, (int)playStep - (int)eBattle2PlayStep.eDIR_VALKYRIA1_B);
				if (transType == nsCommon.eChangeForm.OPEN_FIRE)
				{
					fadeStartFrame = openFireFadeStartFrame;
					fadeInSec = openFireFadeInSec;
				}
				
				if (playMain.Battle2PlayMainGetDirSkipReq1() && !bSkip)
				{
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						// When a skip request first appears, the camera is retargeted at once to
						// the mirrored transformation camera, or to the boss camera offset by
						// part.
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_VALKYRIA_A));
					}
					else
					{
						cameraIndex = CameraManager.CAMERA_TYPE_VALKYRIA_B + bossCameraIndex;
						cameraMgr.SetTarget(cameraMgr.InvertCamera(cameraIndex));
					}
					bSkip = true;
				}
				else if (!playMain.Battle2PlayMainGetDirSkipReq1() && bSkip)
				{
					bSkip = false;
				}
				
				if (IsFirstPlayFrame(playFrame))
				{
					//直前がバリエーションヴァルキリア演出の時はカメラを同じところで固定させておく
					if (eBattle2PlayStep.eDIR_VALKYRIA1_B <= playStepOld && playStepOld <= eBattle2PlayStep.eDIR_VALKYRIA5_B)
					{
						// Back-to-back team-2 transformations keep the current camera, only
						// stopping the stage animation and retargeting it.
						cameraMgr.StopStageAnim();
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_VALKYRIA_A));
					}
					else
					{
						//カメラの初期設定
						cameraMgr.StopStageAnimAndReset();
						cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
						
						//対人
						if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
						{
							//カメラの初期設定
							cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_02);
							cameraMgr.InvertCamera();
							cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_VALKYRIA_A));
						}
						else
						{
							cameraIndex = CameraManager.CAMERA_TYPE_VALKYRIA_B + bossCameraIndex;
							cameraMgr.SelectCamera(cameraIndex);
							cameraMgr.InvertCamera();
							cameraMgr.SetTarget(cameraMgr.InvertCamera(cameraIndex));
						}
						
						GUIFader.SetAlpha(1.0f);
						GUIFader.StartFadeIn();
					}
				}
				else if (playFrame == fadeStartFrame)
				{
					GUIFader.SetColor(GUIFader.eColor.WHITE);
					GUIFader.StartFadeOut(fadeInSec);
				}
				else if (playFrame == (fadeStartFrame + (int)(fadeInSec * 30.0f)))
				{
					// Uses the same fade arithmetic as team 1, with the _B camera animations.
					cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
					int focusNo = valkyriaFocusUnitNoList[(int)eBattle2Team.eTEAM_2, (int)playStep - (int)eBattle2PlayStep.eDIR_VALKYRIA1_B];
					cameraMgr.SetParentPos(listCharaValkyria[focusNo].GetTransform().position);
					
					if (transType == nsCommon.eChangeForm.OPEN_FIRE)
					{
						cameraMgr.TransOpenFireAnim_B();
					}
					else if (charaId == (int)eUnitName.e040_NPCUNIT0008_CHAR12)
					{
						cameraMgr.TransValkyriaJulianaAnim_B();
					}
					else
					{
						cameraMgr.TransValkyriaAnim_B();
					}
					
					GUIFader.StartFadeIn();
				}
				else if (playFrame == 245)
				{
					GUIFader.StartFadeOutFast();
				}
				else if (playFrame > 245 && GUIFader.IsEndFadeOut())
				{
					// After the fade-out ends, the stage animation is reset and the mirrored
					// follow-up camera, or the boss camera offset by part, is selected.
					cameraMgr.StopStageAnimAndReset();
					
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_03);
						cameraMgr.InvertCamera();
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_VALKYRIA_A));	
					}
					else
					{
						cameraIndex = CameraManager.CAMERA_TYPE_VALKYRIA_B + bossCameraIndex;
						cameraMgr.SelectCamera(cameraIndex);
						cameraMgr.InvertCamera();
						cameraMgr.SetTarget(cameraMgr.InvertCamera(cameraIndex));	
					}
					
					GUIFader.StartFadeInFast();
				}
			}
			break;
			//----------------------------------------------------------------------
			//覚醒演出
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_POTENTIAL1:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.StopStageAnim();
				// Coming from an order step or a team-1 transformation continues with the friendly
				// potential camera type. Any other previous step selects the direction camera and
				// forces the fader to full cover.
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				if (playStepOld == eBattle2PlayStep.eDIR_ORDER1 ||
				    playStepOld == eBattle2PlayStep.eDIR_ORDER2 ||
				    (eBattle2PlayStep.eDIR_VALKYRIA1_A <= playStepOld && playStepOld <= eBattle2PlayStep.eDIR_VALKYRIA5_A))
				{
					//味方用のカメラを使用
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_POTENTIAL_A);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_POTENTIAL_A].transform);
				}
				else
				{
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_02);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_POTENTIAL_A].transform);
					GUIFader.SetAlpha(1.0f);
				}
				GUIFader.StartFadeIn();
			}
			break;
		case eBattle2PlayStep.eDIR_POTENTIAL2:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.StopStageAnim();
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				// The enemy side uses the mirrored potential camera in normal battles and the
				// part-offset boss potential camera otherwise. Coming from an order step or a
				// team-2 transformation continues the camera type instead of selecting a new one.
				if (playStepOld == eBattle2PlayStep.eDIR_ORDER1 ||
				    playStepOld == eBattle2PlayStep.eDIR_ORDER2 ||
				    (eBattle2PlayStep.eDIR_VALKYRIA1_B <= playStepOld && playStepOld <= eBattle2PlayStep.eDIR_VALKYRIA5_B))
				{
					//敵側用のカメラを使用
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_POTENTIAL_A);
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_POTENTIAL_A));
					}
					else
					{
						cameraIndex = CameraManager.CAMERA_TYPE_POTENTIAL_B + bossCameraIndex;
						cameraMgr.SelectCameraType(cameraIndex);
						cameraMgr.SetTarget(cameraMgr.cameraList[cameraIndex].transform);
					}
				}
				else
				{
					//カメラの初期設定
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_02);
						cameraMgr.InvertCamera();
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_POTENTIAL_A));
					}
					else
					{
						cameraIndex = CameraManager.CAMERA_TYPE_POTENTIAL_B + bossCameraIndex;
						cameraMgr.SelectCamera(cameraIndex);
						cameraMgr.SetTarget(cameraMgr.cameraList[cameraIndex].transform);
					}
					GUIFader.SetAlpha(1.0f);
				}
				GUIFader.StartFadeIn();
			}
			break;
			//----------------------------------------------------------------------
			//友好演出
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_FRIEND1:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.StopStageAnim();
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				// Continues from the friendly potential step or a team-1 transformation. Otherwise
				// a fresh direction camera is selected with full cover.
				if (playStepOld == eBattle2PlayStep.eDIR_POTENTIAL1 ||
				    (eBattle2PlayStep.eDIR_VALKYRIA1_A <= playStepOld && playStepOld <= eBattle2PlayStep.eDIR_VALKYRIA5_A))
				{
					//味方用のカメラを使用
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_POTENTIAL_A);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_POTENTIAL_A].transform);
				}
				else
				{
					//カメラの初期設定
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_02);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_POTENTIAL_A].transform);
					GUIFader.SetAlpha(1.0f);
				}
				GUIFader.StartFadeIn();
			}
			break;
		case eBattle2PlayStep.eDIR_FRIEND2:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.StopStageAnim();
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				//敵側用のカメラを使用
				if (playStepOld == eBattle2PlayStep.eDIR_POTENTIAL2 ||
				    (eBattle2PlayStep.eDIR_VALKYRIA1_B <= playStepOld && playStepOld <= eBattle2PlayStep.eDIR_VALKYRIA5_B))
				{
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_POTENTIAL_A);
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_POTENTIAL_A));
					}
					else
					{
						cameraIndex = CameraManager.CAMERA_TYPE_POTENTIAL_B + bossCameraIndex;
						cameraMgr.SelectCameraType(cameraIndex);
						cameraMgr.SetTarget(cameraMgr.cameraList[cameraIndex].transform);
					}
				}
				else
				{
					//カメラの初期設定
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_02);
						cameraMgr.InvertCamera();
						cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_POTENTIAL_A));
					}
					else
					{
						cameraIndex = CameraManager.CAMERA_TYPE_POTENTIAL_B + bossCameraIndex;
						cameraMgr.SelectCamera(cameraIndex);
						cameraMgr.SetTarget(cameraMgr.cameraList[cameraIndex].transform);
					}
					GUIFader.SetAlpha(1.0f);
				}
				GUIFader.StartFadeIn();
			}
			break;
			//----------------------------------------------------------------------
			//攻撃演出
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_ATTACK_START:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.StopStageAnim();
				// The attack camera is set 1.5 seconds later through Invoke by method name, so
				// SetCameraTgtAttack must keep its name. After an order step, the current order
				// camera stays until then.
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				//直前がオーダー演出だったら攻撃演出のカメラに移る際に遅延させる
				if (playStepOld == eBattle2PlayStep.eDIR_ORDER1 || playStepOld == eBattle2PlayStep.eDIR_ORDER2)
				{
					Invoke("SetCameraTgtAttack", 1.5f);
				}
				else
				{
					//対人
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ORDER2);
						cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ORDER2].transform);
					}
					else
					{
						//対ボス
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ORDER_B2);
						cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ORDER_B2].transform);
					}
					Invoke("SetCameraTgtAttack", 1.5f);
				}
				GUIFader.StartFadeInFast();
			}
			else if (playFrame == 86 && bSubUnitAttack)
			{
				// With sub units present, frame 86 fades out ahead of the sub-unit attack camera.
				GUIFader.StartFadeOutFast();
			}
			break;
		default:
			// The program flag chooses between the newer attack camera handling and the older one.
			if (Common.GetProgOpenNo((int)eCommonProg.eCOMMON_PROG_LOOP_BATTLE) == true)
			{
				MoveCameraAttack(playStep, playFrame);
			}
			else
			{
				MoveCameraAttackOld(playStep, playFrame);
			}
			break;
		}
	}
	//--------------------------------------------------------------------------

	private void MoveCameraAttack( eBattle2PlayStep playStep, int playFrame )
	{
		switch( playStep )
		{
			//----------------------------------------------------------------------
			//攻撃動き 同士撃ち
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_SUB_UNIT1:
		case eBattle2PlayStep.eDIR_SUB_UNIT2:
		case eBattle2PlayStep.eDIR_ATTACK_MAIN:
			// Sub-unit and main attack steps share one setup. With sub units a custom-mode camera
			// index is used, otherwise the attack camera type for normal or boss battles.
			if (IsFirstPlayFrame(playFrame))
			{
				if (bSubUnitAttack)
				{
					//カメラの初期設定
					cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
					
					//対人
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						// Camera index 5 is used for normal battles. The named index 15 is used
						// against bosses.
						cameraMgr.SelectCamera(5);
					}
					else
					{
						cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_15);
					}
				}
				else
				{
					//対人
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ATTACK);
						cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ATTACK].transform);
					}
					else
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ATTACK_B);
						cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ATTACK_B].transform);
					}
				}
				GUIFader.StartFadeInFast();
			}
			break;
			//----------------------------------------------------------------------
		}
	}

	private void MoveCameraAttackOld( eBattle2PlayStep playStep, int playFrame )
	{
		switch (playStep)
		{
			//----------------------------------------------------------------------
			//攻撃動き1
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_SUB_UNIT1:
			if (IsFirstPlayFrame(playFrame))
			{
				//カメラの初期設定
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				//対人
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					// The normal and boss branches make the same calls.
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_04);
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_SUB_UNIT1);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_SUB_UNIT1].transform);
				}
				else
				{
					//対ボス
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_04);
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_SUB_UNIT1);
					cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_SUB_UNIT1].transform);
				}
				
				// On a skipped step, CancelInvoke drops every pending Invoke on this component,
				// including a delayed SetCameraTgtAttack from the attack start.
				if (IsSkipPlayStep())
				{
					// カメラ位置遅延処理をキャンセルする
					CancelInvoke();
				}
				
				GUIFader.StartFadeInFast();
			}
			else if (playFrame == 131)
			{
				// Frame 131 starts the fade-out that hides the cut to the next attack step.
				GUIFader.StartFadeOutFast();
			}
			break;
			//----------------------------------------------------------------------
			//攻撃動き2
			//----------------------------------------------------------------------
		case eBattle2PlayStep.eDIR_SUB_UNIT2:
			// This step sets up its mirrored sub-unit camera on frame 1.
			if (playFrame == 1 || playFrame == 1 && playMain.Battle2PlayMainGetDirSkipNext())
			{
				//カメラの初期設定
				cameraMgr.StopStageAnimAndReset();
				cameraMgr.SetMode(CameraManager.CAMERA_MODE_DIRECTION);
				
				//対人
				if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
				{
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_04);
					cameraMgr.InvertCamera();
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_SUB_UNIT1);
					cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_SUB_UNIT1));
				}
				else
				{
					//対ボス
					cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_04);
					cameraMgr.InvertCamera();
					cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_SUB_UNIT1);
					cameraMgr.SetTarget(cameraMgr.InvertCamera(CameraManager.CAMERA_TYPE_SUB_UNIT1));
				}
				
				if (IsSkipPlayStep())
				{
					// カメラ位置遅延処理をキャンセルする
					CancelInvoke();
				}
				
				GUIFader.StartFadeInFast();
			}
			else if (playFrame == 131)
			{
				GUIFader.StartFadeOutFast();
			}
			break;
		}
		
		// The main attack step is handled after the switch, with the same setup as in
		// MoveCameraAttack.
		if (playStep == eBattle2PlayStep.eDIR_ATTACK_MAIN)
		{
			if (IsFirstPlayFrame(playFrame))
			{
				if (bSubUnitAttack)
				{
					//カメラの初期設定
					cameraMgr.SetMode(CameraManager.CAMERA_MODE_CUSTOMIZE);
					
					//対人
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCamera(5);
					}
					else
					{
						cameraMgr.SelectCamera(CameraManager.BATTLE_DIRECTION_CAMERA_INDEX_15);
					}
				}
				else
				{
					//対人
					if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ATTACK);
						cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ATTACK].transform);
					}
					else
					{
						cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ATTACK_B);
						cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ATTACK_B].transform);
					}
				}
				GUIFader.StartFadeInFast();
			}
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					カメラターゲットセット攻撃演出
	 * **************************************************************************/
	private void SetCameraTgtAttack()
	{
		//対人
		if (bossType == DefArmy.eBossCharaType.TYPE_NUM)
		{
			// Runs only through Invoke by name from the attack-start case, 1.5 seconds after it
			// was scheduled.
			cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ATTACK);
			cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ATTACK].transform);
		}
		else
		{
			cameraMgr.SelectCameraType(CameraManager.CAMERA_TYPE_ATTACK_B);
			cameraMgr.SetTarget(cameraMgr.cameraList[CameraManager.CAMERA_TYPE_ATTACK_B].transform);
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					キャラクターの位置を戻す
	 * **************************************************************************/
	private void ResetMainUnitPosition(int team)
	{
		// Recomputes main indices the same way LoadStep_End does, over main cards only. Slots with
		// a chara id of 0 are skipped.
		int indexMain = 0;
		
		for (int cardIndex = 0; cardIndex < ComCharaParam.ON_FIELED_CHAR_MAX; cardIndex++)
		{
			int charaId = playMain.Battle2PlayMainGetCharaId(team, cardIndex);
			if (charaId == 0)
			{
				continue;
			}
			
			eUnitArm armType = (eUnitArm)playMain.Battle2PlayMainGetArm(team, cardIndex);
			if (armType == eUnitArm.eTANK)
			{
				// A tank takes no numbered point. For example, main cards army, tank, army reset
				// to points 0 and 1, with the tank on its fixed point.
				indexMain--;
			}
			ResetInitPos(indexMain, team, cardIndex, armType);
			indexMain++;
		}
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					最初のフレームを調べる
	 * 
	 * @param	playFrame			フレーム数
	 * @retval	true				現在のフレームが最初
	 * @retval	false				現在のフレームが最初以外
	 * @note	バリエーションヴァルキリアを発動させてしまうとスキップが通用しなくなるので
	 * 			スキップのフラグも判定に入れる
	 * **************************************************************************/
	private bool IsFirstPlayFrame(int playFrame)
	{
		return playFrame == 0 || playMain.Battle2PlayMainGetDirSkipNext() && playFrame == 0;
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					スキッププレイステップか
	 * 
	 * @return	プレイステップのスキップが要求されているか
	 * **************************************************************************/
	private bool IsSkipPlayStep()
	{
		// True while play-main asks to skip to the next step.
		return playMain.Battle2PlayMainGetDirSkipNext();
	}
	//--------------------------------------------------------------------------
	
	/**********************************************************************//**
	 * 					エフェクト制御用フレーム制御
	 * 
	 * @param	playStep			演出シーケンス
	 * @param	playFrame			演出フレーム数
	 * **************************************************************************/
	private void MoveEffect(eBattle2PlayStep playStep, int playFrame)
	{
		// Random explosions are added only during the attack start and main attack steps.
		if (playStep == eBattle2PlayStep.eDIR_ATTACK_START || playStep == eBattle2PlayStep.eDIR_ATTACK_MAIN)
		{
			// Each frame draws a new divisor, 20 to 39 for small explosions, since the integer
			// Random.Range excludes its maximum. Both checks wait for a minimum frame. For
			// example, frame 60 fires a small explosion if the draw is 20 or 30. Otherwise a
			// second draw of 30 to 59 fires a large one if it is 30.
			if (playFrame % UnityEngine.Random.Range(20, 40) == 0 && playFrame > 45)
			{
				int armTypeA = UnityEngine.Random.Range(0, 1);
				// Picks one of explosion points 0 to 3 on the unit point object.
				int armTypeP = UnityEngine.Random.Range(0, 4);
				
				if (armTypeA == 0)
				{
					GameObject objExplosion = effectMgr.SetExplosionS(unitPoint.explosionA[armTypeP].transform.position);
					playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(objExplosion, Battle2PlaySound.eSeList.eDAMAGE_SMALL);
				}
				else
				{
					GameObject objExplosion = effectMgr.SetExplosionS(unitPoint.explosionB[armTypeP].transform.position);
					playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(objExplosion, Battle2PlaySound.eSeList.eDAMAGE_SMALL);
				}
				cameraMgr.ShakeAnimS();
			}
			else if (playFrame % UnityEngine.Random.Range(30, 60) == 0 && playFrame > 55)
			{
				int armTypeA = UnityEngine.Random.Range(0, 1);
				int armTypeP = UnityEngine.Random.Range(0, 4);
				
				if (armTypeA == 0)
				{
					// A large explosion plays the large damage SE and the large camera shake.
					GameObject objExplosion = effectMgr.SetExplosionL(unitPoint.explosionA[armTypeP].transform.position);
					playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(objExplosion, Battle2PlaySound.eSeList.eDAMAGE_LARGE);
				}
				else
				{
					GameObject objExplosion = effectMgr.SetExplosionL(unitPoint.explosionB[armTypeP].transform.position);
					playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(objExplosion, Battle2PlaySound.eSeList.eDAMAGE_LARGE);
				}
				cameraMgr.ShakeAnimL();
			}
		}

		else if (playStep == eBattle2PlayStep.eDIR_SUB_UNIT1 || playStep == eBattle2PlayStep.eDIR_SUB_UNIT2)
		{
			if (playFrame == 0)
			{
				// Sub-unit steps stop any running camera animation on their first frame.
				cameraMgr.StopAnim();
			}
		}
		
		if (playFrame == 0 && playMain.Battle2PlayMainGetDirSkipNext())
		{
			// On frame 0 of a skipped step the camera animation stops, and all effects are cleared
			// except when entering the main attack.
			cameraMgr.StopAnim();
			if (playStep != eBattle2PlayStep.eDIR_ATTACK_MAIN)
			{
				effectMgr.DeleteEffectAll();
			}
		}
	}
	//--------------------------------------------------------------------------
	
	#endregion
	
	/**********************************************************************//**
	 * ユニットポイント座標取得
	 * 
	 * @param team_no チーム番号	(0=0番、1=1番)
	 * @param set_pos ユニットポイント番号
	 * 
	 * @return	座標
	 * **************************************************************************/
	public Vector3 GetUnitPoint(int team_no, int set_pos)
	{
		// Team 1 reads teamA points and every other team value reads teamB. set_pos must be within
		// that point array.
		Vector3 point = Vector3.zero;
		
		if (team_no == (int)eBattle2Team.eTEAM_1)
		{
			point = unitPoint.teamA[set_pos].point.position;
		}
		else
		{
			point = unitPoint.teamB[set_pos].point.position;
		}
		
		return point;
	}
	//--------------------------------------------------------------------------
	
	// チーム( キャラの teamNo )
	public enum eTeam
	{
		/// <summary>
		/// Values line up with the team index used in charaList, A as 0 and B as 1.
		/// </summary>
		A,
		B,
	}
	
	// メインユニット数( これより後ろのカードはサブユニット )
	public const int TEAM_MEMBER = ComCharaParam.ON_FIELED_CHAR_MAX;
}
