namespace nsCommon
{
    /// <summary>
    /// Unit arms stored as short, with eSCOUT 1 through eSUPPORTER 14 and a count of 15.
    /// </summary>
    public enum eUnitArm : short
    {
        eDUMMY,
        eSCOUT,
        eTROOPER,
        eLANCER,
        eENGINEER,
        eARMORTECH,
        eSNIPER,
        eGUNNER,
        eFENCER,
        eTANK,
        eANTHEM,
        ePUBLIC,
        eHEAVYARMOR,
        eV2,
        eSUPPORTER,
        eUNIT_ARM_NUM,
        /// <summary>
        /// The extra names overlap: eORDER equals eDUMMY at 0 and eVALKYRIA equals the count 15.
        /// eOPEN_FIRE (16) and eEX (17) sit above it.
        /// </summary>
        eORDER = 0,
        eVALKYRIA = 15,
        eOPEN_FIRE,
        eEX,
        eUNIT_ARM_EX = eEX,
        eUNIT_ARM_TANK = eTANK
    }
}
