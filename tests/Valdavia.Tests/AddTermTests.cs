using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;
using Xunit;

namespace Valdavia.Tests
{
    /// <summary>添加术语 (AddTermForm) storing a term in the client's library of the document's pair.</summary>
    public class AddTermTests
    {
        [Fact]
        public void AnEmptyTargetIsRefusedAndASavedTermIsMatchedInTheSentence()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
            CommonServiceTests.SignIn();
            WordTestHelper.Open("译员检查文档。");
            // The random suffix keeps repeated runs from meeting a library with the same name.
            int library = PtTermManager.CreateTermLib("术语" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            // The form stores the term in the checked term library of the document config.
            ConfigFactory.DocumentConfig.CloudTermCheckedList = new List<CloudTermChecked> { new CloudTermChecked(1, true) { LibraryId = library, SourceLanguageId = 2052, TargetLanguageId = 1033 } };
            AddTermForm form = new AddTermForm();

            // A target of only a space counts as empty and is refused.
            form.ShowWin("译员", " ", null);
            Assert.Contains(TestEnvironment.Answer(DialogResult.OK, form.SaveTerm), text => text.Contains("原文和译文不能为空"));
            form.ShowWin("译员", "translator", null);
            Assert.Contains(TestEnvironment.Answer(DialogResult.OK, form.SaveTerm), text => text.Contains("添加术语成功"));
            form.Dispose();

            // The client is told the library before the look-up, otherwise the new term is not
            // matched.
            CommonServiceTests.Choose(new List<int> { library });
            List<MatchTerm> terms;
            List<MatchSent> sents;
            CommonServiceTests.Look("译员检查文档。", new List<int> { library }, out terms, out sents);
            MatchTerm term = Assert.Single(terms);
            Assert.Equal("translator", term.Target);
        }
    }
}
