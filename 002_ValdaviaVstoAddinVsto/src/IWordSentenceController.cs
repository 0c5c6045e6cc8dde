using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// Word 句子控制器
    /// </summary>
    public interface IWordSentenceController : ISentenceController
    {
    }
}
