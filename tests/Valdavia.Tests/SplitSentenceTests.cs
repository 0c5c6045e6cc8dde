using System;
using System.IO;
using System.Linq;
using Valdavia.Framework.Module;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valdavia.Tests
{
    /// <summary>Sentence splitting (003 SplitManager) over the rule files the add-in ships.</summary>
    public class SplitSentenceTests
    {
        /// <summary>
        /// The rule files are read from the test output folder.
        /// </summary>
        private static readonly string DataPath = AppDomain.CurrentDomain.BaseDirectory;

        private static string[] Split(int lanId, string text)
        {
            // The rules are loaded before every split, so each test gets them on its own.
            SplitManager.LoadConfig(DataPath);
            return SplitManager.SplitSentence(lanId, text).Select(r => r.Text).ToArray();
        }

        [Fact]
        public void ChineseParagraphSplitsAtFullStopsAndMarks()
        {
            var parts = Split(2052, "今天天气很好。我们去公园吧！你去吗？");
            Assert.Equal(new[] { "今天天气很好。", "我们去公园吧！", "你去吗？" }, parts);
        }

        [Fact]
        public void EnglishParagraphSplitsAfterDelimiterAndSpaceButNotAfterAbbreviation()
        {
            var parts = Split(1033, "The box weighs approx. three kilograms. Is it heavy? Yes!");
            // "approx." is no split point. The space after a delimiter stays with its sentence,
            // and the last sentence has none.
            Assert.Equal(new[] { "The box weighs approx. three kilograms. ", "Is it heavy? ", "Yes!" }, parts);
        }

        [Fact]
        public void ListNumberStaysWithItsSentenceAndLineBreaksSplit()
        {
            SplitManager.LoadConfig(DataPath);
            var records = SplitManager.SplitSentence(1033, "1. First step.\r\nSecond line");
            // The line break is a record of its own, and "1." stays with its sentence.
            Assert.Equal(new[] { "1. First step.", "\r\n", "Second line" }, records.Select(r => r.Text).ToArray());
            // 16 = 14 characters of "1. First step." plus 2 of "\r\n".
            Assert.Equal(16, records[2].Start);
        }
    }
}
