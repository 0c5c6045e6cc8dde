/*
 * Groups small request and report payload classes that only hold values: each member is an
 * auto-property with no default, so strings start null and ints at zero, and RegisterInfo declares
 * no members at all. OperateTime is a string, so its date format is set by whoever fills it.
 */
namespace Valdavia.Common.Data
{


    public class ICATReportData
    {
        public string OperateTime { get; set; }

        public string Version { get; set; }

        public string OperateValue { get; set; }

        public string Remark { get; set; }


    }

    public class PeReportData
    {
        public string Ver { get; set; }
        public string Token { get; set; }
        public string UserName { get; set; }
        public string UserID { get; set; }
        public string Type { get; set; }

        public string Remark { get; set; }


    }


    public class RegisterInfo
    {
    }

    public class SendData
    {
        public string Url { get; set; }

        public string Param { get; set; }

    }

    public class SentenceDiffData
    {
        public int StartIndex { get; set; }

        public int Lenght { get; set; }

        public int DiffType { get; set; }

    }

}
