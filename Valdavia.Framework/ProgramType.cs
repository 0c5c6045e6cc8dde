namespace Valdavia.Framework
{
    /// <summary>
    /// 程序类型：which program a usage record (LogHelper.WebLog) comes from.
    /// </summary>
    public enum ProgramType
    {
        WordAddin = 1,
        ExcelAddin = 2
    }
}
