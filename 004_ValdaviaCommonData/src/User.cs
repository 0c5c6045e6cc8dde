namespace Valdavia.Common.Data
{
    /// <summary>
    /// User record with credentials and activity times.
    /// </summary>
    public class User
    {
        public string UserName { get; set; }

        /// <summary>
        /// Password kept as a plain string property.
        /// </summary>
        public string Pwd { get; set; }

        public string NickName { get; set; }

        public string UserID { get; set; }

        /// <summary>
        /// Timestamps are long values.
        /// </summary>
        public long RegisterTime { get; set; }

        public long LastLoginTime { get; set; }

        public long LastSynchronousTime { get; set; }

        public int OnlineTime { get; set; }

        /// <summary>
        /// Last browsing time That is browsing the user's program last update user information time stamp
        /// </summary>
        public long LastRefreshTime { get; set; }

        public string Recommender { get; set; }

        /// <summary>
        /// Token handed out at login.
        /// </summary>
        public string Token { get; set; }
    }
}
