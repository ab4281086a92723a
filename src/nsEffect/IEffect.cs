/*
 * Wraps one effect GameObject and the AnimationControl found on it, so callers can parent, show,
 * hide, play and destroy the effect through one object. Initialize must run first: while no body
 * is set, the transform and activity methods log an error and do nothing. The playback methods do
 * nothing without a message when the body has no AnimationControl.
 */
using UnityEngine;

namespace nsEffect
{
	public class IEffect
	{
		protected GameObject		mdlBody;			// 本体
		protected AnimationControl	animPlayer;

		public IEffect()
		{
		}

		// 生成
		public virtual void Initialize( GameObject body )
		{
			mdlBody = body;

			if( mdlBody != null ) {
				animPlayer = mdlBody.GetComponent<AnimationControl>();
			}
		}

		public void SetRootObject( Transform root, bool bReset )
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return;
			}

			mdlBody.transform.parent = root;

			// With bReset, the body is placed on the new parent's origin with no rotation and unit
			// scale.
			if( bReset ) {
				mdlBody.transform.localPosition = Vector3.zero;
				mdlBody.transform.localRotation = Quaternion.identity;
				mdlBody.transform.localScale	= Vector3.one;
			}
		}

		public virtual	void		Release()
		{
			if( mdlBody != null ) {
				GameObject.Destroy( mdlBody );
				// Clearing the field makes a second Release do nothing and sends later accessors
				// to their error branch.
				mdlBody = null;
			}
		}

		public void		Play(int index)
		{
			if( animPlayer != null ) {
				animPlayer.Play(index, AnimationPlayMode.Stop);
			}
		}

		public void PlayQueue( int index, QueueMode mode )
		{
			if( animPlayer != null ) {
				animPlayer.SetQueue(index, mode);
			}
		}

		public bool IsPlay( int index )
		{
			if( animPlayer != null ) {
				return animPlayer.IsPlay(index);
			}

			return false;
		}

		public void		Stop()
		{
			if( animPlayer != null ) {
				animPlayer.Stop();
			}
		}

		public void Pause(int index, bool flag)
		{
			if( animPlayer != null ) {
				animPlayer.Pause( index, flag );
			}
		}

		//===========================================================================
		//	Accessor
		//=========================================================================
		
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
		
		public void SetActiveFlagRecursive( bool flag )
		{
			if( mdlBody == null ) {
				nsCommon.Common.DebugLogError("モデル本体が生成されていない.");
				return;
			}

			mdlBody.SetActiveRecursively( flag );
		}
	};
}
