namespace nsCommon
{
    /// <summary>
    /// Versus text kinds, 0 to 6, with eNUM at 7 as the count.
    /// </summary>
    public enum eVsTextType
    {
        eBEFORE1,
        eBEFORE2,
        eBEFORE3,
        eWIN,
        eLOSE,
        eBOSS,
        eFIND,
        eNUM
    }
}
