namespace nsCommon
{
    /// <summary>
    /// Nationality stored as byte; WEST and EAST alias 0 and 1, and RANDOM reuses the count 2.
    /// </summary>
    public enum eNationality : byte
    {
        eWEST,
        eEAST,
        eNATIONALITY_NUM,
        WEST = eWEST,
        EAST = eEAST,
        RANDOM = eNATIONALITY_NUM
    }
}
