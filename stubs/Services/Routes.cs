// Stand-in for every web service the add-in calls, routed by host and path: the term cloud's
// related terms, five machine-translation engines, the iciba / qianyix / jukuu / Youdao dictionary
// and example pages, the statistics report, the start ping, the share-translation API, the update
// server and the error-log upload. Answers are computed from the data files for each request, in
// the shapes the add-in parses; reports, pings, shares and logs are appended to files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Valdavia.Stubs.Services
{
    /// <summary>
    /// Each pair is answered as one sentence, so OriginalTextSentenceLengths always holds the whole
    /// text's length; the Microsoft Translator service splits a text into sentences and gives one
    /// length for each.
    /// </summary>
    public class Routes
    {
        private readonly Knowledge k;
        private readonly string records;

        public Routes(Knowledge knowledge, string recordFolder)
        {
            k = knowledge;
            records = recordFolder;
        }

        private static string H(string s) { return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;"); }
        private static Response Json(object o) { return new Response { ContentType = "application/json; charset=utf-8", Body = JsonConvert.SerializeObject(o) }; }
        private static Response Html(string body) { return new Response { Body = "<html><head><meta charset=\"utf-8\"></head><body>" + body + "</body></html>" }; }
        private static Response Text(string body) { return new Response { ContentType = "text/plain; charset=utf-8", Body = body }; }

        private void Record(string file, Request r, string line)
        {
            lock (this)
            {
                Directory.CreateDirectory(records);
                File.AppendAllText(Path.Combine(records, file), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + r.Method + " " + r.Host + r.Path + "\t" + line + "\n", new UTF8Encoding(false));
            }
        }

        public Response Handle(Request r)
        {
            string host = r.Host, path = r.Path;
            if (host.StartsWith("www.iciba.com") || host.StartsWith("iciba.com")) return IcibaWord(path.Trim('/'));
            if (host.StartsWith("dj.iciba.com")) return IcibaSentences(Regex.Replace(path.Trim('/'), @"-\d+\.html$", ""));
            if (host.StartsWith("qianyix.com") || host.StartsWith("www.qianyix.com")) return Qianyix(r.Query["key"]);
            if (host.StartsWith("www.jukuu.com") || host.StartsWith("jukuu.com")) return Jukuu(r.Query["q"], path);
            if (host.StartsWith("dict.youdao.com")) return path.StartsWith("/example") ? YoudaoSentences(path.Split('/').Last(s => s.Length > 0)) : YoudaoWord(r.Query["q"]);
            if (host.StartsWith("translate.google")) return Google(r);
            if (host.StartsWith("api.microsofttranslator.com")) return Bing(r);
            if (host.StartsWith("fanyi.youdao.com")) return YoudaoMt(r);
            if (host.Contains("excite.co.jp")) return Excite(r);
            if (host.Contains("naver.com")) return Naver(r);
            if (path.EndsWith("log.php")) { Record("errorlog.txt", r, r.Body); return Text("ok"); }
            if (path.StartsWith("/api/statistics")) { Record("statistics.txt", r, WebUtility.UrlDecode(r.Body)); return Json(new { result = true }); }
            if (path.StartsWith("/api/match/code")) return RelatedTerms(r);
            if (path.StartsWith("/api/redirect/sns")) return Share(r);
            if (path.StartsWith("/api/update/latest")) return Json(new { version = k.UpdateVersion, description = k.UpdateDescription });
            if (path.StartsWith("/api/update/description")) return Text(r.Query["version"] == k.UpdateVersion ? k.UpdateDescription : "");
            if (path.StartsWith("/api/showinfo")) { Record("ping.txt", r, "mac=" + r.Query["mac"]); return Text("ok"); }
            return new Response { Status = 404, Body = "not found" };
        }

        private Response IcibaWord(string word)
        {
            StringBuilder sb = new StringBuilder();
            foreach (GlossaryEntry g in k.Lookup(word))
            {
                if (string.Equals(g.Zh, word, StringComparison.OrdinalIgnoreCase))
                    sb.Append("<label><a class=\"explain\" href=\"/" + H(g.En) + "\">" + H(g.En) + ";</a></label>");
                else if (string.Equals(g.En, word, StringComparison.OrdinalIgnoreCase))
                    sb.Append("<p><strong class=\"fl\">" + H(g.Pos) + "</strong><span class=\"label_list\"><label>" + H(g.Zh) + ";</label></span></p>");
            }
            return Html("<h1 class=\"keyword\">" + H(word) + "</h1><div class=\"group_prons\"><div class=\"group_pos\">" + sb + "</div></div>");
        }

        private Response IcibaSentences(string word)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            foreach (Dictionary<string, string> p in k.Examples(word, "en", "zh"))
            {
                i++;
                sb.Append("<li class=\"dj_li\" id=\"dl_new_dj" + i + "\"><p class=\"stc_en\"><span>" + i + ". " + H(p["en"]) + "</span></p><p class=\"stc_cn\"><span class=\"stc_cn_txt\">" + H(p["zh"]) + "</span></p></li>");
            }
            return Html("<div class=\"jkMain\" id=\"jkMain1\"><div class=\"jkList\"><ul>" + sb + "</ul></div></div>");
        }

        private Response Qianyix(string word)
        {
            StringBuilder meanings = new StringBuilder(), examples = new StringBuilder();
            int i = 0;
            foreach (GlossaryEntry g in k.Lookup(word).Where(g => g.Ru != null))
            {
                string other = string.Equals(g.Zh, word, StringComparison.OrdinalIgnoreCase) ? g.Ru : g.Zh;
                meanings.Append(++i + ". " + H(g.Pos) + " " + H(other) + "<br>");
            }
            foreach (Dictionary<string, string> p in k.Examples(word, "zh", "ru"))
            {
                bool zhFirst = p["zh"].IndexOf(word ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
                examples.Append("<li><p><span class=\"example_src\">" + H(zhFirst ? p["zh"] : p["ru"]) + "</span></p><p>" + H(zhFirst ? p["ru"] : p["zh"]) + "</p></li>");
            }
            return Html("<div class=\"dict\" id=\"dict1\"><div class=\"detail-content\">" + meanings + "</div></div>"
                + "<div class=\"dict\" id=\"dict3\"><ul class=\"ex\" id=\"example_ol\">" + examples + "</ul></div>");
        }

        private Response Jukuu(string word, string path)
        {
            string a = path.Contains("jsearch") ? "en" : "en", b = path.Contains("jsearch") || path.Contains("jcsearch") ? "ja" : "zh";
            if (path.Contains("jcsearch")) a = "ja";
            StringBuilder sb = new StringBuilder();
            foreach (Dictionary<string, string> p in k.Examples(word, a, b))
            {
                sb.Append("<tr class=e><td><img src=\"/e.gif\"></td><td>" + H(p[a]) + "</td></tr><tr class=c><td></td><td>" + H(p[b]) + "</td></tr>");
            }
            return Html("<table id=\"Table1\">" + sb + "</table>");
        }

        private Response YoudaoWord(string word)
        {
            StringBuilder sb = new StringBuilder();
            foreach (GlossaryEntry g in k.Lookup(word))
            {
                string other = string.Equals(g.Zh, word, StringComparison.OrdinalIgnoreCase) ? g.En : g.Zh;
                sb.Append("<li>" + H(g.Pos) + " " + H(other) + "</li>");
            }
            return Html("<div id=\"phrsListTab\"><div class=\"trans-container\"><ul>" + sb + "</ul></div></div>");
        }

        private Response YoudaoSentences(string word)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Dictionary<string, string> p in k.Examples(word, "en", "zh"))
            {
                bool zhFirst = p["zh"].IndexOf(word ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
                sb.Append("<li><p class=\"src\">" + H(zhFirst ? p["zh"] : p["en"]) + "</p><p class=\"tar\">" + H(zhFirst ? p["en"] : p["zh"]) + "</p></li>");
            }
            return Html("<div id=\"bilingual\"><ul class=\"ol\">" + sb + "</ul></div>");
        }

        private string Mt(Request r, string text, string from, string to)
        {
            string result = k.Translate(text, Knowledge.Lang(from), Knowledge.Lang(to));
            Record("mt.txt", r, text + " => " + result);
            return result;
        }

        private Response Google(Request r)
        {
            string q = r.Query["q"] ?? "";
            // The whole query comes back as one translated segment; the Google service splits the
            // text into sentences and returns one segment for each.
            return Json(new object[] { new object[] { new object[] { Mt(r, q, r.Query["sl"], r.Query["tl"]), q, null, null } }, null, r.Query["sl"] });
        }

        private Response Bing(Request r)
        {
            string[] texts = JsonConvert.DeserializeObject<string[]>(r.Query["texts"] ?? "[]");
            return Json(texts.Select(t => new { From = r.Query["from"], TranslatedText = Mt(r, t, r.Query["from"], r.Query["to"]), OriginalTextSentenceLengths = new[] { t.Length } }).ToArray());
        }

        private Response YoudaoMt(Request r)
        {
            string type = r.Query["type"] ?? "ZH_CN2EN";
            string[] langs = type.Split('2');
            string i = r.Query["i"] ?? "";
            return Json(new { type, errorCode = 0, elapsedTime = 1, translateResult = new[] { new[] { new { src = i, tgt = Mt(r, i, langs[0], langs.Length > 1 ? langs[1] : "EN") } } } });
        }

        private Response Excite(Request r)
        {
            string lp = r.Query["wb_lp"] ?? "CHEN";
            string result = Mt(r, r.Query["before"], lp.Substring(0, 2) == "CH" ? "zh" : lp.Substring(0, 2), lp.Substring(2) == "CH" ? "zh" : lp.Substring(2));
            return Html("<textarea id=\"before\" name=\"before\">" + H(r.Query["before"]) + "</textarea><textarea id=\"after\" name=\"after\">" + H(result) + "</textarea>");
        }

        private Response Naver(Request r)
        {
            return Json(new { resultData = Mt(r, r.Query["query"], r.Query["srcLang"], r.Query["tarLang"]) });
        }

        /// <summary>The term cloud's related terms: the glossary entries found in the source (v2 language ids).</summary>
        private Response RelatedTerms(Request r)
        {
            if (string.IsNullOrEmpty(r.Query["token"])) return Json(new { result = false });
            string from = Knowledge.Lang(ToInt(r.Query["source_lang_id"])), to = Knowledge.Lang(ToInt(r.Query["target_lang_id"]));
            string source = r.Query["source"] ?? "";
            var related = k.Glossary.Select((g, i) => new { g, i })
                .Where(x => !string.IsNullOrEmpty(x.g.In(from)) && !string.IsNullOrEmpty(x.g.In(to)) && source.IndexOf(x.g.In(from), StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(x => new { library_id = 1, term_id = "g" + x.i, source = x.g.In(from), target = x.g.In(to), ext_info = (object)null }).ToList();
            return Json(new
            {
                result = true,
                source,
                source_language_id = ToInt(r.Query["source_lang_id"]),
                target_language_id = ToInt(r.Query["target_lang_id"]),
                librarys = new Dictionary<string, object> { { "1", new { library_name = "公共术语库" } } },
                term_related = related
            });
        }

        private Response Share(Request r)
        {
            string token = r.Query["token"] ?? "", uid = r.Query["uid"] ?? "";
            Record("share.txt", r, "uid=" + uid + " param=" + r.Query["param"]);
            if (!Regex.IsMatch(token, "^[0-9a-f]{32}$")) return Json(new { result = false, msg = "Illegal Token!" });
            if (uid.Trim('\0').Length == 0) return Json(new { result = false, msg = "Illegal Uid!" });
            return Json(new { result = true, msg = "分享成功" });
        }

        private static int ToInt(string s)
        {
            int n;
            return int.TryParse(s, out n) ? n : 0;
        }
    }
}
