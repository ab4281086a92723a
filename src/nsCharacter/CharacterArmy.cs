/*
 * Drives one battle unit's model, weapon, shadow, effects and sounds through a battle replay, one
 * frame at a time. Each frame Exec reads the current play step from Battle2PlayMain and calls the
 * handler at that index in dlgPlayStepList, so the table order must follow eBattle2PlayStep. Units
 * with card index below 5 are main units present from the start. Units at 5 or above stay hidden
 * until the sub-unit steps, then are released at a fixed frame. Units whose weapon attribute is
 * ADJACENT also run a second state machine (run, sandbag ride, jump, run, attack) driven by
 * raycasts, with cbStepSkip holding a one-shot action that Exec fires when a skip is requested.
 * Calls must come in order: constructor, Initialize, SetWeapon and SetShadow, SetRefer (which
 * needs the weapon and trsBody), then Exec every frame.
 */
using UnityEngine;
using System.Collections;
using nsCommon;
using nsBattle2;
using nsCardParam2;
using nsResource;
using nsEffect;
using nsWeapon;

namespace nsCharacter
{
    /// <summary>
    /// Per-unit controller. Clip choice, shots, death and movement all come from frame numbers
    /// supplied by playMain, compared against counters each frame.
    /// </summary>
    public class CharacterArmy : ICharacter
    {
    //----定数----
        private const string NODE_WEAPON_ATTACH = "Waist1/Spine1/weapon_attach1";

        // weaponより取得
        private const string OBJ_SET_BULLET = "eff_main1";
        /// <summary>
        /// Child of the weapon that is shown or hidden only for eLANCER units, to mark whether a
        /// reload is done.
        /// </summary>
        private const string OBJ_LANCE = "MuzzleFlush1";

        // objSEより取得
        private const string OBJ_WAIST = "Waist1";

        // 定数
        private const float SANDBAG_FOWARD_LENGTH = 2.0f;   // 踏み台判定のレイ長さ
        /// <summary>
        /// Used as the length of every ray against layerMaskEnemy, and also as the height of the
        /// trigger box built in SetCollision.
        /// </summary>
        private const float ETC_FOWARD_LENGTH = 15.0f;      // その他のレイ長さ
        /// <summary>
        /// Also reused as the crossfade time of the end, attack, stand-to-squat and TOBI clips, not
        /// only as a sound delay.
        /// </summary>
        private const float DELAY_TIME_SE_RELOAD = 0.1f;
        private const float DELAY_TIME_SE_LANDING = 1.0f;
        /// <summary>
        /// Handlers receive the current play-step frame count, so they can act on frame 0 of a
        /// step.
        /// </summary>
        private delegate void AdjacentStepDelegate(int playFrame);
        /// <summary>
        /// Two numberings share this enum: the standard clips count from IDLE = 0 up to ANIM_NUM =
        /// 23, and the V2 clips restart at V2_IDLE = 0 up to V2_ANIM_NUM = 16. Values are indices
        /// into animPlayer's clip list, so a standard name passed for a V2 model plays whichever V2
        /// clip has the same number. For example, RUN = 2 = V2_RUN and KAMAE = 8 = V2_KAMAE_LOOP.
        /// </summary>
        private enum eAnimType
        {
            IDLE = 0,
            WALK,
            RUN,
            DONO,
            DAMAGE,
            TOBI,
            DOWN,
            END,
            KAMAE,
            ATTACK,
            SPKAMAE,
            SP,
            STANDUP,
            FATIGUE,
            STAND2SQUAT,
            SQUAT2STAND,
            SQUAT_IDLE,
            SQUAT_KAMAE,
            SQUAT_ATTACK,
            SQUAT_END,
            SQUAT_SPKAMAE,
            SQUAT_SPATTACK,
            SQUAT_FATIGUE,
            ANIM_NUM,
            NONE,
            V2_IDLE = 0,
            V2_WALK,
            V2_RUN,
            V2_DONO,
            V2_TOBI,
            V2_DOWN,
            V2_END,
            V2_KAMAE,
            V2_KAMAE_LOOP,
            V2_STANDUP,
            V2_FATIGUE,
            V2_ATTACK,
            V2_SUB_KAMAE,
            V2_SUB_ATTACK,
            V2_START,
            V2_KAMAE_OFF,
            V2_ANIM_NUM,
        }
        /// <summary>
        /// Values index dlgAdjacentStepList, and the code tests (int)adjacentStep &lt; ATTACK to
        /// decide whether to keep moving, so the order here matters. ATTACK ends the movement for
        /// good.
        /// </summary>
        private enum eAdjacentStep
        {
            IDLE,                   // 待機
            MOVE_BEFORE,            // 移動中、踏み台まで
            SANDBAG_RIDE,           // 踏み台に乗る
            SANDBAG_JUMP,           // 踏み台ジャンプ中
            MOVE_AFTER,             // 踏み台ジャンプ後
            ATTACK,                 // 攻撃開始
            STEP_NUM,
        }
        /// <summary>
        /// Filled in when the unit dies in AttackMainCard. dir is a random yaw offset in degrees;
        /// move is a knockback vector that DethAndFly adds to the position and shrinks every frame.
        /// </summary>
        private struct DethParam
        {
            public float dir;
            public Vector3 move;
        }

    //----変数----
        // 配置に必要なもの.最小限がいい.
        Battle2PlayMain playMain;
        /// <summary>
        /// Set only when the constructor runs in the "Battle" scene. Supplies the random frame
        /// ranges, plays and stops SE, and hosts the Adjacent_Move coroutine.
        /// </summary>
        CharacterManager charaMgr;
        EffectManager effectMgr;

        // ステップ
        System.Action[] dlgPlayStepList;            // 時間管理ステップ
        AdjacentStepDelegate[] dlgAdjacentStepList; // 隣接ステップ
        /// <summary>
        /// Set to ChangeSkipValkyria or Adjacent_Move by the steps. Exec calls it at most once per
        /// skip request and then clears it; AttackAfter and Result1 clear it as well.
        /// </summary>
        System.Action cbStepSkip;                   // 時間管理強制スキップ

        // オブジェクト
        GameObject objSE;               // プレイヤーSE
        GameObject objSEWeapon;         // プレイヤー武器からのSE
        /// <summary>
        /// Assigned only for v2Type shots in SetBulletEffect; each shot replaces the stored
        /// reference, and Release destroys the one still held.
        /// </summary>
        GameObject objBullet;           // 弾
        IEffect effShadow;              // 影
        IWeapon weapon;                     // 武器
        WeaponParam weaponParamInit;        // 武器情報初期値
        /// <summary>
        /// Working copy of the weapon data. attackFreq counts down one per shot and reloadInterval
        /// one per frame while reloading; both are refilled from weaponParamInit.
        /// </summary>
        WeaponParam weaponParamNow;         // 武器情報現在値
        DethParam dethParam;
        DebugDrawLine debugRay;

        // ボディ情報
        Transform trsBody;                  // 身体トランスフォーム
        nsCommon.eUnitArm armyType;
        /// <summary>
        /// Refreshed at the top of every Exec; AttackMainCard and the adjacent handlers read it
        /// during the same frame.
        /// </summary>
        eBattle2PlayStep playStep;
        // 敵に隣接しているユニットのみに必要な変数
        eAdjacentStep adjacentStep;         // 隣接開始ステップ

        /// <summary>
        /// Start and end points for the entrance lerp in PlayStep_BattleStart1, supplied by
        /// SetEnteringPos.
        /// </summary>
        Vector3 enteringPos;
        Vector3 enteringTgtPos;
        /// <summary>
        /// Point 25 units ahead of the body, fixed when a sandbag ray hits; the ride and jump steps
        /// move toward it.
        /// </summary>
        Vector3 sandbagTgtPos;

        // フラグ
        bool bInit;
        /// <summary>
        /// True once the unit has taken aim. Cleared when a reload begins, and AttackAfter checks
        /// it to decide whether to play the end-of-aim clip.
        /// </summary>
        bool bStance;
        /// <summary>
        /// True while weaponParamNow.reloadInterval is counting down; no shots fire until
        /// attackFreq is refilled.
        /// </summary>
        bool bReload;
        /// <summary>
        /// Set once, on the unit's dead frame. From then on AttackMainCard returns at once and
        /// DethAndFly moves the body every frame.
        /// </summary>
        bool bDead;
        /// <summary>
        /// bSquat picks the squat clip variants in every animation helper. bSquatTmp keeps the
        /// value that Result1 restores after Adjacent_Idle forces the unit to stand.
        /// </summary>
        bool bSquat;
        bool bSquatTmp;
        bool bValkyriaTrans;
        /// <summary>
        /// bPotential and bFriend make the potential and friend effects spawn at most once per
        /// unit.
        /// </summary>
        bool bPotential;
        bool bFriend;

        // 数値
        int stanceIntervalFrame;            // 構え待機終了後待機モーション開始までのフレーム
        int mainUnitOrderFrameRange;        // メインユニット攻撃開始時のランダム時間
        int subUnitStanceFrameRange;        // サブユニット構えモーション開始時のランダム時間
        int subUnitAttackFrameRange;        // サブユニット攻撃モーション開始時のランダム時間
        int adjacentMoveFrameRange;         // 敵に隣接している際の移動開始時間
        /// <summary>
        /// Bit masks for Physics.Raycast, built with |= in Initialize. The self mask holds the own
        /// team's sandbag layer; the enemy mask holds the other team's sandbag and body layers.
        /// </summary>
        int layerMaskSelf;                  // 自レイヤー
        int layerMaskEnemy;                 // 敵レイヤー
        /// <summary>
        /// int.MinValue means no aura effect is live; every delete path checks this value and then
        /// resets it.
        /// </summary>
        int auraEffectID;

        /// <summary>
        /// Despite the name, this counts seconds: Time.deltaTime is added each call, and the
        /// sandbag thresholds 0.7, 1.2, 1.5 and 2.0 are in seconds.
        /// </summary>
        float adjacentStepFrame;            // 隣接移動停止中フレーム

        //変身
        eChangeForm changeFormType;
        /// <summary>
        /// Once true, most attack and effect steps return early and GetValkyriaFlag reports true;
        /// Result1 clears it.
        /// </summary>
        bool changeFormFlg;
        /// <summary>
        /// True only when SetRefer finds a V2 unit with the specific weapon index it checks. Such
        /// units use the kamae-loop clips, effect 2 and the objBullet path.
        /// </summary>
        bool v2Type;

