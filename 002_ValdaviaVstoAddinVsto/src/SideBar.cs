using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 侧边栏：the task pane's control. It shows the look-up page of the selected text, one section
    /// per kind the settings switch on (terms, meanings and machine translation, corpus and
    /// example sentences), written by HtmlBrsowerWriter.
    /// </summary>
    [ComVisible(true)]
    [ProgId("iCAT.Word.TaskPaneUI")]
    public class SideBar : UserControl, ISideBarView, ISideBarViewModel
    {
        private readonly WebBrowser webBrowser;
        private readonly HtmlBrsowerWriter writer;
        private string currentText;

        public SideBar()
        {
            webBrowser = new WebBrowser { Dock = DockStyle.Fill };
            Controls.Add(webBrowser);
            writer = new HtmlBrsowerWriter(webBrowser, this);
            writer.CopyEvent = text => Clipboard.SetText(text);
            writer.MarkEvent = (type, src, tar) => AddTermForm.Instance.ShowWin(src, tar, Globals.ThisWin32Window);
        }

        public WebBrowser WebBrowser
        {
            get { return webBrowser; }
        }

        public object CurrentConfig
        {
            get { return ConfigFactory.DocumentConfig; }
        }

        /// <summary>查询：writes the page for the text and fills its sections.</summary>
        public void SetSearchText(string text)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text.Trim())) return;
            currentText = text.Trim();
            try
            {
                writer.WriterHtml(currentText);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("SideBar SetSearchText", ex);
            }
        }

        /// <summary>刷新：looks the current text up again (after the settings changed).</summary>
        public void UpdateState()
        {
            SetSearchText(currentText);
        }

        public string GetALanguageText(string srcText)
        {
            return srcText;
        }

        /// <summary>The sections the system config's HtmlMark switches on.</summary>
        public List<Type> GetExtendHtmlMarkBaseTypeList()
        {
            int mark = ConfigFactory.SysConfig.TranslationEngine.HtmlMark;
            List<Type> types = new List<Type>();
            if ((mark & (int)HtmlMarkEnum.TermHtmlMark) > 0) types.Add(typeof(TermHtmlMark));
            if ((mark & (int)HtmlMarkEnum.TranslateHtmlMark) > 0) types.Add(typeof(TranslateHtmlMark));
            if ((mark & (int)HtmlMarkEnum.SentenceHtmlMark) > 0) types.Add(typeof(SentenceHtmlMark));
            return types;
        }
    }
}
