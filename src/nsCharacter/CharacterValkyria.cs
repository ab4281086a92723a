/*
 * Drives one battle unit that turns into a Valkyria form, reacting each frame to the play step
 * that Battle2PlayMain reports. Setup has a set order: Initialize binds the model, animation,
 * collider and tag, SetWeapon and SetShadow attach parts under the body, and SetRefer then creates
 * the sound emitters and loads the weapon timing. Exec reads the current step and calls the
 * matching entry in a delegate table. Each phase therefore runs in its own step: the
 * transformation, the potential and friend effects, the attack loop and the result cleanup.
 * Stance, reload, death and transformed flags carry over between steps, and a skip request runs a
 * stored callback once.
 */
using UnityEngine;

using nsCharacter;
using nsWeapon;
using nsBattle2;
using nsResource;
using nsCommon;
using nsEffect;

namespace nsCharacter
{
    /// <summary>
    /// Handlers read teamNo and cardIndex to decide whether this unit reacts in a step, so one
    /// class serves both teams and every card slot.
    /// </summary>
    public class CharacterValkyria : ICharacter
    {
        #region 定数

        /// <summary>
        /// Animation slots are passed to AnimationControl by their integer value, so the order of
        /// the members is the index each clip is played by.
        /// </summary>
        private enum eAnimType
        {
            IDLE = 0,
            WALK,
            RUN,
            DONO,
            TOBI,
            DOWN,
            END,
            KAMAE,         // 待機の構え
            KAMAE_LOOP,
            STANDUP,
            FATIGUE,
            ATTACK,
            SUB_KAMAE,     // 随伴時の構え
            SUB_ATTACK,
            START,

            ANIM_NUM,
            NONE,
        }
        /// <summary>
        /// Child path under the body where SetWeapon attaches the weapon.
        /// </summary>
        private const string NODE_WEAPON_ATTACH = "Waist1/Spine1/weapon_attach1";
        /// <summary>
        /// Weapon child that the weapon sound emitter is parented to and from which normal bullets
        /// are spawned.
        /// </summary>
        private const string OBJ_SET_BULLET     = "eff_main1";

        /// <summary>
        /// Body child that SetRefer parents the body sound emitter to.
        /// </summary>
        private const string OBJ_WAIST = "Waist1";
        #endregion 定数

        #region 構造体

        /// <summary>
        /// Knock-back state set once on death: the random yaw in degrees and the per-frame
        /// displacement that DethAndFly applies and then shrinks.
        /// </summary>
        private struct DethParam
        {
            public float dir;
            public Vector3 move;
        }

        #endregion 構造体

        #region 変数定義

        /// <summary>
        /// One-shot action installed when this unit's transformation step starts; Exec runs and
        /// clears it on a skip request, and the attack-after and result steps drop it.
        /// </summary>
        private System.Action cbStepSkip;
        
        private Battle2PlayMain playMain;
        private CharacterManager charaMgr;
        private EffectManager effectMgr;

        /// <summary>
        /// Handlers are indexed by (int)eBattle2PlayStep, so the 39 entries must stay in the enum's
        /// order; a step value of 39 or more throws IndexOutOfRangeException in Exec.
        /// </summary>
        private System.Action[] dlgPlayStepList;

        private GameObject objSE;
        private GameObject objSEWeapon;
        /// <summary>
        /// Holds the latest bullet spawned by SetBulletEffect; each normal shot overwrites it, and
        /// Release destroys whichever one is still held.
        /// </summary>
        private GameObject objBullet;

        private IEffect effShadow;
        private IWeapon weapon;

        private WeaponParam weaponParamInit;        // 銃のパラメータ(初期化時)
        /// <summary>
        /// AttackMainCard counts attackFreq and reloadInterval down here and restores them from
        /// weaponParamInit when a reload finishes.
        /// </summary>
        private WeaponParam weaponParamNow;         // 銃のパラメータ(現在)
        private DethParam dethParam;                // 敵キャラ死亡時の処理

        private Transform trsBody;

        private eBattle2PlayStep playStep;          // プレイ段階

        private bool bInit;
        /// <summary>
        /// Set while the ready pose is up and cleared when the shots run out; the attack-after step
        /// reads it to play the closing pose.
        /// </summary>
        private bool bStance;

        private bool bReload;                       // 弾倉交換中

        /// <summary>
        /// Set on the death frame; after that AttackMainCard returns at once and DethAndFly moves
        /// the body.
        /// </summary>
        private bool bDead;

        private bool bPotential;                    // ポテンシャル発動演出状態
        private bool bFriend;                       // フレンド発動演出状態

        private bool bChangedValkyria;              // ヴァルキリー変身済み

        private int stanceIntervalFrame;

        /// <summary>
        /// ID of the running aura effect, or int.MinValue when there is none; Release and the death
        /// frame delete it only when it differs from that sentinel.
        /// </summary>
        private int auraEffectID;

        /// <summary>
        /// Variant read in SetRefer; OPEN_FIRE switches the aura, the sounds and the bullet effect,
        /// and any other value uses the normal ones.
        /// </summary>
        private eChangeForm changeForm; 

