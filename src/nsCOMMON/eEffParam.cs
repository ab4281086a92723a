/*
 * Effect parameters: eNONE is 0, eTOTAL is 1, eHP to eRECOVER are 2 to 9, ePOTENTIAL to
 * eLIMIT_BREAK are 10 to 16, and eNUM is 17.
 */
namespace nsCommon
{
    internal enum eEffParam
    {
        eNONE,
        eTOTAL,
        eHP,
        eAP,
        eSEARCH,
        eATTACK,
        eHIT,
        eDEFENSE,
        eAVOID,
        eRECOVER,
        ePOTENTIAL,
        eVALKYRIA,
        eALMIGHTY,
        eCLASSUP,
        eFRIEND_UP,
        eOPEN_FIRE,
        eLIMIT_BREAK,
        eNUM
    }
}
