using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Excel 窗口：a workbook's Excel window as the owner of the add-in's dialogs (no owner before a
    /// workbook is taken).
    /// </summary>
    public class ExcelWin32Window : IWin32Window
    {
        public ExcelWin32Window(Workbook book)
        {
            Handle = book == null ? IntPtr.Zero : new IntPtr(book.Application.Hwnd);
        }

        public IntPtr Handle { get; private set; }
    }
}
