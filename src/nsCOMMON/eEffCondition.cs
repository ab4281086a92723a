/*
 * Effect conditions laid out in blocks: enemy arm (2 to 11) and its N form (12 to 21), field (22
 * to 29) and N field (30 to 37), then sex, chara, friend, race, affiliation, own arm and
 * story-group blocks, ending at eNUM 104. Several blocks follow the order of other enums, so a
 * member's value can be reached by an offset.
 */
namespace nsCommon
{
    internal enum eEffCondition
    {
        eNONE,
        eFREE,
        /// <summary>
        /// Both arm blocks follow eUnitArm order from eSCOUT: eEN_x = arm + 1 and eEN_N_x = arm +
        /// 11. For example, eEN_TANK = 9 + 1 = 10.
        /// </summary>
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
        eEN_N_SCOUT,
        eEN_N_TROOPER,
        eEN_N_LANCER,
        eEN_N_ENGINEER,
        eEN_N_ARMORTECH,
        eEN_N_SNIPER,
        eEN_N_GUNNER,
        eEN_N_FENCER,
        eEN_N_TANK,
        eEN_N_ANTHEM,
        eFIELD_FOREST,
        eFIELD_TOWN_AREAS,
        eFIELD_SNOW,
        eFIELD_SWAMPY_LAND,
        eFIELD_DESERT,
        eFIELD_FORTRESS,
        eFIELD_GATEWAY,
        eFIELD_WILDERNESS,
        eFIELD_N_FOREST,
        eFIELD_N_TOWN_AREAS,
        eFIELD_N_SNOW,
        eFIELD_N_SWAMPY_LAND,
        eFIELD_N_DESERT,
        eFIELD_N_FORTRESS,
        eFIELD_N_GATEWAY,
        eFIELD_N_WILDERNESS,
        eFIELD_N_MY_COUNTRY,
        eFIELD_N_EN_COUNTRY,
        eMY_MALE,
        eMY_FEMALE,
        eEN_MALE,
        eEN_FEMALE,
        eMY_CHARA,
        eEN_CHARA,
        eMY_FRIEND,
        eEN_FRIEND,
        eMY_DARCSE,
        eEN_DARCSE,
        eMY_VALKYRIA,
        eEN_VALKYRIA,
        /// <summary>
        /// This block follows eCharaBelong order: eMY_x = 52 + belong and eEN_x = 60 + belong. For
        /// example, eEN_CALAMITY = 60 + 7 = 67.
        /// </summary>
        eMY_NAMELESS,
        eMY_LANSEAL,
        eMY_REGULAR,
        eMY_GALLIAN_REVO,
        eMY_VOLUNTEER,
        eMY_EMPIRE,
        eMY_VIGILANTE,
        eMY_CALAMITY,
        eEN_NAMELESS,
        eEN_LANSEAL,
        eEN_REGULAR,
        eEN_GALLIAN_REVO,
        eEN_VOLUNTEER,
        eEN_EMPIRE,
        eEN_VIGILANTE,
        eEN_CALAMITY,
        /// <summary>
        /// In eUnitArm terms, eMY_x = arm + 67 and eMY_N_x = arm + 77, so eMY_SCOUT is 68 and
        /// eMY_N_ANTHEM is 87.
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
        eMY_N_SCOUT,
        eMY_N_TROOPER,
        eMY_N_LANCER,
        eMY_N_ENGINEER,
        eMY_N_ARMORTECH,
        eMY_N_SNIPER,
        eMY_N_GUNNER,
        eMY_N_FENCER,
        eMY_N_TANK,
        eMY_N_ANTHEM,
        /// <summary>
        /// MY and EN alternate here in eCharaStory order: eMY_SG_x = 86 + 2 × story and the EN
        /// member is one higher. For example, eEN_SG_DUMMY05 = 86 + 16 + 1 = 103.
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
