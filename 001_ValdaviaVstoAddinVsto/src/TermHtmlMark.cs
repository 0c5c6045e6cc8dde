/*
 * Builds the term section. Matched terms are always looked up on one background thread. Related
 * terms are looked up on a second thread only when the sentence contains none of the listed
 * punctuation marks. Each thread writes list-item HTML into its own field, and the caller waits up
 * to 5 s for each. The two fields are then joined, and every "@index" placeholder is replaced by a
 * running number starting at 1.
 */
using Valdavia.Common.Data;
using Valdavia.Common.Service;

using System.Threading;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System;
using System.Web;

namespace Valdavia.VstoAddin.Vsto
{
    public class TermHtmlMark : HtmlMarkLocalBase
    {
        protected override string GetContentHtml()
        {
            // These are reset so that text from an earlier call on the same instance is not
            // reused. The threads assign them only on success.
            this.TermAll = string.Empty;
            this.TermCorrelation = string.Empty;

            StringBuilder nHtml = new StringBuilder();
            nHtml.Append("<ul>");

            Thread thread = new Thread(new ParameterizedThreadStart(InitTermHtml));
            thread.IsBackground = true;
            thread.Start();

            char[] ss = new char[] { '。', '：', '？', '！', '；', '.', '?', '!', ',', '\'', ';', ':' };
            // True when no punctuation is found, such as for a single word. For example,
            // "database" runs the related-term lookup, while "Open the file." skips it.
            bool isSentence = Sentence.IndexOfAny(ss) == -1;
            Thread thread2 = null;
            if (isSentence)
            {
                thread2 = new Thread(new ParameterizedThreadStart(InitTermCorrelationHtml));
                thread2.IsBackground = true;
                thread2.Start();
            }

            // Join returns after the timeout without stopping the thread. A result that arrives
            // after the fields are read below is left out.
            thread.Join(5000);
            if (thread2 != null)
            {
                thread2.Join(5000);
            }

            string nTermAll = TermAll + TermCorrelation;

            //以上线程执行完毕后合并术语，如果不为空则处理Index
            if (!string.IsNullOrEmpty(nTermAll))
            {
                int n = 0;
                Dictionary<int, int> dictionary = new Dictionary<int, int>();
                string str = "@index";
                // Records the position of each placeholder in order of appearance, numbering them
                // 1, 2 and so on.
                for (int i = 0; i < nTermAll.Length - str.Length; i++)
                {
                    if (nTermAll.Substring(i, str.Length) == str)
                    {
                        dictionary.Add(++n, i);
                    }
                }
                // Replaces from last to first, so that the earlier recorded positions stay valid.
                // For example, with placeholders at 10 and 300, position 300 becomes "2" first.
                // Replacing 10 first would shift the second placeholder left by 5 characters.
                for (int j = n; j > 0; j--)
                {
                    nTermAll = nTermAll.Remove(dictionary[j], str.Length);
                    nTermAll = nTermAll.Insert(dictionary[j], j.ToString());
                }
            }
            else
            {
                // The fallback item passes through GetALanguageText unchanged.
                nTermAll = GetALanguageText("<li class='PL17 targetGray'>未找到匹配的术语译文</li>");
            }

            nHtml.Append(nTermAll);

            nHtml.Append("</ul>");

            return nHtml.ToString();
        }

        private string TermAll = string.Empty;
        private string TermCorrelation = string.Empty;

        private void InitTermHtml(object obj)
        {
            try
            {
                string text = string.Empty;
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                List<MatchTerm> matchTermList = ModuleDataManager.Instance.GetTermAll(this.Sentence, this.DocConfig);
                stopwatch.Stop();

                LogHelper.DebugLog("获取术语耗时:" + stopwatch.ElapsedMilliseconds);
                if (matchTermList.Count > 0)
                {
                    foreach (MatchTerm term in matchTermList)
                    {
                        string str2 = string.Empty;
                        // In this template, {0} is the index placeholder and {1}, {3} and {5} are
                        // labels. {2}, {4} and {6} are the HTML-encoded source, target and origin,
                        // and {7} is the optional add link. Clicking the target calls
                        // copyToClipboard.
                        str2 = @"<li class='PL5'>{0}.&nbsp;{1}:{2}</li>
                                      <li class='PL17'>{3}:<span class='targetBlue' onclick='copyToClipboard(this);'>{4}</span>
                                                    {7}</li>
                                      <li class='PL17 targetGray'>{5}:{6}</li>";
                        string aStr = string.Empty;
                        // The add icon appears only for terms whose TermFrom is not E7. Source and
                        // target are URL-encoded so that quotes and spaces fit inside the
                        // double-quoted inline arguments.
                        if (term.TermFrom != TermComeFrom.E7)
                        {
                            aStr = string.Format(" <a href='javascript:void(0);'><img id='add' src='images/click.gif' onclick=AddMark('0',\"{0}\",\"{1}\"); /></a>", HttpUtility.UrlEncode(term.Source), HttpUtility.UrlEncode(term.Target));
                        }
                        text += string.Format(str2, new object[] { "@index", this.GetALanguageText("原文"), HttpUtility.HtmlEncode(term.Source), this.GetALanguageText("译文"), HttpUtility.HtmlEncode(term.Target), this.GetALanguageText("来源"), HttpUtility.HtmlEncode(term.Comefrom), aStr });
                    }
                }

                TermAll = text;
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Uses the same layout as the matched terms, but with LibName as the origin and never an
        /// add link.
        /// </summary>
        private void InitTermCorrelationHtml(object obj)
        {
            try
            {
                string text = string.Empty;
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                List<TermRelated> matchTermList = PtTermManager.SearchWords(this.Sentence, this.DocConfig);
                stopwatch.Stop();

                LogHelper.DebugLog("获取相关术语耗时:" + stopwatch.ElapsedMilliseconds);
                if (matchTermList.Count > 0)
                {
                    foreach (TermRelated term in matchTermList)
                    {
                        string str2 = string.Empty;
                        str2 = @"<li class='PL5'>{0}.&nbsp;{1}:{2}</li>
                                      <li class='PL17'>{3}:<span class='targetBlue' onclick='copyToClipboard(this);'>{4}</span>
                                                    {7}</li>
                                      <li class='PL17 targetGray'>{5}:{6}</li>";

                        string aStr = string.Empty;

                        text += string.Format(str2, new object[] { "@index", this.GetALanguageText("原文"), HttpUtility.HtmlEncode(term.source), this.GetALanguageText("译文"), HttpUtility.HtmlEncode(term.target), this.GetALanguageText("来源"), HttpUtility.HtmlEncode(term.LibName), aStr });
                    }
                }
                TermCorrelation = text;
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Matches the id of the box div in GetHtmlTag, which the writer fills with Html.
        /// </summary>
        public override string HtmlMarkId
        {
            get
            {
                return "box1";
            }
        }

        public override string GetHtmlTag()
        {
            return @"<div id='nav1' onclick=openShutManager('nav1','box1','navImg1') class='navHeader'>
                            <div style='line-height: 25px; margin-left: 8px;padding-top:3px;'>                            
                                    <img id='navImg1' src='images/open.gif' style='margin-right: 8px;'/>
                                     @term
                            </div>
                        </div>
                        <div id='box1' class='navBox'>
                            <img src='images/load.gif' />
                        </div>";
        }
    }
}
