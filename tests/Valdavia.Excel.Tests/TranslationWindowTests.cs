using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Tests;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Valdavia.Excel.Tests
{
    /// <summary>The translation window (翻译窗口, PicWordForm) on the selected cell of a translating workbook, through ExcelController.</summary>
    public class TranslationWindowTests : IDisposable
    {
        private readonly Connect addin = new Connect();
        private readonly Workbook wb;
        private readonly Worksheet ws;
        private readonly CloudTermChecked library;

        /// <summary>
        /// A1 holds two sentences, of which only the second is in the corpus. A2 holds a number,
        /// and A3 and A4 hold one sentence each.
        /// </summary>
        public TranslationWindowTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            DocumentConfig corpus = ExcelTestHelper.CorpusWith("今天天气很好。", "Fine weather today.");
            library = corpus.CloudCorpusCheckedList[0];
            wb = ExcelTestHelper.NewWorkbook("请保存文档。今天天气很好。", 42.0, "这个软件支持机器翻译。", "我们发布了新产品。");
            ws = (Worksheet)wb.Worksheets[1];
            ExcelTestHelper.StartTranslating(addin, wb);
            // This is set after StartTranslating, which is what makes Current available.
            Current.DocConfig.CloudCorpusCheckedList = corpus.CloudCorpusCheckedList;
            Current.DocConfig.PrimaryCorpusChecked = library;
        }

        public void Dispose()
        {
            ExcelTestHelper.StopTranslating(addin);
        }

        /// <summary>
        /// This is read on each use, because starting and stopping translation change the current
        /// document.
        /// </summary>
        private static AddinDocument Current
        {
            get { return ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument; }
        }

        /// <summary>Waits until the window shows the sentence and a translation for it.</summary>
        private static PicWordForm Shown(string source)
        {
            PicWordForm pic = null;
            // This waits at most 200 × 50 ms, about 10 s. DoEvents lets the window fill in its
            // look-up.
            for (int i = 0; i < 200; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                pic = System.Windows.Forms.Application.OpenForms.OfType<PicWordForm>().LastOrDefault(p => p.Visible);
                if (pic != null && pic.rtbCarry.Text.Trim() == source && pic.rtbResult.Text.Length > 0) return pic;
                Thread.Sleep(50);
            }
            // On timeout the test fails showing the text that was shown, rather than going on with
            // a half-filled window.
            Assert.Equal(source, pic != null ? pic.rtbCarry.Text.Trim() : null);
            return pic;
        }

        [Fact]
        public void TheCellsMatchIsShownAndSavedIntoTheCellItsDataSheetAndTheCorpus()
        {
            // The placement is shared, so it is saved and put back.
            int placement = ConfigFactory.SysConfig.ExcelOption.TranslationPlacement;
            try
            {
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.PureTarget;
                ((Range)ws.Cells[1, 1]).Select();
                addin.OnToggle(new RibbonControl("btnBeginTran", null), true);
                PicWordForm pic = Shown("请保存文档。");
                Assert.Equal("Please save the document.", pic.rtbResult.Text);
                pic.rtbResult.Text = "Save the file, please.";
                pic.SaveRecord();
                // translation only: the sentence not yet translated keeps its source in the cell
                Assert.Equal("Save the file, please. 今天天气很好。", ((Range)ws.Cells[1, 1]).Value2);

                Current.SentenceController.NextSentence(false);
                pic = Shown("今天天气很好。");
                Assert.Equal("Fine weather today.", pic.rtbResult.Text);
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.Bilingual;
                pic.SaveRecord();
            }
            finally
            {
                ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = placement;
            }
            Assert.Equal("请保存文档。今天天气很好。\nSave the file, please. Fine weather today.", ((Range)ws.Cells[1, 1]).Value2);
            TransRecordExt record = ExcelManager.GetCellInfo(((Worksheet)wb.Worksheets["Sheet1_TRDATA"]).get_Range("A1"));
            Assert.Equal(new[] { "Save the file, please.", "Fine weather today." }, record.Clauses.Select(c => c.ClauseTarget));
            // The edited translation is also stored in the local corpus, where it is found at rate
            // 100.
            List<MatchSent> matches = ModuleDataManager.Instance.GetLocalMatchSentTrans("请保存文档。", Current.DocConfig, 100);
            Assert.Contains(matches, m => m.Target == "Save the file, please.");
        }

        [Fact]
        public void NextGoesToTheNextUntranslatedSentenceAndCellAndSelectsIt()
        {
            ((Range)ws.Cells[3, 1]).Select();
            addin.OnToggle(new RibbonControl("btnBeginTran", null), true);
            PicWordForm pic = Shown("这个软件支持机器翻译。");
            // A3 is saved first, so Next has to skip it.
            pic.SaveRecord();

            ((Range)ws.Cells[1, 1]).Select();
            pic = Shown("请保存文档。");
            Current.SentenceController.NextSentence(true);
            Shown("今天天气很好。");
            // A2 holds a number and A3 is translated: the next one to translate is A4
            Current.SentenceController.NextSentence(true);
            Shown("我们发布了新产品。");
            Assert.Equal("A4", ExcelManager.GetAddress((Range)wb.Application.Selection));
            // Previous goes back to A3 even though it is already translated.
            Current.SentenceController.PreviousSentence();
            Shown("这个软件支持机器翻译。");
        }
    }
}
