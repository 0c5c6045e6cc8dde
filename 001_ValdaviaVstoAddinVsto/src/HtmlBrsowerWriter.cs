/*
 * Shows the lookup results for a sentence in a WinForms WebBrowser. On first use it writes the
 * localized default page, jQuery and images from resources into a Temp folder under the work path,
 * then opens the default page. Each WriterHtml call builds a page from the placeholder tags of the
 * HtmlMarkBase types the view model supplies, writes it and navigates to it. When the document
 * finishes loading, the add and copy elements are wired up. Each mark then fills its content on a
 * BackgroundWorker, and any result whose sentence no longer equals CurrentSentence is dropped.
 * Clicks are passed on through MarkEvent and CopyEvent.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Valdavia.VstoAddin.Vsto.Properties;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    public class HtmlBrsowerWriter
    {
        private WebBrowser WebBrowser;
        /// <summary>
        /// Holds the newest requested sentence. Workers and watcher threads compare against it to
        /// discard stale results.
        /// </summary>
        private string CurrentSentence;
        private string HtmlPath;
        private string DefaultPath;

        private ISideBarViewModel Lan;

        /// <summary>
        /// Raised with the parsed MarkSaveType and the URL-decoded source and target text of the
        /// clicked element.
        /// </summary>
        public Action<MarkSaveType, string, string> MarkEvent;
        public Action<string> CopyEvent;

        public HtmlBrsowerWriter(WebBrowser webBrowser, ISideBarViewModel lan)
        {
            this.Lan = lan;
            this.WebBrowser = webBrowser;
            this.WebBrowser.IsWebBrowserContextMenuEnabled = false;
        }

        /// <summary>
        /// Every exception is swallowed. DefaultPath is assigned only after all the files have been
        /// written.
        /// </summary>
        private void InitHtmlFiles()
        {
            try
            {
                string wPath = ConfigEnvironment.WorkPath;
                string tempPath = Path.Combine(wPath, "Temp");

                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                HtmlPath = tempPath + @"\HtmlTemplate.html";
                string defaultPath = tempPath + @"\HtmlDefaultTemplate.html";
                File.WriteAllText(defaultPath, TranslateHtml(Resources.HtmlDefaultTemplate), Encoding.UTF8);
                File.WriteAllText(tempPath + @"\jquery.js", Resources.jquery, Encoding.UTF8);
                string iPath = tempPath + @"\images\";
                if (!Directory.Exists(iPath))
                {
                    Directory.CreateDirectory(iPath);
                }
                SaveImage(iPath + "load.gif", Resources.load);
                SaveImage(iPath + "click.gif", Resources.click);
                SaveImage(iPath + "close.gif", Resources.close);
                SaveImage(iPath + "linebg.gif", Resources.linebg);
                SaveImage(iPath + "open.gif", Resources.open);
                DefaultPath = defaultPath;
            }
            catch
            {
                ;
            }
        }

        private void SaveImage(string path, Bitmap img)
        {
            img.Save(path, ImageFormat.Gif);
        }

        private string TranslateHtml(string html)
        {
            string copySuccess = this.Lan.GetALanguageText("复制成功");
            string copyError = this.Lan.GetALanguageText("程序不支持，请手动复制");
            string term = this.Lan.GetALanguageText("术语");
            string translate = this.Lan.GetALanguageText("释义");
            string sentence = this.Lan.GetALanguageText("语料、例句");
            string newVal = html.Replace("@copyError", copyError).Replace("@copy", copySuccess).Replace("@term", term).Replace("@translate", translate).Replace("@sentence", sentence);
            return newVal;
        }

        /// <summary>
        /// Set before initialization runs, so the files are written and the default page opened
        /// only once per instance, even if that initialization fails.
        /// </summary>
        bool IsLoad = false;
        public void InitNavigateDefaultPage()
        {
            if (!this.IsLoad)
            {
                IsLoad = true;
                InitHtmlFiles();
                this.WebBrowser.Navigate(this.DefaultPath);
            }
        }

        public void WriterHtml(string sentence)
        {
            if (!string.IsNullOrEmpty(sentence))
            {
                InitNavigateDefaultPage();
                this.CurrentSentence = sentence;
                // The handler is removed before it is added again at the end. Since a matching
                // delegate is removed, repeated calls keep a single subscription.
                this.WebBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
                string mainPart = string.Empty;

                // Instances are created here only to collect each mark's placeholder markup, in
                // list order.
                foreach (var type in Lan.GetExtendHtmlMarkBaseTypeList())
                {
                    HtmlMarkBase baseC = System.Activator.CreateInstance(type) as HtmlMarkBase;
                    mainPart += baseC.GetHtmlTag();
                }

                // @MainPart is substituted first, so that @term and @translate inside the mark
                // tags are also localized.
                string html = TranslateHtml(Resources.HtmlTemplate.Replace("@MainPart", mainPart));
                try
                {
                    File.WriteAllText(HtmlPath, html, Encoding.UTF8);
                }
                catch (Exception)
                {
                    ;
                }
                if (File.Exists(HtmlPath))
                {
                    this.WebBrowser.Navigate(HtmlPath);
                }
                this.WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            }
        }

        /// <summary>
        /// Runs on the UI thread once a page has loaded. It wires the buttons and then starts one
        /// worker per mark type, using fresh instances that carry the current sentence and config.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlDocument htmlDoc = this.WebBrowser.Document;
            HtmlElement htmlElement = htmlDoc.All["addElement"];
            if (htmlElement != null)
            {
                htmlElement.Click += new HtmlElementEventHandler(this.btnElement_Click);
            }
            HtmlElement element = htmlDoc.All["copyElement"];
            if (element != null)
            {
                element.Click += new HtmlElementEventHandler(this.btnCopyElement_Click);
            }

            System.ComponentModel.BackgroundWorker worker = null;
            foreach (var type in Lan.GetExtendHtmlMarkBaseTypeList())
            {
                var mark = System.Activator.CreateInstance(type) as HtmlMarkBase;
                mark.Sentence = this.CurrentSentence;

                mark.CurrentConfig = this.Lan.CurrentConfig;

                worker = new System.ComponentModel.BackgroundWorker();
                // CancelAsync throws unless cancellation support is enabled. Both the worker body
                // and the watcher thread call it.
                worker.WorkerSupportsCancellation = true;
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler((ss, ee) =>
                {
                    // The pause gives a rapid new request a chance to change CurrentSentence
                    // before the slow InitHtml starts. On an early return Result stays null, so
                    // the completion handler skips it.
                    System.Threading.Thread.Sleep(10);
                    HtmlMarkBase htmlMark = ee.Argument as HtmlMarkBase;
                    if (htmlMark.Sentence != CurrentSentence)
                    {
                        var bk = ss as System.ComponentModel.BackgroundWorker;
                        bk.CancelAsync();
                        return;
                    }
                    htmlMark.InitHtml();
                    ee.Result = htmlMark;
                    if (htmlMark.Sentence != CurrentSentence)
                    {
                        var bk = ss as System.ComponentModel.BackgroundWorker;
                        bk.CancelAsync();
                    }
                });
                // The worker was started from the UI thread, so this runs there too and may touch
                // the DOM. The result replaces the placeholder div whose id equals HtmlMarkId, but
                // only if the sentence is still current.
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler((ss, ee) =>
                {
                    try
                    {
                        if (!ee.Cancelled)
                        {
                            HtmlMarkBase htmlMark = ee.Result as HtmlMarkBase;
                            if (htmlMark != null)
                            {
                                if (htmlMark.Sentence == CurrentSentence)
                                {
                                    HtmlElement divElement = htmlDoc.All[htmlMark.HtmlMarkId];
                                    if (divElement != null)
                                    {
                                        divElement.InnerHtml = htmlMark.Html;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                });
                worker.RunWorkerAsync(mark);

                // Polls every 100 ms while the worker is busy and requests cancellation as soon as
                // the sentence changes. It is a background thread, so it does not keep the process
                // alive.
                new Thread(new ParameterizedThreadStart((obj) =>
                {
                    var bk = obj as System.ComponentModel.BackgroundWorker;
                    while (bk.IsBusy)
                    {
                        System.Threading.Thread.Sleep(100);
                        if (mark.Sentence != CurrentSentence)
                        {
                            bk.CancelAsync();
                            return;
                        }
                    }
                }))
                {
                    IsBackground = true
                }.Start(worker);
            }
        }

        private void btnCopyElement_Click(object sender, HtmlElementEventArgs e)
        {
            HtmlElement element = sender as HtmlElement;
            // The copy text arrives URL-encoded in the element's "text" attribute.
            string str = System.Web.HttpUtility.UrlDecode(element.GetAttribute("text"));
            if (this.CopyEvent != null)
            {
                this.CopyEvent(str);
            }
        }

        private void btnElement_Click(object sender, HtmlElementEventArgs e)
        {
            HtmlElement element = sender as HtmlElement;

            string markSaveType = System.Web.HttpUtility.UrlDecode(element.GetAttribute("marktype"));

            string srcText = System.Web.HttpUtility.UrlDecode(element.GetAttribute("src"));

            string tarText = System.Web.HttpUtility.UrlDecode(element.GetAttribute("tar"));

            if (this.MarkEvent != null)
            {
                // Enum.Parse accepts a member name or a numeric string, so "0" gives Term. It
                // throws on any other value.
                this.MarkEvent((MarkSaveType)Enum.Parse(typeof(MarkSaveType), markSaveType), srcText, tarText);
            }
        }

        public enum MarkSaveType
        {
            Term,
            Corpora
        }
    }
}
