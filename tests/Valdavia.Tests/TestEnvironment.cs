using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Valdavia.Stubs.Services;

namespace Valdavia.Tests
{
    /// <summary>
    /// What the tests share: the desktop client's data folder in a fresh temporary folder, the
    /// services stand-in on a free loopback port, reached as the process's proxy (as http_proxy
    /// does for the add-in) and through the add-in's settings, and answers to the dialogs the code opens.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Home;
        public static readonly ServicesServer Services;

        /// <summary>The window that shows the documents, as the hosts' does (the add-in's dialogs are its children).</summary>
        public static readonly Form HostWindow = new Form();

        static TestEnvironment()
        {
            Home = Path.Combine(Path.GetTempPath(), "valdavia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            string here = AppDomain.CurrentDomain.BaseDirectory;
            Services = new ServicesServer(0, Path.Combine(here, "data"), Path.Combine(Home, "records"));
            Services.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Services.Port + "/");
            Directory.CreateDirectory(Path.Combine(Home, "Pitaya"));
            File.WriteAllText(Path.Combine(Home, "Pitaya", "sys.ini"), "[Server]\nUPDATER_SERVER_HOST=127.0.0.1:" + Services.Port + "\n[Client]\nVersion=V_2.1.0\n");
            // the add-in's own settings name the services on this machine: point them at this run's port
            foreach (string settings in new[] { "SysConfig.ini", "Valdavia.VstoAddin.Vsto.dll.config" })
            {
                string file = Path.Combine(here, settings);
                File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), @"127\.0\.0\.1:\d+", "127.0.0.1:" + Services.Port));
            }
        }

        public static void Init()
        {
        }

        /// <summary>The lines the services stand-in recorded in a record file so far.</summary>
        public static string[] Records(string file)
        {
            string path = Path.Combine(Home, "records", file);
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        /// <summary>
        /// The start and close reports recorded for the document, waited for: they go out on
        /// background threads (HttpWeb's timeout: 15 s).
        /// </summary>
        public static string[] StartAndCloseReports(string document)
        {
            Func<string[]> reports = () => Records("statistics.txt").Where(l => l.Contains(document)).ToArray();
            for (int i = 0; i < 150 && reports().Length < 2; i++) System.Threading.Thread.Sleep(100);
            return reports();
        }

        /// <summary>
        /// Runs the action; each modal dialog it opens whose form type is named (any message box
        /// when none is named) is closed with the given answer. Returns the texts of the closed ones.
        /// </summary>
        public static List<string> Answer(DialogResult result, Action action, params string[] formTypes)
        {
            List<string> closed = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        string type = form.GetType().Name;
                        if (!form.Modal || !(formTypes.Length == 0 ? type.Contains("MessageBox") || type == "Form" : formTypes.Contains(type))) continue;
                        var message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        closed.Add((message != null ? message.GetValue(form) + " " : "") + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)) + " " + form.Text);
                        form.DialogResult = result;
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }
    }
}
