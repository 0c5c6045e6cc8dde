/*
 * Describes a JSON reply that Json.NET reads in opt-in mode, so only the six members tagged with
 * JsonProperty map to keys, each a plain get/set pass-through over a private field. A reply
 * carries a result flag, lists of matched sentences and terms, and three more flags under the keys
 * have_new_term, have_new_cmd and have_new_reply.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
namespace Valdavia.Common.Data
{

    [JsonObject(MemberSerialization.OptIn)]
    public class Corpora
    {
        /// <summary>
        /// Keys missing from the JSON leave these fields at their defaults, so both lists can be
        /// null and every flag false; callers need a null check before iterating.
        /// </summary>
        private List<MatchSent> _matchSents;
        private List<MatchTerm> _matchTerms;
        private bool _result;
        private bool _haveNewTerm;
        private bool _haveNewCmd;
        private bool _haveNewReply;

        [JsonProperty(PropertyName = "match_sentence")]
        public List<MatchSent> MatchSents
        {
            get
            {
                return this._matchSents;
            }
            set
            {
                this._matchSents = value;
            }
        }

        [JsonProperty(PropertyName = "match_term")]
        public List<MatchTerm> MatchTerms
        {
            get
            {
                return this._matchTerms;
            }
            set
            {
                this._matchTerms = value;
            }
        }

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

        [JsonProperty(PropertyName = "have_new_term")]
        public bool HaveNewTerm
        {
            get
            {
                return this._haveNewTerm;
            }
            set
            {
                this._haveNewTerm = value;
            }
        }

        [JsonProperty(PropertyName = "have_new_cmd")]
        public bool HaveNewCmd
        {
            get
            {
                return this._haveNewCmd;
            }
            set
            {
                this._haveNewCmd = value;
            }
        }

        [JsonProperty(PropertyName = "have_new_reply")]
        public bool HaveNewReply
        {
            get
            {
                return this._haveNewReply;
            }
            set
            {
                this._haveNewReply = value;
            }
        }
    }
}
