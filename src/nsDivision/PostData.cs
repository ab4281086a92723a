/*
 * A post holder: a short post type together with a user id and name.
 */
namespace nsDivision
{
    public struct PostData
    {
        public short divisionPostType;

        public int userId;

        public string userName;
    }
}
