using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Valdavia.Stubs.Services;

namespace Valdavia.Tests
{
    /// <summary>
    /// What the tests share: the desktop client's data folder in a fresh temporary folder, and the
    /// services stand-in on a free loopback port, reached as the process's proxy (as http_proxy
    /// does for the add-in) and through the add-in's settings.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Home;
        public static readonly ServicesServer Services;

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
    }
}
