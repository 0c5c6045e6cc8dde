namespace Valdavia.Framework.Service
{
    /// <summary>
    /// 例句来源，values as NetSentence.NetSentenceType reads them.
    /// </summary>
    public enum ValdaviaWebSite
    {
        Youdao = 1,
        Iciba = 2,
        Hjpw = 3,
        Lingvo = 4
    }
}
