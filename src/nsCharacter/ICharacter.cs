/*
 * Base for battle characters: holds the body model, its AnimationControl, and the team and card
 * numbers. The setup, per-frame and release hooks are virtual, and only Initialize and Release do
 * work here. Initialize must run first, since the other members read mdlBody.
 */
using UnityEngine;

using nsResource;
using nsWeapon;
using nsEffect;
using nsCommon;

namespace nsCharacter
{
    public class ICharacter
    {
        #region 定数

        protected const string NODE_NECK  = "Waist1/Spine1/Neck1";
        protected const string NODE_SPINE = "Waist1/Spine1";

        #endregion 定数

        #region 変数定義

        protected GameObject mdlBody;       // 本体
        protected AnimationControl animPlayer;    // アニメーション制御

        protected int teamNo;               // チーム番号
        protected int cardIndex;            // カード番号

        protected bool bBoss;               // ボスキャラフラグ
        
        #endregion 変数定義

        #region 関数

        // コンストラクタ
        public ICharacter()
        {
        }

        public bool BossCharaFlag
        {
            get{ return this.bBoss; }
            set{ this.bBoss = value; }
        }

        #region 自身のメンバ関数
        
        /// <summary>
        /// Stores the body, takes its AnimationControl component and resets the boss flag, so a
        /// BossCharaFlag set before this call is lost.
        /// </summary>
        public virtual void Initialize(GameObject body, GameObject head, int team, int index)
        {
            this.mdlBody = body;
            this.animPlayer = this.mdlBody.GetComponent<AnimationControl>();
            this.teamNo = team;
            this.cardIndex = index;

            this.bBoss = false;
        }

        /// <summary>
        /// Logs an error and does nothing if Initialize has not supplied a body.
        /// </summary>
        public void SetRootObject(GameObject root)
        {
            if( this.mdlBody == null ){
                Common.DebugLogError("モデル本体が生成されていない.");
                return;
            }

            this.mdlBody.transform.parent = root.transform;
        }

        public virtual void SetRefer(object obj1, object obj2)
        {
        }

        public virtual void SetWeapon(GameObject bodyWeapon, GameObject bodyEffect, WeaponResource.eType type, int type2)
        {
        }

        public virtual void SetShadow(GameObject bodyShadow)
        {
        }

        public virtual bool GetValkyriaFlag()
        {
            return (false);
        }

        /// <summary>
        /// Destroys the body and nulls the field, so a second call does nothing.
        /// </summary>
        public virtual void Release()
        {
            if (this.mdlBody != null)
            {
                Object.Destroy(this.mdlBody);
                this.mdlBody = null;
            }
        }

        public virtual void Exec()
        {

        }
        
        /// <summary>
        /// SetPos and GetTransform both use mdlBody without a check, so Initialize must have run.
        /// </summary>
        public void SetPos(Vector3 pos){
            mdlBody.transform.position = pos;
        }
        
        public Transform GetTransform(){
            return mdlBody.transform;
        }

        #endregion 自身のメンバ関数
        #endregion 関数
    }

}