        /// <summary>
        /// Builds both dispatch tables, then, only in the "Battle" scene, fetches CharacterManager
        /// and EffectManager from the BattleScene object. In any other scene both managers stay
        /// null. The play-step table must list exactly one handler per eBattle2PlayStep value in
        /// enum order, because Exec indexes it with the raw step number.
        /// </summary>
        public CharacterArmy()
        {
            weapon = null;

            // プレイステップ
            // ※apiから送られてくるリストの順番と一致させる
            dlgPlayStepList = new System.Action[]
            {
                Step_None,                      // PLAY_STEP_REQ
                Step_None,                      // PLAY_STEP_INIT
                Step_None,                      // PLAY_STEP_MATCHING
                Step_None,                      // PLAY_STEP_BATTLE
                Step_None,                      // PLAY_STEP_RESULT
                Step_None,                      // PLAY_STEP_ERROR_RESULT
                Step_None,                      // PLAY_STEP_REWORD
                Step_None,                      // PLAY_STEP_FRIEND
                Step_None,                      // PLAY_STEP_MENU_END
                PlayStep_InitStart,             // eINIT_START
                Step_None,                      // eINIT_VERSION_UP
                PlayStep_BattleStart1,          // eDIR_BATTLE_START1
                PlayStep_BattleStart2,          // eDIR_BATTLE_START2
                PlayStep_Order1,                // eDIR_ORDER1
                PlayStep_Order2,                // eDIR_ORDER2
                PlayStep_ValkyriaA1,            // eDIR_VALKYRIA_A1
                PlayStep_ValkyriaA2,            // eDIR_VALKYRIA_A2
                PlayStep_ValkyriaA3,            // eDIR_VALKYRIA_A3
                PlayStep_ValkyriaA4,            // eDIR_VALKYRIA_A4
                PlayStep_ValkyriaA5,            // eDIR_VALKYRIA_A5
                PlayStep_Pote1,                 // eDIR_POTENTIAL1
                PlayStep_ValkyriaB1,            // eDIR_VALKYRIA_B1
                PlayStep_ValkyriaB2,            // eDIR_VALKYRIA_B2
                PlayStep_ValkyriaB3,            // eDIR_VALKYRIA_B3
                PlayStep_ValkyriaB4,            // eDIR_VALKYRIA_B4
                PlayStep_ValkyriaB5,            // eDIR_VALKYRIA_B5
                PlayStep_Pote2,                 // eDIR_POTENTIAL2
                PlayStep_Friend1,               // eDIR_FRIEND1
                PlayStep_Friend2,               // eDIR_FRIEND2
                PlayStep_AttackStart,           // eDIR_ATTACK_START
                PlayStep_SubUnit1,              // eDIR_SUB_UNIT1
                PlayStep_SubUnit2,              // eDIR_SUB_UNIT2
                PlayStep_AttackMain,            // eDIR_ATTACK_MAIN
                PlayStep_AttackAfter,           // eDIR_ATTACK_AFTER
                PlayStep_Result1,               // eDIR_RESULT1
                PlayStep_Result2,               // eDIR_RESULT2
                PlayStep_Result3,               // eDIR_RESULT3
                Step_None,                      // ePAUSE_PUSH
                Step_None,                      // ePAUSE_RESTART
            };

            // 隣接ステップ
            dlgAdjacentStepList = new AdjacentStepDelegate[]
            {
                AdjacentMove_Idle,
                AdjacentMove_MoveBefore,
                AdjacentMove_SandbagRide,
                AdjacentMove_SandbagJump,
                AdjacentMove_MoveAfter,
                AdjacentMove_Idle,
            };

            // Application.loadedLevelName is the name of the active scene; only the "Battle" scene
            // gets the managers.
            if (Application.loadedLevelName == "Battle")
            {
                GameObject obj = GameObject.Find("BattleScene");
                if (obj != null)
                {
                    charaMgr = obj.GetComponent<CharacterManager>();
                    effectMgr = obj.GetComponent<EffectManager>();
                }
                // A missing object or component is only logged; construction carries on with the
                // null field.
                if (charaMgr == null || effectMgr == null)
                {
                    Common.DebugLogError("Battleシーン用GameObjectが見つかりませんでした.");
                }
            }

            // Exec does nothing until Initialize sets this flag.
            bInit = false;
        }

        public bool ValkyriaTransFlag
        {
            get { return bValkyriaTrans; }
            set { bValkyriaTrans = value; }
        }
        /// <summary>
        /// teamNo and cardIndex are not assigned in this class; they come from the base ICharacter.
        /// </summary>
        public int TeamNo
        {
            get { return teamNo; }
        }
        public int CardIndex
        {
            get { return cardIndex; }
        }
        //-------------------- Public関数 --------------------//
        public override void Initialize(GameObject body, GameObject head, int team, int index)
        {
            // Runs first because everything below reads mdlBody, animPlayer, teamNo and cardIndex,
            // none of which this class sets.
            base.Initialize(body, head, team, index);

            bSquat = bSquatTmp = false;
           
            bValkyriaTrans = false;
            bPotential = false;
            bFriend = false;
            // Every unit starts with no adjacent movement, Valkyria change, potential or friend
            // effect, so a reused instance does not carry these over.
            adjacentStep = eAdjacentStep.IDLE;

            changeFormType = eChangeForm.NONE;
            changeFormFlg = false;

            // 開始・終了時間をランダム化して集中攻撃を回避
            if (charaMgr != null)
            {
                // Integer Random.Range excludes its maximum; a min of 0 and max of 10 gives 0 to
                // 9. Without charaMgr these offsets stay at their previous values, which are 0 on
                // first use.
                mainUnitOrderFrameRange = Random.Range(charaMgr.mainUnitOrderFrameRangeMin, charaMgr.mainUnitOrderFrameRangeMax);
                subUnitStanceFrameRange = Random.Range(charaMgr.subUnitStanceFrameRangeMin, charaMgr.subUnitStanceFrameRangeMax);
                subUnitAttackFrameRange = Random.Range(charaMgr.subUnitAttackFrameRangeMin, charaMgr.subUnitAttackFrameRangeMax);
            }
            // The approach run of an adjacent unit starts somewhere between frame 50 and frame 69
            // of the step.
            adjacentMoveFrameRange = Random.Range(50, 70);
            // Reset here because the sandbag ride and jump compare this accumulated time against
            // fixed thresholds.
            adjacentStepFrame = 0;

            // 自チームのレイヤーの情報を渡す
            layerMaskSelf |= 1 << (LayerMask.NameToLayer(teamNo == 0 ? "BG_A_dono" : "BG_B_dono"));

            // 敵チーム・敵の通る道のレイヤー情報を渡す
            layerMaskEnemy |= 1 << (LayerMask.NameToLayer(teamNo == 0 ? "BG_B_dono" : "BG_A_dono"));
            // Team 0 treats "BG_A_dono" as its own layer and the B layers as enemy; team 1 is the
            // mirror. Because |= is used, a second Initialize adds bits to the existing masks
            // instead of replacing them.
            layerMaskEnemy |= 1 << (LayerMask.NameToLayer(teamNo == 0 ? "BG_B_ita" : "BG_A_ita"));

            // 頭を体にくっつける
            if (head != null)
            {
                // Attaches the separate head model to the neck node, and moves its "Spine_head"
                // child onto the spine node so the two skeletons move together.
                head.transform.parent  = mdlBody.transform.FindChild(NODE_NECK);
                head.transform.FindChild("Spine_head").parent = mdlBody.transform.FindChild(NODE_SPINE);
            }

            // アニメーション周りの初期化
            InitAnimation();

            // 当たり判定の初期化
            SetCollision();

            // タグの設定
            SetTag();

            // Cached transform that SetWeapon, SetShadow and SetRefer need, so they must run after
            // Initialize.
            trsBody = mdlBody.transform;

            bInit = true;
            // Sentinel for no aura yet; Release and the death code delete an aura only when the ID
            // differs from it.
            auraEffectID = int.MinValue;
            // A skip callback left over from an earlier use of this instance must not fire.
            cbStepSkip = null;
        }

        public override void SetWeapon(GameObject bodyWeapon, GameObject bodyEffect, WeaponResource.eType type, int type2)
        {
            // A null weapon model returns at once and leaves any earlier weapon as it was.
            if (bodyWeapon == null)
            {
                return;
            }

            // 武器生成
            if (weapon == null)
            {
                // An existing IWeapon object is reused and re-initialized with the new model.
                weapon = new IWeapon();
            }

            // 初期化
            weapon.Initialize(bodyWeapon);

            // エフェクトの親ノードを設定
            weapon.SetRootObject(trsBody.FindChild(NODE_WEAPON_ATTACH));

            // 属性設定
            weapon.SetAttribute(type);

            // エフェクト設定
            weapon.SetEffect(bodyEffect);
        }

        public override void SetShadow(GameObject bodyShadow)
        {
            // As with the weapon, an existing shadow wrapper is reused and re-initialized.
            if (effShadow == null)
            {
                // 影生成
                effShadow = new IEffect();
            }

            effShadow.Initialize(bodyShadow);
            // The shadow follows the body transform; the false flag is passed straight to
            // SetRootObject.
            effShadow.SetRootObject(trsBody, false);
        }

        public override void SetRefer(object obj1, object obj2)
        {
            // obj1 must be a Battle2PlayMain. obj2 must hold a boxed short, because unboxing any
            // other type throws InvalidCastException before the enum conversion.
            playMain = (Battle2PlayMain)obj1;
            // v2Type is cleared before the checks below, so each call decides it afresh.
            armyType = (eUnitArm)(short)obj2;
            int serverCardIndex;

            v2Type = false;

            // SE
            UnityResourceBase iRes = Common.GetResources().Container(UnityResources.eType.BATTLE_SOUND);

            // Sound prefab 0 is placed at the waist for body sounds and prefab 2 at the muzzle for
            // weapon sounds; both are registered under this unit's team and card.
            objSE = UnityEngine.Object.Instantiate(iRes.Data(0).Obj) as GameObject;
            objSE.transform.parent = trsBody.FindChild(OBJ_WAIST);
            objSE.transform.localPosition = Vector3.zero;
            objSE.transform.localRotation = Quaternion.identity;
            // Registers the body SE object with the sound system so it can be addressed by team
            // and card number.
            playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetObjAdr(objSE, (short)teamNo, (short)cardIndex);

            // Needs the weapon, so SetWeapon must have run; otherwise weapon is null here.
            objSEWeapon = UnityEngine.Object.Instantiate(iRes.Data(2).Obj) as GameObject;
            objSEWeapon.transform.parent = weapon.GetChildObject(OBJ_SET_BULLET);
            objSEWeapon.transform.localPosition = Vector3.zero;
            objSEWeapon.transform.localRotation = Quaternion.identity;
            playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetObjAdr(objSEWeapon, (short)teamNo, (short)cardIndex);

            // 武器情報
            serverCardIndex = playMain.Battle2PlayMainGetWeapon(teamNo, cardIndex);
            // The row is the server card index returned by playMain. Columns 0 to 3 hold the wait
            // frames, shot interval, shots per magazine and reload frames.
            weaponParamInit.waitAttackFrame = WeaponDataImport.m_WeaponAttackData[serverCardIndex, 0];
            weaponParamInit.attackInterval = WeaponDataImport.m_WeaponAttackData[serverCardIndex, 1];
            weaponParamInit.attackFreq = WeaponDataImport.m_WeaponAttackData[serverCardIndex, 2];
            weaponParamInit.reloadInterval = WeaponDataImport.m_WeaponAttackData[serverCardIndex, 3];
            weaponParamNow = weaponParamInit;

            // v2Type needs both the V2 arm type and this one weapon row, so other V2 units keep
            // the ordinary shot handling.
            if(armyType == eUnitArm.eV2 && serverCardIndex == 78)
            {
                v2Type = true;
            }
        }

