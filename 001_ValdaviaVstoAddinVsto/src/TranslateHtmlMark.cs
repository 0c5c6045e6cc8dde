/*
 * Builds the translation section. Dictionary meanings and a machine translation are fetched on two
 * background threads, and the caller waits up to 5 s for each. A "dictionary" header is shown only
 * when dictionary HTML exists. The machine translation follows, and a fallback item is used when
 * every part is empty.
 */
using Valdavia.Common.Data;
using Valdavia.Common.Service;

using System.Threading;
using System.Text;
using System.Web;

namespace Valdavia.VstoAddin.Vsto
{
    public class TranslateHtmlMark : HtmlMarkLocalBase
    {
        protected override string GetContentHtml()
        {
            StringBuilder nHtml = new StringBuilder();
            nHtml.Append("<ul>");

            // Reset so that an earlier call's output is not reused. The threads assign these only
            // on success.
            this.WTMHtml = this.WordHtml = this.MachineTranslateHtml = string.Empty;
            Thread thread = new Thread(new ParameterizedThreadStart(InitWordHtml));
            thread.IsBackground = true;
            thread.Start();

            Thread thread1 = new Thread(new ParameterizedThreadStart(InitMachineTranslateHtml));
            thread1.IsBackground = true;
            thread1.Start();

            // The second wait begins after the first ends. If the first thread times out, the
            // total wait can reach 10 s.
            thread.Join(5000);
            thread1.Join(5000);

            if (!string.IsNullOrEmpty(this.WTMHtml) || !string.IsNullOrEmpty(this.WordHtml))
            {
                nHtml.AppendFormat("<li class='lineBg'><span>{0}</span></li>", GetALanguageText("词典"));
                nHtml.Append(WTMHtml);
                nHtml.Append(WordHtml);
            }

            if (!string.IsNullOrEmpty(MachineTranslateHtml))
            {
                nHtml.Append(MachineTranslateHtml);
            }


            if (string.IsNullOrEmpty(WTMHtml) && string.IsNullOrEmpty(WordHtml) && string.IsNullOrEmpty(MachineTranslateHtml))
            {
                nHtml.Append(GetALanguageText("<li class='PL17 targetGray'>未找到相关的释义</li>"));
            }

            nHtml.Append("</ul>");

            return nHtml.ToString();
        }


        private string WTMHtml;
        private string WordHtml;
        private string MachineTranslateHtml;

        private void InitWordHtml(object obj)
        {
            try
            {
                // A NetworkMeaning of 0 skips the dictionary lookup, leaving WordHtml empty.
                if (ConfigFactory.SysConfig.TranslationEngine.NetworkMeaning == 0)
                {
                    return;
                }
                StringBuilder builder = new StringBuilder();

                NetWordMeaning nNet = ModuleDataManager.Instance.GetNetWord(this.Sentence, DocConfig);
                // Requires at least one WordMean entry. Entries with no meanings are skipped
                // below.
                if (nNet != null && nNet.WordMean != null && nNet.WordMean.Count > 0)
                {
                    foreach (var item in nNet.WordMean)
                    {
                        if (item.Meaning != null && item.Meaning.Count > 0)
                        {
                            // Each entry produces one list item: the Cixing text, then each
                            // meaning as a clickable span. For example, meanings [a,b,c] render as
                            // a;b;c, with no separator after the last.
                            builder.AppendFormat("<li class='PL17'><span>{0} </span>", HttpUtility.HtmlEncode(item.Cixing));
                            for (int i = 0; i < item.Meaning.Count; i++)
                            {
                                builder.Append(@"<span class='targetBlue' onclick='copyToClipboard(this);'>");
                                builder.Append(HttpUtility.HtmlEncode(item.Meaning[i]));
                                builder.Append("</span>");
                                if (i != item.Meaning.Count - 1)
                                {
                                    builder.Append("<span>;</span>");
                                }
                            }
                            builder.Append("</li>");
                        }
                    }
                    // The source line is written once, after all the entries.
                    builder.AppendFormat("<li class='PL17 targetGray'>{0}</li>", HttpUtility.HtmlEncode(GetALanguageText("来源:" + nNet.Comefrom)));
                }
                WordHtml = builder.ToString();
            }
            catch (System.Exception)
            {


            }
        }


        private void InitMachineTranslateHtml(object obj)
        {
            try
            {
                // A MachineTranslation value of -1 skips this part.
                if (ConfigFactory.SysConfig.TranslationEngine.MachineTranslation == -1)
                {
                    return;
                }
                StringBuilder builder = new StringBuilder();
                // The header is stored together with the result. If TranslateSentence throws, the
                // field stays empty and no header appears.
                builder.AppendFormat("<li class='lineBg'><span>{0}</span></li>", GetALanguageText("机器翻译"));
                string transText = string.Empty;
                // The source and target language IDs come from the document config.
                transText = ModuleDataManager.Instance.TranslateSentence(DocConfig.SrcLanID, DocConfig.TarLanID, Sentence);
                builder.AppendFormat("<li class='PL17'><span class='targetBlue' onclick='copyToClipboard(this);'>{0}</span></li>", HttpUtility.HtmlEncode(transText));
                MachineTranslateHtml = builder.ToString();
            }
            catch (System.Exception)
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
                return "box2";
            }
        }

        public override string GetHtmlTag()
        {
            return @"<div id='nav2' onclick=openShutManager('nav2','box2','navImg2') class='navHeader'>
                                 <div style='line-height: 25px; margin-left: 8px;padding-top:3px;'>                                 
                                        <img id='navImg2' src='images/open.gif' style='margin-right: 8px;'/>
                                         @translate
                                 </div>
                         </div>
                        <div id='box2' class='navBox'>
                            <img src='images/load.gif' />
                        </div>";
        }
    }
}
