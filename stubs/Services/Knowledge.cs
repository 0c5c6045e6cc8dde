// Stand-in for the web services: what they know, read from data/glossary.tsv and
// data/sentences.tsv. Translations, meanings and examples are computed from these for each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Valdavia.Stubs.Services
{
    public class GlossaryEntry
    {
        public string Zh, En, Pos, Ru;

        public string In(string lang)
        {
            return lang == "zh" ? Zh : lang == "en" ? En : lang == "ru" ? Ru : null;
        }
    }

    public class Knowledge
    {
        public readonly List<GlossaryEntry> Glossary = new List<GlossaryEntry>();
        public readonly List<Dictionary<string, string>> Pairs = new List<Dictionary<string, string>>();
        public readonly string UpdateVersion, UpdateDescription;

        public Knowledge(string folder)
        {
            foreach (string[] f in Rows(Path.Combine(folder, "glossary.tsv")))
            {
                Glossary.Add(new GlossaryEntry { Zh = f[0], En = f[1], Pos = f.Length > 2 ? f[2] : "", Ru = f.Length > 3 ? f[3] : null });
            }
            foreach (string[] f in Rows(Path.Combine(folder, "sentences.tsv")))
            {
                Dictionary<string, string> pair = new Dictionary<string, string> { { "zh", f[0] }, { "en", f[1] } };
                if (f.Length > 2 && f[2].Length > 0) pair["ru"] = f[2];
                Pairs.Add(pair);
            }
            string update = Path.Combine(folder, "update.txt");
            string[] lines = File.Exists(update) ? File.ReadAllLines(update, Encoding.UTF8) : new string[0];
            UpdateVersion = lines.Length > 0 ? lines[0].Trim() : "0.0.0";
            UpdateDescription = string.Join("\n", lines.Skip(1));
        }

        private static IEnumerable<string[]> Rows(string path)
        {
            if (!File.Exists(path)) yield break;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split('\t');
                if (f.Length >= 2) yield return f;
            }
        }

        /// <summary>Language of an engine's code: zh, en, ru, ja, ... (zh-CN, zh-CHS, ZH_CN: zh).</summary>
        public static string Lang(string code)
        {
            code = (code ?? "").ToLowerInvariant();
            return code.Length >= 2 ? code.Substring(0, 2) : code;
        }

        public static string Lang(int lcid)
        {
            switch (lcid)
            {
                case 2052: case 1028: case 1: case 8: return "zh";
                case 1033: case 2: return "en";
                case 1049: case 6: return "ru";
                case 1041: case 3: return "ja";
                default: return "";
            }
        }

        /// <summary>
        /// A translation: the other side of a sentence pair whose text is the same (case and spaces
        /// aside); otherwise the text with each glossary term (longest first) replaced.
        /// </summary>
        public string Translate(string text, string from, string to)
        {
            text = (text ?? "").Trim();
            if (text.Length == 0) return "";
            foreach (Dictionary<string, string> pair in Pairs)
            {
                string s, t;
                if (pair.TryGetValue(from, out s) && pair.TryGetValue(to, out t) && Same(s, text)) return t;
            }
            List<GlossaryEntry> terms = Glossary.Where(g => !string.IsNullOrEmpty(g.In(from)) && !string.IsNullOrEmpty(g.In(to)))
                .OrderByDescending(g => g.In(from).Length).ToList();
            StringBuilder sb = new StringBuilder();
            bool spaced = to != "zh" && to != "ja";
            for (int i = 0; i < text.Length;)
            {
                GlossaryEntry hit = terms.FirstOrDefault(g => string.Compare(text, i, g.In(from), 0, g.In(from).Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (from == "zh" || WordEdge(text, i, g.In(from).Length)));
                if (hit != null)
                {
                    if (spaced && sb.Length > 0 && sb[sb.Length - 1] != ' ') sb.Append(' ');
                    sb.Append(hit.In(to));
                    if (spaced) sb.Append(' ');
                    i += hit.In(from).Length;
                }
                else
                {
                    char c = text[i++];
                    if (!(c == ' ' && (sb.Length == 0 || sb[sb.Length - 1] == ' '))) sb.Append(c);
                }
            }
            return sb.ToString().Replace(" 。", "。").Replace(" .", ".").Replace(" ,", ",").Trim();
        }

        private static bool WordEdge(string text, int start, int length)
        {
            int end = start + length;
            return (start == 0 || !char.IsLetter(text[start - 1])) && (end >= text.Length || !char.IsLetter(text[end]));
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The glossary entries for a word in any language.</summary>
        public List<GlossaryEntry> Lookup(string word)
        {
            word = (word ?? "").Trim();
            return Glossary.Where(g => Same(g.Zh, word) || Same(g.En, word) || g.Ru != null && Same(g.Ru, word)).ToList();
        }

        /// <summary>The sentence pairs having both languages whose text holds the word.</summary>
        public List<Dictionary<string, string>> Examples(string word, string a, string b)
        {
            word = (word ?? "").Trim();
            if (word.Length == 0) return new List<Dictionary<string, string>>();
            return Pairs.Where(p => p.ContainsKey(a) && p.ContainsKey(b)
                && (p[a].IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0 || p[b].IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)).Take(10).ToList();
        }
    }
}
