// Stand-in for the desktop client's main window (ECloud.exe), which the add-in starts with
// --goto=<page> from the path in the client's Startup.ini: a plain window that shows the page it
// was asked for.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Valdavia.Stubs.ECloud
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string page = args.Where(a => a.StartsWith("--goto=")).Select(a => a.Substring("--goto=".Length)).FirstOrDefault() ?? "";
            string title = page == "term" ? "术语库管理" : page == "sent" ? "句库管理" : page == "show" ? "匹配展示"
                : page == "regist" ? "注册" : page == "forgot" ? "找回密码" : "首页";
            Form window = new Form { Text = "Pitaya - " + title, Size = new Size(480, 240) };
            window.Controls.Add(new Label { Text = title + " (--goto=" + page + ")", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Application.Run(window);
        }
    }
}
