using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Utility;
using Xunit;

namespace Valdavia.Tests
{
    /// <summary>005 as the add-in calls it: the desktop client through PtTermManager, the look-up,
    /// the error check and the system config.</summary>
    public class CommonServiceTests
    {
        public CommonServiceTests()
        {
            TestEnvironment.Init();
            LanguageTypeTurner.InitLanguageTypeList();
        }

        /// <summary>Starts the client stand-in and signs in as the shipped demo account.</summary>
        internal static void SignIn()
        {
            PtTermManager.InitPtService();
            PtTermManager.StartService();
            Assert.True(PtTermManager.PeReady());
            Assert.NotEqual("", PtTermManager.LoginPt("demo", "demo123"));
        }

        /// <summary>Hands the chosen libraries to the client, as the add-in does at start and after the options.</summary>
        internal static void Choose(List<int> libs)
        {
            PtTermManager.NeedUpdateMatchID(2052, 1033, libs);
            PtTermManager.GetMatchID(2052, 1033);
        }

        /// <summary>The client answers a new library set only after its match thread ran.</summary>
        internal static void Look(string text, List<int> libs, out List<MatchTerm> terms, out List<MatchSent> sents)
        {
            terms = null;
            sents = null;
            for (int i = 0; i < 50; i++)
            {
                PtTermManager.GetDataForPicForm(text, libs, 2052, 1033, out terms, out sents, 70);
                if (terms.Count + sents.Count > 0) return;
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void SignInIsRefusedWithAWrongPasswordThenAccepted()
        {
            PtTermManager.InitPtService();
            PtTermManager.StartService();
            Assert.True(PtTermManager.PeReady());
            Assert.Equal("", PtTermManager.LoginPt("demo", "wrong"));
            Assert.Equal("10001\0", PtTermManager.LoginPt("demo", "demo123"));
            Assert.True(UserManager.GetLoginState().Result);
            Assert.Equal("10001", UserManager.GetUserID());
        }

        [Fact]
        public void TermAndSentencePairAreFoundAndRatedInASentence()
        {
            SignIn();
            int termLib = PtTermManager.CreateTermLib("测试术语库" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            int corpusLib = PtTermManager.CreateCorpusLib("测试语料库" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            Assert.True(termLib > 0 && corpusLib > 0);
            Assert.True(PtTermManager.AddTermData(termLib, "语料库", "corpus") >= 1);
            Assert.True(PtTermManager.AddSentenceData(corpusLib, "我们更新了语料库。", "We updated the corpus.") >= 1);
            var libs = new List<int> { termLib, corpusLib };
            Choose(libs);

            List<MatchTerm> terms;
            List<MatchSent> sents;
            Look("我们更新了语料库。", libs, out terms, out sents);
            MatchTerm term = Assert.Single(terms);
            Assert.Equal("corpus", term.Target);
            Assert.Equal("语料库", term.Source);
            Assert.Equal(100, Assert.Single(sents).MatchRate);

            Look("我们也更新了语料库。", libs, out terms, out sents);
            int close = Assert.Single(sents).MatchRate;
            Assert.InRange(close, 70, 99);

            Look("今天天气很好，适合出去散步。", libs, out terms, out sents);
            Assert.Empty(sents);
        }

        [Fact]
        public void LookUpGivesTheCorpusMatchElseTheMachineTranslation()
        {
            SignIn();
            int corpusLib = PtTermManager.CreateCorpusLib("查找语料库" + Guid.NewGuid().ToString("N").Substring(0, 6), 2052, 1033);
            PtTermManager.AddSentenceData(corpusLib, "请检查这个句子。", "Please check this sentence.");
            var config = new DocumentConfigBase { SrcLanID = 2052, TarLanID = 1033 };
            config.CloudCorpusCheckedList.Add(new CloudTermChecked(1, true) { LibraryId = corpusLib });
            ConfigFactory.DocumentConfig = config;
            Choose(new List<int> { corpusLib });

            TRecord record = null;
            for (int i = 0; i < 50 && (record == null || record.UseTranslateType != TUseTranslate.Corpus); i++, Thread.Sleep(100))
            {
                record = ModuleDataManager.Instance.GetTransLate<TRecord>("请检查这个句子。", config, 70);
            }
            Assert.Equal(TUseTranslate.Corpus, record.UseTranslateType);
            Assert.Equal("Please check this sentence.", record.TargetText);
            Assert.Equal(100, record.MatchRate);

            record = ModuleDataManager.Instance.GetTransLate<TRecord>("今天天气很好。", config, 70);
            Assert.Equal(TUseTranslate.Google, record.UseTranslateType);
            Assert.Equal("The weather is very good today.", record.TargetText);
        }

        [Fact]
        public void ErrorCheckFindsNumberAndPunctuationMismatchesAndPassesACleanPair()
        {
            var config = new DocumentConfigBase { SrcLanID = 2052, TarLanID = 1033 };
            var checker = new ErrorChecker();
            checker.CheckSentError("我们有3个产品。", "We have 5 products.", config);
            Assert.Contains("3", checker.DicCheckResult[ErrorCheckType.Number]);
            checker.CheckSentError("你好吗？", "How are you.", config);
            Assert.NotEqual("", checker.DicCheckResult[ErrorCheckType.Punctuation]);
            checker.CheckSentError("我们有3个产品。", "We have 3 products.", config);
            Assert.Equal("", checker.DicCheckResult[ErrorCheckType.Default]);

            // terms are matched as written: a space between words counts, and + is a plain character
            checker.TermFile = Path.Combine(TestEnvironment.Home, "terms-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(checker.TermFile, new[] { "机器翻译=machine translation", "C++=C++" });
            checker.CheckSentError("机器翻译很有用。", "We like machine translation.", config);
            Assert.Equal("", checker.DicCheckResult[ErrorCheckType.Term]);
            checker.CheckSentError("我们用C++写代码。", "We write code in C++.", config);
            Assert.Equal("", checker.DicCheckResult[ErrorCheckType.Term]);
            checker.CheckSentError("我们用C++写代码。", "We write code in C.", config);
            Assert.Contains("术语漏译：(C++)", checker.DicCheckResult[ErrorCheckType.Term]);
        }

        [Fact]
        public void SystemConfigIsReadFromTheShippedFileAndASavedChangeIsKept()
        {
            SystemConfigManager manager = SystemConfigManager.Instance;
            Assert.False(manager.InitError);
            Assert.Equal(70, manager.SystemConfig.TranslationOption.MatchRate);
            Assert.True(manager.SystemConfig.TranslationEngine.IsAutoSearch);
            SystemConfigData changed = manager.GetCloneSystemConfig();
            changed.TranslationOption.MatchRate = 85;
            manager.SaveConfig(changed);
            string file = ConfigEnvironment.WorkPath + "SysConfig.ini";
            try
            {
                Assert.Equal("85", new IniFile(file).IniReadValue("TranslationOption", "MatchRate"));
                Assert.Equal("http://127.0.0.1:" + TestEnvironment.Services.Port + "/", new IniFile(file).IniReadValue("TCloudTerm", "HostUrl"));
            }
            finally
            {
                changed.TranslationOption.MatchRate = 70;
                manager.SaveConfig(changed);
            }
        }
    }
}
