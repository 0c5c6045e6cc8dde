namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 匹配比较结果
    /// </summary>
    public enum MatchCompareResult
    {
        /// <summary>
        /// 不相同
        /// </summary>
        Different,
        /// <summary>
        /// 缺失
        /// </summary>
        Missing,
        /// <summary>
        /// 多余
        /// </summary>
        Superfluous
    }
}
