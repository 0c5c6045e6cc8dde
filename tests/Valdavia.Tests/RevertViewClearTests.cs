using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>撤销翻译, 显示原文 and 清除原文 through the ribbon on a translating document with two translated sentences.</summary>
    public class RevertViewClearTests : IDisposable
    {
        private readonly Word.Application app = new Word.Application();
        private readonly Connect addin = new Connect();
        private readonly Word.Document doc;

        public RevertViewClearTests()
        {
            TestEnvironment.Init();
            doc = WordTestHelper.StartTranslatingTwoTranslated(addin, app);
        }

        public void Dispose()
        {
            addin.OnToggle(new RibbonControl("btnStartTran", null), false);
        }

        [Fact]
        public void RevertRemovesTheTranslationUnderTheCursorAndShowsItsSource()
        {
            Assert.Equal("今天天气很好。Fine weather today. 我们明天开会。We meet tomorrow.\r", doc.Content.Text);
            // The source is characters 0 to 6, so position 9 lies inside its translation.
            app.UserSelect(doc, 9, 9);
            addin.OnAction(new RibbonControl("btnCancelTransed", null));
            Assert.Equal("今天天气很好。我们明天开会。We meet tomorrow.\r", doc.Content.Text);
            // Only the remaining pair keeps its two bookmarks.
            Assert.Equal(2, doc.Bookmarks.Count);
            object start = 0, end = 7;
            // The reverted source, characters 0 to 7, is no longer hidden.
            Assert.Equal(0, doc.Range(ref start, ref end).Font.Hidden);
        }

        [Fact]
        public void ViewTargetHidesAndShowsTheSources()
        {
            RibbonControl view = new RibbonControl("btnViewTar", null);
            // IsShowAll starts at 1, so the toggle can be seen to reset it to 0.
            ConfigFactory.DocumentConfig.IsShowAll = 1;
            addin.OnToggle(view, false);
            Assert.False(doc.ActiveWindow.View.ShowHiddenText);
            Assert.Equal(0, ConfigFactory.DocumentConfig.IsShowAll);
            Assert.False(addin.GetPressed(view));
            addin.OnToggle(view, true);
            Assert.True(doc.ActiveWindow.View.ShowHiddenText);
            Assert.True(addin.GetPressed(view));
        }

        [Fact]
        public void ClearSourceDeletesTheSourcesOnlyWhenConfirmed()
        {
            RibbonControl clear = new RibbonControl("btnClearSrc", null);
            string before = doc.Content.Text;
            // Cancel leaves the text as it was.
            TestEnvironment.Answer(DialogResult.Cancel, () => addin.OnAction(clear));
            Assert.Equal(before, doc.Content.Text);
            TestEnvironment.Answer(DialogResult.OK, () => addin.OnAction(clear));
            // After OK, only the translations remain.
            Assert.Equal("Fine weather today. We meet tomorrow.\r", doc.Content.Text);
        }
    }
}
