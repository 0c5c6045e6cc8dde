/*
 * Exposes DotNetBar's SuperTabControl unchanged; the empty constructor adds no setup.
 */
using DevComponents.DotNetBar;

namespace Valdavia.Framework.Controls
{
    /// <summary>
    /// 选项卡
    /// </summary>
    public class ICatSuperTabControl : SuperTabControl
    {
        public ICatSuperTabControl()
        {
        }
    }
}
