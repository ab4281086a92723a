/*
 * Eight affiliations, 0 to 7, stored as short, with no count member.
 */
namespace nsCommon
{
    public enum eCharaBelong : short
    {
        eNAMELESS,
        eLANSEAL,
        eREGULAR,
        eGALLIAN_REVO,
        eVOLUNTEER,
        eEMPIRE,
        eVIGILANTE,
        eCALAMITY
    }
}
