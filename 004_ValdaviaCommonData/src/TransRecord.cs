/*
 * Implements ITransRecord with writable auto-properties, so code can set the ID, source and target
 * text that the interface exposes read-only. It adds a target library ID, target ID, a separate
 * Source string and a match rate. Source is independent of SourceText, and setting one does not
 * change the other.
 */
namespace Valdavia.Common.Data
{
    public class TransRecord : ITransRecord
    {
        private string _RecordId;
        private string _SourceText;
        private string _TargetText;

        public string RecordId
        {
            get;
            set;
        }
        public string SourceText
        {
            get;
            set;
        }

        public string TargetText
        {
            get;
            set;
        }
        public int TargetLibID
        {
            get;
            set;
        }
        public int TargetID
        {
            get;
            set;
        }

        public string Source
        {
            get;
            set;
        }

        public int RateMatch
        {
            get;
            set;
        }
    }
}
