/*
 * Maps a JSON reply with a boolean "result" and an "error" message. Only these two keys bind,
 * because serialization is opt-in.
 */
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class NetVisitError{
        private bool _result;
        private string _error;
        [JsonProperty(PropertyName = "result")]
        public bool Result { get { return _result; } set { _result = value; } }
        [JsonProperty(PropertyName = "error")]
        public string Error { get { return _error; } set { _error = value; } }
    }
}
