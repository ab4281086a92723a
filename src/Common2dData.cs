/*
 * Holds draw priority constants and texture id tables, plus lookups that turn a character number
 * or boss id into an asset pack file name. CommonCharaTexDataGetFileName and
 * CommonCharaTexDataGetAssNo both scan the first m_CharaTexNum entries of m_ComCharaTexData for a
 * matching m_CharaId, so that array must be filled and the count set before either runs.
 * ComAssetBundle looks the character pack names up by name in its pack table, as
 * ComAssetBundleContReadCharaTex does.
 */
using UnityEngine;
using nsCommon;

/// <summary>
/// One entry of the character texture list: m_CharaId is the search key, m_FileName is inserted
/// between "card_lk" and "_pack", and m_AssNo is what CommonCharaTexDataGetAssNo returns.
/// </summary>
public class CommonCharaTexData
{
    public string m_FileName;

    public short m_CharaId;
    public short m_AssNo;

    public bool m_RevFlg;
}

internal static class Common2dData
{
    public const short cPRI_LOWER = 1;
    public const short cPRI_DEFAULT = 3;
    public const short cPRI_WORLDMAP_MAX = 11;

    public const short cPRI_POPUP = 97;
    public const short cPRI_LOADING = 99;
    public const short cPRI_BLACK_FRAME = 99;

    /// <summary>
    /// Only indices below m_CharaTexNum are searched, so m_CharaTexNum must not exceed the array
    /// length; a count of 0 makes every lookup fall back to its default.
    /// </summary>
    public static CommonCharaTexData[] m_ComCharaTexData;
    public static int m_CharaTexNum;

    public const short CHARA_TEX_BUFFER_NUM = 1024;

    /// <summary>
    /// Fifteen blocks of five id pairs; the first two blocks are identical and the twelfth repeats
    /// one pair in all five rows.
    /// </summary>
    public static int[,,] m_TexArmData = new int[, ,]
    {
        {
            { 3162, 3212 },
            { 3163, 3213 },
            { 3164, 3214 },
            { 3165, 3215 },
            { 3166, 3216 }
        },
        {
            { 3162, 3212 },
            { 3163, 3213 },
            { 3164, 3214 },
            { 3165, 3215 },
            { 3166, 3216 }
        },
        {
            { 3152, 3202 },
            { 3153, 3203 },
            { 3154, 3204 },
            { 3155, 3205 },
            { 3156, 3206 }
        },
        {
            { 3157, 3207 },
            { 3158, 3208 },
            { 3159, 3209 },
            { 3160, 3210 },
            { 3161, 3211 }
        },
        {
            { 3192, 3242 },
            { 3193, 3243 },
            { 3194, 3244 },
            { 3195, 3245 },
            { 3196, 3246 }
        },
        {
            { 3172, 3222 },
            { 3173, 3223 },
            { 3174, 3224 },
            { 3175, 3225 },
            { 3176, 3226 }
        },
        {
            { 3187, 3237 },
            { 3188, 3238 },
            { 3189, 3239 },
            { 3190, 3240 },
            { 3191, 3241 }
        },
        {
            { 3167, 3217 },
            { 3168, 3218 },
            { 3169, 3219 },
            { 3170, 3220 },
            { 3171, 3221 }
        },
        {
            { 3177, 3227 },
            { 3178, 3228 },
            { 3179, 3229 },
            { 3180, 3230 },
            { 3181, 3231 }
        },
        {
            { 3197, 3247 },
            { 3198, 3248 },
            { 3199, 3249 },
            { 3200, 3250 },
            { 3201, 3251 }
        },
        {
            { 3182, 3232 },
            { 3183, 3233 },
            { 3184, 3234 },
            { 3185, 3235 },
            { 3186, 3236 }
        },
        {
            { 3266, 3267 },
            { 3266, 3267 },
            { 3266, 3267 },
            { 3266, 3267 },
            { 3266, 3267 }
        },
        {
            { 3277, 3282 },
            { 3278, 3283 },
            { 3279, 3284 },
            { 3280, 3285 },
            { 3281, 3286 }
        },
        {
            { 3287, 3292 },
            { 3288, 3293 },
            { 3289, 3294 },
            { 3290, 3295 },
            { 3291, 3296 }
        },
        {
            { 3305, 3310 },
            { 3306, 3311 },
            { 3307, 3312 },
            { 3308, 3313 },
            { 3309, 3314 }
        }
    };

    /// <summary>
    /// Two rows of fifteen ids, as many as the outer dimension of m_TexArmData; in each row the
    /// first two entries are equal.
    /// </summary>
    public static int[,] m_TexClassData = new int[, ]
    {
        {
            3050, 3050, 3051, 3052, 3053,
            3054, 3055, 3056, 3057, 3058,
            3059, 3060, 3061, 3062, 3063
        },
        {
            3064, 3064, 3065, 3066, 3067,
            3068, 3069, 3070, 3071, 3072,
            3073, 3074, 3075, 3076, 3077
        }
    };

    public static string CommonCharaTexDataGetFileName(int chara_no)
    {
        short i;
        string name = "card_lk";

        // The number is truncated to short before comparison, so 65537 matches an entry whose
        // m_CharaId is 1.
        short chara_id = (short)chara_no;
        for (i = 0; i < m_CharaTexNum; i++)
        {
            if (m_ComCharaTexData[i].m_CharaId == chara_id)
            {
                name += m_ComCharaTexData[i].m_FileName;
                break;
            }
        }
        // A match breaks out with i below m_CharaTexNum, so i reaching the count means no entry
        // matched: an unknown character gives "card_lk000a_pack", while an entry with m_FileName
        // "012a" gives "card_lk012a_pack".
        if (i >= m_CharaTexNum)
        {
            name += "000a";
        }

        name += "_pack";

        return name;
    }

    public static string CommonHugeBossTexDataGetFileName(int hugeBossId)
    {
        // Ids below 2 are rejected with null; otherwise id minus one is zero-padded to three
        // digits: 5 gives "qst_bs004a_pack", 12 gives "qst_bs011a_pack", and 1001 gives
        // "qst_bs1000a_pack" with no padding.
        if (hugeBossId < 2)
        {
            ComDebugLog.LogError("Error HugeBossId " + hugeBossId);
            return null;
        }

        hugeBossId = hugeBossId-1;
        string name = "qst_bs";

        if (hugeBossId < 10)
        {
            name += "00";
        }
        else if (hugeBossId < 100)
        {
            name += "0";
        }
        name += hugeBossId;
        name += "a_pack";

        return name;
    }


    public static short CommonCharaTexDataGetAssNo(int chara_no)
    {
        short i, ans;

        short chara_id = (short)chara_no;
        for (i = 0; i < m_CharaTexNum; i++)
        {
            if (m_ComCharaTexData[i].m_CharaId == chara_id)
            {
                break;
            }
        }
        // Same search as CommonCharaTexDataGetFileName, but a missing character yields -1 instead
        // of a default.
        if (i >= m_CharaTexNum)
        {
            ans = -1;
        }
        else
        {
            ans = m_ComCharaTexData[i].m_AssNo;
        }

        return ans;
    }

    // ComDisp2dCardGetTexData の取得項目( テクスチャ番号 7 )
    public enum ePARAM
    {
        eTEX_ID7 = 7,
    }
}
