/*
 * Drives one tank-type battle unit (body, turret, weapon and shadow effects, sounds) through the
 * phases of a battle presentation. Setup runs in this order: the constructor finds the managers,
 * Initialize sets up the body and turret, then SetWeapon, SetShadow and SetRefer. SetRefer and the
 * attach lookup rely on the transform that Initialize stores, and SetRefer supplies the playMain
 * link. Each frame, Exec reads the current play step from Battle2PlayMain and calls the matching
 * handler from a delegate table. The handlers use per-step and attack-direction frame counters to
 * trigger animations, effects, sounds and weapon timing. Behaviour splits on team (0 or 1) and on
 * main cards (cardIndex below 5) versus sub cards (5 and up), and effect IDs use int.MinValue to
 * mean "none".
 */
#define DEBUG_OFF
using UnityEngine;

// プレイヤーのキャラクター
namespace nsCharacter
{
    public class CharacterTank : ICharacter
    {
        /// <summary>
        /// Child paths of the muzzle node where the weapon effect, bullet effects and weapon sound
        /// are attached; GetWeaponEffectAttachNode picks one by armyType, bigBossType and barrel
        /// number.
        /// </summary>
        private	const string NODE_WEAPON_EFFECT_ATTACH				= "obj/body/pnt_tr/eff_main1";
		private	const string NODE_WEAPON_EFFECT_ATTACH_GALLIA_PRINCESS= "obj/body/eff_main1";
		private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS1_MAIN_U	= "obj/body/pnt_tr/ef_main2";
		private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS1_MAIN_D	= "obj/body/pnt_tr/ef_main1";
		private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB01_R= "obj/BS01_00R/pnt_tr/ef_main1";	// シュトゥルムティーゲル
		private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB01_L= "obj/BS01_00L/pnt_tr/ef_main1";	// シュトゥルムティーゲル
		private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB02_R= "obj/BS01_02/ef_main1";	// ロールシャッハ
		private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB02_L= "obj/BS01_01/ef_main1";	// ロールシャッハ
        private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS2_FRONT	= "obj/BSwa_00/pnt_tr/ef_main1";
        private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB1_1= "obj/BSwa_01/pnt_tr/ef_main1";
        private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB1_2= "obj/BSwb_01/pnt_tr/ef_main1";
        private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB2_1= "obj/BSwa_02/pnt_tr/ef_main1";
        private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB2_2= "obj/BSwb_02/pnt_tr/ef_main1";
        private	const string NODE_WEAPON_EFFECT_ATTACH_BOSS2_MAIN	= "obj/BSwb_03/pnt_tr/ef_main1";
        /// <summary>
        /// Turret node paths, tried in the order Initialize lists them; the first that resolves
        /// becomes trsTurret, which TurnTurret aims and PlayStep_Result1 resets.
        /// </summary>
        private	const string NODE_TARRET			= "obj/body/pnt_tr";
        private	const string NODE_TARRET_BOSS		= "pnt_tr";
        private	const string NODE_TARRET_BOSS_VERTICAL = "pnt_tr/ver";
        /// <summary>
        /// Nodes for the two running-smoke effects that PlayStep_BattleStart1 spawns while the tank
        /// drives in.
        /// </summary>
        private	const string NODE_RUNNING_SMOKE_EFFECT_ATTACH1	= "smk_01";
        private	const string NODE_RUNNING_SMOKE_EFFECT_ATTACH2	= "smk_02";

        /// <summary>
        /// Last fallback path for the turret lookup in Initialize.
        /// </summary>
        private	const string NODE_TARRET_BOSS_GERBIL= "obj/BSwb_03/pnt_tr";
		//==============================
		// アニメーション一覧
		//==============================
		private enum eAnimType
		{
			/// <summary>
			/// The values are cast to int and passed to animPlayer as clip indices, so their order
			/// must match the clip order the player was built with.
			/// </summary>
			IDLE		= 0,   // 通常
			RUN_STOP,          // ストップ状態
			RUN,               // 低速移動
			DAMAGE,            // 被ダメージ
			ATTACK,            // 攻撃
			RUN_START,         // 駆動スタート状態

			ANIM_NUM,
			ANIM_NONE
		};

        /// <summary>
        /// Source of the play step and the frame counters, and of battle data such as dead and
        /// attack frames and potential and friend activation; SetRefer sets it, and Exec must not
        /// run before that.
        /// </summary>
        private nsBattle2.Battle2PlayMain		playMain;
        /// <summary>
        /// Taken from the BattleScene object only in the Battle scene; otherwise it stays null.
        /// </summary>
        private CharacterManager                charaMgr;
        private EffectManager                   effectMgr;
        /// <summary>
        /// Indexed by the int value of eBattle2PlayStep, so each entry's position must match the
        /// enum value of the step it handles.
        /// </summary>
        private System.Action[]					dlgPlayStepList;
        private nsEffect.IEffect				effShadow;
        private nsEffect.IEffect                effWeapon;
        /// <summary>
        /// Weapon timing as loaded in SetRefer; weaponParamNow is the working set that counts down
        /// and is refilled from here after each reload.
        /// </summary>
        private WeaponParam						weaponParamInit;
        private WeaponParam						weaponParamNow;
        /// <summary>
        /// Looping drive-sound object, parented to the body; it also serves as the source for
        /// damage sounds.
        /// </summary>
        private GameObject						objSE;
        /// <summary>
        /// Weapon-sound object, parented to the muzzle node; SetBulletEffect plays shot sounds on
        /// it.
        /// </summary>
        private GameObject                      objSEWeapon;
        private Transform						trsBody;
        private Transform						trsTurret;
        /// <summary>
        /// Current aim target, picked by SearchEnemy from the main cards of the other team.
        /// </summary>
        private Transform                       enemyTgt;
		/// <summary>
		/// Start and end points that PlayStep_BattleStart1 interpolates between during the
		/// drive-in.
		/// </summary>
		private Vector3							enteringPos;
		private Vector3							enteringTgtPos;
		private nsResource.ArmyResource.eType	armyType;
		private nsResource.WeaponResource.eType	weaponType;
		private nsBattle2.eBattle2PlayStep		playStep;

