using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Utility;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>The side bar's look-up of the selected text: its page and its sections.</summary>
    public class SideBarTests
    {
        public SideBarTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            CommonServiceTests.SignIn();
        }

        /// <summary>
        /// Each section builds its html from the sentence and the current document's config.
        /// </summary>
        private static string Html(HtmlMarkBase mark, string text)
        {
            mark.Sentence = text;
            mark.CurrentConfig = ConfigFactory.DocumentConfig;
            mark.InitHtml();
            return mark.Html;
        }

        [Fact]
        public void EachSectionHoldsWhatTheClientAndTheServicesGiveForTheText()
        {
            WordTestHelper.Open("请保存文档。");
            int library = PtTermManager.CreateTermLib("术语" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            PtTermManager.AddTermData(library, "文档", "document file");
            // Only the new term library is checked for the look-up.
            ConfigFactory.DocumentConfig.CloudTermCheckedList = new List<CloudTermChecked> { new CloudTermChecked(1, true) { LibraryId = library, SourceLanguageId = 2052, TargetLanguageId = 1033 } };
            CommonServiceTests.Choose(new List<int> { library });
            List<MatchTerm> terms;
            List<MatchSent> sents;
            CommonServiceTests.Look("文档", new List<int> { library }, out terms, out sents);

            // The term section shows the translation added above.
            Assert.Contains("document file", Html(new TermHtmlMark(), "文档"));
            string meanings = Html(new TranslateHtmlMark(), "文档");
            Assert.Contains("词典", meanings);
            Assert.Contains("机器翻译", meanings);
            Assert.Contains("document", meanings);
            // The sentence section finds the document's own sentence that holds the text.
            Assert.Contains("Please save the document.", Html(new SentenceHtmlMark(), "文档"));
        }

        [Fact]
        public void ASelectionWritesTheSideBarPageOnlyWithAutoSearchOn()
        {
            Word.Application app = new Word.Application();
            Connect addin = new Connect();
            Word.Document doc = WordTestHelper.Open("译员检查文档。请保存文档。", app);
            WordTestHelper.StartTranslating(addin, app);
            string page = Path.Combine(ConfigEnvironment.WorkPath, "Temp", "HtmlTemplate.html");
            try
            {
                // With auto search off, a selection writes no page. The deletion keeps a page left
                // by an earlier test from passing the check.
                ConfigFactory.SysConfig.TranslationEngine.IsAutoSearch = false;
                File.Delete(page);
                app.UserSelect(doc, 2, 2);
                Assert.False(File.Exists(page));

                // Turning the side bar query on makes the next selection write the page with its
                // three sections.
                addin.OnToggle(new RibbonControl("cbSideBarQuery", null), true);
                app.UserSelect(doc, 9, 9);
                string html = File.ReadAllText(page);
                Assert.Contains("id='box1'", html);
                Assert.Contains("id='box2'", html);
                Assert.Contains("id='box3'", html);
            }
            finally
            {
                addin.OnToggle(new RibbonControl("btnStartTran", null), false);
            }
        }
    }
}
