namespace Valdavia.Framework.Business
{
    /// <summary>
    /// 取值委托：computes a text on demand (a cache calls it on a miss).
    /// </summary>
    public delegate string Func();
}
