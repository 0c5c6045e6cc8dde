/*
 * Splits text into sentence-like pieces, each carrying its offset and length in the source.
 * SplitConfigManager loads one SplitSentenceConfig per language from a sub-folder of the path
 * given to SplitManager, caches it, and keeps the last one loaded as the current config that
 * splitting reads. SplitSentence first cuts at control characters and configured delimiters. It
 * then flags pieces that must be joined to the following one (pattern matches, terms,
 * abbreviations, special symbols) and concatenates each flagged run. Because the current config is
 * static and shared, the config for the source language must be loaded before the one-argument
 * overloads are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Valdavia.Framework.Module
{
    /// <summary>
    /// 分割
    /// </summary>
    public static class SplitManager
    {
        /// <summary>
        /// Root folder that holds one sub-folder per language id. The language-id overload of
        /// SplitSentence throws if it is unset.
        /// </summary>
        public static string CommonPath { get; private set; }

        /// <summary>
        /// Only stores the root. No config becomes current until a language id is supplied.
        /// </summary>
        public static void LoadConfig(string path)
        {
            CommonPath = path;
        }

        public static void LoadConfig(string path, int srcLanID)
        {
            CommonPath = path;
            // Sets the root and makes srcLanID's config current right away, so the one-argument
            // SplitSentence can be called next.
            SplitConfigManager.LoadConfig(path, srcLanID);
        }

        public static IList<ISplitRecord> SplitSentence(int srcLanID, string source)
        {
            if (CommonPath == null) throw new ApplicationException("CommonPath 未设置！");
            // Loads the config for srcLanID (or takes it from the cache) before splitting. This
            // also changes the current config for any later one-argument calls.
            SplitConfigManager.LoadConfig(CommonPath, srcLanID);
            return SplitSentence(source);
        }

        /// <summary>
        /// Returns one line per non-blank piece in the form 1-based start, '=', length, each line
        /// ending in CRLF. For "Hi. Yo", a line break, then "Ok", with "." as the only config
        /// entry, the pieces at 0/4, 4/2 and 7/2 give 1=4, 5=2 and 8=2; the line-break piece is
        /// skipped.
        /// </summary>
        public static string SplitSentencePos(string source)
        {
            StringBuilder sb = new StringBuilder();
            var records = SplitSentence(source);
            foreach (var r in records)
            {
                // Whitespace-only and line-break pieces are left out, but the offsets of the
                // remaining pieces still refer to the full source.
                if (!StringHelper.IsNullOrWhiteSpace(r.Text))
                {
                    sb.Append((r.Start + 1) + "=" + r.Length + "\r\n");
                }
            }
            return sb.ToString();
        }


        public static List<string> SplitSentenceList(string source)
        {
            // Returns the same pieces as SplitSentence, minus the blank ones, as text only.
            return SplitSentence(source).Where(r => !StringHelper.IsNullOrWhiteSpace(r.Text)).Select(r => r.Text).ToList();
        }

        /// <summary>
        /// 分割句子，用换行符、分割符断句。用纯英文.?!|纯汉语？！|单换行符断句
        /// 保存分割位置
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IList<ISplitRecord> SplitSentence(string source)
        {
            StringBuilder temp = new StringBuilder();
            // Control characters always cut. Everything is joined into one alternation pattern,
            // with \r\n placed before \r and \n so that a CRLF is matched as a single cut.
            temp.Append(@"\r\n|\r|\n|\f|\v|\t");

            var ignoreSigns = SplitConfigManager.CurrentSplitConfig.SplitDelimitedText;
            if (ignoreSigns.Count > 0)
            {
                // When IsDoubleWord is false, the delimiters are grouped as ((d1|d2)( )+), so a
                // delimiter cuts only when one or more spaces follow it, and those spaces stay at
                // the end of the piece. For the IsDoubleWord ids a bare delimiter cuts. With "."
                // and "!" the full pattern is \r\n|\r|\n|\f|\v|\t|((\.|!)( )+).
                temp.Append("|");
                if (!SplitConfigManager.CurrentSplitConfig.IsDoubleWord())
                {
                    temp.Append(@"((");
                }
                for (int i = 0; i < ignoreSigns.Count; i++)
                {
                    var sign = ignoreSigns[i];
                    // Entries are inserted as regex fragments. Only a leading ? or . gets a
                    // backslash, so any other special character keeps its regex meaning.
                    if (sign.StartsWith("?") || sign.StartsWith("."))
                    {
                        sign = "\\" + sign;
                    }
                    temp.Append(sign);
                    if (i != ignoreSigns.Count - 1)
                    {
                        temp.Append("|");
                    }
                }

                if (!SplitConfigManager.CurrentSplitConfig.IsDoubleWord())
                {
                    temp.Append(@")( )+)");
                }
            }

            try
            {
                var Matches = System.Text.RegularExpressions.Regex.Matches(source, temp.ToString(), RegexOptions.Multiline);
                List<SplitRecord> records = new List<SplitRecord>();
                // With no cut point the whole source becomes a single piece.
                if (Matches.Count == 0)
                {
                    records.Add(new SplitRecord() { Start = 0, Length = source.Length, Text = source });
                }
                else
                {
                    for (int i = 0; i < Matches.Count; i++)
                    {
                        // z is where the previous match ended (x + y), or 0 for the first match.
                        // Each piece runs from z through the end of the current match, so the cut
                        // text stays at the end of its own piece.
                        int x = 0, y = 0, z = 0;
                        if (i > 0)
                        {
                            x = Matches[i - 1].Index;
                            y = Matches[i - 1].Length;
                            z = Matches[i - 1].Index + Matches[i - 1].Length;
                        }
                        // In the "Hi. Yo" example, the match ". " at 2 gives the piece 0..4, "Hi.
                        // ". The break at 6 then gives z = 4 and length 3, which is later split
                        // into "Yo" and the break; "Ok" at 7 is added after the loop.
                        int length = Matches[i].Index + Matches[i].Length - x - y;
                        string substr = source.Substring(z, length);

                        //纯空白符
                        if (StringHelper.IsNullOrWhiteSpace(substr) ||
                            !Regex.IsMatch(Matches[i].Value, @"\r\n|\r|\n|\f|\v|\t"))
                        {
                            // Pieces ended by a delimiter, and pieces made only of whitespace, are
                            // kept whole. IsNewline is set only on the whitespace-only ones, which
                            // keeps those out of merging.
                            records.Add(new SplitRecord()
                            {
                                Start = z,
                                Length = length,
                                Text = substr,
                                IsNewline = StringHelper.IsNullOrWhiteSpace(substr)
                            });
                            continue;
                        }

                        //换行符
                        int newlineCount = 0;
                        // A piece ended by a line break is split into its text and the break
                        // itself. \r\n counts as 2 characters and any single control character as
                        // 1.
                        if (Matches[i].Value.EndsWith("\r\n"))
                        {
                            newlineCount = 2;
                        }
                        else if (Regex.IsMatch(Matches[i].Value, @"\r|\n|\f|\v|\t"))
                        {
                            newlineCount = 1;
                        }
                        length = length - newlineCount;
                        substr = substr.Substring(0, length);

                        // Text that ends at a line break is marked IsNewline, so it is never
                        // merged into the next line.
                        records.Add(new SplitRecord()
                        {
                            Start = z,
                            Length = length,
                            Text = substr,
                            IsNewline = true
                        });

                        records.Add(new SplitRecord()
                        {
                            Start = z + length,
                            Length = newlineCount,
                            Text = source.Substring(z + length, newlineCount),
                            IsNewline = true
                        });

                    }

                    //最后一个文本
                    int index = records[records.Count - 1].Start + records[records.Count - 1].Length;
                    // Any text after the last cut is added as a final piece when the last record
                    // does not reach the end of the source.
                    if (index != source.Length)
                    {
                        var rlast = source.Substring(index, source.Length - index);
                        records.Add(new SplitRecord() { Start = index, Length = source.Length - index, Text = rlast });
                    }

                }

                //分析是否要合并相邻的标记
                for (int i = 0; i < records.Count; i++)
                {
                    var currentItem = records[i];

                    //不属于合并标记，且不为行结束标记
                    if (currentItem.IsMergeNext || currentItem.IsNewline) continue;

                    // Flagged and IsNewline pieces are skipped above. The checks below run in
                    // order, and each later check runs only while no earlier one has asked for a
                    // merge.
                    bool isMerge = false;

                    //文本开头是正则表达式
                    if (!isMerge)
                    {
                        foreach (var pair in SplitConfigManager.CurrentSplitConfig.Regular)
                        {
                            // A Regular entry matches when the trimmed piece is exactly its value
                            // followed by a literal dot, because the anchored replace must remove
                            // everything.
                            string pat = "^" + pair.Value + @"\.";
                            var text = Regex.Replace(currentItem.Text.Trim(), pat, "");
                            if (text == "")
                            {
                                isMerge = true;
                                break;
                            }
                        }
                    }

                    //文本是专业术语
                    if (!isMerge)
                    {
                        foreach (var opinion in SplitConfigManager.CurrentSplitConfig.TtileOpinion)
                        {
                            // A term entry matches when removing all of its matches from the
                            // trimmed piece leaves nothing.
                            string text = Regex.Replace(currentItem.Text.Trim(), opinion, "");
                            if (text == "")
                            {
                                isMerge = true;
                                break;
                            }
                        }
                    }

                    if (!isMerge)
                    {
                        // lastWord is the final space-separated word of the piece, or null if the
                        // piece is empty or all spaces.
                        string lastWord = currentItem.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
                        // The last word is compared with a space in front and case ignored, so an
                        // IgnoreSymbo entry must itself start with a space to match.
                        if (SplitConfigManager.CurrentSplitConfig.IgnoreSymbo.Contains(" " + lastWord, new StringEqualityComparer()))
                        {
                            // Merges unless the next meaningful character after the piece is a
                            // capital letter, as decided by NextIsNotAbbreviation.
                            if (!NextIsNotAbbreviation(currentItem.Length + currentItem.Start, source))
                            {
                                isMerge = true;
                            }
                        }
                        else if (lastWord != null && Regex.IsMatch(lastWord, @"^([A-Za-z]\.)$|^([A-Za-z]\.([A-Za-z]\.)+)$|^([A-Z][bcdfghj-np-tvxz]+\.)$"))
                        {

                            // The pattern accepts a single letter and dot ("e."), letter-dot runs
                            // ("U.S."), or a capital followed only by consonants and a dot
                            // ("Mr."). These words go through the same capital-letter test.
                            if (!NextIsNotAbbreviation(currentItem.Length + currentItem.Start, source))
                            {
                                isMerge = true;
                            }
                        }
                    }
                    if (!isMerge)
                    {
                        // A special symbol merges the piece when it is the very next character
                        // after the piece. Only one-character entries can ever match, because a
                        // single character is compared.
                        foreach (var symbo in SplitConfigManager.CurrentSplitConfig.EspecialSymbo)
                        {
                            if (NextIsEspecialSymbo(currentItem.Length + currentItem.Start, source, symbo))
                            {
                                isMerge = true;
                                break;
                            }
                        }
                    }
                    if (isMerge)
                    {
                        // Joins this piece to the next one in the concatenation loop below.
                        currentItem.IsMergeNext = true;
                    }

                }

                // Each run of flagged pieces is joined with the first unflagged piece after it, or
                // with the last piece. The text is cut again from source, which works because the
                // pieces are contiguous: A and B flagged at 0/4 and 4/3, with C unflagged at 7/5,
                // give one piece at 0 with length 12.
                List<ISplitRecord> records_res = new List<ISplitRecord>();
                SplitRecord model = new SplitRecord();
                int startIndex = 0;
                int lenIndex = 0;
                bool isFirstElement = true;
                for (int i = 0; i < records.Count; i++)
                {
                    if (isFirstElement)
                    {
                        startIndex = records[i].Start;
                    }
                    lenIndex += (records[i]).Length;
                    if (records[i].IsMergeNext == false || i == records.Count - 1)
                    {
                        model.Start = startIndex;
                        model.Length = lenIndex;
                        model.Text = source.Substring(model.Start, model.Length);
                        records_res.Add(model);
                        // Starts a fresh record, because the previous one is now held by the
                        // result list.
                        model = new SplitRecord();
                        startIndex = 0;
                        lenIndex = 0;
                        isFirstElement = true;

                    }
                    else
                    {
                        isFirstElement = false;
                    }
                }
                return records_res;

            }
            catch (Exception)
            {
                // Any exception, such as an invalid pattern built from config entries, yields the
                // whole source as one piece.
                List<ISplitRecord> res = new List<ISplitRecord>();
                res.Add(new SplitRecord() { Start = 0, Length = source.Length, Text = source });
                return res;
            }
        }





        /// <summary>
        /// Scans forward from start, skipping any character that is not a letter, digit, comma,
        /// semicolon, ! or ? (spaces and quotes, for example), one recursion level per skipped
        /// character. A capital letter returns true, which keeps the piece separate. A lowercase
        /// letter, digit or one of those marks returns false, as does reaching the end of source,
        /// and the caller then merges. After "e.g. " comes "the", so t decides and the pieces
        /// merge.
        /// </summary>
        private static bool NextIsNotAbbreviation(int start, string source)
        {
            //如果是空格的话就继续后一位
            if (start + 1 <= source.Length)
            {
                string text = source.Substring(start, 1);
                //遇到大写，肯定不是缩写类型了
                if (Regex.IsMatch(text, @"[A-Z]")) return true;
                // 遇到空格自动往后推一位
                if (Regex.IsMatch(text, @"[A-Z]|\d+|[a-z]|,|;|!|\?")) return false;
                return NextIsNotAbbreviation(start + 1, source);
            }
            return false;
        }

        private static bool NextIsEspecialSymbo(int start, string source, string nextSymbo)
        {
            // At or past the end of the source there is no next character, so the result is false.
            if (start + 1 <= source.Length)
            {
                string text = source.Substring(start, 1);
                if (text == nextSymbo) return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 断句记录
    /// </summary>
    public class SplitRecord : ISplitRecord
    {
        /// <summary>
        /// 0-based offset into the source string that was split.
        /// </summary>
        public int Start { get; set; }
        public int Length { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Set during splitting when this piece must be joined to the piece after it.
        /// </summary>
        public bool IsMergeNext { get; set; }
        /// <summary>
        /// True for line breaks, for text that ends at a line break, and for whitespace-only
        /// pieces. Pieces with this flag are never flagged for merging.
        /// </summary>
        public bool IsNewline { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    class StringEqualityComparer : IEqualityComparer<string>
    {

        /// <summary>
        /// Treats the two strings as equal when their lower-cased forms match.
        /// </summary>
        public bool Equals(string x, string y)
        {
            return x == y || x.ToLower() == y.ToLower();
        }

        public int GetHashCode(string obj)
        {
            return obj.GetHashCode();
        }
    }

    public class SplitSentenceConfig
    {
        /// <summary>
        /// Each list property creates its list on first read, so the getters never return null and
        /// the lists can be filled in place.
        /// </summary>
        private List<char> _Delimiter;
        public SplitSentenceConfig()
        {
            Name = string.Empty;
            LanguageID = string.Empty;
        }

        /// <summary>
        /// 断句符
        /// </summary>
        public List<char> Delimiter
        {
            get
            {
                if (_Delimiter == null)
                    _Delimiter = new List<char>();
                return _Delimiter;
            }
            set { _Delimiter = value; }
        }


        private List<string> _TtileOpinion;
        /// <summary>
        /// 专业术语排除(在网页标记中添加了此内容的将不分句)
        /// </summary>
        public List<string> TtileOpinion
        {
            get
            {
                if (_TtileOpinion == null)
                    _TtileOpinion = new List<string>();
                return _TtileOpinion;
            }
            set { _TtileOpinion = value; }
        }

        private Dictionary<string, string> _Regular;
        /// <summary>
        /// 句型排除(记号的列别中的内容)
        /// </summary>
        public Dictionary<string, string> Regular
        {
            get
            {
                if (_Regular == null)
                    _Regular = new Dictionary<string, string>();
                return _Regular;
            }
            set { _Regular = value; }
        }

        private List<string> _IgnoreSymbo;
        /// <summary>
        /// 缩写词排除 
        /// </summary>
        public List<string> IgnoreSymbo
        {
            get
            {
                if (_IgnoreSymbo == null)
                    _IgnoreSymbo = new List<string>();
                return _IgnoreSymbo;

            }
            set { _IgnoreSymbo = value; }
        }

        private List<string> _EspecialSymbo;
        public List<string> EspecialSymbo
        {
            get
            {
                if (_EspecialSymbo == null)
                    _EspecialSymbo = new List<string>();
                return _EspecialSymbo;
            }
            set { _EspecialSymbo = value; }
        }

        private List<string> _SplitDelimitedText;
        /// <summary>
        /// 分割文字
        /// </summary>
        public List<string> SplitDelimitedText
        {
            get
            {
                if (_SplitDelimitedText == null) _SplitDelimitedText = new List<string>();
                return _SplitDelimitedText;
            }
            set { _SplitDelimitedText = value; }
        }

        public string Name { get; set; }
        public string LanguageID { get; set; }

        /// <summary>
        /// True only when LanguageID is the text "2052", "1028" or "1041". For these ids a
        /// delimiter cuts without needing a following space.
        /// </summary>
        public bool IsDoubleWord()
        {
            //中文、日文、朝鲜语
            if (LanguageID == "2052" || LanguageID == "1028" || LanguageID == "1041")
            {
                return true;
            }
            return false;
        }
    }

    static class SplitConfigManager
    {
        /// <summary>
        /// Holds one config per language id for the process lifetime. A later LoadConfig for the
        /// same id does not re-read the files.
        /// </summary>
        static Dictionary<int, SplitSentenceConfig> ConfigCache;
        static SplitConfigManager()
        {
            ConfigCache = new Dictionary<int, SplitSentenceConfig>();
            // Starts as an empty config, so splitting before any load cuts only at control
            // characters.
            CurrentSplitConfig = new SplitSentenceConfig();
        }
        public static SplitSentenceConfig CurrentSplitConfig { get; private set; }

        /// <summary>
        /// 加载语言配置
        /// </summary>
        /// <param name="path"></param>
        /// <param name="srcLanID"></param>
        public static void LoadConfig(string path, int srcLanID)
        {
            // Only the first load of an id reads from disk. A missing language folder caches an
            // empty config for that id.
            if (!ConfigCache.ContainsKey(srcLanID))
            {
                SplitSentenceConfig config = new SplitSentenceConfig();
                var temp = Path.Combine(path, srcLanID.ToString());
                if (Directory.Exists(temp))
                {
                    // Delimiter becomes the distinct characters of the Delimiter value in the
                    // SplitSet section of SplitSet.ini.
                    Utility.IniFile ini = new Utility.IniFile(Path.Combine(temp, @"SplitSet.ini"));
                    string delimiter = ini.IniReadValue("SplitSet", "Delimiter");
                    config.Delimiter = delimiter.ToArray().Distinct().ToList();

                    var xmldoc = new XmlDocument();
                    // With a null resolver, loading does not fetch DTDs or other external
                    // resources that the XML refers to.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(Path.Combine(temp, "SplitSentence.xml"));

                    // Name and LanguageID come from the Language element's attributes, and
                    // LanguageID drives IsDoubleWord.
                    var root = xmldoc.SelectSingleNode("SplitSentence/Language");
                    if (root != null)
                    {
                        config.Name = root.Attributes["name"] != null ? root.Attributes["name"].Value : "";
                        config.LanguageID = root.Attributes["LanguageID"] != null ? root.Attributes["LanguageID"].Value : "";
                    }

                    //专业术语排除(在网页标记中添加了此内容的将不分句) 
                    config.TtileOpinion = xmldoc.SelectNodes("SplitSentence/TtileOpinion/Data").OfType<XmlNode>()
                        .Where(r => r.Attributes["Checked"] != null && r.Attributes["Checked"].Value == "1")
                        .Select(r => r.InnerText).ToList();

                    //句型排除(记号的列别中的内容)
                    var regularList = xmldoc.SelectNodes("SplitSentence/Regular/Item").OfType<XmlNode>()
                       .Where(r => r.Attributes["Checked"] != null && r.Attributes["Checked"].Value == "1");
                    // Like the other lists, only Item nodes whose Checked attribute is "1" are
                    // kept. Items lacking Key or Value are skipped, and the first item with a
                    // given Key wins.
                    foreach (var item in regularList)
                    {
                        if (item.Attributes["Key"] != null && item.Attributes["Value"] != null)
                        {
                            var key = item.Attributes["Key"].Value;
                            var value = item.Attributes["Value"].Value;
                            if (!config.Regular.ContainsKey(key))
                            {
                                config.Regular[key] = value;
                            }
                        }
                    }

                    //缩写词排除 
                    config.IgnoreSymbo = xmldoc.SelectNodes("SplitSentence/IgnoreSymbo/Data").OfType<XmlNode>()
                       .Where(r => r.Attributes["Checked"] != null && r.Attributes["Checked"].Value == "1")
                       .Select(r => r.InnerText).ToList();

                    // Each entry is compared with the single character that follows a piece.
                    config.EspecialSymbo = xmldoc.SelectNodes("SplitSentence/EspecialSymbo/Data").OfType<XmlNode>()
                      .Where(r => r.Attributes["Checked"] != null && r.Attributes["Checked"].Value == "1")
                      .Select(r => r.InnerText).ToList();

                    //分割文字
                    config.SplitDelimitedText = xmldoc.SelectNodes("SplitSentence/SplitDelimitedText/Data").OfType<XmlNode>()
                         .Where(r => r.Attributes["Checked"] != null && r.Attributes["Checked"].Value == "1")
                         .Select(r => r.InnerText)
                         .ToList();
                }
                ConfigCache[srcLanID] = config;
            }
            // Switches the shared current config that every SplitSentence call reads.
            CurrentSplitConfig = ConfigCache[srcLanID];
        }

        /// <summary>
        /// Wraps the Win32 profile-string functions for one ini file path.
        /// </summary>
        public class IniFile   //可以利用Ini文件把程序的运行信息写入并储存在Ini文件中，也可以从Ini文件读取
        {
            private string Path;          //Ini文件名

            //声明INI文件的写操作函数 WritePrivateProfileString()
            [DllImport("kernel32")]
            private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

            //声明INI文件的读操作函数 GetPrivateProfileString()
            [DllImport("kernel32")]
            private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

            /// <summary>
            /// 类的构造函数，传递INI文件名
            /// </summary>
            /// <param name="iniFileName"></param>
            public IniFile(string iniFileName)
            {
                Path = iniFileName;
            }

            /// <summary>
            /// 写入INI文件
            /// </summary>
            /// <param name="Section">项目名称(如 [GamePM])</param>
            /// <param name="Key">键</param>
            /// <param name="Value">值</param>
            public void IniWriteValue(string Section, string Key, string Value)
            {
                WritePrivateProfileString(Section, Key, Value, Path);
            }

            /// <summary>
            /// 读出INI文件
            /// </summary>
            /// <param name="Section">项目名称(如 [TypeName] )</param>
            /// <param name="Key"></param>
            /// <returns></returns>
            public string IniReadValue(string Section, string Key)
            {
                // Values are read into a 255-character buffer, so longer values come back cut
                // short. A missing key or section gives an empty string.
                StringBuilder temp = new StringBuilder(255);
                GetPrivateProfileString(Section, Key, "", temp, 255, Path);
                return temp.ToString();

            }
        }

    }


    /// <summary>
    /// 句子片段
    /// </summary>
    public interface ISplitRecord
    {
        /// <summary>
        /// 片段的起始位置
        /// </summary>
        int Start { get; set; }

        /// <summary>
        /// 片段的长度
        /// </summary>
        int Length { get; set; }

        /// <summary>
        /// 片段的文本
        /// </summary>
        string Text { get; set; }
    }
}
