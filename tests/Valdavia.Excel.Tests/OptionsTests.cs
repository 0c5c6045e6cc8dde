using System.Linq;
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

namespace Valdavia.Excel.Tests
{
    /// <summary>设置 (FrmSetOption) on a translating workbook: where the Excel add-in differs from Word's, the workbook's properties.</summary>
    public class OptionsTests
    {
        /// <summary>
        /// Nested controls are searched too; Single fails if the name is missing or appears twice.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().Single();
        }

        [Fact]
        public void OkWritesTheOptionsIntoTheWorkbook()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            int library = ExcelTestHelper.CorpusWith("今天天气很好。", "Fine weather today.").CloudCorpusCheckedList[0].LibraryId;
            Workbook wb = ExcelTestHelper.NewWorkbook("今天天气很好。");
            Connect addin = new Connect();
            ExcelTestHelper.StartTranslating(addin, wb);
            AddinDocument current = ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument;
            try
            {
                // A fresh workbook has no saved properties, so the OK step is what writes them.
                Assert.False(DocConfigHelper.HasSavedProperty(wb));
                using (FrmSetOption form = new FrmSetOption(current.DocConfig))
                {
                    form.Show();
                    // The check box is named "CheckBox" plus the library id, so the library must
                    // be listed before it can be checked.
                    Find<CheckBox>(form.ucOptCorpusLib1, "CheckBox" + library).Checked = true;
                    // The same library is made the primary one once it is checked.
                    Find<ComboBox>(form.ucOptCorpusLib1, "cbxPrimaryCorpusLibs").SelectedValue = library;
                    TestEnvironment.Answer(DialogResult.OK, form.SaveOption);
                }
                Assert.True(DocConfigHelper.HasSavedProperty(wb));
                // HangYeID is one of the custom properties the save writes.
                Assert.Contains(((DocumentProperties)wb.CustomDocumentProperties).Cast<DocumentProperty>(), p => p.Name == "HangYeID");
                Assert.Equal(library, current.DocConfig.PrimaryCorpusChecked.LibraryId);
            }
            finally
            {
                ExcelTestHelper.StopTranslating(addin);
            }
        }
    }
}
