using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.Tests;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Valdavia.Excel.Tests
{
    /// <summary>自动翻译 (btnAutoTranslate, AutoTranslationForm) on the active sheet of a translating workbook.</summary>
    public class AutoTranslationTests : IDisposable
    {
        private readonly Connect addin = new Connect();
        /// <summary>
        /// SysConfig is shared between tests, so the placement is kept here and restored in
        /// Dispose.
        /// </summary>
        private readonly int placement = ConfigFactory.SysConfig.ExcelOption.TranslationPlacement;
        private Workbook wb;

        public AutoTranslationTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            // With PureTarget a cell holds only the translation, which is what the asserts compare
            // exactly.
            ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = (int)WriteCellMode.PureTarget;
        }

        public void Dispose()
        {
            ConfigFactory.SysConfig.ExcelOption.TranslationPlacement = placement;
            ExcelTestHelper.StopTranslating(addin);
        }

        /// <summary>A translating workbook of the cells (by rows of two), its corpus holding the pairs.</summary>
        private Worksheet Translating(object[] cells, params string[] pairs)
        {
            DocumentConfig corpus = ExcelTestHelper.CorpusWith(pairs);
            wb = ExcelTestHelper.NewWorkbook();
            Worksheet ws = (Worksheet)wb.Worksheets[1];
            // Cells fill rows two at a time. For example, i = 3 goes to row 2, column 2 (B2), and
            // six cells fill A1:B3.
            for (int i = 0; i < cells.Length; i++) ((Range)ws.Cells[i / 2 + 1, i % 2 + 1]).Value2 = cells[i];
            ExcelTestHelper.StartTranslating(addin, wb);
            ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument.DocConfig.CloudCorpusCheckedList = corpus.CloudCorpusCheckedList;
            return ws;
        }

        /// <summary>Clicks the ribbon's button; in the dialog, checks the options named and starts; answers the end's message.</summary>
        private void AutoTranslate(params string[] options)
        {
            bool started = false;
            // OnAction blocks in the modal dialog. A WinForms timer ticks on the UI thread inside
            // that dialog's loop, and the started flag makes only the first tick act, because the
            // form stays open while it translates.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    AutoTranslationForm form = System.Windows.Forms.Application.OpenForms.OfType<AutoTranslationForm>().FirstOrDefault();
                    if (form == null || started) return;
                    started = true;
                    foreach (Control panel in form.Controls)
                        foreach (ICatRadioButton option in panel.Controls.OfType<ICatRadioButton>()) if (options.Contains(option.Text)) option.Checked = true;
                    form.Translate();
                };
                timer.Start();
                var said = TestEnvironment.Answer(DialogResult.OK, () => addin.OnAction(new RibbonControl("btnAutoTranslate", null)));
                Assert.Contains(said, text => text.Contains("自动翻译完成"));
            }
        }

        private static string[] Texts(Worksheet ws)
        {
            // The order is the same as Translating's. Convert.ToString turns the number 42.0 into
            // "42".
            return Enumerable.Range(0, 6).Select(i => Convert.ToString(((Range)ws.Cells[i / 2 + 1, i % 2 + 1]).Value2)).ToArray();
        }

        [Fact]
        public void EachWayTranslatesTheCellsItCoversOnly()
        {
            const string src = "今天天气很好。", tar = "Fine weather today.";
            Worksheet ws = Translating(new object[] { src, src, src, src, src, 42.0 }, src, tar);

            ws.get_Range("A1", "A2").Select();
            AutoTranslate("选择翻译");
            // Only A1 and A2 (indices 0 and 2) change. The number is never translated.
            Assert.Equal(new[] { tar, src, tar, src, src, "42" }, Texts(ws));
            Assert.False(ws.ProtectContents);

            ((Range)ws.Cells[2, 2]).Select();
            AutoTranslate("从当前单元格翻译");
            // Cells from B2 onward in row order (B2, A3) are translated. B1, which comes before
            // B2, stays untranslated.
            Assert.Equal(new[] { tar, src, tar, tar, tar, "42" }, Texts(ws));

            AutoTranslate("全部翻译");
            Assert.Equal(new[] { tar, tar, tar, tar, tar, "42" }, Texts(ws));
        }

        [Fact]
        public void AllCoversAOneRowUsedAreaThatDoesNotStartAtA1()
        {
            const string src = "今天天气很好。", tar = "Fine weather today.";
            Worksheet ws = Translating(new object[0], src, tar);
            ((Range)ws.Cells[2, 2]).Value2 = src;
            ((Range)ws.Cells[2, 3]).Value2 = src;

            AutoTranslate("全部翻译");
            Assert.Equal(new object[] { tar, tar }, new[] { ((Range)ws.Cells[2, 2]).Value2, ((Range)ws.Cells[2, 3]).Value2 });
        }

        [Fact]
        public void CellsWithoutAnExactMatchAreLeftFromTheCorpusAndFilledByMachineTranslation()
        {
            Worksheet ws = Translating(new object[] { "今天天气很好。", "请保存文档。" }, "今天天气很好。", "Fine weather today.");
            // Only cells with an exact corpus pair change. The second cell has no pair, so it
            // stays unchanged until machine translation is chosen.
            AutoTranslate("全部翻译", "查找语料库译文");
            Assert.Equal("Fine weather today.", ((Range)ws.Cells[1, 1]).Value2);
            Assert.Equal("请保存文档。", ((Range)ws.Cells[1, 2]).Value2);

            AutoTranslate("全部翻译", "机器翻译");
            Assert.Equal("Please save the document.", ((Range)ws.Cells[1, 2]).Value2);
        }
    }
}
