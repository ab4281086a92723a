/*
 * Member list sort keys HONOR (1) and JOIN (2); the value 0 has no name.
 */
namespace nsDivision
{
    public enum eDivMemListSort
    {
        HONOR = 1,
        JOIN
    }
}
