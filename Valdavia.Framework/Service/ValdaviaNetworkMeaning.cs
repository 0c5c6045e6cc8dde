namespace Valdavia.Framework.Service
{
    /// <summary>
    /// 网络释义来源，values as NetWord.NetWordType reads them.
    /// </summary>
    public enum ValdaviaNetworkMeaning
    {
        Youdao = 1,
        Iciba = 2,
        Lingvo = 4
    }
}
