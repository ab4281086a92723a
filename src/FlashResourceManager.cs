/*
 * Caches Flash binary data and packed textures by name, so each asset is fetched once and then
 * served from memory. Each public getter calls a private loader that returns SUCCESS on a fresh
 * load, ALREADY_LOAD on a cache hit, or FAILED. The getter reads the dictionary entry only when
 * the state is not FAILED. Binary data is looked up in the FLASH_BIN asset bundle before the
 * Resources folder, while textures walk a fixed chain of bundle tables before Resources. The two
 * caches are independent: ReleaseTexture and the unload methods drop only texture entries, and the
 * Flash bytes stay until the object is gone.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using nsCommon;
using nsResource;
using nsAssetBundle;

/// <summary>
/// Flashリソース管理
/// </summary>
public class FlashResourceManager
{
	/// <summary>
	/// Keyed by Flash name; each value is a copy of the asset's bytes, and the same array is handed
	/// out on every later request for that name.
	/// </summary>
	private Dictionary<string, byte[]> m_FlashResourceDict;             //!< FlashResource辞書
    /// <summary>
    /// Keyed by pack texture name; it holds only textures that were found, because failed names are
    /// removed again.
    /// </summary>
    private Dictionary<string, Texture2D> m_PackTextureDict;			//!< Flashパック画像辞書

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public FlashResourceManager()
	{
        m_FlashResourceDict = new Dictionary<string, byte[]>();
        m_PackTextureDict = new Dictionary<string, Texture2D>();
	}

	/// <summary>
	/// デストラクタ
	/// </summary>
	~FlashResourceManager()
	{
		m_FlashResourceDict.Clear();
		m_PackTextureDict.Clear();
	}

    /// <summary>
	/// テクスチャデータメモリ解放
	/// </summary>
    public void ReleaseTexture()
    {
        // Drops every texture reference held here, so the next GetPackTexture reloads from the
        // sources; the Flash byte cache is untouched.
        m_PackTextureDict.Clear();
    }

    /// <summary>
	/// SWFファイルを読み込む
	/// </summary>
	private enLoadState LoadFlash(string hFlashName)
	{
        byte[] sByteData = null;
		//FlashResourceを取得して辞書になければ追加
		if (!m_FlashResourceDict.TryGetValue(hFlashName, out sByteData))
		{
            // A bundle hit wins; the Resources path under 2D/FlashBin is tried only when the
            // bundle returns null.
            TextAsset buffer = (TextAsset)ComAssetBundle.ComAssetBundleInitData(hFlashName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.FLASH_BIN));
            if (buffer == null)
            {
                buffer = (TextAsset)ComLoad.ResourcesLoad("2D/FlashBin/" + hFlashName);
            }

            if (buffer == null)
			{
                Common.DebugLogWarning("FAILED Load : " + hFlashName);
                return (enLoadState.eSTATE_FAILED);
			}
			else
			{
                Stream rStream = new MemoryStream(buffer.bytes);
                int iSize = (int)rStream.Length;
                if (iSize < 0)
                {
                    Common.DebugLogWarning("FAILED Invalid File Size : " + hFlashName);
                    return (enLoadState.eSTATE_FAILED);
                }

                //メモリサイズ確定
                m_FlashResourceDict[hFlashName] = new byte[iSize];

                // Copies the TextAsset's bytes into the array just stored in the dictionary, so
                // later requests read this copy.
                BinaryReader bin = new BinaryReader(rStream);
                bin.Read(m_FlashResourceDict[hFlashName], 0, iSize);
                bin.Close();
                rStream.Close();
                return (enLoadState.eSTATE_SUCCESS);
			}
		}

        return (enLoadState.eSTATE_ALREADY_LOAD);
	}

    /// <summary>
    /// Flashパック画像を読み込む
    /// </summary>
    private enLoadState LoadPackTexture(string packTextureName)
    {
        Texture2D sTex = null;
        //Flashパックテクスチャを辞書に確保して辞書になければ追加
        if (!m_PackTextureDict.TryGetValue(packTextureName, out sTex))
        {
            // The first lookup passes no table. Each null result then falls through to the next
            // table in a fixed order: COMMON_PNG, CMP_PNG, BATTLE_PNG, TITLE_PNG, DECK_PNG,
            // VS_PNG, BOSS_PNG and finally Resources. The first source that yields a texture wins,
            // so a name present in two tables resolves to the earlier one.
            m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName);

            if (m_PackTextureDict[packTextureName] == null)
            {
                m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.COMMON_PNG));
            }
            
			if (m_PackTextureDict[packTextureName] == null)
			{
				m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.CMP_PNG));
			}
				
			if (m_PackTextureDict[packTextureName] == null)
			{
				m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BATTLE_PNG));
			}
				
			if (m_PackTextureDict[packTextureName] == null)
			{
				m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.TITLE_PNG));
			}
			        
			if (m_PackTextureDict[packTextureName] == null)
            {
                m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.DECK_PNG));
            }
            
            if (m_PackTextureDict[packTextureName] == null)
			{
				m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.VS_PNG));
			}
            
            if (m_PackTextureDict[packTextureName] == null)
			{
				m_PackTextureDict[packTextureName] = (Texture2D)ComAssetBundle.ComAssetBundleInitData(packTextureName, AssetBundleDef.GetTop(AssetBundleDef.eDataTbl.BOSS_PNG));
			}

            if (m_PackTextureDict[packTextureName] == null)
            {
                m_PackTextureDict[packTextureName] = (Texture2D)ComLoad.ResourcesPackTexLoad(packTextureName);
            }
			
			if (m_PackTextureDict[packTextureName] == null) 
			{
				Common.DebugLogWarning ("FAILED Not Texture Pack : " + packTextureName);
                // The null entry written during the search is removed, so a failed name is not
                // cached and a later call tries every source again.
                m_PackTextureDict.Remove(packTextureName);
				return (enLoadState.eSTATE_FAILED);
			}
            return (enLoadState.eSTATE_SUCCESS);
        }
        return (enLoadState.eSTATE_ALREADY_LOAD);
    }


    /// <summary>
    /// 読み込み結果
    /// </summary>
    enum enLoadState
    {
       /// <summary>
       /// SUCCESS marks a new load, ALREADY_LOAD a cache hit and FAILED a name found nowhere; the
       /// getters treat the first two alike.
       /// </summary>
       eSTATE_SUCCESS = 0,
       eSTATE_ALREADY_LOAD,
       eSTATE_FAILED,
    }


    /// <summary>
    /// FlashBufferの取得
    /// </summary>
    /// <param name="hFlashName">Flash名</param>
    public byte[] GetFlashBuffer(string hFlashName)
    {
        // Both SUCCESS and ALREADY_LOAD leave the entry in the dictionary, so the lookup after
        // this test cannot miss; FAILED gives null.
        if (LoadFlash(hFlashName) != enLoadState.eSTATE_FAILED)
        {
            return (m_FlashResourceDict[hFlashName]);
        }
        return (null);
    }


    /// <summary>
    /// パックテクスチャの取得
    /// </summary>
    public Texture2D GetPackTexture(int hPackId)
    {
        // The numeric id is an index into nsSWF_SPRITE_ID.sprite_data.SpriteList, which turns it
        // into the texture name used as the cache key.
        string packTexName = nsSWF_SPRITE_ID.sprite_data.SpriteList[hPackId];
        return (GetPackTexture(packTexName));
    }
    public Texture2D GetPackTexture(string packTexName)
    {
        if (LoadPackTexture(packTexName) != enLoadState.eSTATE_FAILED)
        {
            return (m_PackTextureDict[packTexName]);
        }
        return (null);
    }

    /// <summary>
    /// パックテクスチャの解放
    /// </summary>
    public void UnloadPackTexture(int hPackId)
    {
        string packTexName = nsSWF_SPRITE_ID.sprite_data.SpriteList[hPackId];
        // Removes only the cache entry; Dictionary.Remove ignores a name that was never loaded.
        m_PackTextureDict.Remove(packTexName);
    }
    public void UnloadPackTexture(string hPackName)
    {
        m_PackTextureDict.Remove(hPackName);
    }
}
