/*
 * Binds the JSON keys "result" and "msg". Other keys in the reply are ignored under opt-in
 * serialization.
 */
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ShowTrans
    {
        [JsonProperty(PropertyName = "result")]
        public bool Result { get; set; }

        [JsonProperty(PropertyName = "msg")]
        public string Msg { get; set;
        }
    }
}
