/*
 * Exposes DotNetBar's TabControl unchanged; the constructor only calls the base constructor
 * explicitly.
 */
using DevComponents.DotNetBar;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 选项卡控件
    /// </summary>
    public class ICatTabControl : TabControl
    {
        public ICatTabControl()
            : base()
        {
        }
    }
}
