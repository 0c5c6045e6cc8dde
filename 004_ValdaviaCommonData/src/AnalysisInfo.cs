/*
 * Mutable holder for one analysis result: two check flags, a matching-value string, sentence and
 * character counts, and a rate level. Every property is a plain get/set with no validation, so
 * negative counts or null strings are kept exactly as assigned.
 */
namespace Valdavia.Common.Data
{
    public class AnalysisInfo
    {
        #region ========== Fields

        bool isChecked;

        bool isCanCheck;

        string matchingValue;

        int sentenceCount;

        int charactersCount;

        #endregion

        #region ========== Properties

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        public bool IsCanCheck
        {
            get { return isCanCheck; }
            set { isCanCheck = value; }
        }

        public string MatchingValue
        {
            get { return matchingValue; }
            set { matchingValue = value; }
        }

        public int SentenceCount
        {
            get { return sentenceCount; }
            set { sentenceCount = value; }
        }

        public int CharactersCount
        {
            get { return charactersCount; }
            set { charactersCount = value; }
        }

        /// <summary>
        /// 匹配值 文字情况
        /// </summary>
        public int RateLevel
        {
            // Unlike the other properties, RateLevel has no named backing field; as an
            // auto-property it starts at 0 until set.
            get;
            set;
        }
        #endregion
    }
}