        /// <summary>
        /// Exec does nothing while this is false: before Initialize and after Release.
        /// </summary>
        private bool							bInit;
        /// <summary>
        /// While true, reloadInterval counts down each eligible frame. Because attackFreq is at 0
        /// during that time, no shot fires until the reload refills it.
        /// </summary>
        private bool							bReload;
        /// <summary>
        /// Set once the unit-dead frame is reached. After that, AttackMainCard only spawns the
        /// random big-boss explosions.
        /// </summary>
        private bool							bDead;
        private bool							bPotential;
        private bool							bFriend;
        /// <summary>
        /// Random extra delay, added to charaMgr.subUnitAttackStartFrame before a sub card may
        /// shoot.
        /// </summary>
        private int								subUnitAttackFrameRange;
        /// <summary>
        /// Effect handles returned by effectMgr; int.MinValue marks "no live effect" so each
        /// deletion runs at most once.
        /// </summary>
        private int                             blackSmokeEffectID;
        private int                             mojiEffectID;
        private int                             runSmoke1EffectID;
        private int                             runSmoke2EffectID;
        /// <summary>
        /// Toggles between 0 and 1 on each shot of the two-barrel bosses, so shots alternate
        /// barrels.
        /// </summary>
        private int								bigBossCannonFlg;
        private SetUnitPoint					unitPoint;
        /// <summary>
        /// Values 0 to 7 select a boss muzzle path and a fixed muzzle rotation; any other value
        /// keeps the standard muzzle path.
        /// </summary>
        private int								bigBossType;

		public CharacterTank()
        {
            // Table entries in order: nine no-ops, then index 9 InitStart, 10 BattleStartBoss, 11
            // BattleStart1, 12 BattleStart2, 13 Order1, 14 Order2, 20 Pote1, 26 Pote2, 27 Friend1,
            // 28 Friend2, 29 AttackStart, 30 SubUnit1, 31 SubUnit2, 32 AttackMain, 34 to 36
            // Result1 to Result3. The gaps are no-ops, and there are 39 entries in all.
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
                PlayStep_InitStart,
                PlayStep_BattleStartBoss,
                PlayStep_BattleStart1,
                PlayStep_BattleStart2,
                PlayStep_Order1,
                PlayStep_Order2,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                PlayStep_Pote1,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                Step_None,
                PlayStep_Pote2,
                PlayStep_Friend1,
                PlayStep_Friend2,
                PlayStep_AttackStart,
                PlayStep_SubUnit1,
                PlayStep_SubUnit2,
                PlayStep_AttackMain,
                Step_None,
                PlayStep_Result1,
                PlayStep_Result2,
                PlayStep_Result3,
                Step_None,
                Step_None,
            };

            // The managers are looked up only when the loaded scene is named "Battle"; in any
            // other scene both stay null.
            if(Application.loadedLevelName == "Battle") {
                GameObject obj = GameObject.Find("BattleScene");
                if (obj != null) {
        			charaMgr = obj.GetComponent<CharacterManager>();
        			effectMgr = obj.GetComponent<EffectManager>();
	            }

	            if ( (charaMgr == null) || (effectMgr == null) ) {
                    nsCommon.Common.DebugLogError("Battleシーン用GameObjectが見つかりませんでした.");
	            }
            }

			// Exec stays inert until Initialize finishes.
			bInit = false;
        }


		//==========================================
		//	プロパティ
		//==========================================
		public nsResource.ArmyResource.eType ArmyType { get{ return armyType; } set{ armyType = value; } }

        //==========================================
        // 初期化＆解放
        //==========================================
        public override void Initialize( GameObject body, GameObject head, int team, int index )
        {
            // Base setup runs first, because the code below uses the inherited mdlBody,
            // animPlayer, teamNo and cardIndex.
            base.Initialize( body, head, team, index );

            // ポテンシャル・フレンド未発動
            bPotential	= false;
            bFriend		= false;

		    if(charaMgr != null) {
                // The int overload of Random.Range excludes its max; for example, min 0 and max 10
                // give a delay of 0 to 9 frames.
                subUnitAttackFrameRange = Random.Range( charaMgr.subUnitAttackFrameRangeMin, charaMgr.subUnitAttackFrameRangeMax );
            }

            // Start with no live effects, so later deletion checks skip them.
            blackSmokeEffectID		= int.MinValue;
            mojiEffectID			= int.MinValue;
            runSmoke1EffectID		= int.MinValue;
            runSmoke2EffectID		= int.MinValue;

            if(animPlayer != null) {
                animPlayer.Play((int)eAnimType.IDLE);
		    }

            // The tag set here is what SearchEnemy on the opposing team searches for.
            SetCollision();
            SetTag();

            trsBody		= mdlBody.transform;
            // Regular tanks resolve the first path with FindChild; bosses fall back to the other
            // two paths with Find. If none resolves, trsTurret stays null and the turret code
            // skips itself.
            trsTurret	= trsBody.FindChild( NODE_TARRET );
            if(trsTurret == null) {
                trsTurret = trsBody.Find( NODE_TARRET_BOSS );
            }
            if(trsTurret == null) {
                trsTurret = trsBody.Find( NODE_TARRET_BOSS_GERBIL );
            }

			// From here, Exec starts calling the step handlers.
			bInit = true;
        }

