/*
 * Declares opt-in JSON bindings for a machine-translation reply. TranslateData holds one src/tgt
 * pair. YouDaoTransedData carries the reply type, error code, elapsed time and translateResult, a
 * list of lists of those pairs. Callers walk both levels to collect every translated piece, for
 * example result[0][1].Tgt.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TranslateData
    {
        private string _src;
        private string _tgt;

        [JsonProperty(PropertyName = "src")]
        public string Src { get { return _src; } set { _src = value; } }
        [JsonProperty(PropertyName = "tgt")]
        public string Tgt { get { return _tgt; } set { _tgt = value; } }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class YouDaoTransedData
    {
        /// <summary>
        /// Starts as the text "null", not a null reference, so a reply without a type key still
        /// yields a non-null string.
        /// </summary>
        private string _type = "null";
        /// <summary>
        /// Defaults to 0 when errorCode is missing from the reply, the same value as an explicit 0.
        /// </summary>
        private int _errorCode;
        private int _elapsedTime;
        /// <summary>
        /// Left null when translateResult is absent, so callers must check it before indexing
        /// either level.
        /// </summary>
        private List<List<TranslateData>> _translateResult;

        [JsonProperty(PropertyName = "type")]
        public string Type { get { return _type; } set { _type = value; } }

        [JsonProperty(PropertyName = "errorCode")]
        public int ErrorCode { get { return _errorCode; } set { _errorCode = value; } }

        [JsonProperty(PropertyName = "elapsedTime")]
        public int ElapsedTime { get { return _elapsedTime; } set { _elapsedTime = value; } }

        [JsonProperty(PropertyName = "translateResult")]
        public List<List<TranslateData>> TranslateResult { get { return _translateResult; } set { _translateResult = value; } }
    }
}
