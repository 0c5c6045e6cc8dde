// Stand-in for Excel the program: opens the workbook given on the command line (a .xlsx or .xls
// file; else a new empty workbook) in the in-memory Excel, loads the add-in registered under
// Valdavia.VstoAddin.ExcelConnect and runs it as Excel does, then shows the host window.
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Valdavia.Stubs.ExcelHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Excel.Application app = new Excel.Application { Visible = true };
            if (args.Length > 0) app.Workbooks.Open(args[0]);
            else app.Workbooks.Add();
            Application.Run(new HostForm(app, "Valdavia.VstoAddin.ExcelConnect"));
            return 0;
        }
    }
}
