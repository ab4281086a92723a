namespace nsCommon
{
    /// <summary>
    /// ComCharaIdList.ComCharaIdListGetComModel の値. COMMON は汎用モデル.
    /// </summary>
    public enum eCommonModel
    {
        COMMON
    }
}
