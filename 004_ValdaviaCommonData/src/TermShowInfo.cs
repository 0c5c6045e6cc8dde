/*
 * Locates one term occurrence for display. It holds a start position and a length, the source
 * string, a font color, the matched term and an optional list of terms.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Valdavia.Common.Data
{
    public class TermShowInfo
    {
        public TermShowInfo()
        {
            
        }

        /// <summary>
        /// Stores the single matched term in MatchTerms. TermList and FontColor are left unset:
        /// null and Color.Empty.
        /// </summary>
        public TermShowInfo(int start, int length, string src, MatchTerm termData)
        {
            Start = start;
            Length = length;
            Src = src;
            MatchTerms = termData;
        }
        public int Start { get; set; }
        public int Length { get; set; }
        public string Src { get; set; }
        public Color FontColor { get; set; }
        public MatchTerm MatchTerms { get; set; }
        /// <summary>
        /// Never filled by either constructor, so it stays null until assigned.
        /// </summary>
        public List<MatchTerm> TermList { get; set; }
    }
}
