using System.Linq;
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
            // Sentences is 1-based, so this is the first sentence.
            WordManager.AddTCloudRangeAndBookmarks(doc.Content.Sentences[1], "The weather is good today.");

            Word.Bookmark src = Mark(doc, "myBookMark_Src1");
            Word.Bookmark tar = Mark(doc, "myBookMark_Tar1");
            Assert.Equal("今天天气很好。", src.Range.Text);
            // The written target ends with a space that separates it from the next sentence.
            Assert.Equal("The weather is good today. ", tar.Range.Text);
            Assert.Equal(1, src.Range.Font.Hidden);
            Assert.Equal(0, tar.Range.Font.Hidden);
            // With hidden text off, Content.Text holds only visible text; it is switched back on
            // so later reads include the source again.
            doc.ActiveWindow.View.ShowHiddenText = false;
            Assert.Equal("The weather is good today. 我们明天开会。\r", doc.Content.Text);
            doc.ActiveWindow.View.ShowHiddenText = true;

            // Reverting removes both bookmarks and unhides the source.
            BookmarkManager.RevertTranslate(tar.Range);
            Assert.Equal(0, doc.Bookmarks.Count);
            Assert.Equal("今天天气很好。我们明天开会。\r", doc.Content.Text);
            Assert.Equal(0, doc.Content.Font.Hidden);
        }
    }
}
