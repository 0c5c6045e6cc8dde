/*
 * Describes one sentence match with source and target text, match rate, owner, creation time,
 * status and origin details. Because of MemberSerialization.OptIn, only the members marked
 * JsonProperty (tmtype, source, target, match_rate, username, ctime, status) are read from or
 * written to JSON. UseTranslateType, From, LibID, LibName, TargetID and the creator and checker
 * fields must be set in code. AuditStatus and Time are computed on every read from Status and
 * Addtime. Neither is ever stored.
 */
using System;
using Newtonsoft.Json;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Data
{
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class MatchSent
    {
        private string _source;
        private string _target;
        private int _matchRate;
        private int _status;
        private string _username;
        private double _addtime;
        private string _tmtype;
        private TUseTranslate _UseTranslateType;
        /// <summary>
        /// Starts Target as an empty string, so it reads "" instead of null when the JSON has no
        /// target.
        /// </summary>
        public MatchSent()
        {
            _target = string.Empty;
        }

        [JsonProperty(PropertyName = "tmtype")]
        public string Tmtype
        {
            get { return _tmtype; }
            set { _tmtype = value; }
        }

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
        [JsonProperty(PropertyName = "match_rate")]
        public int MatchRate
        {
            get { return _matchRate; }
            set { _matchRate = value; }
        }
        [JsonProperty(PropertyName = "username")]
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        [JsonProperty(PropertyName = "ctime")]
        public double Addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
        [JsonProperty(PropertyName = "status")]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public TUseTranslate UseTranslateType { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public string AuditStatus
        {
            // Returns "未审" for every status except 1, which gives an empty string. For example,
            // status 0 or 2 gives "未审".
            get
            {
                var str = "未审";
                if (_status == 1)
                {
                    str = "";
                }
                return str;
            }
        }
        /// <summary>
        /// 返回时间日期
        /// </summary>
        public DateTime Time
        {
            // Converted again on each access, so a changed Addtime is reflected at once.
            get
            {
                return ConvertUtility.ConvertIntDateTime(Addtime);
            }
        }

        public int From { get; set; }
        public int LibID { get; set; }
        public string LibName { get; set; }
        public int TargetID { get; set; }
        public string Creater { get; set; }

        public string CreaterID { get; set; }

        public string Checker { get; set; }

        public string checkerID { get; set; }

        public string IsChecked { get; set; }
    }
}
