using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 窗口位置：a window's screen rectangle, read through WinForms (the window's control, or the
    /// screen's working area for a handle that is no control of this process).
    /// </summary>
    public static class Win32Helper
    {
        public struct POINT
        {
            public int X;
            public int Y;
        }

        public struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        public static bool GetWindowRect(IntPtr hWnd, out Rect rect)
        {
            Control control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            Rectangle bounds = control != null ? control.RectangleToScreen(control.ClientRectangle) : Screen.PrimaryScreen.WorkingArea;
            rect = new Rect { Left = bounds.Left, Top = bounds.Top, Right = bounds.Right - 1, Bottom = bounds.Bottom - 1 };
            return control != null;
        }
    }
}
