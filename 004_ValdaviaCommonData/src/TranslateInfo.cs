/*
 * Models a translation reply: TranslateInfo lists Sentences items, each with trans, orig, translit
 * and src_translit strings, plus an untyped dict and src and server_time strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Valdavia.Common.Data
{
    public class Sentences
    {
        public string trans { get; set; }
        public string orig { get; set; }
       
        public string translit { get; set; }
        public string src_translit { get; set; }
    }

    public class TranslateInfo
    {
        public List<Sentences> sentences { get; set; }
        public object dict { get; set; }
        public string src { get; set; }
        public string server_time { get; set; }
    }
}
