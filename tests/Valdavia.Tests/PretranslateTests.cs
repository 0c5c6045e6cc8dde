using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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
    /// <summary>预翻译 (PretreatmentForm) on the translating document: the analysis in match bands and the fill from the corpus.</summary>
    public class PretranslateTests
    {
        /// <summary>
        /// Pumps messages for up to 200 × 50 ms, about 10 s, until done returns true.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void AnalysisCountsTheBandsAndFillWritesTheMatchesAfterTheirSources()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            CommonServiceTests.SignIn();
            int corpus = PtTermManager.CreateCorpusLib("预翻译" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            PtTermManager.AddSentenceData(corpus, "今天天气很好。", "Fine weather today.");
            Word.Application app = new Word.Application();
            Connect addin = new Connect();
            // The first sentence matches the corpus exactly, the second has no match and the third
            // is close to the first.
            Word.Document doc = WordTestHelper.Open("今天天气很好。这是一个全新的句子。\n今天天气不太好。", app);
            WordTestHelper.StartTranslating(addin, app);
            try
            {
                // Only the new corpus is checked for this document.
                ConfigFactory.DocumentConfig.CloudCorpusCheckedList = new List<CloudTermChecked> { new CloudTermChecked(1, true) { LibraryId = corpus, SourceLanguageId = 2052, TargetLanguageId = 1033 } };
                CommonServiceTests.Choose(new List<int> { corpus });
                List<MatchTerm> terms;
                List<MatchSent> sents;
                CommonServiceTests.Look("今天天气很好。", new List<int> { corpus }, out terms, out sents);

                PretreatmentForm form = new PretreatmentForm(doc, 2052);
                form.Show();
                // The private click handler is invoked through reflection to start the analysis.
                // The wait ends once the translate button shows.
                typeof(PretreatmentForm).GetMethod("btnOk_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Pump(() => form.TranslateBtnVisibly);
                Func<string, string> label = name => form.Controls.Find(name, true)[0].Text;
                // Of the three sentences, one falls in band 1, none in band 3 and one in band 4.
                Assert.Equal("1", label("lblLvevl1Sentence"));
                Assert.Equal("0", label("lblLvevl3Sentence"));
                Assert.Equal("1", label("lblLvevl4Sentence"));

                TestEnvironment.Answer(DialogResult.OK, () =>
                {
                    form.Translate();
                    Pump(() => form.IsDisposed);
                });
                // Each fill goes right after its source, followed by a space. The unmatched
                // sentence gets nothing. Word reports paragraph ends as \r.
                Assert.Equal("今天天气很好。Fine weather today. 这是一个全新的句子。\r今天天气不太好。Fine weather today. \r", doc.Content.Text);
                // The first source bookmark covers exactly its sentence.
                Assert.Equal("今天天气很好。", doc.Bookmarks.Cast<Word.Bookmark>().Single(b => b.Name == "myBookMark_Src1").Range.Text);
                Assert.Equal(4, doc.Bookmarks.Count);
            }
            finally
            {
                addin.OnToggle(new RibbonControl("btnStartTran", null), false);
            }
        }
    }
}