        #endregion 変数定義

        #region 関数

        // コンストラクタ
        public CharacterValkyria()
        {
            this.weapon = null;

            //Battleシーンのみのチェック
            if (Application.loadedLevelName == "Battle")
            {
                // charaMgr and effectMgr come only from this lookup; outside the Battle level, or
                // when BattleScene lacks a component, they stay null and only an error is logged.
                GameObject obj = GameObject.Find("BattleScene");
                if (obj != null)
                {
                    this.charaMgr = obj.GetComponent<CharacterManager>();
                    this.effectMgr = obj.GetComponent<EffectManager>();
                }
                if ((this.charaMgr == null) || (this.effectMgr == null))
                {
                    Common.DebugLogError("Battleシーン用GameObjectが見つかりませんでした.");
                }
            }

            this.bInit = false;

            changeForm = eChangeForm.NONE;

            // Slots 0–14 and 35–38 do nothing. Slots 15–19 and 21–25 hold the per-card
            // transformation handlers that skip team B and team A respectively. Slots 20 and 26
            // play the potential effect, 27–28 the friend effect, 29–33 the attack steps and 34
            // the result.
            dlgPlayStepList = new System.Action[] {
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                PlayStep_ValkyriaA1,
                PlayStep_ValkyriaA2,
                PlayStep_ValkyriaA3,
                PlayStep_ValkyriaA4,
                PlayStep_ValkyriaA5,
                PlayStep_Pote1,
                PlayStep_ValkyriaB1,
                PlayStep_ValkyriaB2,
                PlayStep_ValkyriaB3,
                PlayStep_ValkyriaB4,
                PlayStep_ValkyriaB5,
                PlayStep_Pote2,
                PlayStep_Friend1,
                PlayStep_Friend2,
                PlayStep_AttackStart,
                PlayStep_SubUnit1,
                PlayStep_SubUnit2,
                PlayStep_AttackMain,
                PlayStep_AttackAfter,
                PlayStep_Result1,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
            };
        }

        #region 基底クラスのメンバ関数

        /// <summary>
        /// Must run before SetWeapon, SetShadow and SetRefer, which all read trsBody.
        /// </summary>
        public override void Initialize(GameObject body, GameObject head, int team, int index)
        {
            // Runs first because it sets mdlBody and animPlayer, which the rest of this method
            // uses.
            base.Initialize(body, head, team, index);

            this.bPotential = false;
            this.bFriend = false;

            // No aura exists yet, so Release will skip deleting one.
            this.auraEffectID = int.MinValue;

            // A separate head model is reparented under the neck node, and its Spine_head child is
            // moved onto the body's spine. The head must contain that child: FindChild returns
            // null otherwise and the parent assignment would throw.
            if (head != null)
            {
                head.transform.parent = this.mdlBody.transform.FindChild(ICharacter.NODE_NECK);
                Transform spine = this.mdlBody.transform.FindChild(ICharacter.NODE_SPINE);
                Transform child = head.transform.FindChild("Spine_head");
                child.parent = spine;
            }

            InitAnimation();
            SetCollision();
            SetTag();

            // Cached body transform; SetWeapon, SetShadow and SetRefer find their attach points
            // through it.
            this.trsBody = this.mdlBody.transform;
            
            // Enables Exec; Release clears it again.
            this.bInit = true;

            this.bChangedValkyria = false;

            this.cbStepSkip = null;
        }

        /// <summary>
        /// Reuses an existing IWeapon on later calls, re-initialising it with the new model and
        /// attaching it at NODE_WEAPON_ATTACH. Must come before SetRefer, which parents a sound
        /// emitter to the weapon's bullet child.
        /// </summary>
        public override void SetWeapon(GameObject bodyWeapon, GameObject bodyEffect, WeaponResource.eType type, int type2)
        {
            if (this.weapon == null)
            {
                this.weapon = new IWeapon();
            }

            this.weapon.Initialize(bodyWeapon);
            this.weapon.SetRootObject(this.trsBody.FindChild(CharacterValkyria.NODE_WEAPON_ATTACH));
            this.weapon.SetAttribute(type);
            this.weapon.SetEffect(bodyEffect);
        }

        /// <summary>
        /// Reuses an existing shadow effect on later calls and parents it to the body transform.
        /// </summary>
        public override void SetShadow(GameObject bodyShadow)
        {
            if (this.effShadow == null)
            {
                this.effShadow = new IEffect();
            }

            this.effShadow.Initialize(bodyShadow);
            this.effShadow.SetRootObject(this.trsBody, false);
        }

        #region SetRefer

