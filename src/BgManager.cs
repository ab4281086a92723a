/*
 * Loads one battle background and one overlay prefab from an asset bundle and shows them under a
 * shared root object. Initialize destroys any earlier instances and picks the overlay path, and
 * SetStageId picks the background entry. StartLoad runs the Load coroutine, which polls the bundle
 * each frame and, once both resources exist, calls Instance to place them under the root.
 * IsLoadComplete reports when that has happened, and Release destroys all three objects.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using nsArmy;
using nsCommon;
using nsAssetBundle;
using nsBattle2;

// 背景
public class BgManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by the stage ID cast to short; its eight entries match the limit checked in
	/// SetStageId.
	/// </summary>
	public readonly string[]	bgPrefabPath				= {	"BG_000",
																"BG_001",
																"BG_005",
																"BG_006",
																"BG_007",
																"BG_016",
																"BG_016b",
																"BG_019",
															};

	/// <summary>
	/// Index 5 is used for any boss battle; other battles index this by the stage pattern setting.
	/// </summary>
	public readonly string[]	effectiveObjPrefabPath		= {
																"BG_options_00",
																"BG_options_00",
																"BG_options_01",
																"BG_options_02",
																"BG_options_00",
																"BG_options_BS01",
															};

	//This variables are to call the function to the Prefabs
	private GameObject	objRoot			= null;
	private GameObject	objBG			= null;
	private GameObject	objOption		= null;
	
	private Object		resourceBG		= null;
	private Object		resourceOption	= null;

	private string		strEffectiveObjPath;
	/// <summary>
	/// Set once the overlay path has been cut to its bare file name, so later passes of Load don't
	/// strip it again.
	/// </summary>
	private bool		bRename;
	
	private bool		bLoad;
	
	private eBattleStageID	stageId;

	public void Awake()
	{
	}

	public void Initialize( Battle2PlayMain refPlayMain, DefArmy.eBossCharaType bossType )
	{
	    // Release destroys the root as well, so the null check below then creates a fresh root.
	    Release();

		bLoad		= false;
		bRename		= false;
		stageId		= eBattleStageID.eFOREST;
		resourceBG		= null;
		resourceOption	= null;

		if (objRoot == null)
		{
			objRoot	= new GameObject("rootBg");
		}
		
		if ( bossType != DefArmy.eBossCharaType.TYPE_NUM )
		{
			int ptn					= 5;
			strEffectiveObjPath		= "Bundles/BG/com/prefab/" + effectiveObjPrefabPath[ptn];
		}
		else
		{
			int index				= Battle2SettingMain.Battle2SettingMainGetStagePtn();
			strEffectiveObjPath		= "Bundles/BG/com/prefab/" + effectiveObjPrefabPath[index];
			
			// Example: pattern 2 gives BG_options_01, and own team area 0 makes it BG_options_01a;
			// the shared 00 overlay takes no suffix.
			if( effectiveObjPrefabPath[index] != "BG_options_00" )
			{
				strEffectiveObjPath	+= ( Battle2SettingMain.Battle2SettingMainGetAreaOwnTeam() == 0 ) ? "a" : "b" ;
			}
		}
	}

	public void StartLoad()
	{
		StartCoroutine( "Load" );
	}

	public IEnumerator Load()
	{
		int ret = -1;
		
		while( !bLoad )
		{
			ret = ComAssetBundle.ComAssetBundleContReadReq( AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BG0) );

			// After this one-frame wait the loop still goes on to request resources in the same
			// pass.
			if ( ret != 1 )
			{
				yield return null;
			}

			// オプションロード.
			if ( resourceOption == null )
			{
				if ( !bRename )
				{
					// Drops the folder part, so Bundles/BG/com/prefab/BG_options_01a becomes
					// BG_options_01a, the name passed to the bundle lookup.
					strEffectiveObjPath	= Path.GetFileNameWithoutExtension( strEffectiveObjPath ) ;
					
					bRename		= true;
				}
				
				// The overlay is requested first; because of the else below, the background is
				// only requested on a later pass, so loading spans at least two passes.
				resourceOption	= ComAssetBundle.ComAssetBundleInitData( strEffectiveObjPath, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BG0) );
			}
			// 背景ロード.
			else if ( resourceBG == null )
			{
				// The bundle key is the BG0 top value offset by the stage ID, so each stage reads
				// from its own bundle.
				resourceBG			= ComAssetBundle.ComAssetBundleGetData( bgPrefabPath[ (int)(short)stageId ],
																	AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BG0) + (short)stageId );
			}
			
			if( resourceOption != null && resourceBG != null )
			{
				bLoad	= true;
			}
			
			if( bLoad )
			{
				Instance();
				break;
			}
			else
			{
				yield return null;
			}
		}
	}

	public bool IsLoadComplete()
	{
		return bLoad;
	}
	
	public void Instance()
	{
		// Each block runs only when its object is missing, so repeated calls create no duplicates;
		// the local reset puts the object exactly at the root's origin.
		if (objBG == null)
		{
			objBG						= Instantiate( resourceBG, Vector3.zero, Quaternion.identity ) as GameObject;
			objBG.transform.parent		= objRoot.transform;
			objBG.transform.localPosition		= Vector3.zero;
			objBG.transform.localScale			= Vector3.one;
			objBG.transform.localRotation		= Quaternion.identity;
		}

		if (objOption == null)
		{
			objOption						= Instantiate( resourceOption, Vector3.zero, Quaternion.identity ) as GameObject;
			objOption.transform.parent		= objRoot.transform;
			objOption.transform.localPosition	= Vector3.zero;
			objOption.transform.localScale		= Vector3.one;
			objOption.transform.localRotation	= Quaternion.identity;
		}
	}
	
	public void Release()
	{
		if (objOption != null)
		{
			Destroy(objOption);
			objOption = null;
		}
		if (objBG != null)
		{
			Destroy(objBG);
			objBG = null;
		}
		if (objRoot != null)
		{
			Destroy(objRoot);
			objRoot = null;
		}
	}
	
	public void Exec()
	{
	}

	public void SetStageId( eBattleStageID id )
	{
		// IDs at or beyond the eight backgrounds only log an error; the value is stored either
		// way.
		if ( (short)id >= 8 )
		{
			Common.DebugLogError( "指定のステージIDが背景の種類数を超えています！" );
		}
		stageId = id;
	}
}
