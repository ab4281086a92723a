/*
 * Holds the number of level-up parameter types, which is 9.
 */
namespace nsCardParam2
{
    public static class LevelUpParam2Import
    {
        public const int LEVEL_UP_PARAM_TYPE_NUM = 9;
    }
}