        /// <summary>
        /// obj1 must be the Battle2PlayMain, and the weapon must already be set, since the weapon
        /// emitter is parented to its bullet child.
        /// </summary>
        public override void SetRefer(object obj1, object obj2)
        {
            this.playMain = (Battle2PlayMain)obj1;

            UnityResourceBase rsbObj;
            // Entry 0 of the battle sound container becomes the body emitter and entry 2 the
            // weapon emitter. Both are registered with the play sound system under this unit's
            // team and card, so later SE calls can target them.
            rsbObj = Common.GetResources().Container(UnityResources.eType.BATTLE_SOUND);

            this.objSE = Object.Instantiate(rsbObj.Data(0).Obj) as GameObject;
            this.objSE.transform.parent = this.trsBody.FindChild(CharacterValkyria.OBJ_WAIST);
            this.objSE.transform.localPosition = Vector3.zero;
            this.objSE.transform.localRotation = Quaternion.identity;
            this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetObjAdr(this.objSE, (short)teamNo, (short)cardIndex);

            this.objSEWeapon = Object.Instantiate(rsbObj.Data(2).Obj) as GameObject;
            this.objSEWeapon.transform.parent = this.weapon.GetChildObject(OBJ_SET_BULLET);
            this.objSEWeapon.transform.localPosition = Vector3.zero;
            this.objSEWeapon.transform.localRotation = Quaternion.identity;
            this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetObjAdr(this.objSEWeapon, (short)teamNo, (short)cardIndex);

            // 武器情報取得
            int nWeaponTableNo = this.playMain.Battle2PlayMainGetWeapon(teamNo, cardIndex);
            // Row nWeaponTableNo of the attack table supplies four columns in order: wait frame,
            // attack interval, attack count consumed per shot, and reload length in frames.
            this.weaponParamInit.waitAttackFrame = nsCardParam2.WeaponDataImport.m_WeaponAttackData[nWeaponTableNo, 0];
            this.weaponParamInit.attackInterval = nsCardParam2.WeaponDataImport.m_WeaponAttackData[nWeaponTableNo, 1];
            this.weaponParamInit.attackFreq = nsCardParam2.WeaponDataImport.m_WeaponAttackData[nWeaponTableNo, 2];
            this.weaponParamInit.reloadInterval = nsCardParam2.WeaponDataImport.m_WeaponAttackData[nWeaponTableNo, 3];
            // Current values start equal to the initial ones; AttackMainCard counts weaponParamNow
            // down and refills it from weaponParamInit after each reload.
            this.weaponParamNow = weaponParamInit;

            // The returned int is cast to eChangeForm and picks the aura and bullet variants used
            // by the ChangeValkyria methods and SetBulletEffect.
            this.changeForm	= (eChangeForm)this.playMain.Battle2PlayMainChkNeedDirAttackValkyria( this.teamNo, this.cardIndex );
        }

        #endregion SetRefer

        #endregion 基底クラスのメンバ関数

        #region 自身のメンバ関数

        /// <summary>
        /// Shows or hides the body, weapon and shadow together; weapon and effShadow must already
        /// be set, as both are used without a check.
        /// </summary>
        public void SetActiveFlag(bool flag, bool bEffect)
        {
            this.mdlBody.SetActiveRecursively(flag);
            this.weapon.SetActiveFlagRecursive(flag, bEffect);
            this.effShadow.SetActiveFlagRecursive(flag);
        }

        #endregion 自身のメンバ関数

        #region 基底クラスのメンバ関数2

        /// <summary>
        /// Tears down in order: aura, shadow, weapon, last bullet, then the body through
        /// base.Release. Clearing bInit afterwards makes Exec return immediately, so the result
        /// step can call this from inside Exec.
        /// </summary>
        public override void Release()
        {
            if (auraEffectID != int.MinValue)
            {
                effectMgr.DeleteEffectFromID(auraEffectID);
                auraEffectID = int.MinValue;
            }

            if (this.effShadow != null)
            {
                this.effShadow.Release();
                this.effShadow = null;
            }

            if (this.weapon != null)
            {
                this.weapon.Release();
                this.weapon = null;
            }

            if( this.objBullet != null ){
                GameObject.Destroy( this.objBullet );
                this.objBullet = null;
            }

            base.Release();

            this.bInit = false;
        }

        /// <summary>
        /// Called once per frame. Reads the current play step and runs its handler. On a skip
        /// request it then fires the stored skip callback once and clears it, so it cannot fire
        /// again.
        /// </summary>
        public override void Exec()
        {
            if (this.bInit == false)
            {
                return;
            }

            this.playStep = this.playMain.Battle2PlayMainGetPlayStep();

            // The result handler can call Release here and then clears cbStepSkip itself, leaving
            // nothing for the skip check below to run.
            this.dlgPlayStepList[(int)this.playStep]();

            if (this.playMain.Battle2PlayMainGetDirSkipReq1())
            {
                if( this.cbStepSkip != null ){
                    this.cbStepSkip();
                    this.cbStepSkip = null;
                }
            }
        }

        #endregion 基底クラスのメンバ関数

        #region privateメンバ関数
        
        /// <summary>
        /// Gives ATTACK and END priority 3, DONO 4, and TOBI, DOWN and STANDUP 5, leaving the other
        /// clips at AnimationControl's default, then starts IDLE.
        /// </summary>
        private void InitAnimation()
        {
            this.animPlayer.SetPriority((int)eAnimType.ATTACK, 3);
            this.animPlayer.SetPriority((int)eAnimType.END, 3);
            this.animPlayer.SetPriority((int)eAnimType.DONO, 4);
            this.animPlayer.SetPriority((int)eAnimType.TOBI, 5);
            this.animPlayer.SetPriority((int)eAnimType.DOWN, 5);
            this.animPlayer.SetPriority((int)eAnimType.STANDUP, 5);
            this.animPlayer.Play((int)eAnimType.IDLE);
        }

