/*
 * Holds every field of a login reply as a string. This includes values such as creation time,
 * delete and active flags and credits, so callers must parse any number or flag themselves. None
 * of the properties carry JSON attributes. If Json.NET binds this type, it matches keys to
 * property names without regard to case, so a key such as is_delete or org_id reaches Is_delete or
 * Org_id. Nothing here validates or converts the values. An absent key leaves its property null.
 */
namespace Valdavia.Common.Data
{
    /// <summary>
    /// 用户登录信息，服务器返回的json串
    /// </summary>
    public class UserLoginInfo
    {
        private string _id;
        private string _username;
        private string _password;
        private string _email;
        private string _role;
        private string _iol_id;
        private string _auto_id;
        private string _create_time;
        private string _is_delete;
        private string _credits;
        private string _nickname;
        private string _sex;
        private string _tel;
        private string _group;
        private string _org_id;
        private string _is_active;
        private string _active_code;
        private string _from;
        private string _token;

        /// <summary>
        /// Kept as text even if the server sends a number, so comparisons against other user IDs
        /// must be string comparisons.
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public string Iol_id
        {
            get { return _iol_id; }
            set { _iol_id = value; }
        }

        public string Auto_id
        {
            get { return _auto_id; }
            set { _auto_id = value; }
        }

        /// <summary>
        /// Stored as received. No date parsing happens in this class.
        /// </summary>
        public string Create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }

        /// <summary>
        /// Is_delete and Is_active, further down, hold the flags as raw text. Code testing them
        /// must compare against the server's exact representation, not a bool.
        /// </summary>
        public string Is_delete
        {
            get { return _is_delete; }
            set { _is_delete = value; }
        }

        /// <summary>
        /// A string, so arithmetic on credits needs an explicit parse that handles null when the
        /// key is missing.
        /// </summary>
        public string Credits
        {
            get { return _credits; }
            set { _credits = value; }
        }

        public string NickName
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        public string Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        public string Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public string Org_id
        {
            get { return _org_id; }
            set { _org_id = value; }
        }

        public string Is_active
        {
            get { return _is_active; }
            set { _is_active = value; }
        }

        public string Active_code
        {
            get { return _active_code; }
            set { _active_code = value; }
        }

        public string From
        {
            get { return _from; }
            set { _from = value; }
        }

        /// <summary>
        /// The token is only stored here. Passing it on to later requests is left to the calling
        /// code.
        /// </summary>
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
    }
}
