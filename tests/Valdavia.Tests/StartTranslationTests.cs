using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>Start and stop translation (btnStartTran) through the ribbon's callback, as WordHost clicks it.</summary>
    public class StartTranslationTests
    {
        private readonly Word.Application app = new Word.Application();
        private readonly Connect addin = new Connect();

        public StartTranslationTests()
        {
            TestEnvironment.Init();
        }

        private Word.Document Connected(string text)
        {
            Word.Document doc = WordTestHelper.Open(text, app);
            Array custom = new object[0];
            // The add-in is connected in startup mode with an empty custom array. The side bar
            // pane comes from the factory given next.
            addin.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            addin.CTPFactoryAvailable(new CTPFactory { ControlFactory = id => new SideBar() });
            return doc;
        }

        /// <summary>
        /// Flips the pressed state, so the same call both starts and stops.
        /// </summary>
        private static void Toggle(Connect addin, string id)
        {
            RibbonControl control = new RibbonControl(id, null);
            addin.OnToggle(control, !addin.GetPressed(control));
        }

        private static AddinDocument Current
        {
            get { return ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument; }
        }

        [Fact]
        public void StartWritesTheOptionsIntoTheDocumentAndStopReleasesIt()
        {
            Word.Document doc = Connected("今天天气很好。");
            // Starting opens FrmSetOption, which is answered OK.
            TestEnvironment.Answer(DialogResult.OK, () => Toggle(addin, "btnStartTran"), "FrmSetOption");

            RibbonControl start = new RibbonControl("btnStartTran", null);
            Assert.True(addin.GetPressed(start));
            Assert.True(Current.IsTranslating);
            // Starting writes ValdaviaFlag and HangYeID as custom properties of the document.
            var names = ((DocumentProperties)doc.CustomDocumentProperties).Cast<DocumentProperty>().Select(p => p.Name).ToList();
            Assert.Contains("ValdaviaFlag", names);
            Assert.Contains("HangYeID", names);
            // WorkPath is joined without a separator, so it must end with one. The document's full
            // path is logged in history.txt.
            Assert.Contains(doc.FullName, File.ReadAllText(ConfigEnvironment.WorkPath + "history.txt"));

            Toggle(addin, "btnStartTran");
            Assert.False(addin.GetPressed(start));
            Assert.False(Current.IsTranslating);
            Assert.Null(((AddinDocumentContainer)ConfigFactory.Container).TranslatingDocument);
            // A start report and a close report are both recorded for this file.
            string[] reports = TestEnvironment.StartAndCloseReports(doc.FullName);
            Assert.Contains(reports, l => l.Contains("type=icat_Start"));
            Assert.Contains(reports, l => l.Contains("type=icat_Close"));
        }

        [Fact]
        public void ASecondDocumentIsNotStartedWhileOneIsTranslating()
        {
            Word.Document first = Connected("今天天气很好。");
            TestEnvironment.Answer(DialogResult.OK, () => Toggle(addin, "btnStartTran"), "FrmSetOption");
            Word.Document second = WordTestHelper.Open("我们明天开会。", app);
            try
            {
                // The second start only shows a notice. Current follows the active document, but
                // it does not start translating.
                var notices = TestEnvironment.Answer(DialogResult.OK, () => Toggle(addin, "btnStartTran"));
                Assert.True(notices.Any(n => n.Contains("已经启动一个iCAT")), string.Join("|", notices));
                Assert.False(Current.IsTranslating);
                Assert.Same(second, Current.Doc);

                // a file of the same name in another folder is a second document too
                second.Close(ref missing, ref missing, ref missing);
                Directory.CreateDirectory(Path.Combine(TestEnvironment.Home, "other"));
                // The same file name in another folder.
                second = WordTestHelper.Open("我们明天开会。", app, Path.Combine(TestEnvironment.Home, "other", first.Name));
                // This path also shows MessageBoxForm and FrmSetOption, both answered OK.
                notices = TestEnvironment.Answer(DialogResult.OK, () => Toggle(addin, "btnStartTran"), "MessageBoxForm", "FrmSetOption");
                Assert.True(notices.Any(n => n.Contains("已经启动一个iCAT")), string.Join("|", notices));
                Assert.False(Current.IsTranslating);
            }
            finally
            {
                second.Close(ref missing, ref missing, ref missing);
                // Toggling again stops the first document, so the next test starts clean.
                Toggle(addin, "btnStartTran");
            }
        }

        /// <summary>
        /// Type.Missing fills the optional COM arguments of Close.
        /// </summary>
        private object missing = Type.Missing;

        [Fact]
        public void TeamSettingsAreReadForTheDocumentTheTeamWorksOn()
        {
            Word.Document doc = Connected("今天天气很好。");
            string peConfig = ConfigEnvironment.WorkPath + "PeConfig.ini";
            // The team file names this document in WorkFileFullName. LanguageInfo=1_2 is read as
            // source 2052 and target 1033.
            File.WriteAllText(peConfig, "[WorkTeam]\nIsWorkStatus=1\nWorkFileFullName=" + doc.FullName + "\nSentenceLibList=5,6\nTermLibList=7\nMainSentenceLib=5\nMainTermLib=7\nTeamName=北京译组\nTeamLeaderName=张三\nTeamID=T1\nTeamLeaderID=L1\nLanguageInfo=1_2\n");
            try
            {
                // The settings apply because WorkFileFullName is this document's full path.
                TermConfigManager.PeTeamConfigInit(doc);
                Assert.True(TermConfigManager.IsWorkStatus);
                Assert.Equal("北京译组", TermConfigManager.TeamName);
                Assert.Equal("张三", TermConfigManager.TeamLeaderName);
                Assert.Equal(2052, TermConfigManager.PeSrcLanguageID);
                Assert.Equal(1033, TermConfigManager.PeTarLanguageID);

                // stopping writes the settings into the document, where the next start finds them
                TermConfigManager.ReSetTeamConfig(doc);
                File.Delete(peConfig);
                TermConfigManager.PeTeamConfigInit(doc);
                Assert.True(TermConfigManager.IsWorkStatus);
                Assert.Equal("北京译组", TermConfigManager.TeamName);
            }
            finally
            {
                // The file is deleted even when an assert fails, so later tests do not read it.
                File.Delete(peConfig);
            }
        }
    }
}
