/*
 * Tracks one translation job: source and target text, their language IDs, a busy flag and error
 * and translation counters. The constructor fixes the starting values: empty strings, SrcID 1,
 * TarID -1, false and zeros.
 */
namespace Valdavia.Common.Data
{
    public class TraslateData
    {
        public TraslateData()
        {
            Src = "";
            Tar = "";
            SrcID = 1;
            TarID = -1;
            IsTranslateing=false;
            ErrorCount = 0;
            TranslateCount = 0;
        }
        public string Src { get; set; }
        public string Tar { get; set; }
        public int SrcID { get; set; }
        public int TarID { get; set; }
        public bool IsTranslateing { get; set; }
        public int ErrorCount { get; set; }
        public int TranslateCount { get; set; }
    }
}
