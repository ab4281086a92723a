/*
 * A division member row. divisionPostType and cheerFlg are short, as they are in PostData and
 * DivisionCheerData.
 */
namespace nsDivision
{
    public struct DivisionMemberData
    {
        public int rank;

        public short divisionPostType;

        public int userId;

        public string userName;

        public short rankCategory;

        public int honorPoint;

        public short cheerFlg;
    }
}
