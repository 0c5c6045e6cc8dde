using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Word 窗口：a document's window (or a window handle) as the owner of the add-in's dialogs.
    /// </summary>
    public class WordWin32Window : IWin32Window
    {
        public WordWin32Window(Document doc)
        {
            Handle = new IntPtr(doc.ActiveWindow.Hwnd);
        }

        public WordWin32Window(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
