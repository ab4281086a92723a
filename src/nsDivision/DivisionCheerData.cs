/*
 * A cheer entry for a user; a default instance leaves both strings null and the numbers at 0.
 */
namespace nsDivision
{
    public struct DivisionCheerData
    {
        public int cheerTime;

        public int userId;

        public string userName;

        public string comment;

        public short cheerFlg;
    }
}