		private void SetCollision()
		{
			// Trigger box of 6×15×10 units centred 8 units above the body origin. The layer name
			// is one string for team A and the other for every other team value.
			BoxCollider col = this.mdlBody.AddComponent<BoxCollider>();
			col.isTrigger = true;
			col.center = new Vector3( 0, 8.0f, 0 );
            col.size   = new Vector3(6.0f, 15.0f, 10.0f);
            this.mdlBody.layer = LayerMask.NameToLayer(teamNo == (int)CharacterManager.eTeam.A ? "BG_A_ita" : "BG_B_ita");
		}

        private void SetTag()
        {
            // Only cards below TEAM_MEMBER get a team tag; other indices keep the model's existing
            // tag.
            if (this.cardIndex < CharacterManager.TEAM_MEMBER)
            {
                this.mdlBody.tag = (this.teamNo == (int)CharacterManager.eTeam.A ? "Battle_TeamA" : "Battle_TeamB");
            }
        }
        
        #endregion privateメンバ関数

        #region dlgPlayStep

        /// <summary>
        /// Handler for steps this class does not react to.
        /// </summary>
        private void Step_None(){
        }

        /// <summary>
        /// Transformation for card 0 of any team other than B. When the step counter is 0 it
        /// installs the skip callback. When the counter reaches the fade-start frame plus the
        /// fade-in seconds scaled by 30, it plays the full transformation. Example: start 10 and
        /// fade-in 1.5 s give frame 10 + 45 = 55; 1.55 s gives 46, because the cast truncates 46.5.
        /// The full and skip versions share bChangedValkyria, so only the first one to run takes
        /// effect.
        /// </summary>
        private void PlayStep_ValkyriaA1(){
            if( this.teamNo == (int)CharacterManager.eTeam.B ){
                return;
            }

            if( this.cardIndex != 0 ){
                return;
            }

            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaA;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaA();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaA1, for card 1.
        /// </summary>
        private void PlayStep_ValkyriaA2(){
            if( this.teamNo == (int)CharacterManager.eTeam.B ){
                return;
            }

            if( this.cardIndex != 1 ){
                return;
            }

            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaA;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaA();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaA1, for card 2.
        /// </summary>
        private void PlayStep_ValkyriaA3(){
            if( this.teamNo == (int)CharacterManager.eTeam.B ){
                return;
            }

            if( this.cardIndex != 2 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaA;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaA();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaA1, for card 3.
        /// </summary>
        private void PlayStep_ValkyriaA4(){
            if( this.teamNo == (int)CharacterManager.eTeam.B ){
                return;
            }

            if( this.cardIndex != 3 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaA;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaA();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaA1, for card 4.
        /// </summary>
        private void PlayStep_ValkyriaA5(){
            if( this.teamNo == (int)CharacterManager.eTeam.B ){
                return;
            }

            if( this.cardIndex != 4 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaA;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaA();
            }
        }

        /// <summary>
        /// Mirror of PlayStep_ValkyriaA1 for card 0 of any team other than A, using the B
        /// transformation, which also turns the body around.
        /// </summary>
        private void PlayStep_ValkyriaB1(){
            if( this.teamNo == (int)CharacterManager.eTeam.A ){
                return;
            }

            if( this.cardIndex != 0 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaB;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaB();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaB1, for card 1.
        /// </summary>
        private void PlayStep_ValkyriaB2(){
            if( this.teamNo == (int)CharacterManager.eTeam.A ){
                return;
            }

            if( this.cardIndex != 1 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaB;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaB();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaB1, for card 2.
        /// </summary>
        private void PlayStep_ValkyriaB3(){
            if( this.teamNo == (int)CharacterManager.eTeam.A ){
                return;
            }

            if( this.cardIndex != 2 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaB;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaB();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaB1, for card 3.
        /// </summary>
        private void PlayStep_ValkyriaB4(){
            if( this.teamNo == (int)CharacterManager.eTeam.A ){
                return;
            }

            if( this.cardIndex != 3 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaB;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaB();
            }
        }

        /// <summary>
        /// Same as PlayStep_ValkyriaB1, for card 4.
        /// </summary>
        private void PlayStep_ValkyriaB5(){
            if( this.teamNo == (int)CharacterManager.eTeam.A ){
                return;
            }

            if( this.cardIndex != 4 ){
                return;
            }
            
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( nCntPlayStep == 0 ){
                cbStepSkip = ChangeSkipValkyriaB;
            }

            if( nCntPlayStep == charaMgr.valkyriaFadeStartFrame + (int)(charaMgr.valkyriaFadeInSec * 30.0f) ){
	            ChangeValkyriaB();
            }
        }

        /// <summary>
        /// Potential effect for any card of a team other than B. It plays at most once per unit,
        /// because bPotential stays set afterwards.
        /// </summary>
        private void PlayStep_Pote1(){
            if( this.teamNo == (int)CharacterManager.eTeam.B ){
                return;
            }

            if( this.playMain.Battle2PlayMainGetPotentialActivation(this.teamNo, this.cardIndex) && !this.bPotential ){
                int nPoteLv = this.playMain.Battle2PlayMainGetPotentialLevel(this.teamNo, this.cardIndex);

                // Levels 0–4 pick the first effect, 5–9 the second, and anything else, negatives
                // and 10 or more included, the third; level 7, for example, gives SetPotentialUp2.
                if (0 <= nPoteLv && nPoteLv <= 4)
                {
                    this.effectMgr.SetPotentialUp1(this.trsBody);
                }
                else if (5 <= nPoteLv && nPoteLv <= 9)
                {
                    this.effectMgr.SetPotentialUp2(this.trsBody);
                }
                else
                {
                    this.effectMgr.SetPotentialUp3(this.trsBody);
                }

                this.bPotential = true;
            }
        }

        /// <summary>
        /// Same as PlayStep_Pote1, for teams other than A.
        /// </summary>
        private void PlayStep_Pote2(){
            if( this.teamNo == (int)CharacterManager.eTeam.A ){
                return;
            }

            if( this.playMain.Battle2PlayMainGetPotentialActivation(this.teamNo, this.cardIndex) && !this.bPotential ){
                int nPoteLv = this.playMain.Battle2PlayMainGetPotentialLevel(this.teamNo, this.cardIndex);

                if (0 <= nPoteLv && nPoteLv <= 4)
                {
                    this.effectMgr.SetPotentialUp1(this.trsBody);
                }
                else if (5 <= nPoteLv && nPoteLv <= 9)
                {
                    this.effectMgr.SetPotentialUp2(this.trsBody);
                }
                else
                {
                    this.effectMgr.SetPotentialUp3(this.trsBody);
                }

                this.bPotential = true;
            }
        }

        /// <summary>
        /// Friend effect, played at most once per unit through bFriend; because of the team guard,
        /// the second argument is always false here.
        /// </summary>
        private void PlayStep_Friend1(){
            if (this.teamNo == (int)CharacterManager.eTeam.B)
            {
                return;
            }

            if (this.playMain.Battle2PlayMainGetFriendActivation(this.teamNo, this.cardIndex) > 0 && !this.bFriend)
            {
                this.effectMgr.SetFriendArmy(this.trsBody, (this.teamNo == (int)CharacterManager.eTeam.B));

                this.bFriend = true;
            }
        }

        /// <summary>
        /// Same as PlayStep_Friend1, for teams other than A; the flag argument is true when the
        /// unit is team B.
        /// </summary>
        private void PlayStep_Friend2(){
            if (this.teamNo == (int)CharacterManager.eTeam.A)
            {
                return;
            }

            if (this.playMain.Battle2PlayMainGetFriendActivation(this.teamNo, this.cardIndex) > 0 && !this.bFriend)
            {
                this.effectMgr.SetFriendArmy(this.trsBody, (this.teamNo == (int)CharacterManager.eTeam.B));

                this.bFriend = true;
            }
        }

        /// <summary>
        /// Passes the battle's attack-direction counter to AttackMainCard as the current battle
        /// frame.
        /// </summary>
        private void PlayStep_AttackStart(){
            int nCntDirAttack = this.playMain.Battle2PlayMainGetCntAttackDir();
            
            AttackMainCard( nCntDirAttack );
        }

        private void PlayStep_SubUnit1(){
            // Runs the same per-frame attack and knock-back as the main attack step.
            PlayStep_AttackMain();

            if( this.teamNo != (int)CharacterManager.eTeam.A ){
                return;
            }
        }
        
        private void PlayStep_SubUnit2(){
            // Runs the same per-frame attack and knock-back as PlayStep_SubUnit1.
            PlayStep_AttackMain();

            if( this.teamNo != (int)CharacterManager.eTeam.B ){
                return;
            }
        }

        /// <summary>
        /// AttackMainCard chooses death, stance or firing for this frame; DethAndFly then moves the
        /// body if the unit has died.
        /// </summary>
        private void PlayStep_AttackMain(){
            int nCntDirAttack = this.playMain.Battle2PlayMainGetCntAttackDir();
            
            AttackMainCard( nCntDirAttack );
            
            this.DethAndFly();
        }

        /// <summary>
        /// Drops any pending skip callback and keeps a dead unit sliding. For a living team card
        /// still in stance, plays END then IDLE when the step counter is 0.
        /// </summary>
        private void PlayStep_AttackAfter(){
            this.cbStepSkip = null;

            this.DethAndFly();

            if (this.bDead){
                return;
            }

            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();

            if( this.cardIndex < CharacterManager.TEAM_MEMBER ){
                if( this.bStance && nCntPlayStep == 0 )
                {
                    this.QueueAnime_End( QueueMode.CompleteOthers );
                    this.QueueAnime_Idle( QueueMode.CompleteOthers );
                }
            }
        }
        
        /// <summary>
        /// On frame 4 of the result step, whether this unit's team won or lost, the loop SE is
        /// stopped and the unit released; Exec returns early on every frame after that.
        /// </summary>
        private void PlayStep_Result1(){
            int nCntPlayStep = this.playMain.Battle2PlayMainGetCntPlayStep();
            
            int nWinTeamNo = Battle2SettingMain.Battle2SettingMainGetWinTeamNo();
            if( nWinTeamNo == this.teamNo ){
	            if( nCntPlayStep == 4 ){
                    this.charaMgr.StopLoopSe(this.teamNo, this.cardIndex);
		            this.Release();
	            }
            }
            else{
                if (nCntPlayStep == 4)
                {
                    this.charaMgr.StopLoopSe(this.teamNo, this.cardIndex);
	                this.Release();
                }
            }

            this.cbStepSkip = null;
        }

        /// <summary>
        /// Full transformation. Shows the unit with weapon effects off, starts the aura chosen by
        /// changeForm with its matching SE, and keeps the aura ID for later removal. Then plays
        /// START followed by IDLE and the sword-swing SE. bChangedValkyria makes any second call do
        /// nothing.
        /// </summary>
        private void ChangeValkyriaA()
        {
            if( this.bChangedValkyria ){
                return;
            }

            this.SetActiveFlag( true, true );
            this.weapon.StopEffect();
            if( this.changeForm == eChangeForm.OPEN_FIRE ){
                this.auraEffectID = effectMgr.SetOperFireAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eOPEN_FIRE_CHARGE, (short)this.teamNo, (short)this.cardIndex);
            }
            else{
                this.auraEffectID = effectMgr.SetValkyriaAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eVALKYRIA_AURA, (short)this.teamNo, (short)this.cardIndex);
            }
	        this.animPlayer.Play( (int)eAnimType.START );
	        this.QueueAnime_Idle( QueueMode.CompleteOthers );
            this.charaMgr.PlaySe(this.objSEWeapon, Battle2PlaySound.eSeList.eSWING_SWORD, this.teamNo, this.cardIndex, 1.0f);

            this.bChangedValkyria = true;
        }

        /// <summary>
        /// Skip version of ChangeValkyriaA: same visibility, aura and aura SE, but goes straight to
        /// IDLE without START or the swing SE.
        /// </summary>
        private void ChangeSkipValkyriaA()
        {
            if( this.bChangedValkyria ){
                return;
            }

            this.SetActiveFlag( true, true );
            this.weapon.StopEffect();
            if( this.changeForm == eChangeForm.OPEN_FIRE ){
                this.auraEffectID = effectMgr.SetOperFireAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eOPEN_FIRE_CHARGE, (short)this.teamNo, (short)this.cardIndex);
            }
            else{
                this.auraEffectID = effectMgr.SetValkyriaAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eVALKYRIA_AURA, (short)this.teamNo, (short)this.cardIndex);
            }
	        this.QueueAnime_Idle( QueueMode.PlayNow );

            this.bChangedValkyria = true;
        }

        /// <summary>
        /// ChangeValkyriaA plus a 180-degree turn about the vertical axis before START plays.
        /// </summary>
        private void ChangeValkyriaB()
        {
            if( this.bChangedValkyria ){
                return;
            }

		    this.SetActiveFlag( true, true );
            this.weapon.StopEffect();
            if( this.changeForm == eChangeForm.OPEN_FIRE ){
                this.auraEffectID = effectMgr.SetOperFireAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eOPEN_FIRE_CHARGE, (short)this.teamNo, (short)this.cardIndex);
            }
            else{
                this.auraEffectID = effectMgr.SetValkyriaAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eVALKYRIA_AURA, (short)this.teamNo, (short)this.cardIndex);
            }
		    this.trsBody.Rotate( Vector3.up, 180 );
		    this.animPlayer.Play( (int)eAnimType.START );
		    this.QueueAnime_Idle( QueueMode.CompleteOthers );
            this.charaMgr.PlaySe(this.objSEWeapon, Battle2PlaySound.eSeList.eSWING_SWORD, this.teamNo, this.cardIndex, 1.0f);

            this.bChangedValkyria = true;
        }

        /// <summary>
        /// Skip version of ChangeValkyriaB: makes the same 180-degree turn but goes straight to
        /// IDLE.
        /// </summary>
        private void ChangeSkipValkyriaB()
        {
            if( this.bChangedValkyria ){
                return;
            }

		    this.SetActiveFlag( true, true );
            this.weapon.StopEffect();
            if( this.changeForm == eChangeForm.OPEN_FIRE ){
                this.auraEffectID = effectMgr.SetOperFireAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eOPEN_FIRE_CHARGE, (short)this.teamNo, (short)this.cardIndex);
            }
            else{
                this.auraEffectID = effectMgr.SetValkyriaAura(this.trsBody);
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSE, Battle2PlaySound.eSeList.eVALKYRIA_AURA, (short)this.teamNo, (short)this.cardIndex);
            }
		    this.trsBody.Rotate( Vector3.up, 180 );
		    this.QueueAnime_Idle( QueueMode.PlayNow );

            this.bChangedValkyria = true;
        }

        #endregion dlgPlayStep

		#region アニメ処理

        /// <summary>
        /// Compares battleFrame with frames from Battle2PlayMain for this team and card. The death
        /// frame wins first, then the stance frame or a skip-next request while not in stance.
        /// Every other frame runs firing or reloading.
        /// </summary>
        private void AttackMainCard(int battleFrame){
            if( this.bDead == true ){
                return;
            }

        	if( battleFrame == this.playMain.Battle2PlayMainGetUnitDeadFrm(this.teamNo, this.cardIndex) ){
                
                // Only when an aura is running is its emission turned off, with 2.0f as the extra
                // argument, and the loop SE stopped.
                if (this.auraEffectID != int.MinValue)
                {
                    this.effectMgr.DeleteEffectFromID_OffEmit(this.auraEffectID, 2.0f);
                    this.auraEffectID = int.MinValue;

                    charaMgr.StopLoopSe(teamNo, cardIndex);
                }

	            // The integer Random.Range excludes its upper bound, so the yaw is −45 to 44
	            // degrees. The body turns by it, then moves backwards along its new facing.
	            // forward has unit length and decays by 0.9 per frame, so the slide is 1 + 0.9 +
	            // 0.81 + …, which approaches 10 world units.
	            this.dethParam.dir	= Random.Range( 0, 90 ) - 45;
	            this.trsBody.Rotate( Vector3.up, this.dethParam.dir );
	            this.dethParam.move = -this.trsBody.forward;

	            // Weapon and its effects are hidden before the fly animation and the hit effects.
	            this.weapon.SetActiveFlagRecursive( false, false );

	            this.PlayAnime_Tobi();

                effectMgr.SetHitBulletCritical(this.trsBody);
                effectMgr.SetSmokeGround(this.trsBody);

	            // 当たり音再生
                this.charaMgr.PlaySe(this.objSE, Battle2PlaySound.eSeList.eSHOT_HIT_HEAD, this.teamNo, this.cardIndex);
                this.charaMgr.PlaySe(this.objSE, Battle2PlaySound.eSeList.eDAMAGE, this.teamNo, this.cardIndex, charaMgr.ふっとび着地SE遅延秒);

		        // Set last, so every death effect above plays exactly once.
		        this.bDead = true;
            }
            else if( battleFrame == this.playMain.Battle2PlayMainGetUnitAttackFrm(this.teamNo, this.cardIndex) ||
                    (!this.bStance && this.playMain.Battle2PlayMainGetDirSkipNext() ) )
            {
		        // Checks both ready clips so repeated stance frames don't restart the pose; KAMAE
		        // plays now with KAMAE_LOOP queued, and weapon effect 0 is followed by effect 1 in
		        // the same way.
		        if( !this.animPlayer.IsPlay( (int)eAnimType.KAMAE ) &&
		            !this.animPlayer.IsPlay( (int)eAnimType.KAMAE_LOOP ) ){

			        this.QueueAnime_Kamae( QueueMode.PlayNow );
			        this.QueueAnime_KamaeLoop( QueueMode.CompleteOthers );

			        this.weapon.PlayEffect(0);
			        this.weapon.QueueEffect(1, QueueMode.CompleteOthers);

			        this.charaMgr.PlaySe( this.objSEWeapon, Battle2PlaySound.eSeList.eVALKYRIA_SHOT1, this.teamNo, this.cardIndex, 1.0f);
		        }
		        this.bStance = true;
            }
            else{
		        // 攻撃時
                bool bHit = this.playMain.Battle2PlayMainGetUnitHitFrm(this.teamNo, this.cardIndex, battleFrame);
                // リロード処理
		        if( this.bReload == true ){
			        // Reload counts down one per call; reloadInterval 20, for example, ends after
			        // 20 calls, restoring both the interval and attackFreq from weaponParamInit.
			        this.weaponParamNow.reloadInterval--;
			        if( this.weaponParamNow.reloadInterval == 0 ){
				        this.weaponParamNow.reloadInterval	= this.weaponParamInit.reloadInterval;
				        this.weaponParamNow.attackFreq		= this.weaponParamInit.attackFreq;
				        this.bReload = false;
			        }
		        }
                else if( bHit == true && this.weaponParamNow.attackFreq > 0 )
                {
                    // A hit outside stance first raises the ready pose and its SE, so the shot
                    // starts from that pose.
                    if (!this.bStance)
                    {
                        this.animPlayer.Stop();

                        this.PlayAnime_Kamae();
                        this.QueueAnime_KamaeLoop(QueueMode.CompleteOthers);
                        this.weapon.PlayEffect(0);
                        this.weapon.QueueEffect(1, QueueMode.CompleteOthers);

                        this.charaMgr.PlaySe(this.objSEWeapon, Battle2PlaySound.eSeList.eVALKYRIA_SHOT1, this.teamNo, this.cardIndex, 1.0f);

                        this.bStance = true;
                    }

                    // Stops whatever is playing so ATTACK restarts on every hit.
                    this.animPlayer.Stop();

                    this.PlayAnime_Attack();

			        // 発射エフェクト、演出
			        this.weapon.PlayEffect(2);
			        SetBulletEffect();

			        // Example: attackFreq 3 fires on three hit frames. On the next call after it
			        // reaches 0, the branch below queues END and IDLE and starts the reload,
			        // whether or not that frame is a hit.
			        this.weaponParamNow.attackFreq--;
		        }
		        else if( this.weaponParamNow.attackFreq <= 0 && this.bReload == false ){
					this.QueueAnime_End( QueueMode.CompleteOthers );
			        this.QueueAnime_Idle( QueueMode.CompleteOthers );
			        
			        // 弾倉交換
			        this.bReload	= true;
			        // 警戒解除
			        this.bStance	= false;
		        }
            }
        }

        /// <summary>
        /// Adds the knock-back each frame after death and shrinks it by 10%; does nothing while the
        /// unit lives.
        /// </summary>
        private void DethAndFly(){
            if( this.bDead == false ){
                return;
            }

            this.trsBody.position += this.dethParam.move;
            this.dethParam.move *= 0.9f;
        }

        /// <summary>
        /// bLine is true for team B. In OPEN_FIRE form the shot lands at the opposing team's card 0
        /// point shifted 20 units along z, positive for team A and negative otherwise; teamNo ^ 1
        /// flips the low bit, so 0 becomes 1 and 1 becomes 0. Otherwise a bullet is spawned from
        /// the weapon's bullet child.
        /// </summary>
        private void SetBulletEffect(){
            bool bLine = (this.teamNo == (int)CharacterManager.eTeam.B);

            Transform trs = weapon.GetChildObject( CharacterValkyria.OBJ_SET_BULLET );

	        if( this.changeForm == eChangeForm.OPEN_FIRE ){
                Vector3 pos = this.charaMgr.GetUnitPoint(this.teamNo ^ 1, 0);
                if( this.teamNo == (int)CharacterManager.eTeam.A ){
                    pos.z += 20.0f;
                }else{
                    pos.z -= 20.0f;
                }
		        this.effectMgr.SetBulletOpenFire( pos, bLine );
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSEWeapon, Battle2PlaySound.eSeList.eSHOT_PANZER, (short)this.teamNo, (short)this.cardIndex);
                // This damage SE is played for the opposing team's card 0 rather than this unit,
                // with 15.0f as the last argument.
                this.charaMgr.PlaySe(this.objSE, Battle2PlaySound.eSeList.eDAMAGE_OPEN_FIRE, this.teamNo ^ 1, 0, 15.0f);
	        }
            else{
		        this.objBullet = this.effectMgr.SetBulletVal( trs, bLine );
                this.playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit(this.objSEWeapon, Battle2PlaySound.eSeList.eVALKYRIA_SHOT2, (short)this.teamNo, (short)this.cardIndex);
            }
        }

        /// <summary>
        /// Clip helpers: the Play variants start a clip directly, and the Queue variants cross-fade
        /// into it under the caller's QueueMode, using 0.001 for the ready poses.
        /// </summary>
        private void PlayAnime_Run()
        {
            this.animPlayer.Play((int)eAnimType.RUN, AnimationPlayMode.Stop);
        }
        private void PlayAnime_Kamae()
        {
            this.animPlayer.Play((int)eAnimType.KAMAE, AnimationPlayMode.Mix);
        }
        private void PlayAnime_Attack()
        {
            this.animPlayer.Play((int)eAnimType.ATTACK, AnimationPlayMode.Mix);
        }
        private void PlayAnime_Tobi()
        {
            // Cross-fades into TOBI over 0.1 and stops all other clips; used on the death frame.
            this.animPlayer.PlayCrossFade((int)eAnimType.TOBI, 0.1f, PlayMode.StopAll);
        }

        private void QueueAnime_Idle( QueueMode mode )
        {
            this.animPlayer.SetCrossFadeQueue((int)eAnimType.IDLE, 0.2f, mode);
        }
        private void QueueAnime_Kamae( QueueMode mode )
        {
            this.animPlayer.SetCrossFadeQueue((int)eAnimType.KAMAE, 0.001f, mode, PlayMode.StopAll);
        }
        private void QueueAnime_KamaeLoop( QueueMode mode )
        {
            this.animPlayer.SetCrossFadeQueue((int)eAnimType.KAMAE_LOOP, 0.001f, mode, PlayMode.StopAll);
        }
        private void QueueAnime_Attack( QueueMode mode )
        {
            this.animPlayer.SetCrossFadeQueue((int)eAnimType.ATTACK, 0.1f, mode, PlayMode.StopAll);
        }
        private void QueueAnime_End( QueueMode mode )
        {
            this.animPlayer.SetCrossFadeQueue((int)eAnimType.END, 0.2f, mode, PlayMode.StopAll);
        }
        private void BlendAnime_Attack()
        {
            this.animPlayer.PlayBlend((int)eAnimType.ATTACK, 1.0f);
        }

		#endregion アニメ処理
        #endregion 関数
    }

}
