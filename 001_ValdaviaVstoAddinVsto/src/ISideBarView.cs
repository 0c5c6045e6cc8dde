using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 侧边栏视图接口
    /// </summary>
    public interface ISideBarView : ISideBarFunction
    {
        /// <summary>
        /// WebBrowser
        /// </summary>
        WebBrowser WebBrowser { get; }
    }
}
