/*
 * Base class that caches the shared flash UI on construction and offers an empty, overridable
 * Update.
 */
using UnityEngine;
using nsCommon;
using nsMsgEnum;
public class ArenaBase
{

	// FLASHUIに関して
	protected FlashUI 	mFlashUI;                               // フラッシュUI

	// コンストラクタ
	public ArenaBase()
	{
		mFlashUI = Common.RefFlashUI();
	}

	// Update
	public virtual void Update()
	{
	}
}
