// Stand-in for Word the program: opens the document given on the command line (a plain text
// file; else a new empty document) in the in-memory Word, loads the add-in registered under
// Valdavia.VstoAddin.Connect and runs it as Word does, then shows the host window.
using System;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Stubs.WordHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Word.Application app = new Word.Application();
            object missing = Type.Missing;
            if (args.Length > 0)
            {
                object file = Path.GetFullPath(args[0]);
                app.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            }
            else
            {
                app.Documents.Add(ref missing, ref missing, ref missing, ref missing);
            }
            Application.Run(new HostForm(app, "Valdavia.VstoAddin.Connect"));
            return 0;
        }
    }
}
