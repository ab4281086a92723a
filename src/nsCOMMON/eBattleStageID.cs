/*
 * Eight stages are numbered 0 to 7 and NUM is 8. START aliases eFOREST, so counting from START up
 * to NUM covers each stage.
 */
namespace nsCommon
{
    public enum eBattleStageID : short
    {
        eFOREST,
        eTOWN_AREAS,
        eSNOW_MOUNTAIN,
        eSWAMPY_LAND,
        eDESERT,
        eFORTRESS,
        eGATEWAY,
        eBATTLE_FIELD,
        eBATTLE_STAGE_ID_NUM,
        eBATTLE_STAGE_ID_START = 0
    }
}
