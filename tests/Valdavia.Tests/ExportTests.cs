using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>导出译后稿 (ExportTranslationForm) of a saved translating document with two translated sentences.</summary>
    public class ExportTests : IDisposable
    {
        private readonly Word.Application app = new Word.Application();
        private readonly Connect addin = new Connect();
        private readonly Word.Document doc;

        public ExportTests()
        {
            TestEnvironment.Init();
            doc = WordTestHelper.StartTranslatingTwoTranslated(addin, app);
            // The export works from the saved file, so the fixture saves the document once before
            // each test.
            doc.Save();
        }

        public void Dispose()
        {
            addin.OnToggle(new RibbonControl("btnStartTran", null), false);
        }

        /// <summary>Exports with the layout into a new file, as 导出 does once the file is chosen; returns the file's lines.</summary>
        private string[] Export(Action<ExportTranslationForm> layout)
        {
            string file = Path.Combine(TestEnvironment.Home, Guid.NewGuid().ToString("N") + ".txt");
            ExportTranslationForm form = new ExportTranslationForm();
            form.Show();
            // Waits up to 200 × 50 ms, about 10 s. Messages are pumped meanwhile so the form's
            // initialisation can run on this UI thread.
            for (int i = 0; i < 200 && !form.IsFinishInit; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Reflection sets the path on the private wordExportForm, so no save dialog is shown.
            ExportForm copy = (ExportForm)typeof(ExportTranslationForm).GetField("wordExportForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            copy.saveFilePath = file;
            TestEnvironment.Answer(DialogResult.OK, () =>
            {
                // The layout runs on a background thread while this thread pumps messages until
                // the form closes, so its closing message can be answered OK.
                new Thread(() => layout(form)) { IsBackground = true }.Start();
                for (int i = 0; i < 200 && !form.IsDisposed; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            });
            return File.ReadAllLines(file, Encoding.UTF8).TakeWhile(line => !line.StartsWith("\u001e")).ToArray();
        }

        [Fact]
        public void TranslationOnlyHoldsTheTranslationsAndNoSource()
        {
            Assert.Equal(new[] { "Fine weather today. We meet tomorrow." }, Export(form => form.SetTar()).Select(line => line.TrimEnd()));
        }

        [Fact]
        public void SentencePairsStandInATableRowBySourceAndTranslation()
        {
            // Trimming '\a' removes Word's end-of-cell marks, so each cell reads as plain text.
            string[] lines = Export(form => form.SetSent()).Select(line => line.Trim('\a', ' ')).ToArray();
            Assert.Equal(new[] { "今天天气很好。", "Fine weather today.", "", "我们明天开会。", "We meet tomorrow." }, lines.Take(5));
        }
    }
}
