namespace Valdavia.Framework.Common
{
    /// <summary>
    /// 侧边栏显示的内容（按位组合），the same flags as the add-in's HtmlMarkEnum.
    /// </summary>
    public enum ValdaviaHtmlMark
    {
        Term = 1,
        Translation = 1 << 1,
        Phase = 1 << 2
    }
}