        public void SetSquat()
        {
            // Team 0 changes clips only for sub units (card 5 and above); team 1 changes clips for
            // every card. The flags below, however, are set for every unit, so a team 0 main unit
            // keeps its clip but later picks squat variants.
            if (teamNo == 0)
            {
                if (cardIndex >= 5)
                {
                    if (armyType == nsCommon.eUnitArm.eV2)
                    {
                        // IDLE is 0, which is also V2_IDLE, so V2 units get their own idle clip
                        // here.
                        animPlayer.Play((int)eAnimType.IDLE);  
                    }
                    else
                    {
                        animPlayer.Play((int)eAnimType.SQUAT_IDLE);
                    }
                }
            }
            else if (teamNo == 1)
            {
                if (armyType == nsCommon.eUnitArm.eV2)
                {
                    animPlayer.Play((int)eAnimType.IDLE);       
                }
                else
                {
                    animPlayer.Play((int)eAnimType.SQUAT_IDLE);            
                }
            }
            // V2 units never squat; every other arm type is marked as squatting, both now and as
            // the value Result1 restores.
            if (armyType == nsCommon.eUnitArm.eV2)
            {
                bSquat = bSquatTmp = false;
            }
            else
            {
                bSquat = bSquatTmp = true;
            }
        }

        public void SetEnteringPos(Vector3 enter, Vector3 tgt)
        {
            // Must be set before PlayStep_BattleStart1, which moves the body from enter toward
            // tgt.
            enteringPos = enter;
            enteringTgtPos = tgt;
        }
        public override bool GetValkyriaFlag()
        {
            // Returns the Valkyria change flag, not bValkyriaTrans.
            return changeFormFlg;
        }
        // 表示・非表示を一括で行う(エフェクトの表示・非表示は場合による)
        public void SetActiveFlag(bool flag, bool bEffect)
        {
            // Needs weapon and effShadow to exist. Hides or shows the body, weapon and shadow
            // together.
            mdlBody.SetActiveRecursively(flag);
            weapon.SetActiveFlagRecursive(flag, bEffect);
            if (bEffect)
            {
                // When effects are included, the weapon's running effects are also stopped,
                // whatever the flag value.
                weapon.StopEffect();
            }
            effShadow.SetActiveFlagRecursive(flag);
        }

        /// <summary>
        /// Deletes the aura, shadow, weapon and stored bullet, calls base.Release, and clears bInit
        /// so Exec stops. A second call finds everything already null or at the sentinel, so only
        /// base.Release and the flag reset run again.
        /// </summary>
        public override void Release()
        {
			// 削除時にオーラを消す
			if(auraEffectID != int.MinValue)
			{
				// Needs effectMgr, which exists only if the constructor ran in the "Battle" scene.
				effectMgr.DeleteEffectFromID(auraEffectID);
                auraEffectID = int.MinValue;
			}

            if (effShadow != null)
            {
                effShadow.Release();
                effShadow = null;
            }
            if (weapon != null)
            {
                weapon.Release();
                weapon = null;
            }
            // 削除してなかったらオブジェクト削除
            if (objBullet != null)
            {
                UnityEngine.Object.Destroy(objBullet);
                objBullet = null;
            }

            // Runs after this class has dropped its own objects.
            base.Release();

            // Exec now returns at once, so a released sub unit no longer takes part in any step.
            bInit = false;
        }

        /// <summary>
        /// Called once per frame. It runs the handler for the current play step, then continues
        /// adjacent movement for main units, then fires a pending skip callback.
        /// </summary>
        public override void Exec()
        {
            // Does nothing before Initialize or after Release.
            if (bInit == false)
            {
                return;
            }

			// Read once per frame so every handler called below sees the same step.
			playStep = playMain.Battle2PlayMainGetPlayStep();
            
            // 全ユニット再生
            dlgPlayStepList[(int)playStep]();

            // 全てのユニットを対象に隣接後の処理を継続させる
            if ((int)eBattle2PlayStep.eDIR_ATTACK_START <= (int)playStep &&(int)playStep<=(int)eBattle2PlayStep.eDIR_ATTACK_MAIN)
            {
                // Only main units with an ADJACENT weapon that have not yet reached ATTACK keep
                // moving, in every step from ATTACK_START to ATTACK_MAIN. This relies on those
                // steps being consecutive in the enum. Sub units run the same movement from their
                // own step handlers instead.
                if (cardIndex < 5 && IsAdjacentArmy() && (int)adjacentStep < (int)eAdjacentStep.ATTACK)
                {
                    int playFrame = playMain.Battle2PlayMainGetCntPlayStep();
                    // The step frame count is passed so each adjacent handler can register its
                    // skip callback on frame 0.
                    dlgAdjacentStepList[(int)adjacentStep](playFrame);
                }
            }

            // スキップ処理
            if (playMain.Battle2PlayMainGetDirSkipReq1() == true && cbStepSkip != null) 
            {
                // Cleared after one call so a held skip request runs the callback only once.
                cbStepSkip();
                cbStepSkip = null;
            }
        }

        //-------------------- Private関数 --------------------//
        void InitAnimation()
        {
            // アニメーションの優先順位を変更
            if (animPlayer.AnimClipList.Length == 16) // v2
            {
                // A clip list of 16 entries matches V2_ANIM_NUM and marks a V2 model. Its clips
                // get priorities by their V2 indices; the standard set gets its priorities below.
                animPlayer.SetPriority((int)eAnimType.V2_ATTACK, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.V2_END, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.V2_DONO, (int)ePriority.KAMAE_LOOP);
                animPlayer.SetPriority((int)eAnimType.V2_TOBI, (int)ePriority.POWER);
                animPlayer.SetPriority((int)eAnimType.V2_DOWN, (int)ePriority.POWER);
                animPlayer.SetPriority((int)eAnimType.V2_STANDUP, (int)ePriority.POWER);
            }
            else
            {
                // Attack, end and damage clips get coroutine priority, DONO gets KAMAE_LOOP, and
                // TOBI, DOWN and STANDUP get POWER.
                animPlayer.SetPriority((int)eAnimType.DAMAGE, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.ATTACK, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.END, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.SQUAT_ATTACK, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.SQUAT_END, (int)ePriority.CORUTINE);
                animPlayer.SetPriority((int)eAnimType.DONO, (int)ePriority.KAMAE_LOOP);
                animPlayer.SetPriority((int)eAnimType.TOBI, (int)ePriority.POWER);
                animPlayer.SetPriority((int)eAnimType.DOWN, (int)ePriority.POWER);
                animPlayer.SetPriority((int)eAnimType.STANDUP, (int)ePriority.POWER);

                // DAMAGE is set to additive blending so it plays on top of whatever pose is
                // running.
                animPlayer.SetBlendMode((int)eAnimType.DAMAGE, AnimationBlendMode.Additive);
            }

            // 待機モーション
            animPlayer.Play((int)eAnimType.IDLE);
        }

        /// <summary>
        /// Adds a trigger box 12 × 15 × 10, centered 8 units up, and puts the body on its team's
        /// "ita" layer. The other team's layerMaskEnemy includes that layer, so enemy rays stop at
        /// this body.
        /// </summary>
        void SetCollision()
        {
            // 当たり判定を付与
            BoxCollider box = mdlBody.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.center = new Vector3(0, 8, 0);
            box.size = new Vector3(12, ETC_FOWARD_LENGTH, 10);
            // Team 0 bodies go on BG_A_ita, the layer that team 1's enemy mask includes, and the
            // reverse holds for team 1.
            mdlBody.layer = LayerMask.NameToLayer(teamNo == 0 ? "BG_A_ita" : "BG_B_ita");
        }

        void SetTag()
        {
            // Only main units get a team tag; sub units stay untagged.
            if (cardIndex  < 5)
            {
                mdlBody.tag = teamNo == 0 ? "Battle_TeamA" : "Battle_TeamB";
            }
        }

        //-------------------- ステップ関数 --------------------//
        void Step_None()
        {
        }

        //戦闘開始演出
        void PlayStep_InitStart()
        {
            // Team 0 main units start running in. Team 1 units are turned 180 degrees to face the
            // other side.
            if (teamNo == 0)
            {
                if (cardIndex < 5)
                {
                    PlayAnime_Run();
                }
            }
            else if (teamNo == 1)
            {
                // Result1 undoes this same turn for dead team 1 units after resetting their
                // rotation.
                trsBody.Rotate(Vector3.up, 180.0f);
            }
            
            // Sub units are hidden until their sub-unit step shows them.
            if (cardIndex >= 5)
            {
                // 非表示
                SetActiveFlag(false, false);
            }
			else
			{
                // Only a main V2 unit gets the aura effect and its SE here; the returned ID is
                // kept so the aura can be moved and deleted later.
                if (armyType == eUnitArm.eV2)
                {
                   auraEffectID = effectMgr.SetValkyriaAura(trsBody);
                   playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(objSE, Battle2PlaySound.eSeList.eVALKYRIA_AURA, (short)teamNo, (short)cardIndex);
                }
			}
        }

        /// <summary>
        /// Entrance walk, for team 0 main units only.
        /// </summary>
        void PlayStep_BattleStart1()
        {
            // Team 1 and the sub units do nothing in this step.
            if (teamNo == 1)
            {
                return;
            }
            if (cardIndex >= 5)
            {
                return;
            }

            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();

            // t = frame × 0.025 reaches 1 at frame 40; for example, frame 20 puts the body
            // halfway. Vector3.Lerp clamps t, so later frames hold the body at the target.
            trsBody.position = Vector3.Lerp(enteringPos, enteringTgtPos, playFrame * 0.025f);      

            if (playFrame == 0)
            {
                // Footstep sound starts on the first frame of the walk.
                charaMgr.PlaySe(objSE, Battle2PlaySound.eSeList.eFOOTSTEPS_GRASS, teamNo, cardIndex);
                if (v2Type)
                {
                 weapon.StopEffect(); 
                }
            }
            else if (playFrame == 40)
            {
                // Frame 40 is when the lerp reaches the target, so the walk ends in idle or a
                // squat here.
                SquatAndIdleMainCard();
            }
            
            if(armyType == eUnitArm.eV2)
            {
				// Keeps the aura at the body while it moves.
				effectMgr.EffectFromID_SetTrans(auraEffectID, trsBody);
            }
        }

        /// <summary>
        /// Runs for every unit, but acts only on frame 0.
        /// </summary>
        void PlayStep_BattleStart2()
        {
            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();

            // On frame 0, if the next step is to be skipped, team 0 units go straight into their
            // idle or squat pose, the same as at frame 40 of BattleStart1.
            if (playFrame == 0 && 
                playMain.Battle2PlayMainGetDirSkipNext() == true &&
                teamNo == 0)
            {
                SquatAndIdleMainCard();
                
                effectMgr.EffectFromID_SetTrans(auraEffectID, trsBody);
            }

            // v2Type units have their weapon effect stopped again at the start of this step.
            if (playFrame == 0 && v2Type)
            {
              weapon.StopEffect();
            }
        }

