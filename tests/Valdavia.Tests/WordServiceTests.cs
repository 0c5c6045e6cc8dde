using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>010's managers on documents in the Word stand-in.</summary>
    public class WordServiceTests
    {
        public WordServiceTests()
        {
            TestEnvironment.Init();
        }

        private static Word.Bookmark Mark(Word.Document doc, string name)
        {
            return doc.Bookmarks.Cast<Word.Bookmark>().Single(b => b.Name == name);
        }

        [Fact]
        public void TranslationIsWrittenUnderABookmarkPairAndRevertRestoresTheSource()
        {
            Word.Document doc = WordTestHelper.Open("今天天气很好。我们明天开会。");
            WordManager.AddTCloudRangeAndBookmarks(doc.Content.Sentences[1], "The weather is good today.");

            Word.Bookmark src = Mark(doc, "myBookMark_Src1");
            Word.Bookmark tar = Mark(doc, "myBookMark_Tar1");
            Assert.Equal("今天天气很好。", src.Range.Text);
            Assert.Equal("The weather is good today. ", tar.Range.Text);
            Assert.Equal(1, src.Range.Font.Hidden);
            Assert.Equal(0, tar.Range.Font.Hidden);
            doc.ActiveWindow.View.ShowHiddenText = false;
            Assert.Equal("The weather is good today. 我们明天开会。\r", doc.Content.Text);
            doc.ActiveWindow.View.ShowHiddenText = true;

            BookmarkManager.RevertTranslate(tar.Range);
            Assert.Equal(0, doc.Bookmarks.Count);
            Assert.Equal("今天天气很好。我们明天开会。\r", doc.Content.Text);
            Assert.Equal(0, doc.Content.Font.Hidden);
        }

        [Fact]
        public void ClearingTheSourceLeavesOnlyTheTranslations()
        {
            Word.Document doc = WordTestHelper.Open("今天天气很好。我们明天开会。");
            WordManager.AddTCloudRangeAndBookmarks(doc.Content.Sentences[1], "Fine today.");
            Word.Range second = doc.Content.Sentences.Cast<Word.Range>().Single(s => s.Text == "我们明天开会。\r");
            second.End -= 1;
            WordManager.AddTCloudRangeAndBookmarks(second, "We meet tomorrow.");

            WordTestHelper.Answer(DialogResult.OK, () => WordManager.ClearSourceText(doc, null));
            Assert.Equal("Fine today. We meet tomorrow.\r", doc.Content.Text);
            Assert.Equal(0, doc.Bookmarks.Count);
        }

        [Fact]
        public void LeakCheckFindsTheUntranslatedSentenceBetweenTranslatedOnes()
        {
            Word.Document doc = WordTestHelper.Open("今天天气很好。我们明天开会。请保存文档。");
            WordManager.AddTCloudRangeAndBookmarks(doc.Content.Sentences[1], "Fine today.");
            Word.Range last = doc.Content.Sentences.Cast<Word.Range>().Single(s => s.Text == "请保存文档。\r");
            last.End -= 1;
            WordManager.AddTCloudRangeAndBookmarks(last, "Please save.");

            var leaks = LeakCheckManager.GetLeakTexts(doc, doc.Application.Selection);
            Assert.Equal("我们明天开会。", Assert.Single(leaks).Text);
        }

        [Fact]
        public void ErrorCheckFindsTheNumberThatDiffersInATranslation()
        {
            Word.Document doc = WordTestHelper.Open("我们有3个产品。今天天气很好。");
            WordManager.AddTCloudRangeAndBookmarks(doc.Content.Sentences[1], "We have 5 products.");
            Word.Range second = doc.Content.Sentences.Cast<Word.Range>().Single(s => s.Text == "今天天气很好。\r");
            second.End -= 1;
            WordManager.AddTCloudRangeAndBookmarks(second, "Fine today.");

            var units = ErrorCheckManager.GetTextSurroundByBookmarkNative(doc, ConfigFactory.DocumentConfig, new ErrorChecker(), new BackgroundWorker(), new DoWorkEventArgs(null));
            var errors = ErrorCheckManager.Filter(units, new[] { ErrorCheckType.Number }.ToList());
            Assert.Equal("myBookMark_Src1", Assert.Single(errors).SrcBookmark);
            Assert.Contains("3", errors[0].CheckResult);
        }
    }
}
