using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// Ini 文件读写。Reads and writes the ini text itself (no kernel32), so it runs under Mono:
    /// sections and keys compare without case, values are trimmed, a missing file or key reads as "".
    /// </summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string iniFileName)
        {
            path = iniFileName;
        }

        /// <summary>
        /// 写入：replaces the key's value in its section, adds the key (or the section) when missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // One lock shared by all instances in this process keeps concurrent read-modify-write
            // cycles apart; other processes are not covered.
            lock (typeof(IniFile))
            {
                // Each write rereads the whole file and rewrites it as UTF-8.
                List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
                int sectionLine = -1, insertAt = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string section = SectionName(lines[i]);
                    if (section != null)
                    {
                        // Stops at the next section after the match, so a later repeat of the same
                        // section is neither searched nor written.
                        if (sectionLine >= 0) break;
                        if (string.Equals(section, Section, StringComparison.OrdinalIgnoreCase))
                        {
                            sectionLine = i;
                            insertAt = i + 1;
                        }
                        continue;
                    }
                    if (sectionLine < 0) continue;
                    // insertAt follows the last non-blank line of the section, so a new key goes
                    // before trailing blank lines. E.g. section at 0, keys at 1 and 2, blank at 3
                    // gives insertAt 3.
                    if (lines[i].Trim().Length > 0) insertAt = i + 1;
                    string key, value;
                    if (SplitPair(lines[i], out key, out value) && string.Equals(key, Key, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first matching key is replaced; the line takes the given key's
                        // case, and any quotes or spacing are lost.
                        lines[i] = Key + "=" + Value;
                        File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
                        return;
                    }
                }
                // A missing section is appended at the end, with the key right after it.
                if (sectionLine < 0)
                {
                    lines.Add("[" + Section + "]");
                    insertAt = lines.Count;
                }
                lines.Insert(insertAt, Key + "=" + Value);
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// 读出：the value of the first matching key in the section, "" when there is none.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path)) return "";
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string section = SectionName(line);
                if (section != null)
                {
                    // A repeated section is read again, so the first match across all its copies
                    // wins.
                    inSection = string.Equals(section, Section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                string key, value;
                if (inSection && SplitPair(line, out key, out value) && string.Equals(key, Key, StringComparison.OrdinalIgnoreCase))
                {
                    return value;
                }
            }
            return "";
        }

        private static string SectionName(string line)
        {
            string t = line.Trim();
            // E.g. "[ Main ]" gives "Main"; a line that is not a header gives null.
            if (t.StartsWith("[") && t.EndsWith("]")) return t.Substring(1, t.Length - 2).Trim();
            return null;
        }

        private static bool SplitPair(string line, out string key, out string value)
        {
            key = value = null;
            string t = line.Trim();
            int eq = t.IndexOf('=');
            // eq <= 0 means no '=' or an empty key. Lines starting with ';' are comments.
            if (eq <= 0 || t.StartsWith(";")) return false;
            key = t.Substring(0, eq).Trim();
            value = t.Substring(eq + 1).Trim();
            // One pair of surrounding quotes is stripped, e.g. "\"a b\"" gives a b.
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\"")) value = value.Substring(1, value.Length - 2);
            return true;
        }
    }
}