        //攻撃指示1
        void PlayStep_Order1()
        {
            // Order1 serves team 0 and Order2 serves team 1. Each non-V2 main unit ends its aim
            // and returns to idle at its own random frame, mainUnitOrderFrameRange, so the team
            // does not move in unison.
            if (teamNo == 1)
            {
                return;
            }

            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();
            //指示中は待機モーションに戻すだけ
            if (cardIndex < 5 && playFrame == 0 + mainUnitOrderFrameRange)
            {
                // V2 units keep their pose during the orders.
                if (armyType != eUnitArm.eV2)
                {
                    QueueAnime_End(QueueMode.PlayNow);
                    QueueAnime_Idle(QueueMode.CompleteOthers);
                }
            }
        }

        //攻撃指示2
        void PlayStep_Order2()
        {
            // Mirror of PlayStep_Order1 for team 1.
            if (teamNo == 0)
            {
                return;
            }

            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();

            //指示中は待機モーションに戻すだけ
            if (cardIndex < 5 && playFrame == mainUnitOrderFrameRange)
            {
                if (armyType != eUnitArm.eV2)
                {
                    QueueAnime_End(QueueMode.PlayNow);
                    QueueAnime_Idle(QueueMode.CompleteOthers);
                }
            }
        }

        //ヴァルキリー戦闘開始演出共通
        void PlayStep_ValkyriaCom(int team_no, int card_index)
        {
            // Runs the Valkyria change for one main unit: it asks playMain on frame 0, then hides
            // the model at the fade frame.
            if (cardIndex >= 5)
            {
                return;
            }

            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();

            //ヴァルキリーチェンジ
            if (playFrame == 0)
            {
                // Called with this unit's own team and card, because each caller has already
                // filtered on them.
                changeFormType = (eChangeForm)playMain.Battle2PlayMainGetValkyriaActivation(team_no, card_index);
                if (changeFormType != eChangeForm.NONE)
                {
                    // Registered so a skip during this step still hides the model through
                    // ChangeSkipValkyria.
                    cbStepSkip = ChangeSkipValkyria;
                }
            }

            //ヴァルキリー状態確認
            if (changeFormFlg == false &&
                changeFormType != eChangeForm.NONE)
            {
                // Set on the same frame as the query, so the later steps that return early on
                // changeFormFlg already see it.
                changeFormFlg = true;
            }

            // ヴァルキリー解除 
            if (playFrame == charaMgr.valkyriaFadeStartFrame + charaMgr.valkyriaFadeInSec * 30.0f && changeFormFlg == true)
            {
                // Fires only on the frame equal to fadeStartFrame + fadeInSec × 30; for example,
                // 60 + 0.5 × 30 = 75 hides the model on frame 75. The int frame is compared with
                // the float sum, so a sum with a fraction never matches.
                ChangeValkyria();
            }
        }