		public override void SetWeapon( GameObject bodyWeapon, GameObject bodyEffect, nsResource.WeaponResource.eType type, int type2 )
		{
			// Stored before the null check, because SetBulletEffect and the attach lookup read
			// both values even for units that have no weapon effect.
			weaponType	= type;
			bigBossType	= type2;

			if(bodyEffect == null) {
				return;
			}

			if(effWeapon == null) {
				// An existing effect wrapper is reused, so repeated calls re-initialize it rather
				// than allocate a new one.
				effWeapon = new nsEffect.IEffect();
		    }

		    effWeapon.Initialize( bodyEffect );
		    // The attach node depends on armyType and bigBossType, so ArmyType must already be set
		    // for TANK_CA20 to get its own muzzle.
		    effWeapon.SetRootObject( GetWeaponEffectAttachNode(), true );	// 行列更新
		    // Kept stopped until the first shot calls Play.
		    effWeapon.Stop();
        }

        public override void SetShadow( GameObject bodyShadow )
        {
			if(bodyShadow == null) {
				return;
			}

			if(effShadow == null) {
				effShadow = new nsEffect.IEffect();
		    }

		    effShadow.Initialize( bodyShadow );
		    // The first child of the body is the attach parent; this needs trsBody, so Initialize
		    // must come before this call.
		    effShadow.SetRootObject( trsBody.GetChild(0), false );		// 主砲にアタッチするので行列更新は不要
			// The boss main body is the enemy's card 0 while a boss is present; its shadow is
			// recentred on the attach parent.
			if( IsBossMainBody() ) {
				bodyShadow.transform.localPosition	= Vector3.zero;		// 影の位置は中心に
			}
        }
        
        public override void SetRefer( object obj1, object obj2 )
        {
			// The drive and weapon sound objects below are registered with this object's sound
			// system, so it must be set first.
			playMain	= (nsBattle2.Battle2PlayMain)obj1;

			// 戦車駆動音
            nsResource.UnityResourceBase resSE = nsCommon.Common.GetResources().Container( UnityResources.eType.BATTLE_SOUND ) as nsResource.UnityResourceBase;
            objSE = Object.Instantiate(resSE.Data(0).Obj) as GameObject;
            objSE.transform.parent			= trsBody;
            objSE.transform.localPosition	= Vector3.zero;
            objSE.transform.localRotation	= Quaternion.identity;
            // Registered under team and card index, so later SetSeUnit calls with those numbers
            // address this object.
            playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetObjAdr( objSE, (short)teamNo, (short)cardIndex );

			// 戦車武器音
           	objSEWeapon = Object.Instantiate(resSE.Data(2).Obj) as GameObject;
            // TANK_CA20 re-parents the weapon sound to its own muzzle path; every other type keeps
            // the standard one.
            objSEWeapon.transform.parent		= trsBody.FindChild( NODE_WEAPON_EFFECT_ATTACH );
			if( armyType == nsResource.ArmyResource.eType.TANK_CA20 ){
	            objSEWeapon.transform.parent	= trsBody.FindChild( NODE_WEAPON_EFFECT_ATTACH_GALLIA_PRINCESS );
			}
            objSEWeapon.transform.localPosition	= Vector3.zero;
            objSEWeapon.transform.localRotation	= Quaternion.identity;
			playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetObjAdr( objSEWeapon, (short)teamNo, (short)cardIndex );

			// 武器攻撃情報
			int weaponNo	= playMain.Battle2PlayMainGetWeapon( teamNo, cardIndex );
			weaponParamInit.waitAttackFrame	= nsCardParam2.WeaponDataImport.m_WeaponAttackData[weaponNo,0];
			weaponParamInit.attackInterval	= nsCardParam2.WeaponDataImport.m_WeaponAttackData[weaponNo,1];
			weaponParamInit.attackFreq		= nsCardParam2.WeaponDataImport.m_WeaponAttackData[weaponNo,2];
			weaponParamInit.reloadInterval	= nsCardParam2.WeaponDataImport.m_WeaponAttackData[weaponNo,3];
			weaponParamNow	= weaponParamInit;

            // In big-boss battles the enemy side fetches the explosion points that AttackMainCard
            // uses after the boss dies.
            if (playMain.Battle2PlayMainChkBigBossBattle() && teamNo == 1) {
                unitPoint = GameObject.Find("UnitPoint_BS01").GetComponent<SetUnitPoint>();
            }
        }
        
		/// <summary>
		/// Must be called before PlayStep_BattleStart1 runs, since that step lerps between these
		/// two points.
		/// </summary>
		public void SetEnteringPos( Vector3 enter, Vector3 tgt )
		{
			enteringPos		= enter;
			enteringTgtPos	= tgt;
		}

		public void SetActiveFlag( bool flag, bool bEffect )
		{
		    // Hides or shows the whole body hierarchy.
		    mdlBody.SetActiveRecursively( flag );

		    // とりあえずエフェクトは除くように
            if(effWeapon != null) {
                // The weapon effect follows bEffect rather than flag; when shown, it is stopped
                // again so it stays idle until the next shot.
                effWeapon.SetActiveFlagRecursive( bEffect );
                if(bEffect) {
                    effWeapon.Stop();
                }
            }
            // The shadow follows the body's visibility.
            effShadow.SetActiveFlagRecursive( flag );
		}

        public override void Release()
        {
            // Each effect is released once and nulled, so a second Release skips them.
            if (effShadow != null) {
                effShadow.Release();
                effShadow = null;
            }
    
            if (effWeapon != null) {
                effWeapon.Release();
                effWeapon = null;
            }

            base.Release();

			// After this, Exec returns early. Sub-card handlers rely on that when they release
			// mid-step.
			bInit = false;
        }

        //==========================================
        // 更新
        //==========================================
        public override void Exec()
        {
            if(!bInit) {
                return;
            }

			// Re-read every frame. For example, a step whose int value is 32 runs
			// PlayStep_AttackMain.
			playStep	= playMain.Battle2PlayMainGetPlayStep();
			dlgPlayStepList[(int)playStep]();
        }

