using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 插件入口（Excel）：keeps Excel, registers its workbooks (each workbook's closing, saving and
    /// selection changes go to its AddinDocument) and follows the application's workbook events.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Valdavia.VstoAddin.ExcelConnect")]
    [Guid("0F6E2B7C-1D3A-4C58-A9E4-7B2C5D8E1F36")]
    public partial class Connect
    {
        private Excel.Application application;

        private void Attach(object Application)
        {
            application = (Excel.Application)Application;
            Globals.Application = application;
            // Workbooks already open when the add-in attaches are registered here; the open and
            // new events only cover later ones.
            foreach (Excel.Workbook wb in application.Workbooks)
            {
                Register(wb);
            }
            application.WorkbookOpen += Register;
            application.NewWorkbook += Register;
            application.WorkbookActivate += Application_WorkbookActivate;
            application.WorkbookBeforeClose += Application_WorkbookBeforeClose;
        }

        private void Register(Excel.Workbook wb)
        {
            Globals.RegisterDocument(wb);
            // Globals.RegisterDocument is expected to have stored the document under the
            // workbook's FullName; this lookup depends on that key.
            AddinDocument addinDoc = Globals.DocmentObjList[wb.FullName];
            container.RegisterDocument(wb, addinDoc);
            wb.BeforeClose += addinDoc.VstoDoc_BeforeClose;
            wb.BeforeSave += addinDoc.VstoDoc_BeforeSave;
            wb.SheetSelectionChange += addinDoc.VstoDoc_SheetSelectionChange;
        }

        private void Application_WorkbookActivate(Excel.Workbook wb)
        {
            AddinDocument addinDoc = Find(wb.FullName);
            if (addinDoc != null) Globals.Ribbon.CheckState(addinDoc);
        }

        private void Application_WorkbookBeforeClose(Excel.Workbook wb, ref bool Cancel)
        {
            // When the close is already cancelled, or the workbook was never registered, it stays
            // as it is.
            if (Cancel || Find(wb.FullName) == null) return;
            container.UnRegisterDocument(wb);
            Globals.DocmentObjList.Remove(wb.FullName);
        }

        private string ActiveDocumentName()
        {
            // Null while no workbook is active.
            return application.ActiveWorkbook != null ? application.ActiveWorkbook.FullName : null;
        }
    }
}
