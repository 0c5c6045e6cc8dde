/*
 * Models a JSON reply listing term libraries, plus helper records around them. TermLib and
 * TermShare use Json.NET opt-in mode, so only tagged members map to keys; TermLib nests
 * TermLibrary entries under library and a TermShare under share. TermLibInfo and TermRelated are
 * plain property bags with no JSON attributes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Valdavia.Common.Data
{

    [JsonObject(MemberSerialization.OptIn)]
    public class TermLib
    {
        private bool _result;
        private List<TermLibrary> _libraries;
        private TermShare _share;

        [JsonProperty(PropertyName = "result")]
        public bool Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        /// <summary>
        /// The JSON key is the singular library even though it holds a list; a missing key leaves
        /// the list null.
        /// </summary>
        [JsonProperty(PropertyName = "library")]
        public List<TermLibrary> Libraries
        {
            get
            {
                return this._libraries;
            }
            set
            {
                this._libraries = value;
            }
        }

        [JsonProperty(PropertyName = "share")]
        public TermShare Share
        {
            get
            {
                return this._share;
            }
            set
            {
                this._share = value;
            }
        }
    }

    public class TermLibInfo
    {
        public string TermLibDBID { get; set; }
        public int ServerID { get; set; }
        public string TermLibName { get; set; }
        public string TermCloudID { get; set; }
        public string SourceLID { get; set; }
        public string TargetLID { get; set; }
        public string Sign { get; set; }
        public string Description { get; set; }
        public int LibType { get; set; }
    }


    public class TermRelated
    {
        public int library_id { get; set; }

        public string term_id { get; set; }
        public string source { get; set; }
        public string target { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET fills it with whatever token the payload has, such as a
        /// JObject, a JArray or a primitive value.
        /// </summary>
        public object ext_info { get; set; }

        public string LibName { get; set; }

    }

    [JsonObject(MemberSerialization.OptIn)]
    public class TermShare
    {
        private object _org;
        private object _user;

        /// <summary>
        /// Org and User are both object, so Json.NET stores the raw token it finds and callers must
        /// check its runtime type before use.
        /// </summary>
        [JsonProperty(PropertyName = "org")]
        public object Org
        {
            get
            {
                return this._org;
            }
            set
            {
                this._org = value;
            }
        }

        [JsonProperty(PropertyName = "user")]
        public object User
        {
            get
            {
                return this._user;
            }
            set
            {
                this._user = value;
            }
        }
    }
}
