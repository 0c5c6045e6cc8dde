using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Tests;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Xunit;

namespace Valdavia.Excel.Tests
{
    /// <summary>009 as the Excel add-in calls it, on workbooks of the Excel stand-in: automatic translation of a sheet from the corpus, export, path checks.</summary>
    public class ExcelServiceTests
    {
        public ExcelServiceTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
        }

        /// <summary>A workbook (.xlsx in the test folder) whose first sheet holds the values in A1, A2, ...; its data sheets made.</summary>
        internal static Workbook NewWorkbook(params object[] cells)
        {
            Workbook wb = new Application().Workbooks.Add();
            wb.SaveAs(Path.Combine(TestEnvironment.Home, Guid.NewGuid().ToString("N") + ".xlsx"));
            Worksheet ws = (Worksheet)wb.Worksheets[1];
            for (int i = 0; i < cells.Length; i++) ((Range)ws.Cells[i + 1, 1]).Value2 = cells[i];
            ExcelManager.CopySheetsAsData(wb);
            return wb;
        }

        /// <summary>Signs in to the client stand-in; a new corpus library holding the pair is the document's, Chinese to English.</summary>
        internal static DocumentConfig CorpusWith(string source, string target)
        {
            PtTermManager.InitPtService();
            PtTermManager.StartService();
            Assert.NotEqual("", PtTermManager.LoginPt("demo", "demo123"));
            int lib = PtTermManager.CreateCorpusLib("表格语料" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            Assert.True(PtTermManager.AddSentenceData(lib, source, target) >= 1);
            PtTermManager.NeedUpdateMatchID(2052, 1033, new List<int> { lib });
            PtTermManager.GetMatchID(2052, 1033);
            DocumentConfig config = new DocumentConfig { SrcLanID = 2052, TarLanID = 1033 };
            config.CloudCorpusCheckedList.Add(new CloudTermChecked(1, true) { LibraryId = lib, SourceLanguageId = 2052, TargetLanguageId = 1033 });
            ConfigFactory.DocumentConfig = config;
            // the client answers a new library set once its match thread ran
            for (int i = 0; i < 50 && ModuleDataManager.Instance.GetLocalMatchSentTrans(source, config, 70).Count == 0; i++) System.Threading.Thread.Sleep(100);
            return config;
        }

        private static void AutoTranslate(Worksheet ws, DocumentConfig config)
        {
            var blocks = AutoTransManager.GetDivisionBlocks((Range)ws.Cells[1, 1], ws, AutoTransWay.UsedRange);
            Assert.True(AutoTransManager.AutoTrans(blocks, config, ws.Parent, new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));
        }

        private static object Cell(Workbook wb, string sheet, string address)
        {
            return ((Worksheet)wb.Worksheets[sheet]).get_Range(address).Value2;
        }

        [Fact]
        public void AutoTranslationFillsMatchedCellsByPlacementAndRecordsThemInTheDataSheet()
        {
            DocumentConfig config = CorpusWith("今天天气很好。", "Fine weather today.");
            Workbook wb = NewWorkbook("今天天气很好。", "这是一个全新的句子。", 42.0);
            Worksheet ws = (Worksheet)wb.Worksheets[1];
            int placement = ConfigFactory.SysConfig.ExcelOption.TranslationPlacement;
            try
            {
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.Bilingual;
                AutoTranslate(ws, config);
                Assert.Equal("今天天气很好。\nFine weather today.", Cell(wb, "Sheet1", "A1"));
                Assert.Equal("这是一个全新的句子。", Cell(wb, "Sheet1", "A2"));
                Assert.Equal(42.0, Cell(wb, "Sheet1", "A3"));
                TransRecordExt record = ExcelManager.GetCellInfo(((Worksheet)wb.Worksheets["Sheet1_TRDATA"]).get_Range("A1"));
                Assert.Equal("今天天气很好。", record.SourceText);
                Assert.Equal("Fine weather today.", Assert.Single(record.Clauses).ClauseTarget);
                Assert.Equal("这是一个全新的句子。", Cell(wb, "Sheet1_TRDATA", "A2"));

                // translated already: the record's translation is written again by the new placement
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.PureTarget;
                AutoTranslate(ws, config);
                Assert.Equal("Fine weather today.", Cell(wb, "Sheet1", "A1"));
                Assert.Equal("这是一个全新的句子。", Cell(wb, "Sheet1", "A2"));
            }
            finally
            {
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = placement;
            }
        }

        [Fact]
        public void ExportWritesTheTranslationsIntoACopyInEitherMode()
        {
            DocumentConfig config = CorpusWith("我们明天在北京开会。", "We will meet in Beijing tomorrow.");
            Workbook wb = NewWorkbook("我们明天在北京开会。", "这是一个全新的句子。");
            AutoTranslate((Worksheet)wb.Worksheets[1], config);
            foreach (WriteCellMode mode in new[] { WriteCellMode.PureTarget, WriteCellMode.Bilingual })
            {
                string path = Path.Combine(TestEnvironment.Home, mode + ".xlsx");
                List<string> failed;
                Assert.True(ExportManager.RunExport(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null), config, path, mode, wb, out failed));
                Assert.Empty(failed);
                Workbook copy = new Application().Workbooks.Open(path);
                Assert.Equal(mode == WriteCellMode.Bilingual ? "我们明天在北京开会。\nWe will meet in Beijing tomorrow." : "We will meet in Beijing tomorrow.", Cell(copy, "Sheet1", "A1"));
                Assert.Equal("这是一个全新的句子。", Cell(copy, "Sheet1", "A2"));
            }
        }

        [Fact]
        public void ExportPathIsCheckedForEmptinessExtensionAndTheOpenWorkbook()
        {
            Workbook wb = NewWorkbook("今天天气很好。");
            DocumentConfig config = new DocumentConfig { CurDocName = wb.FullName };
            Assert.Equal(FilePathValidateType.EMPTY, ExportManager.ValidateFilePath("", "xlsx", config));
            Assert.Equal(FilePathValidateType.EMPTY_EXT, ExportManager.ValidateFilePath("/tmp/out.xlsx", "", config));
            Assert.Equal(FilePathValidateType.INVALID_FILE, ExportManager.ValidateFilePath("/tmp/out.txt", "xlsx", config));
            Assert.Equal(FilePathValidateType.INVALID_FILE, ExportManager.ValidateFilePath("out.xlsx", "xlsx", config));
            Assert.Equal(FilePathValidateType.SAMED_FILE, ExportManager.ValidateFilePath(wb.FullName, "xlsx", config));
            Assert.Equal(FilePathValidateType.VALID, ExportManager.ValidateFilePath(Path.Combine(TestEnvironment.Home, "out.xlsx"), "xlsx", config));
        }
    }
}
