/*
 * Wraps a list of MatchTerm under the JSON key "Terms"; the list stays null until it is assigned
 * or deserialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    public class LocalTerm
    {
        private List<MatchTerm> _terms;

        [JsonProperty(PropertyName = "Terms")]
        public List<MatchTerm> Terms
        {
            get { return _terms; }
            set { _terms = value; }
        }
    }
}
