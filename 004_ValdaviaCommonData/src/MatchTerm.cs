/*
 * Defines a term match, a source and target pair, plus its specialty, level, author, audit state,
 * library and language IDs. It also defines the ISource and ITarget interfaces that the pair
 * implements. JSON binding is opt-in: only source, target, specilaty, specialty_id, level,
 * username, addtime, AuditTag, status and comefrom are mapped. TermFrom, HangYe, the library and
 * language fields and TermLocalID must be filled by code. The display properties AuditStatus,
 * TermFromText and ExtendTermFrom are computed on each read from those stored values.
 */
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    /// <summary>
    /// Lets callers read the source text of any type that exposes it, without depending on
    /// MatchTerm.
    /// </summary>
    public interface ISource
    {
        string Source
        {
            get;
        }
    }

    /// <summary>
    /// Counterpart of ISource for the target text.
    /// </summary>
    public interface ITarget
    {
        string Target
        {
            get;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class MatchTerm : ISource, ITarget
    {
        private string _source;
        private string _target;
        private int _HangYeId;
        private string _HangYe;
        private string _level;
        private string _username;
        private string _addtime;
        private TermComeFrom _termFrom;
        private string _comefrom;
        private bool _auditTag;
        private int _status;
        private int _libraryId;
        private int _libraryType;
        private string _libraryName;
        private int _sourceLanguageId;
        private int _targetLanguageId;
        private int _termLocalID;

        [JsonProperty(PropertyName = "source")]
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }
        [JsonProperty(PropertyName = "target")]
        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// Bound to the JSON key "specilaty". The separate HangYe_Id property below takes
        /// "specialty_id", so the two keys fill different properties.
        /// </summary>
        [JsonProperty(PropertyName = "specilaty")]
        public int HangYeId
        {
            get { return _HangYeId; }
            set { _HangYeId = value; }
        }
        [JsonProperty(PropertyName = "specialty_id")]
        public int HangYe_Id { get; set; }

        /// <summary>
        /// No JsonProperty, so the specialty name is never read from or written to JSON.
        /// </summary>
        public string HangYe
        {
            get { return _HangYe; }
            set { _HangYe = value; }
        }

        [JsonProperty(PropertyName = "level")]
        public string Level
        {
            get { return _level; }
            set { _level = value; }
        }

        [JsonProperty(PropertyName = "username")]
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Kept as a string, unlike MatchSent's numeric ctime, so no time conversion happens here.
        /// </summary>
        [JsonProperty(PropertyName = "addtime")]
        public string Addtime
        {
            get { return _addtime; }
            set { _addtime = value; }


        }

        /// <summary>
        /// 审核标识
        /// </summary>
        [JsonProperty(PropertyName = "AuditTag")]
        public bool AuditTag
        {
            get { return _auditTag; }
            set { _auditTag = value; }

        }

        /// <summary>
        /// 审核状态
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public int Status
        {
            get { return _status; }
            set { _status = value; }

        }
        /// <summary>
        /// 审核状态文字
        /// </summary>
        public string AuditStatus
        {
            // An AuditTag of true wins over the status. With status 0 and AuditTag false the
            // result is "未审". With status 0 and AuditTag true, or status 1, it is an empty string.
            get
            {
                var str = "未审";
                if (_status == 1)
                {
                    str = "";
                }
                if (_auditTag)
                {
                    return "";
                }
                return str;
            }
        }

        [JsonProperty(PropertyName = "comefrom")]
        public string Comefrom
        {
            get { return _comefrom; }
            set { _comefrom = value; }
        }

        /// <summary>
        /// Not serialized. An object read from JSON keeps the default Local until code sets it.
        /// </summary>
        public TermComeFrom TermFrom { get; set; }
        public string TermFromText
        {
            get
            {
                // Local gives "语料库", WTM gives "公共库" and E7 gives "E7". Any integer cast to
                // TermComeFrom that is not declared falls to the empty string.
                switch (TermFrom)
                {
                    case TermComeFrom.Local:
                        return "语料库";
                    case TermComeFrom.WTM:
                        return "公共库";
                    case TermComeFrom.E7:
                        return "E7";
                    default:
                        return "";
                }
            }
        }
        public string ExtendTermFrom
        {
            get
            {
                // Differs from TermFromText for Local ("工作库") and WTM. For WTM it returns Comefrom
                // as-is, which is null if comefrom was missing from the JSON.
                switch (TermFrom)
                {
                    case TermComeFrom.Local:
                        return "工作库";
                    case TermComeFrom.WTM:
                        return Comefrom;
                    case TermComeFrom.E7:
                        return "E7";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// This and the properties that follow carry no JsonProperty, so they live only in memory.
        /// </summary>
        public int LibraryId
        {
            get { return _libraryId; }
            set { _libraryId = value; }
        }
        public int LibraryType
        {
            get { return _libraryType; }
            set { _libraryType = value; }
        }
        public string LibraryName
        {
            get { return _libraryName; }
            set { _libraryName = value; }
        }
        public int SourceLanguageId
        {
            get { return _sourceLanguageId; }
            set { _sourceLanguageId = value; }
        }

        public int TargetLanguageId
        {
            get { return _targetLanguageId; }
            set { _targetLanguageId = value; }
        }
        public int TermLocalID
        {
            get { return _termLocalID; }
            set { _termLocalID = value; }
        }
        public int From { get; set; }
        public string Creater { get; set; }

        public string CreaterID { get; set; }

        public string Checker { get; set; }

        public string checkerID { get; set; }

        public string IsChecked { get; set; }
    }
}
