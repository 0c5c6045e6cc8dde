using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Service;
using Valdavia.Tests;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;

namespace Valdavia.Excel.Tests
{
    /// <summary>导出译后稿 (ExportExcelTranslationForm) of a translated workbook.</summary>
    public class ExportTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own add-in.
        /// </summary>
        private readonly Connect addin = new Connect();

        /// <summary>Exports through the form to the path (the extension and config as 设置文件路径 takes them), with the mode's option checked; returns what the form said.</summary>
        private static string Export(DocumentConfig config, string path, string option)
        {
            // RequireFileExt comes from the config, so the extension check follows the workbook's
            // own format.
            ExportExcelTranslationForm form = new ExportExcelTranslationForm { CurrDocumentConfig = config, RequireFileExt = ExportManager.GetExt(config), FileName = path };
            // The mode check boxes and the click handler are private, so they are reached by the
            // designer's names; renaming a control breaks this lookup.
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            ((CheckBox)typeof(ExportExcelTranslationForm).GetField(option, flags).GetValue(form)).Checked = true;
            // The form's messages are answered OK, and their texts are what this method returns.
            var said = TestEnvironment.Answer(DialogResult.OK, () =>
            {
                form.Show();
                typeof(ExportExcelTranslationForm).GetMethod("btnExport_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
                // a refused path is told at once; an export runs in the background and tells its end
                var worker = (System.ComponentModel.BackgroundWorker)typeof(ExportExcelTranslationForm).GetField("_currentBackgroundWorker", flags).GetValue(form);
                // This waits at most 300 × 50 ms, about 15 s. DoEvents lets the worker's
                // completion message show. The worker is null when the path was refused before any
                // export started.
                for (int i = 0; worker != null && worker.IsBusy && i < 300; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            });
            // The form may already have closed itself after the export.
            if (!form.IsDisposed) form.Dispose();
            return string.Join("|", said);
        }

        [Fact]
        public void ExportWritesACopyInEachModeAndNotOverTheOpenWorkbook()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            DocumentConfig corpus = ExcelTestHelper.CorpusWith("我们明天在北京开会。", "We will meet in Beijing tomorrow.");
            Workbook wb = ExcelTestHelper.NewWorkbook("我们明天在北京开会。", "这是一个全新的句子。");
            ExcelTestHelper.StartTranslating(addin, wb);
            try
            {
                DocumentConfig config = ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument.DocConfig;
                ExcelTestHelper.AutoTranslate((Worksheet)wb.Worksheets[1], corpus);
                foreach (var mode in new[] { new { Option = "rbPureSrc", First = "We will meet in Beijing tomorrow." }, new { Option = "rbSrcTar", First = "我们明天在北京开会。\nWe will meet in Beijing tomorrow." } })
                {
                    string path = Path.Combine(TestEnvironment.Home, mode.Option + ".xlsx");
                    Assert.Contains("导出成功", Export(config, path, mode.Option));
                    // The copy is opened in its own Application, apart from the workbook still
                    // being translated.
                    Workbook copy = new Microsoft.Office.Interop.Excel.Application().Workbooks.Open(path);
                    Assert.Equal(mode.First, ExcelServiceTests.Cell(copy, "Sheet1", "A1"));
                    Assert.Equal("这是一个全新的句子。", ExcelServiceTests.Cell(copy, "Sheet1", "A2"));
                }
                // Exporting onto the open workbook's own path is refused before anything is
                // written.
                Assert.Contains("该文件名已经存在且正在操作中", Export(config, wb.FullName, "rbPureSrc"));
                // a folder stands where the copy should be written
                Assert.Contains("导出失败", Export(config, Directory.CreateDirectory(Path.Combine(TestEnvironment.Home, "folder.xlsx")).FullName, "rbPureSrc"));
            }
            finally
            {
                ExcelTestHelper.StopTranslating(addin);
            }
        }
    }
}
