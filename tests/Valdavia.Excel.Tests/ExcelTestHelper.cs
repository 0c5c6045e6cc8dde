using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Tests;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Valdavia.VstoAddin.Vsto;
using Extensibility;
using Microsoft.Office.Core;
using Xunit;

namespace Valdavia.Excel.Tests
{
    /// <summary>Workbooks in the Excel stand-in, the add-in started on them, and a corpus in the client stand-in.</summary>
    internal static class ExcelTestHelper
    {
        /// <summary>A workbook (.xlsx in the test folder, in an Excel of its own) whose first sheet holds the values in A1, A2, ...</summary>
        public static Workbook NewWorkbook(params object[] cells)
        {
            Workbook wb = new Application { Hwnd = TestEnvironment.HostWindow.Handle.ToInt32() }.Workbooks.Add();
            wb.SaveAs(Path.Combine(TestEnvironment.Home, Guid.NewGuid().ToString("N") + ".xlsx"));
            Worksheet ws = (Worksheet)wb.Worksheets[1];
            for (int i = 0; i < cells.Length; i++) ((Range)ws.Cells[i + 1, 1]).Value2 = cells[i];
            return wb;
        }

        /// <summary>
        /// Connects the add-in to the workbook's Excel as ExcelHost does (panes made for the ProgIds
        /// asked, which are listed in paneIds) and starts translating the active workbook.
        /// </summary>
        public static void StartTranslating(Connect addin, Workbook wb, List<string> paneIds = null)
        {
            Array custom = new object[0];
            addin.OnConnection(wb.Application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            addin.CTPFactoryAvailable(new CTPFactory { ControlFactory = id => { if (paneIds != null) paneIds.Add(id); return new ExcelSideBar(); } });
            addin.OnToggle(new RibbonControl("btnStartTran", null), true);
        }

        /// <summary>Stops translating, as the second click on 开始翻译 does; the translation windows it left go.</summary>
        public static void StopTranslating(Connect addin)
        {
            addin.OnToggle(new RibbonControl("btnStartTran", null), false);
            foreach (PicWordForm pic in System.Windows.Forms.Application.OpenForms.OfType<PicWordForm>().ToList()) pic.Dispose();
        }

        /// <summary>Signs in to the client stand-in; a new corpus library holding the pairs (source, target, ...) is the document's, Chinese to English.</summary>
        public static DocumentConfig CorpusWith(params string[] pairs)
        {
            string source = pairs[0];
            PtTermManager.InitPtService();
            PtTermManager.StartService();
            Assert.NotEqual("", PtTermManager.LoginPt("demo", "demo123"));
            int lib = PtTermManager.CreateCorpusLib("表格语料" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            for (int i = 0; i < pairs.Length; i += 2) Assert.True(PtTermManager.AddSentenceData(lib, pairs[i], pairs[i + 1]) >= 1);
            PtTermManager.NeedUpdateMatchID(2052, 1033, new List<int> { lib });
            PtTermManager.GetMatchID(2052, 1033);
            DocumentConfig config = new DocumentConfig { SrcLanID = 2052, TarLanID = 1033 };
            config.CloudCorpusCheckedList.Add(new CloudTermChecked(1, true) { LibraryId = lib, SourceLanguageId = 2052, TargetLanguageId = 1033 });
            ConfigFactory.DocumentConfig = config;
            // the client answers a new library set once its match thread ran
            for (int i = 0; i < 50 && ModuleDataManager.Instance.GetLocalMatchSentTrans(source, config, 70).Count == 0; i++) System.Threading.Thread.Sleep(100);
            return config;
        }

        /// <summary>Translates the sheet's used cells from the corpus, as the automatic translation does.</summary>
        public static void AutoTranslate(Worksheet ws, DocumentConfig config)
        {
            var blocks = AutoTransManager.GetDivisionBlocks((Range)ws.Cells[1, 1], ws, AutoTransWay.UsedRange);
            Assert.True(AutoTransManager.AutoTrans(blocks, config, ws.Parent, new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }, new System.ComponentModel.DoWorkEventArgs(null)));
        }
    }
}
