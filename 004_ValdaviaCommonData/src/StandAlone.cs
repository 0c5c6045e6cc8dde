/*
 * Defines two small JSON reply shapes that Json.NET maps in opt-in mode, so only the members
 * tagged with JsonProperty are read or written and the private backing fields are ignored. Both
 * carry a flag under the key result; one adds a token string, the other a task identifier.
 */
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class StandAloneSession
    {
        private bool _result;
        private string _token;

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

        [JsonProperty(PropertyName = "token")]
        public string Token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class StandAloneTask
    {
        private bool _result;
        private string _taskId;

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
        /// The property is named after its JSON key, but the key itself comes from the attribute,
        /// so renaming the property would not change the wire format.
        /// </summary>
        [JsonProperty(PropertyName = "task_id")]
        public string task_id
        {
            get
            {
                return this._taskId;
            }
            set
            {
                this._taskId = value;
            }
        }
    }
}
