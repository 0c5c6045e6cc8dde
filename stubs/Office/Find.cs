// Stand-in for Word's object model: Find, with forward and backward search, whole word, case and
// Word's wildcards (translated to a regular expression). No replace.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class Find
    {
        private readonly Range range;
        private readonly Selection selection;
        private bool continued;

        internal Find(Range range, Selection selection)
        {
            this.range = range;
            this.selection = selection;
            Forward = true;
        }

        public string Text { get; set; }
        public bool Forward { get; set; }
        public WdFindWrap Wrap { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool MatchWildcards { get; set; }
        public bool MatchByte { get; set; }
        public bool MatchAllWordForms { get; set; }
        public bool MatchSoundsLike { get; set; }
        public bool Format { get; set; }
        public bool Found { get; private set; }

        public void ClearFormatting() { }

        /// <summary>
        /// Looks for the text; on success the owning range (or the selection) becomes the match.
        /// A range searches inside itself first; after a hit the next search goes on from the
        /// match towards the end (or the start) of the story. Missing arguments use the properties.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            // Replace, ReplaceWith, Wrap, MatchSoundsLike and MatchAllWordForms are ignored,
            // unlike Word. No replacement is ever made, and a search that reaches the end never
            // wraps, even with wdFindContinue.
            string text = Pick(FindText, Text);
            bool matchCase = Pick(MatchCase, this.MatchCase);
            bool wholeWord = Pick(MatchWholeWord, this.MatchWholeWord);
            bool wildcards = Pick(MatchWildcards, this.MatchWildcards);
            bool forward = Pick(Forward, this.Forward);
            Range owner = selection != null ? selection.Span : range;
            TextStore store = owner.Store;
            lock (store.Sync)
            {
                Found = false;
                if (string.IsNullOrEmpty(text)) return false;
                int from, to;
                if (selection != null)
                {
                    from = forward ? owner.end : 0;
                    to = forward ? store.Length : owner.start;
                }
                else if (continued)
                {
                    from = forward ? owner.end : 0;
                    to = forward ? store.Length : owner.start;
                }
                else
                {
                    from = owner.start;
                    to = owner.end;
                }
                string all = store.All;
                Regex regex;
                try
                {
                    regex = new Regex(ToPattern(text, wildcards, wholeWord), matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
                }
                catch (ArgumentException)
                {
                    return false;
                }
                Match hit = null;
                for (Match m = regex.Match(all, from, to - from); m.Success; m = m.NextMatch())
                {
                    if (m.Length == 0) continue;
                    hit = m;
                    if (forward) break;
                }
                if (hit == null) return false;
                Found = true;
                if (selection != null)
                {
                    selection.SelectSpan(owner.doc, hit.Index, hit.Index + hit.Length);
                }
                else
                {
                    owner.start = hit.Index;
                    owner.end = hit.Index + hit.Length;
                    continued = true;
                }
                return true;
            }
        }

        private static string Pick(object arg, string fallback)
        {
            return arg == null || arg == Type.Missing || arg is System.Reflection.Missing ? fallback : Convert.ToString(arg);
        }

        private static bool Pick(object arg, bool fallback)
        {
            return arg == null || arg == Type.Missing || arg is System.Reflection.Missing ? fallback : Convert.ToBoolean(arg);
        }

        /// <summary>
        /// Word's search text as a regular expression. Special codes: ^p / ^13 paragraph mark,
        /// ^l / ^11 line break, ^t tab, ^? any character, ^# digit. Wildcards: ? * @ {n,m} [ ] [! ]
        /// &lt; &gt; ( ) and \ to quote.
        /// </summary>
        internal static string ToPattern(string text, bool wildcards, bool wholeWord)
        {
            StringBuilder sb = new StringBuilder();
            bool inSet = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '^' && i + 1 < text.Length)
                {
                    string code = Regex.Match(text.Substring(i + 1), @"^(\d+|.)").Value;
                    i += code.Length;
                    switch (code)
                    {
                        case "p": case "13": sb.Append(@"\r"); break;
                        case "l": case "11": sb.Append(@"\x0B"); break;
                        case "t": case "9": sb.Append(@"\t"); break;
                        case "?": sb.Append(inSet ? "" : "."); break;
                        case "#": sb.Append(@"\d"); break;
                        default:
                            int n;
                            sb.Append(int.TryParse(code, out n) ? "\\x" + n.ToString("X2") : Regex.Escape(code));
                            break;
                    }
                    continue;
                }
                if (!wildcards)
                {
                    sb.Append(Regex.Escape(c.ToString()));
                    continue;
                }
                if (inSet)
                {
                    if (c == ']') { inSet = false; sb.Append(']'); }
                    else if (c == '-') sb.Append('-');
                    else if (c == '\\' && i + 1 < text.Length) sb.Append(Regex.Escape(text[++i].ToString()).Replace("]", @"\]"));
                    else sb.Append(c == '[' || c == '^' || c == ']' ? "\\" + c : Regex.Escape(c.ToString()));
                    continue;
                }
                switch (c)
                {
                    case '\\':
                        if (i + 1 < text.Length) sb.Append(Regex.Escape(text[++i].ToString()));
                        break;
                    case '?': sb.Append("[\\s\\S]"); break;
                    case '*': sb.Append("[\\s\\S]*?"); break;
                    case '@': sb.Append('+'); break;
                    case '<': sb.Append(@"\b(?=\w)"); break;
                    case '>': sb.Append(@"\b(?<=\w)"); break;
                    case '(': case ')': sb.Append(c); break;
                    case '{':
                        int close = text.IndexOf('}', i);
                        if (close > i) { sb.Append(text.Substring(i, close - i + 1)); i = close; }
                        else sb.Append(@"\{");
                        break;
                    case '[':
                        inSet = true;
                        sb.Append('[');
                        if (i + 1 < text.Length && text[i + 1] == '!') { sb.Append('^'); i++; }
                        break;
                    default: sb.Append(Regex.Escape(c.ToString())); break;
                }
            }
            string pattern = sb.ToString();
            if (wholeWord) pattern = @"(?<![\w])(?:" + pattern + @")(?![\w])";
            return pattern;
        }
    }
}
