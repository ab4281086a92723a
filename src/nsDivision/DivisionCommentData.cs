/*
 * One comment, with its writer's id and name and a write time, all held as plain fields.
 */
namespace nsDivision
{
    public struct DivisionCommentData
    {
        public int commentId;

        public string comment;

        public int userId;

        public string userName;

        public int commentWriteTime;
    }
}
