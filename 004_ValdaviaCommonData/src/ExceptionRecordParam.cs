/*
 * Holds one exception report as plain settable properties without validation; programID starts at
 * zero and every string member starts null until assigned.
 */
namespace Valdavia.Common.Data
{
    public class ExceptionRecordParam
    {
        public string userName { get; set; }

        public string EType { get; set; }

        public string EInfo { get; set; }

        public int programID { get; set; }

        public string programVersion { get; set; }

        public string frameworkVersion { get; set; }

        public string osVersion { get; set; }

        public string officeVersion { get; set; }
    }
}