		void SetCollision()
		{
            // Trigger-only box in the body's local space, 24 by 13 by 40 units, centred 20 units
            // behind and 6 above the origin.
            BoxCollider boxCollider		= mdlBody.AddComponent<BoxCollider>();
            boxCollider.isTrigger		= true;
            boxCollider.center			= new Vector3(0f, 6f, -20f);
            boxCollider.size			= new Vector3(24f, 13f, 40f);

            // The physics layer depends on the team, so the two sides can be filtered separately.
            mdlBody.layer				= LayerMask.NameToLayer( (teamNo==0) ? "BG_A_ita" : "BG_B_ita" );
		}

		void SetTag()
		{
			// Only main cards are tagged, so sub cards are never chosen as aim targets.
			if( cardIndex < 5 ) {
				mdlBody.tag	= (teamNo==0) ? "Battle_TeamA" : "Battle_TeamB";
			}
		}

        // 処理なし
        void Step_None()
        {
        }

        // 初期位置調整
        void PlayStep_InitStart()
        {
			// Team 0 main cards start the run animation for the drive-in; team 1 units are turned
			// 180 degrees to face the other side.
			if( teamNo == 0 ){
				if( cardIndex < 5 ) {
					PlayAnime_Run();
				}
			}
			else if( teamNo == 1 ){
                trsBody.Rotate( Vector3.up, 180 );
			}

			if( cardIndex < 5 ) {
                SearchEnemy();
			}
			else {
				// Sub cards turn the body 90 degrees, or -90 for team 1, and turn the turret node
				// the opposite way so the barrel keeps its world heading. TANK_CA20 skips both
				// turns. Sub cards stay hidden until their SubUnit step.
				bool		bTeam0		= (teamNo == 0);

				if( armyType == nsResource.ArmyResource.eType.TANK_CA20 ){
				}
				else {
					trsBody.Rotate( Vector3.up, (bTeam0) ? 90 : -90 );
					trsBody.FindChild( NODE_TARRET ).Rotate( Vector3.up, (bTeam0) ? -90 : 90 );
				}
                SetActiveFlag( false, false );
            }
        }

        // 出撃演出(ボス戦のみ)
        void PlayStep_BattleStartBoss()
        {
        }

        // 出撃演出(オーダー戦、メインカードのみ)
        void PlayStep_BattleStart1()
        {
			// Only team 0 main cards play the drive-in.
			if( teamNo == 1 ) {
				return;
			}
			if( cardIndex >= 5 ) {
				return;
			}

            int frame	= playMain.Battle2PlayMainGetCntPlayStep();

            const float dleta = 0.02f;
            // The position moves 2% of the way per frame: frame 0 is the entry point, 25 is
            // halfway and 50 reaches the target. Vector3.Lerp clamps t at 1, so later frames stay
            // on the target.
            trsBody.position = Vector3.Lerp(enteringPos, enteringTgtPos, frame * dleta);

            // エフェクト表示
            if(frame == 0) {
				// Armored vehicles get one word effect and all other tanks get the other, attached
				// to the body's first child.
				if( IsArmoredVehicle() ){
					mojiEffectID	= effectMgr.SetRunTankBuroro( trsBody.GetChild(0) );	// ブロロロ
				}
				else {
					mojiEffectID	= effectMgr.SetRunTankKyura( trsBody.GetChild(0) );	// キュラララ
				}
				
	            // The smoke handles are kept so frame 51, or StopRunningMainCard, can delete them.
	            runSmoke1EffectID	= effectMgr.SetSmokeTankRun( trsBody.FindChild( NODE_RUNNING_SMOKE_EFFECT_ATTACH1 ) );
	            runSmoke2EffectID	= effectMgr.SetSmokeTankRun( trsBody.FindChild( NODE_RUNNING_SMOKE_EFFECT_ATTACH2 ) );

			    playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit( objSE, nsBattle2.Battle2PlaySound.eSeList.eTANK_MOVE, (short)teamNo, (short)cardIndex );
            }
            else if(frame == 50) {
                // Frame 50 is the frame where the lerp reaches the target.
                PlayAnime_RunStop();
            }
            else if(frame == 51) {
                // エフェクト表示破棄
            	if(mojiEffectID != int.MinValue) {
                	effectMgr.DeleteEffectFromID_OffEmit( mojiEffectID, 1.0f );
                	mojiEffectID = int.MinValue;
				}
            	if(runSmoke1EffectID != int.MinValue) {
                	effectMgr.DeleteEffectFromID_OffEmit( runSmoke1EffectID, 2.0f );
                	runSmoke1EffectID = int.MinValue;
				}
            	if(runSmoke2EffectID != int.MinValue) {
                	effectMgr.DeleteEffectFromID_OffEmit( runSmoke2EffectID, 2.0f );
                	runSmoke2EffectID = int.MinValue;
				}
            	// Stops the looping drive sound started on frame 0.
            	charaMgr.StopLoopSe( teamNo, cardIndex );
            }
        }
    
        // 出撃演出(オーダー戦、サブカードのみ)
        void PlayStep_BattleStart2()
        {
            int             frame = playMain.Battle2PlayMainGetCntPlayStep();

            // When the presentation skips ahead, team 0 cuts the drive-in short on this step's
            // first frame.
            if ( frame == 0 ) {
				if( playMain.Battle2PlayMainGetDirSkipNext() && teamNo == 0 ) {
					StopRunningMainCard();
				}
            }

            if( teamNo == 0 ) {
                return;
            }
        }

        // オーダー配置(メインカードのみ)
        void PlayStep_Order1()
        {
        }

        // オーダー配置(サブカードのみ)
        void PlayStep_Order2()
        {
        }
    
