/*
 * Card sort keys run from 0 to 35, with eNUM at 36. ePOWER, eWPN and eCLR alias eTOTAL_POW,
 * eARM_ST and eARM_ED.
 */
namespace nsCommon
{
    public enum eCardSort1
    {
        eTOTAL_POW,
        eRARE,
        eCLASS,
        eCARD_LEVEL,
        eORDER_LEVEL,
        ePOT_LEVEL,
        eCOST,
        eCARD_GET,
        eCARD_NO,
        ePARAM_HP,
        ePARAM_AP,
        ePARAM_ATTACK,
        ePARAM_RECOVER,
        ePARAM_SEARCH,
        ePARAM_AVOID,
        ePARAM_HIT,
        ePARAM_DEFENSE,
        eSCOUT,
        eTROOPER,
        eLANCER,
        eENGINEER,
        eARMORTECH,
        eSNIPER,
        eFENCER,
        eTANK,
        ePUBLIC,
        eHEAVYARMOR,
        eV2,
        eSUPPORTER,
        eSAME_CARD,
        eSAME_POT,
        eSAME_ORDER,
        eSAME_ARM,
        eDECK_SET,
        ePOT_NO,
        eORDER_NO,
        eNUM,
        /// <summary>
        /// eARM_ST (17) and eARM_ED (28) bound the class keys eSCOUT to eSUPPORTER. There is no
        /// eGUNNER in this enum, so the offset to eUnitArm is 16 up to eSNIPER and 15 from eFENCER
        /// on.
        /// </summary>
        eARM_ST = 17,
        eARM_ED = 28,
        ePOWER = eTOTAL_POW,
        eWPN = eARM_ST,
        eCLR = eARM_ED
    }
}
