/*
 * Effect targets: eNONE and ePOT_UNIT come first. Then come own and enemy groups of all, main, sub
 * and per-arm units, followed by MY/EN pairs for affiliation, race, sex and story group, ending at
 * eNUM 70. Names shared with eEffCondition carry other values here; for example, eMY_NAMELESS is
 * 28 here and 52 there.
 */
namespace nsCommon
{
    internal enum eEffUnit
    {
        eNONE,
        ePOT_UNIT,
        eMY_ALL_UNIT,
        eMY_MAIN_UNIT,
        eMY_SUB_UNIT,
        /// <summary>
        /// Both arm runs follow eUnitArm order: eMY_x = arm + 4 and eEN_x = arm + 17. For example,
        /// eEN_TANK = 9 + 17 = 26.
        /// </summary>
        eMY_SCOUT,
        eMY_TROOPER,
        eMY_LANCER,
        eMY_ENGINEER,
        eMY_ARMORTECH,
        eMY_SNIPER,
        eMY_GUNNER,
        eMY_FENCER,
        eMY_TANK,
        eMY_ANTHEM,
        eEN_ALL_UNIT,
        eEN_MAIN_UNIT,
        eEN_SUB_UNIT,
        eEN_SCOUT,
        eEN_TROOPER,
        eEN_LANCER,
        eEN_ENGINEER,
        eEN_ARMORTECH,
        eEN_SNIPER,
        eEN_GUNNER,
        eEN_FENCER,
        eEN_TANK,
        eEN_ANTHEM,
        /// <summary>
        /// From here MY and EN alternate: eMY_x = 28 + 2 × belong, and the race pairs start at 44 +
        /// 2 × race.
        /// </summary>
        eMY_NAMELESS,
        eEN_NAMELESS,
        eMY_LANSEAL,
        eEN_LANSEAL,
        eMY_REGULAR,
        eEN_REGULAR,
        eMY_GALLIAN_REVO,
        eEN_GALLIAN_REVO,
        eMY_VOLUNTEER,
        eEN_VOLUNTEER,
        eMY_EMPIRE,
        eEN_EMPIRE,
        eMY_VIGILANTE,
        eEN_VIGILANTE,
        eMY_CALAMITY,
        eEN_CALAMITY,
        eMY_GALLIAN,
        eEN_GALLIAN,
        eMY_DARCSE,
        eEN_DARCSE,
        eMY_VALKYRIA,
        eEN_VALKYRIA,
        eMY_MALE,
        eEN_MALE,
        eMY_FEMALE,
        eEN_FEMALE,
        /// <summary>
        /// eMY_SG_x = 52 + 2 × story and the EN member is one higher, so eMY_SG_SQUAD_7 is 54.
        /// </summary>
        eMY_SG_SQUAD_7,
        eEN_SG_SQUAD_7,
        eMY_SG_CLASS_G,
        eEN_SG_CLASS_G,
        eMY_SG_NAMELESS,
        eEN_SG_NAMELESS,
        eMY_SG_DUMMY01,
        eEN_SG_DUMMY01,
        eMY_SG_DUMMY02,
        eEN_SG_DUMMY02,
        eMY_SG_DUMMY03,
        eEN_SG_DUMMY03,
        eMY_SG_DUMMY04,
        eEN_SG_DUMMY04,
        eMY_SG_DUMMY05,
        eEN_SG_DUMMY05,
        eNUM
    }
}