        // ポテンシャル発動(メインカードのみ)
        void PlayStep_Pote1()
        {
            if( teamNo == 1 ) {
                return;
            }

            if( cardIndex >= 5 ) {
                return;
            }

            // Fires once per unit. Levels 0 to 4 pick effect 1, 5 to 9 pick effect 2, and anything
            // else, including negatives or 10 and up, picks effect 3; for example, level 7 gives
            // SetPotentialUp2Tank.
            if (!bPotential && playMain.Battle2PlayMainGetPotentialActivation(teamNo, cardIndex)) { 
                int value   = playMain.Battle2PlayMainGetPotentialLevel( teamNo, cardIndex );
                if      (  0 <= value && value <=  4 ) {
					effectMgr.SetPotentialUp1Tank( trsBody.GetChild(0) );
                }
                else if ( 5 <= value && value <=  9 ) {
					effectMgr.SetPotentialUp2Tank( trsBody.GetChild(0) );
                }
                else {
					effectMgr.SetPotentialUp3Tank( trsBody.GetChild(0) );
                }
                bPotential = true;
            }
        }
    
        // ポテンシャル発動(全カード)
        void PlayStep_Pote2()
        {
            // The team 1 counterpart of PlayStep_Pote1. In big-boss battles it uses the boss
            // versions of the three effects, with the same level brackets.
            if( teamNo == 0 ) {
                return;
            }

            if( cardIndex >= 5 ) {
                return;
            }

            if (!bPotential && playMain.Battle2PlayMainGetPotentialActivation(teamNo, cardIndex)) { 
                int		value	= playMain.Battle2PlayMainGetPotentialLevel( teamNo, cardIndex );
                if( playMain.Battle2PlayMainChkBigBossBattle() ) {
                    if( 0 <= value && value <= 4 ) {
				        effectMgr.SetPotentialUp1BigBoss( trsBody.GetChild(0) );
                    }
                    else if( 5 <= value && value <= 9 ) {
				        effectMgr.SetPotentialUp2BigBoss( trsBody.GetChild(0) );
                    }
                    else {
				        effectMgr.SetPotentialUp3BigBoss( trsBody.GetChild(0) );
                    }
                }
                else if( 0 <= value && value <= 4 ) {
					effectMgr.SetPotentialUp1Tank( trsBody.GetChild(0) );
                }
                else if ( 5 <= value && value <= 9 ) {
					effectMgr.SetPotentialUp2Tank( trsBody.GetChild(0) );
                }
                else {
					effectMgr.SetPotentialUp3Tank( trsBody.GetChild(0) );
                }
                bPotential = true;
            }
        }

        // フレンド発動(メインカードのみ)
        void PlayStep_Friend1()
        {
            if ( teamNo == 1 ) {
                return;
            }

            if (cardIndex >= 5) {
                return;
            }

            // Any activation value above 0 counts; bFriend keeps the effect to one per unit.
            if (!bFriend && playMain.Battle2PlayMainGetFriendActivation( teamNo, cardIndex ) > 0) {
				effectMgr.SetFriendTank( trsBody.GetChild(0), (teamNo == 1) );
                bFriend = true;
            }
        }

        // フレンド発動(全カード)
        void PlayStep_Friend2()
        {
            if ( teamNo == 0 ) {
                return;
            }

            if (cardIndex >= 5) {
                return;
            }

            if (!bFriend && playMain.Battle2PlayMainGetFriendActivation( teamNo, cardIndex ) > 0) {
				effectMgr.SetFriendTank( trsBody.GetChild(0), (teamNo == 1) );
                bFriend = true;
            }
        }

        // 攻撃開始
        void PlayStep_AttackStart()
        {
            // Main cards run AttackMainCard in all four attack steps, driven by the same
            // attack-direction counter, so their timing carries across step changes.
            int             battleFrame = playMain.Battle2PlayMainGetCntAttackDir();

			if( cardIndex < 5 ) {
				AttackMainCard( battleFrame );
			}
        }

        // サブカード攻撃(サブカード以外も対応)
        void PlayStep_SubUnit1()
        {
            int		battleFrame = playMain.Battle2PlayMainGetCntAttackDir();

			if( cardIndex < 5 ) {
				AttackMainCard( battleFrame );
			}
			else {
				// Sub cards act here only for team 0; team 1 sub cards act in PlayStep_SubUnit2.
				if( teamNo != 0 ) { return; }

				int		playFrame	= playMain.Battle2PlayMainGetCntPlayStep();
				if( playFrame == 0 ) {
					// Shown with effects enabled on the step's first frame.
					SetActiveFlag( true, true );
				}
				AttackSubCard( playFrame, battleFrame );

				// On frame 134 the sub card is released, and Exec skips it from then on.
				if( playFrame == 134 ) {
					Release();
				}
			}
        }

        // サブカード攻撃(サブカード以外も対応)
        void PlayStep_SubUnit2()
        {
            int		battleFrame = playMain.Battle2PlayMainGetCntAttackDir();

			if( cardIndex < 5 ) {
				AttackMainCard( battleFrame );
			}
			else {
				int		playFrame	= playMain.Battle2PlayMainGetCntPlayStep();
				if( playFrame == 0 ) {
					// On a skip, team 0 sub cards are released at this step's first frame.
					if( playMain.Battle2PlayMainGetDirSkipNext() && teamNo == 0 ) {
						Release();
					}
				}

				// Only team 1 sub cards act in the rest of this step.
				if( teamNo != 1 ) { return; }

				if( playFrame == 0 ) {
					SetActiveFlag( true, true );
				}
				AttackSubCard( playFrame, battleFrame );

				if( playFrame == 134 ) {
					Release();
				}
			}
        }

        // 攻撃(メインカードのみ)
        void PlayStep_AttackMain()
        {
			if( playMain.Battle2PlayMainGetCntPlayStep() == 0 ) {
				// On a skip, team 1 sub cards are released at the first frame of the main attack
				// step.
				if( playMain.Battle2PlayMainGetDirSkipNext() && cardIndex >= 5 && teamNo == 1 ) {
					Release();
				}
			}

            int             battleFrame = playMain.Battle2PlayMainGetCntAttackDir();

			if( cardIndex < 5 ) {
				AttackMainCard( battleFrame );
			}
        }