        //ヴァルキリー戦闘開始演出1～5
        void PlayStep_ValkyriaA1()
        {
            // A1 to A5 each serve one team 0 card, index 0 to 4; B1 to B5 do the same for team 1.
            if (teamNo == 1)
            {
                return;
            }
            if (cardIndex != 0)
            {
                return;
            }

            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaA2()
        {
            if (teamNo == 1)
            {
                return;
            }
            if (cardIndex != 1)
            {
                return;
            }


            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaA3()
        {
            if (teamNo == 1)
            {
                return;
            }
            if (cardIndex != 2)
            {
                return;
            }

            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaA4()
        {
            if (teamNo == 1)
            {
                return;
            }
            if (cardIndex != 3)
            {
                return;
            }

            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaA5()
        {
            if (teamNo == 1)
            {
                return;
            }
            if (cardIndex != 4)
            {
                return;
            }

            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }
        //ヴァルキリー戦闘開始演出6～10
        void PlayStep_ValkyriaB1()
        {
            // Team 1 counterpart of the A steps; the B step number matches card index + 1.
            if (teamNo == 0)
            {
                return;
            }
            if (cardIndex != 0)
            {
                return;
            }

            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaB2()
        {
            if (teamNo == 0)
            {
                return;
            }
            if (cardIndex != 1)
            {
                return;
            }

            
            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaB3()
        {
            if (teamNo == 0)
            {
                return;
            }
            if (cardIndex != 2)
            {
                return;
            }


            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaB4()
        {
            if (teamNo == 0)
            {
                return;
            }
            if (cardIndex != 3)
            {
                return;
            }

            
            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        void PlayStep_ValkyriaB5()
        {
            if (teamNo == 0)
            {
                return;
            }
            if (cardIndex != 4)
            {
                return;
            }

            
            PlayStep_ValkyriaCom(teamNo, cardIndex);
        }

        //潜在演出共通
        void PlayStep_Pote1()
        {
            // Pote1 serves team 0 and Pote2 serves team 1. A main unit without a Valkyria change
            // gets at most one potential effect.
            if (teamNo == 1)
            {
                return;
            }

            // Units in Valkyria form are hidden, so they get no effect.
            if (changeFormFlg == true) 
            {
                return;
            }

            bool pote_flg = false;

            if (cardIndex < 5 && bPotential == false)
            {
                pote_flg = playMain.Battle2PlayMainGetPotentialActivation(teamNo, cardIndex);

                if (pote_flg == true)
                {
                    int level = playMain.Battle2PlayMainGetPotentialLevel(teamNo, cardIndex);

                    // Level 0 to 4 picks effect 1 and level 5 to 9 picks effect 2; anything else,
                    // such as 12 or −1, falls through to effect 3.
                    if ( 0 <= level && level <= 4 )
                    {
                        effectMgr.SetPotentialUp1(trsBody);
                    }
                    else if ( 5 <= level && level <= 9 )
                    {
                        effectMgr.SetPotentialUp2(trsBody);
                    }
                    else
                    {
                        effectMgr.SetPotentialUp3(trsBody);
                    }

                    // Set only when an effect was spawned, so the activation query repeats on
                    // later frames until it returns true.
                    bPotential = true;
                }
            }
        }

        void PlayStep_Pote2()
        {
            // Same as PlayStep_Pote1, for team 1.
            if (teamNo == 0)
            {
                return;
            }

            if (changeFormFlg == true) 
            {
                return;
            }

            bool pote_flg = false;

            if (cardIndex < 5 && bPotential == false)
            {
                pote_flg = playMain.Battle2PlayMainGetPotentialActivation(teamNo, cardIndex);

                if (pote_flg == true)
                {
                    int level = playMain.Battle2PlayMainGetPotentialLevel(teamNo, cardIndex);

                    if ( 0 <= level && level <= 4 )
                    {
                        effectMgr.SetPotentialUp1(trsBody);
                    }
                    else if ( 5 <= level && level <= 9 )
                    {
                        effectMgr.SetPotentialUp2(trsBody);
                    }
                    else
                    {
                        effectMgr.SetPotentialUp3(trsBody);
                    }

                    bPotential = true;
                }
            }
            
        }

        void PlayStep_Friend1()
        {
            // Friend1 serves team 0 and Friend2 serves team 1. Any positive group count spawns the
            // friend effect once.
            if (teamNo == 1)
            {
                return;
            }

            if (changeFormFlg == true) 
            {
                return;
            }

            if (cardIndex < 5 && bFriend == false)
            {
                int change_group_count = playMain.Battle2PlayMainGetFriendActivation(teamNo, cardIndex);

                // A count of zero or less leaves bFriend false, so the query repeats on later
                // frames.
                if (change_group_count > 0)
                {
                    // teamNo == 1 is false in every call here, because team 1 has already
                    // returned; in PlayStep_Friend2 it is always true.
                    effectMgr.SetFriendArmy(trsBody, (teamNo == 1));

                    bFriend = true;
                }
            }
        }

        void PlayStep_Friend2()
        {
            // Same as PlayStep_Friend1, for team 1.
            if (teamNo == 0)
            {
                return;
            }

            if (changeFormFlg == true) 
            {
                return;
            }

            if (cardIndex < 5 && bFriend == false)
            {
                int change_group_count = playMain.Battle2PlayMainGetFriendActivation(teamNo, cardIndex);

                if (change_group_count > 0)
                {
                    effectMgr.SetFriendArmy(trsBody, (teamNo == 1));
                    bFriend = true;
                }
            }
        }

        /// <summary>
        /// Main units start attacking. Adjacent units join only after their movement has reached
        /// ATTACK; ranged units attack at once.
        /// </summary>
        void PlayStep_AttackStart()
        {
            if (changeFormFlg == true) 
            {
                return;
            }
            // The attack frame counter is the one compared with each unit's dead, attack and hit
            // frames in AttackMainCard.
            int battleFrame = playMain.Battle2PlayMainGetCntAttackDir();
            // 攻撃
            if (cardIndex < 5)
            {
                // Until its adjacent unit reaches the enemy, AttackMainCard is not called, so even
                // a dead frame is not acted on.
                if (IsAdjacentArmy() == true)
                {
                    if (adjacentStep == eAdjacentStep.ATTACK)
                    {
                        AttackMainCard(battleFrame);
                    }
                }
                else
                {
                    AttackMainCard(battleFrame);
                }
            }
        }

        /// <summary>
        /// Main units keep attacking and drifting as in AttackStart. Team 0 sub units appear on
        /// frame 0, run their adjacent movement or their sub attack, and are released on frame 134.
        /// </summary>
        void PlayStep_SubUnit1()
        {
			if (changeFormFlg == true)
            {
                return;
            }
			
            int battleFrame = playMain.Battle2PlayMainGetCntAttackDir();

            if (cardIndex < 5)
            {
                if (IsAdjacentArmy() == true)
                {
                    if (adjacentStep == eAdjacentStep.ATTACK)
                    {
                        AttackMainCard(battleFrame);
                    }
                }
                else
                {
                    AttackMainCard(battleFrame);
                }
                
                // Moves a dead main unit along its knockback vector; for living units it returns
                // at once.
                DethAndFly();

            }
            else
            {
                // Team 1 sub units wait for PlayStep_SubUnit2.
                if (teamNo != 0)
                {
                    return;
                }

                int playFrame = playMain.Battle2PlayMainGetCntPlayStep();

                // A sub unit appears on the first frame of the step; V2 sub units also get their
                // own aura here.
                if (playFrame == 0)
                {
                    if (armyType == eUnitArm.eV2)
                    {
                       auraEffectID = effectMgr.SetValkyriaAura(trsBody);
                       effectMgr.EffectFromID_SetTrans(auraEffectID, trsBody);
                    }
                    SetActiveFlag(true, true);
                    QueueAnime_Idle(QueueMode.PlayNow);
                }

                // Sub units run the adjacent movement from here, because Exec drives it only for
                // cards below 5. Ranged sub units attack every frame instead.
                if (IsAdjacentArmy() == true && (int)adjacentStep < (int)eAdjacentStep.ATTACK)
                {
                    dlgAdjacentStepList[(int)adjacentStep](playFrame);
                }
                else
                {
                    AttackSubCard(playFrame, battleFrame);
                }

                // At frame 134 the sub unit leaves: a V2 aura fades out over 2 seconds and the
                // unit is released, after which Exec ignores it.
                if (playFrame == 134)
                {
                    if (armyType == eUnitArm.eV2 && auraEffectID != int.MinValue)
                    {
                        effectMgr.DeleteEffectFromID_OffEmit(auraEffectID, 2.0f);
                        auraEffectID = int.MinValue;
                    }
                    // Because bInit is now false, later steps never reach this unit.
                    Release();
                }
            }
        }

        /// <summary>
        /// Same shape as SubUnit1, with team 1 sub units appearing and leaving.
        /// </summary>
        void PlayStep_SubUnit2()
        {
            if (changeFormFlg == true)
            {
                return;
            }
            int battleFrame = playMain.Battle2PlayMainGetCntAttackDir();
            if (cardIndex < 5)
            {
                if (IsAdjacentArmy() == true)
                {
                    if (adjacentStep == eAdjacentStep.ATTACK)
                    {
                        AttackMainCard(battleFrame);
                    }
                }
                else
                {
                    AttackMainCard(battleFrame);
                }

                DethAndFly();
            }
            else
            {
                // When this step is skipped into, team 0 sub units that were not released at frame
                // 134 in SubUnit1 are released here; those already released never reach this code.
                if (playMain.Battle2PlayMainGetCntPlayStep() == 0 &&
                     playMain.Battle2PlayMainGetDirSkipNext() == true &&
                     teamNo == 0)
                {
                    Release();
                }

                // Team 0 sub units stop here; the rest of the step is for team 1.
                if (teamNo != 1)
                {
                    return;
                }

                int playFrame = playMain.Battle2PlayMainGetCntPlayStep();

                if (playFrame == 0)
                {
                    SetActiveFlag(true, true);
                    QueueAnime_Idle(QueueMode.PlayNow);
                }

                if (IsAdjacentArmy() == true && (int)adjacentStep < (int)eAdjacentStep.ATTACK)
                {
                    dlgAdjacentStepList[(int)adjacentStep](playFrame);
                }
                else
                {
                    AttackSubCard(playFrame, battleFrame);
                }

                // Team 1 sub units leave at the same frame, 134, as team 0's.
                if (playFrame == 134)
                {
                    Release();
                }
            }
        }

        /// <summary>
        /// Last attack step. Main units keep shooting and drifting; team 1 sub units still alive
        /// are released if the step was skipped into.
        /// </summary>
        void PlayStep_AttackMain()
        {
            if (changeFormFlg == true) 
            {
                return;
            }

            // Handles the team 1 sub units that did not reach frame 134 in SubUnit2 because of a
            // skip.
            if (playMain.Battle2PlayMainGetCntPlayStep() == 0 && playMain.Battle2PlayMainGetDirSkipNext() && cardIndex >= 5 && teamNo == 1)
            {
                Release();
            }

            int battleFrame = playMain.Battle2PlayMainGetCntAttackDir();

            // 攻撃
            if (cardIndex < 5)
            {
                if (IsAdjacentArmy() == true)
                {
                    if (adjacentStep == eAdjacentStep.ATTACK)
                    {
                        AttackMainCard(battleFrame);
                    }
                }
                else
                {
                    AttackMainCard(battleFrame);
                }

                // Keeps the knockback of units that died in this step going.
                DethAndFly();
            }
        }

        /// <summary>
        /// After the attacks, a living main unit puts its weapon down on frame 0. Dead units only
        /// keep drifting.
        /// </summary>
        void PlayStep_AttackAfter()
        {
            // No skip callback may run once the attacks are over.
            cbStepSkip = null;
            // Called before the early returns so dead units keep drifting whatever their state.
            DethAndFly();
			
            if (changeFormFlg == true) 
            {
                return;
            }
			
			if(bDead){
				return;
			}

            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();
            // Everything below runs once, on the first frame of the step, for main units only.
            if (cardIndex < 5 && playFrame == 0)
            {
                if (bStance)
                {
                    if (armyType == eUnitArm.eV2)
                    {
                        QueueAnime_End(QueueMode.CompleteOthers);
                    }
                    else
                    {
                        // Both paths end the aim at once; only the loop-fire types (trooper and
                        // gunner) also start muzzle effect 1 to close the looping fire.
                        if (IsLoopAttackAnim() == true)
                        {
                            weapon.PlayEffect(1);
                            QueueAnime_End(QueueMode.PlayNow);
                        }
                        else
                        {
                            QueueAnime_End(QueueMode.PlayNow);
                        }
                        QueueAnime_Idle(QueueMode.CompleteOthers);
                        // The reload sound follows the end-of-aim clip for non-V2 units.
                        charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_RELOAD, teamNo, cardIndex, DELAY_TIME_SE_RELOAD);
                    }
                }
                else if(animPlayer.IsPlay((int)eAnimType.RUN))
                {
                    // An adjacent unit still running is stopped and set back to idle.
                    QueueAnime_End(QueueMode.PlayNow);
                    QueueAnime_Idle(QueueMode.CompleteOthers);
                }
                else
                {
                    // Units that never aimed blend slowly into idle, so the team does not share
                    // the same idle timing.
                    QueueAnime_IdleSlow(QueueMode.CompleteOthers);
                }
                // Stops any looping sound of the unit, such as footsteps or fire.
                charaMgr.StopLoopSe(teamNo, cardIndex);
            }
        }

        /// <summary>
        /// Puts every unit into its end-of-battle state on frame 4 of the result step.
        /// </summary>
        void PlayStep_Result1()
        {
            int playFrame = playMain.Battle2PlayMainGetCntPlayStep();
            // All work is done on this single frame.
            if (playFrame == 4)
            {
                // Release中にスキップを行うのを回避する
                if (cbStepSkip != null)
                {
                    // A skip arriving while units are being released must not run a movement or
                    // Valkyria callback.
                    cbStepSkip = null;
                }
                if (changeFormFlg == true)
                {
                    // Units hidden by a Valkyria change are shown again for the result.
                    SetActiveFlag(true, false);
                    changeFormFlg = false;
                }
                // Restores the squat state that Adjacent_Idle saved before the unit stood up to
                // run.
                bSquat = bSquatTmp;
                // 攻撃エフェクト停止
                weapon.StopEffect();
                weapon.SetActiveFlagChild(OBJ_SET_BULLET, false);
                if (IsAdjacentArmy() == true)
                {
                    // Adjacent units have a child named "ef_swpresh01" on the body, which is
                    // hidden here.
                    mdlBody.transform.FindChild("ef_swpresh01").gameObject.SetActiveRecursively(false);
                }
                charaMgr.StopLoopSe(teamNo, cardIndex);

                if (cardIndex < 5)
                {
                    if (bDead)
                    {
                        // 元に戻す
                        mdlBody.transform.rotation = Quaternion.identity;
                        // Dead units are stood up again: the rotation is reset to identity, team 1
                        // is turned 180 degrees to face the same way as at the start, and the
                        // weapon removed at death is shown.
                        if (teamNo == 1)
                        {
                            mdlBody.transform.Rotate(Vector3.up, 180.0f);
                        }
                        weapon.SetActiveFlagRecursive(true, false);
                    }
                    if (IsLoopAttackAnim() == true)
                    {
                        weapon.PlayEffect(1);
                    }
                    // Winners go back to idle; losers play the fatigue clip in its V2, squat or
                    // standing variant.
                    if (Battle2SettingMain.Battle2SettingMainGetWinTeamNo() == teamNo)
                    {
                        // 勝者の場合
                        animPlayer.Stop();
                        QueueAnime_Idle(QueueMode.PlayNow);
                    }
                    else
                    {
                        // 敗者の場合
                        animPlayer.Stop();
                        PlayAnime_Fatigue();                        
                    }
                }
                else
                {
                    // 非表示
                    Release();
                }
            }
        }

        /// <summary>
        /// No result handling is needed after Result1.
        /// </summary>
        void PlayStep_Result2()
        {
        }

        void PlayStep_Result3()
        {
        }


        //-------------------- ステップ内使用関数 --------------------//
        void SquatAndIdleMainCard()
        {
            // With bSquat true the unit sits down first and the squat idle is queued after it,
            // because QueueAnime_Idle picks SQUAT_IDLE while bSquat is true.
            if (bSquat == true)
            {
                QueueAnime_StandToSquat(QueueMode.PlayNow);
                QueueAnime_Idle(QueueMode.CompleteOthers);
            }
            else
            {
                QueueAnime_Idle(QueueMode.PlayNow);
            }
            
            // Also stops footsteps left over from the entrance walk.
            charaMgr.StopLoopSe(teamNo, cardIndex);
        }

        /// <summary>
        /// Hides the model at the end of the Valkyria fade, but only for units whose change flag is
        /// set.
        /// </summary>
        void ChangeValkyria()
        {
            if (changeFormFlg == false)
            {
                return;
            }

            // 非表示
            SetActiveFlag(false, false);
        }

        /// <summary>
        /// Skip callback: sets the flag directly, because a skip can arrive before the fade frame
        /// sets it, then hides the model.
        /// </summary>
        void ChangeSkipValkyria()
        {
            changeFormFlg = true;

            // 非表示
            SetActiveFlag(false, false);
        }

        // メインカード攻撃
        void AttackMainCard(int battleFrame)
        {
			// 死んでいたら攻撃しないように
            if (bDead == true)
            {
                // A dead unit takes no further action here; its drift runs in DethAndFly.
                return;
            }
			
            // Uses the requested step, so attacks stop as soon as a move to the result steps is
            // requested, even before playStep changes. This relies on the result steps following
            // the attack steps in the enum.
            if ((int)playMain.Battle2PlayMainGetPlayStepReq() >= (int)eBattle2PlayStep.eDIR_RESULT1)
            {
                return;
            }
			
			// スキップされたら強制的に構えて突撃させます
            if (playStep == eBattle2PlayStep.eDIR_SUB_UNIT1 ||
                playStep == eBattle2PlayStep.eDIR_SUB_UNIT2)
            {
                // When the sub-unit steps are skipped, a main unit that is not already aiming or
                // firing is forced into the aim pose, so its later shots start from an aim.
                if (playMain.Battle2PlayMainGetDirSkipReq1() == true) 
                {
                    if (animPlayer.IsPlay((int)eAnimType.KAMAE) == false &&
                        animPlayer.IsPlay((int)eAnimType.SQUAT_KAMAE) == false && 
                        animPlayer.IsPlay((int)eAnimType.ATTACK) == false && 
                        animPlayer.IsPlay((int)eAnimType.SQUAT_ATTACK) == false)
                    {
                        // Forced aim for a main unit that had not started aiming when the skip
                        // arrived.
                        QueueAnime_Kamae(QueueMode.PlayNow);
                    }
                    bStance = true;
                }
            }

            // Checked before the attack frame, so if a unit's dead and attack frames are the same,
            // it dies.
            if (battleFrame == playMain.Battle2PlayMainGetUnitDeadFrm(teamNo, cardIndex))
            {
                // 死亡
                if (armyType == eUnitArm.eV2)
                {
                    if (auraEffectID != int.MinValue)
                    {
                        effectMgr.DeleteEffectFromID_OffEmit(auraEffectID, 2.0f);
                        auraEffectID = int.MinValue;

                        // 死亡したらループしているヴァルキリーのオーラ音を止める
                        charaMgr.StopLoopSe(teamNo,cardIndex);
                    }
                }
                else
                {                                
                    // Integer Random.Range(0, 90) gives 0 to 89, so the body turns by −45 to 44
                    // degrees; V2 units are not turned.
                    dethParam.dir = Random.Range(0, 90) - 45;
                    mdlBody.transform.Rotate(Vector3.up, dethParam.dir);
                }

                // transform.forward has length 1, so the first frame moves the body 1 unit
                // backward. With the 0.9 decay in DethAndFly, the total drift approaches 1 / (1 −
                // 0.9) = 10 units.
                dethParam.move = -mdlBody.transform.forward;

                // Loop-fire units end their looping muzzle effect and fire sound, which would
                // otherwise keep running after death.
                if (IsLoopAttackAnim() == true)
                {
                    // 強制終了で 又は エフェクトが切れなくなるので終了時にエフェクトを終わらせるように
                    weapon.PlayEffect(1);
                    charaMgr.StopLoopSe(teamNo, cardIndex);
                }

                // 武器を外す
                weapon.SetActiveFlagRecursive(false, false);
                PlayAnime_Tobi();
                // 攻撃エフェクト
                effectMgr.SetHitBulletCritical(mdlBody.transform);
                effectMgr.SetSmokeGround(mdlBody.transform);
                // Both hit sounds play together; the damage sound waits for the landing delay set
                // on charaMgr.
                charaMgr.PlaySe(objSE, Battle2PlaySound.eSeList.eDAMAGE, teamNo, cardIndex,charaMgr.ふっとび着地SE遅延秒);
                charaMgr.PlaySe(objSE, Battle2PlaySound.eSeList.eSHOT_HIT_HEAD, teamNo, cardIndex);
                // Set last, after the death clip, effects and sounds have started, so all of them
                // run on this frame.
                bDead = true;
            }
            else if (battleFrame == playMain.Battle2PlayMainGetUnitAttackFrm(teamNo, cardIndex))
            {                
                // 攻撃開始
                if (animPlayer.IsPlay((int)eAnimType.KAMAE) == false)
                {
                    // v2Type units aim, then hold the kamae loop, with muzzle effect 0 followed by
                    // effect 1 and a delayed shot sound. Other units only aim.
                    if (v2Type)
                    {
                        QueueAnime_Kamae(QueueMode.PlayNow);
                        QueueAnime_KamaeLoop(QueueMode.CompleteOthers);

                        weapon.PlayEffect(0);
                        weapon.QueueEffect(1, QueueMode.CompleteOthers);
                        charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eVALKYRIA_SHOT1, teamNo, cardIndex, 1.0f);
                    }
                    else
                    {
                        QueueAnime_Kamae(QueueMode.PlayNow);
                    }
                }
                // Set even when the aim clip was already playing.
                bStance = true;
            }
            else
            {
                // Counts one frame per call: with reloadInterval 30 the magazine refills after 30
                // frames that are neither the attack nor the dead frame.
                if (bReload == true)
                {
                    weaponParamNow.reloadInterval--;
                    // Refill resets both counters from the initial values and ends the reload with
                    // the unit aiming again.
                    if (weaponParamNow.reloadInterval <= 0)
                    {
                        weaponParamNow.reloadInterval = weaponParamInit.reloadInterval;
                        weaponParamNow.attackFreq = weaponParamInit.attackFreq;

                        bReload = false;
                        bStance = true;
                    }

                    // 兵器のみリロード表示
                    if (armyType == eUnitArm.eLANCER &&
                        IsPlayAnime_End() == false &&
                        IsPlayAnime_Attack() == false)
                    {
                        // The lancer's reload object is shown only while neither the end nor the
                        // attack clip plays, so it is not visible during a shot.
                        weapon.SetActiveFlagChild(OBJ_LANCE, true);
                    }
                }

                // 武器攻撃判定
                bool bHit = playMain.Battle2PlayMainGetUnitHitFrm(teamNo, cardIndex, battleFrame);
                // Hit frames come from playMain. Shots fire only while rounds remain, and a hit
                // that arrives during a reload is ignored.
                if (bHit == true && weaponParamNow.attackFreq > 0)
                {
                    // v2Type shot path. It has no reload step of its own, so attackFreq only
                    // falls.
                    if(v2Type)
                    {
                        // 再登場とかやられてから攻撃開始した
                        if(!bStance)
                        {
                            // A v2Type unit that fires before aiming, for example after coming
                            // back in, builds the aim and loop first.
                            animPlayer.Stop();

                            QueueAnime_Kamae(QueueMode.PlayNow);
                            QueueAnime_KamaeLoop(QueueMode.CompleteOthers);

                            weapon.PlayEffect(0);
                            weapon.QueueEffect(1, QueueMode.CompleteOthers);
                            charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eVALKYRIA_SHOT1, teamNo, cardIndex, 1.0f);
                            bStance = true;
                        }
                        
                        // Every v2Type shot restarts the attack clip and uses muzzle effect 2.
                        animPlayer.Stop();
                        
                        PlayAnime_Attack();
                        
                        weapon.PlayEffect(2);
                        
                        SetBulletEffect();

                        weaponParamNow.attackFreq--;
                    }
                    else
                    {
                        // Loop-fire types blend the attack clip in; others play it outright.
                        if (IsLoopAttackAnim() == true)
                        {
                            // ループモーション
                            BlendAnime_Attack();
                        }
                        else
                        {
                            PlayAnime_Attack();
                        }

                        weapon.PlayEffect(0);
                        SetBulletEffect();
                        weaponParamNow.attackFreq--;

                        // 兵器のみリロード非表示
                        if (armyType == eUnitArm.eLANCER)
                        {
                            weapon.SetActiveFlagChild(OBJ_LANCE, false);
                        }

                        // The last round starts the reload. With attackFreq 3 this happens on the
                        // third hit: the end clip plays, a new aim is queued, and the reload sound
                        // and countdown start.
                        if (weaponParamNow.attackFreq <= 0 && bReload == false)
                        {
                            if (IsLoopAttackAnim() == true)
                            {
                                weapon.PlayEffect(1);
                                QueueAnime_End(QueueMode.PlayNow);
                                charaMgr.StopLoopSe(teamNo, cardIndex);
                            }
                            else
                            {
                                QueueAnime_End(QueueMode.CompleteOthers);
                            }
                            
                            QueueAnime_Kamae(QueueMode.CompleteOthers);
                            charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_RELOAD, teamNo, cardIndex, DELAY_TIME_SE_RELOAD);
                            
                            // bStance false makes AttackAfter skip the end-of-aim clip and lets
                            // the reload branch above count down.
                            bReload = true;
                            bStance = false;
                        }
                    }
                }

                // 座り撃ち防止
                if (IsLoopAttackAnim() == true)
                {
                    // While the loop-fire attack clip plays without the end clip, muzzle effect 0
                    // is restarted whenever it stops, so the fire looks continuous.
                    if (animPlayer.IsPlay((int)eAnimType.ATTACK) == true ||
                        animPlayer.IsPlay((int)eAnimType.SQUAT_ATTACK) == true)
                    {
                        if (animPlayer.IsPlay((int)eAnimType.END) == false &&
                            animPlayer.IsPlay((int)eAnimType.SQUAT_END) == false &&
                            weapon.IsPlayEffect(0) == false)
                        {
                            weapon.PlayEffect(0);
                        }
                    }
                }
            }
        }

        // サブカード攻撃
        // 振りかぶり→溜め→攻撃
        void AttackSubCard(int playFrame, int battleFrame)
        {
            // Sub units aim at subUnitStanceFrame plus their random offset, then from
            // subUnitAttackStartFrame plus their own offset they fire and reload on the attack
            // frame counter instead of the playMain hit frames.
            if (playFrame == charaMgr.subUnitStanceFrame + subUnitStanceFrameRange)
            {
                // 振りかぶりモーション
                animPlayer.Stop();
                if(v2Type)
                {
                    QueueAnime_Kamae(QueueMode.PlayNow);
                    QueueAnime_KamaeLoop(QueueMode.CompleteOthers);
                }
                else
                {
                    PlayAnime_Kamae();
                }

                // Lets the reload and fire branch below run from the start frame onward.
                bStance = true;
            }
            else if (playFrame >= charaMgr.subUnitAttackStartFrame + subUnitAttackFrameRange)
            {
                // Same reload countdown as in AttackMainCard, but the lancer's reload object is
                // shown only when the reload finishes.
                if (bReload == true)
                {
                    weaponParamNow.reloadInterval--;
                    if (weaponParamNow.reloadInterval <= 0)
                    {
                        weaponParamNow.reloadInterval = weaponParamInit.reloadInterval;
                        weaponParamNow.attackFreq = weaponParamInit.attackFreq;

                        bReload = false;
                        bStance = true;

                        // 兵器のみリロード表示
                        if (armyType == eUnitArm.eLANCER)
                        {
                            weapon.SetActiveFlagChild(OBJ_LANCE, true);
                        }
                    }
                }

                // サブユニット攻撃
                bool bHit = (weaponParamNow.attackInterval == 0 || (battleFrame % (weaponParamNow.attackInterval + subUnitAttackFrameRange) == 0));
                // An attackInterval of 0 fires on every frame; otherwise fire comes when
                // battleFrame is a multiple of interval + offset. With interval 20 and offset 5
                // that is frames 0, 25, 50. v2Type sub units never fire here.
                if (v2Type == false && bHit == true && weaponParamNow.attackFreq > 0)
                {
                    // 武器攻撃
                    if (IsLoopAttackAnim() == true)
                    {
                        BlendAnime_Attack();
                    }
                    else
                    {
                        PlayAnime_Attack();
                    }

                    weapon.PlayEffect(0);
                    SetBulletEffect();

                    weaponParamNow.attackFreq--;

                    // 兵器のみリロード非表示
                    if (armyType == eUnitArm.eLANCER)
                    {
                        weapon.SetActiveFlagChild(OBJ_LANCE, false);
                    }

                    // リロード・構え終了モーション
                    if (weaponParamNow.attackFreq <= 0 && bReload == false)
                    {
                        // Empty magazine: same end, re-aim, reload sound and reload start as in
                        // AttackMainCard.
                        if (IsLoopAttackAnim() == true)
                        {
                            weapon.PlayEffect(1);
                            QueueAnime_End(QueueMode.PlayNow);
                            charaMgr.StopLoopSe(teamNo, cardIndex);
                        }
                        else
                        {
                            QueueAnime_End(QueueMode.CompleteOthers);
                        }

                        QueueAnime_Kamae(QueueMode.CompleteOthers);

                        charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_RELOAD, teamNo, cardIndex, DELAY_TIME_SE_RELOAD);
                            
                        bReload = true;
                        bStance = false;
                    }
                }
            }
        }

        // 敵に隣接している時の移動ステップ
        void AdjacentMove_Idle(int playFrame)
        {
            // Waits in place until the step frame equals adjacentMoveFrameRange (50 to 69), then
            // starts the run.
            if (playFrame == adjacentMoveFrameRange)
            {
                Adjacent_Idle();
            }
        }

        void AdjacentMove_MoveBefore(int playFrame)
        {
            // On frame 0 of each attack step except ATTACK_MAIN, registers Adjacent_Move so a skip
            // finishes the approach in a coroutine.
            if (playFrame == 0 && cardIndex < 5)
            {
                if( playStep != eBattle2PlayStep.eDIR_ATTACK_MAIN )
                {
                    cbStepSkip = Adjacent_Move;
                }
            }

            // 移動
            Vector3 tgtPos = mdlBody.transform.position + mdlBody.transform.forward * 30;
            // Lerp toward a point 30 ahead with t = deltaTime moves 30 × deltaTime per frame; at
            // 60 frames per second that is 0.5 units.
            mdlBody.transform.position = Vector3.Lerp(mdlBody.transform.position, tgtPos, Time.deltaTime);

            // 踏み台への当たり判定
            RaycastHit hitInfo;
            // Rays start 5 units above the body origin and point along the body's facing.
            Vector3 ray = mdlBody.transform.TransformDirection(Vector3.forward);
            // The own-team sandbag check comes first, so a sandbag within 2 units wins over an
            // enemy within 15.
            if (Physics.Raycast(mdlBody.transform.position + new Vector3(0, 5, 0), ray, out hitInfo, SANDBAG_FOWARD_LENGTH, layerMaskSelf) == true)
            {
                adjacentStep = eAdjacentStep.SANDBAG_RIDE;
                // Fixed target for both the ride and the jump.
                sandbagTgtPos = mdlBody.transform.position + mdlBody.transform.forward * 25;

                QueueAnime_Dono(QueueMode.PlayNow);
                charaMgr.StopLoopSe(teamNo, cardIndex);
                // The damage sound is reused here, delayed by 1 second.
                charaMgr.PlaySe(objSE, Battle2PlaySound.eSeList.eDAMAGE, teamNo, cardIndex, 1.0f);
            }
            // その他オブジェクトへの当たり判定
            else if (Physics.Raycast(mdlBody.transform.position + new Vector3(0, 5, 0), ray, out hitInfo, ETC_FOWARD_LENGTH, layerMaskEnemy) == true)
            {
                // An enemy within range ends the movement directly, skipping the sandbag steps.
                adjacentStep = eAdjacentStep.ATTACK;
                QueueAnime_Kamae(QueueMode.PlayNow);
                charaMgr.StopLoopSe(teamNo, cardIndex);
            }
        }

        /// <summary>
        /// Moves toward the sandbag target at half the run's lerp rate, and switches to the jump
        /// once 0.7 seconds have built up.
        /// </summary>
        void AdjacentMove_SandbagRide(int playFrame)
        {
            if (playFrame == 0 && cardIndex < 5)
            {
                if (playStep != eBattle2PlayStep.eDIR_ATTACK_MAIN)
                {
                    cbStepSkip = Adjacent_Move;
                }
            }

            // 踏み台
            mdlBody.transform.position = Vector3.Lerp(mdlBody.transform.position, sandbagTgtPos, Time.deltaTime * 0.5f);
            // Tested before the time is added, so the switch comes one call after the total passes
            // 0.7.
            if (adjacentStepFrame >= 0.7f)
            {
                adjacentStep = eAdjacentStep.SANDBAG_JUMP;
            }

            // The timer is not reset, so the jump step sees the time spent riding as well.
            adjacentStepFrame += Time.deltaTime;
        }

        /// <summary>
        /// Jump phase, timed by the same running total as the ride.
        /// </summary>
        void AdjacentMove_SandbagJump(int playFrame)
        {
            // jamp
            if (playFrame == 0 && cardIndex < 5)
            {
                if (playStep != eBattle2PlayStep.eDIR_ATTACK_MAIN)
                {
                    cbStepSkip = Adjacent_Move;
                }
            }

            // Up to 1.2 seconds the lerp rate grows with time; at 1.0 s each call covers 5% of the
            // remaining distance. Between 1.2 and 1.5 seconds nothing happens.
            if (adjacentStepFrame <= 1.2f)
            {
                mdlBody.transform.position = Vector3.Lerp(mdlBody.transform.position, sandbagTgtPos, adjacentStepFrame * 0.05f);
            }
            else if(1.5f <= adjacentStepFrame && adjacentStepFrame <= 2.0f)
            {
                // Enters MoveAfter on the first call where the total is 1.5 to 2.0 seconds; a
                // total that skips past 2.0 would leave the jump step there.
                adjacentStep = eAdjacentStep.MOVE_AFTER;
                QueueAnime_Run(QueueMode.PlayNow);
                charaMgr.PlaySe(objSE, Battle2PlaySound.eSeList.eFOOTSTEPS_GRASS, teamNo, cardIndex);
                
                // Rebuilds the enemy mask from zero with the same two layers, dropping any bits
                // that earlier Initialize calls piled up.
                layerMaskEnemy = 0;
                layerMaskEnemy |= 1 << (LayerMask.NameToLayer(teamNo == 0 ? "BG_B_dono" : "BG_A_dono"));
                layerMaskEnemy |= 1 << (LayerMask.NameToLayer(teamNo == 0 ? "BG_B_ita" : "BG_A_ita"));
            }

            adjacentStepFrame += Time.deltaTime;
        }

        /// <summary>
        /// Runs on after the jump. Only the enemy ray is cast, so the sandbag just crossed is not
        /// hit again.
        /// </summary>
        void AdjacentMove_MoveAfter(int playFrame)
        {
            if (playFrame == 0 && cardIndex < 5)
            {
                if (playStep != eBattle2PlayStep.eDIR_ATTACK_MAIN)
                {
                    cbStepSkip = Adjacent_Move;
                }
            }

            // after
            Vector3 tgtPos = mdlBody.transform.position + mdlBody.transform.forward * 30;
            mdlBody.transform.position = Vector3.Lerp(mdlBody.transform.position, tgtPos, Time.deltaTime);
          
            // その他オブジェクトへの当たり判定
            Vector3 ray = mdlBody.transform.TransformDirection(Vector3.forward);
            RaycastHit hitInfo;
            // Reaching the enemy also clears the skip callback, so a later skip does not start the
            // coroutine.
            if (Physics.Raycast(mdlBody.transform.position + new Vector3(0, 5, 0), ray, out hitInfo, ETC_FOWARD_LENGTH, layerMaskEnemy) == true)
            {
                adjacentStep = eAdjacentStep.ATTACK;
                // Clears the callback that this step set on frame 0.
                cbStepSkip = null;
                QueueAnime_Kamae(QueueMode.PlayNow);
                charaMgr.StopLoopSe(teamNo, cardIndex);
            }
        }

        /// <summary>
        /// Starts the run toward the enemy. The unit stands while running, and its squat state is
        /// saved for Result1.
        /// </summary>
        void Adjacent_Idle()
        {
            adjacentStep = eAdjacentStep.MOVE_BEFORE;
            PlayAnime_Run();
            charaMgr.PlaySe(objSE, Battle2PlaySound.eSeList.eFOOTSTEPS_GRASS, teamNo, cardIndex);

            // Saved before being cleared; Result1 copies bSquatTmp back into bSquat.
            bSquatTmp = bSquat;
            bSquat = false;
        }

        /// <summary>
        /// Skip callback that hands the rest of the approach to a coroutine.
        /// </summary>
        void Adjacent_Move()
        {
            // Hosted on charaMgr, so the coroutine runs on its own schedule apart from Exec.
            charaMgr.StartCoroutine(Adjacent_Move_Loop());
        }
        /// <summary>
        /// Every 0.05 seconds, moves 20 × deltaTime toward the facing direction until an enemy is
        /// within 15 units or playStep becomes RESULT1. Sandbags are not checked on this path.
        /// </summary>
        IEnumerator Adjacent_Move_Loop()
        {
            // 攻撃終了
            if (adjacentStep == eAdjacentStep.ATTACK)
            {
                // A unit that already reached the enemy needs no further movement.
                yield break;
            }

            while (true)
            {
                // playStep is only updated by Exec, so the loop ends after Exec has seen RESULT1.
                if (playStep == eBattle2PlayStep.eDIR_RESULT1)
                {
                    yield break;
                }

                // Each move uses the deltaTime of the frame the coroutine resumes on, while
                // resumes come only every 0.05 seconds.
                Vector3 tgtPos = mdlBody.transform.position + mdlBody.transform.forward * 20;
               
                mdlBody.transform.position = Vector3.Lerp(mdlBody.transform.position, tgtPos, Time.deltaTime);

                // その他オブジェクトへの当たり判定
                Vector3 ray = mdlBody.transform.TransformDirection(Vector3.forward);
                RaycastHit hitInfo;
                if (Physics.Raycast(mdlBody.transform.position + new Vector3(0, 5, 0), ray, out hitInfo, ETC_FOWARD_LENGTH, layerMaskEnemy) == true)
                {
                    adjacentStep = eAdjacentStep.ATTACK;
                    QueueAnime_Kamae(QueueMode.PlayNow);
                    charaMgr.StopLoopSe(teamNo, cardIndex);
                    yield break;
                }

                // Waits between moves instead of running every frame.
                yield return new WaitForSeconds(0.05f);
            }
        }

        /// <summary>
        /// Knockback drift for dead units; living units return at once.
        /// </summary>
        void DethAndFly()
        {
            if (bDead == false)
            {
                return;
            }

            // Adds the current knockback vector to the position, then shrinks it by 10%, so the
            // drift slows to a stop.
            mdlBody.transform.position += dethParam.move;
            dethParam.move *= 0.9f;
        }
        /// <summary>
        /// Spawns the shot effect at the muzzle and plays the shot sound that fits the arm type.
        /// Arm types not listed get neither.
        /// </summary>
        void SetBulletEffect()
        {
            // Team 1 faces the other way, so its bullet effects are reversed.
            bool bBulletReverse = teamNo == 1;
            Transform tranSetBullet = weapon.GetChildObject(OBJ_SET_BULLET);
            if (armyType == eUnitArm.eSCOUT)
            {
                effectMgr.SetBulletBa(tranSetBullet, bBulletReverse);
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_RIFLE, teamNo, cardIndex);
            }
            else if (armyType == eUnitArm.eTROOPER)
            {
                effectMgr.SetBulletAsDs(tranSetBullet, bBulletReverse, false);
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_SUB_MACHINEGUN, teamNo, cardIndex);
            }
            else if (armyType == eUnitArm.eGUNNER || armyType == eUnitArm.eHEAVYARMOR)
            {
                effectMgr.SetBulletAsDs(tranSetBullet, bBulletReverse, false);
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_MACHINEGUN, teamNo, cardIndex);
            }
            else if (armyType == eUnitArm.eLANCER)
            {
                effectMgr.SetBulletAt(tranSetBullet, bBulletReverse);
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_PANZER, teamNo, cardIndex);
            }
            else if (armyType == eUnitArm.eENGINEER || armyType == eUnitArm.eANTHEM)
            {
                effectMgr.SetBulletSu(tranSetBullet, bBulletReverse);
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_PISTOL, teamNo, cardIndex);
            }
            else if (armyType == eUnitArm.eSNIPER)
            {
                effectMgr.SetBulletSp(tranSetBullet, bBulletReverse);
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSHOT_SNIPER_RIFLE, teamNo, cardIndex);
            }
            else if (armyType == eUnitArm.eARMORTECH || armyType == eUnitArm.eFENCER)
            {
                // Armortech and fencer units get only a swing sound, delayed by the time set on
                // charaMgr, and no bullet effect.
                charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eSWING_SWORD, teamNo, cardIndex, charaMgr.技甲兵スイングSE遅延秒);
            }
            else if (armyType == eUnitArm.eV2)
            {
                 if (v2Type)
                 {
                   // Only this path keeps the spawned object, so Release can destroy it.
                   objBullet = effectMgr.SetBulletVal(tranSetBullet, bBulletReverse);
                   charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eVALKYRIA_SHOT2, teamNo, cardIndex);
                 }
                 else
                 {
                 effectMgr.SetBulletV2(tranSetBullet, bBulletReverse);
                 charaMgr.PlaySe(objSEWeapon, Battle2PlaySound.eSeList.eV2_SHOT, teamNo, cardIndex);
                 }
            }
        }

        /// <summary>
        /// Trooper and gunner fire in a loop: the attack clip is blended in, muzzle effect 1 closes
        /// the fire, and a looping sound must be stopped.
        /// </summary>
        bool IsLoopAttackAnim()
        {
            return (armyType == eUnitArm.eTROOPER || armyType == eUnitArm.eGUNNER);
        }
        /// <summary>
        /// Exact equality, so only a weapon whose attribute equals ADJACENT runs the approach
        /// movement.
        /// </summary>
        bool IsAdjacentArmy()
        {
            return weapon.GetAttribute() == nsWeapon.IWeapon.eAttributeBit.ADJACENT;
        }

        //-------------------- Animation管理 --------------------//
        void PlayAnime_Run()
        {
            // RUN is 2, the same index as V2_RUN, so both model types get their run clip.
            animPlayer.Play((int)eAnimType.RUN, AnimationPlayMode.Stop);            
        }
        /// <summary>
        /// Like the other helpers, picks the V2 clip first, then the squat clip if bSquat is set,
        /// and otherwise the standing clip.
        /// </summary>
        void PlayAnime_Kamae()
        {
            if(armyType == eUnitArm.eV2)
            {
                animPlayer.Play((int)eAnimType.V2_KAMAE, AnimationPlayMode.Mix);
            }
            else if (bSquat == true)
            {
                animPlayer.Play((int)eAnimType.SQUAT_KAMAE, AnimationPlayMode.Mix);
            }
            else
            {
                animPlayer.Play((int)eAnimType.KAMAE, AnimationPlayMode.Mix);
            }
        }
        void PlayAnime_Attack()
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.Play((int)eAnimType.V2_ATTACK, AnimationPlayMode.Mix);
            }
            else if (bSquat == true)
            { 
                animPlayer.Play((int)eAnimType.SQUAT_ATTACK, AnimationPlayMode.Mix);
            }
            else
            {
                animPlayer.Play((int)eAnimType.ATTACK, AnimationPlayMode.Mix);
            }
        }
        void PlayAnime_Fatigue()
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.Play((int)eAnimType.V2_FATIGUE, AnimationPlayMode.Mix);
            }
            else if (bSquat == true)
            {
                animPlayer.Play((int)eAnimType.SQUAT_FATIGUE, AnimationPlayMode.Mix);
            }
            else
            {
                animPlayer.Play((int)eAnimType.FATIGUE, AnimationPlayMode.Mix);
            }
        }
        void PlayAnime_Tobi()
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.Play((int)eAnimType.V2_TOBI, AnimationPlayMode.Stop);
            }
            else
            {
                // Non-V2 units crossfade into the death clip over 0.1 seconds and stop every other
                // clip.
                animPlayer.PlayCrossFade((int)eAnimType.TOBI, DELAY_TIME_SE_RELOAD, PlayMode.StopAll);
            }
        }

        /// <summary>
        /// V2 and squat idles crossfade in 0.01 seconds and the standing idle in 0.2; all stop the
        /// other clips.
        /// </summary>
        void QueueAnime_Idle(QueueMode mode)
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.V2_IDLE, 0.01f, mode, PlayMode.StopAll);
            }
            else if (bSquat == true)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.SQUAT_IDLE, 0.01f, mode, PlayMode.StopAll);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.IDLE, 0.2f, mode, PlayMode.StopAll);
            }
        }
        //ヴァルキリー終了後にプレイヤーたちが同じ待機モーションになるのがきれいじゃないので、
        //ゆっくりにしていろいろ回避する処置
        void QueueAnime_IdleSlow(QueueMode mode)
        {
            // Same choice as QueueAnime_Idle, but every variant uses the slower 0.2 second
            // crossfade.
            if(armyType == eUnitArm.eV2)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.V2_IDLE, 0.2f, mode, PlayMode.StopAll);
            }
            else if(bSquat == true)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.SQUAT_IDLE, 0.2f, mode, PlayMode.StopAll);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.IDLE, 0.2f, mode, PlayMode.StopAll);
            }
        }
        /// <summary>
        /// Queued without a stop mode, unlike most helpers here.
        /// </summary>
        void QueueAnime_Run(QueueMode mode)
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.V2_RUN, 0.5f, mode);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.RUN, 0.5f, mode);                
            }
        }
        /// <summary>
        /// The squat and standing branches both queue DONO, so bSquat does not change the clip.
        /// </summary>
        void QueueAnime_Dono(QueueMode mode)
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.V2_DONO, 0.2f, mode, PlayMode.StopAll);
            }
            else if(bSquat == true)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.DONO, 0.2f, mode, PlayMode.StopAll);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.DONO, 0.2f, mode, PlayMode.StopAll);
            }
        }
        /// <summary>
        /// The 0.001 second crossfade makes the aim pose almost instant.
        /// </summary>
        void QueueAnime_Kamae(QueueMode mode)
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.V2_KAMAE, 0.001f, mode, PlayMode.StopAll);
            }
            else if (bSquat == true)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.SQUAT_KAMAE, 0.001f, mode, PlayMode.StopAll);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.KAMAE, 0.001f, mode, PlayMode.StopAll);
            }
        }

        /// <summary>
        /// KAMAE is 8, which equals V2_KAMAE_LOOP, so queued after a V2 kamae this plays the V2
        /// loop clip.
        /// </summary>
        void QueueAnime_KamaeLoop(QueueMode mode)
        {
            animPlayer.SetCrossFadeQueue((int)eAnimType.KAMAE, 0.001f, mode, PlayMode.StopAll);
        }
        
        void QueueAnime_KamaeOff(QueueMode mode)
        {
            animPlayer.SetCrossFadeQueue((int)eAnimType.V2_KAMAE_OFF, 0.001f, mode, PlayMode.StopAll);
        }

        void QueueAnime_Attack(QueueMode mode)
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.V2_ATTACK, DELAY_TIME_SE_RELOAD, mode, PlayMode.StopAll);
            }
            else if (bSquat == true)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.SQUAT_ATTACK, DELAY_TIME_SE_RELOAD, mode, PlayMode.StopAll);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.ATTACK, DELAY_TIME_SE_RELOAD, mode, PlayMode.StopAll);
            }
        }
        /// <summary>
        /// For V2 units the mode argument is ignored: KAMAE_OFF is always queued after the other
        /// clips, without a crossfade.
        /// </summary>
        void QueueAnime_End(QueueMode mode)
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.SetQueue((int)eAnimType.V2_KAMAE_OFF, QueueMode.CompleteOthers);
            }
            else if (bSquat == true)
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.SQUAT_END, DELAY_TIME_SE_RELOAD, mode, PlayMode.StopAll);
            }
            else
            {
                animPlayer.SetCrossFadeQueue((int)eAnimType.END, DELAY_TIME_SE_RELOAD, mode, PlayMode.StopAll);
            }
        }
        void QueueAnime_StandToSquat(QueueMode mode)
        {
            // Queued before the squat idle in SquatAndIdleMainCard.
            animPlayer.SetCrossFadeQueue((int)eAnimType.STAND2SQUAT, DELAY_TIME_SE_RELOAD, mode, PlayMode.StopAll);
        }
        /// <summary>
        /// Full weight blend of the attack clip, used by the loop-fire types so firing overlays the
        /// running pose.
        /// </summary>
        void BlendAnime_Attack()
        {
            if (armyType == eUnitArm.eV2)
            {
                animPlayer.PlayBlend((int)eAnimType.V2_ATTACK, 1.0f);
            }
            else if (bSquat == true)
            {
                animPlayer.PlayBlend((int)eAnimType.SQUAT_ATTACK, 1.0f);
            }
            else
            {
                animPlayer.PlayBlend((int)eAnimType.ATTACK, 1.0f);
            }
        }

        /// <summary>
        /// Checks the attack clip variant that PlayAnime_Attack would play for the current arm type
        /// and squat state.
        /// </summary>
        bool IsPlayAnime_Attack()
        {
            if (armyType == eUnitArm.eV2)
            {
                return animPlayer.IsPlay((int)eAnimType.V2_ATTACK);
            }
            if (bSquat == true)
            {
                return animPlayer.IsPlay((int)eAnimType.SQUAT_ATTACK);
            }
            return animPlayer.IsPlay((int)eAnimType.ATTACK);
        }
        bool IsPlayAnime_End()
        {
            if (armyType == eUnitArm.eV2)
            {
                return animPlayer.IsPlay((int)eAnimType.V2_END);
            }
            else if (bSquat == true)
            {
                return animPlayer.IsPlay((int)eAnimType.SQUAT_END);
            }
            return animPlayer.IsPlay((int)eAnimType.END);
        }
        bool IsPlayAnime_Idle()
        {
            if (armyType == eUnitArm.eV2)
            {
                return animPlayer.IsPlay((int)eAnimType.V2_IDLE);
            }
            else if (bSquat == true)
            {
                return animPlayer.IsPlay((int)eAnimType.SQUAT_IDLE);
            }
            return animPlayer.IsPlay((int)eAnimType.IDLE);
        }
    }
}
