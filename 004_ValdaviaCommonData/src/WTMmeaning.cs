/*
 * Binds a term meaning from JSON: source, target, specialty, level and status. It also exposes
 * AuditStatus derived from the status. WTMmeaningJson wraps a list of these under the key "terms".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class WTMmeaning : ISerializable
    {
        public void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        private string _source;
        private string _target;
        private string _speciality;
        private string _level;
        /// <summary>
        /// Starts at -1 so that a reply without a status key still reports "未审". Only an explicit
        /// status of 1 clears it.
        /// </summary>
        private int _status = -1;

        [JsonProperty(PropertyName ="source")]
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
        /// Bound to the same "specialty_id" key as MatchTerm.HangYe_Id, but kept as a string here.
        /// No numeric parse is involved.
        /// </summary>
        [JsonProperty(PropertyName = "specialty_id")]
        public string Speciality
        {
            get { return _speciality; }
            set { _speciality = value; }
        }
        [JsonProperty(PropertyName = "level")]
        public string Level
        {
            get { return _level; }
            set { _level = value; }
        }

        [JsonProperty(PropertyName = "status")]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// One static value shared by every instance. Changing it alters AuditStatus for all of
        /// them at once.
        /// </summary>
        static string auditText = "未审";
        public string AuditStatus
        {
            // Status 1 gives an empty string. Any other value, including the default -1, gives
            // auditText.
            get {
                var str = auditText;
                if (_status == 1)
                {
                    str = "";
                }
                return str;
            }
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class WTMmeaningJson
    {
        /// <summary>
        /// Stays null when the reply has no "terms" key.
        /// </summary>
        private List<WTMmeaning> _WTMmeanings;
        [JsonProperty(PropertyName = "terms")]
        public List<WTMmeaning> WTMmeanings
        {
            get { return _WTMmeanings; }
            set { _WTMmeanings = value; }
        }
    }
}
