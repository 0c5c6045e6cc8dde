/*
 * Holds one usage record as plain settable properties with no logic or validation; string members
 * start null and the two int members start at zero until a caller assigns them.
 */
namespace Valdavia.Common.Data
{
    public class ApplyRecordParam
    {
        public string userName { get; set; }

        public int programID { get; set; }

        public string programVersion { get; set; }

        public string frameworkVersion { get; set; }

        public string osVersion { get; set; }

        public string officeVersion { get; set; }

        public int usetime { get; set; }

        public string pname { get; set; }

        public string SLang { get; set; }

        public string TLang { get; set; }

        public string Mcode { get; set; }


    }
}