        // 戦果報告(メインカードのみ)
    	void PlayStep_Result1()
    	{
    		int playFrame	= playMain.Battle2PlayMainGetCntPlayStep();

    		// Frame 4 of the result step: the weapon effect is stopped and hidden, and the turret
    		// is lined up with its parent again.
    		if( playFrame == 4 ) {
                // エフェクトOFF
                if(effWeapon != null) {
                    effWeapon.Stop();
                    effWeapon.SetActiveFlagRecursive( false );
                }
				if(trsTurret != null) {
					trsTurret.rotation	= trsTurret.parent.rotation;
				}

                if ( cardIndex < 5 ) {
                    // 煙エフェクト破棄
                    if ( bDead && blackSmokeEffectID != int.MinValue ) {
                       // The black smoke started at the dead frame is removed only once, guarded
                       // by its ID.
                       effectMgr.DeleteEffectFromID(blackSmokeEffectID);
                       blackSmokeEffectID = int.MinValue;
                    }
			        QueueAnime_Idle(QueueMode.PlayNow);
                }
				else {
					// Sub cards are released here.
					Release();
				}
            }
    
            // On frame 0, main cards stop any drive-in that is still running: the run animation,
            // the effects and the loop sound.
            if (playFrame == 0 && cardIndex < 5) {
				StopRunningMainCard();
            }
        }
    
        // 戦果報告(オーダー戦、サブカード撤退のみ)
        void PlayStep_Result2()
        {
        }
    
        // 戦果報告(結果演出、サブカードのみ)
        void PlayStep_Result3()
        {
        }

		//------------------------

		void StopRunningMainCard()
		{
	        // The run-stop animation plays only if the run animation is playing, so idle or attack
	        // clips are not interrupted.
	        if (animPlayer != null && animPlayer.IsPlay( (int)eAnimType.RUN ) ) {
		        PlayAnime_RunStop();
		    }
	
	    	if(mojiEffectID != int.MinValue) {
	        	// Passes 0, unlike the 1.0 and 2.0 used at frame 51.
	        	effectMgr.DeleteEffectFromID_OffEmit( mojiEffectID, 0 );
	        	mojiEffectID = int.MinValue;
			}
	    	if(runSmoke1EffectID != int.MinValue) {
	        	effectMgr.DeleteEffectFromID_OffEmit( runSmoke1EffectID, 0 );
	        	runSmoke1EffectID = int.MinValue;
			}
	    	if(runSmoke2EffectID != int.MinValue) {
	        	effectMgr.DeleteEffectFromID_OffEmit( runSmoke2EffectID, 0 );
	        	runSmoke2EffectID = int.MinValue;
			}

	        charaMgr.StopLoopSe( teamNo, cardIndex );
		}

        // 攻撃(メインカードのみ)
        void AttackMainCard( int battleFrame )
        {
            // After death, only a big boss on the enemy side does anything: on roughly 1 frame in
            // 5, Random.Range(0,5) returns 0 and an explosion spawns at one of five points. The
            // part number picks the point array, so each array needs at least 5 entries.
            if ( bDead ) {
                if (teamNo == 1 && playMain.Battle2PlayMainChkBigBossBattle() ) {
                    if ( Random.Range(0,5) == 0 ) { // 低確率で
                        Vector3 trans;
                        int     no      = Random.Range(0,5);
                        int     no2     = Random.Range(0,2);
                        // Part numbers 1 to 3 map to the first three arrays; any other value uses
                        // the fourth.
                        switch ( playMain.Battle2PlayMainGetBigBossPartsNo() ) {
                                case 1 : 
                                trans = unitPoint.explossionBBs01_00[no].transform.position;
                                break;
                                case 2 : 
                                trans = unitPoint.explossionBBs01_01[no].transform.position;
                                break;
                                case 3 : 
                                trans = unitPoint.explossionBBs01_02[no].transform.position;
                                break;
                                default : 
                                trans = unitPoint.explossionBBs01_03[no].transform.position;
                                break;
                        }
                        // Random.Range(0,2) yields 0 or 1.
                        if      ( no2 <= 1 ) {
                            effectMgr.SetExplosionTank( trans );
                            playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit( objSE, nsBattle2.Battle2PlaySound.eSeList.eDAMAGE_LARGE );
                        }
                        else {
                            GameObject	obj	= effectMgr.SetExplosionL( trans );
                            playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit( obj, nsBattle2.Battle2PlaySound.eSeList.eDAMAGE_SMALL );
                        }
                    }
                }
                return;
            }

            // 被弾エフェクト作成からアニメーション遷移
            if ( battleFrame == playMain.Battle2PlayMainGetUnitDeadFrm(teamNo, cardIndex) ) {
                QueueAnime_Damage(QueueMode.PlayNow);
                if (teamNo == 1 && playMain.Battle2PlayMainChkBigBossBattle() ) {
                }
                else {
                    if( IsBossMainGun() ) {
                        effectMgr.SetExplosionTankL( trsBody.GetChild(0).position );
                    }
                    else {
                        effectMgr.SetExplosionTank( trsBody.GetChild(0).position );
                    }
                    blackSmokeEffectID = effectMgr.SetSmokeTank( trsBody.GetChild(0) );

                    playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit( objSE, nsBattle2.Battle2PlaySound.eSeList.eDAMAGE_LARGE, (short)teamNo, (short)cardIndex );
                }
                bDead = true;
            }
            else if (battleFrame != playMain.Battle2PlayMainGetUnitAttackFrm(teamNo, cardIndex)) { //< 攻撃タイミング以外のみ
                // 攻撃姿勢制御
                TurnTurret();
            
                // 攻撃タイミング調整
                if (bReload) { //< 再装填時間管理
                    // The reload counts down one per eligible frame; for example, a reload value
                    // of 30 refills the volley after 30 such frames.
                    weaponParamNow.reloadInterval--;
                    if (weaponParamNow.reloadInterval <= 0) {
                        // 攻撃状態をリセット
                        weaponParamNow.reloadInterval = weaponParamInit.reloadInterval;
                        weaponParamNow.attackFreq = weaponParamInit.attackFreq;
                        bReload = false;
                    }
                }
                // A shot needs both a hit frame from playMain and at least one shot left in the
                // volley.
                bool hitFrameCorrect = playMain.Battle2PlayMainGetUnitHitFrm(teamNo, cardIndex, battleFrame);
                if (hitFrameCorrect && weaponParamNow.attackFreq > 0) {
                    // 攻撃開始フレーム
                    QueueAnime_Attack( QueueMode.PlayNow );
                    QueueAnime_Idle(QueueMode.CompleteOthers);

                    if(effWeapon != null) {
                        effWeapon.Play(0);
                    }

                    // エフェクト作成からアニメーション制御(射撃エフェクトはガラテアフレネル砲と砲撃エフェクト以外は砲身基準を使用する)
                    SetBulletEffect();

                    // 攻撃数が規定に達したら再装填
                    weaponParamNow.attackFreq--;
                    if (weaponParamNow.attackFreq <= 0 && !bReload) {
                        // ここに来るなら他に鳴っている音はないはずなのでシンプルに
				        charaMgr.StopLoopSe( teamNo, cardIndex );
                        bReload = true;
                        SearchEnemy();
                    }
                }
            }
        }

