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
    /// <summary>009 as the Excel add-in calls it, on workbooks of the Excel stand-in: automatic translation of a sheet from the corpus, the export's path checks.</summary>
    public class ExcelServiceTests
    {
        /// <summary>
        /// A new instance is made for each test, so every test starts from a fresh environment and
        /// language list.
        /// </summary>
        public ExcelServiceTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
        }

        /// <summary>
        /// Value2 gives text as a string and a number as a double, which is why A3 is compared with
        /// 42.0.
        /// </summary>
        internal static object Cell(Workbook wb, string sheet, string address)
        {
            return ((Worksheet)wb.Worksheets[sheet]).get_Range(address).Value2;
        }

        [Fact]
        public void AutoTranslationFillsMatchedCellsByPlacementAndRecordsThemInTheDataSheet()
        {
            DocumentConfig config = ExcelTestHelper.CorpusWith("今天天气很好。", "Fine weather today.");
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。", "这是一个全新的句子。", 42.0);
            // The data sheets are copied before translating because the record asserts below read
            // Sheet1_TRDATA.
            ExcelManager.CopySheetsAsData(wb);
            Worksheet ws = (Worksheet)wb.Worksheets[1];
            // The placement is a shared system setting, so it is saved here and put back in
            // finally for the other tests.
            int placement = ConfigFactory.SysConfig.ExcelOption.TranslationPlacement;
            try
            {
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.Bilingual;
                ExcelTestHelper.AutoTranslate(ws, config);
                Assert.Equal("今天天气很好。\nFine weather today.", Cell(wb, "Sheet1", "A1"));
                // This sentence has no corpus match, so the cell keeps its source and the number
                // in A3 is left as it is.
                Assert.Equal("这是一个全新的句子。", Cell(wb, "Sheet1", "A2"));
                Assert.Equal(42.0, Cell(wb, "Sheet1", "A3"));
                TransRecordExt record = ExcelManager.GetCellInfo(((Worksheet)wb.Worksheets["Sheet1_TRDATA"]).get_Range("A1"));
                Assert.Equal("今天天气很好。", record.SourceText);
                Assert.Equal("Fine weather today.", Assert.Single(record.Clauses).ClauseTarget);
                // The unmatched cell is still copied into the data sheet, as its source.
                Assert.Equal("这是一个全新的句子。", Cell(wb, "Sheet1_TRDATA", "A2"));

                // translated already: the record's translation is written again by the new placement
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.PureTarget;
                ExcelTestHelper.AutoTranslate(ws, config);
                Assert.Equal("Fine weather today.", Cell(wb, "Sheet1", "A1"));
                Assert.Equal("这是一个全新的句子。", Cell(wb, "Sheet1", "A2"));
            }
            finally
            {
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = placement;
            }
        }

        [Fact]
        public void ExportPathIsCheckedForEmptinessExtensionAndTheOpenWorkbook()
        {
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            // SAMED_FILE compares the path with CurDocName.
            DocumentConfig config = new DocumentConfig { CurDocName = wb.FullName };
            Assert.Equal(FilePathValidateType.EMPTY, ExportManager.ValidateFilePath("", "xlsx", config));
            Assert.Equal(FilePathValidateType.EMPTY_EXT, ExportManager.ValidateFilePath("/tmp/out.xlsx", "", config));
            Assert.Equal(FilePathValidateType.INVALID_FILE, ExportManager.ValidateFilePath("/tmp/out.txt", "xlsx", config));
            // A relative path is refused just as a wrong extension is.
            Assert.Equal(FilePathValidateType.INVALID_FILE, ExportManager.ValidateFilePath("out.xlsx", "xlsx", config));
            Assert.Equal(FilePathValidateType.SAMED_FILE, ExportManager.ValidateFilePath(wb.FullName, "xlsx", config));
            Assert.Equal(FilePathValidateType.VALID, ExportManager.ValidateFilePath(Path.Combine(TestEnvironment.Home, "out.xlsx"), "xlsx", config));
        }
    }
}
