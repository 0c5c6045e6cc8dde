/*
 * Request parameters for updating a user. They carry the same profile fields as CreateUserParam
 * except UserName and RegisterTime. UserID names the user being updated.
 */
namespace Valdavia.Common.Data
{
    public class UpdateUserDataParam : HttpParams
    {
        public string NickName { get; set; }

        public long LastLoginTime { get; set; }

        public long LastSynchronousTime { get; set; }

        public int OnlineTime { get; set; }

        public string Recommender { get; set; }

        public int UserLevel { get; set; }

        public int UserPoint { get; set; }

        public int Iintegration { get; set; }

        public string UserData { get; set; }

        public string UserID { get; set; }
    }
}
