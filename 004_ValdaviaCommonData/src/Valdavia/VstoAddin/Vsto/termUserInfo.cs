/*
 * Bundles a result flag, the logged-in UserLoginInfo and a message. The qualified name Common.Data
 * resolves to Valdavia.Common.Data because this namespace sits under Valdavia.
 */
namespace Valdavia.VstoAddin.Vsto
{
    public class termUserInfo
    {
        private bool _result;
        private Common.Data.UserLoginInfo _user;
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public Common.Data.UserLoginInfo User
        {
            get { return _user; }
            set { _user = value; }
        }

        public string Msg { get; set; }
    }
}
