using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Valdavia.Tests;
using Valdavia.VstoAddin.Vsto;
using Xunit;

namespace Valdavia.Excel.Tests
{
    /// <summary>The Excel add-in's start class, connected as Excel connects it.</summary>
    public class AddinStartTests
    {
        [Fact]
        public void StartClassGivesTheRibbonAndItsCallbacksStartTranslationWithThePane()
        {
            TestEnvironment.Init();
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            Connect addin = new Connect();
            List<string> panes = new List<string>();
            ExcelTestHelper.StartTranslating(addin, wb, panes);
            RibbonControl start = new RibbonControl("btnStartTran", null);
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
            }
            finally
            {
                addin.OnToggle(start, false);
            }
            Assert.False(addin.GetPressed(start));
        }
    }
}
