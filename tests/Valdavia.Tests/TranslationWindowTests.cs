using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>The translation window (PicWordForm) following the selection of a translating document.</summary>
    public class TranslationWindowTests : IDisposable
    {
        private readonly Word.Application app = new Word.Application();
        private readonly Connect addin = new Connect();
        private Word.Document doc;
        private int corpus;

        public TranslationWindowTests()
        {
            TestEnvironment.Init();
            CommonServiceTests.SignIn();
            // A fresh name per run keeps each test's corpus apart; the language pair must match
            // the one set on the library below.
            corpus = PtTermManager.CreateCorpusLib("主语料库" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            PtTermManager.AddSentenceData(corpus, "今天天气很好。", "Fine weather today.");
            doc = WordTestHelper.Open("今天天气很好。我们明天开会。请保存文档。", app);
            WordTestHelper.StartTranslating(addin, app);
            AddinDocument current = ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument;
            CloudTermChecked library = new CloudTermChecked(1, true) { LibraryId = corpus, SourceLanguageId = 2052, TargetLanguageId = 1033 };
            current.DocConfig.CloudCorpusCheckedList = new List<CloudTermChecked> { library };
            current.DocConfig.PrimaryCorpusChecked = library;
            CommonServiceTests.Choose(new List<int> { corpus });
            List<MatchTerm> terms;
            List<MatchSent> sents = new List<MatchSent>();
            // Polls up to 50 lookups until the new sentence comes back from this corpus only, so
            // the tests start once the added pair can be matched.
            for (int i = 0; i < 50 && !(sents.Count > 0 && sents.All(m => m.LibID == corpus)); i++)
            {
                CommonServiceTests.Look("今天天气很好。", new List<int> { corpus }, out terms, out sents);
            }
        }

        /// <summary>Stops translating the document, as the second click on 开始翻译 does.</summary>
        public void Dispose()
        {
            doc.Activate();
            addin.OnToggle(new RibbonControl("btnStartTran", null), false);
            // Leftover windows are disposed because Select takes the last open PicWordForm and
            // would otherwise find one from an earlier test.
            foreach (PicWordForm pic in Application.OpenForms.OfType<PicWordForm>().ToList()) pic.Dispose();
        }

        /// <summary>Selects at the position and waits until the window shows a translation for it.</summary>
        private PicWordForm Select(int position, Func<string, bool> shown)
        {
            // At most 40 selections with 10 polls of 50 ms each, about 20 seconds; the selection
            // is repeated in case a round shows no window or a stale result.
            for (int i = 0; i < 40; i++)
            {
                app.UserSelect(doc, position, position);
                PicWordForm pic = Application.OpenForms.OfType<PicWordForm>().LastOrDefault();
                for (int j = 0; j < 10; j++)
                {
                    // Pumps messages so the window can update on this thread.
                    Application.DoEvents();
                    if (pic != null && shown(pic.rtbResult.Text)) return pic;
                    Thread.Sleep(50);
                }
            }
            // Returns the last window even when the predicate never held, so the caller's
            // assertion reports the text actually shown.
            return Application.OpenForms.OfType<PicWordForm>().LastOrDefault();
        }

        [Fact]
        public void TheCorpusMatchIsShownAndASavedTranslationGoesToTheCorpusAndTheDocument()
        {
            PicWordForm pic = Select(2, text => text == "Fine weather today.");
            Assert.Equal("Fine weather today.", pic.rtbResult.Text);

            // The +1 puts the caret inside the third sentence; the predicate rejects the first
            // sentence's result, so the wait ends only after the window has moved on.
            pic = Select(doc.Content.Text.IndexOf("请保存") + 1, text => text.Length > 0 && text != "Fine weather today.");
            Assert.Equal("Please save the document.", pic.rtbResult.Text);
            // The mt.txt record shows this result came from machine translation, since the corpus
            // holds no pair for this sentence.
            Assert.Contains(TestEnvironment.Records("mt.txt"), l => l.EndsWith("请保存文档。 => Please save the document."));
            pic.rtbResult.Text = "Save the file, please.";
            pic.SaveRecord();

            Word.Bookmark tar = doc.Bookmarks.Cast<Word.Bookmark>().Single(b => b.Name.StartsWith("myBookMark_Tar"));
            Assert.Equal("Save the file, please.", tar.Range.Text.Trim());
            List<MatchTerm> terms;
            List<MatchSent> sents;
            CommonServiceTests.Look("请保存文档。", new List<int> { corpus }, out terms, out sents);
            Assert.Contains(sents, s => s.Target == "Save the file, please." && s.MatchRate == 100);
        }

        private AddinDocument Current
        {
            get { return ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument; }
        }

        [Fact]
        public void NextSkipsTheSentencesAlreadyTranslated()
        {
            // Position 9 falls in the second sentence, as the first spans positions 0 to 6.
            PicWordForm pic = Select(9, text => text.Length > 0);
            pic.rtbResult.Text = "We meet tomorrow.";
            pic.SaveRecord();
            pic = Select(2, text => text == "Fine weather today.");
            // Next from the first sentence skips the saved second one and lands on the third.
            Current.WordController.NextSentence(true);
            Assert.Equal("请保存文档。", app.Selection.Range.Text.Trim());
            Assert.Equal("请保存文档。", pic.rtbCarry.Text.Trim());
        }

        private static void PressEnter(PicWordForm pic, Keys keys)
        {
            // OnKeyDown is protected, so reflection raises the key event without needing focus.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(pic.rtbResult, new object[] { new KeyEventArgs(keys) });
        }

        [Fact]
        public void EnterSavesAndMovesOnlyWhenItIsTheChosenShortcut()
        {
            PicWordForm pic = Select(2, text => text == "Fine weather today.");
            pic.KeyShort = KeyboardShortcuts.CtrlEnterKey;
            PressEnter(pic, Keys.Enter);
            // Each save writes a source and target bookmark pair, so the count goes 0, 2, then 4.
            Assert.Equal(0, doc.Bookmarks.Count);
            PressEnter(pic, Keys.Enter | Keys.Control);
            Assert.Equal(2, doc.Bookmarks.Count);

            pic = Select(doc.Content.Text.IndexOf("我们明天") + 1, text => text.Length > 0);
            pic.KeyShort = KeyboardShortcuts.EnterKey;
            TestEnvironment.Answer(DialogResult.OK, () => PressEnter(pic, Keys.Enter));
            Assert.Equal(4, doc.Bookmarks.Count);
        }

        [Fact]
        public void ShareSendsThePairWithTheTokenAndAnIllegalTokenIsTold()
        {
            PicWordForm pic = Select(2, text => text == "Fine weather today.");
            System.Reflection.MethodInfo share = typeof(PicWordForm).GetMethod("iCatButton4_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Contains(TestEnvironment.Answer(DialogResult.OK, () => share.Invoke(pic, new object[] { null, EventArgs.Empty }), "FrmShowTrans"), text => text.Contains("Show翻译成功"));
            Assert.Contains(TestEnvironment.Records("share.txt"), l => l.Contains("uid=10001") && l.Contains("今天天气很好。 __ICAT__BR__Fine weather today."));

            // After ClosePt the same share call is expected to report the token as illegal.
            PtTermManager.ClosePt();
            pic.rtbResult.Text = "The weather is fine today.";
            Assert.Contains(TestEnvironment.Answer(DialogResult.OK, () => share.Invoke(pic, new object[] { null, EventArgs.Empty })), text => text.Contains("不合法的Token"));
        }
    }
}
