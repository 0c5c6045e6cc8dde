/*
 * Models a JSON payload of sentence examples for one word: NetSentenceExample carries the word, a
 * comefrom string and a list of SentenceExample items, each holding a src and a tar string. The
 * outer class uses Json.NET opt-in mode, so only its tagged members are mapped.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valdavia.Common.Data
{
    [JsonObject(MemberSerialization.OptIn)]
    public class NetSentenceExample
    {
        private string _Word;
        private string _Comefrom;
        private List<SentenceExample> _examples;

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

        [JsonProperty(PropertyName = "examples")]
        public List<SentenceExample> Examples
        {
            get
            {
                return this._examples;
            }
            set
            {
                this._examples = value;
            }
        }
    }

    /// <summary>
    /// Without a JsonObject attribute this class uses Json.NET's default opt-out mode, so every
    /// public property is mapped, with the JsonProperty names still setting the keys src and tar.
    /// </summary>
    public class SentenceExample
    {
        private string _Src;
        private string _Tar;

        [JsonProperty(PropertyName = "src")]
        public string Src
        {
            get
            {
                return this._Src;
            }
            set
            {
                this._Src = value;
            }
        }

        [JsonProperty(PropertyName = "tar")]
        public string Tar
        {
            get
            {
                return this._Tar;
            }
            set
            {
                this._Tar = value;
            }
        }
    }
}
