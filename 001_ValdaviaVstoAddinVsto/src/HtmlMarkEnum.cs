namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 句子词典类型
    /// </summary>
    public enum HtmlMarkEnum
    {
        /// <summary>
        /// 术语
        /// </summary>
        TermHtmlMark = 1,
        /// <summary>
        /// 译文
        /// </summary>
        TranslateHtmlMark = 1 << 1,
        /// <summary>
        /// 句子
        /// </summary>
        SentenceHtmlMark = 1 << 2,
    }
}
