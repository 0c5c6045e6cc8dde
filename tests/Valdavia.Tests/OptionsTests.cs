using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Valdavia.Common.Service;
using Valdavia.Framework.Utility;
using Valdavia.VstoAddin.Vsto;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.Tests
{
    /// <summary>设置 (FrmSetOption) on a translating document, the sign-in and the new corpus library.</summary>
    public class OptionsTests
    {
        public OptionsTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            // The dialogs read the language list and the signed-in account's libraries.
            CommonServiceTests.SignIn();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().Single();
        }

        [Fact]
        public void OkSavesTheCheckedLibraryAndThePrimaryCorpusAndANewDialogShowsThem()
        {
            // The random suffix keeps the name unique across runs, since duplicate names are
            // refused.
            int library = PtTermManager.CreateCorpusLib("法律" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            Word.Application app = new Word.Application();
            Connect addin = new Connect();
            Word.Document doc = WordTestHelper.Open("今天天气很好。", app);
            WordTestHelper.StartTranslating(addin, app);
            AddinDocument current = ((AddinDocumentContainer)ConfigFactory.Container).CurrentAddinDocument;
            try
            {
                using (FrmSetOption form = new FrmSetOption(current.DocConfig))
                {
                    form.Show();
                    // Each library has a check box named "CheckBox" plus its id.
                    Find<CheckBox>(form.ucOptCorpusLib1, "CheckBox" + library).Checked = true;
                    Find<ComboBox>(form.ucOptCorpusLib1, "cbxPrimaryCorpusLibs").SelectedValue = library;
                    // Saving shows a message, answered OK.
                    TestEnvironment.Answer(DialogResult.OK, form.SaveOption);
                }

                // The checked libraries are stored as UTF-16 text under Temp/userCloudCorpusLib,
                // in a file named after LocalCorpusLibrary.
                string used = Path.Combine(ConfigEnvironment.WorkPath, "Temp", "userCloudCorpusLib", ConfigFactory.SysConfig.SysInfo.LocalCorpusLibrary + ".txt");
                Assert.Contains(CloudTermManager.DeserializeTermChecked(File.ReadAllText(used, Encoding.Unicode)), c => c.LibraryId == library && c.IsChecked);
                // The primary library goes into SysConfig.ini as PrimaryCorpusLibID.
                Assert.Contains("PrimaryCorpusLibID=" + library, File.ReadAllText(Path.Combine(ConfigEnvironment.WorkPath, "SysConfig.ini")));
                Assert.Equal(library, current.DocConfig.PrimaryCorpusChecked.LibraryId);
                Assert.Contains(((DocumentProperties)doc.CustomDocumentProperties).Cast<DocumentProperty>(), p => p.Name == "ValdaviaFlag");

                // A second dialog built from the same DocConfig must show the saved choice.
                using (FrmSetOption again = new FrmSetOption(current.DocConfig))
                {
                    again.Show();
                    Assert.True(Find<CheckBox>(again.ucOptCorpusLib1, "CheckBox" + library).Checked);
                    Assert.Equal(library, Find<ComboBox>(again.ucOptCorpusLib1, "cbxPrimaryCorpusLibs").SelectedValue);
                }
            }
            finally
            {
                // Stopping in finally frees the translating document for the tests that follow.
                addin.OnToggle(new RibbonControl("btnStartTran", null), false);
            }
        }

        [Fact]
        public void AWrongPasswordAndAnEmptyFieldAreRefusedWithTheFormsMessages()
        {
            using (TermLoginForm login = new TermLoginForm())
            {
                login.Show();
                Button signIn = Find<Button>(login, "btnLogin");
                // Answer returns the texts of the messages shown. With both fields empty, this
                // message comes first.
                Assert.Contains(TestEnvironment.Answer(DialogResult.OK, signIn.PerformClick), text => text.Contains("请输入账号和密码"));
                Find<TextBox>(login, "txtAccount").Text = "demo";
                Find<TextBox>(login, "txtPassword").Text = "wrong";
                Assert.Contains(TestEnvironment.Answer(DialogResult.OK, signIn.PerformClick), text => text.Contains("账号或密码错误"));
                // After the refusal, the form stays open with no result.
                Assert.Equal(DialogResult.None, login.DialogResult);
            }
        }

        [Fact]
        public void ACorpusLibraryOfAnExistingNameIsRefused()
        {
            string name = "重复" + Guid.NewGuid().ToString("N").Substring(0, 6);
            PtTermManager.CreateCorpusLib(name, 2052, 1033);
            using (AddCorpusLibForSetOption create = new AddCorpusLibForSetOption(null, 2052, 1033))
            {
                create.Show();
                Find<TextBox>(create, "txtLibName").Text = name;
                // The duplicate name is refused with a message.
                Assert.Contains(TestEnvironment.Answer(DialogResult.OK, Find<Button>(create, "qqButton1").PerformClick), text => text.Contains("语料库重复"));
            }
            // The refusal leaves exactly one library of that name.
            Assert.Single(PtTermManager.GetSentenceTypeData().Libraries, l => l.LibraryName == name);
        }
    }
}
