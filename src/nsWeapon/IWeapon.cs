/*
 * Holds a weapon model, an attribute bitmask derived from its weapon type, and an optional effect
 * attached under the model's eff_main1 node. Initialize stores the body. SetEffect then builds or
 * reuses an IEffect, hangs it under that node and stops it, and the effect methods forward to it.
 * Activation and release handle the body and the effect together. Most methods that need a missing
 * body or effect log an error and return a default.
 */
using UnityEngine;

namespace nsWeapon
{
	public class IWeapon
	{
		public enum eAttributeBit {
			SHOOTER		=(1<<0),
			ADJACENT	=(1<<1),
			THROW		=(1<<2),
			CANNON		=(1<<3),
		};

		protected	GameObject		mdlBody;			// 本体

		protected	nsEffect.IEffect effect;			// 武器の特殊効果

		protected const string	NODE_EFFECT_ATTACH = "eff_main1";

		protected	eAttributeBit		bitAttribute;			// 属性保持

		protected nsResource.WeaponResource.eType type;

		public IWeapon()
		{
		}

		// 生成
		public virtual void Initialize( GameObject body )
		{
			mdlBody = body;
		}

		public void SetRootObject( Transform root )
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return;
			}

			mdlBody.transform.parent = root;

			mdlBody.transform.localPosition = Vector3.zero;
			mdlBody.transform.localRotation = Quaternion.identity;
			mdlBody.transform.localScale	= Vector3.one;
		}
		
		public void SetAttribute( nsResource.WeaponResource.eType weaponType )
		{
			type = weaponType;
			// XOR with itself clears the mask to zero, so exactly one bit is set when this method
			// ends. THROW and CANNON are never set here.
			bitAttribute ^= bitAttribute;

			// Type values 22 to 31 and IMCA_SWORD count as ADJACENT and any other type as SHOOTER:
			// type 25 gives ADJACENT, and type 21 gives SHOOTER.
			if( (29<=(int)type && (int)type<=31) ||
			    (22<=(int)type && (int)type<=28) ||
			    (type == nsResource.WeaponResource.eType.IMCA_SWORD)
			  ){
				bitAttribute |= eAttributeBit.ADJACENT;
			}
			else {
				bitAttribute |= eAttributeBit.SHOOTER;
			}
		}

		public eAttributeBit GetAttribute()
		{
			return bitAttribute;
		}

		public void SetEffect( GameObject body )
		{
			if( body == null ) {
				return;
			}

			if( effect == null ) {
				effect = new nsEffect.IEffect();
			}

			effect.Initialize( body );

			// ルートを設定
			effect.SetRootObject( mdlBody.transform.FindChild(NODE_EFFECT_ATTACH), true );
			
			// 停止
			effect.Stop();
		}

		public virtual		void		Release()
		{
			if( effect != null ){
				effect.Release();
				effect = null;
			}

			if( mdlBody != null ) {
				GameObject.Destroy( mdlBody );
				mdlBody = null;
			}
		}

		//================================================================================
		//	Accessor.
		//================================================================================

		public bool GetActiveFlag()
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return false;
			}

			return mdlBody.active;
		}

		public void SetActiveFlag( bool flag )
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return;
			}

			mdlBody.active = flag;
		}
		
		public void SetActiveFlagRecursive(bool flag, bool bEffect)
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return;
			}

			// The body is set first and the effect afterwards, so the effect ends in the bEffect
			// state even though it sits under the body.
			mdlBody.SetActiveRecursively( flag );

			if( effect != null ) {
				effect.SetActiveFlagRecursive( bEffect );
			}
		}

		public void SetActiveFlagChild( string name, bool flag )
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return;
			}

			// The named child must exist, since the FindChild result is used directly.
			mdlBody.transform.FindChild(name).gameObject.SetActiveRecursively(flag);
		}

		public Transform GetChildObject( string name )
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return null;
			}

			return mdlBody.transform.FindChild(name);
		}

		//================================================================================
		//	Effect.
		//================================================================================
		
		public void		PlayEffect(int index)
		{
			// Effect methods need a prior SetEffect with a non-null body. Otherwise they log and
			// return, and IsPlayEffect returns false.
			if( effect == null ) {
				nsCommon.Common.DebugLogError("エフェクトが生成されていない.");
				return;
			}

			effect.Play(index);
		}

		public void QueueEffect( int index, QueueMode mode )
		{
			if( effect == null ) {
				nsCommon.Common.DebugLogError("エフェクトが生成されていない.");
				return;
			}

			effect.PlayQueue( index, mode );
		}

		public bool IsPlayEffect( int index )
		{
			if( effect == null ) {
				nsCommon.Common.DebugLogError("エフェクトが生成されていない.");
				return false;
			}

			return effect.IsPlay( index );
		}

		public void		StopEffect()
		{
			if( effect == null ) {
				nsCommon.Common.DebugLogError("エフェクトが生成されていない.");
				return;
			}

			effect.Stop();
		}

		public void PauseEffect(int index, bool flag)
		{
			if( effect == null ) {
				nsCommon.Common.DebugLogError("エフェクトが生成されていない.");
				return;
			}

			effect.Pause( index, flag );
		}
	};
}
