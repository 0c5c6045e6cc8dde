using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;

namespace Valdavia.Tests
{
    /// <summary>术语管理 / 语料管理 (the client's window started on its page) and the update check.</summary>
    public class ClientAndUpdateTests
    {
        public ClientAndUpdateTests()
        {
            TestEnvironment.Init();
            CommonServiceTests.SignIn();
        }

        /// <summary>The running client windows with their command lines.</summary>
        private static Tuple<Process, string>[] ClientWindows()
        {
            // Command lines are read from /proc. A process that exits or cannot be read gets an
            // empty line and is filtered out.
            return Process.GetProcesses()
                .Select(p => { try { return Tuple.Create(p, File.ReadAllText("/proc/" + p.Id + "/cmdline").Replace('\0', ' ')); } catch (Exception) { return Tuple.Create(p, ""); } })
                .Where(client => client.Item2.Contains("ECloud.exe")).ToArray();
        }

        [Fact]
        public void TermAndCorpusManagementOpenTheClientOnTheirPages()
        {
            try
            {
                PtTermManager.CallPtWindow(PtWindowType.Term);
                PtTermManager.CallPtWindow(PtWindowType.Sentence);
                // This waits at most 150 × 100 ms for both windows.
                for (int i = 0; i < 150 && ClientWindows().Length < 2; i++) Thread.Sleep(100);
                Assert.Contains(ClientWindows(), client => client.Item2.Contains("--goto=term"));
                Assert.Contains(ClientWindows(), client => client.Item2.Contains("--goto=sent"));
            }
            finally
            {
                // Every client window is killed, including any that this test did not start.
                foreach (Tuple<Process, string> client in ClientWindows())
                {
                    client.Item1.Kill();
                }
            }
        }

        [Fact]
        public void TheUpdateServersVersionIsComparedWithTheAddins()
        {
            string serverVersion, hostUrl;
            // True means the server offers a version newer than the add-in's, and it is 2.2.0.
            Assert.True(UpdateManager.FindNewVersion(out serverVersion, out hostUrl));
            Assert.Equal("2.2.0", serverVersion);
            Assert.Contains("新版本", UpdateManager.GetVersionDescription(serverVersion));
        }
    }
}
