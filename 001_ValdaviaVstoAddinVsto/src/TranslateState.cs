namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 翻译状态
    /// </summary>
    public enum TranslateState
    {
        /// <summary>
        /// 未选择
        /// </summary>
        None,
        /// <summary>
        /// 翻译
        /// </summary>
        IsTransed,
        /// <summary>
        /// 历史
        /// </summary>
        IsHistory
    }
}
