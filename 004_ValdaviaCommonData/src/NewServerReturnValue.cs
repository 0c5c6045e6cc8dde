/*
 * Holds a server reply as plain properties: a Result flag, a long ResponseTime and several
 * strings; Data is a plain string, so any structure inside it is left to the caller.
 */
namespace Valdavia.Common.Data
{
    public class NewServerReturnValue
    {
        public bool Result { get; set; }

        public string Msg { get; set; }

        public long ResponseTime { get; set; }

        public string Data { get; set; }

        public string UserID { get; set; }

        public string Token { get; set; }

        public string ActionCode { get; set; }

        public string ErrorCode { get; set; }
    }
}
