using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>错误检查 and 漏译检查 on a translating document: a wrong number, a missing full stop and an untranslated sentence.</summary>
    public class CheckTests : IDisposable
    {
        private readonly Word.Application app = new Word.Application();
        private readonly Connect addin = new Connect();
        private readonly Word.Document doc;

        public CheckTests()
        {
            TestEnvironment.Init();
            doc = WordTestHelper.Open("我们有3个文件。今天天气很好。这是一个全新的句子。", app);
            WordTestHelper.StartTranslating(addin, app);
            // Document.Range takes its bounds by ref object, hence this array. 8–15 is the second
            // sentence and 0–8 the first.
            object[] spans = { 8, 15, 0, 8 };
            // The translation lacks the full stop, which is the punctuation error. The first
            // sentence gets 4 against its 3, and the third stays untranslated for the leak check.
            WordManager.AddTCloudRangeAndBookmarks(doc.Range(ref spans[0], ref spans[1]), "Fine weather today");
            WordManager.AddTCloudRangeAndBookmarks(doc.Range(ref spans[2], ref spans[3]), "We have 4 files.");
        }

        public void Dispose()
        {
            // Toggling the start button off ends translating for the next test.
            addin.OnToggle(new RibbonControl("btnStartTran", null), false);
        }

        private static List<WordTranslateUnitEx> ErrorCheck(FrmErrorChecker checker)
        {
            checker.Show();
            typeof(FrmErrorChecker).GetMethod("btnSearch_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(checker, new object[] { null, EventArgs.Empty });
            // This waits at most 200 × 50 ms, until the search is no longer busy and the list is
            // set.
            for (int i = 0; i < 200 && (checker.IsBusy || checker.CurrentObjectList == null); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return checker.CurrentObjectList;
        }

        [Fact]
        public void TheErrorCheckFindsTheNumberAndThePunctuationAndGoesToTheSentence()
        {
            using (FrmErrorChecker checker = new FrmErrorChecker())
            {
                List<WordTranslateUnitEx> found = ErrorCheck(checker);
                // Only translated sentences are checked, so the untranslated third sentence is not
                // listed.
                Assert.Equal(new[] { "我们有3个文件。", "今天天气很好。" }, found.Select(u => u.OriginalText.Trim()));
                Assert.Contains("(3)", found[0].CheckResult);
                Assert.Contains("(4)", found[0].CheckResult);
                Assert.Contains("标点", found[1].CheckResult);

                checker.GotoBookmarkOptimized(found[1].SrcBookmark);
                Assert.Equal("今天天气很好。", app.Selection.Range.Text);
            }
        }

        [Fact]
        public void TheExportedWorkbookHoldsTheRowsOfTheCheck()
        {
            List<WordTranslateUnitEx> found;
            using (FrmErrorChecker checker = new FrmErrorChecker())
            {
                found = ErrorCheck(checker);
            }
            string file = Path.Combine(TestEnvironment.Home, "errors.xls");
            new OfficeExporterExtend().DataTabletoExcel(new BackgroundWorker { WorkerReportsProgress = true }, ErrorCheckManager.ListToDataTable(found), file);
            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // That is one header row plus the two rows found.
                Assert.Equal(3, sheet.PhysicalNumberOfRows);
                // Column 1 holds the source, column 2 the translation and column 3 the check
                // result.
                Assert.Equal("我们有3个文件。", sheet.GetRow(1).GetCell(1).StringCellValue.Trim());
                Assert.Equal("We have 4 files.", sheet.GetRow(1).GetCell(2).StringCellValue.Trim());
                Assert.Contains("(3)", sheet.GetRow(1).GetCell(3).StringCellValue);
                Assert.Equal("Fine weather today", sheet.GetRow(2).GetCell(2).StringCellValue.Trim());
            }
        }

        [Fact]
        public void TheLeakCheckFindsTheUntranslatedSentenceAndSelectsIt()
        {
            FrmLostChecker checker = FrmLostChecker.Instance;
            List<TextEntity> lost = checker.Check();
            Assert.Equal("这是一个全新的句子。", lost.Single().Range.Text.Trim());
            checker.GotoLost(0);
            Assert.Equal("这是一个全新的句子。", app.Selection.Range.Text.Trim());
        }
    }
}
