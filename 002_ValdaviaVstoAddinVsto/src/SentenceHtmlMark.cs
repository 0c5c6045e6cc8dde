using System.Collections.Generic;
using System.Text;
using System.Web;
using Valdavia.Common.Data;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 语料、例句：the side bar's section with the corpus matches of the text and the example
    /// sentences of the configured site.
    /// </summary>
    public class SentenceHtmlMark : HtmlMarkLocalBase
    {
        /// <summary>
        /// Builds one list with the corpus section and the example section. When both are empty, a
        /// single not-found line is shown instead.
        /// </summary>
        protected override string GetContentHtml()
        {
            StringBuilder html = new StringBuilder("<ul>");
            // Count is read without a null check, so an empty list is expected when nothing
            // matches.
            List<MatchSent> matches = ModuleDataManager.Instance.GetLocalMatchSentTrans(Sentence, DocConfig, ConfigFactory.SysConfig.TranslationOption.MatchRate);
            if (matches.Count > 0)
            {
                html.AppendFormat("<li class='lineBg'><span>{0}</span></li>", GetALanguageText("语料"));
                foreach (MatchSent ms in matches)
                {
                    // Source and target are HTML-encoded because they are text placed inside
                    // markup.
                    html.AppendFormat("<li class='PL17'>{0}% {1}</li><li class='PL17'><span class='targetBlue' onclick='copyToClipboard(this);'>{2}</span></li>",
                        ms.MatchRate, HttpUtility.HtmlEncode(ms.Source), HttpUtility.HtmlEncode(ms.Target));
                }
            }
            // A ReferenceExample of 0 turns examples off, and no lookup is made.
            NetSentenceExample examples = ConfigFactory.SysConfig.TranslationEngine.ReferenceExample == 0 ? null : ModuleDataManager.Instance.GetNetSentence(Sentence, DocConfig);
            if (examples != null && examples.Examples != null && examples.Examples.Count > 0)
            {
                html.AppendFormat("<li class='lineBg'><span>{0}</span></li>", GetALanguageText("例句"));
                for (int i = 0; i < examples.Examples.Count; i++)
                {
                    // Numbering starts at 1, so i = 0 shows "1.".
                    html.AppendFormat("<li class='PL5'>{0}. {1}</li><li class='PL17'><span class='targetBlue' onclick='copyToClipboard(this);'>{2}</span></li>",
                        i + 1, HttpUtility.HtmlEncode(examples.Examples[i].Src), HttpUtility.HtmlEncode(examples.Examples[i].Tar));
                }
                // The source name is appended before translation and encoding, so the whole line
                // is encoded.
                html.AppendFormat("<li class='PL17 targetGray'>{0}</li>", HttpUtility.HtmlEncode(GetALanguageText("来源:" + examples.Comefrom)));
            }
            // This test is the reverse of the two section tests above, so exactly one of the three
            // outputs appears.
            if (matches.Count == 0 && (examples == null || examples.Examples == null || examples.Examples.Count == 0))
            {
                html.Append(GetALanguageText("<li class='PL17 targetGray'>未找到相关的语料和例句</li>"));
            }
            html.Append("</ul>");
            return html.ToString();
        }

        public override string HtmlMarkId
        {
            // This must match the id of the content div in GetHtmlTag.
            get { return "box3"; }
        }

        public override string GetHtmlTag()
        {
            // The ids nav3, box3 and navImg3 passed to openShutManager link the header, its box
            // and its icon.
            return @"<div id='nav3' onclick=openShutManager('nav3','box3','navImg3') class='navHeader'>
                                 <div style='line-height: 25px; margin-left: 8px;padding-top:3px;'>
                                        <img id='navImg3' src='images/open.gif' style='margin-right: 8px;'/>
                                         @sentence
                                 </div>
                         </div>
                        <div id='box3' class='navBox'>
                            <img src='images/load.gif' />
                        </div>";
        }
    }
}
