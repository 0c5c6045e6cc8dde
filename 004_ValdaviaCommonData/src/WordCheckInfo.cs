/*
 * Models a word-check reply. The property names are written in the JSON's own snake case, so no
 * attributes are needed. The source and target language IDs are ints, the libraries are keyed by
 * integer ID, and the related terms are a typed list. The other term, thesaurus, sentence and
 * recommendation sections are typed as object. With Json.NET they keep whatever JSON shape the
 * server sends, and readers must inspect them at run time.
 */
using System.Collections.Generic;

namespace Valdavia.Common.Data
{
    public class WordCheckInfo
    {
        public int source_language_id { get; set; }

        public int target_language_id { get; set; }

        public Dictionary<int, CheckLibData> librarys { get; set; }

        public object term_public { get; set; }

        public object term_my { get; set; }

        public object term_share { get; set; }

        public object term_collect { get; set; }

        public object term_org_collect { get; set; }

        public List<TermRelated> term_related { get; set; }

        public object thesaurus { get; set; }

        public object sentence { get; set; }

        public object term_recommend { get; set; }

        public object lib_recommend { get; set; }

        public bool result { get; set; }

        public string source { get; set; }
    }

}
