/*
 * Two big boss kinds at 0 and 1, with eNONE following at 2.
 */
namespace nsCommon
{
    public enum eBigBossType
    {
        eECHIDNA,
        eGERBIL,
        eNONE
    }
}
