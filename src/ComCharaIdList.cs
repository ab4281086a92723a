
/// <summary>
/// Holds static character tables filled elsewhere and reads single fields from them: per-number
/// records in m_IdData, per-id type records in m_TypeData and the two-dimensional m_CharaTexEvoData
/// grid. Getters taking chara_no or evo_type index the arrays directly, while the chara_id getters
/// check the id against m_CharaTypeDataNum and return a fallback value instead.
/// </summary>
internal static class ComCharaIdList
{
    public static ComCharaIdData[] m_IdData;

    public static ComCharaTypeData[] m_TypeData;

    public static int[,] m_CharaTexEvoData;

    public static int m_CharaIdDataNum;

    public static int m_CharaTypeDataNum;

    public static int m_CharaTexEvoNum;

    /// <summary>
    /// No range check: a chara_no outside m_IdData throws IndexOutOfRangeException, and the same
    /// holds for the three getters below.
    /// </summary>
    public static int ComCharaIdListGetBelong(int chara_no)
    {
        return m_IdData[chara_no].m_Belong;
    }

    public static int ComCharaIdListGetCharaId(int chara_no)
    {
        return m_IdData[chara_no].m_CharaId;
    }

    public static int ComCharaIdListGetComModel(int chara_no)
    {
        return m_IdData[chara_no].m_ComModel;
    }

    public static int ComCharaIdListGetStoryGroup(int chara_no)
    {
        return m_IdData[chara_no].m_StoryGroup;
    }

    /// <summary>
    /// The bound is m_CharaTypeDataNum, not the array length, so that count must never exceed
    /// m_TypeData.Length; an id of -1 or equal to the count gives string.Empty.
    /// </summary>
    public static string ComCharaTypeListGetName(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return string.Empty;
        }
        return m_TypeData[chara_id].m_Name;
    }

    public static string ComCharaTypeListGetFullName(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return string.Empty;
        }
        return m_TypeData[chara_id].m_FullName;
    }

    public static string ComCharaTypeListGetEnumName(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return string.Empty;
        }
        return m_TypeData[chara_id].m_EnumName;
    }

    /// <summary>
    /// An out-of-range id gives the text "000" rather than an empty string.
    /// </summary>
    public static string ComCharaTypeListGetModNumber(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return "000";
        }
        return m_TypeData[chara_id].m_ModNumber;
    }

    /// <summary>
    /// The bool field becomes 1 when true and 0 when false; an out-of-range id also gives 0, so it
    /// can't be told apart from false.
    /// </summary>
    public static int ComCharaTypeListGetSex(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return 0;
        }
        if (m_TypeData[chara_id].m_Sex)
        {
            return 1;
        }
        return 0;
    }

    public static int ComCharaTypeListGetMotionSex(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return 0;
        }
        if (m_TypeData[chara_id].m_MotionSex)
        {
            return 1;
        }
        return 0;
    }

    public static int ComCharaTypeListGetAbiSex(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return 0;
        }
        return m_TypeData[chara_id].m_AbiSex;
    }

    public static int ComCharaTypeListGetRace(int chara_id)
    {
        if (chara_id < 0 || chara_id >= m_CharaTypeDataNum)
        {
            return 0;
        }
        return m_TypeData[chara_id].m_Race;
    }

    /// <summary>
    /// evo_type picks the row and rank the column, both unchecked.
    /// </summary>
    public static int ComCharaTexEvoGetCharaId(int evo_type, int rank)
    {
        return m_CharaTexEvoData[evo_type, rank];
    }
}
