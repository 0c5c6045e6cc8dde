/*
 * Models a JSON payload of meanings for one word: NetWordMeaning holds the word, a comefrom string
 * and a list of WordMeaning entries, and each entry pairs a cixing string with a list of meaning
 * strings. Both classes use Json.NET opt-in mode, so only members tagged with JsonProperty are
 * mapped.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class NetWordMeaning
    {
        private string _Word;
        private string _Comefrom;
        private List<WordMeaning> _WordMean;

        [JsonProperty(PropertyName = "word")]
        public string Word
        {
            get
            {
                return this._Word;
            }
            set
            {
                this._Word = value;
            }
        }

        [JsonProperty(PropertyName = "comefrom")]
        public string Comefrom
        {
            get
            {
                return this._Comefrom;
            }
            set
            {
                this._Comefrom = value;
            }
        }

        /// <summary>
        /// The key is the camel-cased wordMean, unlike the all-lowercase keys beside it; the
        /// attribute, not the property name, is what must match the payload.
        /// </summary>
        [JsonProperty(PropertyName = "wordMean")]
        public List<WordMeaning> WordMean
        {
            get
            {
                return this._WordMean;
            }
            set
            {
                this._WordMean = value;
            }
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class WordMeaning
    {
        private string _Cixing;
        private List<string> _Meaning;

        [JsonProperty(PropertyName = "cixing")]
        public string Cixing
        {
            get
            {
                return this._Cixing;
            }
            set
            {
                this._Cixing = value;
            }
        }

        /// <summary>
        /// Null when the key is absent from the JSON; an empty JSON array gives an empty list
        /// instead.
        /// </summary>
        [JsonProperty(PropertyName = "meaning")]
        public List<string> Meaning
        {
            get
            {
                return this._Meaning;
            }
            set
            {
                this._Meaning = value;
            }
        }
    }
}
