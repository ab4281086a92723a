/*
 * One loadable asset reference, identified by an id and a file name, that caches the loaded
 * object. Subclasses also act as tables of such entries by overriding Data. Load and
 * LoadFromAssetBundle both return the cache when it is set, and Release clears it so the next call
 * loads again.
 */
using UnityEngine;

namespace nsResource
{
	public class UnityResourceBase
	{
		private short id;
		public short Id { get { return id; } }

		private string fileName;
		public string FileName { get { return fileName; } }
		
		private UnityEngine.Object obj;
		public UnityEngine.Object Obj { get { return obj; } }
		public void Release() { obj = null; }
		
		private int assetData;
		public int AssetData{get{return this.assetData;}}
		private bool bRename;
		
		//--------------------------------------------------------------
		public UnityResourceBase(short id, string fileName)
		{
			this.id = id;
			this.fileName = fileName;
		}
		
		protected UnityResourceBase() { }
		
		//--------------------------------------------------------------
		public UnityEngine.Object Load(string filePath = "", int asset_no = -1)
		{
			// Unity's overloaded == counts a destroyed object as null, so that case reloads too.
			// filePath and asset_no matter only on the call that fills the cache.
			if (obj == (UnityEngine.Object)null)
			{
				if (asset_no >= 0)
				{
					obj = nsCommon.ComAssetBundle.ComAssetBundleInitData(filePath + this.fileName, asset_no);
				}
				else
				{
					obj = nsCommon.ComLoad.ResourcesLoad(filePath + fileName);
				}
			}
			return obj;
		}
		//--------------------------------------------------------------
		public UnityEngine.Object LoadFromAssetBundle()
		{
			if (obj == (UnityEngine.Object)null)
			{
				// This searches column 0 of m_NameTbl only once. If no row matches, assetData
				// stays 0, and bRename still blocks any later search.
				if (!bRename)
				{
					for (int i = 0; i < nsCommon.ComAssetBundle.m_Import.m_NameTbl.GetLength(0); i++)
					{
						if (nsCommon.ComAssetBundle.m_Import.m_NameTbl[i, 0] == this.fileName)
						{
							this.assetData = i;
							break;
						}
					}
					bRename = true;
				}
				
				obj = nsCommon.ComAssetBundle.ComAssetBundleGetData(this.fileName, this.assetData);
			}
			return obj;
		}
		
		// このオブジェクトを2段にするときにしておける処理。
		public virtual UnityResourceBase Data(short id) { return null; }
	}
}
