namespace nsCommon
{
    /// <summary>
    /// Five ranks, 0 to 4; RANK_NUM, 5, is the count.
    /// </summary>
    public enum eUnitRank
    {
        RANK1,
        RANK2,
        RANK3,
        RANK4,
        RANK5,
        RANK_NUM
    }
}
