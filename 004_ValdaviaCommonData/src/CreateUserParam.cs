/*
 * Holds the fields sent when creating a user record: name, nickname, ID, registration, login and
 * sync timestamps, online time, recommender, level, points and a free-form user data string, on
 * top of HttpParams.
 */
namespace Valdavia.Common.Data
{
    public class CreateUserParam : HttpParams
    {
        public string UserName { get; set; }

        public string NickName { get; set; }

        public string UserID { get; set; }

        public long RegisterTime { get; set; }

        public long LastLoginTime { get; set; }

        public long LastSynchronousTime { get; set; }

        public int OnlineTime { get; set; }

        public string Recommender { get; set; }

        public int UserLevel { get; set; }

        public int UserPoint { get; set; }

        public int Iintegration { get; set; }

        public string UserData { get; set; }
    }
}