    	void AttackSubCard( int playFrame, int battleFrame )
    	{
			// Sub cards wait for the start frame plus their random delay; for example, a start of
			// 60 and a delay of 7 means the first possible shot is on frame 67.
			if( playFrame < (charaMgr.subUnitAttackStartFrame + subUnitAttackFrameRange) ) {
				return;
			}

            if (bReload) {
                weaponParamNow.reloadInterval--;
                if (weaponParamNow.reloadInterval <= 0) {
                    weaponParamNow.reloadInterval = weaponParamInit.reloadInterval;
                    weaponParamNow.attackFreq = weaponParamInit.attackFreq;
                    bReload = false;
                }
            }

			// An interval of 0 makes every frame a shot frame; an interval of 10 fires on battle
			// frames 0, 10, 20, and so on.
			bool		bAttackStartFrame = ((weaponParamNow.attackInterval==0) || ((battleFrame % weaponParamNow.attackInterval)==0));
            if (bAttackStartFrame && weaponParamNow.attackFreq > 0) {
				// 攻撃開始フレーム
				QueueAnime_Attack( QueueMode.PlayNow );
				QueueAnime_Idle( QueueMode.CompleteOthers );

	    	    if(effWeapon != null) {
        	        effWeapon.Play(0);
            	}

	            // エフェクト作成からアニメーション制御
            	SetBulletEffect();

				// 攻撃数が規定に達したら再装填
	            weaponParamNow.attackFreq--;
                // Unlike AttackMainCard, the target is not re-picked after a sub card's volley.
                if (weaponParamNow.attackFreq <= 0 && !bReload) {
                    // ここに来るなら他に鳴っている音はないはずなのでシンプルに
				    charaMgr.StopLoopSe( teamNo, cardIndex );
                    bReload = true;
                }
            }
    	}

		//------------------------

        void SearchEnemy()
        {
            // Looks for the other team's tag.
            string teamNameTgt = (teamNo == 0) ? "Battle_TeamB" : "Battle_TeamA";
            GameObject[] targets = GameObject.FindGameObjectsWithTag(teamNameTgt);
            enemyTgt = targets[Random.Range(0, targets.Length - 1)].transform;
        }

        void TurnTurret()
        {
            if(trsTurret == null) {
                return;
            }

            // The result takes the x and z components of the current rotation and the y and w of
            // the look rotation. RotateTowards then turns at most 15 degrees per second toward it.
            Quaternion dstQuaternion = Quaternion.LookRotation(enemyTgt.position - trsTurret.position);
			if( IsBossSubGun() ) {
				dstQuaternion = new Quaternion( trsTurret.rotation.x, dstQuaternion.y, trsTurret.rotation.z, dstQuaternion.w );
			}
			else {
				dstQuaternion = new Quaternion( trsTurret.rotation.x, dstQuaternion.y, trsTurret.rotation.z, dstQuaternion.w );
			}
            trsTurret.rotation = Quaternion.RotateTowards(trsTurret.rotation, dstQuaternion, Time.deltaTime * 15.0f);
        }

        void SetBulletEffect()
        {
            if(effWeapon == null) {
                return;
            }

			// Passed to the bullet effects so they can tell the team 1 side apart.
			bool		isPlayer2	= (teamNo == 1);

			int			no1	= 0;
			bool		b1	= false;
			// Boss types 0, 3, 5 and 6 alternate barrels: with the flag at 0 this shot uses barrel
			// 0 and the flag becomes 1, so the next shot uses barrel 1. The weapon effect is moved
			// to that muzzle before it plays.
			if( bigBossType == 0 || bigBossType == 3 || bigBossType == 5 || bigBossType == 6 ) {
				// シュトゥルムティーゲル、ロールシャッハ、シュトゥルムティーゲル改、ガーベージガナッシュ
				no1	= bigBossCannonFlg;
				bigBossCannonFlg ^= 1;
				b1	= true;
			}

			Transform	trs	= GetWeaponEffectAttachNode( no1 );
			if( b1 ) {
	            effWeapon.SetRootObject( trs, true );	// 行列更新
			}

			// Only cannon and gun weapon types spawn a bullet effect and a shot sound; any other
			// type fires silently.
			if( weaponType == nsResource.WeaponResource.eType.TANK_CANNON ) {
				effectMgr.SetBulletTankCannon( trs, isPlayer2 );
                playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit( objSEWeapon, nsBattle2.Battle2PlaySound.eSeList.eSHOT_ARMOR_PIERCING, (short)teamNo, (short)cardIndex );
			}
			else if( weaponType == nsResource.WeaponResource.eType.TANK_GUN ) {
				effectMgr.SetBulletTankGun( trs, isPlayer2 );
                playMain.Battle2PlayMainGetSound().Battle2PlaySoundSetSeUnit( objSEWeapon, nsBattle2.Battle2PlaySound.eSeList.eSHOT_TANK_MACHINEGUN, (short)teamNo, (short)cardIndex );
			}
        }

