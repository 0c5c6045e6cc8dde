using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Service;
using Valdavia.Tests;
using Valdavia.VstoAddin.Vsto;
using Xunit;

namespace Valdavia.Excel.Tests
{
    /// <summary>The Excel add-in's start class, connected as Excel connects it, and start and stop translation (btnStartTran) through its ribbon callback.</summary>
    public class AddinStartTests
    {
        private readonly Connect addin = new Connect();
        private readonly RibbonControl start = new RibbonControl("btnStartTran", null);

        public AddinStartTests()
        {
            TestEnvironment.Init();
        }

        private static AddinDocument Current
        {
            get { return ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument; }
        }

        [Fact]
        public void StartClassGivesTheRibbonWhoseStartMakesTheDataSheetsAndThePaneAndReports()
        {
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            List<string> panes = new List<string>();
            ExcelTestHelper.StartTranslating(addin, wb, panes);
            try
            {
                string xml = addin.GetCustomUI("Microsoft.Excel.Workbook");
                Assert.Contains("id=\"btnAutoTranslate\" label=\"自动翻译\"", xml);
                Assert.DoesNotContain("btnClearSrc", xml);
                Assert.True(addin.GetPressed(start));
                Assert.True(addin.GetEnabled(new RibbonControl("btnBeginTran", null)));
                Assert.Equal(new[] { "iCAT.Excel.TaskPaneUI" }, panes);
                Assert.True(addin.GetPressed(new RibbonControl("sbSideBar", null)));
                Assert.Equal("Sheet1_TRDATA", ((Worksheet)wb.Worksheets[2]).Name);
                Assert.Contains(wb.FullName, File.ReadAllText(ConfigEnvironment.WorkPath + "history.txt"));
            }
            finally
            {
                addin.OnToggle(start, false);
            }
            Assert.False(addin.GetPressed(start));
            Assert.False(addin.GetEnabled(new RibbonControl("btnBeginTran", null)));
            Assert.False(Current.IsTranslating);
            string[] reports = TestEnvironment.StartAndCloseReports(wb.FullName);
            Assert.Contains(reports, l => l.Contains("type=icat_Start"));
            Assert.Contains(reports, l => l.Contains("type=icat_Close"));
        }

        [Fact]
        public void TeamSettingsWrittenIntoTheWorkbookAtStopAreReadAtTheNextStart()
        {
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            string peConfig = ConfigEnvironment.WorkPath + "PeConfig.ini";
            File.WriteAllText(peConfig, "[WorkTeam]\nIsWorkStatus=1\nWorkFileFullName=" + wb.FullName + "\nSentenceLibList=5\nTermLibList=7\nMainSentenceLib=5\nMainTermLib=7\nTeamName=北京译组\nLanguageInfo=1_2\n");
            TermConfigManager.PeTeamConfigInit(wb);
            TermConfigManager.ReSetTeamConfig(wb);
            File.Delete(peConfig);
            TermConfigManager.PeTeamConfigInit(wb);
            Assert.True(TermConfigManager.IsWorkStatus);
            Assert.Equal("北京译组", TermConfigManager.TeamName);
        }

        [Fact]
        public void ASecondWorkbookIsNotStartedWhileOneIsTranslating()
        {
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            ExcelTestHelper.StartTranslating(addin, wb);
            try
            {
                Workbook second = wb.Application.Workbooks.Add();
                var notices = TestEnvironment.Answer(DialogResult.OK, () => addin.OnToggle(start, true));
                Assert.Contains(notices, n => n.Contains("已经启动一个iCAT"));
                Assert.False(Current.IsTranslating);
                Assert.Equal(1, second.Worksheets.Count);
                wb.Activate();
            }
            finally
            {
                addin.OnToggle(start, false);
            }
        }

        [Fact]
        public void SavingWritesTheOptionsIntoTheWorkbookAndOpeningItReadsThemBack()
        {
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            ExcelTestHelper.StartTranslating(addin, wb);
            try
            {
                Current.DocConfig.HangYeID = 7;
                Current.DocConfig.XMID = "项目七";
                wb.Save();
            }
            finally
            {
                addin.OnToggle(start, false);
            }
            wb.Close(false);

            Workbook reopened = wb.Application.Workbooks.Open(wb.FullName);
            Assert.Equal(7, Current.DocConfig.HangYeID);
            Assert.Equal("项目七", Current.DocConfig.XMID);
            Assert.Equal(XlSheetVisibility.xlSheetHidden, ((Worksheet)reopened.Worksheets["Sheet1_TRDATA"]).Visible);
            // the closed workbook's document no longer follows the pane: 辅助视图 shows the reopened one's
            RibbonControl sideBar = new RibbonControl("sbSideBar", null);
            addin.OnToggle(start, true);
            try
            {
                addin.OnToggle(sideBar, true);
                Assert.True(addin.GetPressed(sideBar));
            }
            finally
            {
                addin.OnToggle(start, false);
            }
            reopened.Close(false);
        }
    }
}
