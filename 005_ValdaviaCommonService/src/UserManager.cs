using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 用户管理：the signed-in user, as the desktop client (through PtTermManager) knows it.
    /// </summary>
    public static class UserManager
    {
        private static string userID = string.Empty;
        private static string userName = string.Empty;

        /// <summary>当前用户的令牌，未登录时为空</summary>
        public static string token { get; private set; }

        /// <summary>已登录</summary>
        public static bool IsLogin
        {
            get { return GetLoginState().Result; }
        }

        /// <summary>
        /// 登录状态：asks the client who is signed in and keeps the user's id, name and token.
        /// </summary>
        public static ReturnValue GetLoginState()
        {
            UserLoginInfo info = PtTermManager.GetPtUserData();
            if (info == null || string.IsNullOrEmpty(info.Username))
            {
                userID = userName = string.Empty;
                token = string.Empty;
                return new ReturnValue { Result = false, Msg = "未登录" };
            }
            userID = info.ID;
            userName = info.Username;
            token = info.Token;
            PtTermManager.SetUserID(userID);
            PtTermManager.SetIsLogined();
            return new ReturnValue { Result = true, Msg = userName };
        }

        public static string GetUserID()
        {
            GetLoginState();
            return userID;
        }

        public static string GetUserName()
        {
            GetLoginState();
            return userName;
        }

        public static string GetUserToken()
        {
            GetLoginState();
            return token;
        }

        /// <summary>重新取用户：the client's handle no longer fits, so the user is read again.</summary>
        public static void ReSetUserID()
        {
            GetLoginState();
        }

        /// <summary>同步用的用户 ID：empty when nobody is signed in.</summary>
        public static string GetUserIDForSynchronous()
        {
            return GetLoginState().Result ? userID : string.Empty;
        }
    }
}