        /// <summary>
        /// SetWeapon uses this overload, so the weapon effect starts on barrel 0.
        /// </summary>
        Transform GetWeaponEffectAttachNode()
        {
            return GetWeaponEffectAttachNode( 0 );
        }

        Transform GetWeaponEffectAttachNode( int no1 )
        {
            // The standard muzzle is the default; TANK_CA20 overrides it, then boss types 0 to 7
            // override both, using Find on boss paths.
            Transform  trsAttachNode= trsBody.FindChild(NODE_WEAPON_EFFECT_ATTACH);

			if (armyType == nsResource.ArmyResource.eType.TANK_CA20) {
				trsAttachNode = trsBody.FindChild(NODE_WEAPON_EFFECT_ATTACH_GALLIA_PRINCESS);
			}

			switch( bigBossType ) {
			case 0 :	// シュトゥルムティーゲル
				if( no1 == 0 ) {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB01_R);
				}
				else {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB01_L);
				}
				break;
			case 1 :	// ロールシャッハ右
	           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB02_L);
	            break;
			case 2 :	// ロールシャッハ左
	           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS1_SUB02_R);
				break;
			case 3 :	// ティーガーⅠ
				if( no1 == 0 ) {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS1_MAIN_D);
				}
				else {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS1_MAIN_U);
				}
				break;
			case 4 :	// 突撃戦車修
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS2_FRONT);
				break;
			case 5 :	// マウス右
				if( no1 == 0 ) {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB1_1);
				}
				else {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB1_2);
				}
				break;
			case 6 :	// ⑨の姉
				if( no1 == 0 ) {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB2_1);
				}
				else {
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS2_SUB2_2);
				}
				break;
			case 7 :	// 突撃戦車改
		           	trsAttachNode	= trsBody.Find(NODE_WEAPON_EFFECT_ATTACH_BOSS2_MAIN);
				break;
			}

			// For boss types 0 to 7, every lookup also sets the found node to a fixed world
			// rotation of Euler(10, 180, 0).
			if( bigBossType >= 0 && bigBossType <= 7 ) {
				trsAttachNode.rotation	= Quaternion.Euler( 10, 180, 0 );	// ボスカードは砲身の向きを固定
			}
            
			return	trsAttachNode;
        }
    
		// 装甲車
		bool IsArmoredVehicle()
		{
			// These army types count as armored vehicles and get the alternate word effect during
			// the drive-in.
			if( armyType == nsResource.ArmyResource.eType.TANK_MG03A ||
				armyType == nsResource.ArmyResource.eType.TANK_MG03B ||
				armyType == nsResource.ArmyResource.eType.TANK_MG05A ||
				armyType == nsResource.ArmyResource.eType.TANK_MG05B ||
				armyType == nsResource.ArmyResource.eType.TANK_MG06  ||
				armyType == nsResource.ArmyResource.eType.TANK_MG07  ||
				armyType == nsResource.ArmyResource.eType.TANK_BS07
				)
			{
				return	true;
			}
			return	false;
		}

		// ボス本体？
		bool IsBossMainBody()
		{
			// A boss counts as present when GetBossCharaType is not TYPE_NUM. On the enemy side,
			// card 0 is the body, card 1 the main gun and cards 2 and up the sub guns, and these
			// three checks split the cards that way. Without charaMgr, all three return false.
			if( charaMgr != null ) {
				// 敵側でボスでカードIndexが0
				if( charaMgr.GetBossCharaType() != nsArmy.DefArmy.eBossCharaType.TYPE_NUM && cardIndex == 0 && teamNo == 1 ) {
					return	true;
				}
			}
			return	false;
		}

		// ボスメイン砲？
		bool IsBossMainGun()
		{
			if( charaMgr != null ) {
				// 敵側でボスでカードIndexが1
				if( charaMgr.GetBossCharaType() != nsArmy.DefArmy.eBossCharaType.TYPE_NUM && cardIndex == 1 && teamNo == 1 ) {
					return	true;
				}
			}
			return	false;
		}

		// ボスサブ砲？
		bool IsBossSubGun()
		{
			if( charaMgr != null ) {
				// 敵側でボスでカードIndexが2以上
				if( charaMgr.GetBossCharaType() != nsArmy.DefArmy.eBossCharaType.TYPE_NUM && cardIndex >= 2 && teamNo == 1 ) {
					return	true;
				}
			}
			return	false;
		}

        //==========================================
        // アニメーション関連
        //==========================================
        void PlayAnime_Run()
        {
            // Every animation helper returns quietly when there is no animPlayer. Run and RunStop
            // switch the clip at once, while the queue helpers cross-fade over 0.1.
            if(animPlayer == null) {
                return;
			}
			animPlayer.Play((int)eAnimType.RUN);
        }

		void PlayAnime_RunStop()
		{
		    if ( animPlayer == null ) {
		        return;
			}
			animPlayer.Play( (int)eAnimType.RUN_STOP );
		}

        void QueueAnime_Idle(QueueMode mode)
        {
            if(animPlayer == null) {
                return;
			}
			animPlayer.SetCrossFadeQueue( (int)eAnimType.IDLE, 0.1f, mode, PlayMode.StopAll );
        }

        void QueueAnime_Attack(QueueMode mode)
        {
            if(animPlayer == null) {
                return;
			}
			animPlayer.SetCrossFadeQueue( (int)eAnimType.ATTACK, 0.1f, mode, PlayMode.StopAll );
        }

        void QueueAnime_Damage(QueueMode mode)
        {
            if(animPlayer == null) {
                return;
			}
			animPlayer.SetCrossFadeQueue( (int)eAnimType.DAMAGE, 0.1f, mode, PlayMode.StopAll );
        }
    }
}
